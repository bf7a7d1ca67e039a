/*
 * Binds the Java listener com/lannolia/task/OnFailureListener, whose onFailure, (I)V, receives
 * only an int and returns nothing. Unlike its success and completion counterparts, it has no type
 * parameter.
 */
using System;
using Com.Lannolia.Task;

namespace Com.Lannolia.Task
{
    [Android.Runtime.Register("com/lannolia/task/OnFailureListener", "", "Com.Lannolia.Task.IOnFailureListenerInvoker")]
    public interface IOnFailureListener : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
    {
        [Android.Runtime.Register("onFailure", "(I)V", "GetOnFailure_IHandler:Com.Lannolia.Task.IOnFailureListenerInvoker, Lannolia.Android")]
        void OnFailure(int p0);
    }
}
