using System.Collections.Generic;
using Android.Runtime;

namespace Com.Twilio.Voice
{
	/// <java-name>com/twilio/voice/StatsListener</java-name>
	[Register ("com/twilio/voice/StatsListener", "", "Com.Twilio.Voice.IStatsListenerInvoker")]
	public interface IStatsListener : IJavaObject {
		/// <java-name>onStats</java-name>
		[Register ("onStats", "(Ljava/util/List;)V", "GetOnStats_Ljava_util_List_Handler:Com.Twilio.Voice.IStatsListenerInvoker, Twilio.Voice.Android")]
		void OnStats (IList<StatsReport> p0);

	}

}
