/*
 * Declares the contracts of the POS business layer. IPOSMainBiz holds one instance of each area
 * interface: form, function, item, input box, payment, grid, customer, message and bill header.
 * Each area interface derives from IPOSMainBaseBiz, which lets it reach the others through that
 * hub. Several areas declare a Raise method next to an event and accept POSButton or string codes
 * through Action overloads.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Untyped data contract: GetData, SaveData and NewItem all pass object, so implementers and
    /// callers must agree on the concrete type.
    /// </summary>
    public interface IBizLayer
    {
        object GetData();
        void SaveData(object obj);
        object NewItem();
    }

    /// <summary>
    /// SearchCustomer has a parameterless form and one that takes the search text, store, vendor,
    /// member and employee filters plus an isidno flag. RaiseCustomerChange and RaiseShippingChange
    /// are declared next to their events.
    /// </summary>
    public interface IPOSCustomerBiz : IPOSMainBaseBiz
    {
        void Action(Retail.Object.POSButton posbutton);
        void SearchCustomer();

        void SearchCustomer(string text, string store, string vendor, string member, string employee, bool isidno);

        void NewCustomer();
        void UpdateCustomer(string cardno);

        void ViewCustomer(string cardno);

        bool InputOrderCustomerInfo();

        void RaiseCustomerChange();

        void RaiseShippingChange();

        void pricelvlchange();
        event EventHandler OnCustomerChange;
        event EventHandler OnShippingChange;

        event EventHandler OnPriceLvlChange;
    }

    /// <summary>
    /// Action has four overloads, from a POSButton to a string value with an optional extension
    /// string and object. ExcutePOSFunction repeats the two string forms.
    /// </summary>
    public interface IPOSFunctionBiz : IPOSMainBaseBiz
    {
        void Action(Retail.Object.POSButton posbutton);
        void Action(string value);

        void Action(string value,string valueextend);

        void Action(string value, string valueextend, object valueobject);

        void ExcutePOSFunction(string value);

        void ExcutePOSFunction(string value,string valueextend);

        void CheckFunctionRole(string menuid);
    }

    /// <summary>
    /// Ties implementers to DevExpress. The grid and view are settable properties, and
    /// OnFocusedRowChangedEvent has the DevExpress FocusedRowChanged handler signature, so it can
    /// be subscribed directly to the view.
    /// </summary>
    public interface IPOSGridViewBiz : IPOSMainBaseBiz
    {
        DevExpress.XtraGrid.GridControl GridControl { get; set; }

        DevExpress.XtraGrid.Views.Grid.GridView ViewControl { get; set; }

        bool SortOrderDesc { get; set; }

        void GridViewRowMove(E_GridViewRowChangeKey ChangeKey);

        void OnFocusedRowChangedEvent(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e);

        void SetSortOrder();

        event EventHandler OnGridViewRowChangePress;
    }

    /// <summary>
    /// The InputBox_ handlers use the Windows Forms KeyPress, KeyDown and EventHandler signatures,
    /// so they can be attached directly to an edit control. InputString is read-only to callers.
    /// </summary>
    public interface IPOSInputBoxBiz : IPOSMainBaseBiz
    {
        string InputString { get; }

        void InputBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e);

        void InputBox_EditValueChanged(object sender, EventArgs e);

        void InputBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e);

        void ActionInputBox();

        void ClearInputBox();

        event EventHandler EditValueChanged;
    }

    public interface IPOSItemBiz : IPOSMainBaseBiz
    {
        int MaxSNO { get; set; }

        POSD SelectPOSD { get; set; }

        BLPOSItem BLPOSItem { get; set; }
        void Action(Retail.Object.POSButton posbutton);
        
        /// <summary>
        /// batchNo defaults to 0 and extentionObject to null, so callers that pass only an item
        /// code get those values.
        /// </summary>
        void SearchCode(string itemcode, int batchNo = 0, object extentionObject = null);

        /// <summary>
        /// Returns bool, unlike IPOSMainFormBiz.SearchBarcode, which returns the Item.
        /// </summary>
        bool SearchBarcode(string barcode);

        void AddPOSD(POSD posd, bool ispromotion);

        void ChangeSalesPrice(decimal price);

        /// <summary>
        /// Quantity arrives as object, so the implementer decides how to convert it.
        /// </summary>
        void ChangeQuantity(object quantity);

        LOGMODIFY MakeModifyLog(POSD posd, string processtype, string value);

        void ChangePOSD();

        void ClearVATCheck();

        void ReceiveCredit(string customercode, string storecreditReceived, string billtype, POSD.E_ItemKind itemkind);

        POSD AddNewVoucher(POSH posh, POSD posd, decimal amount);

        void RemoveReasonCode(POSD posd, string reason);

        event EventHandler OnItemAdded;
    }

    /// <summary>
    /// Common base of the area interfaces. Each one exposes the hub as a settable IPOSMainBiz
    /// property and declares CreateEvents.
    /// </summary>
    public interface IPOSMainBaseBiz
    {
        void CreateEvents();

        IPOSMainBiz IPOSMainBiz { get; set; }

    }

    /// <summary>
    /// Hub with a settable property for each area interface and a get-only DLPOSMain.
    /// RaiseClearAll, RaiseSaveComplete and RaiseExecuteDaemon are each declared next to their On
    /// event.
    /// </summary>
    public interface IPOSMainBiz
    {
        IPOSMainFormBiz IPOSMainFormBiz { get; set; }

        IPOSFunctionBiz IPOSFunctionBiz { get; set; }

        IPOSItemBiz IPOSItemBiz { get; set; }

        IPOSInputBoxBiz IPOSInputBoxBiz { get; set; }

        IPOSPaymentBiz IPOSPaymentBiz { get; set; }

        IPOSGridViewBiz IPOSGridViewBiz { get; set; }

        IPOSCustomerBiz IPOSCustomerBiz { get; set; }

        IPOSMessageBiz IPOSMessageBiz { get; set; }

        IPOSMainHBiz IPOSMainHBiz { get; set; }

        POSExpansion POSExpansion { get; set; }

        Retail.DataLayer.DLPOSMain DLPOSMain { get; }

        void Action(Retail.Object.POSButton posbutton);

        bool ClearMode { get; set; }

        void RaiseClearAll();

        event EventHandler OnClearAll;

        void RaiseSaveComplete();

        event EventHandler OnSaveComplete;

        void RaiseExecuteDaemon();

        event EventHandler OnExecuteDaemon;
    }

    /// <summary>
    /// Contract for controls rather than area bizs: it carries type, mode and selection state plus
    /// its own hub reference, and does not derive from IPOSMainBaseBiz.
    /// </summary>
    public interface IPOSMainControl
    {
        E_ControlType ControlType { get; set; }

        E_ControlMode ControlMode { set; get; }

        bool IsSelected { get; set; }

        void SelectedChange();

        IPOSMainBiz IPOSMainBiz { get; set; }

        void SetDesignPadding();
    }

    /// <summary>
    /// Form-level operations that return the domain object a dialog produced, such as Customer,
    /// Item, POSH, VoucherEntry or POSAC, or void when nothing comes back. SelectSubscription,
    /// SelectLockerH and SelectReservation take an item code that defaults to an empty string.
    /// </summary>
    public interface IPOSMainFormBiz
    {
        #region Form
        void CloseForm();
        #endregion

        string DataBaseBackUp();

        void Delivery(Retail.Object.POSH posh);

        Subscription SelectSubscription(string itemCode = "");

        void PausingSubscriptions();

        LockerH SelectLockerH(string itemCode = "");

        void ShowLockersSales();

        void SelectReservation(string itemCode = "");

        POSH OldPOSH { get; set; }

        void ScreenLock();
        void AllFunction();

        #region Customer

        Customer SearchCustomer();

        Customer SearchCustomer(string text, string store, string vendor, string member, string employee, bool isidno);

        Customer NewCustomer();

        Customer UpdateCustomer(string cardno);

        void ViewCustomer(string cardno);
        /// <summary>
        /// customer is save -> BLCustoemr.Cancel -> H.Cus_CODE = null
        /// </summary>
        /// <returns></returns>
        Customer CancelCustomer();

        bool DepositCustomer(POSH posh);

        void CreditReceived();

        void StoreCreditReceived();


        void MemberPointAdd();

        void MemberPointMinus();

        void MemberStoreCreditAdd();

        void MemberStoreCreditMinus();
        #endregion

        #region Item
        /// <summary>
        /// item search form ( Search text )
        /// </summary>
        /// <param name="searchtext"></param>
        /// <returns></returns>
        Item SearchItem(string searchtext);

        /// <summary>
        /// item search form ( Search text - Price level search )
        /// </summary>
        /// <param name="searchtext"></param>
        /// <returns></returns>
        Item SearchItemPriceLevel(string searchtext);

        /// <summary>
        /// Item search by barcode 
        /// </summary>
        /// <param name="barcodeno"></param>
        /// <returns></returns>
        Item SearchBarcode(string barcodeno, int batchNo = 0);


        SubstitutesItem SearchSubstitutesItem(string itemcode);

        POSD POSItemDisCount(POSD pOSD, Customer customer);

        /// <summary>
        /// Item add form 
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        Item NewItem(string barcode);

        /// <summary>
        /// Item modify form
        /// </summary>
        /// <param name="pOSD"></param>
        /// <param name="customer_CODE"></param>
        /// <returns></returns>
        Item UpdateItem(POSD pOSD, string customer_CODE);

        /// <summary>
        /// Item view form
        /// </summary>
        /// <param name="pOSD"></param>
        /// <param name="customer_CODE"></param>
        void ViewItem(POSD pOSD, string customer_CODE);

        /// <summary>
        /// check out item informaion
        /// </summary>
        /// <param name="item"></param>
        /// <param name="checkduplicate"></param>
        /// <param name="notexistmessage"></param>
        /// <param name="functioncheck"></param>
        void ItemMessage(Item item, bool checkduplicate, bool notexistmessage, bool functioncheck);

        string StyleItem(Item item);

        Item BoxItem(string parentitemcode);
        #endregion

        #region Memo


        bool MemoBill();

        #endregion

        #region search Bill
        POSH SearchBill(LoginPOS.E_POSMode SaleMode, string customername);
        #endregion

        #region Search OrderList
        POSH SearchOrderList();
        #endregion

        #region Discount
        POSH DiscountBill(POSH posh, Customer customer);
        #endregion

        #region MoveInventory
        void ReceivingProcess();

        void InventoryMove();

        void ViewGiftCardInfo();

        VoucherEntry ModifyGiftCard(VoucherEntry voucherEntry);

        void PointsToVoucher();
        #endregion

        void CashIn(string cashinout);

        void CashOut(string cashinout);

        void WorkEnd();

        void EmployeeEnd(string exitprogram);

        void EmployeeEndTotal();

        void EmployeeTimeCheck();

        void WorkChange();

        
        // 상품권 발행
        VoucherEntry IssueGiftCard();
        /// <summary>
        /// IssueGiftCard has four overloads, from no argument up to a bill, amount, type, validity
        /// TimeSpan and note.
        /// </summary>
        VoucherEntry IssueGiftCard(decimal amount);

        VoucherEntry IssueGiftCard(POSH posh, POSD posd, decimal amount);

        VoucherEntry IssueGiftCard(POSH posh, decimal amount, string giftcardType, TimeSpan validDuration, string note);

        VoucherEntry RechargeGiftCard();

        SerialItemTransaction SerialItemInsert(POSD pOSD);

        void SerialItemSearch();

        void ShowLicenseInfo();

        void ShowOrderForm();

        #region Scale
        Item SearchScaleItem(string aliasCode);

        bool ScaleItemSearch(POSD pOSD);
        #endregion

        /// <summary>
        /// 픽업 및 배달
        /// </summary>
        /// <param name="customer"></param>
        void Delivery(Customer customer);

        void DeliveryManage(Customer customer);

        void ShowNotice();
        #region Payment

        #region Numeric Pad
        /// <summary>
        /// Returns the entered value as a decimal; checkvalue defaults to false.
        /// </summary>
        decimal NumericPad(string title, string beforevalue, object defaultvalue, E_NumericPoint numericpoint, bool checkvalue = false);
        #endregion

        #region CreditCard
        /// <summary>
        /// Returns object, while the other single-tender payments return POSAC; PaymentMultiTender
        /// also returns object.
        /// </summary>
        object PaymentCash(string total, string tenderamount);

        POSAC PaymentStoreCredit(string remainamount, string availableamount);

        POSAC PaymentPoint(string remainamount, string availableamount);

        POSAC PaymentCredit(string remainamount, string availableamount);
        POSAC PaymentBankTransfer(string remainamount, string inputamount);

        POSAC PaymentInputCreditCard(string remainamount);

        POSAC PaymentExtra(string remainamount, string inputamount);

        POSAC PaymentVoucher(string remainamount, string inputamount);

        void PaymentVoucherReturn(decimal amount,bool isrefund);

        POSAC PaymentCreditCard(string remainamount, string inputamount);

        POSAC CAT_Terminal(int KIND, string Inst);

        POSAC PaymentCheck(string remainamount, string inputamount);

        void PaymentCheckingCheck();

        object PaymentMultiTender(decimal totalamount);

        void RefundMultiTender(decimal totalamount);

        string SelectCashApprovalCancelReason();

        #endregion

        void SelectPaymentEmployee(bool isoption);

        void XReport();

        void ZReport();
        void ZZReport();

        void SalesReportByBill();

        #endregion

        #region Machine
        #region Instance
        void SetPOSUnitDevices();
        #endregion  
        #endregion


        #region Role

        void RoleAction(string functioncode);

        void RoleAction(string functioncode, List<Employee> employeeList, string autharizationType);
        #endregion


        /// <summary>
        /// Takes the hub as an argument, unlike the other members here.
        /// </summary>
        bool InputWorkorderCustomerInfo(IPOSMainBiz IPOSMainBiz);

        bool RentalCustomerInfo();


        bool RentalReturn();

        void NoTaxJournal();

        void NoTaxItem();

        void TaxChangeItem();

        POSH BillRefund(LoginPOS.E_POSMode SaleMode);

        bool ReasonCodeTransaction(string reasoncode);

        bool ReasonCodeTransaction(POSH posh, string reasongroup);

        void SelectSampleItem(Promotion promotion, List<POSD> sampleitemlist);

        void CashDrawerOpen();

        System.Drawing.Bitmap GetReceiptImage(object receipt);

        void UseCoupon(string couponnumber);

        void ShowDemoInfo();

        bool CheckBatchNo(POSD posd, bool Expiredsale);

        /// <summary>
        /// 열려있는 화면의 Biz 들을 복사 복사한 Biz는 Instance Member 생성하지 않는다.
        /// 다른 신규 POSbiz 를 사용하는 Form 에서 같은 Biz 를 사용할수있도록 Biz Copy 본을 제공하여 화면 겹치기 버그를 해결하도록 한다.    
        /// </summary>
        /// <param name="alwaysRaizeClearAll">Code 실행후 ClearAll 를 함, 화면이 다른 Form 위에 겹쳐져 보여지기 때문에 실행후 초기화 필요.</param>
        void RunCodeInDiffrentMode(LoginPOS.E_POSMode pOSMode, out IPOSMainBiz IPOSMainBiz_Copy, Action code, bool alwaysRaizeClearAll = false);

        /// <summary>
        /// String-code counterpart of RunCodeInDiffrentMode: it takes a mode and an action code
        /// instead of a delegate and has no out copy.
        /// </summary>
        void RunActionInDiffrentMode(LoginPOS.E_POSMode pOSMode, string actionCode);
        
        void BioStarMainForm();

        /// <summary>
        /// Raise BackOffice State Change
        /// </summary>
        event EventHandler OnBackOfficeStateChange;

        string PriceLevel();

    }

    /// <summary>
    /// Bill header area: holds the current POSH and POSHOriginal, and declares SavePOSH with and
    /// without an explicit sale mode. The hold, quote, work order and layaway saves report success
    /// as bool.
    /// </summary>
    public interface IPOSMainHBiz : IPOSMainBaseBiz
    {
        POSH POSH { get; set; }

        /// <summary>
        /// save complete 시 saleqty 의 원본을 복원하기 위해 사용하는 용도로만 사용됨.
        /// </summary>
        POSH POSHOriginal { get; set; }

        void Action(POSButton posbutton);

        void ReceiptAction(string Type, Retail.Object.POSH posh);

        /// <summary>
        /// 현재 화면의 정보를 POSH 에 재반영 한다. 
        /// </summary>
        void ModifyPOSH();

        void RaiseChangePOSH();

        void RaiseReplacePOSH();

        void SavePOSH();

        void SavePOSH(Retail.Object.LoginPOS.E_POSMode saleMode);

        /// <summary>
        /// 판매 통계 >> 매출 통계(매출 통계정보 + 현금정보) 정보에 자료를 반영한다. 
        /// </summary>
        void SaveValidatePOSH();

        void ClearBillData();

        void InitReplacePOSH();

        void CleareThermalPrinter();

        /// <summary>
        /// pOSH defaults to null when the caller omits it.
        /// </summary>
        bool HoldBill(POSH pOSH = null);

        bool SaveQuoteBill();
        bool SaveWorkOrderBill();

        bool SaveLayawayBill();

        event EventHandler OnChangePOSH;
        event EventHandler OnReplacePOSH;
        event EventHandler OnCancelPOSH;
    }

    /// <summary>
    /// RaiseMessage takes ready text, while RaiseMessageCode takes a language code and has an
    /// overload that adds an isexception flag.
    /// </summary>
    public interface IPOSMessageBiz : IPOSMainBaseBiz
    {
        void ClearMessage();

        #region Event
        void RaiseMessage(string message);

        void RaiseMessageCode(string languagecode);
        void RaiseMessageCode(string languagecode, bool isexception);

        event EventHandler OnRaiseMessage;
        #endregion
    }

    /// <summary>
    /// Payment contract that keeps the collected POSAC records in POSACList. Payment has a
    /// one-string form and a form with total, tender and input amounts, and both report success as
    /// bool.
    /// </summary>
    public interface IPOSPayment : IPOSMainBaseBiz
    {
        List<POSAC> POSACList { get; set; }
        bool Payment(string inputamount);
        bool Payment(decimal totalamount, decimal tenderamount, string inputamount);
        bool Cancel(Retail.Object.POSAC posac);
    }

    /// <summary>
    /// Payment area: RaisePaymentChange is declared next to OnPaymentChange, and CancelAllPayment
    /// reports success as bool.
    /// </summary>
    public interface IPOSPaymentBiz : IPOSMainBaseBiz
    {
        event EventHandler OnPaymentChange;

        void Action(Retail.Object.POSButton posbutton);

        void RaisePaymentChange();

        bool CancelAllPayment();
    }
}
