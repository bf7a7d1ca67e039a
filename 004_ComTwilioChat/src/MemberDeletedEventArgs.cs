/*
 * Event data holding one Member, set only by the constructor and read through Member.
 */
using System;

namespace Com.Twilio.Chat
{
	public class MemberDeletedEventArgs : EventArgs
	{
		Member member;
		public MemberDeletedEventArgs (Member member) : base ()
		{
			this.member = member;
		}
		public Member Member {
			get { return member;}
		}
	}	
}
