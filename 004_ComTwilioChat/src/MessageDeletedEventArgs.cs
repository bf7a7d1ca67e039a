/*
 * Event data holding one Message, set only by the constructor and read through Message.
 */
using System;

namespace Com.Twilio.Chat
{
	public class MessageDeletedEventArgs : EventArgs
	{
		Message message;
		public MessageDeletedEventArgs (Message message) : base ()
		{
			this.message = message;
		}
		public Message Message {
			get { return message;}
		}
	}	
}
