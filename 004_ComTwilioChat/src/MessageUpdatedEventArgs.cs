/*
 * Event data holding a Message and its Message.UpdateReason, both set only by the constructor and
 * read-only afterwards.
 */
using System;

namespace Com.Twilio.Chat
{
	public class MessageUpdatedEventArgs : EventArgs
	{
		Message message;
		Message.UpdateReason reason;
		public MessageUpdatedEventArgs (Message message, Message.UpdateReason reason) : base ()
		{
			this.message = message;
			this.reason = reason;
		}
		public Message Message {
			get { return message;}
		}
		public Message.UpdateReason Reason {
			get { return reason;}
		}
	}	
}
