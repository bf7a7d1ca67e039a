/*
 * Event data holding one Member, set only by the constructor and read through Member.
 */
using System;

namespace Com.Twilio.Chat
{
	public class MemberAddedEventArgs : EventArgs
	{
		Member member;
		public MemberAddedEventArgs (Member member) : base ()
		{
			this.member = member;
		}
		public Member Member {
			get { return member;}
		}
	}	
}
