// Stands in for the platform services an Android head hands the app through DependencyService (dialogs, files, closing the app, Firebase Analytics).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Velteno.Controls;
using Velteno.Services;
using Velteno.Utils;
using Xamarin.Forms;

namespace Handset
{
    public partial class Phone
    {
        public Files Files { get; private set; }
        public Analytics Analytics { get; private set; }
        public VideoCall Video { get; private set; }
        public VoiceCall Voice { get; private set; }
        public ChatHelper Chat { get; private set; }

        partial void RegisterServices()
        {
            Files = new Files(Path.Combine(DataDirectory, "storage"));
            Analytics = new Analytics();
            Video = new VideoCall(this);
            Voice = new VoiceCall(this);
            Chat = new ChatHelper(this);
            DependencyService.RegisterSingleton<IAmazeDialogs>(new AmazeDialogs(Dialogs));
            DependencyService.RegisterSingleton<IFiles>(Files);
            DependencyService.RegisterSingleton<ICloseApplication>(new CloseApplication(this));
            DependencyService.RegisterSingleton<IFirebaseAnalyticsService>(Analytics);
            DependencyService.RegisterSingleton<ITwilioVideoCall>(Video);
            DependencyService.RegisterSingleton<ITwilioVoiceCall>(Voice);
            DependencyService.RegisterSingleton<Velteno.Models.ITwilioChatHelper>(Chat);
        }
    }

    /// <summary>A dialog of up to three buttons; it ends with the text of the button chosen.</summary>
    public class AmazeDialogs : IAmazeDialogs
    {
        readonly Dialogs dialogs;

        public AmazeDialogs(Dialogs dialogs)
        {
            this.dialogs = dialogs;
        }

        public Task<string> ShowAlert(string Title, string Message, string YesButton, string CancelButton, string NuetralButton)
        {
            var buttons = new List<string>();
            foreach (var button in new[] { YesButton, NuetralButton, CancelButton })
                if (!string.IsNullOrEmpty(button))
                    buttons.Add(button);
            return dialogs.Ask(Title, Message, "[" + string.Join("] [", buttons) + "]", line =>
            {
                var chosen = buttons.Find(b => string.Equals(b.Trim(), line.StartsWith("tap ") ? line.Substring(4).Trim() : line, StringComparison.OrdinalIgnoreCase));
                return (chosen != null, chosen);
            });
        }
    }

    /// <summary>The phone's shared storage: RootDirectory is its Download folder.</summary>
    public class Files : IFiles
    {
        readonly string storage;

        public Files(string storage)
        {
            this.storage = storage;
        }

        /// <summary>The files the media scanner has been told about.</summary>
        public List<string> Scanned { get; } = new List<string>();

        public string ReadTextFile(string path, string fileName)
        {
            var file = Path.Combine(path, fileName);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        public void WriteTextFile(string path, string filename, string stringToWrite)
        {
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, filename), stringToWrite);
        }

        public string RootDirectory()
        {
            var download = Path.Combine(storage, "Download");
            Directory.CreateDirectory(download);
            return download;
        }

        /// <summary>
        /// Only records the paths; nothing is scanned. On Android, telling the media scanner about
        /// files indexes them so media apps can see them.
        /// </summary>
        public void UpdateMediaScanner(string[] filePaths)
        {
            lock (Scanned)
                Scanned.AddRange(filePaths);
        }
    }

    /// <summary>Closing the app ends the activity, and so the text screen.</summary>
    public class CloseApplication : ICloseApplication
    {
        readonly Phone phone;

        public CloseApplication(Phone phone)
        {
            this.phone = phone;
        }

        public void closeApplication() => phone.Quit();
    }

    /// <summary>Keeps the events logged and the user they are tied to.</summary>
    public class Analytics : IFirebaseAnalyticsService
    {
        public List<(string EventId, IDictionary<string, string> Parameters)> Events { get; } = new List<(string, IDictionary<string, string>)>();

        public string UserId { get; private set; }

        public void LogEvent(string eventId) => LogEvent(eventId, new Dictionary<string, string>());

        public void LogEvent(string eventId, string paramName, string value) =>
            LogEvent(eventId, new Dictionary<string, string> { [paramName] = value });

        /// <summary>
        /// Events stay in this in-memory list and nothing is sent. Firebase Analytics uploads
        /// logged events to its service.
        /// </summary>
        public void LogEvent(string eventId, IDictionary<string, string> parameters)
        {
            lock (Events)
                Events.Add((eventId, parameters));
        }

        public void SetUserId(string userId) => UserId = userId;
    }
}
