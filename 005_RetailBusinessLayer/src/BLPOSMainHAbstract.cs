/*
 * Holds the bill being built at a point-of-sale screen (POSH) and an optional snapshot of a loaded
 * or refunded bill (POSHOriginal), recomputes its header totals, and saves, holds, cancels,
 * refunds or reopens bills. Button codes come in through Action or ReceiptAction and go to
 * handlers that mostly open a dialog through IPOSMainBiz.IPOSMainFormBiz, swap in the returned
 * bill, re-stamp it with ClearBillData and call ModifyPOSH so totals and listeners catch up.
 * SaveValidatePOSH prepares a bill by renumbering lines, filling tax rows, commission and points,
 * and SavePOSH writes it through stored-procedure parameters before ProcessAfterSaving handles the
 * drawer, receipt, mail, notifications and a fresh bill. State is shared through the POSH
 * instance, three events and singletons such as LoginPOS, LoginSystem and VarObject.g_BasInfo.
 * Quote, layaway, work-order and rental steps are virtual and throw in this class.
 */
namespace Retail.BusinessLayer
{
    using Retail.BusinessLayer.Commincations;
    using Retail.DataAccess;
    using Retail.DataLayer;
    using Retail.Object;
    using Object = Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Retail.Daemon;
    using Retail.BusinessLayer.Models;

    /// <summary>
    /// The explicit CleareThermalPrinter implementation can be reached only through an IPOSMainHBiz
    /// reference, not through a variable of this class type.
    /// </summary>
    public abstract class BLPOSMainHAbstract : IPOSMainHBiz, IPOSMainBaseBiz
    {
        #region Field

        private List<Object.POSH> m_POSHBillList;
        /// <summary>
        /// Gets a new DLBASD on every Billcode_Getdate call, and ChangePOSH makes that call on
        /// every recalculation.
        /// </summary>
        private DLBASD m_DLBASD;
        /// <summary>
        /// Created in the constructor and used only by ProcessAfterSaving to send Tender and
        /// CancelledOrder notifications for bills of type "10".
        /// </summary>
        private CommonucationCenter commonucationCenter;

        /// <summary>
        /// Filled from Field8 of the BASD entry "A0122", and SPriceCode from its Field9, each time
        /// Billcode_Getdate runs. Both stay empty until then, or while no such entry is in the "A0"
        /// list.
        /// </summary>
        public string HPriceCode = string.Empty;
        public string SPriceCode = string.Empty;

        /// <summary>
        /// Because this constructor is private, derived classes cannot reach it and must chain to
        /// the IPOSMainBiz overload.
        /// </summary>
        BLPOSMainHAbstract()
        {

        }
        #endregion
        #region constructor 

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iposmainbiz"></param>
        public BLPOSMainHAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                // Must be assigned first, because CreateNewBill writes IPOSMainBiz.ClearMode
                // before it does anything else.
                this.IPOSMainBiz = iposmainbiz;
                // Runs before BLReceiptFormatData and BLPOSItem exist, so this first pass through
                // DefaultValue, ClearBillData and RaiseChangePOSH must not need them. No
                // OnChangePOSH handler can be attached yet, so only a second display, if one is
                // present, is updated.
                this.CreateNewBill();

                this.BLReceiptFormatData = new BLReceiptFormatData();
                this.m_POSHBillList = new List<Object.POSH>();
                this.BLPOSItem = new BLPOSItem();

                commonucationCenter = new CommonucationCenter();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Properties

        public Retail.BusinessLayer.IPOSMainBiz IPOSMainBiz { get; set; }

        #endregion

        #region Method

