/*
 * Turns an eligibility response into two Network summaries, one for in-network and one for
 * out-of-network benefits, each holding family and individual out-of-pocket and deductible pairs
 * of total and applied amounts. The response constructor builds the in-network summary first, then
 * the out-of-network one, and calls Process on each only after all four of its pairs are set.
 * IsValidData decides which benefit blocks are filled in, so any pair may stay null while the
 * others are filled.
 */
using Velteno.Models.PokitDok;
using Velteno.Utils;

namespace Velteno.Models
{
    public partial class Insurance
    {
        /// <summary>
        /// Filled from the in_network blocks of the response summary, and null when the instance
        /// was built from a null response or with the parameterless constructor.
        /// </summary>
        public Network InNetwork { get; set; }
        public Network OutOfNetwork { get; set; }

        /// <summary>
        /// Leaves both networks at their default null, which matches what a null response gives.
        /// </summary>
        public Insurance()
        {
        }

        public Insurance(EligibilityData response)
        {
            // A null response yields an Insurance with both networks null instead of throwing, so
            // callers have to check the networks for null before using them.
            if (response == null)
            {
                InNetwork = null;
                OutOfNetwork = null;
                return;
            }

            // A pair is built only when its family or individual section exists and its in_network
            // block passes IsValidData. Otherwise it is null. For example, a family section whose
            // in_network limit has no amount leaves FamilyOOP null, while IndividualOOP can still
            // be filled.
            Network network = new Network
            {
                FamilyOOP = response.data.summary.out_of_pocket.family != null && IsValidData(response.data.summary.out_of_pocket.family.in_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.out_of_pocket.family.in_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.out_of_pocket.family.in_network.applied.amount)
                }
                : null,
                IndividualOOP = response.data.summary.out_of_pocket.individual != null && IsValidData(response.data.summary.out_of_pocket.individual.in_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.out_of_pocket.individual.in_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.out_of_pocket.individual.in_network.applied.amount)
                }
                : null,
                IndividualDeductible = response.data.summary.deductible.individual != null && IsValidData(response.data.summary.deductible.individual.in_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.deductible.individual.in_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.deductible.individual.in_network.applied.amount)
                }
                : null,
                FamilyDeductible = response.data.summary.deductible.family != null && IsValidData(response.data.summary.deductible.family.in_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.deductible.family.in_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.deductible.family.in_network.applied.amount)
                }
                : null
            };
            // Process runs on the network only after all four pairs have been assigned, so it sees
            // the final mix of filled and null pairs.
            InNetwork = network;
            InNetwork.Process();

            // The same local variable is reused for a fresh Network. This block mirrors the
            // in-network one but reads each section's out_of_network block, so the two summaries
            // are filtered independently.
            network = new Network
            {
                FamilyOOP = response.data.summary.out_of_pocket.family != null && IsValidData(response.data.summary.out_of_pocket.family.out_of_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.out_of_pocket.family.out_of_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.out_of_pocket.family.out_of_network.applied.amount)
                }
                : null,
                IndividualOOP = response.data.summary.out_of_pocket.individual != null && IsValidData(response.data.summary.out_of_pocket.individual.out_of_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.out_of_pocket.individual.out_of_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.out_of_pocket.individual.out_of_network.applied.amount)
                }
                : null,
                IndividualDeductible = response.data.summary.deductible.individual != null && IsValidData(response.data.summary.deductible.individual.out_of_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.deductible.individual.out_of_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.deductible.individual.out_of_network.applied.amount)
                }
                : null,
                FamilyDeductible = response.data.summary.deductible.family != null && IsValidData(response.data.summary.deductible.family.out_of_network)
                ? new Pair
                {
                    Total = Utility.ToDecimal(response.data.summary.deductible.family.out_of_network.limit.amount),
                    Applied = Utility.ToDecimal(response.data.summary.deductible.family.out_of_network.applied.amount)
                }
                : null
            };
            OutOfNetwork = network;
            // Process is called on the out-of-network summary in the same way, and only after it
            // has been assigned to OutOfNetwork.
            OutOfNetwork.Process();
        }

        /// <summary>
        /// A block counts as usable only when its limit amount and its applied section are
        /// present.
        /// </summary>
        private bool IsValidData(PokitDok.Network network)
        {
			// All four checks must pass. A block that has a limit amount but no applied section
			// returns false, so the matching pair stays null rather than being built from partial
			// data.
			if (network == null || network.limit == null || network.limit.amount == null || network.applied == null)
			{
				return false;
			}
            return true;
        }
    }
}
