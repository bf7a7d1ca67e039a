/*
 * Extends a conversation entry with read and expanded state, plus many read-only properties that a
 * list cell binds to. Most display values are derived from ExpandCell and isRead, so the setters
 * of those two properties raise change notifications for each dependent name, letting bound views
 * re-read them. Properties marked JsonIgnore exist only for the view and are not serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;

namespace Velteno.Models
{
	public class MessageConversationModel : BaseMessageConversationModel
    {
        public int id { get; set; }

        public Boolean itemRead { get; set; }

        public int sequence { get; set; }

		public Boolean hasAttachments { get; set; }

        public List<DocumentLink> d_AttachmentList { get; set; }

		public DateTime? createTime { get; set; }

		public DateTime localCreateTime
		{
			get
			{
				// When the create time is missing, the current local time is used instead, so the
				// date strings still render.
				if (createTime == null)
					return DateTime.Now;
				else
					return ((DateTime)createTime).ToLocalTime();
			}
		}

		[JsonIgnore]
		public string AttachmentName
		{
			get
			{
				// Unlike the note model, this shows only the first key even when there are several
				// attachments.
				if (d_AttachmentList == null || d_AttachmentList.Count <= 0)
					return "";
				else
					return d_AttachmentList[0].key;
			}
		}

		[JsonIgnore]
		public Boolean ShowAttachment
		{
			get
			{
				return ExpandCell && hasAttachments && !string.IsNullOrEmpty(AttachmentName);
			}
		}

		[JsonIgnore]
		public string SmallDateString
		{
			get
			{
				return localCreateTime.ToString("MM/dd");
			}
		}

        [JsonIgnore]
        public string TitleString
        {
            get
            {
				// Only the exact, case-sensitive value "Member" is treated as the current user.
				// Any other poster type, including null, shows the staff label.
				if (posterType == "Member")
					return AppResources.You;
				else
					return AppResources.AmazeStaff;
            }
        }

		[JsonIgnore]
		public Boolean IsPosterTypeMember
		{
			get
			{
				if (posterType == "Member")
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Cells start expanded.
		/// </summary>
		Boolean _expandCell = true;

		[JsonIgnore]
		public Boolean ExpandCell
		{
			get
			{
				return _expandCell;
			}
			set
			{
				_expandCell = value;
				// This notifies each property whose value reads ExpandCell, plus AttachmentName. A
				// new dependent property needs its own call here.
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

		[JsonIgnore]
		public Boolean ExpandCellInvert
		{
			get
			{
				return !_expandCell;
			}
		}

		[JsonIgnore]
		public LineBreakMode LineBreakMode
		{
			get
			{
				if (ExpandCell)
					return LineBreakMode.WordWrap;
				else
					return LineBreakMode.TailTruncation;
			}
		}

		[JsonIgnore]
		public int MaxLines
		{
			get
			{
				if (ExpandCell)
					return 0;
				else
					return 1;
			}
		}

		Boolean _isRead;

		[JsonIgnore]
		public Boolean isRead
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

		[JsonIgnore]
		public Boolean isReadInvert
		{
			get
			{
				return !isRead;
			}
		}

		[JsonIgnore]
		public Boolean ReadNotExpand
		{
			get
			{
				return isRead && !ExpandCell;
			}
		}

        [JsonIgnore]
		public Color TitleColor
        {
			get
            {
				// Unread messages use the light blue title colour until isRead becomes true.
				if (isRead)
					return Color.Black;
				else
					return Colors.LightBlueColor;
            }
        }

        [JsonIgnore]
        public Double CellHeight
        {
            get
            {
                // The heights are fixed: 200 when expanded and 40 when collapsed, whatever the
                // length of the text.
                return ExpandCell ? 200 : 40;
            }
        }

    }
}
