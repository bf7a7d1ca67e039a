/*
 * Builds an Insurance from a dynamic payload by reading in-network and out-of-network limits and
 * applied amounts under its "summary" key. Each figure lands in a Pair, with the limit as Total
 * and the applied amount as Applied. Four Pairs fill a Network, covering family and individual
 * out-of-pocket and deductible. Each Network is stored in InNetwork or OutOfNetwork, and its
 * Process method then runs.
 */
using System;
using Velteno.Utils;

namespace Velteno.Models
{
    public partial class Insurance
    {
        public Insurance(dynamic data)
        {
            Network network;

            // In Network - Out of Pocket
            network = new Network();

            Pair inNetworkOOP = new Pair();
            // Every lookup follows the same path: summary, category, family or individual, network
            // side, then limit or applied, then amount. Convert.ToString turns the value into a
            // string before Utility.ToDecimal makes it a decimal, so numeric and string values go
            // through the same step.
            inNetworkOOP.Total = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["family"]["in_network"]["limit"]["amount"]));
            inNetworkOOP.Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["family"]["in_network"]["applied"]["amount"]));
            network.FamilyOOP = inNetworkOOP;

            network.IndividualOOP = new Pair()
            {
                Total = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["individual"]["in_network"]["limit"]["amount"])),
                Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["individual"]["in_network"]["applied"]["amount"]))
            };

            // In Network - Deductible
            Pair deductible = new Pair();
            deductible.Total = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["individual"]["in_network"]["limit"]["amount"]));
            deductible.Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["individual"]["in_network"]["applied"]["amount"]));
            network.IndividualDeductible = deductible;

            // Assigning a new Pair keeps the family deductible separate from the individual one
            // just stored in network.
            deductible = new Pair();
            deductible.Total = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["family"]["in_network"]["limit"]["amount"]));
            deductible.Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["family"]["in_network"]["applied"]["amount"]));

            network.FamilyDeductible = deductible;

            // Process runs only after all four Pairs are assigned, so it works on the complete
            // in-network figures.
            InNetwork = network;
            InNetwork.Process();

            // Out Network - Out of Pocket
            network = new Network();

            network.FamilyOOP = new Pair()
            {
                Total = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["family"]["out_of_network"]["limit"]["amount"])),
                Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["family"]["out_of_network"]["applied"]["amount"]))
            };

            network.IndividualOOP = new Pair()
            {
                Total = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["individual"]["out_of_network"]["limit"]["amount"])),
                Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["out_of_pocket"]["individual"]["out_of_network"]["applied"]["amount"]))
            };

            // Out Network - Deductiable
            network.IndividualDeductible = new Pair()
            {
                Total = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["individual"]["out_of_network"]["limit"]["amount"])),
                Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["individual"]["out_of_network"]["applied"]["amount"]))
            };

            network.FamilyDeductible = new Pair()
            {
                Total = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["family"]["out_of_network"]["limit"]["amount"])),
                Applied = Utility.ToDecimal(Convert.ToString(data["summary"]["deductible"]["family"]["out_of_network"]["applied"]["amount"]))
            };

            // This block mirrors the in-network one but reads the out_of_network branch, and
            // Process again runs last.
            OutOfNetwork = network;
            OutOfNetwork.Process();
        }
    }
}