        public void CreateEvents()
        {
            try
            {
                // Each call adds another subscription. Calling CreateEvents twice would run
                // IPOSMainBiz_OnClearAll, and so CreateNewBill, twice on every clear-all.
                this.IPOSMainBiz.OnClearAll += new EventHandler(this.IPOSMainBiz_OnClearAll);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Raised by RaiseChangePOSH with the live POSH as sender and null event data. Handlers run
        /// before the second display is refreshed.
        /// </summary>
        public event EventHandler OnChangePOSH;
        /// <summary>
        /// Raised only through RaiseReplacePOSH. HoldBill and orderBill call it right after
        /// swapping in a recalled bill, before ClearBillData re-stamps that bill.
        /// </summary>
        public event EventHandler OnReplacePOSH;
        /// <summary>
        /// Raised from CancelBill, after the cancel question and any reason-code dialog, with
        /// IPOSMainHBiz.POSH as sender.
        /// </summary>
        public event EventHandler OnCancelPOSH;

        #endregion

        #region Method

        /// <summary>
        /// The bill being edited. Some methods read it directly and others go through
        /// IPOSMainBiz.IPOSMainHBiz.POSH; the two are the same object only when IPOSMainHBiz refers
        /// back to this instance.
        /// </summary>
        public Object.POSH POSH { get; set; }

        /// <summary>
        /// Snapshot of a loaded bill. SearchBill stores the result of ObjectUtil.CopyObject,
        /// BillRefund stores the sale re-read from the backoffice, and CreateNewBill sets it to
        /// null. CalculateCommissioun and the receipt step in ProcessAfterSaving branch on it.
        /// </summary>
        public Object.POSH POSHOriginal { get; set; }

        public BLPOSItem BLPOSItem { get; set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posbutton"></param>
        public virtual void Action(POSButton posbutton)
        {
            try
            {
                // A null or empty ButtonValue does nothing and raises no error.
                if (string.IsNullOrEmpty(posbutton.ButtonValue))
                {
                    return;
                }

                // Each code maps to one handler. The four bill-search codes reuse SearchBill with
                // a different POS mode, and "100737" opens the order form without touching POSH.
                switch (posbutton.ButtonValue)
                {
                    case "100377":    //접수
                        this.ReceivingProcess();
                        break;
                    case "100378":   //이동
                        this.InventoryMove();
                        break;
                    case "100477":   //견적보관
                        this.SaveQuoteBill();
                        break;
                    case "100478":  //견적조회
                        this.SearchQuotation();
                        break;
                    case "100381":  //판매
                        this.SearchBill(Object.LoginPOS.E_POSMode.Sale);
                        break;
                    case "100503":  //할부판매
                        this.SearchBill(Object.LoginPOS.E_POSMode.LayAway);
                        break;
                    case "100504":  //예약판매
                        this.SearchBill(Object.LoginPOS.E_POSMode.Order);
                        break;
                    case "100664":  //렌탈판매
                        this.SearchBill(Object.LoginPOS.E_POSMode.Rental);
                        break;
                    case "100410":  //판매취소
                        this.CancelBill();
                        break;
                    case "100411":  //고객대기
                        this.HoldBill();
                        break;
                        
                    case "100697": //주문넣기(Service)
                        this.orderBill();
                        break;
                    case "100412":  //메모
                        this.MemoBill();
                        break;
                    case "100413":  //할인
                        this.DiscountBill();
                        break;
                    case "100415":  //출고처리
                        this.Delivery();
                        break;
                    case "100483":  //출고 관리
                        this.DeliveryManage();
                        break;
                    case "100514": // 일수계산기
                        this.NoTaxJournal();
                        break;
                    case "100516"://커미션찾기
                        this.CommissionBill();
                        break;
                    case "100524"://반품
                        this.BillRefund();
                        break;
                    case "100485"://할부세부관리
                        this.SaveLayawayBill();
                        break;
                    case "100500"://수리접수
                        this.SaveWorkOrderBill();
                        break;
                    case "100584": //입고
                        this.RentalReturn();
                        break;
                    case "100736":  //주문조회
                        this.SearchOrderList();
                        break;
                    case "100737": //공란주문보관
                        this.IPOSMainBiz.IPOSMainFormBiz.ShowOrderForm();
                        break;
                    default:
                        // Any code not listed throws the text of language entry "5593", so an
                        // unknown button surfaces as an error rather than being ignored.
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Entry point for actions started from a displayed receipt; the bill comes with the call
        /// instead of from a search dialog.
        /// </summary>
        public virtual void ReceiptAction(string Type, POSH posh)
        {
            try
            {
                // The role check uses the action code itself and runs before the switch, so a role
                // check that throws stops the refund or delivery before any state changes.
                this.IPOSMainBiz.IPOSFunctionBiz.CheckFunctionRole(Type);


                switch (Type)
                {
                    case "100524":
                        this.BillRefund(posh);
                        break;
                    case "100415":
                        this.Delivery(posh);
                        break;
                    default:
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method

        public void ModifyPOSH()
        {
            try
            {
                // One-shot skip: when IsSkipModifyPOSH is set, this call only clears the flag and
                // returns, so setting it suppresses exactly the next recalculation. DiscountBill
                // relies on this around ChangeSalesPrice.
                if (this.IsSkipModifyPOSH)
                {
                    IsSkipModifyPOSH = false;
                    return;
                }

                // Marks the bill as started. ClearBillData sets this back to false, so the flag
                // stays false only until the next recalculation.
                this.POSH.IsStartMake = true;
                // Tax is applied to IPOSMainHBiz.POSH before the totals pass, so ChangePOSH sums
                // line Tax values as they stand after SetPOSHTax.
                StoreTax.Instance.SetPOSHTax(this.IPOSMainBiz.IPOSMainHBiz.POSH);
                // Totals are recomputed before listeners are told, so OnChangePOSH handlers and
                // the second display see the updated Total.
                this.ChangePOSH();
                this.RaiseChangePOSH();
            }
            catch
            {
                throw;
            }
        }

        public void RaiseChangePOSH()
        {
            try
            {
                // Handlers receive the live POSH as sender; the second display gets the object
                // returned by ObjectUtil.CopyObject instead.
                if (this.OnChangePOSH != null)
                {
                    this.OnChangePOSH(this.POSH, null);
                }
                
                // The event has already fired at this point, so listeners are notified whether or
                // not a second display is configured.
                if (Object.LoginDevice.Instance.SecondDisplay == null)
                {
                    return;
                }

                Object.LoginDevice.Instance.SecondDisplay.ShowHalfDisplay();
                Object.LoginDevice.Instance.SecondDisplay.DisplayData(ObjectUtil.Instance.CopyObject(this.POSH) as Object.POSH);
                
            }
            catch
            {
                throw;
            }
        }

        public void RaiseReplacePOSH()
        {
            try
            {
                if (this.OnReplacePOSH != null)
                {
                    this.OnReplacePOSH(this.POSH, null);
                }
            }
            catch
            {
                throw;
            }
        }

        public virtual void SavePOSH()
        {
            try
            {
                // Passes the POS mode current at call time.
                this.SavePOSH(LoginPOS.Instance.POSMode);
            }
            catch
            {
                throw;
            }
        }

        public virtual void SavePOSH(Object.LoginPOS.E_POSMode saleMode)
        {
            try
            {
                //이후 모든 바코드 발행 순서는 Sales DB 리스트 순서 sp, pos, backoffice를 동일하게 저장 합니다.
                DLPOSH dlPOSH = new DLPOSH();

                //Backoffice 영수증 데이터
                List<DataAccess.CommandParameter> paramList = dlPOSH.GetSaveParam(this.POSH);

                // SaveExtraPOSH returns null in this class. A derived class that returns a bill
                // gets its parameters appended after the main bill's, and they run in the same
                // ExecProc call.
                POSH extraposh = this.SaveExtraPOSH();
                if (extraposh != null)
                    paramList.AddRange(dlPOSH.GetSaveParam(extraposh));


                //유통사 FTP Sales POS 주문서 전송을 위한 SP
                this.IPOSMainBiz.POSExpansion.SavePOSH(paramList, this.POSH);
                // Executes every collected parameter, including any added by
                // POSExpansion.SavePOSH, against the POS access layer. SetSaveParam and the
                // completion flag are reached only when this call does not throw.
                VarDataLayer.AccessPOS.ExecProc(ref paramList);

                dlPOSH.SetSaveParam(this.POSH);
                LoginPOS.Instance.SavePOSHCompleted = true;
            }
            catch (Exception ex)
            {
                // Recovery on any save failure: show error "7005", recover HNO, flag CheckBool,
                // log the error and a JSON dump of the bill, cancel all payments, delete the
                // partial bill, blank HNO and recalculate. It then throws an empty-message
                // JalvaNiaException, so ProcessAfterSaving never runs for a failed save.
                POSMessageBox.ShowsError("7005");

                // Keys are compared in lowercase. The null-conditional chain leaves HNO null when
                // no "@hno" parameter or value exists. POSH.CommandParameter itself has to be
                // non-null here.
                if (string.IsNullOrWhiteSpace(this.POSH.HNO))
                    this.POSH.HNO = this.POSH.CommandParameter.SqlParamList.Where(m => m.Key.ToLower() == "@hno").FirstOrDefault()?.Value?.ToString();

                this.POSH.CheckBool = "1";
                LoginSystem.Instance.WriteErrorLog(ex);
                LoginSystem.Instance.WriteSalesLog(this.POSH, Newtonsoft.Json.JsonConvert.SerializeObject(this.POSH, Newtonsoft.Json.Formatting.Indented));

                this.IPOSMainBiz.IPOSPaymentBiz.CancelAllPayment();
                // DeletePOSH logs and swallows its own errors, so a failed delete does not stop
                // the rest of this recovery.
                DeletePOSH(this.POSH);
                this.POSH.HNO = string.Empty;
                // HNO is blanked before the recalculation, so the bill on screen no longer carries
                // the number of the failed save. A pending IsSkipModifyPOSH flag would consume
                // this call.
                this.ModifyPOSH();

                throw new JalvaNiaException(string.Empty);
            }

            try
            {
                // Reached only after the save block completed without an exception; errors from
                // the follow-up steps propagate unchanged.
                this.ProcessAfterSaving(this.POSH);
            }
            catch
            {
                throw;
            }
        }

        private void DeletePOSH(Object.POSH posh)
        {
            try
            {
                var resut = new DLPOSH();
                // Passes "0" as the second argument. Failures are written to the error log and not
                // rethrown.
                resut.DeletePOSH(posh, "0");
            }
            catch(Exception ex)
            {
                LoginSystem.Instance.WriteErrorLog(ex);
            }
        }

        public void SaveValidatePOSH()
        {
            try
            {
                // Runs the virtual overload on the live POSH: InitPOSHBeforeSave for every bill,
                // then commission and points for basic-sale bills only.
                this.SaveValidatePOSH(this.POSH);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Internal Method

        public void ClearBillData()
        {
            try
            {
                // RowState is set to None and then Inserted, the same kind of pair that HoldBill
                // and orderBill use with None and Modified. The bill ends in Inserted.
                this.POSH.RowState = E_RowState.None;
                this.POSH.RowState = E_RowState.Inserted;
                // Store and POS codes come from the logged-in employee and POS, so every bill
                // reopened through this method is re-stamped with this terminal's codes.
                this.POSH.Store_CODE = Object.LoginEmployee.Instance.Store_CODE;
                this.POSH.POS_CODE = Object.LoginPOS.Instance.POSCode;
                // BillType follows the current POS mode through GetBillType. Modes not listed
                // there give an empty string, which overwrites any type the loaded bill carried.
                this.POSH.BillType = this.GetBillType();
                // Status, return, cash, change and paid fields are reset to "0" and the signature
                // to empty, whatever the loaded bill held.
                this.POSH.Status = "0";
                this.POSH.ReturnCHK = "0";
                this.POSH.CashCHK = "0";
                this.POSH.ChangeAmount = "0";
                this.POSH.PaidAmount = "0";
                this.POSH.SignImage = "";

                // Also resets shared session state: the selected employee and the promotion group
                // index start over with each cleared bill.
                LoginEmployee.Instance.ClearSelectedEmployee();
                LoginPromotion.Instance.GroupIndex = 0;
                // Stays false only until the next ModifyPOSH sets it true again.
                this.POSH.IsStartMake = false;
            }
            catch
            {
                throw;
            }
        }

        public void InitReplacePOSH()
        {
            try
            {
                // Payments of the reopened bill are dropped before clearing and recalculating, so
                // its TenderAmount comes out as zero. SetGridItemFocus then selects the line with
                // the highest SNO.
                this.POSH.POSACList.Clear();
                this.ClearBillData();
                this.ModifyPOSH();
                this.SetGridItemFocus();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Private Method

        protected string ErrMessage
        {
            get
            {
                // Formats language entry "7130" with the current POS mode name. The base versions
                // of SaveQuoteBill, SaveLayawayBill, SaveWorkOrderBill and RentalReturn throw this
                // text.
                return string.Format(LoginLanguage.Instance.GetValue("7130"), Object.LoginPOS.Instance.POSMode.ToString());
            }
        }

        void IPOSMainHBiz.CleareThermalPrinter()
        {
            try
            {
                // Clears the printer through the receipt formatter, then drops its printer name.
                this.BLReceiptFormatData.m_BLReceiptFormatDataPrint.CleareThermalPrinter();
                this.BLReceiptFormatData.PrinterName = null;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Created in the constructor after CreateNewBill. ProcessAfterSaving and SaveSendMail set
        /// its ValuePOSH just before each use.
        /// </summary>
        public BLReceiptFormatData BLReceiptFormatData { get; set; }

        public bool IsSkipModifyPOSH { get; set; }
        #endregion

        #region Method

        public void ReceivingProcess()
        {
            try
            {
                // Runs only on an empty bill. With any line present the button does nothing and
                // shows no message.
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count.Equals(0))
                {
                    return;
                }

                // Switches to the backoffice access layer before the receiving screen opens;
                // message "5776" is raised afterwards.
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Backoffice);

                this.IPOSMainBiz.IPOSMainFormBiz.ReceivingProcess();
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5776");
            }
            catch
            {
                throw;
            }
        }

        public void InventoryMove()
        {
            try
            {
                // Same empty-bill guard and backoffice switch as ReceivingProcess, followed by
                // message "5104".
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count.Equals(0))
                {
                    return;
                }

                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Backoffice);

                IPOSMainBiz.IPOSMainFormBiz.InventoryMove();
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5104");
            }
            catch
            {
                throw;
            }
        }

        public virtual bool SaveQuoteBill()
        {
            try
            {
                // The base version always throws ErrMessage, so this button fails unless a derived
                // class overrides it.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posmode"></param>
        /// <returns></returns>
        public virtual bool SearchBill(Object.LoginPOS.E_POSMode posmode, Object.POSH pOSH = null)
        {
            try
            {
                // A bill passed in by the caller skips the search dialog, which is how
                // SearchOrderList opens a bill it has already fetched. An empty search result
                // returns false and leaves the current bill untouched.
                if (pOSH == null)
                    pOSH = this.IPOSMainBiz.IPOSMainFormBiz.SearchBill(posmode, "");

                if (pOSH == null)
                {
                    return false;
                }

                // Clear-all runs before the swap. If RaiseClearAll raises OnClearAll, the handler
                // added by CreateEvents runs CreateNewBill on the old bill first, and only then is
                // the found bill installed.
                this.IPOSMainBiz.RaiseClearAll();

                this.POSH = pOSH;
                // The snapshot is taken before InitReplacePOSH drops payments and re-stamps codes,
                // so POSHOriginal reflects the bill as it was loaded.
                this.POSHOriginal = ObjectUtil.Instance.CopyObject(this.POSH) as POSH;

                this.InitReplacePOSH();
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4485");

                return true;
            }
            catch
            {
                throw;
            }
        }

        virtual protected void SearchOrderList()
        {
            try
            {
                Object.POSH pOSH = this.IPOSMainBiz.IPOSMainFormBiz.SearchOrderList();

                if (pOSH == null)
                {
                    return;
                }

                // Routes by bill type: layaway, order and rental reopen through SearchBill in the
                // matching mode, purchase goes to SearchQuotation, and reserve goes to HoldBill.
                // Any other type throws. The last two keep their own guards, so HoldBill, for
                // example, returns false when the current bill is not a basic sale.
                if (pOSH.BillType == POSH.UnitCodeBillType.LayAway.Value)
                {
                    SearchBill(LoginPOS.E_POSMode.LayAway, pOSH);
                }
                else if (pOSH.BillType == POSH.UnitCodeBillType.Order.Value)
                {
                    SearchBill(LoginPOS.E_POSMode.Order, pOSH);
                }
                else if (pOSH.BillType == POSH.UnitCodeBillType.Rental.Value)
                {
                    SearchBill(LoginPOS.E_POSMode.Rental, pOSH);
                }
                else if (pOSH.BillType == POSH.UnitCodeBillType.Purchase.Value)
                {
                    this.SearchQuotation(pOSH);
                }
                else if (pOSH.BillType == POSH.UnitCodeBillType.Reserve.Value)
                {
                    HoldBill(pOSH);
                }
                else
                {
                    throw new JalvaNiaException("Not Valid Bill Type For Order List");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Private Method

        private void CancelBill()
        {
            try
            {
                // Declining throws an empty-message exception instead of returning, so the cancel
                // ends as an aborted action.
                if (!POSMessageBox.ShowsQuestion("5166", "3072"))
                {
                    throw new JalvaNiaException(string.Empty);
                }

                // When Field8 of BASD "A0133" is "1", a reason code is required. Leaving that
                // dialog without one calls IPOSFunctionBiz.Action with an empty code and keeps the
                // bill intact.
                if (Object.VarObject.g_BasInfo.GetBASD("A0133").Field8.Equals("1"))
                {
                    if (!this.IPOSMainBiz.IPOSMainFormBiz.ReasonCodeTransaction("H"))
                    {
                        this.IPOSMainBiz.IPOSFunctionBiz.Action("");
                        return;
                    }
                }

                // The order of steps is: listeners hear the cancel, the second display shows the
                // still-filled bill, one modify-log row per line is written, and only then does
                // clear-all empty the screen. Clearing earlier would leave no lines to log.
                this.RaiseCancelPOSH();

                if (LoginDevice.Instance.SecondDisplay != null)
                {
                    LoginDevice.Instance.SecondDisplay.ShowHalfDisplay();
                    LoginDevice.Instance.SecondDisplay.DisplayData(ObjectUtil.Instance.CopyObject(this.POSH) as Object.POSH);
                }

                List<Object.LOGMODIFY> logModifyList = new List<Object.LOGMODIFY>();
                // Builds one LOGMODIFY per line with the cancel process type. An empty bill writes
                // an empty list.
                this.POSH.POSDList.ForEach(
                    (Object.POSD pOSD) =>
                    {
                        Object.LOGMODIFY logModify = this.IPOSMainBiz.IPOSItemBiz.MakeModifyLog(pOSD, Object.LOGMODIFY.UnitCodeProcessType.Cancel.Value, string.Empty);
                        logModifyList.Add(logModify);
                    });

                this.IPOSMainBiz.DLPOSMain.SaveLogModify(logModifyList);
                this.IPOSMainBiz.RaiseClearAll();
                LoginDevice.Instance.LineDisplayDefault();
            }
            catch
            {
                throw;
            }
        }

        public bool HoldBill(Object.POSH pOSH = null)
        {
            try
            {
                // Only basic-sale bills can be held or recalled; any other type returns false
                // without a message.
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.BillType.Equals(Object.POSH.UnitCodeBillType.SaleBasic.Value))
                {
                    return false;
                }

                // A line of item type "I0110", "I0109" or "I0111" blocks both holding and recall.
                // Each throws its language text, and the last two share entry "7688".
                if (POSH.POSDList.Any(d => d.ItemType == "I0110"))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7687"));
                }
                if (POSH.POSDList.Any(d => d.ItemType == "I0109"))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7688"));
                }
                if (POSH.POSDList.Any(d => d.ItemType == "I0111"))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7688"));
                }

                //고객대기 리스트 불러오기
                if (this.POSH.POSDList.Count.Equals(0) || pOSH != null)
                {
                    // Recall path, taken when the bill is empty or a bill was passed in. Without a
                    // passed bill, the hold list opens in Hold mode, and no selection returns
                    // false.
                    if (pOSH == null)
                        pOSH = this.IPOSMainBiz.IPOSMainFormBiz.SearchBill(Object.LoginPOS.E_POSMode.Hold, "");

                    if (pOSH == null)
                    {
                        return false;
                    }

                    // DeepCopyObjectValue fills a fresh POSH from the recalled bill. This separate
                    // object, not the live bill, is what is written back to the databases below.
                    Object.POSH posh = new Object.POSH();
                    ObjectUtil.Instance.DeepCopyObjectValue(pOSH, posh);

                    // Clear-all resets the previous bill before the swap. OnReplacePOSH fires
                    // while the recalled bill still has its stored codes and type, before
                    // ClearBillData re-stamps them.
                    this.IPOSMainBiz.RaiseClearAll();
                    this.POSH = pOSH;
                    this.RaiseReplacePOSH();

                    this.ClearBillData();
                    this.ModifyPOSH();

                    // MaxSNO is assigned on every line, so it ends with the last line's SNO. Every
                    // line and payment is then given the basic-sale bill type.
                    this.POSH.POSDList.ForEach(
                        (Object.POSD p) =>
                        {
                            this.IPOSMainBiz.IPOSItemBiz.MaxSNO = p.SNO;
                            p.BillType = Object.POSH.UnitCodeBillType.SaleBasic.Value;
                        });

                    // Approval dates of payments are reformatted with DateTimeFormat.D.
                    this.POSH.POSACList.ForEach((Object.POSAC P) =>
                    {
                        P.AppDate = DateUtil.Instance.GetFormatString(P.AppDate, DateUtil.DateTimeFormat.D);
                    });
                    this.POSH.POSACList.ForEach(
                        (Object.POSAC p) =>
                        {
                            p.BillType = Object.POSH.UnitCodeBillType.SaleBasic.Value;
                        });

                    //VAT 저장을 Hold 에 POS Bill Type 과 Status 가 수정이 안되서 추가 합니다.
                    posh.Status = "1";
                    // The copy is stamped with the current employee, moved from None to Modified,
                    // and its lines and payments get bill type "12" before sp_POSH_Update is built
                    // from it.
                    posh.Reg_Employee = LoginEmployee.Instance.Employee_CODE;
                    posh.RowState = E_RowState.None;
                    posh.RowState = E_RowState.Modified;

                    posh.POSACList.ForEach(p => p.BillType = "12");
                    posh.POSDList.ForEach(p => p.BillType = "12");
                    // Written to the backoffice first. The POS database gets the same command
                    // unless training mode is on or IsDatabaseSame is set.
                    this.SaveDataParam(VarDataLayer.AccessBackoffice, posh);

                    if (!LoginPOS.Instance.IsTraningMode && !LoginPOS.Instance.IsDatabaseSame)
                    {
                        this.SaveDataParam(VarDataLayer.AccessPOS, posh);
                    }

                    // Check Completed...
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4467");
                    // Returns true after message "4467".
                    return true;
                }

                //예약판매 보관
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count != 0)
                {
                    // Store path for a bill with lines: a bill that already has payments cannot be
                    // held and returns false silently.
                    return false;
                }

                // Declining raises message "7097" and returns false, so nothing is saved.
                if (!POSMessageBox.ShowsQuestion("4276", "3073"))
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessage(LoginLanguage.Instance.GetValue("7097"));
                    return false;
                }

                // The live bill takes the reserve type and is saved in Hold mode. In this class,
                // ProcessAfterSaving ends early for reserve bills without CreateNewBill, so the
                // clear-all below is what resets the screen.
                this.IPOSMainBiz.IPOSMainHBiz.POSH.BillType = Object.POSH.UnitCodeBillType.Reserve.Value;
                this.IPOSMainBiz.IPOSMainHBiz.SavePOSH(Object.LoginPOS.E_POSMode.Hold);
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessage(LoginLanguage.Instance.GetValue("4275"));

                this.IPOSMainBiz.RaiseClearAll();
                return true;
            }
            catch
            {
                throw;
            }
        }

        private void orderBill()
        {
            try
            {
                // Same pattern as HoldBill for the service order list: recall when the bill is
                // empty, store when it has lines. It has no item-type checks and uses Order_Item
                // mode, type "20" and the Orderlist bill type, and it returns nothing.
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.BillType.Equals(Object.POSH.UnitCodeBillType.SaleBasic.Value))
                {
                    return;
                }

                //고객대기 리스트 불러오기
                if (this.POSH.POSDList.Count.Equals(0))
                {
                    // Recall lists bills in Order_Item mode; no selection leaves the current bill
                    // as it is.
                    Object.POSH posh = this.IPOSMainBiz.IPOSMainFormBiz.SearchBill(Object.LoginPOS.E_POSMode.Order_Item, "");

                    if (posh == null)
                    {
                        return;
                    }

                    // posh2 is filled from the recalled bill and is the object written back below,
                    // while posh becomes the live bill.
                    Object.POSH posh2 = new Object.POSH();
                    ObjectUtil.Instance.DeepCopyObjectValue(posh, posh2);

                    this.IPOSMainBiz.RaiseClearAll();
                    this.POSH = posh;

                    this.RaiseReplacePOSH();

                    this.ClearBillData();
                    this.ModifyPOSH();

                    this.POSH.POSDList.ForEach(
                        (Object.POSD p) =>
                        {
                            this.IPOSMainBiz.IPOSItemBiz.MaxSNO = p.SNO;
                            p.BillType = Object.POSH.UnitCodeBillType.SaleBasic.Value;

                        });

                    this.POSH.POSACList.ForEach((Object.POSAC P) => {
                        P.AppDate = DateUtil.Instance.GetFormatString(P.AppDate, DateUtil.DateTimeFormat.D);
                    });
                    this.POSH.POSACList.ForEach(
                        (Object.POSAC p) =>
                        {
                            p.BillType = Object.POSH.UnitCodeBillType.SaleBasic.Value;

                        });

                    //VAT 저장을 Hold 에 POS Bill Type 과 Status 가 수정이 안되서 추가 합니다.
                    posh2.Status = "1";
                    posh2.Reg_Employee = LoginEmployee.Instance.Employee_CODE;
                    posh2.RowState = E_RowState.None;
                    posh2.RowState = E_RowState.Modified;

                    // Lines and payments of the copy get type "20", where HoldBill uses "12". The
                    // copy is then written to the backoffice and, under the same training-mode and
                    // IsDatabaseSame conditions as HoldBill, to the POS database.
                    posh2.POSACList.ForEach(p => p.BillType = "20");
                    posh2.POSDList.ForEach(p => p.BillType = "20");
                    this.SaveDataParam(VarDataLayer.AccessBackoffice, posh2);

                    if (!LoginPOS.Instance.IsTraningMode && !LoginPOS.Instance.IsDatabaseSame)
                    {
                        this.SaveDataParam(VarDataLayer.AccessPOS, posh2);
                    }

                    // Check Completed...
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4467");
                    return;
                }

                //주문넣기
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count != 0)
                {
                    // A bill that already has payments cannot be stored; the method returns
                    // silently.
                    return;
                }

                // Declining raises message "7097" and stores nothing.
                if (!POSMessageBox.ShowsQuestion("4276", "3073"))
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessage(LoginLanguage.Instance.GetValue("7097"));
                    return;
                }

                // The live bill takes the Orderlist type and is saved in Order_Item mode. Message
                // "4275" follows and the screen is cleared.
                this.IPOSMainBiz.IPOSMainHBiz.POSH.BillType = Object.POSH.UnitCodeBillType.Orderlist.Value;
                this.IPOSMainBiz.IPOSMainHBiz.SavePOSH(Object.LoginPOS.E_POSMode.Order_Item);
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessage(LoginLanguage.Instance.GetValue("4275"));

                this.IPOSMainBiz.RaiseClearAll();
            }
            catch
            {
                throw;
            }
        }

        private void MemoBill()
        {
            try
            {
                // The memo dialog edits the bill itself; false means nothing to report. Totals are
                // not recalculated here, only listeners are notified.
                if (!this.IPOSMainBiz.IPOSMainFormBiz.MemoBill())
                {
                    return;
                }

                this.RaiseChangePOSH();
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4394");
            }
            catch
            {
                throw;
            }
        }

        private void DiscountBill()
        {
            try
            {
                // An empty bill, or a Total of zero or less, returns silently, so there is nothing
                // to discount.
                if (this.POSH.POSDList.Count.Equals(0))
                {
                    return;
                }

                if (ConvertUtil.Instance.ToDecimal(this.POSH.Total) <= Decimal.Zero)
                {
                    return;
                }

                // Counts only lines of kind Item whose item has DiscountUse "1"; a count of zero
                // raises message "4521" with its second argument true.
                if (this.POSH.POSDList.FindAll(P => P.Item.DiscountUse == "1" && P.ItemKind == Object.POSD.E_ItemKind.Item).Count == 0)
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4521", true);
                }

                // When Field6 of BASD "A0202" is "0" and the bill already carries a discount,
                // every line's coupons and promotion discounts are cleared and totals recalculated
                // before the dialog opens. The new discount is therefore applied to undiscounted
                // prices.
                if (Object.VarObject.g_BasInfo.GetBASD("A0202").Field6.Equals("0") && ConvertUtil.Instance.ToDouble(this.POSH.DiscountAmount) > 0)
                {
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(this.ClearDiscount);
                    this.ModifyPOSH();
                }

                // The dialog returns a bill whose lines carry the discounted SalesPrice; null
                // means it was cancelled.
                Object.POSH posh = this.IPOSMainBiz.IPOSMainFormBiz.DiscountBill(this.POSH, this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer);

                if (posh == null)
                {
                    return;
                }

                // Each returned line is selected and its price passed through ChangeSalesPrice.
                // IsSkipModifyPOSH is set before every call, so if ChangeSalesPrice reaches
                // ModifyPOSH that call is skipped. The single ModifyPOSH after the loop does the
                // recalculation: three lines mean up to three skipped calls and one real pass.
                posh.POSDList.ForEach(P =>
                {
                    this.IPOSMainBiz.IPOSItemBiz.SelectPOSD = P;
                    this.IsSkipModifyPOSH = true;
                    this.IPOSMainBiz.IPOSItemBiz.ChangeSalesPrice(ConvertUtil.Instance.ToDecimal(P.SalesPrice));
                });

                this.ModifyPOSH();
                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4543");
            }
            catch
            {
                throw;
            }
        }

        private void ClearDiscount(POSD posd)
        {
            try
            {

                // Coupons are removed against IPOSMainHBiz.POSH before the promotion discount is
                // cleared on the line. DiscountBill passes this method to List.ForEach.
                this.BLPOSItem.RemoveCoupon(this.IPOSMainBiz.IPOSMainHBiz.POSH, posd);
                LoginPromotion.Instance.ClearDiscount(posd, true);
            }
            catch
            {
                throw;
            }
        }

        private void Delivery()
        {
            try
            {
                // Opens delivery for the current customer, then notifies listeners without
                // recalculating totals.
                this.IPOSMainBiz.IPOSMainFormBiz.Delivery(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer);
                this.RaiseChangePOSH();
            }
            catch
            {
                throw;
            }
        }

        private void Delivery(POSH posh)
        {
            try
            {
                // The receipt overload switches to the backoffice access layer first and passes
                // the receipt's bill instead of the customer. No change event follows.
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Backoffice);
                this.IPOSMainBiz.IPOSMainFormBiz.Delivery(posh);
            }
            catch
            {
                throw;
            }
        }

        private void DeliveryManage()
        {
            try
            {
                // Switches to the backoffice access layer, then opens delivery management for the
                // current customer.
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Backoffice);
                this.IPOSMainBiz.IPOSMainFormBiz.DeliveryManage(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer);
            }
            catch
            {
                throw;
            }
        }

        public void NoTaxJournal()
        {
            try
            {
                this.IPOSMainBiz.IPOSMainFormBiz.NoTaxJournal();
            }
            catch
            {
                throw;
            }
        }

        private void CommissionBill()
        {
            try
            {
                // Needs at least one line. When CheckCommission(POSH, true) returns true, the
                // method stops before any customer is asked for.
                if (this.POSH.POSDList.Count < 1)
                {
                    return;
                }

                if (this.IPOSMainBiz.IPOSItemBiz.BLPOSItem.CheckCommission(this.POSH, true))
                {
                    return;
                }

                // Whatever the customer search returns is passed to MakePOSDCommission for every
                // line. Lines for which that returns null get no entry.
                Object.Customer customer = this.IPOSMainBiz.IPOSMainFormBiz.SearchCustomer();

                foreach (Object.POSD posd in this.POSH.POSDList)
                {
                    Object.POSDCommission posdCommission = this.IPOSMainBiz.IPOSItemBiz.BLPOSItem.MakePOSDCommission(posd, customer);

                    if (posdCommission != null)
                    {
                        // Commissions are appended, so pressing the button again adds another
                        // entry per line unless CheckCommission stops it first.
                        posd.POSDCommissionList.Add(posdCommission);
                    }
                }

                // Notifies listeners through IPOSMainHBiz without recalculating totals.
                this.IPOSMainBiz.IPOSMainHBiz.RaiseChangePOSH();
            }
            catch
            {
                throw;
            }
        }

        private void BillRefund()
        {
            try
            {
                // A refund needs an empty bill; otherwise the text of language entry "5670" is
                // thrown.
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count.Equals(0))
                {
                    throw new JalvaNiaException(Object.LoginLanguage.Instance.GetValue("5670"));
                }

                // The dialog returns the original sale in the current POS mode. MakeRefundBill
                // rewrites it in place into a negative bill and returns at once for null, so the
                // null check after it still catches a cancelled dialog.
                Object.POSH pOSH = this.IPOSMainBiz.IPOSMainFormBiz.BillRefund(Object.LoginPOS.Instance.POSMode);

                MakeRefundBill(pOSH); //튜닝 영수증 환불 및 정상 환불

                if (pOSH == null)
                {
                    return;
                }

                // Clear-all runs before the refund bill becomes POSH. After that come
                // ClearVATCheck and a change event, then ClearBillData re-stamps store, POS and
                // type before ModifyPOSH computes the negative totals.
                this.IPOSMainBiz.RaiseClearAll();



                this.POSH = pOSH;
                this.IPOSMainBiz.IPOSItemBiz.ClearVATCheck();
                this.RaiseChangePOSH();


                this.ClearBillData();
                this.ModifyPOSH();

                // The sale is re-read from the backoffice by bill number, because the bill in hand
                // has been rewritten into a refund with no payments. Its payment amounts are
                // rounded to AmountPointCount with RountType1, and the result is kept as
                // POSHOriginal.
                Object.POSH pOSH2 = new POSH();

                DataLayer.DLPOSH dlPOSH = new DLPOSH();
                // Only the bill number is given as a filter; the five empty strings leave the
                // other filters of spView_POSH_Get blank.
                CommandParameter paramPOSH = dlPOSH.spView_POSH_Get(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, this.POSH.BillNumber);
                new CDataLayerBase(VarDataLayer.AccessBackoffice).GetDataSetProc(ref paramPOSH);

                pOSH2 = (Object.POSH)dlPOSH.FillData(paramPOSH);

                pOSH2.POSACList.ForEach((Object.POSAC p) =>
                {
                    p.CurrencyAmount = ConvertUtil.Instance.RoundAmount(p.CurrencyAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    p.PayAmount = ConvertUtil.Instance.RoundAmount(p.PayAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                });

                this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal = pOSH2;

                if (this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal == null)
                    return;

                // 환불부분 : Backoffice의 sp_SHIPINFOMATION_State_Update에서 DISCH 값이 9로 바뀌기 때문에,
                //            Customer 값만 있는 SHIPINFOMATION을 Update하여도 Backoffice에는 반영 되지 않음.
                //            4개의 구매방법중 DD/DO 방법만 DISCH가 999이며 Customer값이 있으며, 
                //            반품시 해당 고객의 DDCount, DOCount 를 -1 해주어야 한다.
                SHIPINFOMATION s = this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.SHIPINFOMATION;

                // Passes button "100427" with extend value "Refund" to the payment logic once the
                // refund bill and POSHOriginal are in place.
                this.IPOSMainBiz.IPOSPaymentBiz.Action(new POSButton()
                {
                    ButtonValue = "100427",
                    ButtonValueExtend = "Refund"
                });

                // The shipping update runs after the payment step, and any error in it is
                // swallowed, so a failed update does not undo the refund already under way.
                try
                {
                    // DLL 내에서 배송요청한 고객만 조회
                    if (!string.IsNullOrEmpty(s.Customer) && s.FinishCHK.Equals("0"))
                    {
                        // Only records with a customer and FinishCHK "0" are touched. FinishCHK is
                        // set to "9" on the record before the backoffice update is built from it.
                        s.FinishCHK = "9";

                        var param2 = new DataLayer.DLSHIPINFORMATION().sp_SHIPINFOMATION_State_Update(s);
                        new CDataLayerBase(VarDataLayer.AccessBackoffice).ExecProc(ref param2);
                    }
                }
                catch
                {
                    // Ignore Error : Refund Delivery Error
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Same flow as the parameterless refund, but it starts from a bill handed in through
        /// ReceiptAction, so no search dialog opens.
        /// </summary>
        private void BillRefund(POSH posh)
        {
            try
            {
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count.Equals(0))
                {
                    throw new JalvaNiaException(Object.LoginLanguage.Instance.GetValue("5670"));
                }

                // The caller's object is rewritten in place, so the receipt's bill itself becomes
                // the refund bill and then the live POSH.
                MakeRefundBill(posh); //튜닝 영수증 환불 및 정상 환불

                if (posh == null)
                {
                    return;
                }

                this.IPOSMainBiz.RaiseClearAll();


                this.POSH = posh;
                this.IPOSMainBiz.IPOSItemBiz.ClearVATCheck();
                this.RaiseChangePOSH();


                this.ClearBillData();
                this.ModifyPOSH();

                Object.POSH pOSH2 = new POSH();

                DataLayer.DLPOSH dlPOSH = new DLPOSH();
                CommandParameter paramPOSH = dlPOSH.spView_POSH_Get(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, posh.BillNumber);
                new CDataLayerBase(VarDataLayer.AccessBackoffice).GetDataSetProc(ref paramPOSH);

                pOSH2 = (Object.POSH)dlPOSH.FillData(paramPOSH);

                pOSH2.POSACList.ForEach((Object.POSAC p) =>
                {
                    p.CurrencyAmount = ConvertUtil.Instance.RoundAmount(p.CurrencyAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    p.PayAmount = ConvertUtil.Instance.RoundAmount(p.PayAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                });

                this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal = pOSH2;

                if (this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal == null)
                    return;

                // 환불부분 : Backoffice의 sp_SHIPINFOMATION_State_Update에서 DISCH 값이 9로 바뀌기 때문에,
                //            Customer 값만 있는 SHIPINFOMATION을 Update하여도 Backoffice에는 반영 되지 않음.
                //            4개의 구매방법중 DD/DO 방법만 DISCH가 999이며 Customer값이 있으며, 
                //            반품시 해당 고객의 DDCount, DOCount 를 -1 해주어야 한다.
                SHIPINFOMATION s = this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.SHIPINFOMATION;

                this.IPOSMainBiz.IPOSPaymentBiz.Action(new POSButton()
                {
                    ButtonValue = "100427",
                    ButtonValueExtend = "Refund"
                });

                try
                {
                    // DLL 내에서 배송요청한 고객만 조회
                    if (!string.IsNullOrEmpty(s.Customer) && s.FinishCHK.Equals("0"))
                    {
                        s.FinishCHK = "9";

                        var param2 = new DataLayer.DLSHIPINFORMATION().sp_SHIPINFOMATION_State_Update(s);
                        new CDataLayerBase(VarDataLayer.AccessBackoffice).ExecProc(ref param2);
                    }
                }
                catch
                {
                    // Ignore Error : Refund Delivery Error
                }
            }
            catch
            {
                throw;
            }
        }
        public virtual bool SaveLayawayBill()
        {
            try
            {
                // The base version always throws ErrMessage; only a derived class can make this
                // button work.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
        }


        public virtual bool SaveWorkOrderBill()
        {
            try
            {
                // The base version always throws ErrMessage; a derived class must override it.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
        }

        virtual protected void RentalReturn()
        {
            try
            {
                // The base version always throws ErrMessage; a derived class must override it.
                throw new JalvaNiaException(this.ErrMessage);
            }
            catch
            {
                throw;
            }
        }


        private void RaiseCancelPOSH()
        {
            try
            {
                if (this.OnCancelPOSH != null)
                {
                    this.OnCancelPOSH(this.IPOSMainBiz.IPOSMainHBiz.POSH, null);
                }
            }
            catch
            {
                throw;
            }
        }

        private void SaveDataParam(DataAccess.IAccessLayer iAccessLayer, POSH posh)
        {
            try
            {
                List<DataAccess.CommandParameter> paramList = new List<DataAccess.CommandParameter>();
                // RowStateCompare is copied from RowState before sp_POSH_Update builds the
                // command. The single command runs against whichever access layer the caller
                // passes.
                posh.RowStateCompare = posh.RowState;
                paramList.Add(new DLPOSH().sp_POSH_Update(posh));
                new CDataLayerBase(iAccessLayer).ExecProc(ref paramList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        private void CalculateCommissioun(Object.POSH posh)
        {
            try
            {
                // A negative Total with POSHOriginal present, which is the case after BillRefund,
                // skips commission entirely. A negative Total without POSHOriginal still computes.
                if (ConvertUtil.Instance.ToDecimal(posh.Total) < Decimal.Zero && this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal != null)
                {
                    return;
                }

                Decimal dCommissionAmount = default(decimal);

                foreach (Object.POSD posd in posh.POSDList)
                {
                    // Returned lines (ReturnCHK "1") get no new commission and are not counted.
                    if (posd.ReturnCHK == "1")
                    {
                        continue;
                    }

                    // A fixed ("F") commission is appended whenever MakePOSDCommission returns one
                    // for the item.
                    Object.POSDCommission posdCommissionFix = this.IPOSMainBiz.IPOSItemBiz.BLPOSItem.MakePOSDCommission(posd.Item, "F");

                    if (posdCommissionFix != null)
                    {
                        posd.POSDCommissionList.Add(posdCommissionFix);
                    }

                    // The customer ("C") commission is added only while the line's list is still
                    // empty. An F entry just added, or one from CommissionBill, therefore keeps it
                    // out. A null list gives a null count, which is not 0, so nothing is added
                    // either.
                    Object.POSDCommission posdCommissionCust = this.IPOSMainBiz.IPOSItemBiz.BLPOSItem.MakePOSDCommission(posd.Item, "C");                                       
                    if (posdCommissionCust != null && posd.POSDCommissionList?.Count == 0)
                    {
                        posd.POSDCommissionList.Add(posdCommissionCust);
                    }

                    // Every commission on the line is recalculated, including ones added earlier
                    // by CommissionBill. Each is rounded to CommissionPointCount with RountType1
                    // and numbered with the line's SNO.
                    foreach (Object.POSDCommission posdCommission in posd.POSDCommissionList)
                    {
                        Decimal dAmount = this.IPOSMainBiz.IPOSItemBiz.BLPOSItem.GetCommissionAmount(posd, posdCommission);
                        posdCommission.CommissionAmount = ConvertUtil.Instance.RoundAmount(dAmount, LoginSystem.Instance.CommissionPointCount, LoginSystem.Instance.RountType1);
                        posdCommission.SNO = posd.SNO.ToString();

                        // F entries are charged to the general member. C entries keep their
                        // customer, falling back to the general member when it is blank. Only C
                        // amounts go into the header total.
                        if (posdCommission.ManageSection == "F")
                        {
                            posdCommission.Customer_CODE = LoginSystem.Instance.GeneralMemberCode;
                        }
                        else if (posdCommission.ManageSection == "C")
                        {
                            if (string.IsNullOrWhiteSpace(posdCommission.Customer_CODE))
                                posdCommission.Customer_CODE = LoginSystem.Instance.GeneralMemberCode;

                            // The unrounded amounts are summed and rounded once below, so the
                            // header can differ from the sum of rounded entries. For example, with
                            // two places and half-up rounding, 1.004 + 1.004 gives entries of 1.00
                            // each and a header of 2.01.
                            dCommissionAmount += dAmount;
                        }
                    }
                }

                posh.CommissionAmount = ConvertUtil.Instance.RoundAmount(dCommissionAmount, LoginSystem.Instance.CommissionPointCount, LoginSystem.Instance.RountType1);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        private void PointAdd(Object.POSH posh)
        {
            try
            {
                // Bills for the general member earn no points, and CreatePoint is left unchanged.
                if (posh.Customer_CODE == LoginSystem.Instance.GeneralMemberCode)
                {
                    return;
                }

                decimal dSalesPoint = Decimal.Zero;     // Sales Point
                decimal dPointRate = Decimal.Zero;

                // Field1 of BASD "A0147" picks the method. "0" applies the rate of the setting
                // with level and payment type "99999" to the point base. "1" sums per-payment
                // rates at level "99999". "2" applies the customer group's rate. "3" sums
                // per-payment rates for that group. "4" uses per-item rates. Any other value
                // leaves dSalesPoint at zero.
                switch (Object.VarObject.g_BasInfo.GetBASD("A0147").Field1.ToString())
                {
                    case "0":
                        {
                            Object.PointSetting pointSetting = Object.VarObject.g_pointSetting.Find(p => p.MemberLevel == "99999" && p.PaymentType == "99999");
                            dPointRate = pointSetting == null ? decimal.Zero : ConvertUtil.Instance.ToDecimal(pointSetting.PointRate);

                            // A missing setting or a zero rate returns without writing
                            // CreatePoint, so the bill keeps whatever value it had.
                            if (dPointRate == decimal.Zero)
                            {
                                return;
                            }

                            // Example: a point base of 200 and a rate of 5 give 200 × 5 / 100 = 10
                            // points.
                            dSalesPoint = this.GetAmountOrItemPoint(posh, false) * (dPointRate / 100);
                        }
                        break;
                    case "1":  //결제별로 포인트 설정 (멤버레벨 99999)
                        {
                            dSalesPoint = this.GetPointByPayments(posh, "99999");
                        }
                        break;
                    case "2":  //멤버레벨별로 포인트 설정
                        {
                            Object.PointSetting pointSetting = Object.VarObject.g_pointSetting.Find(p => p.MemberLevel == posh.Customer.UserGroup);
                            dPointRate = pointSetting == null ? decimal.Zero : ConvertUtil.Instance.ToDecimal(pointSetting.PointRate);

                            if (dPointRate == decimal.Zero)
                            {
                                return;
                            }

                            dSalesPoint = this.GetAmountOrItemPoint(posh, false) * (dPointRate / 100);
                        }
                        break;
                    case "3": //멤버레벨별 + 결제별
                        {
                            dSalesPoint = this.GetPointByPayments(posh, posh.Customer.UserGroup);
                        }
                        break;
                    case "4": //아이템별
                        {
                            dSalesPoint = this.GetAmountOrItemPoint(posh, true);
                        }
                        break;
                }

                // Rounded to MemberPointCount with rounding type 0 before it is stored.
                posh.CreatePoint = ConvertUtil.Instance.RoundAmount(dSalesPoint, LoginSystem.Instance.MemberPointCount, 0);
            }

            catch (Exception err)
            {
                // Errors are reported through NotifyErrorStatus and not rethrown, so a points
                // failure does not stop SaveValidatePOSH.
                UMessageBox.NotifyErrorStatus(err);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        /// <param name="isitempoint"></param>
        /// <returns></returns>
        private decimal GetAmountOrItemPoint(Object.POSH posh, bool isitempoint)
        {
            try
            {
                decimal amount = decimal.Zero;

                // Field1 of "A0192" decides whether discounted lines count. Field1 of "A0193"
                // decides whether line tax is added to each amount.
                bool itemdiscountapply = ConvertUtil.Instance.ToBoolean(VarObject.g_BasInfo.GetBASD("A0192").Field1);
                bool itemtaxapply = ConvertUtil.Instance.ToBoolean(VarObject.g_BasInfo.GetBASD("A0193").Field1);

                foreach (POSD posd in posh.POSDList)
                {
                    // Only lines whose item has PointUse "1" count toward the base.
                    if (posd.Item.PointUse != "1")
                    {
                        continue;
                    }

                    // When discounted lines are excluded, any non-zero DiscountAmount drops the
                    // whole line.
                    if (!itemdiscountapply && ConvertUtil.Instance.ToDecimal(posd.DiscountAmount) != decimal.Zero)
                    {
                        continue;
                    }

                    decimal amt = ConvertUtil.Instance.ToDecimal(posd.Amount);

                    if (itemtaxapply)
                    {
                        amt = amt + ConvertUtil.Instance.ToDecimal(posd.Tax);
                    }

                    // Item mode adds amt × item PointRate / 100 for each line, while amount mode
                    // adds raw amounts and leaves the rate to the caller. Example: amounts 100 and
                    // 50 with item rates 2 and 0 give 2 in item mode and 150 in amount mode.
                    if (isitempoint)
                    {
                        decimal itempoint = ConvertUtil.Instance.ToDecimal(posd.Item.PointRate);
                        amount = amount + (itempoint == decimal.Zero || amt == decimal.Zero ? decimal.Zero : amt * itempoint / 100);
                    }
                    else
                    {
                        amount = amount + amt;
                    }
                }

                // When Field1 of "A0148" is "1", the base is returned as is. Otherwise amounts
                // paid with the Point payment type are taken off, in item mode from the computed
                // points.
                if (VarObject.g_BasInfo.GetBASD("A0148").Field1 == "1")
                {
                    return amount;
                }

                decimal subamount = posh.POSACList.FindAll(P => P.PaymentType == Retail.Object.POSAC.UnitCodePaymentType.Point.Value).Sum(P => ConvertUtil.Instance.ToDecimal(P.PayAmount));
                // If the point payments exceed the base in absolute value, the result is zero.
                // Example: a base of 150 with 30 paid in points gives 120, and with 200 paid in
                // points gives 0.
                return Math.Abs(amount) < Math.Abs(subamount) ? decimal.Zero : amount - subamount;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        /// <param name="membergroup"></param>
        /// <returns></returns>
        private decimal GetPointByPayments(Object.POSH posh, string membergroup)
        {
            try
            {
                decimal dPoint = decimal.Zero;

                foreach (Object.POSAC posac in posh.POSACList)
                {
                    // For each payment, looks up the setting with the given member level and that
                    // payment's type. Types without a setting, or with a zero rate, add nothing.
                    Object.PointSetting pointSetting = Object.VarObject.g_pointSetting.Find(p => p.MemberLevel == membergroup && p.PaymentType == posac.PaymentType);
                    decimal dPointRate = pointSetting == null ? decimal.Zero : ConvertUtil.Instance.ToDecimal(pointSetting.PointRate);

                    if (dPointRate == Decimal.Zero)
                    {
                        continue;
                    }

                    // Example: cash 100 at rate 3 plus card 50 at rate 1 gives 3 + 0.5 = 3.5
                    // points.
                    dPoint = dPoint + (ConvertUtil.Instance.ToDecimal(posac.PayAmount) * (dPointRate / 100));
                }

                return dPoint;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Init Method

        private void CreateNewBill()
        {
            // ClearMode is set on IPOSMainBiz and is not reset in this method.
            this.IPOSMainBiz.ClearMode = true;

            try
            {
                // The existing POSH object is kept when there is one. Anything else holding a
                // reference to it sees the result of DefaultValue instead of a different object.
                if (POSH == null)
                {
                    POSH = new POSH();
                }

                // The snapshot of a loaded or refunded bill is dropped, so CalculateCommissioun
                // and the receipt step treat the next bill as new.
                POSHOriginal = null;

                this.POSH.DefaultValue();
                this.ClearBillData();
                this.RaiseChangePOSH();
            }
            catch
            {
                throw;
            }
        }

        private string GetBillType()
        {
            try
            {
                // Sale and Hold both map to the basic-sale type. Rental, LayAway, Purchase and
                // Order map to their own types, and any other mode, such as Order_Item or
                // Quotation, gives an empty string.
                switch (Object.LoginPOS.Instance.POSMode)
                {
                    case Object.LoginPOS.E_POSMode.Sale:
                        return Object.POSH.UnitCodeBillType.SaleBasic.Value;
                    case Object.LoginPOS.E_POSMode.Hold:
                        return Object.POSH.UnitCodeBillType.SaleBasic.Value;
                    case Object.LoginPOS.E_POSMode.Rental:
                        return Object.POSH.UnitCodeBillType.Rental.Value;
                    case Object.LoginPOS.E_POSMode.LayAway:
                        return Object.POSH.UnitCodeBillType.LayAway.Value;
                    case Object.LoginPOS.E_POSMode.Purchase:
                        return Object.POSH.UnitCodeBillType.Purchase.Value;
                    case Object.LoginPOS.E_POSMode.Order:
                        return Object.POSH.UnitCodeBillType.Order.Value;
                    default:
                        return string.Empty;
                }
            }
            catch
            {
                throw;
            }
        }

        private void ChangePOSH()
        {
            try
            {
                // Goes through the virtual overload, so a derived override also applies to every
                // ModifyPOSH call.
                this.ChangePOSH(this.POSH);
            }
            catch
            {
                throw;
            }
        }

        protected virtual void ChangePOSH(Object.POSH posh)
        {
            try
            {
                // One pass over lines and one over payments fill eleven accumulators. The header
                // fields are then written rounded: most to 15 places with RountType1,
                // DiscountAmount to AmountPointCount with type 0, and StandardCost, AvgCost and
                // Total to AmountPointCount with RountType1.
                decimal voucherAmount, storeCreditPayment, creditAmount, itemCost, itemAmount, discountAmount,
                    amount, tax, standardCost, avgCost, tenderAmount;

                itemAmount = decimal.Zero;
                discountAmount = decimal.Zero;
                voucherAmount = decimal.Zero;
                storeCreditPayment = decimal.Zero;
                creditAmount = decimal.Zero;
                amount = decimal.Zero;
                tax = decimal.Zero;
                tenderAmount = decimal.Zero;
                itemCost = decimal.Zero;

                decimal dTotal = Decimal.Zero;
                avgCost = decimal.Zero;
                standardCost = decimal.Zero;

                posh.POSDList.ForEach(posD =>
                {
                    // 오픈 가격 적용
                    if (ConvertUtil.Instance.ToDecimal(posD.Amount) == Decimal.Zero && posD.Item.OpenPrice)
                    {
                        // An open-price item whose Amount is zero takes DefaultPrice as both
                        // Amount and SalesPrice. This changes the line itself before it is summed.
                        posD.Amount = posD.DefaultPrice;
                        posD.SalesPrice = posD.DefaultPrice;
                    }

                    // Voucher, store-credit and credit lines feed only their own totals. Only Item
                    // lines add to amount, tax, costs, discount and item amount.
                    decimal posdAmount = ConvertUtil.Instance.ToDecimal(posD.Amount);
                    decimal posdTax = ConvertUtil.Instance.ToDecimal(posD.Tax);

                    //VoucherAmt
                    if (posD.ItemKind == Object.POSD.E_ItemKind.Voucher)
                        voucherAmount += posdAmount;
                    //StoreCreditAmt
                    else if (posD.ItemKind == Object.POSD.E_ItemKind.StoreCredit)
                        storeCreditPayment += posdAmount;
                    //CreditAmt
                    else if (posD.ItemKind == Object.POSD.E_ItemKind.Credit)
                        creditAmount += posdAmount;
                    else if (posD.ItemKind == Object.POSD.E_ItemKind.Item)
                    {
                        // DiscountAmount on a line is the discount already taken out of Amount;
                        // adding it back gives the price before discount.
                        decimal discountapplyamount = ConvertUtil.Instance.ToDecimal(posD.DiscountAmount);

                        // Pre-discount value of an item line = amount + tax + discount. Example:
                        // Amount 90, Tax 9 and DiscountAmount 10 give 109, which itemAmount sums
                        // two steps below.
                        posD.DiscountBeforeAmount = ConvertUtil.Instance.RoundAmount((posdAmount + posdTax + discountapplyamount),
                                                15,
                                                LoginSystem.Instance.RountType1);

                        // Costs are unit cost × quantity, so the negative quantities on refund
                        // lines make these totals negative.
                        itemCost = itemCost + ConvertUtil.Instance.ToDecimal(posD.Cost) * ConvertUtil.Instance.ToDecimal(posD.Quantity);
                        itemAmount = itemAmount + ConvertUtil.Instance.ToDecimal(posD.DiscountBeforeAmount);
                        // Each line's discount is rounded to AmountPointCount with type 0 before
                        // it is summed, while amount and tax are summed unrounded.
                        discountAmount = discountAmount + ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(discountapplyamount, LoginSystem.Instance.AmountPointCount, 0));
                        amount = amount + posdAmount;
                        tax = tax + posdTax;
                        standardCost = standardCost + ConvertUtil.Instance.ToDecimal(posD.StandardCost) * ConvertUtil.Instance.ToDecimal(posD.Quantity);
                        avgCost = avgCost + ConvertUtil.Instance.ToDecimal(posD.AvgCost) * ConvertUtil.Instance.ToDecimal(posD.Quantity);
                    }

                    // After the sums are taken, every line's DiscountBeforeAmount, whatever its
                    // kind, is replaced by DefaultPrice × Quantity. The value from above remains
                    // only inside the header's ItemAmount. Example: DefaultPrice 50 with Quantity
                    // 2 stores "100".
                    posD.DiscountBeforeAmount = (ConvertUtil.Instance.ToDecimal(posD.DefaultPrice) * ConvertUtil.Instance.ToDecimal(posD.Quantity)).ToString();
                });

                posh.POSACList.ForEach(pOSAC =>
                {
                    // TenderAmount is the plain sum of PayAmount over all payments, without
                    // filtering by payment type.
                    tenderAmount += ConvertUtil.Instance.ToDecimal(pOSAC.PayAmount);
                });

                //TenderAmount
                posh.TenderAmount = ConvertUtil.Instance.RoundAmount(tenderAmount,
                                            15,
                                            LoginSystem.Instance.RountType1);

                //ItemAmount
                posh.ItemAmount = ConvertUtil.Instance.RoundAmount(itemAmount,
                                            15,
                                            LoginSystem.Instance.RountType1);

                // The only header total rounded to AmountPointCount with rounding type 0 rather
                // than RountType1.
                posh.DiscountAmount = ConvertUtil.Instance.RoundAmount(discountAmount,
                    LoginSystem.Instance.AmountPointCount,
                    0);
                //VoucherAmt
                posh.VoucherAmount = ConvertUtil.Instance.RoundAmount(voucherAmount,
                                            15,
                                            LoginSystem.Instance.RountType1);

                //StoreCreditAmt
                posh.StoreCreditPayment = ConvertUtil.Instance.RoundAmount(storeCreditPayment,
                                                15,
                                                LoginSystem.Instance.RountType1);

                //CreditAmt
                posh.CreditAmount = ConvertUtil.Instance.RoundAmount(creditAmount,
                                            15,
                                            LoginSystem.Instance.RountType1);

                //Cost
                posh.ItemCost = ConvertUtil.Instance.RoundAmount(itemCost,
                                        15,
                                        LoginSystem.Instance.RountType1);

                //Amt
                posh.Amount = ConvertUtil.Instance.RoundAmount(amount,
                                    15,
                                    LoginSystem.Instance.RountType1);

                //Tax
                posh.Tax = ConvertUtil.Instance.RoundAmount(tax,
                                15,
                                LoginSystem.Instance.RountType1);

                // Total = amount + tax + voucher + store credit + credit + ShipAmount + ShipTax,
                // all unrounded here. Line discounts are already out of Amount, so they are not
                // subtracted again. Example: 90 + 9 + 20 + 0 + 0 + 5 + 0 = 124.
                dTotal += ConvertUtil.Instance.ToDecimal(amount);
                dTotal += ConvertUtil.Instance.ToDecimal(tax);
                dTotal += ConvertUtil.Instance.ToDecimal(voucherAmount);
                dTotal += ConvertUtil.Instance.ToDecimal(storeCreditPayment);
                dTotal += ConvertUtil.Instance.ToDecimal(creditAmount);
                dTotal += ConvertUtil.Instance.ToDecimal(posh.ShipAmount);
                dTotal += ConvertUtil.Instance.ToDecimal(posh.ShipTax);

                // Refreshes HPriceCode and SPriceCode from the global settings on every
                // recalculation; it does not read posh.
                this.Billcode_Getdate();

                // StandardCost and AvgCost are stored as decimals, unlike the string totals around
                // them.
                posh.StandardCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(standardCost,
                                                    LoginSystem.Instance.AmountPointCount,
                                                    LoginSystem.Instance.RountType1));

                posh.AvgCost = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(avgCost,
                                                    LoginSystem.Instance.AmountPointCount,
                                                    LoginSystem.Instance.RountType1));

                //ChangePOSH
                posh.Total = ConvertUtil.Instance.RoundAmount(dTotal,
                                    LoginSystem.Instance.AmountPointCount,
                                    LoginSystem.Instance.RountType1);
            }
            catch
            {
                throw;
            }
        }

        virtual protected void InitPOSHBeforeSave(Object.POSH posh)
        {
            try
            {
                // Bill date, batch number and group code are stamped before anything else.
                posh.HDATE = Object.LoginPOS.Instance.GetBillHDATE();
                posh.BatchNumber = Object.LoginPOS.Instance.GetBatchNumber();
                posh.Group_CODE = this.IPOSMainBiz.POSExpansion.GroupCode;

                // Recalculates the totals of this object's POSH through the parameterless overload
                // before the lines are renumbered.
                this.ChangePOSH();

                // Next line number, starting at 1.
                int i = 1;
                // The order matters: VoucherEntry and POSTAX lookups match on the line's current
                // SNO, so they must run before posD.SNO is reassigned. Renumbering a line first
                // would orphan its links. A link already moved is not taken again by a later line
                // whose old SNO is the new number, and two lines that share an old SNO leave the
                // links with the first.
                var moved = new HashSet<object>();
                // Lines are numbered in ItemKind order over a sorted copy, so POSDList keeps its
                // own order. Example: an item with SNO 4 and a voucher with SNO 2 become 1 and 2
                // if Item sorts first, and their tax rows and voucher entries follow them.
                posh.POSDList.OrderBy(P => P.ItemKind).ToList().ForEach(posD =>
                {
                    // Every line takes the header's BillType.
                    posD.BillType = posh.BillType;

                    posh.VoucherEntryList.FindAll(V => V.SerialNo == posD.SNO.ToString() && moved.Add(V)).ForEach(VE =>
                    {
                        VE.SerialNo = i.ToString();
                    });

                    posh.POSTAXList.FindAll(P => P.SNO == posD.SNO && moved.Add(P)).ForEach(PT =>
                    {
                        PT.SNO = i;
                    });


                    posD.SNO = i++;

                    // Discount rows are renumbered after the line gets its new SNO, so they take
                    // that new number.
                    posD.POSDiscountList.ForEach(P => P.SNO = posD.SNO.ToString());

                    //POSD rental Sno 즉시 할당
                    if (posD.Rental != null) posD.Rental.SNO = posD.SNO;
                });

                int seqno;

                /**
                    SEQ RESET POSTAX
                    **/
                seqno = 0;
                // Tax rows get INO 1, 2, 3… as text, in list order.
                posh.POSTAXList.ForEach(P => P.INO = ConvertUtil.Instance.ToString(++seqno));


                // The tax table is read through DLTax.GetData on every call.
                DLTax dTax = new DLTax();
                List<Retail.Object.Tax> TaxList = dTax.GetData() as List<Retail.Object.Tax>;

                // ItemAmountSum adds SalesPrice × Quantity of each line that matches on store,
                // POS, date, HNO and SNO. It accumulates onto the value the row already has:
                // starting at 0, a line at 10 × 3 gives "30".
                posh.POSTAXList.ForEach(P =>
                {
                    posh.POSDList.ForEach(D =>
                    {
                        if (P.Store_CODE == D.Store_CODE && P.POS_CODE == D.POS_CODE && P.HDATE == D.HDATE && P.HNO == D.HNO && P.SNO == D.SNO)
                        {
                            P.ItemAmountSum = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(P.ItemAmountSum) + ConvertUtil.Instance.ToDecimal(D.SalesPrice) * ConvertUtil.Instance.ToDecimal(D.Quantity));
                        }
                    });
                });

                // Rate comes from the tax-table entry with the same code, converted to an integer
                // and padded to three digits; a rate of 8 becomes "008". When several entries
                // match, the last one wins.
                posh.POSTAXList.ForEach(P =>
                {
                    TaxList.ForEach(G =>
                    {
                        if (P.Tax_Code == G.Tax_Code)
                        {
                            P.Rate = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(G.Rate)).PadLeft(3, '0');
                        }
                    });
                });

                seqno = 0;
                // Payments are numbered 1, 2, 3… in list order.
                posh.POSACList.ForEach(P => P.SNO = ++seqno);

                // For a named customer, empty contact fields are filled from the customer record
                // and fields already set are kept. Only empty strings are filled, so a null field
                // stays null. MailChk is taken from the customer whenever it does not convert to
                // true.
                if (posh.Customer_CODE != Object.LoginSystem.Instance.GeneralMemberCode)
                {
                    if (posh.MemberName == string.Empty)
                        posh.MemberName = posh.Customer.Name;
                    if (posh.PhoneNumber == string.Empty)
                        posh.PhoneNumber = posh.Customer.Phone;
                    if (posh.Mobile == string.Empty)
                        posh.Mobile = posh.Customer.Mobile;
                    if (posh.Mail == string.Empty)
                        posh.Mail = posh.Customer.Mail;
                    if (ConvertUtil.Instance.ToBoolean(posh.MailChk) == false)
                        posh.MailChk = posh.Customer.MAILCHK;
                }
            }
            catch
            {
                throw;
            }
        }

        protected virtual void SaveValidatePOSH(Object.POSH posh)
        {
            try
            {
                this.InitPOSHBeforeSave(posh);

                // Bills other than basic sales stop after preparation, so commission and points
                // apply only to basic sales.
                if (posh.BillType != Object.POSH.UnitCodeBillType.SaleBasic.Value)
                {
                    return;
                }

                this.CalculateCommissioun(posh);
                this.PointAdd(posh);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        virtual protected void ProcessAfterSaving(Object.POSH posh)
        {
            try
            {
                // After a successful save the steps run in this order: line display, optional
                // scheduler refresh, early exit for reserve bills, optional e-invoice QR, cash
                // drawer, receipt, mail, notifications, biometrics sync, the save-complete event
                // and a new bill.
                LoginDevice.Instance.LineDisplayPayment(ConvertUtil.Instance.ToDecimal(posh.Total), ConvertUtil.Instance.ToDecimal(posh.ChangeAmount));

                //1. Voucher 판매
                if (posh.POSDList.Any(D => D.ItemType == "I0111"))
                {
                    // When a line of type "I0111" exists and VarDemon.DemonUse() is false, the
                    // scheduler refresh is raised in process; its errors are only reported.
                    if (VarDemon.DemonUse() == false)
                    {
                        try
                        {
                            POSRefreshDemon.Instance.RaiseOnSchedulerRefreshRequierd(DateTime.Now);
                        }
                        catch (Exception Err)
                        {
                            UMessageBox.NotifyErrorStatus(Err);
                        }
                    }
                }

                //2. 예약판매
                if (posh.BillType == Object.POSH.UnitCodeBillType.Reserve.Value)
                {
                    // Reserve bills end here. SaveComplete is raised but CreateNewBill is not, so
                    // resetting the screen is up to the caller, as HoldBill does with
                    // RaiseClearAll.
                    this.IPOSMainBiz.RaiseSaveComplete();
                    return;
                }

                #region EINVOICE QR
                // Runs only when the bill's e-invoice record has a country code.
                if (!string.IsNullOrWhiteSpace(posh.POSH_EINVOICE.COUNTRY_CODE))
                {
                    try
                    {
                        UWaitMessageBoxThread.Show("Receiving EInvoice-QR ...", true, false);

                        // The push runs on the thread pool while this thread waits up to 60
                        // seconds. On timeout the QR stays unset and the task is left running;
                        // task.Wait() only surfaces an exception from a task that has already
                        // finished.
                        Task<POSH> task = Task.Run(async () =>
                            await BLPOSH_EINVOICE.PushEInvoice(posh, true, LoginStore.Instance));

                        if (Task.WaitAny(task, Task.Delay(TimeSpan.FromSeconds(60))) == 0)
                        {
                            task.Wait();
                            var result = task.Result;

                            // A null result, or a result without an e-invoice part, sets QR to
                            // null.
                            posh.POSH_EINVOICE.QR = result?.POSH_EINVOICE?.QR;
                        }
                    }
                    catch (Exception err)
                    {
                        UMessageBox.NotifyErrorStatus(err);
                    }
                    finally
                    {
                        // The wait box closes whether the push succeeded, failed or timed out.
                        UWaitMessageBoxThread.Close(true);
                    }
                }
                #endregion


                //3. Open Cash Drawer
                this.OpenCashDraw(posh);

                //4. Receipt Print
                if (!posh.IsNoPrint)
                {
                    try
                    {
                        // When POSHOriginal has Status "5", the new bill's registration date,
                        // employee name, bill number and sequence number are copied onto it and
                        // the receipt is printed from POSHOriginal. Otherwise the receipt is
                        // printed from the saved bill.
                        if (this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal is POSH &&
                            this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.Status == "5")
                        {
                            this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.Reg_Date = posh.Reg_Date;
                            this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.Reg_EmployeeName = posh.Reg_EmployeeName;
                            this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.BillNumber = posh.BillNumber;
                            this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal.SequenceNo = posh.SequenceNo;
                            this.BLReceiptFormatData.ValuePOSH = IPOSMainBiz.IPOSMainHBiz.POSHOriginal;
                        }
                        else
                        {
                            this.BLReceiptFormatData.ValuePOSH = posh;
                        }

                        // Print errors are swallowed, so a printer problem does not block mail,
                        // notifications or the new bill.
                        this.BLReceiptFormatData.MakeReceiptWithData(posh.BillType, true, false, false, 0);
                    }
                    catch
                    {
                    }
                }

                //5. mail sending
                this.SaveSendMail(posh);

                try
                {
                    // For bill type "10", a non-negative Total sends a Tender notification with
                    // bill number and total. Any returned lines also send a CancelledOrder
                    // notification with the sum of their SalesFullPrice; returned lines at 30 and
                    // 20 send "50". Errors are only reported.
                    if (posh.BillType == "10")
                    {
                        if(ConvertUtil.Instance.ToDecimal(posh.Total) >= 0)
                                commonucationCenter.SendNotification(POPsManagemntNotification.POPsManagemntNotificationType.Tender, posh.BillNumber, posh.Total);

                        if(posh.POSDList.FindAll(x=>x.ReturnCHK == "1").Count > 0)
                        {
                            string salesFullPrice = ConvertUtil.Instance.ToString((decimal)posh.POSDList.Where(x => x.ReturnCHK == "1").Sum(x => ConvertUtil.Instance.ToDecimal(x.SalesFullPrice)));
                            commonucationCenter.SendNotification(POPsManagemntNotification.POPsManagemntNotificationType.CancelledOrder, "0", null, salesFullPrice);
                        }
                    }
                }
                catch(Exception Err)
                {
                    UMessageBox.NotifyErrorStatus(Err);
                }

                // Bio-Starserver
                this.SyncBiometrics_AfterSavePOSH(posh);

                    // Save-complete is raised before CreateNewBill resets POSH, so handlers still
                    // see the saved bill.
                    this.IPOSMainBiz.RaiseSaveComplete();
                    this.CreateNewBill();


            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="receiptlayout"></param>
        private void MakeXMLReceipt(object receiptlayout)
        {
            try
            {
                // A null layout writes nothing. The file is written under XMLReceipt in the
                // current directory, which is created on demand, and is named by POSH's bill
                // number. Any error is swallowed.
                if (receiptlayout == null)
                    return;


                string path = System.IO.Path.Combine(System.Environment.CurrentDirectory, "XMLReceipt\\");

                DirectoryInfo dir = new DirectoryInfo(path);
                if (!dir.Exists)
                    dir.Create();

                // StreamWriter overwrites any existing file of the same name.
                using (StreamWriter sw = new StreamWriter(string.Format("{0}{1}.xml", path, POSH.BillNumber)))
                {
                    sw.Write(ObjectUtil.Instance.ConvertXmlString(typeof(ReceiptLabelLayout), receiptlayout));
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        protected virtual void OpenCashDraw(Object.POSH posh)
        {
            try
            {
                bool bopencashdraw = false;

                // The drawer opens once if the BASD entry for any payment's type has Field2 "1";
                // payment types without an entry are skipped. Example: card then cash, with only
                // cash flagged, opens it once.
                foreach (Object.POSAC posac in posh.POSACList)
                {
                    Object.BASD basd = Object.VarObject.g_BasInfo.GetBASD(posac.PaymentType);

                    if (basd == null || basd.Field2 != "1")
                    {
                        continue;
                    }

                    bopencashdraw = true;
                    break;
                }

                if (bopencashdraw)
                    Retail.Object.LoginDevice.Instance.CashDrawerOpen();
            }
            catch
            {
                // Any drawer error shows information message "4731" / "4769" instead of
                // propagating.
                POSMessageBox.ShowsInfomation("4731", "4769");
            }
        }

        virtual protected POSH SaveExtraPOSH()
        {
            try
            {
                // Returns null here, so SavePOSH saves only the main bill unless a derived class
                // overrides this.
                return null;
            }
            catch
            {
                throw;
            }
        }

        private void SetGridItemFocus()
        {
            try
            {
                // Finds the line whose SNO equals the largest SNO, recomputing Max for each line
                // checked. On an empty list the predicate never runs, so Max is never called and
                // Find returns null.
                Object.POSD POSD = this.POSH.POSDList.Find(P => P.SNO == this.POSH.POSDList.Max(M => ConvertUtil.Instance.ToInt32(M.SNO)));

                if (POSD == null)
                {
                    return;
                }

                // MaxSNO and the selected line follow the highest-numbered line.
                IPOSMainBiz.IPOSItemBiz.MaxSNO = POSD.SNO;
                IPOSMainBiz.IPOSItemBiz.SelectPOSD = POSD;
            }
            catch
            {
                throw;
            }
        }

        private void MakeRefundBill(Object.POSH posh)
        {
            try
            {
                if (posh == null)
                {
                    return;
                }

                // Cut-off = today minus Field2 of BASD "A0198" days, as a bill-date number. When
                // Field1 of the same entry is "1" and the sale's HDATE is earlier, role "100587"
                // is checked, and a sale 31 days old against a 30-day setting needs it.
                decimal dReturnDate = ConvertUtil.Instance.ToDecimal(BizUtil.Instance.MakeBillDate((System.DateTime.Now.AddDays(ConvertUtil.Instance.ToDouble(VarObject.g_BasInfo.GetBASD("A0198").Field2) * -1))));

                if (VarObject.g_BasInfo.GetBASD("A0198").Field1 == "1" && ConvertUtil.Instance.ToDecimal(posh.HDATE) < dReturnDate) // Check Day / Alert Day
                {
                    //권한체크
                    this.IPOSMainBiz.IPOSFunctionBiz.CheckFunctionRole("100587");
                }

                // Lines with a negative Amount, then store-credit and credit lines, are removed
                // before vouchers are checked.
                posh.POSDList.RemoveAll(p => ConvertUtil.Instance.ToDecimal(p.Amount) < decimal.Zero);
                posh.POSDList.RemoveAll(p => p.ItemKind == Object.POSD.E_ItemKind.StoreCredit || p.ItemKind == Object.POSD.E_ItemKind.Credit);

                // The voucher check can throw, or can remove voucher lines and their entries.
                this.CheckIssuedVoucher(posh);

                // Fully returned lines (Quantity − ReturnQuantity = 0) are removed and counted,
                // and any removal marks the refund as partial. Example: lines at 2/2 and 3/1 drop
                // the first, keep the second with 2 to refund, and pass partial = true.
                int totalCount = posh.POSDList.RemoveAll(p => ConvertUtil.Instance.ToDecimal(p.Quantity) - ConvertUtil.Instance.ToDecimal(p.ReturnQuantity) == decimal.Zero);

                // With no refundable lines left, the text of "5674" is thrown.
                if (posh.POSDList.Count == 0)
                    throw new JalvaNiaException( LoginLanguage.Instance.GetValue("5674"));

                foreach (POSD item in posh.POSDList)
                {
                    // Items marked NotRefund stay on the bill with quantity "0", and a message
                    // names each one.
                    if (item.Item.NotRefund == true)
                    {
                        item.Quantity = "0";
                        UMessageBox.Shows(new JalvaNiaException(LoginLanguage.Instance.GetValue("7476") + "\n" + item.ItemName.ToString()));
                    }
                }

                this.MakeRefundBillData(posh, (totalCount == 0 ? false : true));

                // When Field1 of "A0133" is "1", a reason code of kind "A" is required. Leaving
                // that dialog throws an empty-message exception after the bill has already been
                // rewritten.
                if (Object.VarObject.g_BasInfo.GetBASD("A0133").Field1 == "1")
                {
                    if (!this.IPOSMainBiz.IPOSMainFormBiz.ReasonCodeTransaction(posh, "A"))
                    {
                        throw new JalvaNiaException(string.Empty);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        private void MakeRefundBillData(POSH posh, bool ispartial)
        {
            try
            {
                // The bill is re-stamped with this terminal's store and POS, today's bill date and
                // an empty HNO.
                posh.Store_CODE = LoginPOS.Instance.StoreCode;
                posh.POS_CODE = LoginPOS.Instance.POSCode;
                posh.HDATE = LoginPOS.Instance.GetBillHDATE();
                posh.HNO = "";
                // Header amounts are negated through ConvertMinusAmount, and ChangeAmount is
                // zeroed.
                posh.ShipAmount = ConvertMinusAmount(posh.ShipAmount);
                posh.ShipTax = ConvertMinusAmount(posh.ShipTax);
                posh.Deposit = ConvertMinusAmount(posh.Deposit);
                posh.ChangeAmount = "0";
                posh.CreatePoint = ConvertMinusAmount(posh.CreatePoint);
                posh.CommissionAmount = ConvertMinusAmount(posh.CommissionAmount);

                posh.POSDList.ForEach((Object.POSD p) =>
                {
                    // Refund quantity = Quantity − ReturnQuantity, written with a leading minus.
                    // Example: 3 sold with 1 already returned gives "-2", and FirstQuantity takes
                    // the same text.
                    p.Quantity = string.Format("-{0}", ConvertUtil.Instance.ToDecimal(p.Quantity) - ConvertUtil.Instance.ToDecimal(p.ReturnQuantity));//환불일때
                    p.FirstQuantity = p.Quantity;
                    p.ReturnCHK = "1";
                    p.DiscountBeforeAmount = ConvertMinusAmount(p.DiscountBeforeAmount);
                    p.DiscountAmount = ConvertMinusAmount(p.DiscountAmount);
                    p.Amount = ConvertMinusAmount(p.Amount);
                    // LINK_ID joins the line's own store, POS, date, type, HNO and SNO, which this
                    // method does not change, tying each refund line to the sold line.
                    p.LINK_ID = p.Store_CODE + p.POS_CODE + p.HDATE + p.BillType + p.HNO + p.SNO.ToString();

                    // A null Rental is replaced with an empty one.
                    if (p.Rental == null)
                        p.Rental = new Object.Rental();

                    // Every amount on the line's discount rows is negated as well.
                    foreach (POSDiscount item in p.POSDiscountList)
                    {
                        item.DefaultPrice = ConvertMinusAmount(item.DefaultPrice);
                        item.DiscountTargetAmount = ConvertMinusAmount(item.DiscountTargetAmount);
                        item.DiscountValue = ConvertMinusAmount(item.DiscountValue);
                        item.DiscountApplyAmount = ConvertMinusAmount(item.DiscountApplyAmount);
                        item.DiscountBeforeAmount = ConvertMinusAmount(item.DiscountBeforeAmount);



                    }

                    p.POSDCommissionList.ForEach((POSDCommission C) =>
                    {
                        C.CommissionAmount = ConvertMinusAmount(C.CommissionAmount);
                    });

                    // The serial transaction quantity is negated too, so every line must carry a
                    // serialItemTransaction object here.
                    p.serialItemTransaction.Quantity = ConvertMinusAmount(p.serialItemTransaction.Quantity);
                });

                posh.VoucherEntryList.ForEach((Retail.Object.VoucherEntry V) =>
                {
                    // For a partial refund, type "C" vouchers get UseAmount = the sum of
                    // DiscountApplyAmount on remaining lines whose discount SerialNo is the
                    // voucher code. Those amounts were already negated above. Quantity is minus
                    // the match count when GiftCardType is "Y", otherwise "0": two matches of -5
                    // give UseAmount -10 and Quantity -2.
                    if (ispartial && V.VoucherType == "C")
                    {
                        decimal useAmount = 0;
                        decimal Quantity = 0;
                        posh.POSDList.ForEach(
                            delegate (POSD P)
                            {
                                P.POSDiscountList.ForEach(PD =>
                                {
                                    if (PD.SerialNo == V.Voucher_CODE)
                                    {
                                        useAmount += ConvertUtil.Instance.ToDecimal(PD.DiscountApplyAmount);
                                        Quantity++;
                                    }
                                });
                            });
                        V.UseAmount = useAmount.ToString();
                        V.Quantity = V.GiftCardType == "Y" ? (Quantity * (-1)).ToString() : "0";
                    }
                    else
                    {
                        V.UseAmount = ConvertMinusAmount(V.UseAmount);
                        V.Quantity = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(V.Quantity) * (-1));
                    }

                    // Every voucher entry is flagged as a return, whichever branch it took.
                    V.ReturnCHK = "1";
                });

                // Tax rows are cleared, vouchers with ProcessType "2" are dropped, and payments
                // are replaced by an empty list, so the refund starts with no tax rows and no
                // payments.
                posh.POSTAXList.Clear();
                posh.VoucherEntryList.RemoveAll(p => p.ProcessType.Equals("2"));
                posh.POSACList = new List<Retail.Object.POSAC>();
            }
            catch
            {
                throw;
            }
        }

        private void CheckIssuedVoucher(Object.POSH posh)
        {
            try
            {
                // Switches to backoffice functions, then queries each voucher entry of type "G"
                // with ProcessType "0" by its code. With none, it returns before any query runs.
                Retail.Object.LoginPOS.Instance.RunBackofficeFunction();

                DataLayer.DLVoucher dlVoucher = new DataLayer.DLVoucher();
                List<DataAccess.CommandParameter> paramList = new List<DataAccess.CommandParameter>();

                posh.VoucherEntryList.FindAll(P => P.VoucherType == "G" && P.ProcessType == "0").ForEach(V =>
                {
                    paramList.Add(dlVoucher.sp_Voucher_GetAll("%", V.Voucher_CODE, "%", "%", "G", "%", "%", "", "", "", ""));
                });

                if (paramList.Count < 1)
                    return;

                DataLayer.VarDataLayer.AccessBackoffice.GetDataSetProc(ref paramList);
                List<Object.Voucher> voucherList = new List<Retail.Object.Voucher>();
                paramList.ForEach(P => voucherList.AddRange((List<Object.Voucher>)dlVoucher.FillData(P)));

                foreach (Object.Voucher voucher in voucherList)
                {
                    // A voucher whose status is neither Issue nor Sales shows message "5630". In
                    // Korean mode this aborts the refund; otherwise the first voucher entry with
                    // that code, and the lines whose SNO equals its SerialNo, are removed and the
                    // check continues.
                    if (!voucher.Status.Equals(Retail.Object.Voucher.UnitCodeStatus.Issue.Value)
                        && !voucher.Status.Equals(Retail.Object.Voucher.UnitCodeStatus.Sales.Value)) // Unused //
                    {
                        Object.POSMessageBox.Shows(string.Format(LoginLanguage.Instance.GetValue("5630"), voucher.Voucher_CODE), LoginLanguage.Instance.GetValue("5629"));

                        if (Retail.Object.LoginSystem.Instance.National == Retail.Object.E_Language.KO) // Korea //
                            throw new Retail.Object.JalvaNiaException(string.Empty);
                        else                                                                             // Other Country //
                        {
                            var removeVoucherEntry = posh.VoucherEntryList.Find(V => V.Voucher_CODE == voucher.Voucher_CODE);
                            posh.POSDList.RemoveAll(P => P.SNO.ToString() == removeVoucherEntry.SerialNo);
                            posh.VoucherEntryList.Remove(removeVoucherEntry);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        private string ConvertMinusAmount(string amount)
        {
            try
            {

                // Zero becomes "0"; anything else becomes its decimal value with a minus prefix,
                // so "12.5" becomes "-12.5".
                return (ConvertUtil.Instance.ToDecimal(amount) == decimal.Zero ? "0" : string.Format("-{0}", ConvertUtil.Instance.ToDecimal(amount)));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="posh"></param>
        protected virtual void SaveSendMail(Object.POSH posh)
        {
            try
            {
                // Needs a mail address, MailChk "1", a BASD "A0197" entry and Field7 "1" on it.
                // Any missing condition returns quietly.
                if (this.POSH.Mail == string.Empty)
                {
                    return;
                }

                if (string.IsNullOrEmpty(this.POSH.MailChk) || this.POSH.MailChk != "1")
                {
                    return;
                }

                Object.BASD bASD = Object.VarObject.g_BasInfo.GetBASD("A0197");
                if (bASD == null)
                {
                    return;
                }

                if (bASD.Field7 != "1") // 사용 유무 체크
                {
                    return;

                }

                // make Folder
                DirectoryInfo dir = new DirectoryInfo(Object.LoginSystem.Instance.SendMailImage);
                // Creates the image folder when it is missing.
                if (!dir.Exists)
                    dir.Create();

                // Builds the receipt as an object rather than printing it, and the form layer
                // renders it to an image. A null image ends the step.
                this.BLReceiptFormatData.ValuePOSH = posh;
                object receiptobj = this.BLReceiptFormatData.MakeReceiptWithData(posh.BillType, false, false, true);
                Image image = IPOSMainBiz.IPOSMainFormBiz.GetReceiptImage(receiptobj);

                if (image == null)
                {
                    return;
                }

                // The path is SendMailImage followed directly by the bill number and ".jpg", so
                // SendMailImage must end with a separator. An existing file with that path is
                // deleted first.
                string file = string.Format("{0}{1}.jpg", Object.LoginSystem.Instance.SendMailImage, this.POSH.BillNumber);

                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                image.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);

                // An empty title or body setting falls back to "....."; ProcessType and FailCount
                // start at "0".
                Object.MailManage mailManage = new Object.MailManage()
                {
                    Store_CODE = this.POSH.Store_CODE,
                    POS_CODE = this.POSH.POS_CODE,
                    MemberName = this.POSH.MemberName,
                    Mail = this.POSH.Mail,
                    Title = bASD.Field5 == string.Empty ? "....." : ConvertUtil.Instance.ToString(bASD.Field5),
                    Body = bASD.Field6 == string.Empty ? "....." : ConvertUtil.Instance.ToString(bASD.Field6),
                    AddFile = file,
                    LINK_ID = this.POSH.BillNumber,
                    ProcessType = "0"
                    , FailCount = "0"
                };

                CommandParameter param = new Retail.DataLayer.DLMailManage().sp_MailManage_InsertUpdate(mailManage);

                // Queued in the POS database, then the mail daemon is started. Errors anywhere in
                // this method are only reported.
                new CDataLayerBase(VarDataLayer.AccessPOS).ExecProc(ref param);

                Object.SystemMenu.Instance.MailService_ExcuteDeamon();
            }
            catch (Exception err)
            {
                Retail.Object.UMessageBox.NotifyErrorStatus(err);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pOSH"></param>
        virtual protected void SyncBiometrics_AfterSavePOSH(Object.POSH pOSH)
        {
            try
            {
                this.SyncBioStarServer(pOSH);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pOSH"></param>
        virtual protected void SyncBioStarServer(Object.POSH pOSH)
        {
            try
            {
                // Uses the backoffice access layer and passes the live POSH to InsertAfterSale.
                BLBioStarAccess bLBioStarAccess = new BLBioStarAccess(VarDataLayer.AccessBackoffice);

                bLBioStarAccess.InsertAfterSale(this.POSH);
            }
            catch
            {
                throw;
            }
        }

        private void SearchQuotation(Object.POSH posh = null)
        {
            try
            {
                // Needs an empty bill, throwing "5670" otherwise, and Sale or Order mode; in any
                // other mode it returns silently.
                if (!this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count.Equals(0))
                {
                    throw new JalvaNiaException(Object.LoginLanguage.Instance.GetValue("5670"));
                }

                //POS모드가 SaleNoraml, OrderBill 이 아닌 경우 견적조회 실패
                if (Object.LoginPOS.Instance.POSMode != Retail.Object.LoginPOS.E_POSMode.Sale
                    && Object.LoginPOS.Instance.POSMode != Retail.Object.LoginPOS.E_POSMode.Order)
                    return;

                //견적조회
                if (posh == null)
                    posh = this.IPOSMainBiz.IPOSMainFormBiz.SearchBill(Object.LoginPOS.E_POSMode.Quotation, this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Name);

                if (posh == null)
                {
                    return;
                }

                // When no bill is passed, the quotation search is pre-filled with the current
                // customer's name, and a cancelled search returns before this call.
                this.QuoteBill(posh);
            }
            catch
            {
                throw;
            }
        }
        private void QuoteBill(Object.POSH posh)
        {
            try
            {
                //견적조회시 입력한 기간 이상일때 유효기간 다시입력
                int i_ExpToDatCtl = ConvertUtil.Instance.ToInt32(Retail.Object.VarObject.g_BasInfo.GetBASD("A0152").Field1);
                // Expired means either of two tests. The first applies when Field1 of BASD "A0152"
                // is positive: SaleDate plus that many days is at or before now, so a 30-day
                // setting and a SaleDate 31 days back count. The second is a SaleDueDate before
                // today.
                bool isExpired = false;
                if (i_ExpToDatCtl > 0)
                {
                    DateTime d_SaleDate = ConvertUtil.Instance.ToDateTime(posh.SaleDate);
                    isExpired = d_SaleDate.AddDays(i_ExpToDatCtl) <= DateTime.Now;
                }

                // 견적유효기간 체크
                if (isExpired || ConvertUtil.Instance.ToDecimal(BizUtil.Instance.MakeBillDate(posh.SaleDueDate)) <
                     ConvertUtil.Instance.ToDecimal(BizUtil.Instance.MakeBillDate(System.DateTime.Now)))
                {
                    // Declining throws an empty-message exception. Accepting still requires role
                    // "100594".
                    if (!Retail.Object.UMessageBox.QuestionMessage("7734", "7539"))
                    {
                        throw new JalvaNiaException(string.Empty);
                    }
                    this.IPOSMainBiz.IPOSFunctionBiz.CheckFunctionRole("100594");
                }

                Object.POSH newPosh = new Object.POSH();
                // Sale mode rebuilds the quote into a new bill line by line; Order mode uses the
                // quote object as it is.
                if (Object.LoginPOS.Instance.POSMode == Retail.Object.LoginPOS.E_POSMode.Sale)
                {
                    // The header comes from CopyObject with every child list emptied, so only
                    // header fields carry over and lines are added below.
                    newPosh = (POSH)ObjectUtil.Instance.CopyObject(posh);
                    newPosh.POSDList = new List<POSD>();
                    newPosh.POSACList = new List<POSAC>();
                    newPosh.VoucherEntryList = new List<Retail.Object.VoucherEntry>();
                    newPosh.POSTAXList = new List<POSTAX>();
                    newPosh.ReasonCodeTransactionList = new List<ReasonCodeTransaction>();

                    //기본상품권 제외
                    posh.VoucherEntryList.RemoveAll(p => p.Voucher_CODE == LoginSystem.Instance.GeneralVoucherCode);

                    // i numbers the new bill's lines from 1. issueAmount starts with the first
                    // voucher's IssueAmount, then carries each issued voucher's DefaultPrice into
                    // the next issue.
                    int i = 1;
                    decimal issueAmount = decimal.Zero;
                    foreach (POSD posD in posh.POSDList)
                    {
                        // Links to the quote are cleared on every source line.
                        posD.LINK_ID = ""; posD.HNO = "";

                        if (posD.ItemKind == Object.POSD.E_ItemKind.Voucher)
                        {
                            //판매수량만큼, 상품권발행
                            var quantity = ConvertUtil.Instance.ToInt32(posD.VoucherEntry.Quantity);
                            // Each unit of a voucher line is issued separately through
                            // AddNewVoucher. On failure the prompt shows the units left (3 at unit
                            // 1 of 3, 2 at unit 2). Yes sets qtyIndex to quantity, skipping the
                            // rest. No steps qtyIndex back one so the loop retries the same unit.
                            for (int qtyIndex = 1; qtyIndex <= quantity; qtyIndex++)
                            {
                                POSD newVoucher = new POSD();
                                newVoucher = (POSD)ObjectUtil.Instance.CopyObject(posD);

                                // 발행 가격이 0일때 처음 Item 가격으로 변경
                                if (issueAmount == decimal.Zero)
                                    issueAmount = ConvertUtil.Instance.ToDecimal(newVoucher.VoucherEntry.IssueAmount);

                                newVoucher = IPOSMainBiz.IPOSItemBiz.AddNewVoucher(posh, newVoucher, issueAmount);

                                //상품권 발행 실패시
                                if (newVoucher == null)
                                {
                                    // 다음으로 진행 할것인지 묻는다
                                    if (Object.POSMessageBox.Shows((ConvertUtil.Instance.ToString((qtyIndex.Equals(1) ? quantity : quantity + 1 - qtyIndex))
                                        + Object.LoginLanguage.Instance.GetValue("6274") + "\n"
                                        + Object.LoginLanguage.Instance.GetValue("6258"))
                                        , Object.LoginLanguage.Instance.GetValue("3059"), Retail.Object.POSMessageBox.E_MessageType.YESNO) == DialogResult.Yes)
                                    {
                                        //상품권 수량 만큼 무시한다
                                        qtyIndex = quantity;
                                    }
                                    else
                                    {
                                        if (qtyIndex >= 1)
                                            qtyIndex = qtyIndex = qtyIndex - 1;
                                    }
                                }
                                else
                                {
                                    // Each issued voucher gets the next SNO and is added to the
                                    // new bill's lines and voucher entries, and its entry is also
                                    // added to the quote's voucher list.
                                    newVoucher.SNO = i++;

                                    issueAmount = ConvertUtil.Instance.ToDecimal(newVoucher.DefaultPrice);

                                    //상품권 상품정보 조회
                                    this.IPOSMainBiz.IPOSItemBiz.SelectPOSD = newVoucher;

                                    //.. Rental Null Check
                                    if (this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.Rental == null)
                                        this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.Rental = new Object.Rental();

                                    newPosh.POSDList.Add(this.IPOSMainBiz.IPOSItemBiz.SelectPOSD);
                                    newPosh.VoucherEntryList.Add(this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.VoucherEntry);

                                    posh.VoucherEntryList.Add(this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.VoucherEntry);
                                }
                            }
                        }
                        else if (posD.ItemType.Equals("I0101"))
                        //ItemType 이 "I0101" 이면 서비스상품 자동 등록.
                        {
                            // Lines of type "I0101" are split one per unit, and serial data is
                            // asked for through SerialItemInsert. Failures prompt to skip or retry
                            // the same way as vouchers, and each added line is set to quantity "1"
                            // through ChangeQuantity.
                            var quantity = ConvertUtil.Instance.ToInt32(posD.Quantity);
                            for (int qtyIndex = 1; qtyIndex <= quantity; qtyIndex++)
                            {
                                POSD newItem = new POSD();
                                newItem = (POSD)ObjectUtil.Instance.CopyObject(posD);

                                // IMEI, Serial 공급자 업체조회 및 시리얼 번호 전달
                                newItem.serialItemTransaction =
                                    this.IPOSMainBiz.IPOSMainFormBiz.SerialItemInsert(newItem);

                                //상품정보추가 실패시
                                if (newItem.serialItemTransaction == null)
                                {
                                    // 다음으로 진행 할것인지 묻는다
                                    if (Object.POSMessageBox.Shows((ConvertUtil.Instance.ToString((qtyIndex.Equals(1) ? quantity : quantity + 1 - qtyIndex))
                                        + Object.LoginLanguage.Instance.GetValue("6275") + "\n"
                                        + Object.LoginLanguage.Instance.GetValue("6259"))
                                        , Object.LoginLanguage.Instance.GetValue("4408"), Retail.Object.POSMessageBox.E_MessageType.YESNO) == DialogResult.Yes)
                                    {
                                        //상품정보 수량 만큼 무시한다
                                        qtyIndex = quantity;
                                    }
                                    else
                                    {
                                        if (qtyIndex >= 1)
                                            qtyIndex = qtyIndex = qtyIndex - 1;
                                    }
                                }
                                else
                                {
                                    newItem.SNO = i++;

                                    //상품정보 Grid 추가
                                    this.IPOSMainBiz.IPOSItemBiz.SelectPOSD = newItem;

                                    //.. Rental Null Check
                                    if (this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.Rental == null)
                                        this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.Rental = new Object.Rental();

                                    newPosh.POSDList.Add(this.IPOSMainBiz.IPOSItemBiz.SelectPOSD);

                                    this.IPOSMainBiz.IPOSItemBiz.ChangeQuantity("1");
                                }
                            }
                        }
                        else
                        {
                            // Other lines move across with the next SNO and keep their quantity.
                            posD.SNO = i++;
                            newPosh.POSDList.Add(posD);
                        }
                    }
                }
                else if (Object.LoginPOS.Instance.POSMode == Retail.Object.LoginPOS.E_POSMode.Order)
                {
                    newPosh = posh;
                }

                // In any mode besides Sale and Order, newPosh is still the empty POSH created
                // above.
                if (newPosh == null)
                {
                    return;
                }

                // Stamps date, batch and group and renumbers the new bill before it becomes POSH.
                this.InitPOSHBeforeSave(newPosh);

                // Then the usual reopen sequence runs: clear-all, swap, ClearVATCheck, change
                // event, ClearBillData and ModifyPOSH.
                this.IPOSMainBiz.RaiseClearAll();

                this.POSH = newPosh;
                this.IPOSMainBiz.IPOSItemBiz.ClearVATCheck();
                this.RaiseChangePOSH();

                this.ClearBillData();
                this.ModifyPOSH();

                // Selects each line in turn, leaving the last line selected and MaxSNO at its SNO.
                foreach (POSD posD in this.POSH.POSDList)
                {
                    this.IPOSMainBiz.IPOSItemBiz.MaxSNO = posD.SNO;
                    this.IPOSMainBiz.IPOSItemBiz.SelectPOSD = posD;
                }
            }
            catch
            {
                throw;
            }
        }

        public void Billcode_Getdate()
        {
            try
            {
                m_DLBASD = new DLBASD();

                List<BASD> bASD = new List<BASD>();
                // Scans the copy of the "A0" list made by CopyObject. When "A0122" appears more
                // than once the last one wins, and when it is absent both codes keep their earlier
                // values.
                bASD = (List<BASD>)ObjectUtil.Instance.CopyObject(Retail.Object.VarObject.g_BasInfo.GetBASDList("A0"));

                for (int i = 0; i < bASD.Count; i++)
                {
                    if (bASD[i].BAS_CODE == "A0122")
                    {
                        HPriceCode = bASD[i].Field8;
                        SPriceCode = bASD[i].Field9;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rounds a decimal string by cutting text. value picks the unit: "1" hundredths, "2"
        /// tenths, "3" units, "4" tens, "5" hundreds, "6" thousands, "7" ten-thousands. code picks
        /// truncate "0", half-up "1" or up "2". Any other code or value leaves the number
        /// unrounded, and the result is formatted to nine decimals.
        /// </summary>
        public static String MoneyConverter(string bill, string code, string value)
        {
            // temp starts as bill with ten decimals, so every branch can find the point and the
            // digits around it; "12.345" becomes "12.3450000000". A bill that is not a number
            // throws here, before the try.
            string temp = string.Format("{0:0.0000000000}", Convert.ToDecimal(bill));
            string P_Start = string.Empty;
            string d_Check = string.Empty, d_Change = string.Empty, d_Result = string.Empty;

            try
            {
                switch (value)
                {
                    case "1": //우리나라 기본소수점 2자리
                        if (code == "0")    //무조건 절사 
                        {
                            // Keeps the point and two digits: "12.3456000000" becomes "12.34".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) + 3);
                        }
                        else if (code == "1")    //사사오입 반올림 
                        {
                            // Format rounding to two places, with midpoints away from zero: 12.345
                            // becomes "12.35".
                            temp = string.Format("{0:0.##}", Convert.ToDecimal(temp));
                        }
                        else if (code == "2")    //무조건 올림
                        {
                            // P_Start is the third decimal digit; above zero it adds one cent, away
                            // from zero, to the amount cut to two decimals, so a 9 carries: 1.295
                            // yields 1.30.
                            P_Start = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) + 3, 1);

                            if (Convert.ToInt32(P_Start) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) + 3);
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -0.01m : 0.01m));
                            }
                            else
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) + 3);
                            }
                        }
                        break;
                    case "2":
                        if (code == "0")    //무조건 절사
                        {
                            // Keeps one decimal: "12.3450000000" becomes "12.3".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) + 2);
                        }
                        else if (code == "1")    //사사오입 반올림 
                        {
                            // Format rounding to one place: 12.35 becomes "12.4".
                            temp = string.Format("{0:0.#}", Convert.ToDecimal(temp));
                        }
                        else if (code == "2")    //무조건 올림
                        {
                            P_Start = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) + 2, 1);

                            if (Convert.ToInt32(P_Start) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) + 2);
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -0.1m : 0.1m));
                            }
                            else
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) + 2);
                            }
                        }
                        break;
                    case "3":
                        if (code == "0")    //무조건 절사
                        {
                            // Drops the point and all decimals: "12.9000000000" becomes "12".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")));
                        }
                        else if (code == "1")    //사사오입 반올림 
                        {
                            // Format rounding to a whole number with midpoints away from zero:
                            // 12.5 becomes "13".
                            temp = string.Format("{0:0}", Convert.ToDecimal(temp));
                        }
                        else if (code == "2")    //무조건 올림
                        {
                            P_Start = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) + 1, 1);

                            // Round-up to the integer looks at the first decimal digit and adds
                            // one to the integer part, carrying as above.
                            if (Convert.ToInt32(P_Start) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")));
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -1 : 1));
                            }
                            else
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")));
                            }
                        }
                        break;

                    case "4": //캐나다,올스테이트 10원단위 절사
                        if (code == "0")    //무조건 절사
                        {
                            // Replaces the units digit with 0 and drops the decimals: 125.4
                            // becomes "120", and 5.0 becomes "0".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 1) + "0";
                        }
                        else if (code == "1")    //캐나다:사사오입 반올림
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 1, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 2, 1);

                            // Half-up here checks only the units digit against 5 and adds ten to
                            // the amount cut to tens; 125.4 becomes 130 and 195 becomes 200.
                            if (Convert.ToInt32(d_Check) >= 5)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 1) + "0";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -10 : 10));
                            }
                            else
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 1) + "0";
                        }
                        else if (code == "2")    //올스테이트:무조건 올림
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 1, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 2, 1);

                            // Adds ten, away from zero, whenever the units digit is non-zero: 121
                            // becomes 130, while 120 stays 120.
                            if (Convert.ToInt32(d_Check) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 1) + "0";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -10 : 10));
                            }
                            else
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 1) + "0";
                        }
                        break;
                    case "5":
                        if (code == "0")    //무조건 절사
                        {
                            // Replaces tens and units with zeros: 1299 becomes "1200".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 2) + "00";
                        }
                        else if (code == "1")    //사사오입 반올림(100원단위)
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 2, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 3, 1);

                            // A tens digit of 5 or more adds 100 to the amount cut to hundreds:
                            // 1250 becomes 1300 and 1249 becomes 1200.
                            if (Convert.ToInt32(d_Check) >= 5)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 2) + "00";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -100 : 100));
                            }
                            else
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 2) + "00";
                        }
                        else if (code == "2")    //무조건 올림(100원단위)
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 2, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 3, 1);

