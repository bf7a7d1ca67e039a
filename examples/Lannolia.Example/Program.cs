using System;
using Android.Runtime;
using Com.Dratefen.Wps;
using Com.Google.Common.Geometry;
using Com.Lannolia.Context;
using Com.Lannolia.Task;

// Drives Lannolia.Android on the Mono.Android stand-in: every call into Java is recorded, and Java's
// callbacks are delivered to managed listeners through their [Register] connectors.
using var log = JavaSide.Record ();

// S2: a point, the leaf cell holding it, the cell's area, and a covering of the cell
var point = new S2Point (0.6, 0.0, 0.8);
var cellId = new S2CellId (0x487604c000000000L);
var cell = new S2Cell (cellId);
Console.WriteLine ($"cell contains point: {cell.Contains (point)}, exact area: {cell.ExactArea ()}");
var coverer = new S2RegionCoverer ();
coverer.SetMaxCells (8);
Console.WriteLine ($"covering: {coverer.GetCovering (cell)?.ToString () ?? "null"}");

// WPS: a location read and its street address set
var address = new StreetAddress ();
address.City = "Leeds";
var location = new WPSLocation (53.8, -1.55, 1700000000000L, 25, 4, 7, 1.5, 90.0, address, null);
Console.WriteLine ($"location speed: {location.Speed}, ip: {location.Ip ?? "null"}");
location.StreetAddress = address;

// Campaign monitoring started and stopped
Accelerator.SetUserId ("member-42");
Accelerator.StartMonitoringForCampaign ("flu-shots");
Accelerator.StartMonitoringForAllCampaigns ();
Accelerator.StopMonitoringForCampaign ("flu-shots");
Accelerator.StopMonitoringForAllCampaigns ();

// A task handed over by Java, a success listener set on it, and Java reporting success
var task = Java.Lang.Object.GetObject<ITask> (JavaSide.NewObject ("com/lannolia/task/ITask"), JniHandleOwnership.TransferLocalRef);
var listener = new PrintingListener ();
task.SetOnSuccessListener (listener);
JavaSide.Deliver (listener, "onSuccess", "(Ljava/lang/Object;)V", "3 venues nearby");

Console.WriteLine ("Calls recorded:");
foreach (var call in log.Calls)
	Console.WriteLine ("  " + call);
Console.WriteLine ("Callbacks delivered:");
foreach (var callback in log.Callbacks)
	Console.WriteLine ("  " + callback);

sealed class PrintingListener : Java.Lang.Object, IOnSuccessListener
{
	public void OnSuccess (Java.Lang.Object result) =>
		Console.WriteLine ("listener got: " + JNIEnv.GetString (result.Handle, JniHandleOwnership.DoNotTransfer));
}
