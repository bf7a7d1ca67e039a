/*
 * Exercises the Twilio voice bindings by attaching console handlers to the registration and
 * unregistration listener implementors, then having Java deliver a success and an error callback
 * to each. A call invite and its cancellation go to one listener, which remembers the invite
 * between the two calls. A two-report list goes to a stats listener. Recorded calls and callbacks
 * are printed only after every delivery.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Twilio.Voice;

// Drives Twilio.Voice.Android on the Mono.Android stand-in: every call into Java is recorded, and Java's
// callbacks are delivered to managed listeners through their [Register] connectors.
using var log = JavaSide.Record ();

// Push registration: a listener given to Java, which reports success, then an error
var registration = new IRegistrationListenerImplementor ("push registration");
// Handlers are attached before the matching delivery below. P0 and P1 keep the order of the two
// strings passed to Deliver, so the token is access-token-1 and the fcm token is fcm-token-1.
registration.OnRegisteredHandler += (sender, e) => Console.WriteLine ($"{sender}: registered, token {e.P0}, fcm token {e.P1}");
registration.RegistrationListenerOnErrorHandler += (sender, e) => Console.WriteLine ($"{sender}: {e.P0.GetType ().Name} for token {e.P1}, fcm token {e.P2}");
JavaSide.Deliver (registration, "onRegistered", "(Ljava/lang/String;Ljava/lang/String;)V", "access-token-1", "fcm-token-1");
// The signature declares three parameters, and the three values after it fill P0 to P2 in that
// order.
JavaSide.Deliver (registration, "onError", "(Lcom/twilio/voice/RegistrationException;Ljava/lang/String;Ljava/lang/String;)V",
	JavaSide.NewObject ("com/twilio/voice/RegistrationException"), "expired-token", "fcm-token-1");

// Push unregistration: the same, for the unregistration listener
var unregistration = new IUnregistrationListenerImplementor ("push unregistration");
unregistration.OnUnregisteredHandler += (sender, e) => Console.WriteLine ($"{sender}: unregistered, token {e.P0}, fcm token {e.P1}");
unregistration.UnregistrationListenerOnErrorHandler += (sender, e) => Console.WriteLine ($"{sender}: {e.P0.GetType ().Name} for token {e.P1}");
JavaSide.Deliver (unregistration, "onUnregistered", "(Ljava/lang/String;Ljava/lang/String;)V", "access-token-1", "fcm-token-1");

// An incoming call invite, then its cancellation
var messages = new MessageListener ();
// The invite is delivered before the cancellation, so pending is already set when the cancellation
// is printed.
JavaSide.Deliver (messages, "onCallInvite", "(Lcom/twilio/voice/CallInvite;)V", JavaSide.NewObject ("com/twilio/voice/CallInvite"));
JavaSide.Deliver (messages, "onCancelledCallInvite", "(Lcom/twilio/voice/CancelledCallInvite;Lcom/twilio/voice/CallException;)V",
	JavaSide.NewObject ("com/twilio/voice/CancelledCallInvite"), JavaSide.NewObject ("com/twilio/voice/CallException"));

// A call's stats: Java hands a list of two reports
var reports = new List<StatsReport> {
	Java.Lang.Object.GetObject<StatsReport> (JavaSide.NewObject ("com/twilio/voice/StatsReport"), JniHandleOwnership.TransferLocalRef),
	Java.Lang.Object.GetObject<StatsReport> (JavaSide.NewObject ("com/twilio/voice/StatsReport"), JniHandleOwnership.TransferLocalRef),
};
// The list becomes a single Java list handle, matching the one List parameter in the signature, so
// OnStats sees Count 2.
JavaSide.Deliver (new StatsListener (), "onStats", "(Ljava/util/List;)V", JavaList<StatsReport>.ToLocalJniHandle (reports));

Console.WriteLine ("Calls recorded:");
foreach (var call in log.Calls)
	Console.WriteLine ("  " + call);
Console.WriteLine ("Callbacks delivered:");
foreach (var callback in log.Callbacks)
	Console.WriteLine ("  " + callback);

sealed class MessageListener : Java.Lang.Object, IMessageListener
{
	/// <summary>
	/// Set by OnCallInvite and cleared by OnCancelledCallInvite.
	/// </summary>
	CallInvite pending;

	public void OnCallInvite (CallInvite invite)
	{
		pending = invite;
		Console.WriteLine ("call invite received");
	}

	public void OnCancelledCallInvite (CancelledCallInvite invite, CallException error)
	{
		// With the earlier invite still held, this prints "dropped: True" and the CallException
		// type name. A null error prints "no error" instead.
		Console.WriteLine ($"call invite cancelled ({error?.GetType ().Name ?? "no error"}), pending invite dropped: {pending != null}");
		pending = null;
	}
}

sealed class StatsListener : Java.Lang.Object, IStatsListener
{
	public void OnStats (IList<StatsReport> reports) => Console.WriteLine ($"stats: {reports.Count} reports");
}
