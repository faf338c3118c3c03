/*
 * A layaway payment first runs the base checks, then needs a member name on the sale header or a
 * successful entry in the work-order customer-info form.
 */
using System.Windows.Forms;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentLayaway : BLPOSPaymentAbstract
    {
        public BLPOSPaymentLayaway(IPOSMainBiz iposmainbiz) : base(iposmainbiz) { }

        protected override bool CheckValue(POSButton posbutton)
        {
            try
            {
                if (!base.CheckValue(posbutton)) { return false; }
                // When a member name is already set, the customer-info form is skipped.
                if (ConvertUtil.Instance.ToString(IPOSMainBiz.IPOSMainHBiz.POSH.MemberName).Length > 0) { return true; }

                return IPOSMainBiz.IPOSMainFormBiz.InputWorkorderCustomerInfo(IPOSMainBiz);
            }
            catch { throw; }
        }
    }
}
