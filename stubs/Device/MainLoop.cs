// Stands in for the phone's main (UI) thread: one loop that runs what is posted to it, in order.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Handset
{
    /// <summary>
    /// The main thread's queue. Whoever pumps it (the text screen's loop, or a test) is the main thread;
    /// it is also the SynchronizationContext there, so an await on the main thread comes back to it.
    /// </summary>
    public class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<Work> queue = new BlockingCollection<Work>();
        int threadId;

        public MainLoop()
        {
            threadId = Environment.CurrentManagedThreadId;
        }

        /// <summary>Runs after every action the loop runs (the phone brings pages on and off the screen there).</summary>
        public event Action Ran;

        /// <summary>An exception an action threw, as Android would show in its log.</summary>
        public event Action<Exception> Failed;

        public bool IsMainThread => Environment.CurrentManagedThreadId == threadId;

        internal BlockingCollection<Work> Queue => queue;

        /// <summary>One piece of work for the main thread; a quiet one (an animation frame) does not count as the app being busy.</summary>
        internal class Work
        {
            public Action Action;
            public bool Quiet;
        }

        /// <summary>Makes the calling thread the main thread.</summary>
        public void Enter()
        {
            threadId = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
        }

        public void Post(Action action) => queue.Add(new Work { Action = action });

        /// <summary>Posts a frame of an animation.</summary>
        public void PostQuiet(Action action) => queue.Add(new Work { Action = action, Quiet = true });

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Post(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
                if (error != null)
                    throw error;
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs one queued action (and the animation frames before it), waiting up to timeout for one; false if none came.</summary>
        public bool RunOne(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                var left = end - DateTime.UtcNow;
                if (!queue.TryTake(out var work, left < TimeSpan.Zero ? TimeSpan.Zero : left))
                    return false;
                Execute(work);
                if (!work.Quiet)
                    return true;
            }
        }

        internal void Execute(Work work)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                work.Action();
            }
            catch (Exception e)
            {
                Failed?.Invoke(e);
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
            if (!work.Quiet)
                Ran?.Invoke();
        }

        /// <summary>Runs what is queued now and what that queues in turn, until the queue is empty.</summary>
        public int Pump()
        {
            var count = 0;
            while (RunOne(TimeSpan.Zero))
                count++;
            return count;
        }

        /// <summary>Pumps until nothing has been posted for quiet (work off the main thread, such as a web call, may post later).</summary>
        public void WaitIdle(TimeSpan quiet)
        {
            while (RunOne(quiet)) { }
        }

        /// <summary>Pumps until the task ends or timeout passes; true if it ended.</summary>
        public bool Wait(Task task, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (!task.IsCompleted)
            {
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    return false;
                RunOne(left < TimeSpan.FromMilliseconds(20) ? left : TimeSpan.FromMilliseconds(20));
            }
            Pump();
            return true;
        }

        /// <summary>Pumps until the condition holds or timeout passes; true if it held.</summary>
        public bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (!condition())
            {
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    return false;
                RunOne(left < TimeSpan.FromMilliseconds(20) ? left : TimeSpan.FromMilliseconds(20));
            }
            return true;
        }
    }
}
