/*
 * Customer handling for the POS: Action maps a button value to a customer operation. Each
 * operation asks IPOSMainBiz.IPOSMainFormBiz for a dialog result and copies the returned
 * customer's code, name, phone, mail, mail flag and mobile into the shared POSH header. Most of
 * them then raise OnCustomerChange. The operations read and write the same POSH object reached
 * through IPOSMainBiz, which the constructor must receive before any call. The two price-level
 * choices raise OnPriceLvlChange instead, while the deposit, credit, point, store-credit and
 * rental operations throw a mode error here and are meant to be overridden by the mode subclasses.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// BLPOSCustomer
    /// </summary>
    public abstract class BLPOSCustomerAbstract : IPOSCustomerBiz, IPOSMainBaseBiz
    {
        /// <summary>
        /// Default 생성자 금지
        /// </summary>
        private BLPOSCustomerAbstract() { }

        /// <summary>
        /// 생성자
        /// </summary>
        public BLPOSCustomerAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                // Every later member reaches POSH, the form layer and the message layer through
                // this reference, so a null here only shows up as a NullReferenceException once an
                // operation runs.
                this.IPOSMainBiz = iposmainbiz;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// IPOSMain 설정
        /// </summary>
        public IPOSMainBiz IPOSMainBiz { get; set; }

        /// <summary>
        /// Raised with this as sender and null event args after a customer is put into POSH;
        /// SearchCustomer raises it only when the code or name actually changed.
        /// </summary>
        public event EventHandler OnCustomerChange;

        /// <summary>
        /// Raised only through RaiseShippingChange; nothing in this class calls that method itself.
        /// </summary>
        public event EventHandler OnShippingChange;

        /// <summary>
        /// Raised by pricelvlchange after either the customer's price level or the POS-wide price
        /// level has been set.
        /// </summary>
        public event EventHandler OnPriceLvlChange;

        public void CreateEvents(){}

        /// <summary>
        /// Action 설정
        /// </summary>
        public virtual void Action(POSButton posbutton)
        {
            #region [[Action]]
            try
            {
                // A null or empty button value is ignored silently; a null posbutton itself throws
                // NullReferenceException when its ButtonValue is read.
                if (string.IsNullOrEmpty(posbutton.ButtonValue))
                {
                    return;
                }

                // MemberCheck(POSButton) runs for every non-empty value before dispatch, so an
                // override sees each button before its operation starts.
                this.MemberCheck(posbutton);

                switch (posbutton.ButtonValue)
                {
                    case "100383":
                        this.SearchCustomer();
                        break;
                    case "100403":
                        this.NewCustomer();
                        break;
                    case "100404":
                        // Update, view and cancel act on the customer code currently held in POSH,
                        // not on anything carried by the button.
                        this.UpdateCustomer(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE);
                        break;
                    case "100401":
                        this.ViewCustomer(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE);
                        break;
                    case "100406":
                        this.CancelCustomer(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE);
                        break;
                    case "100583":
                        // The bool returned by InputOrderCustomerInfo is discarded here; callers
                        // that need it must call the method directly.
                        this.InputOrderCustomerInfo();
                        break;
                    case "100509":
                        this.CreditReceived();
                        break;
                    case "100510":
                        this.StoreCreditReceived();
                        break;
                    case "100519":
                        this.MemberPointAdd();
                        break;
                    case "100564":
                        this.MemberPointMinus();
                        break;
                    case "100508":
                        this.MemberStoreCreditAdd();
                        break;
                    case "100565":
                        this.MemberStoreCreditMinus();
                        break;
                    // Both values lead to the same deposit operation, which throws the mode error
                    // in this base class unless a subclass overrides DepositCustomer.
                    case "100506":
                    case "100408":
                        this.DepositCustomer();
                        break;
                    case "100484":
                        this.RentalCustomerInfo();
                        break;
                    case "100701":
                        this.pricelvl();
                        break;
                    case "100703":
                        this.POSPriceLvl();
                        break;
                    default:
                        // Any value not listed raises a localized error instead of being ignored.
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
                }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객 조회
        /// </summary>
        public virtual void SearchCustomer()
        {
            #region [[고객 조회]]
            try
            {
                // Search with no prefilled text; the S, C, M and E arguments and isidno false are
                // passed unchanged to the form's search.
                this.SearchCustomer("", "S", "C", "M", "E", false);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객 조회
        /// </summary>
        public virtual void SearchCustomer(string text, string store, string vendor, string member, string employee, bool isidno)
        {
            #region [[고객 조회]]
            try
            {
                // The previous code and name are captured before the search so that, at the end,
                // OnCustomerChange fires only when one of them differs.
                string customer_code = this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE;
                string tempMembername = this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName;

                // The dialog runs first; a null result means no customer was chosen and falls back
                // to the general member below.
                Customer customer = this.IPOSMainBiz.IPOSMainFormBiz.SearchCustomer(text, store, vendor, member, employee, isidno);

                // Checked after the dialog but before any assignment, so when POSDList holds an
                // I0109 or I0110 line the exception leaves the POSH customer exactly as it was.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Any(D => D.ItemType == "I0109" || D.ItemType == "I0110")) { throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7685")); }

                // With a null customer POSH gets a new empty Customer, the general member code and
                // empty strings for the name and contact fields, so this method never leaves
                // POSH.Customer null.
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer = customer ?? new Customer();
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE = customer == null ? LoginSystem.Instance.GeneralMemberCode : customer.Customer_CODE;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName = customer == null ? "" : customer.Name;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.PhoneNumber = customer == null ? "" : customer.Phone;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mail = customer == null ? "" : customer.Mail;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MailChk = customer == null ? "" : customer.MAILCHK;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mobile = customer == null ? "" : customer.Mobile;

                // When the chosen customer's Reg_Date, passed through MakeBillDate and ToDecimal,
                // is not below the same conversion of DateTime.Now, the daemon is triggered and
                // the thread then sleeps one second before the change check.
                if (customer != null && ConvertUtil.Instance.ToDecimal(BizUtil.Instance.MakeBillDate(customer.Reg_Date)) >= ConvertUtil.Instance.ToDecimal(BizUtil.Instance.MakeBillDate(DateTime.Now)))
                {
                    this.IPOSMainBiz.RaiseExecuteDaemon();
                    // An interruption of the sleep is swallowed, so the search still runs on to
                    // the change check.
                    try
                    {
                        Thread.Sleep(1000);
                    }
                    catch { }
                }

                // Example: the previous state is the general member code with an empty name and
                // the dialog returns null; both values match after the fallback, so the method
                // returns without raising the event.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE == customer_code
                    && this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName == tempMembername)
                {
                    return;
                }

                this.RaiseCustomerChange();

            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 신규 고객
        /// </summary>
        public virtual void NewCustomer()
        {
            #region [FO 컨넥션 설정]

            // Runs before the try block, so the FO access layer is requested even when the dialog
            // is cancelled or throws.
            LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);

            #endregion

            #region [[신규 고객]]
            try
            {
                Customer customer = this.IPOSMainBiz.IPOSMainFormBiz.NewCustomer();

                // A cancelled dialog returns null and leaves POSH untouched; past this point
                // customer is non-null.
                if (customer == null) { return; }

                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer = customer ?? new Customer();
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE = (customer == null) ? LoginSystem.Instance.GeneralMemberCode : customer.Customer_CODE;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName = (customer == null) ? "" : customer.Name;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.PhoneNumber = customer == null ? "" : customer.Phone;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mail = customer == null ? "" : customer.Mail;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MailChk = customer == null ? "" : customer.MAILCHK;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mobile = customer == null ? "" : customer.Mobile;

                // The event is raised only when the new customer's code differs from the general
                // member code.
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE.Equals(LoginSystem.Instance.GeneralMemberCode)) { this.RaiseCustomerChange(); }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객 가격 레벨
        /// </summary>
        public virtual void pricelvl()
        {
            #region [[수정]]
            try
            {
                // The form returns the chosen level as a string, which becomes ContractLevel on
                // the current customer's policy; ContractType and the two name fields are fixed
                // literals.
                string customerpricelvl = this.IPOSMainBiz.IPOSMainFormBiz.PriceLevel();

                // Writes straight into POSH.Customer.CustomerPolicy, so both the customer and its
                // policy must already be non-null or a NullReferenceException follows.
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractType = "A5102";
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractTypeName = "Price Level";
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractLevel = customerpricelvl;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractLevelName = "C2";

                // Raised after the policy fields are set, so handlers read the new level.
                this.pricelvlchange();

            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// POS 가격 레벨
        /// </summary>
        public virtual void POSPriceLvl()
        {
            #region [[수정]]
            try
            {
                string customerpricelvl = this.IPOSMainBiz.IPOSMainFormBiz.PriceLevel();

                // Unlike pricelvl, the level goes to LoginPOS.Instance.priceLevel rather than to
                // the customer's policy, yet the same OnPriceLvlChange event is raised.
                LoginPOS.Instance.priceLevel = customerpricelvl;
                
                this.pricelvlchange();

            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 주문 고객 정보 입력
        /// </summary>
        public virtual bool InputOrderCustomerInfo()
        {
            #region [[주문 고객 정보 입력]]
            try
            {
                // Hands the whole IPOSMainBiz to the form and returns its bool unchanged.
                return this.IPOSMainBiz.IPOSMainFormBiz.InputWorkorderCustomerInfo(this.IPOSMainBiz);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객 수정
        /// </summary>
        public virtual void UpdateCustomer(string cardno)
        {
            #region [[수정]]
            try
            {
                // MemberCheck reports its own message and returns false for the general member or
                // any non-member type, so the update stops before the FO access layer is requested
                // or any dialog opens.
                if (this.MemberCheck(cardno).Equals(false)) { return; }

                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.FO);

                Customer customer = this.IPOSMainBiz.IPOSMainFormBiz.UpdateCustomer(cardno);

                // A null result from the form leaves POSH unchanged and raises no event.
                if (customer == null) { return; }

                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer = customer ?? new Customer();
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE = (customer == null) ? LoginSystem.Instance.GeneralMemberCode : customer.Customer_CODE;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName = (customer == null) ? "" : customer.Name;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.PhoneNumber = customer == null ? "" : customer.Phone;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mail = customer == null ? "" : customer.Mail;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MailChk = customer == null ? "" : customer.MAILCHK;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mobile = customer == null ? "" : customer.Mobile;

                // Unlike SearchCustomer, the event is raised even when the returned customer
                // equals the previous one.
                this.RaiseCustomerChange();
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객 조회
        /// </summary>
        public virtual void ViewCustomer(string cardno)
        {
            #region [[조회]]
            try
            {
                // Same member gate as UpdateCustomer; viewing changes nothing in POSH and raises
                // no event.
                if (this.MemberCheck(cardno).Equals(false)) { return; }

                this.IPOSMainBiz.IPOSMainFormBiz.ViewCustomer(cardno);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객이 변경 되었을 때
        /// </summary>
        public virtual void RaiseCustomerChange()
        {
            #region [[고객이 변경되었을 때]]
            try
            {
                // The null check skips raising when there are no subscribers; any exception thrown
                // by a handler propagates to the caller of this method.
                if (OnCustomerChange != null)
                {
                    OnCustomerChange(this, null);
                }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 고객 가격레벨 변경 되었을 때
        /// </summary>
        public virtual void pricelvlchange()
        {
            #region [[고객 가격레벨이 변경되었을 때]]
            try
            {
                if (OnPriceLvlChange != null)
                {
                    OnPriceLvlChange(this, null);
                }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 쉬핑주소가 변경 되었을 때 
        /// </summary>
        public virtual void RaiseShippingChange()
        {
            #region [[쉬핑 주소가 변경되었을 때]]
            try
            {
                if (OnShippingChange != null)
                {
                    OnShippingChange(this, null);
                }
            }
            catch
            {
                throw;
            }
            #endregion
        }

        #region [[에러 메시지]]
        /// <summary>
        /// 에러 메시지
        /// </summary>
        protected string ErrMessage
        {
            // The localized 6264 template is formatted with the current POSMode name, so the error
            // thrown by a base operation names the mode the POS is in.
            get { return string.Format(LoginLanguage.Instance.GetValue("6264"), LoginPOS.Instance.POSMode.ToString()); }
        }
        #endregion

        /// <summary>
        /// 고객 취소
        /// </summary>
        protected virtual void CancelCustomer(string cardno)
        {
            #region [[취소]]
            try
            {
                // A card number equal to this literal returns at once: no prompt, no dialog and no
                // event; a null cardno throws NullReferenceException here.
                if (cardno.Equals("9999999999")) { return; }

                // When POSACList has entries the user is asked to confirm; declining throws a
                // JalvaNiaException with an empty message, which ends the cancel before POSH is
                // touched.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count.Equals(0) == false
                    && POSMessageBox.ShowsQuestion("5347", "4992").Equals(false))
                {
                    throw new JalvaNiaException(string.Empty);
                }

                // This check comes after the confirmation, so the prompt can be answered Yes and
                // still be followed by this exception.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Any(D => D.ItemType == "I0109" || D.ItemType == "I0110")) { throw new JalvaNiaException("7685"); }

                // A null result resets POSH to the general member with empty contact fields; the
                // event and message 5346 follow in either case.
                Customer customer = this.IPOSMainBiz.IPOSMainFormBiz.CancelCustomer();

                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer = customer ?? new Customer();
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE = (customer == null) ? LoginSystem.Instance.GeneralMemberCode : customer.Customer_CODE;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName = (customer == null) ? "" : customer.Name;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.PhoneNumber = customer == null ? "" : customer.Phone;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mail = customer == null ? "" : customer.Mail;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.MailChk = customer == null ? "" : customer.MAILCHK;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.Mobile = customer == null ? "" : customer.Mobile;

                this.RaiseCustomerChange();

                // Message 5346 is raised only after the OnCustomerChange handlers have returned.
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5346");
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Member가 아닌 경우 체크 
        /// </summary>
        protected virtual bool MemberCheck(string cardno)
        {
            try
            {
                // Returns true only when cardno is not the general member code and the current
                // POSH customer's Type is "M"; the type is read from POSH, not looked up from
                // cardno. Trim lets a padded general member code still match.
                if (cardno.Trim().Equals(LoginSystem.Instance.GeneralMemberCode))
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4646");
                    return false;
                }

                // Types S, E and C each get their own message; any other non-M type returns false
                // with no message. Example: Type "V" matches no case and returns false silently.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type.Equals("M") == false)
                {
                    switch (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type)
                    {
                        case "S":
                            this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5269");
                            break;
                        case "E":
                            this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5270");
                            break;
                        case "C":
                            this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5271");
                            break;
                    }

                    return false;
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Member가 아닌 경우 체크 
        /// </summary>
        protected virtual void MemberCheck(POSButton posbutton)
        {
            try
            {
                // In this base version no case throws, so every button reaches the dispatch in
                // Action; overrides can add checks here.
                switch (posbutton.ButtonValue)
                {
                    case "100383":
                    case "100403":
                    case "100404":
                    case "100401":
                    case "100406":
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        #region [[가상 메소드 - 재 정의 하지 않고 진행시 ERROR MESSAGE]]
        /// <summary>
        /// 고객 디파짓
        /// </summary>
        protected virtual void DepositCustomer()
        {
            #region [[고객 디파짓]]
            try
            {
                // BLPOSCustomerLayaway and BLPOSCustomerWorkOrder override this; in a class that
                // does not, the deposit buttons end in the mode error.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 외상 받기
        /// </summary>
        protected virtual void CreditReceived()
        {
            #region [[외상 받기]]
            try
            {
                // BLPOSCustomerSale overrides this; in a class that does not, the call ends in the
                // mode error.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 외상 받기
        /// </summary>
        protected virtual void StoreCreditReceived()
        {
            #region [[외상 받기]]
            try
            {
                // BLPOSCustomerSale overrides this; otherwise store credit received fails with the
                // mode error.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 맴버 포인트 추가
        /// </summary>
        protected virtual void MemberPointAdd()
        {
            #region [[맴버 포인트 증가]]
            try
            {
                // BLPOSCustomerSale overrides this with a member check before the form call.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 맴버 포인트 감소
        /// </summary>
        protected virtual void MemberPointMinus()
        {
            #region [[맴버 포인트 감소]]
            try
            {
                // BLPOSCustomerSale overrides this with a member check before the form call.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 맴버 스토어 크레딧 추가
        /// </summary>
        protected virtual void MemberStoreCreditAdd()
        {
            #region [[맴버 포인트 증가]]
            try
            {
                // BLPOSCustomerSale overrides this with a member check before the form call.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 맴버 스토어 크레딧 감소
        /// </summary>
        protected virtual void MemberStoreCreditMinus()
        {
            #region [[맴버 스토어 크레딧 감소]]
            try
            {
                // BLPOSCustomerSale overrides this with a member check before the form call.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// 렌탈 고객 이메일 전송.
        /// </summary>
        protected virtual void RentalCustomerInfo()
        {
            #region [[렌탈 고객 이메일 전송]]
            try
            {
                // BLPOSCustomerRental overrides this; in any other class the rental button ends in
                // the mode error.
                throw new JalvaNiaException(this.ErrMessage);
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
