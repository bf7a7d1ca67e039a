namespace Velteno.Utils
{
    /// <summary>
    /// This is used for Phone Specific File structures
    /// </summary>
    public interface IFiles
    {
        /// <summary>
        /// path and fileName are given separately. The implementation decides how to join them for
        /// its platform.
        /// </summary>
        string ReadTextFile(string path, string fileName);

        void WriteTextFile(string path, string filename, string stringToWrite);

        string RootDirectory();

        //Added to Update Media Device Files i.e. Updating Device Internal and External Media devices
        void UpdateMediaScanner(string[] filePaths);
    }
}
