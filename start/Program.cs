using System;
using Handset;
using Velteno.Controls;
using Xamarin.Forms;

namespace Velteno.Start
{
    /// <summary>
    /// The app's start, as its Android head does it: the phone comes up, the app's platform services are handed over,
    /// the app is loaded and started (with the link it was opened by, if any), and the screen runs until quit.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var link = args.Length > 0 ? args[0] : null;
            var phone = new Phone();
            var app = Launch(phone, link);
            phone.Screen.RunConsole(Console.In, Console.Out, Console.IsInputRedirected);
            app.SendSleep();
            return 0;
        }

        /// <summary>Brings up the phone and the app on it; the calling thread becomes the main thread.</summary>
        public static App Launch(Phone phone, string link = null)
        {
            phone.Start();
            // The call manager hears the hub's and the phone's call events from the start, so a physician's call rings before the
            // call page was opened: its constructor joins it to this phone's call services and the hub (run again on the one
            // instance, with a new call state, when a phone is started anew in the same process).
            typeof(Velteno.Utils.AmazeCallManager).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, Type.EmptyTypes)
                .Invoke(Velteno.Utils.AmazeCallManager.Instance, null);
            DependencyService.RegisterSingleton<IAmazeLannolia>(new AmazeLannolia());
            if (DependencyService.Get<Xamarin.Forms.Internals.IDeserializer>().DeserializePropertiesAsync().Result?.TryGetValue(Utils.Constants.KEY_AMAZE_LANGUAGE, out var language) == true)
                Resx.LocalizationResourceManager.Instance.SetCulture(System.Globalization.CultureInfo.GetCultureInfo((string)language));

            var app = new App(link);
            phone.Load(app);
            if (Uri.TryCreate(link, UriKind.Absolute, out var uri))
                app.SendOnAppLinkRequestReceived(uri);
            return app;
        }
    }
}
