using System;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// The two onUnregistered strings, kept as P0 and P1 in the order Java passed them.
	/// </summary>
	public class UnregisteredEventArgs : global::System.EventArgs {

		public UnregisteredEventArgs (string p0, string p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}

		string p1;
		public string P1 {
			get { return p1; }
		}
	}
}
