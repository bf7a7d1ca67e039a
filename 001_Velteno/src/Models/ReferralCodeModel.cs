/*
 * Plain data for a referral code: its source and key, a month count, a start date and who referred
 * it.
 */
using System;

namespace Velteno.Models
{
	public class ReferralCodeModel
	{
		public string source { get; set; }
		public string key { get; set; }
		public int months { get; set; }
		public DateTime start { get; set; }
		public string referredBy { get; set; }

		public ReferralCodeModel()
		{
		}
	}
}
