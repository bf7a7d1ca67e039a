/*
 * Bindable model for one inbox message and the view state of its list cell. Assigning destinations
 * derives the read state, the unread conversation item and the delivered date from the internal
 * destination and its latest conversation item. MarkRead later consumes that unread item id to
 * flip the state. The expand and read flags drive computed layout properties such as line
 * breaking, attachment visibility and cell height, which their setters announce through
 * PropertyChanged. Destinations, MessageDelivery and the contact types are plain data shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Velteno.Models
{
    public class MessageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public List<Destinations> _destinations;
        private bool _expandCell;
        private bool _isRead;
        public int id { get; set; }
        public string title { get; set; }
        public string shortDescription { get; set; }
        public string description { get; set; }
        public string sender { get; set; }
        public int senderId { get; set; }
        public DateTime createdDate { get; set; }
        public DateTime localCreatedDate { get { return createdDate.ToLocalTime(); } }
        public bool hasAttachments { get; set; }
        public string senderType { get; set; }
        public object nextSendDate { get; set; }
        public object sendId { get; set; }
        public List<DocumentLink> d_AttachmentList{ get; set; }
        public DateTime? deliveredDate { get; set; }
        /// <summary>
        /// Falls back to the current time when no delivered date has been derived, so the list date
        /// then shows today.
        /// </summary>
        public DateTime localDeliveredDate { get { return this.deliveredDate != null ? this.deliveredDate.Value.ToLocalTime() : DateTime.Now; } }
        public int destinationId { get; set; }

        public List<Destinations> destinations
        {
            get
            {
                return _destinations;
            }
            set
            {
                _destinations = value;
                // Derived state is cleared first so nothing from a previously assigned list
                // survives; a null or empty list leaves isRead and deliveredDate untouched.
                lastConversationItem = null;
                lastUnreaditemId = -1;
                if (_destinations != null && _destinations.Count > 0)
                {
                    // The message is unread until the delivery data says otherwise; only the first
                    // destination typed Internal is consulted.
                    isRead = false;
                    var internalDestinationObj = _destinations.FirstOrDefault(x => x.destinationType == "Internal");
                    var messageDeliveryObj = internalDestinationObj?.messageDelivery;
                    if (internalDestinationObj != null && messageDeliveryObj != null)
                    {
                        // The nullable id is cast directly, so an internal destination without an
                        // id throws InvalidOperationException.
                        destinationId = (int)internalDestinationObj.id;
                        var listConv = messageDeliveryObj.conversation;
                        if(listConv != null && listConv.Count > 0)
                        {
                            // The newest item by createTime decides the state. For example, if it
                            // was posted at 10:05 by a poster type other than Member and is
                            // unread, the message stays unread, lastUnreaditemId takes that item's
                            // id and the delivered date becomes 10:05.
                            var conv = listConv.OrderByDescending(x => x.createTime).ToList()[0];
                            this.lastConversationItem = conv;
                            if(conv.posterType != "Member")
                            {
                                if(!conv.itemRead)
                                {
                                    isRead = conv.itemRead;
                                    lastUnreaditemId = conv.id;
                                    deliveredDate = lastConversationItem.createTime;
                                    return;
                                }
                            }
                        }
                        // Otherwise the date is the newest conversation item's time, else the
                        // delivery's deliveredTime, else createdDate, and the read state comes
                        // from the delivery's messageRead flag.
                        deliveredDate = lastConversationItem == null ? (messageDeliveryObj.deliveredTime != null ? messageDeliveryObj.deliveredTime : createdDate) : lastConversationItem.createTime;
                        isRead = messageDeliveryObj.messageRead;
                        return;
                    }
                    // When the internal destination or its delivery is missing, the message is
                    // dated by createdDate, which must already be set, and it stays unread.
                    deliveredDate = createdDate;
                }    
            }
        }

        /// <summary>
        /// Shows the latest conversation text when a conversation exists, so the preview follows
        /// the thread rather than the original body.
        /// </summary>
        public string MessageDescription {
            get {
                if(lastConversationItem != null){
                    return lastConversationItem.conversationText;
                }
                return this.description;
            }
        }
        public MessageConversationModel lastConversationItem { get; set; }

        public int lastUnreaditemId { get; set; } = -1;

        /// <summary>
        /// Requires the internal destination and the tracked item to still be present, since First
        /// throws otherwise. The item is taken out, marked read and appended to the end of the
        /// conversation list. The message date then moves to that item's time, and the date and
        /// preview bindings are refreshed. isRead is set to true even when no unread item was
        /// tracked.
        /// </summary>
        public void MarkRead()
        {
            if (lastUnreaditemId != -1)
            {
                var conList = destinations.First(x => x.destinationType == "Internal").messageDelivery.conversation;
                var item = conList.First(x => x.id == lastUnreaditemId);
                conList.Remove(item);
                item.itemRead = true;
                conList.Add(item);
                lastUnreaditemId = -1;
                deliveredDate = item.createTime;
                OnPropertyChanged("SmallDateString");
                OnPropertyChanged("MessageDescription");
            }
            isRead = true;
        }

        public string AttachmentName
        {
            get {
                if(d_AttachmentList != null && d_AttachmentList.Count > 0)
                {
                    return d_AttachmentList[0].key;
                }
                return "";                    
            }
        }

        /// <summary>
        /// True only for an expanded cell whose message has attachments and whose first attachment
        /// has a non-empty key.
        /// </summary>
        public bool ShowAttachment
        {
            get
            {
                return ExpandCell && hasAttachments && !string.IsNullOrEmpty(AttachmentName);
            }    
        }

        public string SmallDateString
        {
            get
            {
                return localDeliveredDate.ToString("MM/dd");
            }
        }

        /// <summary>
        /// Every property derived from the expand state is raised here, CellHeight included.
        /// </summary>
        public bool ExpandCell
        {
            get
            {
                return _expandCell;
            }
            set
            {
                _expandCell = value;
                OnPropertyChanged("ExpandCell");
                OnPropertyChanged("ExpandCellInvert");
                OnPropertyChanged("LineBreakMode");
                OnPropertyChanged("MaxLines");
                OnPropertyChanged("ReadNotExpand");
                OnPropertyChanged("ShowAttachment");
                OnPropertyChanged("AttachmentName");
                OnPropertyChanged("CellHeight");
            }
        }

        public bool ExpandCellInvert => !_expandCell;

        /// <summary>
        /// Expanded cells word-wrap with MaxLines 0; collapsed cells show one tail-truncated line.
        /// </summary>
        public LineBreakMode LineBreakMode => ExpandCell ? LineBreakMode.WordWrap : LineBreakMode.TailTruncation;

        public int MaxLines => ExpandCell ? 0 : 1;

        public bool isRead
        {
            get
            {
                return _isRead;
            }
            set
            {
                _isRead = value;
                OnPropertyChanged("isRead");
                OnPropertyChanged("isReadInvert");
                OnPropertyChanged("CellHeight");
                OnPropertyChanged("ReadNotExpand");
            }
        }

        public bool isReadInvert => !isRead;

        public bool ReadNotExpand
        {
            get
            {
                return isRead && !ExpandCell;
            }
        }

        public Color TitleColor
        {
            get
            {
                // Read messages get a black title; unread ones get the light blue accent.
                return isRead == true ? Color.Black : Utils.Colors.LightBlueColor;
            }
        }

        public double CellHeight
        {
            get
            {
                return ExpandCell ? 200 : 40;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class Destinations
    {
        public int? id { get; set; }
        public int? messageId { get; set; }
        public int? userId { get; set; }
        public string userType { get; set; }
        public string destinationType { get; set; }
        public int? deviceId { get; set; }
        public MessageDelivery messageDelivery { get; set; }
    }

    public class MessageDelivery
    {
        public int destinationId { get; set; }
        public DateTime? deliveredTime { get; set; }
        public bool messageRead { get; set; }
        public List<MessageConversationModel> conversation { get; set; }
    }

    public class PushMsgContactContent
    {
        public int id { get; set; }
        public int pushMsgId { get; set; }
        public int pushMsgContact { get; set; }
        public DateTime? sentDatestamp { get; set; }
        public bool readFlag { get; set; }
    }

    public class MessageContact
    {
        public int? id { get; set; }
        public int userProfileId { get; set; }
        public string userType { get; set; } = "Member";
        public string deviceId { get; set; }
        public string applicationId { get; set; }
        public bool isActive { get; set; }
    }
}
