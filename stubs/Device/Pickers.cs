// Stands in for the phone's camera, gallery and file chooser behind Plugin.Media's CrossMedia.Current and Plugin.FilePicker's CrossFilePicker.Current: the person names the file by its path.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;
using Plugin.Media.Abstractions;

namespace Handset
{
    public class Pickers : IMedia, IFilePicker
    {
        readonly Dialogs dialogs;

        public Pickers(Dialogs dialogs)
        {
            this.dialogs = dialogs;
        }

        public bool IsCameraAvailable => true;
        public bool IsTakeVideoSupported => true;
        public bool IsPickVideoSupported => true;

        /// <summary>Asks for the path of an existing file; an empty line or "cancel" gives null.</summary>
        Task<string> AskPath(string what) =>
            dialogs.Ask(what, null, "type the path of a file, or cancel", line =>
            {
                if (line.Length == 0 || line.Equals("cancel", StringComparison.OrdinalIgnoreCase))
                    return (true, (string)null);
                var path = Path.GetFullPath(line.Trim('"'));
                return File.Exists(path) ? (true, path) : (false, (string)null);
            });

        async Task<MediaFile> Media(string what)
        {
            var path = await AskPath(what);
            return path == null ? null : new MediaFile(path, () => File.OpenRead(path));
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Media("Camera: take a photo");

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Media("Gallery: pick a photo");

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) => Media("Camera: record a video");

        public Task<MediaFile> PickVideoAsync() => Media("Gallery: pick a video");

        public async Task<FileData> PickFile()
        {
            var path = await AskPath("Files: pick a file");
            return path == null ? null : new FileData(path, Path.GetFileName(path), () => File.OpenRead(path));
        }
    }
}
