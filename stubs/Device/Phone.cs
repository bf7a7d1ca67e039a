// Stands in for the Android phone and the Xamarin.Forms Android head (Forms.Init, LoadApplication, the activity's start, sleep, resume and back key), with no screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Acr.UserDialogs;
using Plugin.Calendars;
using Plugin.FilePicker;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Handset
{
    public partial class Phone
    {
        readonly List<Page> shown = new List<Page>();
        readonly List<Uri> opened = new List<Uri>();

        /// <param name="dataDirectory">Where the app's own files live (Application.Properties, files) and the phone's calendars (calendars.json); by default the user's local application data, folder Velteno.</param>
        public Phone(string dataDirectory = null)
        {
            DataDirectory = dataDirectory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Velteno");
            Loop = new MainLoop();
            Dialogs = new Dialogs();
            Pickers = new Pickers(Dialogs);
            Screen = new Screen(this);
            Network = new Network();
            Loop.Ran += Sync;
            Loop.Failed += e => Console.Error.WriteLine("Unhandled exception on the main thread: " + e);
        }

        public static Phone Current { get; private set; }

        public string DataDirectory { get; }
        public MainLoop Loop { get; }
        public Dialogs Dialogs { get; }
        public Pickers Pickers { get; }
        public Screen Screen { get; }
        public Network Network { get; }

        /// <summary>How long the main thread must stay idle before the app counts as settled.</summary>
        public TimeSpan Settle { get; set; } = TimeSpan.FromMilliseconds(400);

        public Application App { get; private set; }

        /// <summary>A view floating over every page (an ongoing call's bubble), or null; and what a tap on it does.</summary>
        public string Overlay { get; set; }
        public Action OverlayTapped { get; set; }
        public bool InBackground { get; private set; }
        public bool Quitting { get; private set; }

        /// <summary>What Forms.Init does on Android: the calling thread becomes the main thread, and Forms gets its platform services and the plug-ins their phone.</summary>
        public void Start()
        {
            Current?.Dialogs.Detach();
            Current = this;
            Dialogs.Attach();
            Directory.CreateDirectory(DataDirectory);
            // The app's documents folder (SpecialFolder.MyDocuments) is its own and always there, as on Android.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(DataDirectory, "Documents")).FullName);
            Loop.Enter();
            Network.Watch();
            Device.PlatformServices = new PlatformServices(this);
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesFile(Path.Combine(DataDirectory, "PropertyStore.forms")));
            UserDialogs.Instance = Dialogs;
            CrossMedia.Current = Pickers;
            CrossFilePicker.Current = Pickers;
            CrossCalendars.Current = new CalendarsImplementation(Path.Combine(DataDirectory, "calendars.json"));
            RegisterServices();
        }

        partial void RegisterServices();

        /// <summary>Runs the main thread until the app has settled: nothing posted to it for Settle, and no web request under way.</summary>
        public void WaitIdle()
        {
            while (true)
            {
                Loop.WaitIdle(Settle);
                if (!Network.Busy)
                    return;
                Loop.RunOne(Settle);
            }
        }

        /// <summary>What LoadApplication and the activity's start do: the app's main page goes on the screen, and the app gets OnStart.</summary>
        public void Load(Application app)
        {
            App = app;
            var proxy = (NavigationProxy)typeof(Application).GetProperty("NavigationProxy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(app);
            var navigation = new PhoneNavigation();
            proxy.Inner = navigation;
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    navigation.MainPageChanged();
            };
            app.SendStart();
            Sync();
        }

        public void Sleep()
        {
            if (InBackground || App == null)
                return;
            InBackground = true;
            App.SendSleep();
        }

        public void Resume()
        {
            if (!InBackground || App == null)
                return;
            InBackground = false;
            App.SendResume();
            Sync();
        }

        /// <summary>The back key: the top page handles it (a modal page pops itself); if nothing does, the app leaves the screen.</summary>
        public void Back()
        {
            var main = Application.Current?.MainPage;
            if (main == null)
                return;
            var top = main.Navigation.ModalStack.LastOrDefault() ?? main;
            if (!top.SendBackButtonPressed())
                Sleep();
        }

        public void Quit()
        {
            Quitting = true;
        }

        internal void Open(Uri uri)
        {
            lock (opened)
                opened.Add(uri);
        }

        internal List<Uri> TakeOpened()
        {
            lock (opened)
            {
                var list = opened.ToList();
                opened.Clear();
                return list;
            }
        }

        /// <summary>Brings the pages now on show onto the screen and the others off it, as the renderers do (Disappearing, then Appearing).</summary>
        public void Sync()
        {
            for (var round = 0; round < 10 && SyncOnce(); round++) { }
        }

        static readonly System.Reflection.PropertyInfo platformEnabled =
            typeof(VisualElement).GetProperty("IsPlatformEnabled", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);

        bool SyncOnce()
        {
            if (InBackground)
                return false;
            var now = Screen.ShownPages();
            foreach (var page in now.Where(p => !(bool)platformEnabled.GetValue(p)))
                platformEnabled.SetValue(page, true);
            if (now.SequenceEqual(shown))
                return false;
            var gone = shown.Where(p => !now.Contains(p)).Reverse().ToList();
            var come = now.Where(p => !shown.Contains(p)).ToList();
            shown.Clear();
            shown.AddRange(now);
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in come)
                page.SendAppearing();
            return true;
        }
    }
}
