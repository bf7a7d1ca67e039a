using System;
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
		sealed class AppContext : Android.Content.Context { }

		sealed class Listener : Java.Lang.Object, IOnSuccessListener, IOnFailureListener, IOnCompleteListener
		{
			public readonly List<string> Heard = new List<string> ();
			public void OnSuccess (Java.Lang.Object p0) => Heard.Add ("success " + JNIEnv.GetString (p0.Handle, JniHandleOwnership.DoNotTransfer));
			public void OnFailure (int p0) => Heard.Add ("failure " + p0);
			public void OnComplete (int p0, Java.Lang.Object p1) => Heard.Add ("complete " + p0 + " " + (p1 == null ? "null" : "result"));
		}

		sealed class Service : AcceleratorService
		{
			public Android.Content.Intent Bound;
			public override Android.OS.IBinder OnBind (Android.Content.Intent p0) { Bound = p0; return null; }
		}

		sealed class TrackedLocation : WPSLocation
		{
			public double SpeedSet = -1;
			protected override void SetSpeed (double p0) => SpeedSet = p0;
		}

		sealed class Fence : WPSGeoFence
		{
			public override double Latitude => 53.8;
		}

		sealed class Watcher : Java.Lang.Object, IGeoFenceCallback, ITilingListener
		{
			public readonly List<object> Heard = new List<object> ();
			public WPSContinuation HandleGeoFence (WPSGeoFence p0, WPSLocation p1) { Heard.Add (p0); Heard.Add (p1); return WPSContinuation.WpsStop; }
			public WPSContinuation TilingCallback (int p0, int p1) { Heard.Add (p0); Heard.Add (p1); return WPSContinuation.WpsContinue; }
		}

		static JavaCall Call (JavaLog log, string name) => log.Calls.Single (c => c.Name == name);

		static string[] Names (JavaLog log) => log.Calls.Select (c => c.Name + c.Signature).ToArray ();

		[Fact]
		public void InitialiseTheAccelerator ()
		{
			using var log = JavaSide.Record ();
			var context = new AppContext ();
			Accelerator.Init (context);
			Accelerator.SetKey ("key-1");
			Accelerator.SetUserId ("member-42");
			Accelerator.SetOptedIn (true);
			Assert.Null (Accelerator.IsOptedIn ());
			Assert.Null (Accelerator.Version);

			Assert.Same (context, Call (log, "init").Arguments.Single ());
			Assert.Equal ("(Landroid/content/Context;)V", Call (log, "init").Signature);
			Assert.Equal ("key-1", Call (log, "setKey").Arguments.Single ());
			Assert.Equal ("member-42", Call (log, "setUserId").Arguments.Single ());
			Assert.Equal (true, Call (log, "setOptedIn").Arguments.Single ());
			Assert.All (log.Calls, c => Assert.Equal ("static", c.Kind));
			Assert.All (log.Calls, c => Assert.Equal ("com/lannolia/context/Accelerator", c.Class));
			Assert.Equal ("getVersion()Ljava/lang/String;", Names (log).Last ());
		}

		[Fact]
		public void StartAndStopCampaignMonitoring ()
		{
			using var log = JavaSide.Record ();
			Accelerator.StartMonitoringForCampaign ("flu-shots");
			Accelerator.StartMonitoringForAllCampaigns ();
			Accelerator.IsMonitoringAllCampaigns ();
			_ = Accelerator.MonitoredCampaigns;
			_ = Accelerator.Campaigns;
			Accelerator.StopMonitoringForCampaign ("flu-shots");
			Accelerator.StopMonitoringForAllCampaigns ();

			Assert.Equal (new [] {
				"startMonitoringForCampaign(Ljava/lang/String;)Lcom/lannolia/task/ITask;",
				"startMonitoringForAllCampaigns()Lcom/lannolia/task/ITask;",
				"isMonitoringAllCampaigns()Lcom/lannolia/task/ITask;",
				"getMonitoredCampaigns()Lcom/lannolia/task/ITask;",
				"getCampaigns()Lcom/lannolia/task/ITask;",
				"stopMonitoringForCampaign(Ljava/lang/String;)Lcom/lannolia/task/ITask;",
				"stopMonitoringForAllCampaigns()Lcom/lannolia/task/ITask;",
			}, Names (log));
			Assert.Equal ("flu-shots", log.Calls [5].Arguments.Single ());
		}

		[Fact]
		public void QueryVenuesAndPersona ()
		{
			using var log = JavaSide.Record ();
			Accelerator.GetNearbyMonitoredVenues (500);
			Accelerator.GetVenueInfo (new List<Long> { new Long (7), new Long (9) });
			_ = Accelerator.CurrentVenues;
			_ = Accelerator.VenueInfoAtLocation;
			_ = Accelerator.LastPersona;
			Accelerator.RefreshPersona ();
			Accelerator.RequestIPLocation ();

			Assert.Equal (500, Call (log, "getNearbyMonitoredVenues").Arguments.Single ());
			Assert.Equal (new List<object> { 7L, 9L }, Call (log, "getVenueInfo").Arguments.Single ());
			Assert.Equal (new [] { "getCurrentVenues", "getVenueInfoAtLocation", "getLastPersona", "refreshPersona", "requestIPLocation" },
				log.Calls.Skip (2).Select (c => c.Name));
		}

		[Fact]
		public void DecodeAVenueTransitionIntent ()
		{
			using var log = JavaSide.Record ();
			var intent = new Android.Content.Intent ();
			Assert.False (Accelerator.HasError (intent));
			Assert.Equal (0, Accelerator.GetErrorCode (intent));
			Assert.Equal (0, Accelerator.GetCampaignVenueTransition (intent));
			Assert.Null (Accelerator.GetTriggeringCampaignVenue (intent));

			Assert.Equal (new [] { "hasError(Landroid/content/Intent;)Z", "getErrorCode(Landroid/content/Intent;)I",
				"getCampaignVenueTransition(Landroid/content/Intent;)I", "getTriggeringCampaignVenue(Landroid/content/Intent;)Lcom/lannolia/context/CampaignVenue;" }, Names (log));
			Assert.All (log.Calls, c => Assert.Same (intent, c.Arguments.Single ()));
			Assert.Equal (1007, AcceleratorStatusCodes.ErrorApiKeyNotSet);
		}

		[Fact]
		public void TaskResultsReachTheirListeners ()
		{
			using var log = JavaSide.Record ();
			var task = Java.Lang.Object.GetObject<ITask> (JavaSide.NewObject ("com/lannolia/task/ITask"), JniHandleOwnership.TransferLocalRef);
			var listener = new Listener ();
			task.SetOnSuccessListener (listener);
			task.SetOnFailureListener (listener, null);
			task.SetOnCompleteListener (listener);
			Assert.False (task.IsComplete);
			Assert.Equal (0, task.StatusCode);
			Assert.Null (task.Result);

			JavaSide.Deliver (listener, "onSuccess", "(Ljava/lang/Object;)V", "3 venues");
			JavaSide.Deliver (listener, "onFailure", "(I)V", AcceleratorStatusCodes.ErrorServerUnavailable);
			JavaSide.Deliver (listener, "onComplete", "(ILjava/lang/Object;)V", 0, null);

			Assert.Equal (new [] { "success 3 venues", "failure 1001", "complete 0 null" }, listener.Heard);
			Assert.Equal (new [] { "setOnSuccessListener", "setOnFailureListener", "setOnCompleteListener", "isComplete", "getStatusCode", "getResult" },
				log.Calls.Select (c => c.Name));
			Assert.Equal (new object [] { listener, null }, Call (log, "setOnFailureListener").Arguments);
			Assert.Equal ("(Lcom/lannolia/task/OnFailureListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;", Call (log, "setOnFailureListener").Signature);
			Assert.All (log.Calls, c => Assert.Same (task, c.Instance));
			Assert.Equal (3, log.Callbacks.Count);
		}

		[Fact]
		public void HostTheAcceleratorService ()
		{
			using var log = JavaSide.Record ();
			var service = new Service ();
			var intent = new Android.Content.Intent ();
			JavaSide.Deliver (service, "onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", intent);
			AcceleratorService.A (service, "venue");
			AcceleratorService.B (service, "campaign");

			Assert.Same (intent, service.Bound);
			Assert.Equal ("new", log.Calls [0].Kind);
			Assert.Equal ("()V", log.Calls [0].Signature);
			Assert.Same (service, log.Calls [0].Instance);
			Assert.Equal (new object [] { service, "venue" }, Call (log, "a").Arguments);
			Assert.Equal ("(Landroid/content/Context;Ljava/lang/String;)V", Call (log, "b").Signature);
		}

		[Fact]
		public void CarryWpsLocationData ()
		{
			using var log = JavaSide.Record ();
			var address = new StreetAddress ();
			address.City = "Leeds";
			address.SetAddressLines (new [] { "1 Park Row", "Leeds" });
			var location = new WPSLocation (53.8, -1.55, 1700000000000L, 25, 4, 7, 1.5, 90.0, address, null);
			Assert.Equal (0, location.Speed);
			location.StreetAddress = address;
			new WPSAuthentication ("member", "velteno");

			Assert.Equal ("Leeds", Call (log, "setCity").Arguments.Single ());
			Assert.Equal (new object [] { "1 Park Row", "Leeds" }, Call (log, "setAddressLines").Arguments.Single ());
			var created = log.Calls.Single (c => c.Kind == "new" && c.Class == "com/dratefen/wps/WPSLocation");
			Assert.Equal (new object [] { 53.8, -1.55, 1700000000000L, 25, 4, 7, 1.5, 90.0, address, null }, created.Arguments);
			Assert.Equal ("getSpeed()D", Names (log) [4]);
			Assert.Same (address, Call (log, "setStreetAddress").Arguments.Single ());
			Assert.Equal (new object [] { "member", "velteno" }, log.Calls.Last ().Arguments);

			var tracked = new TrackedLocation ();
			JavaSide.Deliver (tracked, "setSpeed", "(D)V", 12.5);
			Assert.Equal (12.5, tracked.SpeedSet);
		}

		[Fact]
		public void ReceiveWpsCallbacks ()
		{
			using var log = JavaSide.Record ();
			var watcher = new Watcher ();
			var fence = new Fence ();
			var location = new TrackedLocation ();

			Assert.Same (WPSContinuation.WpsStop, JavaSide.Deliver (watcher, "handleGeoFence", "(Lcom/dratefen/wps/WPSGeoFence;Lcom/dratefen/wps/WPSLocation;)Lcom/dratefen/wps/WPSContinuation;", fence, location));
			Assert.Same (WPSContinuation.WpsContinue, JavaSide.Deliver (watcher, "tilingCallback", "(II)Lcom/dratefen/wps/WPSContinuation;", 3, 10));
			Assert.Equal (53.8, JavaSide.Deliver (fence, "getLatitude", "()D"));

			Assert.Equal (new object [] { fence, location, 3, 10 }, watcher.Heard);
			Assert.Equal (3, log.Callbacks.Count);
		}

		[Fact]
		public void ComputeCellIdsForAPoint ()
		{
			using var log = JavaSide.Record ();
			var id = new S2CellId (0x487604c000000000L);
			var point = new S2Point (0.6, 0.0, 0.8);
			S2CellId.FromPoint (point);
			S2CellId.FromToken ("487604c");
			id.Parent (10);
			id.ToToken ();
			var neighbours = new List<S2CellId> { id };
			id.GetAllNeighbors (12, neighbours);

			Assert.Equal (0x487604c000000000L, log.Calls [0].Arguments.Single ());
			Assert.Same (point, Call (log, "fromPoint").Arguments.Single ());
			Assert.Equal ("static", Call (log, "fromToken").Kind);
			Assert.Equal ("487604c", Call (log, "fromToken").Arguments.Single ());
			Assert.Equal ("(I)Lcom/google/common/geometry/S2CellId;", Call (log, "parent").Signature);
			Assert.Same (id, Call (log, "toToken").Instance);
			Assert.Equal (new object [] { 12, new List<object> { id } }, Call (log, "getAllNeighbors").Arguments);
		}

		[Fact]
		public void CellGeometryAndCovering ()
		{
			using var log = JavaSide.Record ();
			var cell = new S2Cell (new S2CellId (0x487604c000000000L));
			cell.ExactArea ();
			cell.GetVertex (2);
			var children = new S2Cell [4];
			cell.Subdivide (children);
			var coverer = new S2RegionCoverer ();
			coverer.SetMaxLevel (16);
			coverer.SetMaxCells (8);
			coverer.GetCovering (cell);
			coverer.GetInteriorCovering (cell, new List<S2CellId> ());

			Assert.Equal (2, Call (log, "getVertex").Arguments.Single ());
			Assert.Equal (new object [] { null, null, null, null }, Call (log, "subdivide").Arguments.Single ());
			Assert.Equal (new object [] { 16 }, Call (log, "setMaxLevel").Arguments);
			Assert.Same (cell, Call (log, "getCovering").Arguments.Single ());
			Assert.Equal ("(Lcom/google/common/geometry/S2Region;Ljava/util/ArrayList;)V", Call (log, "getInteriorCovering").Signature);
		}

		[Fact]
		public void CellUnionSetAlgebra ()
		{
			using var log = JavaSide.Record ();
			var a = new S2CellUnion ();
			var b = new S2CellUnion ();
			var id = new S2CellId (0x487604c000000000L);
			a.InitFromIds (new List<Long> { new Long (1), new Long (2) });
			b.InitFromCellIds (new List<S2CellId> { id });
			a.Normalize ();
			a.Contains (id);
			new S2CellUnion ().GetUnion (a, b);
			a.Expand (5);

			Assert.Equal (new List<object> { 1L, 2L }, Call (log, "initFromIds").Arguments.Single ());
			Assert.Equal (new List<object> { id }, Call (log, "initFromCellIds").Arguments.Single ());
			Assert.Equal (new object [] { a, b }, Call (log, "getUnion").Arguments);
			Assert.Equal ("(Lcom/google/common/geometry/S2CellId;)Z", Call (log, "contains").Signature);
			Assert.Equal (5, Call (log, "expand").Arguments.Single ());
		}

		[Fact]
		public void BuildShapes ()
		{
			using var log = JavaSide.Record ();
			var p = new S2Point (1, 0, 0);
			var q = new S2Point (0, 1, 0);
			var r = new S2Point (0, 0, 1);
			var loop = new S2Loop (new List<S2Point> { p, q, r });
			new S2Polygon (loop);
			new S2PolygonBuilder (S2PolygonBuilder.Options.UndirectedXor);
			var line = new S2Polyline (new List<S2Point> { p, q });
			line.Interpolate (0.5);
			line.ProjectToEdge (r, 1);
			S2Cap.FromAxisHeight (p, 0.1);

			Assert.Equal (new List<object> { p, q, r }, log.Calls.Single (c => c.Class.EndsWith ("S2Loop")).Arguments.Single ());
			Assert.Same (loop, log.Calls.Single (c => c.Class.EndsWith ("S2Polygon")).Arguments.Single ());
			Assert.Same (S2PolygonBuilder.Options.UndirectedXor, log.Calls.Single (c => c.Class.EndsWith ("S2PolygonBuilder")).Arguments.Single ());
			Assert.Equal (0.5, Call (log, "interpolate").Arguments.Single ());
			Assert.Equal (new object [] { r, 1 }, Call (log, "projectToEdge").Arguments);
			Assert.Equal (new object [] { p, 0.1 }, Call (log, "fromAxisHeight").Arguments);
		}

		[Fact]
		public void VectorMathAndProjections ()
		{
			using var log = JavaSide.Record ();
			var p = new S2Point (1, 2, 3);
			S2Point.Add (p, p);
			new R2Vector (new [] { 0.25, 0.75 });
			new S1Interval (0.1, 0.2).Contains (0.15);
			new MutableInteger (5).Increment ();

			Assert.Equal (new object [] { p, p }, Call (log, "add").Arguments);
			Assert.Equal (new [] { 0.25, 0.75 }, log.Calls.Single (c => c.Class.EndsWith ("R2Vector")).Arguments.Single ());
			Assert.Equal (0.15, log.Calls.Single (c => c.Signature == "(D)Z").Arguments.Single ());
			Assert.Equal ("increment()V", Names (log).Last ());
			Assert.Same (S2Projections.AvgArea, S2Projections.AvgArea);
			Assert.NotSame (S2Projections.AvgArea, S2Projections.MaxArea);
			Assert.Equal (0.0, S2Projections.MaxDiagAspect);
		}

		[Fact]
		public void NullHandlesAreNullObjectsAndNullArgumentsPassNull ()
		{
			using var log = JavaSide.Record ();
			Assert.Null (Accelerator.StartMonitoringForAllCampaigns ());
			Assert.Null (S2CellId.FromToken ("x"));
			new S2Polygon ((S2Loop) null);
			Accelerator.SetUserId (null);

			Assert.Null (log.Calls [2].Arguments.Single ());
			Assert.Null (log.Calls [3].Arguments.Single ());
		}

		[Fact]
		public void EnumConstantsAreStableDistinctPeers ()
		{
			Assert.Same (WPSContinuation.WpsContinue, WPSContinuation.WpsContinue);
			Assert.NotSame (WPSContinuation.WpsContinue, WPSContinuation.WpsStop);
			Assert.IsType<S2PolygonBuilder.Options> (S2PolygonBuilder.Options.DirectedUnion);
			Assert.NotSame (S2PolygonBuilder.Options.DirectedUnion, S2PolygonBuilder.Options.DirectedXor);
		}

		[Fact]
		public void ArraysCopyBackAfterTheCall ()
		{
			var id = new S2CellId (1);
			var neighbours = new [] { id, null, id, null };
			using var log = JavaSide.Record ();
			id.GetEdgeNeighbors (neighbours);

			Assert.Equal (new object [] { id, null, id, null }, Call (log, "getEdgeNeighbors").Arguments.Single ());
			Assert.Equal (new [] { id, null, id, null }, neighbours);
		}

		[Fact]
		public void JavaObjectsWithoutAManagedClassGoThroughTheirInvoker ()
		{
			using var log = JavaSide.Record ();
			var region = Java.Lang.Object.GetObject<IS2Region> (JavaSide.NewObject ("com/google/common/geometry/S2Region"), JniHandleOwnership.TransferLocalRef);
			var cell = new S2Cell (new S2CellId (1));
			Assert.False (region.MayIntersect (cell));
			Assert.Equal (new object [] { cell }, Call (log, "mayIntersect").Arguments);
			Assert.Same (region, Call (log, "mayIntersect").Instance);

			var notARegion = JavaSide.NewObject ("com/google/common/geometry/S2Point");
			Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<IS2Region> (notARegion, JniHandleOwnership.DoNotTransfer));
		}

		[Fact]
		public void QueueEntriesComparatorOrdersWithoutRecursing ()
		{
			var comparator = new S2RegionCoverer.QueueEntriesComparator ();
			var a = new S2RegionCoverer.QueueEntriesComparator ();
			var b = new S2RegionCoverer.QueueEntriesComparator ();
			Assert.Equal (0, comparator.Compare (a, a));
			Assert.Equal (-comparator.Compare (a, b), comparator.Compare (b, a));
			Assert.Equal (1, comparator.Compare (a, null));
		}
	}
}