                            // Adds 100 whenever the tens digit is non-zero: 1210 becomes 1300.
                            if (Convert.ToInt32(d_Check) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 2) + "00";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -100 : 100));
                            }
                            else
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 2) + "00";
                        }
                        break;
                    case "6":
                        if (code == "0")    //무조건 절사
                        {
                            // Zeros the last three integer digits: 12345.6 becomes "12000".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 3) + "000";
                        }
                        else if (code == "1")    //사사오입 반올림
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 3, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 4, 1);

                            // A hundreds digit of 5 or more adds 1000 to the amount cut to
                            // thousands: 12500 becomes 13000.
                            if (Convert.ToInt32(d_Check) >= 5)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 3) + "000";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -1000 : 1000));
                            }
                            else
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 3) + "000";
                        }
                        else if (code == "2")    //무조건 올림
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 3, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 4, 1);

                            // Adds 1000 whenever the hundreds digit is non-zero: 12100 becomes
                            // 13000.
                            if (Convert.ToInt32(d_Check) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 3) + "000";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -1000 : 1000));
                            }
                            else
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 3) + "000";
                        }
                        break;
                    case "7":
                        if (code == "0")    //무조건 절사
                        {
                            // Zeros the last four integer digits: 123456 becomes "120000".
                            temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 4) + "0000";
                        }
                        else if (code == "1")    //사사오입 반올림
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 4, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 5, 1);

                            // A thousands digit of 5 or more adds 10000 to the amount cut to
                            // ten-thousands: 125000 becomes 130000.
                            if (Convert.ToInt32(d_Check) >= 5)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 4) + "0000";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -10000 : 10000));
                            }
                            else
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 4) + "0000";
                            }

                        }
                        else if (code == "2")    //무조건 올림
                        {
                            d_Check = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 4, 1);
                            d_Change = temp.Substring(Convert.ToInt32(temp.IndexOf(".")) - 5, 1);

                            // Adds 10000 whenever the thousands digit is non-zero: 121000 becomes
                            // 130000.
                            if (Convert.ToInt32(d_Check) > 0)
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 4) + "0000";
                                temp = Convert.ToString(Convert.ToDecimal(temp) + (temp.StartsWith("-") ? -10000 : 10000));
                            }
                            else
                            {
                                temp = temp.Substring(0, Convert.ToInt32(temp.IndexOf(".")) - 4) + "0000";
                            }
                        }
                        break;

                }
            }
            catch
            {
                // Reached when an amount has fewer integer digits than the unit needs, so
                // Substring is given a negative index, or on any other failure. The original bill
                // is then returned at nine decimals, unrounded.
                temp = string.Format("{0:0.000000000}", Convert.ToDecimal(bill));
            }

            // Every path is re-parsed and formatted to nine decimals: "12.35" becomes
            // "12.350000000".
            temp = string.Format("{0:0.000000000}", Convert.ToDecimal(temp));

            return temp;
        }

        protected virtual void IPOSMainBiz_OnClearAll(object sender, EventArgs e)
        {
            try
            {
                // Each clear-all starts a new bill in the same POSH object. Errors are reported
                // and not rethrown, so the code that raised the clear-all carries on.
                this.CreateNewBill();
            }
            catch (Exception err)
            {
                UMessageBox.NotifyErrorStatus(err);
            }
        }


        #endregion

    }
}
