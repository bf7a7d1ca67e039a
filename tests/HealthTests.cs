/*
 * Drives the Health tab through AppHarness as a signed-in member and checks two things for each
 * action: the rendered screen text and what the app actually wrote to the harness store. Open logs
 * in, opens the tab and optionally taps one section row, so each test starts either on that
 * section or on the summary itself. Records and the direct store reads take the store's Sync lock
 * and look at the records, outbox and surveys lists to confirm that a save, a share or a
 * submission was sent, or that a refused one was not.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>The Health Summary tab.</summary>
	public class HealthTests
	{
		/// <summary>
		/// Returns the records of one member and one record type, matched on userProfileId and
		/// medicalRecordType.recordType. The matches are copied into an array while the Sync lock
		/// is held, so callers never enumerate the store outside the lock.
		/// </summary>
		static JObject[] Records (AppHarness app, int userId, string type)
		{
			lock (app.Store.Sync)
				return app.Store.Where ("records", r => (int) r["userProfileId"] == userId && (string) r["medicalRecordType"]["recordType"] == type).ToArray ();
		}

		/// <summary>
		/// With row left null the test stays on the summary page itself, which is what the share
		/// tests need.
		/// </summary>
		static AppHarness Open (string row = null)
		{
			var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap Health");
			if (row != null)
				app.Do ("tap " + row);
			return app;
		}

		[Fact]
		public void TheSummaryShowsTheChosenMembersRecords ()
		{
			using var app = Open ("ALLERGIES");
			Assert.Contains ("Jordan's Allergies", app.Screen);
			Assert.Contains ("Penicillin | Hives", app.Screen);
			// Going back and choosing another member must swap the list, so the first member's
			// allergy must be absent from the second member's screen.
			app.Do ("back");
			app.Do ("tap Casey Avery");
			var screen = app.Do ("tap ALLERGIES");
			Assert.Contains ("Casey's Allergies", screen);
			Assert.Contains ("Peanuts | Anaphylaxis", screen);
			Assert.DoesNotContain ("Penicillin", screen);
		}

		[Fact]
		public void ARecordIsAddedAndRemovedForItsMember ()
		{
			using var app = Open ("MEDICATIONS & SUPPLEMENTS");
			app.Do ("tap Edit");
			app.Do ("type Medication name Aspirin");
			app.Do ("type Dose 81 mg");
			Assert.Contains ("Aspirin | 81 mg", app.Do ("tap Save"));
			// 1001 is the logged-in member, so the saved row must exist exactly once under that
			// member's Medications records with the dose stored as detail.
			var added = Assert.Single (Records (app, 1001, "Medications"), r => (string) r["title"] == "Aspirin");
			Assert.Equal ("81 mg", (string) added["detail"]);

			// Delete targets the second row, which is the one just added: afterwards a single
			// medication remains, so the fixture held one before the add.
			app.Do ("tap delete #2");
			app.Answer ("Yes");
			Assert.DoesNotContain ("Aspirin", app.Screen);
			Assert.DoesNotContain (Records (app, 1001, "Medications"), r => (string) r["title"] == "Aspirin");
			Assert.Single (Records (app, 1001, "Medications"));
		}

		[Fact]
		public void AMedicalConditionIsRecordedWithItsStatus ()
		{
			using var app = Open ("MEDICAL HISTORY");
			app.Do ("tap Edit");
			app.Do ("type Condition Asthma");
			app.Do ("pick Status Past");
			Assert.Contains ("Asthma | Past", app.Do ("tap Save"));
			Assert.Equal ("Past", (string) Assert.Single (Records (app, 1001, "Conditions"), r => (string) r["title"] == "Asthma")["detail"]);
		}

		[Fact]
		public void ARecordWithoutItsNameOrStatusIsNotSent ()
		{
			using var app = Open ("MEDICAL HISTORY");
			app.Do ("tap Edit");
			// The first Save has neither name nor status and the second has a name but no status;
			// each is refused with its own message.
			Assert.Contains ("Please enter", app.Do ("tap Save"));
			app.Do ("type Condition Asthma");
			Assert.Contains ("Please select", app.Do ("tap Save"));
			// Only the fixture condition remains, which shows that neither refused Save created a
			// record.
			Assert.Single (Records (app, 1001, "Conditions"));
		}

		[Fact]
		public void SocialAndFamilyHistoryAreRecorded ()
		{
			using var app = Open ("SOCIAL HISTORY");
			// The quoted label with #1 picks the first field of that name, and Add #4 saves the
			// fourth row.
			app.Do ("type \"Frequency #1\" Never");
			var screen = app.Do ("tap Add #4");
			Assert.Contains ("Tobacco Use: | Never", screen);
			Assert.DoesNotContain ("<Tobacco Use:>", screen);
			app.Do ("type Enter name here Exercise");
			app.Do ("type \"Info #1\" 3 times a week");
			Assert.Contains ("Exercise | 3 times a week", app.Do ("tap Add #1"));
			// The store keeps records in the order they were added, so the tobacco row comes
			// before the one typed in by hand.
			Assert.Equal (new[] { "Tobacco Use:", "Exercise" }, Records (app, 1001, "Social History").Select (r => (string) r["title"]));

			app.Do ("back");
			app.Do ("tap FAMILY HISTORY");
			app.Do ("type \"Which family member(s)? #4\" Father");
			Assert.Contains ("Diabetes: | Father", app.Do ("tap Add #4"));
			Assert.Equal ("Father", (string) Assert.Single (Records (app, 1001, "Family History"))["detail"]);
		}

		[Fact]
		public void TheSummaryIsSharedByEmail ()
		{
			using var app = Open ();
			app.Do ("tap Share via email");
			app.Answer ("jordan@mail.example");
			Assert.Contains ("Your health summary has been shared", app.Screen);
			lock (app.Store.Sync) {
				var mail = Assert.Single (app.Store.List ("outbox"));
				Assert.Equal ("jordan@mail.example", (string) mail["to"]);
				Assert.Contains ("Penicillin: Hives", (string) mail["body"]);
			}
		}

		[Fact]
		public void AnEmptySummaryOrABadAddressIsNotShared ()
		{
			using var app = Open ();
			// The share here comes from a member whose summary is empty, so even a valid address
			// must not produce any mail.
			app.Do ("tap Riley Avery");
			app.Do ("tap Share via email");
			// An invalid address is answered with a validation prompt and no send, and the next
			// answer is read as a fresh address.
			app.Answer ("not-an-address");
			Assert.Contains ("Share Health Summary: Please enter a valid email address", app.Screen);
			app.Answer ("riley@mail.example");
			Assert.Contains ("could not be shared", app.Screen);
			lock (app.Store.Sync)
				Assert.Empty (app.Store.List ("outbox"));
		}

		[Fact]
		public void ThePamSurveyIsTakenFromTheSummary ()
		{
			using var app = Open ("Health Style Questionnaire");
			// Each answer label ends with the question number it belongs to, so all nine questions
			// get an answer.
			foreach (var answer in new[] { "Agree #1", "Agree #2", "Agree #3", "Strongly Agree #4", "Strongly Agree #5", "Disagree #6", "Agree #7", "Agree #8", "N/A #9" })
				app.Do ("tap " + answer);
			var screen = app.Do ("tap Submit");
			Assert.Contains ("Your answers have been submitted", screen);
			Assert.Contains ("== HealthSummaryPage ==", screen);
			lock (app.Store.Sync) {
				var survey = Assert.Single (app.Store.List ("surveys"));
				// The stored scores show the mapping: Strongly Agree is 4, Agree 3, Disagree 2 and
				// N/A 0.
				Assert.Equal (new int?[] { 3, 3, 3, 4, 4, 2, 3, 3, 0 }, Enumerable.Range (1, 9).Select (i => (int?) survey["pA" + i]));
				Assert.Equal ("PACE", (string) survey["surveyName"]);
				Assert.Equal (4, (int) survey["pamLevel"]);
			}
		}

		[Fact]
		public void ASurveyWithTooFewAnswersIsRefused ()
		{
			using var app = Open ("Health Style Questionnaire");
			app.Do ("tap Agree #1");
			var screen = app.Do ("tap Submit");
			Assert.Contains ("Please answer at least 7 of the 9 questions", screen);
			// A refused submit leaves the questionnaire page open and stores nothing.
			Assert.Contains ("== < PAMPage ==", screen);
			lock (app.Store.Sync)
				Assert.Empty (app.Store.List ("surveys"));
		}
	}
}
