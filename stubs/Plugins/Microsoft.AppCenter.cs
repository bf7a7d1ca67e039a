// Stands in for the Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes packages.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly object locker = new object();
        static Guid? installId;

        /// <summary>
        /// There is no App Center service to report to, so nothing is started.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
        }

        /// <summary>
        /// One id per install, kept in the app's local data.
        /// </summary>
        public static Task<Guid?> GetInstallIdAsync()
        {
            lock (locker)
            {
                if (installId == null)
                {
                    var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    var file = Path.Combine(string.IsNullOrEmpty(root) ? Path.GetTempPath() : root, "AppCenter", "installid");
                    if (File.Exists(file) && Guid.TryParse(File.ReadAllText(file), out var stored))
                        installId = stored;
                    else
                    {
                        installId = Guid.NewGuid();
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        File.WriteAllText(file, installId.ToString());
                    }
                }
                return Task.FromResult(installId);
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
