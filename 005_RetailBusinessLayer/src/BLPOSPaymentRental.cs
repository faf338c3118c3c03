/*
 * A rental payment adds a customer step after the base checks: a header with a member name passes,
 * otherwise the result of RentalCustomerInfo decides.
 */
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentRental : BLPOSPaymentAbstract
    {
        public BLPOSPaymentRental(IPOSMainBiz iposmainbiz) : base(iposmainbiz) { }

        protected override bool CheckValue(POSButton posbutton)
        {
            try
            {
                if (!base.CheckValue(posbutton)) { return false; }
                if (ConvertUtil.Instance.ToString(IPOSMainBiz.IPOSMainHBiz.POSH.MemberName).Length > 0) { return true; }

                return IPOSMainBiz.IPOSMainFormBiz.RentalCustomerInfo();
            }
            catch { throw; }
        }
    }
}
