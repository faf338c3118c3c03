/*
 * Describes a store with its customer policies, warehouses, tills and logo, each child a separate
 * entity. A new Store already has its three lists and an empty StoreLogo, and a POSUnit carries
 * its own warehouse list. Code that walks from store to till to warehouse on new objects therefore
 * finds empty collections rather than null.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_Store.</summary>
    public class Store : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string CEOName { get; set; }
        public string TaxID { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Customer_CODE { get; set; }
        public string MRA_BRN { get; set; }
        public string CashDrawPWD { get; set; }
        public string HIDE { get; set; }

        public List<CustomerPolicy> CustomerPolicyList { get; set; } = new List<CustomerPolicy>();
        public List<WareHouse> WareHouseList { get; set; } = new List<WareHouse>();
        public List<POSUnit> POSUnitList { get; set; } = new List<POSUnit>();
        /// <summary>
        /// The logo is created empty, so a new Store has a logo object whose StoreImage is still
        /// null.
        /// </summary>
        public StoreLogo m_StoreLogo { get; set; } = new StoreLogo();
    }

    /// <summary>PB_CustomerPolicy: a customer policy of a store or of an employee.</summary>
    public partial class CustomerPolicy : EntityBase
    {
        public string Policy_CODE { get; set; }
        public string Store_CODE { get; set; }
        public string Employee_CODE { get; set; }
        public string Name { get; set; }
        public string PolicyValue { get; set; }
    }

    /// <summary>PB_WareHouse.</summary>
    public class WareHouse : EntityBase
    {
        public string WareHouse_CODE { get; set; }
        public string Store_CODE { get; set; }
        public string Name { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_POSUnit: a till of a store.</summary>
    public partial class POSUnit : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string Name { get; set; }
        public string WareHouse_CODE { get; set; }
        /// <summary>
        /// This is a bool, while the HIDE flags in this file are text.
        /// </summary>
        public bool MRA_Enabled { get; set; }
        public string HIDE { get; set; }

        /// <summary>
        /// A till keeps a list of warehouses as well as the single WareHouse_CODE above.
        /// </summary>
        public List<WareHouse> WareHouseList { get; set; } = new List<WareHouse>();
    }

    /// <summary>PB_StoreLogo.</summary>
    public class StoreLogo : EntityBase
    {
        public string Store_CODE { get; set; }
        public byte[] StoreImage { get; set; }
    }
}
