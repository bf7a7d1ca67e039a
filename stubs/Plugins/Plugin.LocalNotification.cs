// Stands in for the Plugin.LocalNotification package (NotificationCenter.Current, requests and taps).
using System;
using System.Collections.Generic;

namespace Plugin.LocalNotification
{
    public enum NotificationPriority
    {
        Default,
        High
    }

    public class AndroidOptions
    {
        public NotificationPriority Priority { get; set; }
        public string IconName { get; set; }
        public string ChannelId { get; set; }
    }

    public class NotificationRequest
    {
        public int NotificationId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ReturningData { get; set; }
        public DateTime? NotifyTime { get; set; }
        public AndroidOptions Android { get; set; } = new AndroidOptions();
    }

    public class NotificationTappedEventArgs : EventArgs
    {
        public string Data { get; set; }
    }

    public delegate void NotificationTappedEventHandler(NotificationTappedEventArgs e);

    public interface INotificationService
    {
        event NotificationTappedEventHandler NotificationTapped;
        void Show(NotificationRequest notificationRequest);
        void OnNotificationTapped(NotificationTappedEventArgs e);
    }

    public static class NotificationCenter
    {
        public static INotificationService Current { get; set; } = new NotificationServiceImpl();
    }

    /// <summary>
    /// Keeps the notifications shown; a tap on one hands its data to the app.
    /// </summary>
    public class NotificationServiceImpl : INotificationService
    {
        public event NotificationTappedEventHandler NotificationTapped;

        public List<NotificationRequest> Shown { get; } = new List<NotificationRequest>();

        /// <summary>
        /// Nothing is posted or scheduled, and NotifyTime is not acted on. The request is only
        /// added to Shown, and a tap happens only when OnNotificationTapped is called.
        /// </summary>
        public void Show(NotificationRequest notificationRequest)
        {
            lock (Shown)
                Shown.Add(notificationRequest);
        }

        public void OnNotificationTapped(NotificationTappedEventArgs e) => NotificationTapped?.Invoke(e);
    }
}
