/*
 * Carries a CallInvite to event handlers; it is set at construction and read through P0.
 */
using System;

namespace Com.Twilio.Voice
{
	public class CallInviteEventArgs : EventArgs {
		private CallInvite p0;
		public CallInviteEventArgs(CallInvite p0) {
			this.p0 = p0;
		}
		public CallInvite P0 {
			get { return p0; }
		}
	}
}
