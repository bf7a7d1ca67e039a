/*
 * Logs in the seeded member, user 1001, and drives the Profile tab and the slide-menu pages
 * through text commands, checking the rendered screen and the server store's rows. LoggedIn, Menu,
 * Row and User are the shared steps: a fresh harness past the intro and logged in, opening one
 * slide-menu item, and a snapshot of the first matching store row. Some tests change store rows
 * under the store's lock to set up a case, or work through the calendar, billing and launcher
 * plug-ins that the harness resets between runs. Each test disposes its harness, which stops both
 * the app and the server.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Plugin.Calendars;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>The Profile tab and slide-menu jobs (profiles, family, appointments, providers, help, legal, settings, subscription).</summary>
	public class ProfileTests
	{
		/// <summary>
		/// The caller owns the returned harness and must dispose it, as the tests do with using.
		/// LogIn would also skip the intro, but this loop fails when the tour is not exactly five
		/// pages.
		/// </summary>
		static AppHarness LoggedIn (string user = "jordan", string password = "Velteno123")
		{
			var app = new AppHarness ();
			for (var i = 0; i < 5; i++)
				app.Do (i < 4 ? "tap Next" : "tap Done");
			app.LogIn (user, password);
			return app;
		}

		static string Menu (AppHarness app, string item)
		{
			// The menu button opens the slide menu. The returned screen is the page the item
			// opens.
			app.Do ("tap menu");
			return app.Do ("tap " + item);
		}

		static JObject Row (AppHarness app, string collection, Func<JObject, bool> filter)
		{
			lock (app.Store.Sync)
				return (JObject) app.Store.List (collection).OfType<JObject> ().FirstOrDefault (filter)?.DeepClone ();
		}

		/// <summary>
		/// Finds a user row by its numeric id, or null when there is none.
		/// </summary>
		static JObject User (AppHarness app, int id) => Row (app, "users", u => (int) u ["id"] == id);

		/// <summary>
		/// Gives the date that many days from today in yyyy-MM-dd, so Day(7) is one week ahead.
		/// Dates relative to today keep appointments upcoming on any run day.
		/// </summary>
		static string Day (int days) => DateTime.Today.AddDays (days).ToString ("yyyy-MM-dd");

		[Fact]
		public void ProfileTabShowsOwnAndFamilyMembersProfiles ()
		{
			using var app = LoggedIn ();
			// Family members appear on the Profile tab, and tapping one shows that member's
			// profile.
			var screen = app.Do ("tap Profile");
			Assert.Contains ("Name: Jordan  Avery", screen);
			Assert.Contains ("Member ID: RMH100234501", screen);
			screen = app.Do ("tap Casey Avery");
			Assert.Contains ("Name: Casey  Avery", screen);
			Assert.Contains ("Member ID: RMH100234502", screen);
		}

		[Fact]
		public void EditedProfileIsSavedAndHolderRemovesAFamilyMember ()
		{
			using var app = LoggedIn ();
			app.Do ("tap Profile");
			app.Do ("tap Casey Avery");
			app.Do ("tap Edit");
			// The unlabelled button opens the company picker. Back returns without a choice, and
			// the second tap makes the choice.
			app.Do ("tap button");
			Assert.Contains ("== EditProfilePage ==", app.Do ("back"));
			app.Do ("tap button");
			Assert.Contains ("Company: \"Summit Mutual\"", app.Do ("tap Summit Mutual"));
			app.Do ("type Mobile number 3035550111");
			app.Do ("type Member ID RMH100234599");
			// This birth date is one day short of eighteen years: on a run dated the 10th it is
			// the 11th of that month eighteen years back. The month is picked as an invariant
			// three-letter name in capitals, such as MAR.
			var eighteenTomorrow = DateTime.Today.AddDays (1).AddYears (-18);
			app.Do ("pick Year " + eighteenTomorrow.Year);
			app.Do ("pick Selected month " + eighteenTomorrow.ToString ("MMM", System.Globalization.CultureInfo.InvariantCulture).ToUpperInvariant ());
			app.Do ("pick Selected day " + eighteenTomorrow.Day);
			app.Do ("tap Save Family Member");
			var casey = User (app, 1002);
			// After saving, the stored email is the holder's address, and the mobile number, plan
			// id and company are the typed values.
			Assert.Equal ("jordan.avery@mail.example", (string) casey ["personalEmail"]);
			Assert.Equal ("3035550111", (string) casey ["mobileNumber"]);
			Assert.Equal ("RMH100234599", (string) casey ["userInsurance"] [0] ["insurancePlanId"]);
			Assert.Equal ("Summit Mutual", (string) casey ["userInsurance"] [0] ["insuranceCompanyName"]);

			app.Do ("tap Profile");
			app.Do ("tap Casey Avery");
			app.Do ("tap Edit");
			// The answer is queued for the confirmation that the delete tap opens. The member is
			// archived rather than removed, and leaves the profile list.
			app.Answer ("Delete");
			app.Do ("tap Delete Family Member");
			Assert.Equal ("Archived", (string) User (app, 1002) ["status"]);
			Assert.DoesNotContain ("Casey Avery", app.Do ("tap Profile"));
		}

		[Fact]
		public void GenderOutsideTheListIsKeptWhenTheFormDoesNotAskForIt ()
		{
			using var app = new AppHarness ();
			// Gender is made optional in every form-field set, and user 1002 is given a gender the
			// picker does not list. This happens before login, so the app loads the changed data.
			lock (app.Store.Sync) {
				foreach (var field in app.Store.Data ["formFields"].Values ().SelectMany (set => set).Where (f => (string) f ["fieldName"] == "Gender"))
					field ["required"] = false;
				app.Store.User (1002) ["gender"] = "F";
			}
			app.LogIn ();
			app.Do ("tap Profile");
			app.Do ("tap Casey Avery");
			app.Do ("tap Edit");
			Assert.Contains ("The profile has been updated.", app.Do ("tap Save Family Member"));
			// Saving the form unchanged must keep that value instead of clearing it.
			Assert.Equal ("F", (string) User (app, 1002) ["gender"]);
		}

		[Fact]
		public void AddedFamilyMemberJoinsTheFamily ()
		{
			using var app = LoggedIn ();
			var screen = Menu (app, "Add Family Member");
			Assert.Contains ("Relationship: Select (picker: Select | Self | Spouse | Child", screen);
			Assert.Contains ("State: State (picker: State | AZ", screen);
			app.Do ("pick Relationship Child");
			app.Do ("type First name Alex");
			app.Do ("type Last name Avery");
			app.Do ("pick Gender Female");
			app.Do ("pick Year 2015");
			app.Do ("pick Selected month MAR");
			app.Do ("pick Selected day 9");
			// No email field is shown for this child, and the stored email is empty.
			Assert.DoesNotContain ("Email address", app.Screen);
			// The toggle copies the holder's street address into the form.
			Assert.Contains ("Street address...: \"1600 Larimer St Apt 4B\"", app.Do ("toggle Same as Jordan's"));
			// The answer is queued for the question that the save raises.
			app.Answer ("Done adding");
			app.Do ("tap Save Family Member");
			var alex = Row (app, "users", u => (string) u ["firstName"] == "Alex");
			Assert.Equal ("Child", (string) alex ["relationship"]);
			Assert.StartsWith ("2015-03-09", (string) alex ["dateOfBirth"]);
			Assert.Equal ("", (string) alex ["personalEmail"]);
			Assert.Contains ("Alex Avery", app.Do ("tap Profile"));
		}

		[Fact]
		public void InvitationIsSentAgainToAFamilyMember ()
		{
			using var app = LoggedIn ();
			app.Do ("tap Profile");
			app.Do ("tap Sam Avery");
			app.Do ("tap Resend Invite");
			// The recipient may be missing, so it falls back to an empty string before the match.
			Assert.NotNull (Row (app, "outbox", m => ((string) m ["to"] ?? "").Contains ("sam.avery@mail.example")));
		}

		[Fact]
		public void AppointmentIsReviewedViewedAndDeleted ()
		{
			using var app = LoggedIn ();
			// Seeded appointment 1 is upcoming and another is in the past, so each list shows only
			// its own.
			var screen = Menu (app, "Appointments");
			Assert.Contains ("MARIA LOPEZ | Follow-up", screen);
			screen = app.Do ("tap Past");
			Assert.Contains ("MARIA LOPEZ | Physical", screen);
			Assert.DoesNotContain ("Follow-up", screen);
			app.Do ("tap Upcoming");
			screen = app.Do ("tap Follow-up");
			Assert.Contains ("== < AppointmentScheduledPage ==", screen);
			Assert.Contains ("Bring insurance card", screen);
			app.Answer ("Delete");
			// Deleting returns to the list, and the server row for id 1 is gone.
			screen = app.Do ("tap Delete appointment");
			Assert.Contains ("== < AppointmentsPage ==", screen);
			Assert.DoesNotContain ("Follow-up", screen);
			Assert.Null (Row (app, "appointments", a => (int) a ["id"] == 1));
		}

		[Fact]
		public void ScheduledAppointmentGoesToTheCalendarAndIsEdited ()
		{
			using var app = LoggedIn ();
			Menu (app, "Appointments");
			app.Do ("tap Tell us about an upcoming appointment");
			app.Do ("type Date " + Day (7));
			app.Do ("type Time 09:30");
			app.Do ("pick Select Provider MARIA LOPEZ");
			app.Do ("tap Continue");
			app.Do ("tap New injury");
			app.Do ("type Anything else we should know? Knee pain");
			app.Do ("tap Next");
			app.Do ("tap Compare prices");
			// The queued answer replies to the question the Done tap opens, and it sends the
			// appointment to the phone calendar as well.
			app.Answer ("Calendar");
			var screen = app.Do ("tap Done");
			Assert.Contains ("Your appointment has been added.", screen);
			Assert.Contains ("== < AppointmentScheduledPage ==", screen);
			Assert.Contains ("- Knee pain", screen);

			var calendar = CrossCalendars.Current;
			// Exactly one event must lie in the next 30 days of the first calendar, starting seven
			// days from today at 09:30 (AddHours(9.5)).
			var events = calendar.GetEventsAsync (calendar.GetCalendarsAsync ().Result [0], DateTime.Today, DateTime.Today.AddDays (30)).Result;
			var added = Assert.Single (events);
			Assert.Equal (DateTime.Today.AddDays (7).AddHours (9.5), added.Start);
			Assert.Contains ("MARIA LOPEZ", added.Name);
			// Reasons are stored joined by "|": the tapped reason, then the typed note.
			var saved = Row (app, "appointments", a => (string) a ["reason"] == "New injury|Knee pain");
			// Both times are compared in UTC, since the server's string may carry a different
			// offset from local time.
			Assert.Equal (DateTime.Today.AddDays (7).AddHours (9.5).ToUniversalTime (), DateTime.Parse ((string) saved ["scheduledTime"]).ToUniversalTime ());
			Assert.Equal (1, (int) saved ["providerId"]);

			app.Do ("tap Edit appointment");
			app.Do ("type Time 10:15");
			app.Do ("tap Continue");
			app.Do ("tap Vaccine");
			app.Do ("tap Next");
			screen = app.Do ("tap Update");
			Assert.Contains ("Your appointment has been updated.", screen);
			Assert.Contains ("- Vaccine", screen);
			events = calendar.GetEventsAsync (calendar.GetCalendarsAsync ().Result [0], DateTime.Today, DateTime.Today.AddDays (30)).Result;
			Assert.Equal (DateTime.Today.AddDays (7).AddHours (10.25), Assert.Single (events).Start);
			var edited = Row (app, "appointments", a => (int) a ["id"] == (int) saved ["id"]);
			// The reason added in the edit sits between the first reason and the note, and the
			// time moves to 10:15 (AddHours(10.25)).
			Assert.Equal ("New injury|Vaccine|Knee pain", (string) edited ["reason"]);
			Assert.Equal (DateTime.Today.AddDays (7).AddHours (10.25).ToUniversalTime (), DateTime.Parse ((string) edited ["scheduledTime"]).ToUniversalTime ());

			// After a restart the list is loaded from the server, and the appointment is found by
			// its joined reason text.
			app.Restart ();
			Menu (app, "Appointments");
			app.Do ("tap New injury|Vaccine|Knee pain");
			app.Answer ("Delete");
			Assert.Contains ("Your appointment has been deleted.", app.Do ("tap Delete appointment"));
			Assert.Null (Row (app, "appointments", a => (int) a ["id"] == (int) saved ["id"]));
		}

		[Fact]
		public void AppointmentTheServerNoLongerHoldsIsNotUpdated ()
		{
			using var app = LoggedIn ();
			Menu (app, "Appointments");
			app.Do ("tap Follow-up");
			lock (app.Store.Sync)
				app.Store.Remove ("appointments", 1);
			app.Do ("tap Edit appointment");
			app.Do ("tap Continue");
			app.Do ("tap Next");
			var screen = app.Do ("tap Update");
			Assert.Contains ("No such appointment.", screen);
			Assert.Contains ("== AppointmentSchedulePage3 ==", screen);
		}

		[Fact]
		public void CalendarEventIsImportedAsAnAppointment ()
		{
			using var app = LoggedIn ();
			var start = DateTime.Today.AddDays (3).AddHours (14);
			// One calendar with one event three days ahead at 14:00 is written to the phone's data
			// directory. The import page then lists that event, and OK is queued for the question
			// the import opens.
			System.IO.File.WriteAllText (System.IO.Path.Combine (app.Phone.DataDirectory, "calendars.json"),
				new JArray (new JObject { ["Name"] = "Calendar", ["ExternalID"] = "1", ["Events"] = new JArray (new JObject { ["Name"] = "Dentist cleaning", ["Start"] = start, ["End"] = start.AddHours (1) }) }).ToString ());
			app.Answer ("OK");
			var screen = Menu (app, "Import Appointments");
			Assert.Contains ("AppointmentSchedulePage1", screen);
			Assert.Contains ("Dentist cleaning", screen);
			app.Do ("pick Select Provider MARIA LOPEZ");
			app.Do ("tap Continue");
			app.Do ("tap Next");
			Assert.Contains ("Your appointment has been added.", app.Do ("tap Done"));
			// The imported row is matched by owner, provider 1 and the same instant in UTC.
			var saved = Row (app, "appointments", a => (int) a ["userProfileId"] == 1001 && (int?) a ["providerId"] == 1 && DateTime.Parse ((string) a ["scheduledTime"]).ToUniversalTime () == start.ToUniversalTime ());
			Assert.NotNull (saved);
		}

		[Fact]
		public void ProviderFoundInTheRegistryIsAdded ()
		{
			using var app = LoggedIn ();
			app.Do ("tap Health");
			app.Do ("tap Riley Avery");
			// A family member's provider list does not include the holder's seeded provider.
			Assert.DoesNotContain ("MARIA LOPEZ", app.Do ("tap MY PROVIDERS"));
			app.Do ("back");
			var screen = Menu (app, "My Providers");
			Assert.Contains ("MARIA LOPEZ | Family Medicine", screen);
			app.Do ("tap MARIA LOPEZ");
			app.Answer ("Remove");
			// The queued answer confirms removal, and the provider leaves the holder's list.
			Assert.DoesNotContain ("MARIA LOPEZ", app.Do ("tap Remove"));
			app.Do ("tap Look up my provider");
			app.Do ("type Last name Lopez");
			app.Do ("pick State CO");
			// The search by last name and state lists registry providers. The added provider is
			// stored for user 1001 and opens as primary.
			screen = app.Do ("tap Search");
			Assert.Contains ("EMILY LOPEZ | Physical Therapist", screen);
			app.Do ("tap EMILY LOPEZ");
			screen = app.Do ("tap Add");
			Assert.Contains ("The provider has been added.", screen);
			Assert.Contains ("== < MyProvidersPage ==", screen);
			Assert.Contains ("EMILY LOPEZ | Physical Therapist", screen);
			Assert.NotNull (Row (app, "providers", p => (int) p ["userProfileId"] == 1001 && (string) p ["firstName"] == "EMILY"));
			Assert.Contains ("Set as Primary: on", app.Do ("tap EMILY LOPEZ"));
		}

		[Fact]
		public void SavedProviderIsMadePrimaryGivenAnAddressAndANoteThenRemoved ()
		{
			using var app = LoggedIn ();
			Menu (app, "My Providers");
			app.Do ("tap Look up my provider");
			app.Do ("type Last name Okafor");
			app.Do ("tap Search");
			app.Do ("tap JAMES OKAFOR");
			app.Do ("tap Add");
			app.Do ("tap JAMES OKAFOR");
			var okafor = Row (app, "providers", p => (string) p ["lastName"] == "OKAFOR");
			int id = (int) okafor ["id"];
			// Each toggle flips isPrimary on the server row and shows a matching message.
			Assert.Contains ("now your primary provider", app.Do ("toggle Set as Primary"));
			Assert.True ((bool) Row (app, "providers", p => (int) p ["id"] == id) ["isPrimary"]);
			Assert.Contains ("no longer your primary provider", app.Do ("toggle Set as Primary"));
			Assert.False ((bool) Row (app, "providers", p => (int) p ["id"] == id) ["isPrimary"]);
			app.Do ("tap Edit");
			app.Do ("type Address 99 Main St");
			// Saving returns to the view, which shows Edit again.
			Assert.Contains ("[Edit]", app.Do ("tap Save"));
			Assert.Equal ("99 Main St", (string) Row (app, "providers", p => (int) p ["id"] == id) ["address1"]);
			app.Do ("type Write your note here... Bring x-rays");
			app.Do ("tap Add Note");
			Assert.NotNull (Row (app, "providerNotes", n => (int) n ["providerId"] == id && (string) n ["note"] == "Bring x-rays"));
			// The queued answer confirms removal, which returns to the list and deletes the row.
			app.Answer ("Remove");
			var screen = app.Do ("tap Remove");
			Assert.Contains ("== < MyProvidersPage ==", screen);
			Assert.DoesNotContain ("JAMES OKAFOR", screen);
			Assert.Null (Row (app, "providers", p => (int) p ["id"] == id));
		}

		[Fact]
		public void ProviderIsAddedByHand ()
		{
			using var app = LoggedIn ();
			Menu (app, "My Providers");
			app.Do ("tap Look up my provider");
			app.Do ("tap Add manually");
			app.Do ("type First name Nora");
			app.Do ("type Last name Hale");
			app.Do ("type NPI number 1437190123");
			app.Do ("type Specialty Dermatology");
			app.Do ("type Contact number 3035550177");
			app.Do ("type Street address... 200 Grant St");
			app.Do ("type City Denver");
			app.Do ("pick State CO");
			app.Do ("type ZIP code 80203");
			var screen = app.Do ("tap Add Provider");
			Assert.Contains ("== < MyProvidersPage ==", screen);
			// The case of the stored name is not fixed, so the screen is upper-cased and both
			// spellings of the last name are matched.
			Assert.Contains ("NORA HALE", screen.ToUpperInvariant ());
			var hale = Row (app, "providers", p => (string) p ["lastName"] == "Hale" || (string) p ["lastName"] == "HALE");
			Assert.Equal ("1437190123", (string) hale ["npi"]);
			Assert.Equal (1001, (int) hale ["userProfileId"]);
		}

		[Fact]
		public void HelpAndLegalNoticesOpenTheirPages ()
		{
			using var app = LoggedIn ();
			// Each menu item shows its web page's address on the screen.
			Assert.Contains ("(web page https://healthapp.example/support/)", Menu (app, "Help"));
			Assert.Contains ("(web page https://healthapp.example/legal/notices)", Menu (app, "Terms & Privacy Policy"));
		}

		[Fact]
		public void SettingsChangePrivacyAndLanguage ()
		{
			using var app = LoggedIn ();
			var screen = Menu (app, "Settings");
			Assert.Contains ("Calendars: on (switch)", screen);
			Assert.DoesNotContain ("Permission updated.", screen);
			Assert.Equal ("Insured", (string) User (app, 1001) ["assignedPrivilege"]);
			// The quoted label with #2 picks the second picker labelled Select, which changes the
			// stored privilege from Insured to View.
			screen = app.Do ("pick \"Select #2\" View");
			Assert.Contains ("Permission updated.", screen);
			Assert.Equal ("View", (string) User (app, 1001) ["assignedPrivilege"]);
			// Picking Spanish re-renders the settings in Spanish.
			screen = app.Do ("pick Select Spanish");
			Assert.Contains ("Idioma", screen);
		}

		[Fact]
		public void UnpaidPurchaseEndsInTheRestoreOffer ()
		{
			using var app = LoggedIn ();
			var screen = Menu (app, "Manage Subscriptions");
			Assert.Contains ("Current plan:  Family Premium", screen);
			Assert.Contains ("Premium Plus | Premium Plus | $29.99", screen);
			// Without a purchase given to the billing plug-in and registered with the server
			// (compare the next test), buying the second plan fails. The activation code then
			// gains no key for subscription type 4.
			screen = app.Do ("tap Subscribe #2");
			Assert.Contains ("The purchase could not be completed.", screen);
			var code = Row (app, "activationCodes", c => (string) c ["code"] == (string) User (app, 1001) ["activationCode"]);
			Assert.DoesNotContain (code ["activationSourceKeys"], k => (int?) k ["subscriptionTypeId"] == 4);
		}

		[Fact]
		public void PaidPurchaseUpdatesTheSubscriptionAndTabs ()
		{
			using var app = LoggedIn ();
			// The purchase is set as the billing plug-in's answer and also registered with the
			// server, so that both the app's purchase and the server's check of it succeed.
			var purchase = new InAppBillingPurchase { Id = "GPA.3344-5566", ProductId = "velteno.plus.monthly", PurchaseToken = "token-plus-1" };
			((InAppBillingImplementation) CrossInAppBilling.Current).SetPurchase (ItemType.Subscription, purchase);
			var registered = app.Control.PostAsync ("/control/purchases", new StringContent (new JObject { ["id"] = purchase.Id, ["token"] = purchase.PurchaseToken, ["productId"] = purchase.ProductId }.ToString (), Encoding.UTF8, "application/json")).Result;
			Assert.True (registered.IsSuccessStatusCode);
			Menu (app, "Manage Subscriptions");
			// After-hours support is off before the change and must be on afterwards.
			Assert.False (Velteno.Utils.DataHolder.Instance.amazeActions.AfterHoursSupport);
			var screen = app.Do ("tap Subscribe #2");
			Assert.Contains ("Current plan:  Premium Plus", screen);
			// The renewal date is one month after now in UTC, shown as a local short date.
			Assert.Contains ("renews on " + DateTime.UtcNow.AddMonths (1).ToLocalTime ().ToShortDateString (), screen);
			Assert.True (Velteno.Utils.DataHolder.Instance.amazeActions.AfterHoursSupport);
			var code = Row (app, "activationCodes", c => (string) c ["code"] == (string) User (app, 1001) ["activationCode"]);
			Assert.Contains (code ["activationSourceKeys"], k => (string) k ["sourceKey"] == purchase.Id && (int?) k ["subscriptionTypeId"] == 4);
			// The server links the purchase id to the code with type 4 and marks the purchase
			// used.
			Assert.True ((bool) Row (app, "purchases", p => (string) p ["id"] == purchase.Id) ["used"]);

			// The subscription page is left and opened again before cancelling.
			Menu (app, "Help");
			Menu (app, "Manage Subscriptions");
			// Two answers are queued for the two confirmations the cancel tap raises. Cancelling
			// opens the store's subscriptions page, which is read from the launcher's last-opened
			// address.
			app.Answer ("Yes");
			app.Answer ("Confirm");
			app.Do ("tap Cancel Subscription");
			Assert.Equal ("https://play.google.com/store/account/subscriptions", Xamarin.Essentials.Launcher.LastOpened?.ToString ());
		}
	
		[Fact]
		public void PlansAreSoldOnlyInAllowedStatesAndAMissingStateIsAskedFor ()
		{
			using var app = LoggedIn ();
			lock (app.Store.Sync)
				app.Store.User (1001) ["homeAddress"] ["stateCode"] = "TX";
			Menu (app, "Manage Subscriptions");
			Assert.Contains ("Subscriptions are not yet available in your state.", app.Do ("tap Subscribe #2"));

			lock (app.Store.Sync)
				app.Store.User (1001) ["homeAddress"] ["stateCode"] = null;
			Menu (app, "Help");
			Menu (app, "Manage Subscriptions");
			var screen = app.Do ("tap Subscribe #2");
			Assert.Contains ("State: State (picker: State | AZ | CO | NM | UT | WY)", screen);
			app.Do ("pick State UT");
			screen = app.Do ("tap Purchase");
			Assert.Contains ("The purchase could not be completed.", screen);
			Assert.Equal ("UT", (string) User (app, 1001) ["homeAddress"] ["stateCode"]);
		}
	}
}
