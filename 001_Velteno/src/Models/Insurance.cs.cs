/*
 * Works out how much of each out-of-pocket limit and deductible has been used, as a fraction.
 * Network holds four optional Pair amounts, and its Process fills in Percent on each Pair that is
 * present. Callers must call Process after setting Total and Applied, because Percent is not
 * recalculated by itself.
 */
using System;
using Newtonsoft.Json;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;
using Xfx;
namespace Velteno.Models
{
    public partial class Insurance
    {
    }

    public class Network
    {
        public Pair FamilyOOP { get; set; }
        public Pair IndividualOOP { get; set; }
        public Pair FamilyDeductible { get; set; }
        public Pair IndividualDeductible { get; set; }

        public void Process()
        {
            if (FamilyOOP != null)
                FamilyOOP.Process();
            if (IndividualOOP != null)
                IndividualOOP.Process();
            if (FamilyDeductible != null)
                FamilyDeductible.Process();
            if (IndividualDeductible != null)
                IndividualDeductible.Process();

        }
    }

    public class Pair
    {
        public decimal Total { get; set; }

        public decimal Applied { get; set; }

        public double Percent { get; set; }

        public void Process()
        {
            // A zero total counts as fully met (1), which also avoids dividing by zero.
            if (Total == 0)
            {
                Percent = 1;
                return;
            }

            if (Applied == 0)
            {
                Percent = 0;
                return;
            }
            else
                Percent = Convert.ToDouble(Applied / Total);
        }
    }

}
