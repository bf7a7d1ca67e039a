/*
 * Binds the generic Java listener com/lannolia/task/OnSuccessListener. Its T type parameter has no
 * C# counterpart, so OnSuccess receives the value as a plain Java.Lang.Object.
 */
using System;
using Com.Lannolia.Task;

namespace Com.Lannolia.Task
{
    [Android.Runtime.Register("com/lannolia/task/OnSuccessListener", "", "Com.Lannolia.Task.IOnSuccessListenerInvoker")]
    [Java.Interop.JavaTypeParameters(new string[] { "T" })]
    public interface IOnSuccessListener : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
    {
        [Android.Runtime.Register("onSuccess", "(Ljava/lang/Object;)V", "GetOnSuccess_Ljava_lang_Object_Handler:Com.Lannolia.Task.IOnSuccessListenerInvoker, Lannolia.Android")]
        void OnSuccess(Java.Lang.Object p0);
    }
}
