using System;
using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/Predicate</java-name>
	[Register ("bralatia/webrtc/Predicate", "", "Bralatia.Webrtc.IPredicateInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IPredicate : IJavaObject {
		/// <java-name>test</java-name>
		[Register ("test", "(Ljava/lang/Object;)Z", "GetTest_Ljava_lang_Object_Handler:Bralatia.Webrtc.IPredicateInvoker, Twilio.Voice.Android")]
		bool Test (Java.Lang.Object p0);

	}

}
