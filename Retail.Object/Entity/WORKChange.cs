namespace Retail.Object
{
    /// <summary>PB_WORKChange: a business day of a till, or a change of employee on it, and when it closed.</summary>
    public class WORKChange : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string Employee_CODE { get; set; }
    }
}
