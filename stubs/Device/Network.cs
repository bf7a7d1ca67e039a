// Stands in for the phone's view of its network activity: the web requests the app has under way (System.Net.Http's diagnostic events).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Handset
{
    public class Network : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        readonly Dictionary<object, DateTime> open = new Dictionary<object, DateTime>();
        IDisposable subscription;

        /// <summary>A request longer than this (a long poll, a stream) no longer counts as the app being busy.</summary>
        public TimeSpan Patience { get; set; } = TimeSpan.FromSeconds(20);

        public void Watch()
        {
            subscription ??= DiagnosticListener.AllListeners.Subscribe(this);
        }

        /// <summary>Whether a web request the app sent is still waiting for its answer.</summary>
        public bool Busy
        {
            get
            {
                lock (open)
                    return open.Values.Any(started => DateTime.UtcNow - started < Patience);
            }
        }

        void IObserver<DiagnosticListener>.OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this);
        }

        void IObserver<KeyValuePair<string, object>>.OnNext(KeyValuePair<string, object> value)
        {
            var request = value.Value?.GetType().GetProperty("Request")?.GetValue(value.Value);
            if (request == null)
                return;
            lock (open)
            {
                if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                    open[request] = DateTime.UtcNow;
                else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                    open.Remove(request);
            }
        }

        void IObserver<DiagnosticListener>.OnCompleted() { }
        void IObserver<DiagnosticListener>.OnError(Exception error) { }
        void IObserver<KeyValuePair<string, object>>.OnCompleted() { }
        void IObserver<KeyValuePair<string, object>>.OnError(Exception error) { }
    }
}
