/*
 * A work-order payment passes only when the base checks pass and the header has a member name or
 * the customer-info entry returns true.
 */
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentWorkOrder : BLPOSPaymentAbstract
    {
        public BLPOSPaymentWorkOrder(IPOSMainBiz iposmainbiz) : base(iposmainbiz) { }

        protected override bool CheckValue(POSButton posbutton)
        {
            try
            {
                if (!base.CheckValue(posbutton)) { return false; }
                // When a member name is already present, the customer-info form does not open.
                if (ConvertUtil.Instance.ToString(IPOSMainBiz.IPOSMainHBiz.POSH.MemberName).Length > 0) { return true; }

                return IPOSMainBiz.IPOSMainFormBiz.InputWorkorderCustomerInfo(IPOSMainBiz);
            }
            catch { throw; }
        }
    }
}
