/*
 * Builds the business object behind the POS main screen for the current POS mode and wires its
 * parts together. A factory picks the mode subclass. The shared constructor creates the data-layer
 * object, then one component per area (function keys, input box, payment, grid, message, customer,
 * item, header), each given this object so components can reach one another. It then asks every
 * component to subscribe to the events it needs. Function-key actions switch the POS mode or go to
 * the header component. Adding an item triggers a month-end work-end warning check.
 */
using System;
using Retail.Object;
using Retail.Util;
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public abstract class BLPOSMainAbstract : IPOSMainBiz
    {
        // 2013.09.20 - 모드별로 POSMain에 바인딩할 객체를 생성
        #region [Properties]
        private DataLayer.DLPOSMain m_DLPOSMain;
        // 2013.09.20 - Main 폼과 바인딩할 객체
        public IPOSMainFormBiz IPOSMainFormBiz { get; set; }
        /// <summary>
        /// The Create_Instance method fills these component slots by mode, and Create_Events finds
        /// them by reflection. Any property added here whose value implements IPOSMainBaseBiz also
        /// gets CreateEvents called.
        /// </summary>
        public IPOSFunctionBiz IPOSFunctionBiz { get; set; }
        public IPOSInputBoxBiz IPOSInputBoxBiz { get; set; }
        public IPOSItemBiz IPOSItemBiz { get; set; }
        public IPOSPaymentBiz IPOSPaymentBiz { get; set; }
        public IPOSGridViewBiz IPOSGridViewBiz { get; set; }
        public IPOSCustomerBiz IPOSCustomerBiz { get; set; }
        public IPOSMessageBiz IPOSMessageBiz { get; set; }
        public IPOSMainHBiz IPOSMainHBiz { get; set; }
        // 2013.09.20 - Expansion 객체
        public POSExpansion POSExpansion { get; set; }
        // 2013.09.24 - POSMain 테이블 객체
        public DataLayer.DLPOSMain DLPOSMain { get { return this.m_DLPOSMain; } }
        // 2013.09.25 - Clear Mode 여부
        public bool ClearMode { get; set; }
        #endregion

        // 2013.09.25 - 기본 생성자
        #region [Constructors]
        BLPOSMainAbstract() { }
        // 2013.09.26 - POS Main 폼과 바인딩할 객체를 받아서 초기화함
        public BLPOSMainAbstract(IPOSMainFormBiz iposmainform)
        {
            try
            {
                this.IPOSMainFormBiz = iposmainform;
                // The data-layer object is created once per main object and set to the POS access
                // layer; it is exposed only through the read-only DLPOSMain property.
                this.m_DLPOSMain = new Retail.DataLayer.DLPOSMain();
                this.m_DLPOSMain.AccessLayer = Retail.DataLayer.VarDataLayer.AccessPOS;
                // All components must exist before Create_Events runs. A component's CreateEvents
                // may read a sibling component through this object (the message component reads
                // IPOSMainHBiz), and the payment and item handlers below would hit null otherwise.
                this.Create_Instance();
                this.Create_Events();

                // Raising the clear event here reaches only handlers attached while constructing.
                // This is the last step, after every component is built and subscribed.
                RaiseClearAll();
            }
            catch { throw; }
        }

        #endregion

        // 2013.09.26 - Event에 대한 응답을 자신의 객체로 변경
        private void Create_Events()
        {
            try
            {
                // GetProperties also returns properties declared on the derived mode class. Its
                // order is not guaranteed, so no component's CreateEvents may rely on another's
                // having run first. Properties whose value is null or not an IPOSMainBaseBiz are
                // skipped.
                Array.ForEach(this.GetType().GetProperties(), sinfo =>
                {
                    IPOSMainBaseBiz iPOSMainBaseBiz = sinfo.GetValue(this, null) as IPOSMainBaseBiz;
                    if (iPOSMainBaseBiz != null) { iPOSMainBaseBiz.CreateEvents(); }
                });

                // These subscriptions assume Create_Instance has already assigned both components.
                this.IPOSPaymentBiz.OnPaymentChange += new EventHandler(this.IPOSPaymentBiz_OnPaymentChange);
                this.IPOSItemBiz.OnItemAdded += new EventHandler(this.IPOSItemBiz_OnItemAdded);
            }
            catch { throw; }
        }

        /// <summary>
        /// 2013.09.26 - PosMode에 따른 객체들을 생성함
        /// </summary>
        private void Create_Instance()
        {
            try
            {
                // Components are chosen once, from the mode at construction time. A later
                // ChangePOSMode does not rebuild them on this object.
                switch (LoginPOS.Instance.POSMode)
                {
                    case LoginPOS.E_POSMode.Quote:
                        this.IPOSFunctionBiz = new BLPOSFunctionQuote(this);
                        this.IPOSInputBoxBiz = new BLPOSInputBoxQuote(this);
                        this.IPOSPaymentBiz = new BLPOSPaymentQuote(this);
                        this.IPOSGridViewBiz = new BLPOSGridViewQuote(this);
                        this.IPOSMessageBiz = new BLPOSMessageQuote(this);
                        this.IPOSCustomerBiz = new BLPOSCustomerQuote(this);
                        this.IPOSItemBiz = new BLPOSItemQuote(this);
                        this.IPOSMainHBiz = new BLPOSMainHQuote(this);
                        break;
                    case LoginPOS.E_POSMode.WorkOrder:
                        this.IPOSFunctionBiz = new BLPOSFunctionWorkOrder(this);
                        this.IPOSInputBoxBiz = new BLPOSInputBoxWorkOrder(this);
                        this.IPOSPaymentBiz = new BLPOSPaymentWorkOrder(this);
                        this.IPOSGridViewBiz = new BLPOSGridViewWorkOrder(this);
                        this.IPOSMessageBiz = new BLPOSMessageWorkOrder(this);
                        this.IPOSCustomerBiz = new BLPOSCustomerWorkOrder(this);
                        this.IPOSItemBiz = new BLPOSItemWorkOrder(this);
                        this.IPOSMainHBiz = new BLPOSMainHWorkOrder(this);
                        break;
                    case LoginPOS.E_POSMode.Layaway:
                        this.IPOSFunctionBiz = new BLPOSFunctionLayaway(this);
                        this.IPOSInputBoxBiz = new BLPOSInputBoxLayaway(this);
                        this.IPOSPaymentBiz = new BLPOSPaymentLayaway(this);
                        this.IPOSGridViewBiz = new BLPOSGridViewLayaway(this);
                        this.IPOSMessageBiz = new BLPOSMessageLayaway(this);
                        this.IPOSCustomerBiz = new BLPOSCustomerLayaway(this);
                        this.IPOSItemBiz = new BLPOSItemLayaway(this);
                        this.IPOSMainHBiz = new BLPOSMainHLayaway(this);
                        break;
                    case LoginPOS.E_POSMode.Rental:
                        this.IPOSFunctionBiz = new BLPOSFunctionRental(this);
                        this.IPOSInputBoxBiz = new BLPOSInputBoxRental(this);
                        this.IPOSPaymentBiz = new BLPOSPaymentRental(this);
                        this.IPOSGridViewBiz = new BLPOSGridViewRental(this);
                        this.IPOSMessageBiz = new BLPOSMessageRental(this);
                        this.IPOSCustomerBiz = new BLPOSCustomerRental(this);
                        this.IPOSItemBiz = new BLPOSItemRental(this);
                        this.IPOSMainHBiz = new BLPOSMainHRental(this);
                        break;
                    // Sale and any mode without its own case, including Processing, get the Sale
                    // components.
                    default:
                        this.IPOSFunctionBiz = new BLPOSFunctionSale(this);
                        this.IPOSInputBoxBiz = new BLPOSInputBoxSale(this);
                        this.IPOSPaymentBiz = new BLPOSPaymentSale(this);
                        this.IPOSGridViewBiz = new BLPOSGridViewSale(this);
                        this.IPOSMessageBiz = new BLPOSMessageSale(this);
                        this.IPOSCustomerBiz = new BLPOSCustomerSale(this);
                        this.IPOSItemBiz = new BLPOSItemSale(this);
                        this.IPOSMainHBiz = new BLPOSMainHSale(this);
                        break;
                }
            }
            catch { throw; }
        }

        #region [Action]
        // 2013.09.25 - FKey 버튼에 의한 액션입니다.
        // 2013.11.25 - ButtonObject.E_POSMode 되있지 않은 버튼은 상태변환버튼의 Exception
        public virtual void Action(POSButton posbutton)
        {
            try
            {
                // A button with a null or empty ButtonValue does nothing.
                if (String.IsNullOrEmpty(posbutton.ButtonValue)) return;
                switch (posbutton.ButtonValue)
                {
                    case "100373":
                    case "100374":
                    case "100376":
                    case "100375":
                    case "100379":
                    case "100380":
                        // A mode button without its own ButtonObject gets the mode implied by its
                        // code, so one path serves both preset and bare buttons. For example, code
                        // "100379" with no object becomes Quote.
                        if (ConvertUtil.Instance.ToString(posbutton.ButtonObject) == "")
                        {
                            switch (posbutton.ButtonValue)
                            {
                                case "100373":
                                    posbutton.ButtonObject = LoginPOS.E_POSMode.Sale;
                                    break;
                                case "100374":
                                    posbutton.ButtonObject = LoginPOS.E_POSMode.Processing;
                                    break;
                                case "100376":
                                    posbutton.ButtonObject = LoginPOS.E_POSMode.Rental;
                                    break;
                                case "100375":
                                    posbutton.ButtonObject = LoginPOS.E_POSMode.Layaway;
                                    break;
                                case "100379":
                                    posbutton.ButtonObject = LoginPOS.E_POSMode.Quote;
                                    break;
                                case "100380":
                                    posbutton.ButtonObject = LoginPOS.E_POSMode.WorkOrder;
                                    break;
                            }
                        }
                        // If ButtonObject was preset, it must hold a boxed E_POSMode, or this cast
                        // throws InvalidCastException.
                        LoginPOS.Instance.ChangePOSMode((LoginPOS.E_POSMode)posbutton.ButtonObject);
                        break;
                    case "100377":
                    case "100378":
                        // These two codes are handled entirely by the header component for the
                        // current mode.
                        this.IPOSMainHBiz.Action(posbutton);
                        break;
                    default:
                        // Any other button code is rejected with the localized message for
                        // language key "5593".
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
                }
            }
            catch { throw; }
        }
        #endregion

        #region [Events]
        public event System.EventHandler OnClearAll;
        /// <summary>
        /// Handlers receive this object as sender and null, not EventArgs.Empty, as the event
        /// argument.
        /// </summary>
        public virtual void RaiseClearAll()
        {
            try
            {
                if (this.OnClearAll != null)
                {
                    this.OnClearAll(this, null);
                }
            }
            catch { throw; }
        }
        public event System.EventHandler OnSaveComplete;
        public virtual void RaiseSaveComplete()
        {
            try
            {
                if (OnSaveComplete != null)
                {
                    this.OnSaveComplete(this, null);
                    // The daemon event is raised only when save-complete handlers exist, and only
                    // after they all return. If none are subscribed, or one throws,
                    // OnExecuteDaemon is not raised from here.
                    RaiseExecuteDaemon();
                }
            }
            catch { throw; }
        }
        public event System.EventHandler OnExecuteDaemon;
        public void RaiseExecuteDaemon()
        {
            try
            {
                if (OnExecuteDaemon != null)
                {
                    this.OnExecuteDaemon(this, null);
                }
            }
            catch { throw; }
        }
        #endregion

        #region [Static]
        /// <summary>
        /// Reads the same POSMode as Create_Instance, so the returned main class and its components
        /// match the mode. As in Create_Instance, Sale, Processing and any other unlisted mode fall
        /// to the Sale class.
        /// </summary>
        public static BLPOSMainAbstract GetBLPOSMain(IPOSMainFormBiz iposmainform)
        {
            try
            {
                switch (LoginPOS.Instance.POSMode)
                {
                    case LoginPOS.E_POSMode.WorkOrder:
                        return new BLPOSMainWorkOrder(iposmainform);
                    case LoginPOS.E_POSMode.Layaway:
                        return new BLPOSMainLayaway(iposmainform);
                    case LoginPOS.E_POSMode.Quote:
                        return new BLPOSMainQuote(iposmainform);
                    case LoginPOS.E_POSMode.Rental:
                        return new BLPOSMainRental(iposmainform);
                    default:
                        return new BLPOSMainSale(iposmainform);
                }
            }
            catch { throw; }
        }
        #endregion

        // 2013.06.30 - 한달 마감 시 업무 종료
        protected virtual void CheckWorkEnd()
        {
            try
            {
                Boolean iswarning = false;
                // No check happens unless work-end data is loaded and the option is
                // LastDayWarning.
                if (LoginPOS.Instance.WorkEnd == null) return;//업무종료정보가 setting되지 않은 경우 리턴
                if (LoginPOS.Instance.WorkEndOption != LoginPOS.E_WorkEndOption.LastDayWarning) return;//한달마감이 아닌 경우 리턴

                // Both dates are compared as plain integers. The check relies on a later bill date
                // giving a larger number.
                Int32 hdate = ConvertUtil.Instance.ToInt32(LoginPOS.Instance.WorkEnd.HDATE);
                Int32 cdate = ConvertUtil.Instance.ToInt32(BizUtil.Instance.MakeBillDate());
                Int32 ctime = DateTime.Now.Hour;

                // A WorkEndHour below 12 means business may run past midnight, so the previous
                // bill date is still allowed. For example, with WorkEndHour 2 and hdate one less
                // than cdate, a warning appears at hour 3 but not at hour 1.
                if (LoginPOS.Instance.WorkEndHour < 12)//영업시간이 12시 이후로 끝나면 오늘과 어제를 마감처리
                {
                    if (hdate < cdate - 1) iswarning = true;
                    if (hdate < cdate && ctime > LoginPOS.Instance.WorkEndHour) iswarning = true;
                }
                else//영업시간이 12시 이전에 끝나면 오늘만 마감처리
                {
                    if (hdate < cdate) iswarning = true;
                    // With WorkEndHour 22, a warning appears whenever hdate is older than today,
                    // or at hour 23 whatever hdate is. At hour 22 itself there is no warning,
                    // because the comparison is strict.
                    if (ctime > LoginPOS.Instance.WorkEndHour) iswarning = true;
                }

                //경고조건에 부합하지 않으면 리턴
                if (!iswarning) return;

                // Only an informational message is shown; nothing here stops the sale.
                POSMessageBox.ShowsInfomation("5867", "5678");
            }
            catch { throw; }
        }
        #region [Events Handler]
        /// <summary>
        /// This is an empty hook that mode subclasses may override to react to payment changes.
        /// </summary>
        protected virtual void IPOSPaymentBiz_OnPaymentChange(object sender, EventArgs e) { }
        // 2013.09.24 - 아이템 추가 이벤트가 발생하면 업무종료 체크
        protected virtual void IPOSItemBiz_OnItemAdded(object sender, EventArgs e)
        {
            try
            {
                // Errors from the check are reported here rather than passed back to whatever
                // raised OnItemAdded.
                this.CheckWorkEnd();
            }
            catch (Exception ex) { UMessageBox.NotifyErrorStatus(ex); }
        }
        #endregion
    }

    // 2013.09.27 - 실제 모드별 클래스
    public class BLPOSMainQuote : BLPOSMainAbstract
    {
        /// <summary>
        /// Each mode class only forwards to the shared constructor. The mode-specific behaviour
        /// comes from the components that Create_Instance builds.
        /// </summary>
        public BLPOSMainQuote(IPOSMainFormBiz iposmainform)
            : base(iposmainform)
        { }
    }
    public class BLPOSMainRental : BLPOSMainAbstract
    {
        public BLPOSMainRental(IPOSMainFormBiz iposmainform)
            : base(iposmainform)
        { }
    }
    public class BLPOSMainSale : BLPOSMainAbstract
    {
        public BLPOSMainSale(IPOSMainFormBiz iposmainform)
            : base(iposmainform)
        { }
    }
    public class BLPOSMainWorkOrder : BLPOSMainAbstract
    {
        public BLPOSMainWorkOrder(IPOSMainFormBiz iposmainform)
            : base(iposmainform)
        { }
    }
    public class BLPOSMainLayaway : BLPOSMainAbstract
    {
        public BLPOSMainLayaway(IPOSMainFormBiz iposmainform)
            : base(iposmainform)
        { }
    }
}
