/*
 * Carries a CancelledCallInvite and a CallException to event handlers; both are fixed at
 * construction and read through P0 and P1.
 */
using System;

namespace Com.Twilio.Voice
{
	public class CancelledCallInviteEventArgs : EventArgs {
		private CancelledCallInvite p0;
		private CallException p1;
		public CancelledCallInviteEventArgs(CancelledCallInvite p0, CallException p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
		public CancelledCallInvite P0 {
			get { return p0; }
		}
		public CallException P1 {
			get { return p1; }
		}
	}
}
