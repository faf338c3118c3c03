/*
 * Sale customer handling that overrides the credit, store-credit and member point operations,
 * which the base class rejects with a mode error. The two credit methods request the FO access
 * layer and then route by the current POSH customer. The general member gets an error box and a
 * new customer search, and types S, E and C are offered a search through a yes/no question. Any
 * other customer reaches the form's credit dialog. The four point and store-credit methods pass
 * through MemberCheck first and request the FO layer only after it succeeds.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;
    using System.Windows.Forms;

    /// <summary>
    /// BLPOSCustomerSale
    /// </summary>
    public class BLPOSCustomerSale : BLPOSCustomerAbstract
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public BLPOSCustomerSale(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }

        #region [[가상 메소드]]
        /// <summary>
        /// 외상 받기
        /// </summary>
        protected override void CreditReceived()
        {
            #region [FO 컨넥션 설정]
            // Requested before the try and before the customer checks, so it runs even when the
            // method ends in a search instead of a credit dialog.
            LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);
            #endregion

            #region [[외상 받기]]
            try
            {
                // Trim lets a padded general member code still match; the customer search is
                // started once the error box call returns.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE.Trim().Equals(LoginSystem.Instance.GeneralMemberCode))
                {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5765"), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.ERROR);
                    // Goes through IPOSMainBiz.IPOSCustomerBiz rather than this, so whichever
                    // object is registered there performs the search.
                    this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer();
                }
                else
                {                   
                    // Example: Type "M" goes straight to the credit dialog; Type "S" shows the
                    // 6040/6041 question and searches only on Yes, never opening the credit
                    // dialog; a type such as "V" falls to default and opens the credit dialog.
                    if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type.Equals("M") == false)
                    {
                        switch (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type)
                        {
                            case "S":
                                // On any answer other than Yes nothing further happens and POSH is
                                // left as it was.
                                if (POSMessageBox.Shows(string.Format("{0} {1}", LoginLanguage.Instance.GetValue("6040"), LoginLanguage.Instance.GetValue("6041")), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.QUESTION1) == DialogResult.Yes) { this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(); }
                                break;
                            case "E":
                                if (POSMessageBox.Shows(string.Format("{0} {1}", LoginLanguage.Instance.GetValue("6040"), LoginLanguage.Instance.GetValue("6041")), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.QUESTION1) == DialogResult.Yes) { this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(); }
                                break;
                            case "C":
                                if (POSMessageBox.Shows(string.Format("{0} {1}", LoginLanguage.Instance.GetValue("6040"), LoginLanguage.Instance.GetValue("6041")), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.QUESTION1) == DialogResult.Yes) { this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(); }
                                break;
                            default:
                                // Non-M types other than S, E and C are handled the same as
                                // members.
                                this.IPOSMainBiz.IPOSMainFormBiz.CreditReceived();
                                break;
                        }
                    }
                    else
                    {
                        this.IPOSMainBiz.IPOSMainFormBiz.CreditReceived();
                    }
                }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 스토어 의 크리딧 받기
        /// </summary>
        protected override void StoreCreditReceived()
        {
            #region [FO 컨넥션 설정]
            // Same access-layer step and customer routing as CreditReceived, ending in the form's
            // StoreCreditReceived instead.
            LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);
            #endregion

            #region [[스토어 크리딧 받기]]
            try
            {
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE.Trim().Equals(LoginSystem.Instance.GeneralMemberCode))
                {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5765"), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.ERROR);
                    this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer();
                }
                else
                {                   
                    if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type.Equals("M") == false)
                    {
                        switch (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type)
                        {
                            case "S":
                                if (POSMessageBox.Shows(string.Format("{0} {1}", LoginLanguage.Instance.GetValue("6040"), LoginLanguage.Instance.GetValue("6041")), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.QUESTION1) == DialogResult.Yes) { this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(); }
                                break;
                            case "E":
                                if (POSMessageBox.Shows(string.Format("{0} {1}", LoginLanguage.Instance.GetValue("6040"), LoginLanguage.Instance.GetValue("6041")), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.QUESTION1) == DialogResult.Yes) { this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(); }
                                break;
                            case "C":
                                if (POSMessageBox.Shows(string.Format("{0} {1}", LoginLanguage.Instance.GetValue("6040"), LoginLanguage.Instance.GetValue("6041")), LoginLanguage.Instance.GetValue("5658"), POSMessageBox.E_MessageType.QUESTION1) == DialogResult.Yes) { this.IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(); }
                                break;
                            default:
                                this.IPOSMainBiz.IPOSMainFormBiz.StoreCreditReceived();
                                break;
                        }
                    }
                    else
                    {
                        this.IPOSMainBiz.IPOSMainFormBiz.StoreCreditReceived();
                    }
                }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 멤버 포인트 추가
        /// </summary>
        protected override void MemberPointAdd()
        {
            #region [[맴버 포인트 추가]]
            try
            {
                // MemberCheck shows its own message on failure, so the method just returns; the FO
                // access layer is requested only after the check passes.
                if (this.MemberCheck(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE).Equals(false)) { return; }

                #region [FO 컨넥션 설정]
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);
                #endregion

                this.IPOSMainBiz.IPOSMainFormBiz.MemberPointAdd();
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 멤버 포인트 감소
        /// </summary>
        protected override void MemberPointMinus()
        {
            #region [[맴버 포인트 감소]]
            try
            {
                // Same gate and order as MemberPointAdd, ending in the form's MemberPointMinus.
                if (this.MemberCheck(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE).Equals(false)) { return; }

                #region [FO 컨넥션 설정]
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);
                #endregion

                this.IPOSMainBiz.IPOSMainFormBiz.MemberPointMinus();
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 멤버 스토어 크레딧 추가
        /// </summary>
        protected override void MemberStoreCreditAdd()
        {
            #region [[맴버 포인트 추가]]
            try
            {
                // Same gate and order as MemberPointAdd, ending in the form's
                // MemberStoreCreditAdd.
                if (this.MemberCheck(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE).Equals(false)) { return; }

                #region [FO 컨넥션 설정]
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);
                #endregion

                this.IPOSMainBiz.IPOSMainFormBiz.MemberStoreCreditAdd();
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 멤버 스토어 크레딧 감소
        /// </summary>
        protected override void MemberStoreCreditMinus()
        {
            #region [[맴버 포인트 감소]]
            try
            {
                // Same gate and order as MemberPointAdd, ending in the form's
                // MemberStoreCreditMinus.
                if (this.MemberCheck(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE).Equals(false)) { return; }

                #region [FO 컨넥션 설정]
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);
                #endregion

                this.IPOSMainBiz.IPOSMainFormBiz.MemberStoreCreditMinus();
            }
            catch
            {
                throw;
            }
            #endregion
        }
        #endregion
    }
}
