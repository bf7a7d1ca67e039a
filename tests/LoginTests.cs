/*
 * Covers signing in, the session tokens behind API calls, and leaving the app. Alongside the
 * screen text it checks side effects: the device registration in the store, the Java calls
 * recorded by JavaSide, the hub connection, and the values held in the app's Properties. Tests
 * that rely on background work poll through app.Phone.Loop with the ten-second Wait, so a stalled
 * loop fails the test instead of hanging it. Token tests call ApiManager.Invoke directly, wait on
 * the returned task, and read the success flag from Item2 of its result.
 */
using System;
using Android.Runtime;
using Velteno.Utils;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>Logging in and out, and the tokens the app's calls rest on.</summary>
	public class LoginTests
	{
		static readonly TimeSpan Wait = TimeSpan.FromSeconds (10);

		/// <summary>
		/// A missing key or a value that is not a string comes back as null.
		/// </summary>
		static string Property (AppHarness app, string key) => app.App.Properties [key] as string;

		/// <summary>
		/// Polls the HubManager singleton until it reports a connection or Wait runs out.
		/// </summary>
		static bool HubConnected (AppHarness app) => app.Phone.Loop.WaitFor (() => HubManager.Instance.IsHubConnected, Wait);

		[Fact]
		public void LogInWithUsernameAndPassword ()
		{
			using var app = new AppHarness ();
			// Recording starts before login so that the setUserId call made during sign-in is
			// captured.
			using var java = JavaSide.Record ();

			var screen = app.LogIn ();

			Assert.Contains ("! Flu season: Book your flu shot from the Contact tab.", screen);
			Assert.Contains ("Tabs: [Contact] | Health | Insurance | Resources | Profile", screen);
			Assert.Contains ("Your lab results are ready", screen);
			Assert.Contains (java.Calls, c => c.Name == "setUserId" && (string) c.Arguments [0] == "jordan");
			Assert.True (HubConnected (app));
			lock (app.Store.Sync)
				Assert.Contains (app.Store.List ("devices"), d => (int) d ["userProfileId"] == 1001);
			Assert.Empty (app.Errors);
		}

		[Fact]
		public void AWrongPasswordIsTurnedDownOnThePasswordPage ()
		{
			using var app = new AppHarness ();

			// A failed LogIn throws, and its message carries the screen text at the moment of
			// failure.
			var screen = Assert.Throws<InvalidOperationException> (() => app.LogIn ("jordan", "Wrong123")).Message;

			Assert.Contains ("! Velteno: Invalid username or password.", screen);
			Assert.IsType<Views.PasswordPage> (app.Current);
			Assert.False (app.App.IsUserLoggedIn ());
		}

		[Fact]
		public void AnEmptyUsernameStaysOnTheLoginPage ()
		{
			using var app = new AppHarness ();
			// The first five taps step through the pages shown before the login form, so the next
			// Next submits an empty username.
			app.Do ("tap Next"); app.Do ("tap Next"); app.Do ("tap Next"); app.Do ("tap Next"); app.Do ("tap Done");

			var screen = app.Do ("tap Next");

			Assert.Contains ("! Velteno: Please enter your username.", screen);
			Assert.Contains ("== LoginPage ==", screen);
		}

		[Fact]
		public void AnExpiredAccessTokenIsRefreshedOnTheNextCall ()
		{
			using var app = new AppHarness ();
			// The control endpoint makes the tokens issued from now on valid for only two seconds,
			// so it must be called before logging in.
			app.Control.PutAsync ("/control/tokens?lifetime=2", null).Result.EnsureSuccessStatusCode ();
			app.LogIn ();
			var access = Property (app, Constants.KEY_TOKEN);
			var refresh = Property (app, Constants.KEY_REFRESH_TOKEN);
			// Waits until the auth server rejects the access token, so the next call is sure to
			// need a refresh.
			Assert.True (app.Phone.Loop.WaitFor (() => app.Auth.Validate (access) == null, Wait));

			var call = ApiManager.Invoke (Constants.BASE_URL + "/mazapi/v1/messaging/list/1001/Member", ApiType.Get, typeof (string));
			Assert.True (app.Phone.Loop.Wait (call, Wait));

			Assert.True (call.Result.Item2);
			// A successful refresh replaces both tokens in Properties.
			Assert.NotEqual (refresh, Property (app, Constants.KEY_REFRESH_TOKEN));
			Assert.NotEqual (access, Property (app, Constants.KEY_TOKEN));
			Assert.True (app.App.IsUserLoggedIn ());
		}

		[Fact]
		public void ACallTurnedAwayWhoseRefreshFailsEndsTheSessionOnTheLoginPage ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// Both the bearer header on the shared client and the stored refresh token are made
			// invalid, so the call is refused and the refresh fails too.
			app.App.getClient ().Value.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue ("Bearer", "not-a-token");
			app.App.Properties [Constants.KEY_REFRESH_TOKEN] = "not-a-refresh-token";

			var call = ApiManager.Invoke (Constants.BASE_URL + "/mazapi/v1/messaging/list/1001/Member", ApiType.Get, typeof (string));
			Assert.True (app.Phone.Loop.Wait (call, Wait));
			// The session ends after the call returns, so the test polls for the logged-out state
			// and then settles the UI before reading the screen.
			Assert.True (app.Phone.Loop.WaitFor (() => !app.App.IsUserLoggedIn (), Wait));
			app.Settle ();
			var screen = app.Screen;

			Assert.False (call.Result.Item2);
			Assert.Contains ("! Velteno: Your session has expired. Please sign in again.", screen);
			Assert.Contains ("== LoginPage ==", screen);
			Assert.False (app.App.IsUserLoggedIn ());
		}

		[Fact]
		public void ANewStartWhileLoggedInGoesStraightToTheTabs ()
		{
			using var app = new AppHarness ();
			app.LogIn ();

			app.Restart ();

			Assert.Contains ("Tabs: [Contact] | Health | Insurance | Resources | Profile", app.Screen);
			// Restarting while logged in skips the login pages and reconnects the hub.
			Assert.True (HubConnected (app));
		}

		[Fact]
		public void SignOutFromTheSlideMenu ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			Assert.True (HubConnected (app));
			// Recording starts after login, so only the calls made while signing out are logged.
			using var java = JavaSide.Record ();
			app.Do ("tap menu");
			// The choice given here decides what the following Sign Out tap does: sign out here,
			// and just close the app in the test further down.
			app.Answer ("Sign Out");

			var screen = app.Do ("tap Sign Out");

			Assert.Contains ("== LoginPage ==", screen);
			lock (app.Store.Sync)
				Assert.Empty (app.Store.List ("devices"));
			// Signing out unregisters the device, stops campaign monitoring, clears the Java user
			// ID with null and disconnects the hub.
			Assert.Contains (java.Calls, c => c.Name == "stopMonitoringForAllCampaigns");
			Assert.Contains (java.Calls, c => c.Name == "setUserId" && c.Arguments [0] == null);
			Assert.True (app.Phone.Loop.WaitFor (() => !HubManager.Instance.IsHubConnected, Wait));
			Assert.False (app.App.IsUserLoggedIn ());
		}

		[Fact]
		public void RememberMeTurnedOffForgetsTheUsernameAndPassword ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap menu");
			app.Answer ("Sign Out");
			app.Do ("tap Sign Out");
			app.Restart ();
			// The username from the earlier login is remembered across the sign-out and restart.
			Assert.Contains ("Username: \"jordan\"", app.Screen);
			app.Do ("tap Remember me");
			app.Do ("tap Next");
			Assert.Contains ("Password: \"**********\"", app.Screen);
			app.Do ("tap Remember me");
			Assert.Contains ("Tabs: ", app.Do ("tap LOGIN"));
			app.Do ("tap menu");
			app.Answer ("Sign Out");
			app.Do ("tap Sign Out");
			app.Restart ();

			// With Remember me turned off at the last login, both the username and the password
			// are empty after the restart.
			Assert.Contains ("Username: \"\"", app.Screen);
			app.Do ("type Username jordan");
			Assert.Contains ("Password: \"\"", app.Do ("tap Next"));
		}

		[Fact]
		public void JustClosingTheAppKeepsTheLogin ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap menu");
			app.Answer ("Just Close the App");

			app.Do ("tap Sign Out");

			// Closing only quits the app, so the session stays logged in.
			Assert.True (app.Phone.Quitting);
			Assert.True (app.App.IsUserLoggedIn ());
		}

		[Fact]
		public void AMemberWhoIsNotInsuredHasNoInsuredMenuRows ()
		{
			using var app = new AppHarness ();
			app.LogIn ("casey", "Velteno456");

			var screen = app.Do ("tap menu");

			Assert.DoesNotContain ("Manage Subscriptions", screen);
			Assert.DoesNotContain ("Add Family Member", screen);
			// KEY_INSURED is stored as false for this member, and the menu rows that need
			// insurance are left out.
			Assert.False (app.App.Properties [Constants.KEY_INSURED] as bool?);
		}
	}
}
