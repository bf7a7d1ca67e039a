// Stands in for the Plugin.FilePicker package (CrossFilePicker.Current and FileData).
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        readonly Func<Stream> streamGetter;

        public FileData(string filePath, string fileName, Func<Stream> streamGetter)
        {
            FilePath = filePath;
            FileName = fileName;
            this.streamGetter = streamGetter;
        }

        public string FileName { get; set; }
        public string FilePath { get; set; }

        public Stream GetStream() => streamGetter();
    }

    public interface IFilePicker
    {
        Task<FileData> PickFile();
    }
}

namespace Plugin.FilePicker
{
    public static class CrossFilePicker
    {
        public static IFilePicker Current { get; set; } = new FilePickerImplementation();
    }

    /// <summary>
    /// With nobody to choose a file, the picker ends cancelled (null).
    /// </summary>
    public class FilePickerImplementation : IFilePicker
    {
        public Task<FileData> PickFile() => Task.FromResult<FileData>(null);
    }
}
