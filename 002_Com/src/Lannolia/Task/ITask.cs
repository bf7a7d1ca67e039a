/*
 * Binds a Java task type that exposes completion state, a status code and a result, and that
 * accepts success, failure and completion listeners. Each listener setter has a plain overload and
 * one that also takes an Android Looper, which is passed to Java alongside the listener. The
 * setters return ITask, so registrations can be chained in one expression. The Java T parameter
 * has no C# counterpart, so results and listener values cross as Java.Lang.Object.
 */
using Android.OS;
using System;
using Com.Lannolia.Task;

namespace Com.Lannolia.Task
{
    /// <summary>
    /// Binds the Java interface com/lannolia/task/ITask; calls from managed code go through
    /// ITaskInvoker, named in the third Register argument, so renaming that type breaks the
    /// binding.
    /// </summary>
    [Android.Runtime.Register("com/lannolia/task/ITask", "", "Com.Lannolia.Task.ITaskInvoker")]
    [Java.Interop.JavaTypeParameters(new string[] { "T" })]
    public interface ITask : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
    {
        // Both overloads register the same Java name, setOnSuccessListener, and differ only in
        // their JNI signature strings. Those strings must match the Java methods exactly, or the
        // wrong overload or none gets bound.
        [Android.Runtime.Register("setOnSuccessListener", "(Lcom/lannolia/task/OnSuccessListener;)Lcom/lannolia/task/ITask;", "GetSetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Handler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
        ITask SetOnSuccessListener(IOnSuccessListener p0);

        [Android.Runtime.Register("setOnSuccessListener", "(Lcom/lannolia/task/OnSuccessListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;", "GetSetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_Handler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
        ITask SetOnSuccessListener(IOnSuccessListener p0, Looper p1);

        [Android.Runtime.Register("setOnFailureListener", "(Lcom/lannolia/task/OnFailureListener;)Lcom/lannolia/task/ITask;", "GetSetOnFailureListener_Lcom_lannolia_task_OnFailureListener_Handler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
        ITask SetOnFailureListener(IOnFailureListener p0);

        [Android.Runtime.Register("setOnFailureListener", "(Lcom/lannolia/task/OnFailureListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;", "GetSetOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_Handler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
        ITask SetOnFailureListener(IOnFailureListener p0, Looper p1);

        [Android.Runtime.Register("setOnCompleteListener", "(Lcom/lannolia/task/OnCompleteListener;)Lcom/lannolia/task/ITask;", "GetSetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Handler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
        ITask SetOnCompleteListener(IOnCompleteListener p0);

        [Android.Runtime.Register("setOnCompleteListener", "(Lcom/lannolia/task/OnCompleteListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;", "GetSetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_Handler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
        ITask SetOnCompleteListener(IOnCompleteListener p0, Looper p1);

        // Read-only: the only thing registered is a getter that calls isComplete with signature
        // ()Z.
        bool IsComplete
        {
            [Android.Runtime.Register("isComplete", "()Z", "GetIsCompleteHandler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
            get;
        }

        // Maps to the Java getter getStatusCode with signature ()I.
        int StatusCode
        {
            [Android.Runtime.Register("getStatusCode", "()I", "GetGetStatusCodeHandler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
            get;
        }

        // Comes back untyped as Java.Lang.Object because T is not carried into C#. It maps to
        // getResult, ()Ljava/lang/Object;.
        Java.Lang.Object Result
        {
            [Android.Runtime.Register("getResult", "()Ljava/lang/Object;", "GetGetResultHandler:Com.Lannolia.Task.ITaskInvoker, Lannolia.Android")]
            get;
        }
    }
}
