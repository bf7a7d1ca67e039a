/*
 * Managed peer for the Java CampaignVenue class with no members beyond those every Java object
 * wrapper has, so all of its state lives on the Java side behind the handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lannolia.Context
{
	/// <summary>
	/// The campaign venue whose geofence triggered a transition Intent.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/context/CampaignVenue", DoNotGenerateAcw=true)]
	public sealed class CampaignVenue : global::Java.Lang.Object {
		/// <summary>
		/// A single instance serves all wrappers and tells the runtime which Java class and which
		/// managed type belong together.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/context/CampaignVenue", typeof (CampaignVenue));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// This property reports the registered Java class, not the runtime class of the
			// instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The class is sealed and the constructor is internal, so only this assembly creates these
		/// wrappers, from existing Java references.
		/// </summary>
		internal CampaignVenue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
