/*
 * Event data holding a Member and its Member.UpdateReason, both set only by the constructor and
 * read-only afterwards.
 */
using System;

namespace Com.Twilio.Chat
{
	public class MemberUpdatedEventArgs : EventArgs
	{
		Member member;
		Member.UpdateReason reason;
		public MemberUpdatedEventArgs (Member member, Member.UpdateReason reason) : base ()
		{
			this.member = member;
			this.reason = reason;
		}
		public Member Member {
			get { return member;}
		}
		public Member.UpdateReason Reason {
			get { return reason;}
		}
	}	
}
