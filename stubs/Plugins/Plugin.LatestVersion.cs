// Stands in for the Plugin.LatestVersion package: there is no store, so the latest version is the running one.
using System.Threading.Tasks;

namespace Plugin.LatestVersion
{
    public interface ILatestVersion
    {
        Task<string> GetLatestVersionNumber();
        Task<bool> IsUsingLatestVersion();
    }

    public static class CrossLatestVersion
    {
        public static ILatestVersion Current { get; set; } = new LatestVersionImplementation();
    }

    public class LatestVersionImplementation : ILatestVersion
    {
        public Task<string> GetLatestVersionNumber() => Task.FromResult(Xamarin.Essentials.AppInfo.VersionString);

        public async Task<bool> IsUsingLatestVersion() => await GetLatestVersionNumber() == Xamarin.Essentials.AppInfo.VersionString;
    }
}
