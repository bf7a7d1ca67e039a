/*
 * Drives the Resources tab end to end through AppHarness, which logs in, taps and types by label,
 * answers dialogs and returns the screen text, while its Store holds the server's records. Helpers
 * seed that store, put real files on the phone for the pickers and read back what the server kept.
 * Each test acts on the screen and then checks the screen, the stored notes, files, links or
 * search history, or both. Every store access here holds Store.Sync, and tests that seed server
 * data change the store before LogIn.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>The Resources tab.</summary>
	public class ResourcesTests
	{
		/// <summary>
		/// Image bytes handed over by the camera and stored in seeded notes; the tests compare them
		/// byte for byte with what the server keeps.
		/// </summary>
		static readonly byte[] Png = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGOwBwAAPgA9Sj9NLwAAAABJRU5ErkJggg==");
		/// <summary>
		/// A short PDF-shaped text given to the file picker and expected back unchanged after the
		/// upload.
		/// </summary>
		static readonly byte[] Pdf = System.Text.Encoding.ASCII.GetBytes ("%PDF-1.1\n1 0 obj<<>>endobj\ntrailer<<>>\n%%EOF\n");

		/// <summary>
		/// With no row the app is left on the Resources page; otherwise the named row is tapped
		/// after it.
		/// </summary>
		static AppHarness Open (string row = null)
		{
			var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap Resources");
			if (row != null)
				app.Do ("tap " + row);
			return app;
		}

		/// <summary>A real file on the phone, for the camera, gallery and file picker to hand over.</summary>
		static string FileOnPhone (AppHarness app, string name, byte[] content)
		{
			// The file goes under Pictures in the phone's data directory; CreateDirectory does
			// nothing when the folder exists, and WriteAllBytes replaces an earlier file of the
			// same name.
			var directory = Path.Combine (app.Phone.DataDirectory, "Pictures");
			Directory.CreateDirectory (directory);
			var path = Path.Combine (directory, name);
			File.WriteAllBytes (path, content);
			// The full path is what app.Answer hands to the camera or picker.
			return path;
		}

		static JObject[] Notes (AppHarness app)
		{
			// Returns only notes whose userProfileId is 1001, the id the seeded notes here use, as
			// an array taken while the lock is held.
			lock (app.Store.Sync)
				return app.Store.Where ("notes", n => (int) n["userProfileId"] == 1001).ToArray ();
		}

		/// <summary>The bytes the server keeps behind an attachment's address.</summary>
		static byte[] Kept (AppHarness app, JToken attachment)
		{
			// The third path segment of the attachment's address names the stored file: for an
			// address ending /files/k1/knee.png with no path before /files, Segments is "/",
			// "files/", "k1/", "knee.png", so index 2 is "k1/" and TrimEnd leaves "k1".
			var key = new Uri ((string) attachment["value"]).Segments[2].TrimEnd ('/');
			// The file record keeps its content as base64 text; Single fails the test unless
			// exactly one record has the key.
			lock (app.Store.Sync)
				return Convert.FromBase64String ((string) app.Store.Where ("files", f => (string) f["key"] == key).Single ()["content"]);
		}

		/// <summary>A note of Jordan's with one attachment, as the server holds one sent from another phone.</summary>
		static void NoteWithAttachment (AppHarness app, string body, string name, byte[] content)
		{
			// The file record and the note are added under one lock; the note's attachment address
			// contains the file's key k1, which Kept resolves back to this record.
			lock (app.Store.Sync) {
				app.Store.List ("files").Add (new JObject { ["key"] = "k1", ["name"] = name, ["contentType"] = "image/png", ["content"] = Convert.ToBase64String (content) });
				app.Store.Add ("notes", new JObject {
					["userProfileId"] = 1001, ["title"] = null, ["body"] = body, ["createdDate"] = "2026-12-01T09:00:00.000Z", ["shared"] = false, ["hasAttachments"] = true,
					["d_AttachmentList"] = new JArray (new JObject { ["key"] = name, ["value"] = $"{AppHarness.Url}/files/k1/{name}" }),
				});
			}
		}

		[Fact]
		public void NotesAreListedAndSearched ()
		{
			using var app = Open ("My Personal Notes");
			// A list row shows the note's date and body joined by " | ".
			Assert.Contains ("Nov 20, 2026 | Ask about the blood pressure readings", app.Screen);
			// Searching in capitals still finds the lower-case body, so the filter ignores case.
			Assert.Contains ("blood pressure readings", app.Do ("type Search notes... PRESSURE"));
			Assert.DoesNotContain ("blood pressure readings", app.Do ("type Search notes... rash"));
			// An empty search term brings the full list back.
			Assert.Contains ("blood pressure readings", app.Do ("type Search notes... "));
			// Tapping the other name shown leaves a list without this note.
			Assert.DoesNotContain ("blood pressure readings", app.Do ("tap Casey Avery"));
		}

		[Fact]
		public void ANoteIsWrittenWithAPhotoAndARecording ()
		{
			using var app = Open ("My Personal Notes");
			app.Do ("tap Add Notes");
			// The note is started in photo mode; the camera's answer is a real file path, and its
			// file name then shows on the form.
			app.Do ("tap Take a Photo");
			app.Do ("type Description... Rash on the left arm");
			app.Do ("tap Camera");
			app.Answer (FileOnPhone (app, "rash.png", Png));
			Assert.Contains ("rash.png", app.Screen);
			Assert.Contains ("Your note has been saved", app.Do ("tap Submit"));

			app.Do ("tap Record Audio");
			app.Do ("type Description... Cough at night");
			app.Do ("tap Start Recording");
			// Stopping the recording names the file Audio_1.wav and writes it under Documents in
			// the phone's data directory.
			Assert.Contains ("Audio_1.wav", app.Do ("tap Stop Recording"));
			Assert.True (File.Exists (Path.Combine (app.Phone.DataDirectory, "Documents", "Audio_1.wav")));
			app.Do ("tap Submit");

			var notes = Notes (app);
			// Each new note is found by its body; Single fails if the submit stored it twice or
			// not at all.
			var photo = Assert.Single (notes, n => (string) n["body"] == "Rash on the left arm");
			// A note saved from the photo form is stored with shared set to true.
			Assert.True ((bool) photo["shared"]);
			Assert.Equal (Png, Kept (app, Assert.Single (photo["d_AttachmentList"])));
			var recording = Assert.Single (notes, n => (string) n["body"] == "Cough at night");
			// A WAV file begins with the four ASCII bytes RIFF, so this checks the uploaded
			// recording is WAV content without fixing its length.
			Assert.Equal ("RIFF", System.Text.Encoding.ASCII.GetString (Kept (app, recording["d_AttachmentList"][0]), 0, 4));
			app.Do ("back");
			// Back on the list, a note with an attachment shows its body and the attachment's
			// name.
			Assert.Contains ("Rash on the left arm | rash.png", app.Screen);
		}

		[Fact]
		public void ANoteIsOpenedAndItsAttachmentDownloadedOrViewed ()
		{
			using var app = new AppHarness ();
			// The note is put in the store before LogIn, so it is there from the first screen on.
			NoteWithAttachment (app, "Swelling after the fall", "knee.png", Png);
			app.LogIn ();
			app.Do ("tap Resources");
			app.Do ("tap My Personal Notes");
			var screen = app.Do ("tap Swelling after the fall");
			Assert.Contains ("Description: Swelling after the fall", screen);
			app.Do ("tap knee.png");
			// Tapping an attachment asks how to open it; Download saves a copy on the phone.
			app.Answer ("Download");
			Assert.Contains ("Download completed", app.Screen);
			// The test does not fix the download folder, so the whole data directory is searched;
			// exactly one knee.png must exist and match the seeded bytes.
			var saved = Directory.GetFiles (app.Phone.DataDirectory, "knee.png", SearchOption.AllDirectories);
			Assert.Equal (Png, File.ReadAllBytes (Assert.Single (saved)));
			app.Do ("tap knee.png");
			app.Answer ("View");
			// View opens the attachment's server address as a web page instead of saving it.
			Assert.Contains ($"(web page {AppHarness.Url}/files/k1/knee.png)", app.Screen);
		}

		[Fact]
		public void ANoteIsEditedItsAttachmentReplacedThenDeleted ()
		{
			using var app = new AppHarness ();
			NoteWithAttachment (app, "Swelling after the fall", "knee.png", Png);
			app.LogIn ();
			app.Do ("tap Resources");
			app.Do ("tap My Personal Notes");
			app.Do ("tap Swelling after the fall");
			app.Do ("tap Edit");
			// The dialog raised by Edit is dismissed, and the attachment is still shown after the
			// first delete tap; only the delete answered with Delete removes it.
			app.Answer ("Cancel");
			Assert.Contains ("knee.png", app.Do ("tap delete"));
			app.Do ("tap delete");
			app.Answer ("Delete");
			Assert.DoesNotContain ("knee.png", app.Screen);
			// The attachment circle offers sources; Upload File is chosen, then the picker is
			// given the PDF's path.
			app.Do ("tap attachment circle");
			app.Answer ("Upload File");
			app.Answer (FileOnPhone (app, "xray.pdf", Pdf));
			app.Do ("type Description... Swelling going down");
			var screen = app.Do ("tap Update");
			// Update returns to the note's detail page, which shows the new description.
			Assert.Contains ("== < NotesDetailPage ==", screen);
			Assert.Contains ("Description: Swelling going down", screen);
			var note = Assert.Single (Notes (app), n => (string) n["body"] == "Swelling going down");
			// The new attachment is keyed by the uploaded file's name and is the only one left on
			// the note.
			Assert.Equal ("xray.pdf", (string) Assert.Single (note["d_AttachmentList"])["key"]);
			Assert.Equal (Pdf, Kept (app, note["d_AttachmentList"][0]));

			app.Do ("tap Delete");
			// Deleting needs a Yes answer; afterwards the note is gone from both the list and the
			// store.
			app.Answer ("Yes");
			Assert.Contains ("The note has been deleted", app.Screen);
			Assert.DoesNotContain ("Swelling", app.Screen);
			Assert.DoesNotContain (Notes (app), n => (string) n["body"] == "Swelling going down");
		}

		[Fact]
		public void ANoteNeedsItsTextAndAnAttachmentNoteItsFile ()
		{
			using var app = Open ("My Personal Notes");
			app.Do ("tap Add Notes");
			app.Do ("tap Upload File");
			// The description is checked before the attachment, so the second message appears only
			// once the description is filled in.
			Assert.Contains ("Please enter Description", app.Do ("tap Submit"));
			app.Do ("type Description... Lab results");
			Assert.Contains ("Please attach a file", app.Do ("tap Submit"));
			// The seeded note is still the member's only one, so neither refused submit stored
			// anything.
			Assert.Single (Notes (app));
		}

		[Fact]
		public void TheVideoLibraryOpens ()
		{
			using var app = Open ("Video Library");
			Assert.Contains ("== < ViewMedicaPage ==", app.Screen);
			Assert.Contains ("(web page https://healthportal.example/viewmedica/)", app.Screen);
		}

		[Fact]
		public void APlanWithoutTheFeaturesRefusesVideosAndPriceShopping ()
		{
			using var app = new AppHarness ();
			lock (app.Store.Sync)
				app.Store.Where ("activationCodes", c => (string) c["code"] == "AVERY2026").Single ()["activationSourceKeys"].Last.Remove ();
			app.LogIn ();
			app.Do ("tap Resources");
			// Each refused row shows the subscription message and stays on the Resources page, so
			// the next row can be tapped from there.
			foreach (var row in new[] { "Video Library", "Drug Price Shopping", "Medical Price Shopping" }) {
				var screen = app.Do ("tap " + row);
				Assert.Contains ("Your subscription does not include", screen);
				Assert.Contains ("== ResourcesPage ==", screen);
			}
		}

		[Fact]
		public void ATopicIsResearchedAndTheHistoryKeptReopenedAndCleared ()
		{
			using var app = Open ("Research Tools");
			app.Do ("type Search blood pressure");
			// The text box and the button share the label Search, so #2 taps the second element
			// with that label.
			var screen = app.Do ("tap Search #2");
			Assert.Contains ("- About High Blood Pressure | https://www.cdc.gov/bloodpressure/about.htm", screen);
			Assert.Contains ("- Healthy eating for blood pressure: the DASH diet", screen);
			Assert.DoesNotContain ("Cholesterol", screen);
			Assert.Contains ("(web page https://www.cdc.gov/bloodpressure/about.htm)", app.Do ("tap About High Blood Pressure"));
			app.Do ("back");
			app.Do ("back");

			screen = app.Do ("tap History");
			Assert.Contains ("- blood pressure | Velteno Search", screen);
			lock (app.Store.Sync)
				Assert.Equal (new[] { "About High Blood Pressure", "blood pressure", "About High Blood Pressure" }, app.Store.List ("searchHistory").Select (s => (string) s["searchTitle"]));
			// A history entry reruns its search and shows the results page for that term.
			screen = app.Do ("tap blood pressure | Velteno Search");
			Assert.Contains ("Results for:  blood pressure", screen);
			Assert.Contains ("the DASH diet", screen);
			app.Do ("back");
			app.Do ("tap Clear History");
			// After the Yes answer the history is emptied both on screen and in the store.
			app.Answer ("Yes");
			Assert.DoesNotContain ("Velteno Search", app.Screen);
			lock (app.Store.Sync)
				Assert.Empty (app.Store.List ("searchHistory"));
			app.Do ("back");
			Assert.Contains ("== ResourcesPage ==", app.Do ("back"));
		}

		[Fact]
		public void AResearchNeedsATermAndMayFindNothing ()
		{
			using var app = Open ("Research Tools");
			// An empty term is refused before any search runs.
			Assert.Contains ("Please enter a search term", app.Do ("tap Search #2"));
			app.Do ("type Search asbestos");
			Assert.Contains ("No results found.", app.Do ("tap Search #2"));
		}

		[Fact]
		public void TheSymptomCheckerOpensForTheMembersSexAndAge ()
		{
			using var app = Open ("Symptom Checker");
			// The expected age is the current year minus 1980, so the checked address follows the
			// clock rather than a fixed year.
			var age = DateTime.Now.Year - 1980;
			// The checker address carries the sex as g=m and that age as a.
			Assert.Contains ($"(web page {AppHarness.Url}/ED05D75FB4C1/F7125899F4304227929D8B12D0F1093F?g=m&a={age})", app.Screen);
			Assert.Contains ("(web page https://healthapp.example/support-symptomchecker/)", app.Do ("tap About our symptom checker"));
		}

		[Fact]
		public void DrugPricesAreFoundForAQuantityAndZipCode ()
		{
			using var app = Open ("Drug Price Shopping");
			Assert.Contains ("- lisinopril", app.Do ("type Type a drug name lisin"));
			var screen = app.Do ("tap lisinopril");
			// A picked drug offers its generic and brand forms, and the ZIP field starts filled
			// in.
			Assert.Contains ("Choose: lisinopril (Generic) (picker: lisinopril (Generic) | Zestril (Brand))", screen);
			Assert.Contains ("ZIP code *: \"80202\"", screen);
			// The fourth picker labelled Choose is set to 90, the quantity the test name refers
			// to.
			app.Do ("pick \"Choose #4\" 90");
			app.Do ("type ZIP code 80206");
			screen = app.Do ("tap Search for Prices");
			// Each pharmacy row shows its name, price, address and distance, and the member's card
			// details are listed with the results.
			Assert.Contains ("- Costco Pharmacy | $9.00 | 7900 E Colfax Ave | Denver, CO 80220 | 3.1 mi", screen);
			Assert.Contains ("- Cherry Creek Apothecary | $13.50", screen);
			Assert.Contains ("Member ID: VEL1001 | Group: CRX2026 | BIN: 610378 | PCN: CLV", screen);
		}

		[Fact]
		public void ADrugNameWithNoMatchShowsNoSuggestions ()
		{
			using var app = Open ("Drug Price Shopping");
			var screen = app.Do ("type Type a drug name xyzzy");
			Assert.Contains ("No matching drugs found.", screen);
			Assert.Contains ("== < DrugPriceShopper ==", screen);
		}

		[Fact]
		public void ProcedurePricesAreFoundNearAZipCode ()
		{
			using var app = Open ("Medical Price Shopping");
			// The radius is set before searching; at 5 miles one center must drop out of the
			// results.
			app.Do ("type Radius (miles) 5");
			// Typing part of a test name offers name and code pairs as suggestions.
			Assert.Contains ("(suggestions: MRI brain without contrast - 70551 | MRI knee without contrast - 73721)", app.Do ("type Test name mri"));
			app.Do ("pick Test name MRI knee");
			var screen = app.Do ("tap Search");
			Assert.Contains ("Denver Health Imaging", screen);
			Assert.Contains ("Cherry Creek Diagnostics", screen);
			Assert.DoesNotContain ("Lakewood Surgical Center", screen);
			Assert.DoesNotContain ("MRI knee without contrast |", screen);
			Assert.Contains ("== ResourcesPage ==", app.Do ("tap back"));
		}

		[Fact]
		public void AProcedureMustBePickedFromTheList ()
		{
			using var app = Open ("Medical Price Shopping");
			app.Do ("type Test name MRI knee");
			// Typing a test name that matches a suggestion is not enough; the search is refused
			// until it is picked from the list.
			Assert.Contains ("Please pick a test or procedure from the list", app.Do ("tap Search"));
		}

		[Fact]
		public void TheEducationSitesOpen ()
		{
			using var app = Open ();
			// Wellness Tools opens an in-app web page, while Education Center is shown as opened
			// rather than as a web page.
			Assert.Contains ("(web page https://learn.healthapp.example/health-and-wellness/)", app.Do ("tap Wellness Tools"));
			app.Do ("back");
			Assert.Contains ("(opened https://learn.healthapp.example/)", app.Do ("tap Education Center"));
			// The Medicare row is absent for this member.
			Assert.DoesNotContain ("Medicare", app.Screen);
		}

		[Fact]
		public void MedicareResourcesAreListedFromSixtyFourByYear ()
		{
			using var app = new AppHarness ();
			lock (app.Store.Sync)
				app.Store.Find ("users", 1001)["dateOfBirth"] = $"{DateTime.Now.Year - 64}-12-31T00:00:00";
			app.LogIn ();
			app.Do ("tap Resources");
			Assert.Contains ("(web page https://learn.healthapp.example/Medicare-Resources)", app.Do ("tap Medicare Resources"));
		}

		[Fact]
		public void ACustomButtonOpensItsLink ()
		{
			using var app = Open ("My Custom Buttons");
			Assert.Contains ("(web page https://pharmacy.example/login)", app.Do ("tap Pharmacy account"));
			app.Do ("back");
			Assert.Contains ("== ResourcesPage ==", app.Do ("tap back"));
		}

		[Fact]
		public void CustomButtonsAreEditedAddedAndDeleted ()
		{
			using var app = Open ("My Custom Buttons");
			var screen = app.Do ("tap Edit");
			// Edit shows the stored username, and the password typed next is checked in the store
			// below.
			Assert.Contains ("Username: \"javery\"", screen);
			app.Do ("type Password Rx-Secret-10");
			Assert.Contains ("Your custom button has been updated", app.Do ("tap Update Custom Button"));

			app.Do ("tap Add");
			app.Do ("type Name Lab portal");
			app.Do ("type URL https://labs.example/results");
			app.Do ("type Username jordan.a");
			app.Do ("type Password Lab-Pass-1");
			Assert.Contains ("- Lab portal", app.Do ("tap Save and Add Custom Button"));
			lock (app.Store.Sync) {
				// Link 1 is the button edited first, so its password must now be the new one.
				Assert.Equal ("Rx-Secret-10", (string) app.Store.Find ("links", 1)["linkPassword"]);
				var added = Assert.Single (app.Store.Where ("links", l => (string) l["linkTitle"] == "Lab portal"));
				// The new link's address, username and password are compared field by field in one
				// array.
				Assert.Equal (new[] { "https://labs.example/results", "jordan.a", "Lab-Pass-1" }, new[] { "link", "linkUsername", "linkPassword" }.Select (f => (string) added[f]));
			}

			// The added button is third in the list, so Delete #3 removes it.
			app.Do ("tap Delete #3");
			app.Answer ("Yes");
			Assert.Contains ("The custom button has been deleted", app.Screen);
			Assert.DoesNotContain ("Lab portal", app.Screen);
			lock (app.Store.Sync)
				Assert.Empty (app.Store.Where ("links", l => (string) l["linkTitle"] == "Lab portal"));
		}

		[Fact]
		public void AButtonThatComesWithThePlanCannotBeChanged ()
		{
			using var app = Open ("My Custom Buttons");
			// The second button comes with the plan: edit and delete are both refused with a
			// message, and the link stays listed and stored.
			Assert.Contains ("cannot be edited", app.Do ("tap Edit #2"));
			Assert.Contains ("cannot be deleted", app.Do ("tap Delete #2"));
			Assert.Contains ("- Plan benefits", app.Screen);
			lock (app.Store.Sync)
				Assert.NotNull (app.Store.Find ("links", 2));
		}

		[Fact]
		public void FeedbackIsEmailedToTheTeam ()
		{
			using var app = Open ();
			// Feedback opens the e-mail app with a fixed recipient and subject.
			Assert.Contains ("(e-mail app opened: to member.services@mail.example, subject Feedback for the Velteno team)", app.Do ("tap Share Your Feedback"));
		}
	}
}
