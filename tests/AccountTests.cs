/*
 * Drives the app through text-screen commands on an AppHarness, one fresh server and app data per
 * test, and checks both the rendered screen and the rows in the server's store (outbox, users,
 * activation codes, resets, invitations, terms, devices). PastIntro, Rows and FillSignUp are the
 * shared steps: get past the intro tour, take a snapshot of a store collection, and finish the
 * common tail of a sign-up form. Some tests set up their case outside the UI, through the server's
 * control endpoints, by stopping the server to force a failure, or by calling a view model command
 * directly.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json.Linq;
using Velteno.ViewModels;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>The account jobs (intro, forgotten username and password, reset link, sign-up, invited member, terms, links, update check, closing the app).</summary>
	public class AccountTests
	{
		/// <summary>
		/// Its query carries an activation code and the invitee's name and email. Passing it to
		/// AppHarness starts the app on the sign-up form prefilled from those values.
		/// </summary>
		const string Welcome = "https://invite-links.example/?activationcode=WELCOME&firstname=Pat&lastname=Lee&email=pat.lee@mail.example";

		/// <summary>
		/// Four Next taps, then Done on the fifth page (i == 4), leave a fresh install on the login
		/// page. Do throws when a button is missing, so a tour with a different page count fails
		/// here.
		/// </summary>
		static void PastIntro (AppHarness app)
		{
			for (var i = 0; i < 5; i++)
				app.Do (i < 4 ? "tap Next" : "tap Done");
		}

		static JObject[] Rows (AppHarness app, string collection)
		{
			// The lock is taken because the server writes the store from its own threads.
			// DeepClone gives rows that later server writes cannot change, and OfType drops any
			// entry that is not an object.
			lock (app.Store.Sync)
				return app.Store.List (collection).OfType<JObject> ().Select (x => (JObject) x.DeepClone ()).ToArray ();
		}

		/// <summary>The rest of the sign-up form: birth date, username and password, and the terms ticked on their page.</summary>
		static string FillSignUp (AppHarness app, string username)
		{
			// The password is typed twice with the same text so the confirmation matches.
			app.Do ("pick Gender Female");
			app.Do ("pick Year 1990");
			app.Do ("type Username " + username);
			app.Do ("type Password secret123");
			app.Do ("type Confirm password secret123");
			app.Do ("tap Terms and Conditions");
			app.Do ("tap Agree");
			// The caller checks this returned screen for either the tabs of a logged-in app or an
			// error message.
			return app.Do ("tap Submit");
		}

		/// <summary>
		/// After Spanish is picked, the buttons read Siguiente and Listo. Restart keeps the phone
		/// data, so the login page stays in Spanish, which shows the choice was stored rather than
		/// held in memory.
		/// </summary>
		[Fact]
		public void IntroTourInSpanishEndsOnTheLoginPage ()
		{
			using var app = new AppHarness ();
			Assert.Contains ("Welcome to Velteno", app.Screen);
			Assert.Contains ("Bienvenido a Velteno", app.Do ("pick Select Spanish"));
			for (var i = 0; i < 4; i++)
				app.Do ("tap Siguiente");
			var screen = app.Do ("tap Listo");
			Assert.Contains ("== LoginPage ==", screen);
			Assert.Contains ("Iniciar sesión", screen);
			app.Restart ();
			Assert.Contains ("Iniciar sesión", app.Screen);
		}

		/// <summary>
		/// The typed details match a seeded member, so the server queues one outbox mail to the
		/// typed address whose body holds the username. Last() takes the newest outbox row.
		/// </summary>
		[Fact]
		public void ForgottenUsernameIsSentToTheMembersEmail ()
		{
			using var app = new AppHarness ();
			PastIntro (app);
			app.Do ("tap Forgot username?");
			app.Do ("type Email jordan.avery@mail.example");
			app.Do ("type First name Jordan");
			app.Do ("type Last name Avery");
			app.Do ("pick Gender Male");
			app.Do ("pick Selected year 1980");
			app.Do ("pick Selected month APR");
			app.Do ("pick Selected day 12");
			Assert.Contains ("Your username has been sent to your email.", app.Do ("tap Recover Username"));
			var mail = Rows (app, "outbox").Last ();
			Assert.Equal ("jordan.avery@mail.example", (string) mail["to"]);
			Assert.Contains ("jordan", (string) mail["body"]);
		}

		/// <summary>
		/// Without a birth date the details match no account. An email of only spaces then gets the
		/// empty-email message. Neither attempt may queue a mail.
		/// </summary>
		[Fact]
		public void UsernameRecoveryNamesNobodyOrMissesTheEmail ()
		{
			using var app = new AppHarness ();
			PastIntro (app);
			app.Do ("tap Forgot username?");
			app.Do ("type Email jordan.avery@mail.example");
			app.Do ("type First name Jordan");
			app.Do ("type Last name Avery");
			app.Do ("pick Gender Male");
			Assert.Contains ("Sorry, an error has occurred. We could not find an account with these details.", app.Do ("tap Recover Username"));
			app.Do ("type Email  ");
			Assert.Contains ("Please enter your email address.", app.Do ("tap Recover Username"));
			Assert.Empty (Rows (app, "outbox"));
		}

		/// <summary>
		/// The email request is made first, so of user 1001's reset rows, resets[0] pairs with the
		/// Email message and resets[1] with the SMS message.
		/// </summary>
		[Fact]
		public void PasswordResetIsRequestedByEmailAndBySms ()
		{
			using var app = new AppHarness ();
			PastIntro (app);
			app.Do ("type Username jordan");
			app.Do ("tap Next");
			app.Do ("tap Forgot or change password?");
			app.Do ("type Username jordan");
			Assert.Contains ("A link to reset your password has been sent to you.", app.Do ("tap Send Email"));
			// The SMS form needs the username again and the last four phone digits.
			app.Do ("toggle SMS");
			app.Do ("type Username jordan");
			app.Do ("type Last 4 digits 0142");
			Assert.Contains ("A link to reset your password has been sent to you.", app.Do ("tap Send SMS"));
			var resets = Rows (app, "passwordResets").Where (r => (int) r["userId"] == 1001).ToArray ();
			Assert.Equal (2, resets.Length);
			Assert.Equal (new[] { "Email", "SMS" }, Rows (app, "outbox").Select (m => (string) m["channel"]));
			// Each message's link must carry its own reset code followed by rs=1. The channel
			// picks index 0 or 1, which relies on reset rows being stored in request order.
			Assert.All (Rows (app, "outbox"), m => Assert.Contains ("code=" + (string) resets[m["channel"].ToString () == "Email" ? 0 : 1]["code"] + "&rs=1", (string) m["link"]));
		}

		[Fact]
		public void ResetLinkSetsANewPasswordThatLogsIn ()
		{
			using var app = new AppHarness ();
			// The reset is requested straight from the API, so the test starts from the link alone
			// with no intro or login.
			app.Control.PostAsync ("/mazapi/v1/user/reset", new StringContent ("{\"user\":\"jordan\"}", Encoding.UTF8, "application/json")).GetAwaiter ().GetResult ().EnsureSuccessStatusCode ();
			var link = (string) Rows (app, "outbox").Last ()["link"];
			Assert.Contains ("== ResetPasswordPage ==", app.Do ("link " + link));
			app.Do ("type New password abcdef");
			app.Do ("type Confirm password abcdef");
			// A password with no digit is refused on the page, and the second attempt passes.
			Assert.Contains ("Your password must contain at least one digit.", app.Do ("tap Reset"));
			app.Do ("type New password abc123");
			app.Do ("type Confirm password abc123");
			var screen = app.Do ("tap Reset");
			Assert.Contains ("Your password has been updated.", screen);
			Assert.Contains ("== LoginPage ==", screen);
			app.Do ("type Username jordan");
			app.Do ("tap Next");
			// The seeded password must stop working, and the new password must reach the tabs.
			app.Do ("type Password Velteno123");
			Assert.Contains ("Invalid username or password.", app.Do ("tap LOGIN"));
			app.Do ("type Password abc123");
			Assert.Contains ("Tabs: ", app.Do ("tap LOGIN"));
		}

		/// <summary>
		/// After FillSignUp submits, the stored user must keep the link's activation code, have the
		/// company picked through the search page as its first insurance entry, and have its id
		/// saved in the app's properties under the profile-id key.
		/// </summary>
		[Fact]
		public void SignUpFromAnInvitationWithAnActivationCode ()
		{
			using var app = new AppHarness (Welcome);
			var form = app.Screen;
			Assert.Contains ("First name: \"Pat\"", form);
			Assert.Contains ("Email address: \"pat.lee@mail.example\"", form);
			app.Do ("tap Select");
			app.Do ("type Search company Summit");
			Assert.Contains ("Company: \"Summit Mutual\"", app.Do ("tap Summit Mutual"));
			app.Do ("type Member ID SM12345");
			app.Do ("type Group number GRP77");
			Assert.Contains ("Tabs: ", FillSignUp (app, "patlee2026"));
			var user = Rows (app, "users").Single (u => (string) u["loginId"] == "patlee2026");
			Assert.Equal ("WELCOME", (string) user["activationCode"]);
			Assert.Equal ("Summit Mutual", (string) user["userInsurance"][0]["insuranceCompanyName"]);
			Assert.Equal ((int) user["id"], (int) app.App.Properties[Velteno.Utils.Constants.KEY_USER_PROFILE_ID]);
			// A new account must not be shown the updated-terms alert.
			Assert.DoesNotContain ("Terms and Conditions have been updated", app.Screen);
		}

		[Fact]
		public void FreeAccountFromTheLoginPageGetsAFreeCode ()
		{
			using var app = new AppHarness ();
			PastIntro (app);
			// The sign-up command is run on the view model from the IoC container instead of by a
			// tap, so Settle must follow, as Do would have done.
			SimpleIoc.Default.GetInstance<LoginViewModel> ().SignUpCommand.Execute (null);
			app.Settle ();
			app.Do ("type First name Pat");
			app.Do ("type Last name Lee");
			app.Do ("type Email address pat.lee@mail.example");
			app.Do ("toggle I have no insurance");
			Assert.Contains ("Tabs: ", FillSignUp (app, "patlee2026"));
			var user = Rows (app, "users").Single (u => (string) u["loginId"] == "patlee2026");
			// Signing up with no insurance makes the server create an activation code owned by the
			// new user, and its first source key is of type Free.
			var code = Rows (app, "activationCodes").Single (c => (string) c["code"] == (string) user["activationCode"]);
			Assert.Equal ((int) user["id"], (int) code["userProfileId"]);
			Assert.Equal ("Free", (string) code["activationSourceKeys"][0]["keyType"]);
		}

		[Fact]
		public void SignUpThatCannotReachTheServerShowsAnError ()
		{
			using var app = new AppHarness (Welcome);
			app.Do ("toggle I have no insurance");
			// StopAsync runs on the thread pool, away from the test thread's synchronization
			// context, so its continuations do not wait on the thread that is blocked here.
			System.Threading.Tasks.Task.Run (() => app.Server.StopAsync ()).GetAwaiter ().GetResult ();
			var screen = FillSignUp (app, "patlee2026");
			Assert.Contains ("An error occurred. Please try again.", screen);
			// The failed request must end as the generic error message and not as an exception on
			// the main loop, which the harness collects in Errors.
			Assert.Empty (app.Errors);
		}

		[Fact]
		public void InvitedFamilyMemberConfirmsThePrefilledProfile ()
		{
			// A link with user, code and rs=0 opens the confirm form prefilled from the server's
			// profile of user 1004.
			using var app = new AppHarness ("https://invite-links.example/?user=1004&code=SAMINVITE24&rs=0");
			var form = app.Screen;
			Assert.Contains ("First name: \"Sam\"", form);
			Assert.Contains ("City: \"Denver\"", form);
			app.Do ("type Username samavery06");
			app.Do ("type Password secret123");
			app.Do ("type Confirm password secret123");
			app.Do ("tap Terms and Conditions");
			app.Do ("tap Agree");
			Assert.Contains ("Tabs: ", app.Do ("tap Submit"));
			var sam = Rows (app, "users").Single (u => (int) u["id"] == 1004);
			Assert.Equal ("samavery06", (string) sam["loginId"]);
			Assert.Equal ("Active", (string) sam["status"]);
			// Confirming sets that user's loginId and Active status and removes the user's
			// invitation rows.
			Assert.DoesNotContain (Rows (app, "invitations"), i => (int) i["userId"] == 1004);
		}

		[Fact]
		public void InvitationConfirmThatCannotReachTheServerShowsAnError ()
		{
			using var app = new AppHarness ("https://invite-links.example/?user=1004&code=SAMINVITE24&rs=0");
			app.Do ("type Username samavery06");
			app.Do ("type Password secret123");
			app.Do ("type Confirm password secret123");
			app.Do ("tap Terms and Conditions");
			app.Do ("tap Agree");
			System.Threading.Tasks.Task.Run (() => app.Server.StopAsync ()).GetAwaiter ().GetResult ();
			Assert.Contains ("An error occurred. Please try again.", app.Do ("tap Submit"));
		}

		[Fact]
		public void UpdatedTermsAreAcceptedAfterLogin ()
		{
			using var app = new AppHarness ();
			// Setting the current terms id to 3 makes login show the updated-terms alert. Answer
			// replies to that open alert at once, and the server records acceptance of id 3 for
			// user 1001.
			app.Control.PutAsync ("/control/settings/termsAndConditionsId", new StringContent ("3", Encoding.UTF8, "application/json")).GetAwaiter ().GetResult ().EnsureSuccessStatusCode ();
			Assert.Contains ("Our Terms and Conditions have been updated.", app.LogIn ());
			app.Answer ("Accept");
			Assert.Contains (Rows (app, "termsAccepted"), t => (int) t["userProfileId"] == 1001 && (int) t["termsAndConditionId"] == 3);
		}

		[Fact]
		public void DeepLinksWhileLoggedIn ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// Each link opens its page over the tabs, and back returns before the next link. An
			// invitation link is refused while a user is signed in.
			Assert.Contains ("== < ViewMedicaPage ==", app.Do ("link https://invite-links.example/VideoLibrary"));
			app.Do ("back");
			Assert.Contains ("== MessagesDetail ==", app.Do ("link https://invite-links.example/Messages"));
			app.Do ("back");
			Assert.Contains ("You are already signed in. Please sign out first to complete sign up.", app.Do ("link https://invite-links.example/?user=1004&code=SAMINVITE24&rs=0"));
		}

		[Fact]
		public void LinkThatStartsTheAppOpensItsPageOnceTheUserIsLoadedWithNoUpdateAlert ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// Restart with a link acts as a launch by that link: its page must open once the
			// stored user is loaded.
			app.Restart ("https://invite-links.example/VideoLibrary");
			var screen = app.Screen;
			Assert.Contains ("== < ViewMedicaPage ==", screen);
			app.Do ("sleep");
			// Screen only shows events since the last look, so both renders are joined. The test
			// treats lines starting with "! " as alerts, and none may appear across sleep and
			// resume.
			screen += app.Do ("resume");
			Assert.DoesNotContain (screen.Split ('\n'), line => line.StartsWith ("! "));
		}

		[Fact]
		public void SignOutDialogCanJustCloseTheApp ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap menu");
			// The answer is queued because no dialog is open yet. Closing the app this way quits
			// without signing out, so the device row and the login flag both remain.
			app.Answer ("Just Close the App");
			app.Do ("tap Sign out");
			Assert.True (app.Phone.Quitting);
			Assert.Single (Rows (app, "devices"));
			Assert.True ((bool) app.App.Properties[Velteno.Utils.Constants.KEY_LOGIN]);
		}
	}
}
