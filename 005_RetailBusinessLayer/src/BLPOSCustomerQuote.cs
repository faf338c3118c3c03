namespace Retail.BusinessLayer
{
    using Retail.Object;

    /// <summary>
    /// BLPOSCustomerQuote
    /// </summary>
    public class BLPOSCustomerQuote : BLPOSCustomerAbstract
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public BLPOSCustomerQuote(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
