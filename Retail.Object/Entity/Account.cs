namespace Retail.Object
{
    /// <summary>PB_Account: an account of the chart; the first digit is its group, "x000" the group's header.</summary>
    public class Account : EntityBase
    {
        public string ACCOUNT_CODE { get; set; }
        public string Name { get; set; }
        public string USECHK { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_POSAcount: an account amount of a till's day (cash in/out, expenses), in the till's and a foreign currency.</summary>
    public class POSAcount : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string ACCOUNT_CODE { get; set; }
        public string Customer_CODE { get; set; }
        public decimal CurrencyAmount { get; set; }
        public decimal CurrencyAmt { get; set; }
        public string HIDE { get; set; }
    }
}
