/*
 * Describes a popup notification with its display window, flags for showing it on login or sign
 * up, its buttons and its subscription entries.
 */
using System;
using System.Collections.Generic;


namespace Velteno.Models
{
    /// <summary>
    /// Each button and each subscription entry carries a notificationId that points back to the id
    /// of its CurrentPopup.
    /// </summary>
    public class NotificationButton
    {
        public int id { set; get; }

        public int notificationId { set; get; }

        public int buttonId { set; get; }

        public string buttonText { set; get; }
    }

    public class NotificationSubscription
    {
        public int id { set; get; }

        public int notificationId { set; get; }

        public int subscriptionType { set; get; }
    }

    public class CurrentPopup
    {
        public int id { set; get; }
        public string title { set; get; }
        public string message { set; get; }
        public DateTime startDate { set; get; }
        public DateTime endDate { set; get; }
        public int notificationType { set; get; }
        public bool showOnLogin { set; get; }
        public bool showOnSignUp { set; get; }
        /// <summary>
        /// Both lists are null until set.
        /// </summary>
        public List<NotificationButton> notificationButtons { set; get; }
        public List<NotificationSubscription> notificationSubscriptions { set; get; }
    }
}
