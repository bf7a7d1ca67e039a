/*
 * Checks the managed Java bindings for the Accelerator, WPS and S2 geometry types by recording,
 * through JavaSide.Record, what each call sends across JNI. The log holds constructor calls with
 * their class, JNI signature and arguments, instance and static method calls with their target,
 * and callbacks that Java delivers into managed peers. Objects whose construction is not under
 * test are created before the log is opened, and each log is disposed at the end of its test. The
 * nested subclasses override binding members or implement callback interfaces so that a delivered
 * callback can be observed through plain fields and lists.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Com.Dratefen.Wps;
using Com.Google.Common.Geometry;
using Com.Lannolia.Context;
using Com.Lannolia.Task;
using Xunit;
using Long = Java.Lang.Long;

namespace Velteno.Tests
{
	/// <summary>002_Com (Lannolia.Android) on the Mono.Android stand-in: the Java calls it makes and the callbacks it receives.</summary>
	public class LannoliaTests
	{
		/// <summary>
		/// A concrete Context subclass so a Context instance can be passed to the static
		/// Accelerator calls.
		/// </summary>
		sealed class AppContext : Android.Content.Context { }

		/// <summary>
		/// Logs each callback as text in the order received, so one assertion checks both content
		/// and order.
		/// </summary>
		sealed class Listener : Java.Lang.Object, IOnSuccessListener, IOnFailureListener, IOnCompleteListener
		{
			public readonly List<string> Heard = new List<string> ();
			/// <summary>
			/// DoNotTransfer reads the string without taking ownership of the JNI reference that
			/// Java passed in.
			/// </summary>
			public void OnSuccess (Java.Lang.Object p0) => Heard.Add ("success " + JNIEnv.GetString (p0.Handle, JniHandleOwnership.DoNotTransfer));
			public void OnFailure (int p0) => Heard.Add ("failure " + p0);
			public void OnComplete (int p0, Java.Lang.Object p1) => Heard.Add ("complete " + p0 + " " + (p1 == null ? "null" : "result"));
		}

		/// <summary>
		/// Keeps the intent handed to OnBind so the test can check that the delivered Java argument
		/// reached the override.
		/// </summary>
		sealed class Service : AcceleratorService
		{
			public Android.Content.Intent Bound;
			public override Android.OS.IBinder OnBind (Android.Content.Intent p0) { Bound = p0; return null; }
		}

		sealed class TrackedLocation : WPSLocation
		{
			/// <summary>
			/// −1 marks that SetSpeed has not been called yet.
			/// </summary>
			public double SpeedSet = -1;
			protected override void SetSpeed (double p0) => SpeedSet = p0;
		}

		sealed class Fence : WPSGeoFence
		{
			public override double Latitude => 53.8;
		}

		/// <summary>
		/// Returns fixed continuation values so the test can check that Deliver passes the managed
		/// return value back.
		/// </summary>
		sealed class Watcher : Java.Lang.Object, IGeoFenceCallback, ITilingListener
		{
			public readonly List<object> Heard = new List<object> ();
			public WPSContinuation HandleGeoFence (WPSGeoFence p0, WPSLocation p1) { Heard.Add (p0); Heard.Add (p1); return WPSContinuation.WpsStop; }
			public WPSContinuation TilingCallback (int p0, int p1) { Heard.Add (p0); Heard.Add (p1); return WPSContinuation.WpsContinue; }
		}

		/// <summary>
		/// Single throws if the name occurs zero times or more than once, so each test calls each
		/// looked-up method only once while recording.
		/// </summary>
		static JavaCall Call (JavaLog log, string name) => log.Calls.Single (c => c.Name == name);

		/// <summary>
		/// Matches on the class name after the last slash, so the package path does not need to be
		/// spelled out.
		/// </summary>
		static JavaCall New (JavaLog log, string javaClass) => log.Calls.Single (c => c.Kind == "new" && c.Class.EndsWith ("/" + javaClass));

		[Fact]
		public void ConstructorsCreateTheJavaObjectWithTheirArguments ()
		{
			// Recording starts before any construction, so every constructor call below lands in
			// the log.
			using var log = JavaSide.Record ();
			var address = new StreetAddress ();
			new WPSLocation (53.8, -1.55, 1700000000000L, 25, 4, 7, 1.5, 90.0, address, null);
			var p = new S2Point (1, 0, 0);
			var q = new S2Point (0, 1, 0);
			var loop = new S2Loop (new List<S2Point> { p, q });
			new S2Polygon (loop);
			new S2PolygonBuilder (S2PolygonBuilder.Options.UndirectedXor);
			new R2Vector (new [] { 0.25, 0.75 });
			new S2CellId (0x487604c000000000L);
			var service = new Service ();

			// A null argument is recorded as null, and the address peer is recorded as the same
			// object.
			Assert.Equal (new object [] { 53.8, -1.55, 1700000000000L, 25, 4, 7, 1.5, 90.0, address, null }, New (log, "WPSLocation").Arguments);
			// The managed point list is recorded as a single argument, a list holding the same
			// points.
			Assert.Equal (new List<object> { p, q }, New (log, "S2Loop").Arguments.Single ());
			Assert.Same (loop, New (log, "S2Polygon").Arguments.Single ());
			Assert.Same (S2PolygonBuilder.Options.UndirectedXor, New (log, "S2PolygonBuilder").Arguments.Single ());
			Assert.Equal (new [] { 0.25, 0.75 }, New (log, "R2Vector").Arguments.Single ());
			// The long literal selects the single-long Java constructor, "(J)V".
			Assert.Equal ("(J)V", New (log, "S2CellId").Signature);
			Assert.Equal (0x487604c000000000L, New (log, "S2CellId").Arguments.Single ());
			// Service is constructed last, so its no-argument constructor call is the final entry,
			// with the new peer as its instance.
			Assert.Equal ("()V", log.Calls.Last ().Signature);
			Assert.Same (service, log.Calls.Last ().Instance);
		}

		[Fact]
		public void InstanceMethodsCallJavaOnTheirObject ()
		{
			// These objects are built before recording starts, so their constructors stay out of
			// the log.
			var task = Java.Lang.Object.GetObject<ITask> (JavaSide.NewObject ("com/lannolia/task/ITask"), JniHandleOwnership.TransferLocalRef);
			var listener = new Listener ();
			var address = new StreetAddress ();
			var id = new S2CellId (0x487604c000000000L);
			var cell = new S2Cell (id);
			var union = new S2CellUnion ();
			using var log = JavaSide.Record ();
			task.SetOnFailureListener (listener, null);
			address.City = "Leeds";
			address.SetAddressLines (new [] { "1 Park Row", "Leeds" });
			id.Parent (10);
			id.GetAllNeighbors (12, new List<S2CellId> { id });
			cell.Subdivide (new S2Cell [2]);
			// The managed list of Long values is sent with an ArrayList signature, and its
			// elements are recorded as plain longs.
			union.InitFromIds (new List<Long> { new Long (1), new Long (2) });
			new S1Interval (0.1, 0.2).Contains (0.15);

			// S1Interval is constructed while recording, so its "new" entry is filtered out here
			// to leave only the method calls in call order.
			Assert.Equal (new [] {
				"setOnFailureListener(Lcom/lannolia/task/OnFailureListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;",
				"setCity(Ljava/lang/String;)V", "setAddressLines([Ljava/lang/String;)V", "parent(I)Lcom/google/common/geometry/S2CellId;",
				"getAllNeighbors(ILjava/util/List;)V", "subdivide([Lcom/google/common/geometry/S2Cell;)Z", "initFromIds(Ljava/util/ArrayList;)V", "contains(D)Z",
			}, log.Calls.Where (c => c.Kind != "new").Select (c => c.Name + c.Signature));
			Assert.Equal (new object [] { listener, null }, Call (log, "setOnFailureListener").Arguments);
			Assert.Same (task, Call (log, "setOnFailureListener").Instance);
			Assert.Equal ("Leeds", Call (log, "setCity").Arguments.Single ());
			Assert.Equal (new object [] { "1 Park Row", "Leeds" }, Call (log, "setAddressLines").Arguments.Single ());
			Assert.Same (id, Call (log, "parent").Instance);
			Assert.Equal (new object [] { 12, new List<object> { id } }, Call (log, "getAllNeighbors").Arguments);
			// A two-element managed array of empty cells is recorded as an array of two nulls.
			Assert.Equal (new object [] { null, null }, Call (log, "subdivide").Arguments.Single ());
			Assert.Equal (new List<object> { 1L, 2L }, Call (log, "initFromIds").Arguments.Single ());
			Assert.Equal (0.15, Call (log, "contains").Arguments.Single ());
		}

		[Fact]
		public void StaticMethodsCallJavaOnTheirClass ()
		{
			var context = new AppContext ();
			var intent = new Android.Content.Intent ();
			var p = new S2Point (1, 0, 0);
			using var log = JavaSide.Record ();
			Accelerator.Init (context);
			Accelerator.SetOptedIn (true);
			Accelerator.StartMonitoringForCampaign ("flu-shots");
			Accelerator.GetNearbyMonitoredVenues (500);
			Accelerator.GetVenueInfo (new List<Long> { new Long (7), new Long (9) });
			Accelerator.HasError (intent);
			// Reading the property makes a getVersion call, and the discard keeps it as a
			// statement.
			_ = Accelerator.Version;
			// The managed method B maps to the Java method b.
			AcceleratorService.B (context, "campaign");
			S2Cap.FromAxisHeight (p, 0.1);

			// Every call in this test is static, so no instance is involved.
			Assert.All (log.Calls, c => Assert.Equal ("static", c.Kind));
			Assert.Equal (new [] {
				"com/lannolia/context/Accelerator.init(Landroid/content/Context;)V",
				"com/lannolia/context/Accelerator.setOptedIn(Z)V",
				"com/lannolia/context/Accelerator.startMonitoringForCampaign(Ljava/lang/String;)Lcom/lannolia/task/ITask;",
				"com/lannolia/context/Accelerator.getNearbyMonitoredVenues(I)Lcom/lannolia/task/ITask;",
				"com/lannolia/context/Accelerator.getVenueInfo(Ljava/util/List;)Lcom/lannolia/task/ITask;",
				"com/lannolia/context/Accelerator.hasError(Landroid/content/Intent;)Z",
				"com/lannolia/context/Accelerator.getVersion()Ljava/lang/String;",
				"com/lannolia/context/AcceleratorService.b(Landroid/content/Context;Ljava/lang/String;)V",
				"com/google/common/geometry/S2Cap.fromAxisHeight(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Cap;",
			}, log.Calls.Select (c => c.Class + "." + c.Name + c.Signature));
			// Arguments from all calls are flattened in call order. getVersion adds none, and the
			// Long list appears as one list of 7L and 9L.
			Assert.Equal (new object [] { context, true, "flu-shots", 500, new List<object> { 7L, 9L }, intent, context, "campaign", p, 0.1 },
				log.Calls.SelectMany (c => c.Arguments));
		}

		[Fact]
		public void JavaCallbacksReachTheManagedPeers ()
		{
			var listener = new Listener ();
			var service = new Service ();
			var intent = new Android.Content.Intent ();
			var watcher = new Watcher ();
			var fence = new Fence ();
			var location = new TrackedLocation ();
			using var log = JavaSide.Record ();

			// Deliver invokes the managed peer by Java method name and signature as the Java side
			// would, and returns what the peer returns.
			JavaSide.Deliver (listener, "onSuccess", "(Ljava/lang/Object;)V", "3 venues");
			// The status constant reaches OnFailure as 1001, which is the value in the listener's
			// log.
			JavaSide.Deliver (listener, "onFailure", "(I)V", AcceleratorStatusCodes.ErrorServerUnavailable);
			// A null result is logged as "null" by OnComplete.
			JavaSide.Deliver (listener, "onComplete", "(ILjava/lang/Object;)V", 0, null);
			JavaSide.Deliver (service, "onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", intent);
			JavaSide.Deliver (location, "setSpeed", "(D)V", 12.5);
			Assert.Same (WPSContinuation.WpsStop, JavaSide.Deliver (watcher, "handleGeoFence", "(Lcom/dratefen/wps/WPSGeoFence;Lcom/dratefen/wps/WPSLocation;)Lcom/dratefen/wps/WPSContinuation;", fence, location));
			Assert.Same (WPSContinuation.WpsContinue, JavaSide.Deliver (watcher, "tilingCallback", "(II)Lcom/dratefen/wps/WPSContinuation;", 3, 10));
			// The getter call is answered by the managed override, not by the bound Java field.
			Assert.Equal (53.8, JavaSide.Deliver (fence, "getLatitude", "()D"));

			Assert.Equal (new [] { "success 3 venues", "failure 1001", "complete 0 null" }, listener.Heard);
			Assert.Same (intent, service.Bound);
			Assert.Equal (12.5, location.SpeedSet);
			Assert.Equal (new object [] { fence, location, 3, 10 }, watcher.Heard);
			// Each of the eight Deliver calls is counted as one callback.
			Assert.Equal (8, log.Callbacks.Count);
		}

		[Fact]
		public void QueueEntriesComparatorOrdersWithoutRecursing ()
		{
			// The comparator is applied to other comparator instances, with no queue entries.
			var comparator = new S2RegionCoverer.QueueEntriesComparator ();
			var a = new S2RegionCoverer.QueueEntriesComparator ();
			var b = new S2RegionCoverer.QueueEntriesComparator ();
			Assert.Equal (0, comparator.Compare (a, a));
			Assert.Equal (-comparator.Compare (a, b), comparator.Compare (b, a));
			// Any instance ranks above null, which gives 1.
			Assert.Equal (1, comparator.Compare (a, null));
		}
	}
}
