/*
 * Sale-mode payment that keeps the base class behaviour unchanged.
 */
using Retail.Object;
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentSale : BLPOSPaymentAbstract
    {
        public BLPOSPaymentSale(IPOSMainBiz iposmainbiz) : base(iposmainbiz) { }
    }
}
