/*
 * Adds display strings to a member note: the local creation date in "MMM dd, yyyy" form, a
 * localized Yes or No for the shared flag, and an attachment label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Velteno.Utils;
using Velteno.Resx;

namespace Velteno.Models
{
    public class MemberNoteModel : BaseMemberNoteModel
    {
		public List<DocumentLink> d_AttachmentList { get; set; }

		public string DateStr
		{
			get
			{
				return localCreatedDate.ToString("MMM dd, yyyy");
			}
		}

		public string ShareWithAmazeStr
		{
			get
			{
				return shared ? AppResources.Yes : AppResources.No;
			}
		}
        
 
		public string AttachmentName
		{
			get
			{
				// A missing or empty list gives an empty string. Exactly one attachment gives that
				// document's key, and two or more give a localized multiple-attachments label.
				if (d_AttachmentList == null || d_AttachmentList.Count <= 0)
					return "";
				else if (d_AttachmentList.Count <= 1)
					return d_AttachmentList[0].key;
				else
					return AppResources.MutlipleAttachments;
			}
		}
    }
}
