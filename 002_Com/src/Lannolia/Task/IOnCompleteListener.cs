/*
 * Binds the generic Java listener com/lannolia/task/OnCompleteListener. Its type parameter T has
 * no C# counterpart, so OnComplete gets the outcome as a plain Java.Lang.Object next to an int.
 */
using System;
using Com.Lannolia.Task;

namespace Com.Lannolia.Task
{
    [Android.Runtime.Register("com/lannolia/task/OnCompleteListener", "", "Com.Lannolia.Task.IOnCompleteListenerInvoker")]
    [Java.Interop.JavaTypeParameters(new string[] { "T" })]
    public interface IOnCompleteListener : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
    {
        [Android.Runtime.Register("onComplete", "(ILjava/lang/Object;)V", "GetOnComplete_ILjava_lang_Object_Handler:Com.Lannolia.Task.IOnCompleteListenerInvoker, Lannolia.Android")]
        void OnComplete(int p0, Java.Lang.Object p1);
    }
}
