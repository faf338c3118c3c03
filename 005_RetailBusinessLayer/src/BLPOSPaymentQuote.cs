/*
 * Quote mode blocks payment: Action always throws localized message 6261 instead of running the
 * base payment flow.
 */
using System;
using System.Windows.Forms;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentQuote : BLPOSPaymentAbstract
    {
        public BLPOSPaymentQuote(IPOSMainBiz iposmainbiz) : base(iposmainbiz) { }

        public override void Action(POSButton posbutton)
        {
            try
            {
                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6261"));
            }
            catch { throw; }
        }
    }
}
