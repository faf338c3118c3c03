/*
 * Saves the current POSH as a quote bill once it has a customer name and at least one line, then
 * clears the screen state through RaiseClearAll.
 */
using Retail.Util;
using Retail.Object;

namespace Retail.BusinessLayer {
    public class BLPOSMainHQuote : BLPOSMainHAbstract {
        public BLPOSMainHQuote(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz) {
        }

        /// <summary>
        /// Returns false if the customer prompt fails. It also returns false, saving nothing on
        /// this call, if a name was entered but IsTempModeChange is not set. Lines are checked only
        /// after the customer step; an empty bill shows an error and is not saved.
        /// </summary>
        public override bool SaveQuoteBill() {
            try {
                if (ConvertUtil.Instance.ToString(base.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName).Length < 1) {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5597"), LoginLanguage.Instance.GetValue("6267"), POSMessageBox.E_MessageType.Information);
                    if (!base.IPOSMainBiz.IPOSCustomerBiz.InputOrderCustomerInfo()) {
                        return false;
                    }
                    else {
                        if (!LoginPOS.Instance.IsTempModeChange) {
                            return false;
                        }
                    }
                }

                if (base.IPOSMainBiz.IPOSMainHBiz.POSH != null && base.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0) {
                    InitPOSHBeforeSave(base.IPOSMainBiz.IPOSMainHBiz.POSH);
                    SavePOSH(LoginPOS.Instance.POSMode);
                    base.IPOSMainBiz.RaiseClearAll();
                    return true;
                }
                else {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("6269"), LoginLanguage.Instance.GetValue("5773"), POSMessageBox.E_MessageType.Error);
                    return false;
                }
            }
            catch {
                throw;
            }
        }
    }
}
