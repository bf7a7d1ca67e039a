/*
 * Exercises the Contact tab end to end. Each test starts a fresh stub server and app through
 * AppHarness, logs in as the seeded member, and drives the app through text-screen commands and
 * dialog answers. It plays the physician's side by sending requests to the server's /control
 * endpoints. Results are checked on the rendered screen, in the server's call list, or in its
 * store, which is read under Store.Sync. The app side is read through static singletons such as
 * HubManager.Instance and DataHolder.Instance, which the harness replaces when each run ends, so
 * they describe only the current run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json.Linq;
using Velteno.Models;
using Velteno.Server;
using Velteno.Utils;
using Velteno.ViewModels;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>The Contact tab: calls and chat with a physician, incoming calls, emergency numbers, care-team messages, office hours and location alerts.</summary>
	public class ContactTests
	{
		/// <summary>
		/// Sends one request with the harness's shared client and fails the test with the path and
		/// body unless the status is a success. It then settles the app, so anything the server
		/// pushed over the hub is handled before the caller looks. It returns the raw body.
		/// </summary>
		static string Control (AppHarness app, string method, string path, string json = null)
		{
			var request = new System.Net.Http.HttpRequestMessage (new System.Net.Http.HttpMethod (method), path);
			if (json != null)
				request.Content = new System.Net.Http.StringContent (json, System.Text.Encoding.UTF8, "application/json");
			var response = app.Control.SendAsync (request).Result;
			var body = response.Content.ReadAsStringAsync ().Result;
			Assert.True (response.IsSuccessStatusCode, path + ": " + body);
			app.Settle ();
			return body;
		}

		/// <summary>What the physician does on the other end (accept, decline, end, video, call?user=...).</summary>
		static void Physician (AppHarness app, string action) => Control (app, "POST", "/control/physician/" + action);

		/// <summary>
		/// The server's newest call record. Last throws when there is none, so call this only after
		/// a call was started.
		/// </summary>
		static Call LastCall (AppHarness app) => StubServer.CallsOf (app.Server).All.Last ();

		/// <summary>The states of the calls, oldest first, as the server's /control/calls gives them.</summary>
		static string[] CallStates (AppHarness app) => JArray.Parse (Control (app, "GET", "/control/calls")).Select (c => (string) c["status"]).ToArray ();

		/// <summary>
		/// The app's own view of the call, as opposed to the server's record.
		/// </summary>
		static AmazeCallState CallState => AmazeCallManager.Instance.CallState;

		/// <summary>Office hours with no working day, so it is never office time.</summary>
		static void CloseOffice (AppHarness app) =>
			Control (app, "PUT", "/control/workinghours", new JArray (Enum.GetNames (typeof (DayOfWeek)).Select (d =>
				new JObject { ["dayOfWeek"] = d, ["startTime"] = "00:00:00", ["endTime"] = "23:59:59", ["isWorkingDay"] = false })).ToString ());

		/// <summary>
		/// A deep copy of the message's first destination, taken under the store's lock. Later
		/// assertions therefore see the state at this moment and never read the server's live
		/// object while it changes.
		/// </summary>
		static JObject Thread (AppHarness app, int messageId)
		{
			lock (app.Store.Sync)
				return (JObject) app.Store.Find ("messages", messageId)["destinations"][0].DeepClone ();
		}

		/// <summary>Settles until the condition holds (the hub's messages come on their own time), at most five seconds.</summary>
		static bool Eventually (AppHarness app, Func<bool> condition)
		{
			// Up to ten settles, then one last check whose result is returned, so a caller's
			// Assert.True fails if the condition never came.
			for (var i = 0; i < 10 && !condition (); i++)
				app.Settle ();
			return condition ();
		}

		/// <summary>The Contact list takes a new tap only a second after the last one was handled.</summary>
		static void TapGuardEnds (AppHarness app)
		{
			// Waits just past the one-second guard, so the next tap on the list is not dropped.
			System.Threading.Thread.Sleep (1100);
			app.Settle ();
		}

		/// <summary>
		/// Answer queues the choice when the confirmation is not open yet, so the order of these
		/// two calls is safe.
		/// </summary>
		static void StartCall (AppHarness app)
		{
			app.Do ("tap Call Velteno");
			app.Answer ("Continue to call Velteno");
			Assert.Contains ("== VideoCallPage ==", app.Screen);
		}

		[Fact]
		public void CallAPhysicianByVideo ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			StartCall (app);
			var call = LastCall (app);
			// One tuple comparison checks all five fields: seeded member 1001, physician drpatel,
			// a video call named after the tapped button, still ringing.
			Assert.Equal ((1001, "drpatel", "Video", "Call Velteno", "Ringing"), (call.UserId, call.Physician, call.CommunicationType, call.Action, call.Status));

			Physician (app, "accept");
			Assert.Equal (new[] { "OnCall" }, CallStates (app));
			// After the accept, the phone's video client has joined the same room the server gave
			// the call, with a token that validates as a JWT.
			Assert.Equal (call.Room, app.Phone.Video.Room);
			Assert.True (Utility.ValidateJwtAuthToken (app.Phone.Video.Token));
			// The picture URL is built from this test process's server address, which the app took
			// from VELTENO_SERVER.
			Assert.Equal (AppHarness.Url + "/files/physicians/drpatel.png", CallState.PhysicianProfilePicture);

			Assert.Contains ("[unmute]", app.Do ("tap mute"));
			Assert.True (app.Phone.Video.Muted);
			Assert.Contains ("[mute]", app.Do ("tap unmute"));
			app.Do ("tap end video");
			app.Do ("tap flip camera");
			// Each tap swaps the button's label. After end video, flip camera and speaker, all
			// four flags read false, and headset turns the speaker back on.
			Assert.Contains ("[start video]", app.Do ("tap speaker"));
			Assert.Equal ((false, false, false, false), (app.Phone.Video.Muted, app.Phone.Video.VideoOn, app.Phone.Video.FrontCamera, app.Phone.Video.IsSpeakerOn ()));
			app.Do ("tap headset");
			Assert.True (app.Phone.Video.IsSpeakerOn ());

			// Ending asks for confirmation. Only after "Yes" does the server mark the call Ended
			// and the phone leave the room.
			app.Do ("tap end call");
			app.Answer ("Yes");
			var screen = app.Screen;
			Assert.Contains ("You ended the call.", screen);
			Assert.Contains ("== ContactPage ==", screen);
			Assert.Equal (new[] { "Ended" }, CallStates (app));
			Assert.Null (app.Phone.Video.Room);
		}

		[Fact]
		public void CancelARingingCall ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			StartCall (app);
			Assert.Contains ("Ringing drpatel", app.Screen);
			// Cancelling while it rings goes back to the list and records the call as Cancelled,
			// not Ended.
			Assert.Contains ("== ContactPage ==", app.Do ("tap Cancel"));
			Assert.Equal (new[] { "Cancelled" }, CallStates (app));
		}

		[Fact]
		public void CallEndsWhenNoPhysicianIsFreeOrThePhysicianHangsUp ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// With no physician available, the app reports a failed connection and the server
			// keeps no call record at all.
			Control (app, "POST", "/control/physician/available?value=false");
			app.Do ("tap Call Velteno");
			app.Answer ("Continue to call Velteno");
			var screen = app.Screen;
			Assert.Contains ("The video call could not be connected. Please try again.", screen);
			Assert.Contains ("== ContactPage ==", screen);
			Assert.Empty (StubServer.CallsOf (app.Server).All);

			Control (app, "POST", "/control/physician/available?value=true");
			// The first tap on Call Velteno came less than a second ago, so the guard must pass
			// before the second call.
			TapGuardEnds (app);
			StartCall (app);
			Physician (app, "accept");
			// Going back during a call keeps it running behind an overlay. The physician's hang-up
			// must remove the overlay, leave the room and clear the hub's in-progress flag.
			app.Do ("tap back");
			Assert.NotNull (app.Phone.Overlay);
			Physician (app, "end");
			screen = app.Screen;
			Assert.Contains ("The call was ended by Velteno.", screen);
			Assert.Null (app.Phone.Overlay);
			Assert.Null (app.Phone.Video.Room);
			Assert.False (HubManager.Instance.IsCallInProgress);
		}

		[Fact]
		public void CallAPhysicianByPhoneAfterHours ()
		{
			using var app = new AppHarness ();
			// Before login, the last activation source key's subscription type is set to 4 and the
			// office is closed. With both, the call flow asks one more question (answered
			// Continue), and a declined video call turns into a voice call to the number below.
			lock (app.Store.Sync)
				app.Store.List ("activationCodes")[0]["activationSourceKeys"].Last ()["subscriptionTypeId"] = 4;
			CloseOffice (app);
			app.LogIn ();
			app.Do ("tap Call Velteno");
			app.Answer ("Continue");
			app.Answer ("Continue to call Velteno");
			Physician (app, "decline");

			Assert.Equal ("Declined", LastCall (app).Status);
			Assert.True (app.Phone.Voice.Active);
			Assert.Equal ("+15555550100", app.Phone.Voice.Number);
			Assert.True (Utility.ValidateJwtAuthToken (app.Phone.Voice.Token));
			// The voice call keeps the hub's in-progress flag set until it is ended.
			Assert.True (HubManager.Instance.IsCallInProgress);

			app.Do ("tap end call");
			app.Answer ("Yes");
			Assert.False (app.Phone.Voice.Active);
			Assert.Contains ("== ContactPage ==", app.Screen);
		}

		[Fact]
		public void ChatWithAPhysicianThenSwitchToVideo ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// Chat creates a call record of type Chat. Accepting it joins a chat channel and no
			// video room.
			app.Do ("tap Chat with Us");
			var call = LastCall (app);
			Assert.Equal (("Chat", "Ringing"), (call.CommunicationType, call.Status));
			Physician (app, "accept");
			Assert.Equal (call.Channel, app.Phone.Chat.Channel);
			Assert.Null (app.Phone.Video.Room);

			app.Do ("type Type your message here Is this rash serious?");
			var screen = app.Do ("tap send");
			Assert.Equal ("Is this rash serious?", app.Phone.Chat.Sent.Last ().body);
			Assert.Contains ("- Is this rash serious?", screen);
			// Sending clears the text box.
			Assert.Contains ("Type your message here: \"\"", screen);
			app.Phone.Chat.Receive ("drpatel", "Please send me a photo.");
			app.Settle ();
			// The tab's label shows the unread count. Opening it shows the physician's reply.
			Assert.Contains ("- Please send me a photo.", app.Do ("tap 1 Messages"));

			app.Do ("tap video");
			app.Answer ("Start Video");
			// The call captured before the switch now reads Video, because the server changes the
			// same record in place and gives it a room.
			Assert.Equal ("Video", call.CommunicationType);
			Assert.Equal (call.Room, app.Phone.Video.Room);
		}

		[Fact]
		public void AnswerOrDeclineAPhysiciansCall ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			Physician (app, "call?user=1001");
			// The physician's call reaches the app over the hub in its own time, so the test
			// settles until the Accept button shows.
			Assert.True (Eventually (app, () => app.Screen.Contains ("[Accept]")));
			Assert.Contains ("== VideoCallPage ==", app.Screen);
			app.Do ("tap Accept");
			var call = LastCall (app);
			// A call the physician starts is owned by "Physician" on the server.
			Assert.Equal (("Physician", "OnCall"), (call.CallOwner, call.Status));
			Assert.Equal (call.Room, app.Phone.Video.Room);
			Physician (app, "end");

			Physician (app, "call?user=1001");
			Assert.True (Eventually (app, () => app.Screen.Contains ("[Decline]")));
			var screen = app.Do ("tap Decline");
			Assert.Contains ("Video call request declined.", screen);
			Assert.Contains ("== ContactPage ==", screen);
			// Call states come oldest first: the answered call, ended by the physician, then the
			// declined one.
			Assert.Equal (new[] { "Ended", "Declined" }, CallStates (app));
		}

		[Fact]
		public void DialAnEmergencyNumberOrHotline ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap Call Velteno");
			app.Answer ("Call 911");
			// Emergency choices open tel: links on the phone and create no call on the server.
			Assert.Contains ("(opened tel:911)", app.Screen);
			TapGuardEnds (app);
			app.Do ("tap Call Velteno");
			app.Answer ("Suicide & Crisis Lifeline 988");
			Assert.Contains ("(opened tel:988)", app.Screen);
			Assert.Empty (StubServer.CallsOf (app.Server).All);
		}

		[Fact]
		public void ReadCareTeamMessages ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// A care-team message added on the server after login is not shown until the list is
			// refreshed.
			var id = (int) JObject.Parse (Control (app, "POST", "/control/messages", "{\"userId\":1001,\"title\":\"Your flu shot reminder\",\"description\":\"It is time for your flu shot.\"}"))["id"];
			Assert.DoesNotContain ("Your flu shot reminder", app.Screen);
			// Waits up to 20 seconds for the view model to finish loading messages before the
			// refresh tap.
			Assert.True (app.Phone.Loop.WaitFor (() => !SimpleIoc.Default.GetInstance<ContactViewModel> ().LoadingMessages, TimeSpan.FromSeconds (20)));
			app.Do ("tap refresh messages");
			Assert.True (Eventually (app, () => app.Screen.Contains ("Your flu shot reminder")));

			// The message counts as read on the server only once its detail page is opened.
			Assert.False ((bool) Thread (app, id)["messageDelivery"]["messageRead"]);
			Assert.Contains ("== MessagesDetail ==", app.Do ("tap Your flu shot reminder"));
			Assert.True ((bool) Thread (app, id)["messageDelivery"]["messageRead"]);

			var screen = app.Do ("tap Your lab results are ready");
			Assert.Contains ("== MessageConversation ==", screen);
			Assert.Contains ("Thanks! Should I keep taking the same dose?", screen);
			Assert.Contains ("Yes, keep the same dose and we will check again in six months.", screen);
		}

		[Fact]
		public void ReplyInAConversationWithAnAttachmentAndDeleteIt ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap Your lab results are ready");
			// The title is tapped twice to reach the conversation.
			app.Do ("tap Your lab results are ready");
			app.Do ("type Type your message here Thank you, doctor.");
			Assert.Contains ("Thank you, doctor.  [Delete]", app.Do ("tap send"));

			var file = Path.Combine (Path.GetTempPath (), "velteno-bp-log-" + Guid.NewGuid ().ToString ("N") + ".txt");
			File.WriteAllText (file, "120/80 every morning");
			try {
				app.Do ("tap attachment circle");
				app.Answer ("Document");
				app.Answer (file);
				app.Do ("type Type your message here My blood pressure log.");
				Assert.Contains ("My blood pressure log.  <" + Path.GetFileName (file) + ">", app.Do ("tap send"));
			} finally {
				File.Delete (file);
			}

			// The seeded conversation holds two items, so Skip(2) leaves only the replies this
			// test sent, in order.
			var items = Thread (app, 1)["messageDelivery"]["conversation"].Skip (2).ToList ();
			Assert.Equal (new[] { "Thank you, doctor.", "My blood pressure log." }, items.Select (i => (string) i["conversationText"]));
			Assert.All (items, i => Assert.Equal ((1001, "Member"), ((int) i["posterId"], (string) i["posterType"])));
			var link = (string) items[1]["d_AttachmentList"][0]["value"];
			// The attachment link serves back the file's exact contents.
			Assert.Equal ("120/80 every morning", app.Control.GetStringAsync (link).Result);

			// The first Delete on screen belongs to the last reply sent, as the store check below
			// shows.
			app.Do ("tap Delete #1");
			app.Answer ("Yes");
			Assert.Contains ("The message has been deleted.", app.Screen);
			Assert.DoesNotContain (Thread (app, 1)["messageDelivery"]["conversation"], i => (string) i["conversationText"] == "My blood pressure log.");
		}

		[Fact]
		public void OnlyOwnMessagesAreDeletedAndEmptyRepliesAreNotSent ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap Your lab results are ready");
			var screen = app.Do ("tap Your lab results are ready");
			// Among the lines with a Delete button, this finds the first one posted by staff.
			// Adding 1 turns the zero-based index into the one-based number the tap command takes.
			var staffRow = screen.Split ('\n').Where (l => l.Contains ("[Delete]")).ToList ().FindIndex (l => l.Contains ("Velteno Staff")) + 1;
			app.Do ("tap Delete #" + staffRow);
			app.Answer ("Yes");
			Assert.Contains ("You can delete only your own messages.", app.Screen);
			// The refusal leaves both seeded items on the server.
			Assert.Equal (2, Thread (app, 1)["messageDelivery"]["conversation"].Count ());

			// Sending with an empty box adds nothing.
			app.Do ("tap send");
			Assert.Equal (2, Thread (app, 1)["messageDelivery"]["conversation"].Count ());
		}

		[Fact]
		public void SendTheCareTeamAMessageWithAttachments ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			app.Do ("tap Send Us a Message");
			// Back from the form returns to the list. The guard must pass before the list takes
			// the next tap.
			Assert.Contains ("== ContactPage ==", app.Do ("back"));
			TapGuardEnds (app);
			app.Do ("tap Send Us a Message");
			var files = new[] { "velteno-bp-", "velteno-lab-" }.Select (n => Path.Combine (Path.GetTempPath (), n + Guid.NewGuid ().ToString ("N") + ".txt")).ToArray ();
			try {
				foreach (var file in files) {
					File.WriteAllText (file, "reading");
					app.Do ("tap attachment circle");
					app.Answer ("Document");
					app.Answer (file);
				}
				app.Do ("type Type your message here... Please look at my readings.");
				var screen = app.Do ("tap Submit");
				Assert.Contains ("Thank you! Your message has been sent.", screen);
				Assert.Contains ("== ContactPage ==", screen);
			} finally {
				foreach (var file in files)
					File.Delete (file);
			}
			lock (app.Store.Sync) {
				// Exactly one note with this body is stored. It is shared and lists the
				// attachments by file name, in the order they were picked.
				var note = Assert.Single (app.Store.Where ("notes", n => (string) n["body"] == "Please look at my readings."));
				Assert.True ((bool) note["shared"]);
				Assert.Equal (files.Select (Path.GetFileName), note["d_AttachmentList"].Select (a => (string) a["key"]));
			}
		}

		[Fact]
		public void LiveSupportHoursDecideWhetherACallIsOffered ()
		{
			using var app = new AppHarness ();
			CloseOffice (app);
			app.LogIn ();
			// CloseOffice gives all seven days as non-working, so it is never office time and the
			// app offers a message instead of a call.
			Assert.Equal (7, DataHolder.Instance.WorkingHours.Count);
			Assert.False (Utility.isOfficeTime ());
			app.Do ("tap Call Velteno");
			Assert.Contains ("Our office is closed now. Would you like to send us a message instead?", app.Screen);
			app.Answer ("Send Us a Message");
			Assert.Contains ("== FeedbackPage ==", app.Screen);
			Assert.Empty (StubServer.CallsOf (app.Server).All);
		}

		[Fact]
		public void OfficeTimeRule ()
		{
			using var app = new AppHarness ();
			// All times are Mountain time, the zone the rule is checked against.
			var mountain = TimeZoneInfo.ConvertTime (DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById ("America/Denver"));
			WorkingHoursModel Today (TimeSpan start, TimeSpan end, bool working = true) =>
				new WorkingHoursModel { dayOfWeek = mountain.DayOfWeek.ToString (), startTime = start.ToString (@"hh\:mm\:ss"), endTime = end.ToString (@"hh\:mm\:ss"), isWorkingDay = working };
			var now = mountain.TimeOfDay;
			// A window of 30 minutes either side of now, clamped to the day. At 10:15 it runs
			// 09:45 to 10:45 and counts as office time. At 00:10 it starts at 00:00.
			var before = TimeSpan.FromMinutes (Math.Max (0, now.TotalMinutes - 30));
			var after = TimeSpan.FromMinutes (Math.Min (24 * 60 - 1, now.TotalMinutes + 30));

			DataHolder.Instance.WorkingHours = new List<WorkingHoursModel> { Today (before, after) };
			Assert.True (Utility.isOfficeTime ());
			DataHolder.Instance.WorkingHours = new List<WorkingHoursModel> { Today (before, after, false) };
			Assert.False (Utility.isOfficeTime ());
			// A window that starts and ends at "after" counts only when now is at or past it. With
			// the clamp at 23:59 (1439 minutes), that happens only in the day's last minute.
			DataHolder.Instance.WorkingHours = new List<WorkingHoursModel> { Today (after, after) };
			Assert.Equal (now >= after, Utility.isOfficeTime ());
			DataHolder.Instance.WorkingHours = new List<WorkingHoursModel> ();
			// With no hours loaded, the rule falls back to 06:00 to 20:00 Mountain time, start
			// inclusive and end exclusive.
			Assert.Equal (mountain.Hour >= 6 && mountain.Hour < 20, Utility.isOfficeTime ());
		}

		[Fact]
		public void LocationAlertCallsInOfficeHoursElseShowsTheEmergencyRoomPage ()
		{
			// Two runs in a row. In the first the office is open and the alert starts a call with
			// this action. In the second the office is closed and the alert opens the
			// emergency-room web page with no call.
			using (var app = new AppHarness ()) {
				app.LogIn ();
				Assert.Contains ("== VideoCallPage ==", app.Do ("notify geofence:er-nearby"));
				Assert.Equal ("A Geo-Fence Crossed.", LastCall (app).Action);
			}
			using (var app = new AppHarness ()) {
				CloseOffice (app);
				app.LogIn ();
				var screen = app.Do ("notify geofence:er-nearby");
				Assert.Contains ("WebPage ==", screen);
				Assert.Contains (Constants.ER_INFO_URL, screen);
				Assert.Empty (StubServer.CallsOf (app.Server).All);
			}
		}

		[Fact]
		public void LocationAlertBeforeTheUserLoadsIsHandledOnceLoaded ()
		{
			using var app = new AppHarness ();
			app.LogIn ();
			// As in a process the alert starts: logged in, the profile not loaded yet.
			DataHolder.Instance.User = null;
			Assert.DoesNotContain ("== VideoCallPage ==", app.Do ("notify geofence:er-nearby"));
			Assert.Equal ("geofence:er-nearby", SimpleIoc.Default.GetInstance<ContactViewModel> ().NotificationData);
			Assert.Empty (StubServer.CallsOf (app.Server).All);
			app.Do ("sleep");
			// Resuming handles the stored alert: the call's action reads "Geo-Fence Crossed", a
			// different text from the direct path, and the stored data is cleared to an empty
			// string.
			Assert.Contains ("== VideoCallPage ==", app.Do ("resume"));
			Assert.Equal ("Geo-Fence Crossed", LastCall (app).Action);
			Assert.Equal ("", SimpleIoc.Default.GetInstance<ContactViewModel> ().NotificationData);
		}
	}
}
