using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using GalaSoft.MvvmLight.Ioc;
using Handset;
using Microsoft.AspNetCore.Builder;
using Velteno.Server;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.Tests
{
	/// <summary>
	/// One app run for one test: a fresh stubs/Server on the process's loopback port (VELTENO_SERVER), fresh app data,
	/// and the phone and app brought up as the start does (Program.Launch), with the test's thread as the main thread.
	/// Use it in a synchronous test: <c>using var app = new AppHarness ();</c>
	/// </summary>
	public sealed class AppHarness : IDisposable
	{
		/// <summary>The server address of this test process; the app reads it once, at first use.</summary>
		public static readonly string Url;

		static readonly HttpClient control;
		static AppHarness running;

		[ModuleInitializer]
		internal static void PickServer () => _ = Url;

		static AppHarness ()
		{
			var listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			var port = ((IPEndPoint) listener.LocalEndpoint).Port;
			listener.Stop ();
			Url = "http://127.0.0.1:" + port;
			Environment.SetEnvironmentVariable ("VELTENO_SERVER", Url);
			control = new HttpClient { BaseAddress = new Uri (Url) };
		}

		readonly SynchronizationContext outerContext = SynchronizationContext.Current;
		readonly string dataHome = Path.Combine (Path.GetTempPath (), "velteno-test-" + Guid.NewGuid ().ToString ("N"));

		/// <summary>Starts the server from its seed, then the app (opened by <paramref name="link"/>, if given) on empty app data.</summary>
		public AppHarness (string link = null)
		{
			running?.Dispose ();
			running = this;
			Server = StubServer.Start (Url);
			Directory.CreateDirectory (dataHome);
			Environment.SetEnvironmentVariable ("XDG_DATA_HOME", dataHome);
			((System.Collections.IDictionary) Field (typeof (Xamarin.Essentials.SecureStorage), "values").GetValue (null)).Clear ();
			Boot (link);
		}

		public WebApplication Server { get; }
		public Store Store => StubServer.StoreOf (Server);
		public Auth Auth => StubServer.AuthOf (Server);

		/// <summary>A client for the server's /control endpoints (and any other request a test makes itself).</summary>
		public HttpClient Control => control;

		public Phone Phone { get; private set; }
		public App App { get; private set; }

		/// <summary>Exceptions the main thread's work threw (Android would log them), since the app was started.</summary>
		public List<Exception> Errors { get; } = new List<Exception> ();

		/// <summary>The page on top (a tabbed page's current tab's current page), for driving a view model.</summary>
		public Page Current => Handset.Screen.ShownPages ().LastOrDefault ();

		/// <summary>What the screen shows now: the alerts and other events since the last look, then the page.</summary>
		public string Screen => Phone.Screen.Render ();

		/// <summary>Runs one text-screen command (tap, type, pick, toggle, back, link, notify, sleep, resume), lets the app settle and gives the screen. Throws if the command could not be done.</summary>
		public string Do (string command)
		{
			var message = Phone.Screen.Execute (command);
			if (message != null)
				throw new InvalidOperationException (message + Environment.NewLine + Phone.Screen.RenderPage ());
			Settle ();
			return Screen;
		}

		/// <summary>Answers the open question now, or, with none open, the next one to open.</summary>
		public void Answer (string answer)
		{
			if (Phone.Dialogs.Top != null && Phone.Dialogs.Answer (answer))
				Settle ();
			else
				Phone.Dialogs.Answers.Enqueue (answer);
		}

		/// <summary>Runs the main thread until the app has settled.</summary>
		public void Settle ()
		{
			Phone.Sync ();
			Phone.WaitIdle ();
		}

		/// <summary>Logs in through the login pages (past the intro, if it shows) and gives the screen; throws unless the tabs came.</summary>
		public string LogIn (string user = "jordan", string password = "Velteno123")
		{
			for (var i = 0; i < 10 && Current is Views.Authentication.IntroductionPage; i++)
				Do (Screen.Contains ("[Done]") ? "tap Done" : "tap Next");
			Do ("type Username " + user);
			Do ("tap Next");
			Do ("type Password " + password);
			var screen = Do ("tap LOGIN");
			if (!screen.Contains ("Tabs: "))
				throw new InvalidOperationException ("not logged in:" + Environment.NewLine + screen);
			return screen;
		}

		/// <summary>A new start of the app on the same phone data and server, as after the app was closed (SecureStorage, a phone's, stays).</summary>
		public void Restart (string link = null)
		{
			Stop ();
			Boot (link);
		}

		void Boot (string link)
		{
			Errors.Clear ();
			Phone = new Phone ();
			Phone.Loop.Failed += e => { lock (Errors) Errors.Add (e); };
			App = Velteno.Start.Program.Launch (Phone, link);
			Settle ();
		}

		/// <summary>The app in the background and its hub connection closed, so nothing of it reaches the next run.</summary>
		void Stop ()
		{
			if (Phone == null)
				return;
			Phone.Sleep ();
			var hub = Field (typeof (HubManager), "_hubConnection").GetValue (HubManager.Instance) as Microsoft.AspNetCore.SignalR.Client.HubConnection;
			if (hub != null)
				Phone.Loop.Wait (hub.DisposeAsync ().AsTask (), TimeSpan.FromSeconds (5));
			Phone.Loop.Pump ();
			Phone = null;
			ResetAppState ();
		}

		public void Dispose ()
		{
			if (running != this)
				return;
			running = null;
			Stop ();
			SynchronizationContext.SetSynchronizationContext (outerContext);
			System.Threading.Tasks.Task.Run (() => Server.StopAsync ()).GetAwaiter ().GetResult ();
			((IDisposable) Server).Dispose ();
			try { Directory.Delete (dataHome, true); } catch (IOException) { }
		}

		/// <summary>Done at the end of a run, while the app's platform services stand. What a new app process starts with: the app's singletons and flags, the view model registrations, message subscribers and the plug-ins' state.</summary>
		static void ResetAppState ()
		{
			SimpleIoc.Default.Reset ();
			typeof (MessagingCenter).GetMethod ("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke (null, null);
			DataHolder.Instance = New<DataHolder> ();
			HubManager._instance = New<HubManager> ();
			HubManager.STOP_RETRYING = false;
			SetStatic (typeof (HubManager), "_connecting", false);
			SetStatic (typeof (ApiManager), "_authExecution", false);
			SetStatic (typeof (ApiManager), "_authResponse", false);
			SetStatic (typeof (ApiManager), "_showingAuthError", false);
			SetStatic (typeof (IAPUtility), "_onboardingExecution", false);
			SetStatic (typeof (CleverRxManager), "cleverAuthResponse", null);
			typeof (App).Assembly.GetType ("Velteno.Resx.AppResources").GetProperty ("Culture", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue (null, null);
			SetStatic (typeof (MonkeyCache.FileStore.Barrel), "instance", null);
			SetStatic (typeof (Microsoft.AppCenter.AppCenter), "installId", null);
			Xamarin.Essentials.Connectivity.NetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
			Plugin.LocalNotification.NotificationCenter.Current = new Plugin.LocalNotification.NotificationServiceImpl ();
			Plugin.InAppBilling.CrossInAppBilling.Current = new Plugin.InAppBilling.InAppBillingImplementation ();
			Plugin.Calendars.CrossCalendars.Current = new Plugin.Calendars.CalendarsImplementation ();
			Plugin.Permissions.CrossPermissions.Current = new Plugin.Permissions.PermissionsImplementation ();
		}

		static T New<T> () => (T) Activator.CreateInstance (typeof (T), true);

		static FieldInfo Field (Type type, string name) =>
			type.GetField (name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
			?? throw new MissingFieldException (type.Name, name);

		static void SetStatic (Type type, string name, object value) => Field (type, name).SetValue (null, value);
	}
}
