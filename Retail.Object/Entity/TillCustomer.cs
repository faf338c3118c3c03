namespace Retail.Object
{
    /// <summary>PB_Customer: how to reach the customer, the contract it buys under, what it has left.</summary>
    public partial class Customer
    {
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Mail { get; set; }
        public string MAILCHK { get; set; }
        public string Reg_Date { get; set; }
        public string IDNO { get; set; }
        public string UserGroup { get; set; }

        public CustomerPolicy CustomerPolicy { get; set; } = new CustomerPolicy();
        public CustomerSaleTotal CustomerSaleTotal { get; set; } = new CustomerSaleTotal();
    }

    /// <summary>PB_CustomerPolicy: the contract (price level, credit limit) a customer buys under.</summary>
    public partial class CustomerPolicy
    {
        public string ContractType { get; set; }
        public string ContractTypeName { get; set; }
        public string ContractLevel { get; set; } = string.Empty;
        public string ContractLevelName { get; set; }
        public string CreditLimit { get; set; }
    }

    /// <summary>PB_POSButton: the value a key carries to the screen that acts on it.</summary>
    public partial class POSButton
    {
        public string ButtonValue { get; set; }
        public string ButtonValueExtend { get; set; }
        public object ButtonObject { get; set; }
    }
}
