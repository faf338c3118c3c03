/*
 * Models sales tax as a tree: a TaxSalesH code holds TaxSalesD rows, and each row pairs a Tax_Code
 * with a TaxLocation_CODE and carries lists of Tax and TaxLocation entities. A Tax holds its
 * TaxSheet brackets and a TaxLocation holds its aliases. Every list starts empty on a new object.
 * Rates, brackets and amounts are kept as text.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_TaxSalesH: a sales tax code.</summary>
    public class TaxSalesH : EntityBase
    {
        public string TaxSalesH_CODE { get; set; }
        public string Name { get; set; }
        public string TaxAdd { get; set; }

        public List<TaxSalesD> TaxSalesDList { get; set; } = new List<TaxSalesD>();
    }

    /// <summary>PB_TaxSalesD: the taxes of a sales tax code at a location.</summary>
    public class TaxSalesD : EntityBase
    {
        public string TaxSalesH_CODE { get; set; }
        public string Tax_Code { get; set; }
        public string TaxLocation_CODE { get; set; }
        public string HIDE { get; set; }

        public List<Tax> TaxList { get; set; } = new List<Tax>();
        public List<TaxLocation> TaxLocationList { get; set; } = new List<TaxLocation>();
    }

    /// <summary>PB_Tax.</summary>
    public class Tax : EntityBase
    {
        public string Tax_Code { get; set; }
        public string Name { get; set; }
        public string TaxType { get; set; }
        /// <summary>
        /// The rate is kept as text, so a caller must convert it to a number before calculating tax
        /// with it.
        /// </summary>
        public string Rate { get; set; }

        public List<TaxSheet> TaxSheetList { get; set; } = new List<TaxSheet>();
    }

    /// <summary>PB_TaxSheet: a bracket of a tax table.</summary>
    public class TaxSheet : EntityBase
    {
        public string Tax_Code { get; set; }
        /// <summary>
        /// The bracket is text, so comparing it with a sale amount needs a numeric conversion
        /// first.
        /// </summary>
        public string UpperBracket { get; set; }
        public string SalesTax { get; set; }
    }

    /// <summary>PB_TaxLocation.</summary>
    public class TaxLocation : EntityBase
    {
        public string TaxLocation_CODE { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

        public List<TaxLocationAlias> TaxLocationAliasList { get; set; } = new List<TaxLocationAlias>();
    }

    /// <summary>PB_TaxLocationAlias: another name of a tax location.</summary>
    public class TaxLocationAlias : EntityBase
    {
        public string TaxLocation_CODE { get; set; }
        public string Arias { get; set; }
    }
}
