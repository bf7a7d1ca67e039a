/*
 * Exercises the Insurance tab: the benefit limits and dashboard totals built from the member's
 * plan and claims, the error path when plan data is missing or rejected, the insurance card, and
 * the claims list. Open runs an optional callback on the harness before logging in, so a seeded
 * claim, provider or changed plan field is already in the store when the tab first loads. SetPlan
 * edits the first entry of the logged-in member's userInsurance array, and StaffMails gathers the
 * error mails for that member from the outbox. A test can therefore check that a rejected request
 * shows a message on screen and also produces mail.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Velteno.ViewModels;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>The Insurance Dashboard tab.</summary>
	public class InsuranceTests
	{
		/// <summary>
		/// When row is null the test stays on the dashboard itself, not on a sub-page.
		/// </summary>
		static AppHarness Open (string row, System.Action<AppHarness> before = null)
		{
			var app = new AppHarness ();
			before?.Invoke (app);
			app.LogIn ();
			app.Do ("tap Insurance");
			if (row != null)
				app.Do ("tap " + row);
			return app;
		}

		static void SetPlan (AppHarness app, string field, string value)
		{
			lock (app.Store.Sync)
				app.Store.User (1001)["userInsurance"][0][field] = value;
		}

		static JObject[] StaffMails (AppHarness app)
		{
			// Only mails whose subject begins with the error prefix for member 1001 count, so
			// other outbox mail does not affect the totals.
			lock (app.Store.Sync)
				return app.Store.Where ("outbox", m => ((string) m["subject"]).StartsWith ("Insurance Error PT1001")).ToArray ();
		}

		[Fact]
		public void BenefitLimitsComeFromTheMembersPlanAndClaims ()
		{
			using var app = Open ("Benefit Limits");
			var screen = app.Screen;
			// Remaining visits are the limit minus the visits used: 20 − 2 = 18 for physical
			// therapy, and 12 − 0 = 12 for chiropractic.
			Assert.Contains ("Physical Therapy | Participating Network | 20 Visits | Calendar Year | 2 Visits | 18 Visits", screen);
			Assert.Contains ("Chiropractic | Participating Network | 12 Visits | Calendar Year | 0 Visits | 12 Visits", screen);
			// The view model stays the same instance across the tab and member switches below, so
			// its properties are read again after each tap.
			var vm = (BenefitLimitsViewModel) app.Current.BindingContext;
			var inNetwork = vm.NetworkData;
			Assert.Equal ((1500m, 299m), (inNetwork.IndividualDeductible.Total, inNetwork.IndividualDeductible.Applied));
			// The family deductible applied, 354, is this member's 299 plus the other member's 55
			// checked further down.
			Assert.Equal ((3000m, 354m), (inNetwork.FamilyDeductible.Total, inNetwork.FamilyDeductible.Applied));
			Assert.Equal ((5000m, 354m), (inNetwork.IndividualOOP.Total, inNetwork.IndividualOOP.Applied));
			Assert.StartsWith ("$25.00 ", vm.CoPayOne);
			Assert.StartsWith ("$250.00 ", vm.CoPayThree);

			// Switching network type replaces NetworkData on the same view model; out of network
			// has its own 3000 total and nothing applied yet.
			app.Do ("tap Out of Network");
			Assert.Equal ((3000m, 0m), (vm.NetworkData.IndividualDeductible.Total, vm.NetworkData.IndividualDeductible.Applied));
			// Dental has no data, so IsDataFound drops to false and the medical rows are hidden.
			var dental = app.Do ("tap Dental");
			Assert.False (vm.IsDataFound);
			Assert.Contains ("Coming soon...", dental);
			Assert.DoesNotContain ("Physical Therapy", dental);
			app.Do ("tap Medical");
			Assert.True (vm.IsDataFound && vm.NetworkState);

			app.Do ("tap Casey Avery");
			Assert.Contains ("Physical Therapy | Participating Network | 20 Visits | Calendar Year | 0 Visits | 20 Visits", app.Screen);
			Assert.Equal (55m, vm.NetworkData.IndividualDeductible.Applied);
			// A successful load sends no error mail.
			Assert.Empty (StaffMails (app));
		}

		[Fact]
		public void TheDashboardShowsWhatTheServerWorksOutFromThePlanAndClaims ()
		{
			// The seeded claim is out of network and applied to the deductible, with a total of
			// 500.00 and a payment of 100.00.
			using var app = Open (null, a =>
			{
				lock (a.Store.Sync)
					a.Store.Add ("claims", new JObject { ["memberId"] = "RMH100234501", ["payerId"] = "rmhp", ["service_date"] = "2026-05-05", ["in_network"] = false, ["applied_to_deductible"] = true,
						["total_claim_amount"] = new JObject { ["amount"] = "500.00" }, ["claim_payment_amount"] = new JObject { ["amount"] = "100.00" } });
			});
			var screen = app.Screen;
			Assert.Contains ("Individual deductible: Used $299.00, Limit $1500.00", screen);
			Assert.Contains ("Family out-of-pocket max: Used $409.00, Limit $10000.00", screen);
			Assert.Contains ("$50.00 Specialist", screen);
			screen = app.Do ("tap Out of Network");
			// 400 is the seeded claim's 500 total minus its 100 payment. It is the only
			// out-of-network claim, so the family figure is also 400.
			Assert.Contains ("Individual deductible: Used $400.00, Limit $3000.00", screen);
			Assert.Contains ("Family out-of-pocket max: Used $400.00, Limit $20000.00", screen);
			screen = app.Do ("tap Pharmacy");
			Assert.Contains ("Coming soon...", screen);
			Assert.DoesNotContain ("Individual deductible", screen);
			app.Do ("tap Medical");
			Assert.Contains ("Individual deductible: Used $55.00, Limit $1500.00", app.Do ("tap Casey Avery"));
		}

		[Fact]
		public void AFailedLoadAfterALoadedOneShowsTheError ()
		{
			using var app = Open ("Benefit Limits");
			// This member has no member ID. The failed load must replace the rows of the earlier
			// successful load and not leave them on screen.
			var screen = app.Do ("tap Sam Avery");
			Assert.Contains ("Your insurance member ID is missing", screen);
			Assert.Contains ("We could not load your benefit limits", screen);
			Assert.DoesNotContain ("Physical Therapy", screen);
		}

		[Fact]
		public void AMemberIdThePayerDoesNotKnowIsRejected ()
		{
			// The changed plan ID is one the payer does not know, so the payer's error codes
			// appear and Response stays null.
			using var app = Open (null, a => SetPlan (a, "insurancePlanId", "RMH999"));
			var screen = app.Do ("tap Benefit Limits");
			Assert.Contains ("invalid_member_id", screen);
			Assert.Contains ("please_correct_and_resubmit", screen);
			Assert.DoesNotContain ("Physical Therapy", screen);
			Assert.Null (((BenefitLimitsViewModel) app.Current.BindingContext).Response);
			// A rejected request produces two error mails for the member.
			Assert.Equal (2, StaffMails (app).Length);
		}

		[Fact]
		public void AnErrorAnswerIsShownAsItCame ()
		{
			// An unknown insurance company makes the request fail, and the error text is shown as
			// returned.
			using var app = Open (null, a => SetPlan (a, "insuranceCompanyId", "unknown"));
			var screen = app.Do ("tap Benefit Limits");
			Assert.Contains ("Unknown trading_partner_id", screen);
			Assert.DoesNotContain ("Physical Therapy", screen);
			Assert.Equal (2, StaffMails (app).Length);
		}

		[Fact]
		public void TheInsuranceCardIsShownRevealedAndShared ()
		{
			using var app = Open ("Insurance Card");
			Assert.Contains ("Member ID: RMH100234501", app.Screen);
			var screen = app.Do ("tap Casey Avery");
			Assert.Contains ("Member ID: RMH100234502", screen);
			Assert.Contains ("Plan: Rocky Mountain Health PPO Family", screen);
			Assert.Contains ("Portal password: ********", screen);
			// The password is masked until the eye control is tapped.
			Assert.Contains ("Portal password: Rmh-4417", app.Do ("tap eye normal"));
			Assert.Contains ("subject Casey Avery's Insurance Information", app.Do ("tap Share via email"));
			var sms = app.Do ("tap Share via SMS");
			Assert.Contains ("messaging app opened: Casey Avery's Insurance Information", sms);
			Assert.Contains ("Group ID: G-7781", sms);
			// Edit on the card leads to the profiles page.
			Assert.Contains ("== < ProfilesPage ==", app.Do ("tap Edit"));
		}

		[Fact]
		public void ClaimsAreListedForTheMembersPrimaryProvider ()
		{
			using var app = Open ("Benefit Limits");
			var screen = app.Do ("tap Claims");
			Assert.Contains ("Sep 02 | TRK012347 | Finalized/Payment | 140.00 USD", screen);
			Assert.Contains ("Mar 01 | TRK012345 | Finalized/Payment | 330.00 USD", screen);
			// Button numbers follow the row order on screen, so button #1 opens the first listed
			// claim.
			screen = app.Do ("tap button #1");
			Assert.Contains ("== < ClaimDetailPage ==", screen);
			Assert.Contains ("Claim TRK012347", screen);
			Assert.Contains ("Provider: MARIA LOPEZ", screen);
			app.Do ("back");
			screen = app.Do ("tap button #3");
			Assert.Contains ("Claim TRK012345", screen);
			Assert.Contains ("Total charge amount: 330.00 USD", screen);
			Assert.Contains ("Insurance ID: RMH100234501", screen);
			Assert.Contains ("Insurance group number: G-7781", screen);
			app.Do ("back");
			screen = app.Do ("tap Casey Avery");
			// Claims are fetched for the chosen member, so switching member replaces the list, and
			// switching back brings the first member's claims back.
			Assert.Contains ("Nov 10 | TRK012348 | Pending/In Process | 210.00 USD", screen);
			Assert.DoesNotContain ("TRK012345", screen);
			Assert.Contains ("Mar 01 | TRK012345", app.Do ("tap Jordan Avery"));
			Assert.Empty (app.Errors);
		}

		[Fact]
		public void WithoutAPrimaryProviderTheMemberIsSentToChooseOne ()
		{
			using var app = Open ("Benefit Limits");
			app.Do ("tap Claims");
			// This member has no primary provider, so no claim rows are shown and the user is
			// prompted to add one.
			var screen = app.Do ("tap Riley Avery");
			Assert.Contains ("Add a primary provider to see your claims", screen);
			Assert.DoesNotContain ("TRK0123", screen);
			app.Answer ("Add Primary Provider");
			Assert.Contains ("== < MyProvidersPage ==", app.Screen);
		}

		[Fact]
		public void AClaimSearchThePayerCannotAnswerTakesTheRejectPath ()
		{
			// The seeded primary provider for member 1003 lets the claim search go ahead, and the
			// test expects the payer's reject screen, not the missing-provider prompt.
			using var app = Open ("Benefit Limits", a =>
			{
				lock (a.Store.Sync)
					a.Store.Add ("providers", new JObject { ["userProfileId"] = 1003, ["firstName"] = "ANA", ["lastName"] = "REYES", ["npi"] = "1770534567", ["isInsuranceProvider"] = false, ["isPrimary"] = true });
			});
			app.Do ("tap Claims");
			var screen = app.Do ("tap Riley Avery");
			Assert.Contains ("Data Search Unsuccessful", screen);
			Assert.DoesNotContain ("Add a primary provider", screen);
		}
	}
}
