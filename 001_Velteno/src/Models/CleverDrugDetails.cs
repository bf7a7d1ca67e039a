/*
 * Models a drug details response as a tree. It holds a brand entry and a generic entry, each with
 * dose forms. Each form holds dispensable strengths, and each strength holds its quantities and
 * NDC entries. The Ndc level carries a nested Foo object with the full product record. No list has
 * an initializer, so each one is null until set, and code that walks the tree must check for null
 * at every level.
 */
using System.Collections.Generic;

namespace Velteno.Models
{
    public class DrugDetailsResponse
    {
        /// <summary>
        /// Both sides share the Brand shape, so the same code can walk either one.
        /// </summary>
        public Brand brand { get; set; }
        public Brand generic { get; set; }
    }

    public class Brand
    {
        public List<DoseForm> doseForms { get; set; }
        public string name { get; set; }
    }

    public class DoseForm
    {
        public string form { get; set; }
        public List<Dispensable> dispensables { get; set; }
    }

    public class Dispensable
    {
        public string strengthItem { get; set; }
        /// <summary>
        /// Both the raw quantity and the display quantity are strings, not numbers.
        /// </summary>
        public List<DispensedQuantity> dispensedQuantities { get; set; }
        public List<Ndc> ndcs { get; set; }
    }

    public class Ndc
    {
        public string ndc { get; set; }
        public bool isGeneric { get; set; }
        public string fullName { get; set; }
        public string name { get; set; }

        /// <summary>
        /// Full product record for this NDC. Unlike the outer levels, its property names are
        /// PascalCase.
        /// </summary>
        public Foo foo { get; set; }
    }

    public class DispensedQuantity
    {
        public string quantity { get; set; }
        public string displayQuantity { get; set; }
    }

    public class Foo
    {
        public string CanonicalURL { get; set; }
        public string DeaClassCode { get; set; }
        public string Description { get; set; }
        public double DisplayQuantity { get; set; }
        public string Dosage { get; set; }
        public string Form { get; set; }
        public string FullName { get; set; }
        public string GPI { get; set; }
        public bool Inactive { get; set; }
        public bool IsGeneric { get; set; }
        public string MarketingForm { get; set; }
        public string MarketingName { get; set; }
        public string MarketingSEOName { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTitle { get; set; }
        public string NDC { get; set; }
        public string Name { get; set; }
        public int NumScripts { get; set; }
        public int PackageQuantity { get; set; }
        public double PackageSize { get; set; }
        public string PackageSizeUOM { get; set; }
        public double PriceUsualAndCustomary { get; set; }
        public double Quantity { get; set; }
        public bool Repack { get; set; }
        public string RxNorm { get; set; }
        public string SEOName { get; set; }
        public bool SEONoIndex { get; set; }
        /// <summary>
        /// Strength is an int, while StrengthString keeps the text form.
        /// </summary>
        public int Strength { get; set; }
        public string StrengthString { get; set; }
        public string StrengthUnitOfMeasure { get; set; }
        public int TopPrescriptionSortOrder { get; set; }
        public string Treatment { get; set; }
        public string UnitDoseUnitUsePkgCode { get; set; }
    }
}
