/*
 * A chat message with its body, sender, time, id and delivery status. It computes its display
 * properties from two inputs: the status code, and whether the sender equals
 * DataHolder.Instance.LoginEmail. Each computed property compares the sender again on every read,
 * so a change to LoginEmail changes how existing messages look. All constructors go through
 * SetValues, which defaults id to -1 and status to 0.
 */
using System;
using Xamarin.Forms;
using Velteno.ViewModels;
using Velteno.Utils;

namespace Velteno.Models
{
    public class TwilioMessage
    {
        int _status;
        public string body { get; set; }
        public string sender { get; set; }
        public DateTime time { get; set; }
        public long id { get; set; }
        public int status
        {
			//status 0:SENT, 1:DELEVERED, 2:FAILED
            get
            {
                return this._status;
            }

            set
            {
                _status = value;
            }
        }
        public string StatusImage
        {
            get
            {
                // Status codes outside 0 to 2 give an empty image name.
                switch (this.status)
                {
                    case 0:
                        return "ic_progress.png";
                    case 1:
                        return "ic_delivered.png";
                    case 2:
                        return "ic_failed.png";
                    default:
                        return "";
                }
            }
        }
        public string ProfileIcon
        {
            get
            {
                return IsSender ? "ic_profile_blue.png" : "ic_profile_light.png";
            }
        }
        
        public TwilioMessage()
        {
            // Starts with empty body and sender, the current local time, id -1 and status 0, which
            // StatusImage shows as the progress icon.
            SetValues("", "", DateTime.Now, -1,0);
        }

        public TwilioMessage(string body, string sender, DateTime time)
        {
            SetValues(body, sender, time, -1,0);
        }

        public TwilioMessage(string body, string sender, DateTime time, long Id)
        {
            SetValues(body, sender, time, Id,0);
        }

        public TwilioMessage(string body, string sender, DateTime time, long Id, int status)
        {
            SetValues(body, sender, time, Id, status);
        }

        private void SetValues(string Body, string Sender, DateTime Time, long Id, int Status)
        {
            body = Body;
            sender = Sender;
            time = Time;
            this.id = Id;
            this.status = Status;
        }
        public Rectangle Bounds
        {
            get
            {
                // An ordinal, case-sensitive string match. A sender differing only in letter case
                // counts as another user.
                if (this.sender == DataHolder.Instance.LoginEmail)
                    return new Rectangle(1, 0, -1, -1);
                else
                    return new Rectangle(0, 0, -1, -1);
            }
        }
        public Rectangle StatusBounds
        {
            get
            {
                if (this.sender == DataHolder.Instance.LoginEmail)
                    return new Rectangle(1, 1, -1, -1);
                else
                    return new Rectangle(0, 0, -1, -1);
            }
        }
        public bool IsSender
        {
            get
            {
                return this.sender == DataHolder.Instance.LoginEmail ? true : false;
            }
        }
        /// <summary>
        /// Own messages use the grey colour here, while other users' messages use dark blue.
        /// </summary>
        public Xamarin.Forms.Color TColor
        {
            get
            {
                return this.sender == DataHolder.Instance.LoginEmail ? Colors.ChatGreyBgColor : Colors.DarkBlueColor;
            }
        }

        public Xamarin.Forms.Color BodyTextColor
        {
            get
            {
                return this.sender == DataHolder.Instance.LoginEmail ? Color.White : Colors.TextColor;
            }
        }
        public Xamarin.Forms.Color DateColor
        {
            get
            {
                return this.sender == DataHolder.Instance.LoginEmail ? Colors.ChatGreyBgColor : Colors.TextColor;
            }
        }
        public Xamarin.Forms.Color BGColor
        {
            get
            {
                // Own messages sit on the blue bubble with white body text, and others on the grey
                // bubble with TextColor text.
                return this.sender == DataHolder.Instance.LoginEmail ? Colors.ChatBlueBgColor : Colors.ChatGreyBgColor;
            }
        }
    }
}
