/*
 * Handles the item rows of a point-of-sale transaction. It turns button presses, item codes and
 * scanned barcodes into POSD rows on the current POSH, and it changes, replaces or deletes those
 * rows. Action sends each button to a handler, and adding a row runs SearchBarcode, then
 * SearchCode, SearchAndCheckItem and AddPOSD, with CheckPromotion deciding whether the promotion
 * engine or this class puts the row into POSDList. The selected row SelectPOSD and the counter
 * MaxSNO are shared by most handlers and are reset by the clear and save-complete events. Most
 * changes end in ChangePOSD or ModifyPOSH so the header totals are recomputed, and CreateEvents
 * must be called after construction for the event handlers to run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Device;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Most methods wrap their body in catch { throw; }, so exceptions reach the caller unchanged.
    /// This includes JalvaNiaException thrown with an empty message to cut a flow short. The event
    /// handlers near the end are the exception: they report errors through UMessageBox or ignore
    /// them instead of rethrowing.
    /// </summary>
    public abstract class BLPOSItemAbstract : IPOSItemBiz, IPOSMainBaseBiz
    {
        /// <summary>
        /// Raised by AddPOSD with null event arguments once the header has been recomputed. It is
        /// raised even when the promotion engine placed the row instead of this class.
        /// </summary>
        public event EventHandler OnItemAdded;

        #region Instance Variable

        /// <summary>
        /// Separator that SearchBarcode uses to split a scanned barcode into barcode and batch
        /// number. It is read from the settings on every access, and an empty value turns the split
        /// off.
        /// </summary>
        private string defaultBatchCharacter
        {
            get { return ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0218")?.Field1); }
        }

        /// <summary>
        /// Source of batch and expiry records; SearchCode uses it to fetch the single batch named
        /// in a scanned barcode.
        /// </summary>
        DLBatchExpiry dLBatchExpiry = new DLBatchExpiry();
        /// <summary>
        /// Public list of rows kept beside the transaction. DeleteItem removes the deleted row from
        /// it and the clear handler empties it.
        /// </summary>
        public List<POSD> posdList = new List<POSD>();
        
        #endregion

        #region Constructor

        /// <summary>
        /// Hidden so that every instance is built with the main business object that all handlers
        /// go through.
        /// </summary>
        private BLPOSItemAbstract() { }

        /// <summary>
        /// Only stores its collaborators and wires no events. CreateEvents must follow before
        /// customer, promotion and reset events reach this object.
        /// </summary>
        public BLPOSItemAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                this.BLPOSItem = new BLPOSItem();
                this.m_DLPromotion = new DLPromotion();
            }
            catch { throw; }
        }

        /// <summary>
        /// Used by CheckPromotion to refresh promotion sale quantities when a transaction starts
        /// empty.
        /// </summary>
        private DLPromotion m_DLPromotion;

        /// <summary>
        /// Subscribes the handlers. Calling it a second time subscribes each handler again, and
        /// each event would then run its handler twice. OnSaveComplete uses the same reset handler
        /// as OnClearAll, so a saved transaction also clears the counter and the selection.
        /// </summary>
        public void CreateEvents()
        {
            try
            {
                IPOSMainBiz.OnClearAll+= IPOSMainBiz_OnClearAll;
                IPOSMainBiz.OnSaveComplete += IPOSMainBiz_OnClearAll;
                IPOSMainBiz.IPOSCustomerBiz.OnCustomerChange += IPOSCustomer_OnCustomerChange;
                IPOSMainBiz.IPOSCustomerBiz.OnShippingChange += IPOSCustomer_OnShippingChange;
                IPOSMainBiz.IPOSCustomerBiz.OnPriceLvlChange += pricelvl_chnage;
                LoginPromotion.Instance.OnPromotionCompleted += LoginPromotion_OnPromotionCompleted;
                LoginPromotion.Instance.OnSelectSampleItem += LoginPromotion_OnSelectSampleItem;
            }
            catch { throw; }
        }
        #endregion

        #region Properties

        public IPOSMainBiz IPOSMainBiz { get; set; }

        /// <summary>
        /// Highest SNO handed out so far. AddPOSD and CheckFreeItemQuantity pre-increment it for
        /// each new row, so after a reset to 0 the first row gets SNO 1. CheckPromotion sets it to
        /// the largest SNO in the list after the promotion engine has changed the rows.
        /// </summary>
        public int MaxSNO { get; set; }

        /// <summary>
        /// The row most handlers act on. It is null when nothing is selected, and then most
        /// handlers return without doing anything.
        /// </summary>
        public POSD SelectPOSD { get; set; }

        public BLPOSItem BLPOSItem { get; set; }

        private POSH DiscountingPOSH { get; set; }
        private POSD DiscountingPOSD { get; set; }
        #endregion

        #region Function

        /// <summary>
        /// Empty button values are ignored. CheckSampleItem runs before the switch and throws for
        /// the editing buttons when the selected row is a promotion sample, so none of those
        /// handlers run on such a row. Value "100386" is accepted but only leads to the final
        /// display update, while any other unknown value throws. After each handled case the
        /// customer display is refreshed.
        /// </summary>
        public virtual void Action(POSButton posbutton)
        {
            try
            {
                if (string.IsNullOrEmpty( posbutton.ButtonValue))
                {
                    return;
                }
                CheckSampleItem(posbutton.ButtonValue);
                switch (posbutton.ButtonValue)
                {
                    case POSButton.UnitCodeMenuID.SearchItem:
                        SearchItem(posbutton.ButtonObject.ToString());
                        break;
						case POSButton.UnitData.SearchSerialItem:
                        SearchSerialItem();
                        break;
                    case POSButton.UnitData.ViewItem:
                        ViewItem();
                        break;
                    case POSButton.UnitData.NewItem:
                        NewItem("");
                        break;
                    case POSButton.UnitData.UpdateItem:
                        UpdateItem();
                        break;
                    case POSButton.UnitCodeMenuID.ViewItemMessage:
                        ViewItemMessage();
                        break;
                    case POSButton.UnitData.ItemQuantity:
                        ChangeQuantity(posbutton.ButtonObject);
                        break;
                    case POSButton.UnitData.ItemDelete:
                        DeleteItem();
                        break;
                    case POSButton.UnitData.ItemSubstitutes:
                        SearchSubstitutesItem();
                        break;
                    case POSButton.UnitData.ItemDiscount:
                        ItemDisCount();
                        break;
                    case POSButton.UnitData.ChangeTax:
                        TaxChangeItem();
                        break;
                    case POSButton.UnitData.IssueGift:
                        IssueGift();
                        break;
                    case POSButton.UnitCodeMenuID.RechargeGift:
                        RechargeGift();
                        break;
                    case POSButton.UnitCodeMenuID.GiftCardInformation:
                        ViewGigtCardInfo();
                        break;
                    case POSButton.UnitCodeMenuID.PointsToVoucher:
                        PointsToVoucher();
                        break;
                    case POSButton.UnitCodeMenuID.QuantityGain:
                        QuantityGain();
                        break;
                    case POSButton.UnitCodeMenuID.QuantityLoss:
                        QuantityLoss();
                        break;
                    case POSButton.UnitCodeMenuID.ItemDefaultPrice:
                        // Typed input wins when it is numeric; otherwise the button's extended
                        // value is the price. An empty extended value makes
                        // CheckChangingDefaultPrice open the numeric pad.
                        string defaultprice = IPOSMainBiz.IPOSInputBoxBiz.InputString;
                        ChangeDefaultPrice(ConvertUtil.Instance.IsNumeric(defaultprice) ? defaultprice : posbutton.ButtonValueExtend);
                        break;
                    case POSButton.UnitCodeMenuID.SaveDefaultPrice:
                        SaveDefaultPrice(IPOSMainBiz.IPOSInputBoxBiz.InputString);
                        break;
                    case POSButton.UnitCodeMenuID.NoTaxItem:
                        NoTaxItem();
                        break;
                    case POSButton.UnitCodeMenuID.CommissionItem:
                        CommissionItem();
                        break;
                    case POSButton.UnitCodeMenuID.ItemRefund:
                        ItemRefund();
                        break;
                    case POSButton.UnitCodeMenuID.ReasonCodeTransaction:
                        ItemReasonCodeTransaction();
                        break;
                    case POSButton.UnitCodeMenuID.StyleItem:
                        ChangeStyleItem();
                        break;
                    case POSButton.UnitCodeMenuID.BoxItem:
                        ChangeBoxItem();
                        break;
                    case POSButton.UnitCodeMenuID.UseCoupon:
                        UseCoupon(posbutton.ButtonValueExtend);
                        break;
                    // The back-search button runs the same handler as the normal search.
                    case POSButton.UnitCodeMenuID.SearchItemBack:
                        SearchItem(posbutton.ButtonObject.ToString());
                        break;
                    case POSButton.UnitCodeMenuID.SearchItemWithPriceLevel:
                        SearchItemPriceLevel(posbutton.ButtonObject.ToString());
                        break;

                    case POSButton.UnitCodeMenuID.SelectSubscription:
                        SelectSubscription();
                        break;

                    case POSButton.UnitCodeMenuID.PausingSubscription:
                        IPOSMainBiz.IPOSMainFormBiz.PausingSubscriptions();
                        break;

                    case POSButton.UnitCodeMenuID.SelectLocker:
                        SelectLocker();
                        break;

                    case POSButton.UnitCodeMenuID.LockersSales:
                        IPOSMainBiz.IPOSMainFormBiz.ShowLockersSales();
                        break;
                    case POSButton.UnitCodeMenuID.NewOrder:
                        NewOrder();
                        break;
                    case POSButton.UnitCodeMenuID.SelectReservation:
                        SelectReservation();
                        break;
                    case "100386":
                        break;
                    default:
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
                }
                //处理发送到店员显示器信息
                this.DisplayAmountOnCDP();
            }
            catch { throw; }
        }

        /// <summary>
        /// Makes sure an item that needs a companion object gets one, handing the picked object
        /// back through the ref parameter. Subscription and locker-service items open a picker when
        /// the passed object is not already of the right type, and cancelling the picker returns
        /// false. Reservation items without a Reservation object open the reservation picker and
        /// always return false, so SearchCode stops there and adds nothing itself.
        /// </summary>
        public bool CheckItemTypeExtentionObject(string itemcode, ref object extentionObject)
        {
            try
            {
                string itemType = IPOSMainBiz.DLPOSMain.GetItemType(itemcode);
                if (itemType == UnitCodeItemType.Subscription.Value 
                    && !(extentionObject is Subscription)) {
                    extentionObject = IPOSMainBiz.IPOSMainFormBiz.SelectSubscription(itemcode);
                    if (extentionObject == null) {
                        return false;
                    }
                }
                if (itemType == UnitCodeItemType.LockerService.Value
                    && !(extentionObject is LockerH))
                {
                    extentionObject = IPOSMainBiz.IPOSMainFormBiz.SelectLockerH(itemcode);
                    if (extentionObject == null)
                    {
                        return false;
                    }
                }
                if (itemType == UnitCodeItemType.Reservation.Value
                    && !(extentionObject is Reservation))
                {
                    IPOSMainBiz.IPOSMainFormBiz.SelectReservation(itemcode);
                    return false;
                }
                return true;
            }
            catch { throw; }
        }
       
        /// <summary>
        /// Central add path. It validates the item and applies batch and expiry rules. It then
        /// either merges the scan into a matching existing row by raising that row's quantity, or
        /// it prompts for an open price and adds a new row through AddPOSD. The fields searchedPOSD
        /// and dWeight are scratch state for one call and are reset before the branch that uses
        /// them.
        /// </summary>
        public virtual void SearchCode(string itemcode, int batchNo = 0,object extentionObject = null)
        {
            try
            {
                // Empty codes and a missing data layer are ignored without a message.
                if (string.IsNullOrEmpty(itemcode) || IPOSMainBiz.DLPOSMain == null)
                {
                    return;
                }
                if (!CheckItemTypeExtentionObject(itemcode, ref extentionObject)) {
                    return;
                }
                POSD searchedPosd = SearchAndCheckItem(itemcode, extentionObject);
                // A batch number from the barcode narrows the item to that one batch. An already
                // set positive batch number is kept, and the item's batch list is replaced by the
                // scanned batch. expiryAddSall is cleared so the later branch takes this batch
                // instead of asking for one.
                if (batchNo > 0)
                {
                    if (!(searchedPosd.BatchNoS > 0) || searchedPosd.BatchNoS is null)
                    {
                        searchedPosd.BatchNoS = batchNo;
                    } 
                    searchedPosd.Item.Batches.Clear();
                    // Nothing is added when no batch with this number exists.
                    var scannedBatch = dLBatchExpiry.GetData(searchedPosd.Item.Item_CODE, searchedPosd.Item.AdminStore).Where(m => m.BatchNo == batchNo).FirstOrDefault();
                    if (scannedBatch != null)
                    {
                        searchedPosd.Item.Batches.Add(scannedBatch);
                    }
                    searchedPosd.Item.expiryAddSall = false;
                }
                //添加员工为服务项目
                if (searchedPosd.Item.IsService) { 
                    IPOSMainBiz.IPOSMainFormBiz.SelectPaymentEmployee(true);
                    string selectName = LoginEmployee.Instance.EmployeeSelectName;
                    searchedPosd.Item.ItemName = searchedPosd.Item.ItemName + " ( " + selectName + " )";
                }
                // Gives the expansion hook a chance to veto the row before any quantity or list
                // change.
                if (!IPOSMainBiz.POSExpansion.CheckItemBeforeAdd(searchedPosd))
                {
                    return;
                }
                searchedPOSD = null;
                dWeight = 0;
                // Serial items in back-office mode need a serial transaction; cancelling that
                // dialog adds nothing.
                if (searchedPosd.ItemType == UnitCodeItemType.SerialItem.Value && LoginPOS.Instance.POSMode == LoginPOS.E_POSMode.BackOffice)
                {
                    searchedPosd.serialItemTransaction = IPOSMainBiz.IPOSMainFormBiz.SerialItemInsert(searchedPosd);
                    if (searchedPosd.serialItemTransaction == null)
                    {
                        return;
                    }
                }
                else if (searchedPosd.ItemType == UnitCodeItemType.ScaleItem.Value && !searchedPosd.Item.WeightType.Equals(Item.UintWeightType.ScaleCode))
                {
                    if (!IPOSMainBiz.IPOSMainFormBiz.ScaleItemSearch(searchedPosd))
                    {
                        return;
                    }
                }
                #region 取出当前同code和批号的posd分支
                else
                {
                    // Looks for the row this scan belongs to in the current list. The result is
                    // compared with the new row further down to decide between merging and adding.
                    searchedPOSD = LoginPromotion.Instance.GetCurrentPOSDByDisplayMode(
                    IPOSMainBiz.IPOSMainHBiz.POSH.POSDList, searchedPosd, itemcode, true);
                    dWeight = 0;
                    //电子秤
                    if (searchedPOSD.ItemType == UnitCodeItemType.ScaleItem.Value && LoginDevice.Instance.DeviceScale != null)
                    {
                        string scaleName = ((OPOSDevice)LoginDevice.Instance.DeviceScale).OPOSName.ToString();
                        if (uDefine.rtsdrv.rtscaleConnectEx("", ".\\" + "system.cfg", scaleName) < 0)
                        {
                            dWeight = 0;
                        }
                        dWeight = 0;
                        if (uDefine.rtsdrv.rtscaleGetPluWeight(ref dWeight) < 0)
                        {
                            dWeight = 0;
                        }
                        else
                        {
                            uDefine.rtsdrv.rtscaleDisConnectEx(scaleName);
                        }
                    }
                    // Only the first batch in the item's list is checked for expiry. If it has
                    // expired the cashier is asked; answering No stops the add. When the setting
                    // read from A0119 Field2 is not true, answering Yes still throws, so the
                    // expired item is added only where that setting allows it.
                    if (searchedPosd.Item.Batches.Count > 0 && !searchedPosd.Item.expiryAddSall && searchedPosd.Item.Batches[0].ExpiryDate < DateTime.Now)
                    {
                        if (UMessageBox.Shows(
                                LoginLanguage.Instance.GetValue("7466"), 
                                LoginLanguage.Instance.GetValue("7467"),
                                System.Windows.Forms.MessageBoxButtons.YesNo, 
                                System.Windows.Forms.MessageBoxIcon.Warning, false)== System.Windows.Forms.DialogResult.No) { 
                            return;
                        }
                        if (!ConvertUtil.Instance.ToBoolean(VarObject.g_BasInfo.GetBASD("A0119")?.Field2))
                        {
                            throw new Exception(LoginLanguage.Instance.GetValue("7468"));
                        }
                    }
                    // With expiryAddSall set, the cashier picks a batch through CheckBatchNo, and
                    // cancelling stops the add. Otherwise the batch with the earliest expiry date
                    // is taken, and an item with no batches gets the default value of the
                    // selection.
                    if (searchedPosd.Item.expiryAddSall)
                    {
                        if (!IPOSMainBiz.IPOSMainFormBiz.CheckBatchNo(searchedPosd, VarObject.g_BasInfo.GetBASD("A0119").Field2.Equals(UnitCodeBASDField2.Yes))) {
                            return;
                        }
                        searchedPosd.Item.expiryAddSall = false;
                    }
                    else { 
                        searchedPosd.BatchNoS = searchedPosd.Item.Batches
                        .OrderBy(x => x.ExpiryDate).Select(x => x.BatchNo).FirstOrDefault();
                    }
                    // A merge needs all of these: the found row is a different object, it has the
                    // same default and sales prices, expiryAddSall is off, the batch numbers
                    // match, and there is no companion object. The found row is then selected and
                    // its quantity raised by one, or set to the scale weight, and the method
                    // returns without adding a row. Example: scanning the same item twice at the
                    // same price and batch gives one row with quantity 2.
                    if (searchedPOSD != searchedPosd 
                        && searchedPOSD.DefaultPrice == searchedPosd.DefaultPrice && searchedPOSD.SalesPrice == searchedPosd.SalesPrice && !searchedPosd.Item.expiryAddSall)
                    {
                        if (searchedPosd.BatchNoS == searchedPOSD.BatchNoS && extentionObject == null)
                        {
                            SelectPOSD = searchedPOSD;
                            QuantityGain(Convert.ToDecimal(dWeight));
                            //处理发送到店员显示器信息
                            this.DisplayAmountOnCDP();
                            return;
                        }
                    }
                }
                #endregion
                //判断是否是开放价格商品
                ProcessOpenPrice(searchedPosd);
                
                searchedPosd.UnitName = searchedPosd.Item.UnitCodeName;
                // CheckPromotion runs first. When it returns true the promotion engine has already
                // placed the row, and AddPOSD assigns an SNO but does not add the row again.
                this.AddPOSD(searchedPosd, this.CheckPromotion(searchedPosd, 0, true));               

                // After a fresh add the new row stands in for the found row, so the scale check
                // below looks at the row just added. QuantityGain itself changes SelectPOSD.
                if (searchedPOSD == null)
                {
                    searchedPOSD = searchedPosd;
                }

                // A freshly added scale row takes the measured weight as its quantity, for example
                // 1.25 after a reading of 1.25.
                if (searchedPOSD.ItemType == UnitCodeItemType.ScaleItem.Value && dWeight != 0)
                {
                    QuantityGain(Convert.ToDecimal(dWeight));
                }

                //处理发送到店员显示器信息
                this.DisplayAmountOnCDP();
            }
            catch { throw; }
        }


        /// <summary>
        /// 按条码搜索商品
        /// </summary>
        public virtual bool SearchBarcode(string barcode)
        {
            try
            {
                #region 增加批号检索
                // Barcodes that carry the configured separator are split into barcode and batch
                // number. Contains tests the whole separator string, while Split and IndexOf use
                // only its first character. Example with "-" as separator: "12345-7" gives batchNo
                // 7 and barcode "12345". Without the separator batchNo stays 0, which SearchCode
                // treats as no batch.
                int batchNo = 0;
                if (!string.IsNullOrEmpty(defaultBatchCharacter) && barcode.Contains(defaultBatchCharacter))
                {
                    batchNo = ConvertUtil.Instance.ToInt32(barcode.Split(defaultBatchCharacter[0])[1]);
                    barcode = barcode.Remove(barcode.IndexOf(defaultBatchCharacter[0]));
                }
                #endregion

                // An unknown barcode beeps and offers to create the item, and declining clears the
                // input box. After creation the method still returns false, because item stays
                // null here and NewItem searches for the created item itself.
                Item item = IPOSMainBiz.IPOSMainFormBiz.SearchBarcode(barcode, batchNo);
                if (item == null)
                {
                    LoginSystem.Instance.SoundBeep();
                    if (!POSMessageBox.ShowsQuestion("4072", "5368"))
                    {
                        IPOSMainBiz.IPOSInputBoxBiz.ClearInputBox();
                        return false;
                    }
                    //权限检测
                    IPOSMainBiz.IPOSFunctionBiz.CheckFunctionRole(POSButton.UnitData.NewItem);
                    this.NewItem(barcode);
                }
                if (item == null)
                {
                    return false;
                }
                SearchCode(item.Item_CODE, batchNo);
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// Scratch state of SearchCode: the existing row a scan may merge into, and the weight read
        /// from the scale.
        /// </summary>
        public POSD searchedPOSD;
        public double dWeight;

        /// <summary>
        /// Adds one row, and a null row throws. Outside WeBay mode, and unless the barcode is the
        /// general voucher code, a zero default price opens the open-price prompt. The mixed-kind
        /// and stock checks can throw before anything changes. The row gets the next SNO either
        /// way, but it is put in the list and selected only when ispromotion is false, because true
        /// means the promotion engine already placed it.
        /// </summary>
        public virtual void AddPOSD(POSD posd, bool ispromotion)
        {
            try
            {
                if (posd == null)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6108"));
                }                
                if (LoginPOS.Instance.POSMode != LoginPOS.E_POSMode.WeBay && posd.Item.Barcode != LoginSystem.Instance.GeneralVoucherCode)
                {
                    if (ConvertUtil.Instance.ToDecimal(posd.DefaultPrice) == 0)
                    {
                        this.ProcessOpenPrice(posd);
                    }
                                
                }          
                this.CheckMixedItemKind(posd);
                CheckIFOutOFStock(posd, 0);
                posd.SNO = ++this.MaxSNO;
                if (!ispromotion)
                {
                    IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Add(posd);
                    this.SelectPOSD = posd;
                }
                this.ChangePOSD();
                this.RaiseItemAdded();
            }
            catch { throw; }
        }

        /// <summary>
        /// Rounds to 15 decimal places with the configured rounding mode and makes the full price
        /// equal to the sales price. ChangePOSD then recomputes the header. Nothing happens without
        /// a selected row.
        /// </summary>
        public virtual void ChangeSalesPrice(decimal price)
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                this.SelectPOSD.SalesPrice = ConvertUtil.Instance.RoundAmount(price,15, LoginSystem.Instance.RountType1);
                this.SelectPOSD.SalesFullPrice = this.SelectPOSD.SalesPrice;
                this.ChangePOSD();
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds a change-log row that starts with the current quantity and default price as both
        /// original and modified values, then overrides them by process type. Cancel blanks the
        /// modified values, and a price or quantity change stores the new value, so calling it
        /// before the row changes keeps the old value as original. RowState becomes None when the
        /// new value converts to the same decimal as the old one, when the bill is not a basic
        /// sale, or when the row is not an ordinary item.
        /// </summary>
        public virtual LOGMODIFY MakeModifyLog(POSD posd, string processtype, string value)
        {
            try
            {
                LOGMODIFY logModify = new LOGMODIFY
                {
                    Store_CODE = LoginPOS.Instance.StoreCode,
                    POS_CODE = LoginPOS.Instance.POSCode,
                    HDATE = LoginPOS.Instance.GetBillHDATE(),
                    SNO = "0",
                    Item_CODE = posd.Item_CODE,
                    ProcessType = processtype,
                    OriginalQuantity = posd.Quantity,
                    ModifyQuantity = posd.Quantity,
                    OriginalPrice = posd.DefaultPrice,
                    ModifyPrice = posd.DefaultPrice,
                    BatchNumber = LoginPOS.Instance.GetBatchNumber(),
                    Reg_Employee = LoginEmployee.Instance.Employee_CODE,
                    RowState = E_RowState.Added
                };
                if (processtype == LOGMODIFY.UnitCodeProcessType.Cancel.Value)
                {
                    logModify.ModifyPrice = string.Empty;
                    logModify.ModifyQuantity = string.Empty;
                }
                if (processtype == LOGMODIFY.UnitCodeProcessType.ChangePrice.Value)
                {
                    logModify.ModifyPrice = value;
                    if (ConvertUtil.Instance.ToDecimal(posd.DefaultPrice) == ConvertUtil.Instance.ToDecimal(value))
                    {
                        logModify.RowState = E_RowState.None;
                    }
                }
                if (processtype == LOGMODIFY.UnitCodeProcessType.ChangeQuantity.Value)
                {
                    logModify.ModifyQuantity = value;
                    if (ConvertUtil.Instance.ToDecimal(posd.Quantity) == ConvertUtil.Instance.ToDecimal(value))
                    {
                        logModify.RowState = E_RowState.None;
                    }
                }
                if (IPOSMainBiz.IPOSMainHBiz.POSH.BillType != POSH.UnitCodeBillType.SaleBasic.Value) { 
                    logModify.RowState = E_RowState.None;
                }
                if (posd.ItemKind != POSD.E_ItemKind.Item) { 
                    logModify.RowState = E_RowState.None;
                }
                return logModify;
            }
            catch { throw; }
        }

        /// <summary>
        /// Every row change ends here. The selected row's VAT check flag is reset before ModifyPOSH
        /// recomputes the header.
        /// </summary>
        public virtual void ChangePOSD()
        {
            try
            {
                if (SelectPOSD != null) {
                    SelectPOSD.IsVATCheck = false;
                }
                IPOSMainBiz.IPOSMainHBiz.ModifyPOSH();
            }
            catch { throw; }
        }

        /// <summary>
        /// 清除POSD的退税状态
        /// </summary>
        public void ClearVATCheck()
        {
            try
            {
                // Resets the flag on all rows. The customer and shipping handlers call it before
                // they recompute the header.
                IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(P => P.IsVATCheck = false);
            }
            catch { throw; }
        }

        /// <summary>
        /// Updates the first existing row of that item kind instead of adding a second one. Its
        /// default price, sales price, amount and total all take the same amount string. A new row
        /// is built and added through AddPOSD only when no row of that kind exists.
        /// </summary>
        public void ReceiveCredit(string customercode, string amount, string billtype, POSD.E_ItemKind itemkind)
        {
            try
            {
                POSD posd = IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Find(P => P.ItemKind == itemkind);
                if (posd == null)
                {
                    this.AddPOSD(new DLPOSD().GetReceiveCredit(customercode, amount, billtype, itemkind), false);
                }
                else
                {
                    posd.DefaultPrice = amount;
                    posd.SalesPrice = amount;
                    posd.Amount = amount;
                    posd.TotalAmount = amount;
                    this.ChangePOSD();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// The gift card dialog returns a voucher entry, or null on cancel. The entry is recorded
        /// on the header, and a row built from it is returned for the caller to add; this method
        /// does not add the row.
        /// </summary>
        public virtual POSD AddNewVoucher(POSH posh, POSD posd, decimal amount)
        {
            try
            {
                VoucherEntry voucherentry = IPOSMainBiz.IPOSMainFormBiz.IssueGiftCard(posh, posd, amount);
                if (voucherentry == null)
                {
                    return null;
                }
                IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.Add(voucherentry);
                return new DLPOSD().MakePOSDByVoucherEntry(voucherentry);
            }
            catch { throw; }
        }

        /// <summary>
        /// 移除原因代码
        /// </summary>
        /// <param name="posd">正常为当前行 出现特殊情况为设置原因代码的行 则按传入的参数来移除原因代码</param>
        /// <param name="reason">为空清空所有原因代码</param>
        /// <returns>无</returns>
        public void RemoveReasonCode(POSD posd, string reason)
        {
            try
            {
                // Reason codes are linked to a row either by LINK_ID or by its SNO as a string,
                // and both links are matched. An empty reason removes every code of the row. Any
                // other value removes only that group, as ChangeItemQuantity does with "A" when a
                // return line becomes a sale again.
                if (reason == "")
                {
                    IPOSMainBiz.IPOSMainHBiz.POSH.ReasonCodeTransactionList.RemoveAll(R => R.LINK_ID == posd.LINK_ID || R.SNO == posd.SNO.ToString());
                }
                else
                {
                    IPOSMainBiz.IPOSMainHBiz.POSH.ReasonCodeTransactionList.RemoveAll(R => R.ReasonGroup == reason && (R.LINK_ID == posd.LINK_ID || R.SNO == posd.SNO.ToString()));
                }
            }
            catch { throw; }
        }
        #endregion

        #region POSAction

        /// <summary>
        /// 搜索商品
        /// </summary>
        private bool SearchItem(string searchtext)
        {
            try
            {
                // Both search handlers return false when the search dialog is cancelled. Otherwise
                // they add the chosen item through SearchCode with no batch and no companion
                // object.
                Item item = IPOSMainBiz.IPOSMainFormBiz.SearchItem(searchtext);
                if (item == null)
                {
                    return false;
                }
                this.SearchCode(item.Item_CODE);
                return true;
            }
            catch { throw; }
        }
        /// <summary>
        /// 显示价格 价格级别搜索商品
        /// </summary>
        private bool SearchItemPriceLevel(string searchtext)
        {
            try
            {
                Item item = IPOSMainBiz.IPOSMainFormBiz.SearchItemPriceLevel(searchtext);
                if (item == null)
                {
                    return false;
                }
                this.SearchCode(item.Item_CODE);
                return true;
            }
            catch { throw; }
        }

        private void NewOrder()
        {
            try
            {
                IPOSMainBiz.IPOSMainFormBiz.ShowOrderForm();

            }
            catch { throw; }
        }

        private void SearchSerialItem()
        {
            try
            {
                // Serial search is offered only when the transaction has at least one row.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count == 0)
                {
                    return;
                }
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);
                IPOSMainBiz.IPOSMainFormBiz.SerialItemSearch();
            }
            catch { throw; }
        }

        private void ViewItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                string msgCode = "";
                
                // Charge, gift and vehicle rows only get an information message. Rows with an
                // empty item code are ignored.
                if (SelectPOSD.ItemKind == POSD.E_ItemKind.Charge)
                {
                    msgCode = "6252";
                }
                else if (SelectPOSD.ItemKind == POSD.E_ItemKind.Gift)
                {
                    msgCode = "6055";
                }
                else if (SelectPOSD.ItemKind == POSD.E_ItemKind.Vechile)
                {
                    msgCode = "6056";
                }
                if (msgCode != "")
                {
                    POSMessageBox.ShowsCode(msgCode,"3050",POSMessageBox.E_MessageType.Information);
                    return;
                }
                if (string.IsNullOrEmpty(SelectPOSD.Item_CODE))
                {
                    return;
                }
                IPOSMainBiz.IPOSMainFormBiz.ViewItem(SelectPOSD,IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE);
            }
            catch { throw; }
        }

        /// <summary>
        /// Opens the item form prefilled with the barcode, which is empty from the button. When an
        /// item comes back it is searched by barcode, so it is added to the transaction.
        /// </summary>
        private void NewItem(string barcode)
        {
            try
            {
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);
                Item item = IPOSMainBiz.IPOSMainFormBiz.NewItem(barcode);
                if (item != null)
                {
                    SearchItem(item.Barcode);
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// After editing, a changed out price is applied through ChangeDefaultPrice with the new
        /// value. No numeric pad opens, but the promotion and discount checks still run. A changed
        /// tax bracket is copied to the row and its VAT check flag reset, and ModifyPOSH recomputes
        /// the header once the edit form has returned an item.
        /// </summary>
        private void UpdateItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                string msgCode = "";

                if (SelectPOSD.ItemKind == POSD.E_ItemKind.Charge)
                {
                    msgCode = "6253";
                }
                else if (SelectPOSD.ItemKind == POSD.E_ItemKind.Gift)
                {
                    msgCode = "6055";
                }
                else if (SelectPOSD.ItemKind == POSD.E_ItemKind.Vechile)
                {
                    msgCode = "6056";
                }
                if (msgCode != "")
                {
                    POSMessageBox.ShowsCode(msgCode,"3052", POSMessageBox.E_MessageType.Information);
                    return;
                }
                if (string.IsNullOrEmpty(SelectPOSD.Item_CODE))
                {
                    return;
                }
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);
                Item item = IPOSMainBiz.IPOSMainFormBiz.UpdateItem(SelectPOSD,IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE);
                if (item == null)
                {
                    return;
                }
                if (item.OutPrice != SelectPOSD.SalesPrice)
                {
                    this.ChangeDefaultPrice(ConvertUtil.Instance.ToDecimal(item.OutPrice));
                }
                if (item.OutRateBracket != SelectPOSD.TaxSalesH_CODE)
                {
                    SelectPOSD.IsVATCheck = false;
                    SelectPOSD.TaxSalesH_CODE = item.OutRateBracket;
                }
                IPOSMainBiz.IPOSMainHBiz.ModifyPOSH();
            }
            catch { throw; }
        }

        /// <summary>
        /// 查看商品信息
        /// </summary>
        protected virtual void ViewItemMessage()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                IPOSMainBiz.IPOSMainFormBiz.ItemMessage(SelectPOSD.Item, false,true,true);
            }
            catch { throw; }
        }

        /// <summary>
        /// 更改商品数量
        /// </summary>
        public virtual void ChangeQuantity(object quantity)
        {
            try
            {
                // Subscription, locker-service and reservation rows raise a message here before
                // the null check.
                if(SelectPOSD?.Item.ItemType == UnitCodeItemType.Subscription.Value) { 
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7642", true);
                }
                if (SelectPOSD?.Item.ItemType == UnitCodeItemType.LockerService.Value)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7684", true);
                }
                if (SelectPOSD?.Item.ItemType == UnitCodeItemType.Reservation.Value)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7685", true);
                }
                if (SelectPOSD == null)
                {
                    return;
                }
                // A quantity that converts to 0 opens the numeric pad, showing the current
                // quantity in quantity format. The result goes through ChangeItemQuantity like any
                // other value.
                decimal oldQty = ConvertUtil.Instance.ToDecimal(quantity);
                if (oldQty == 0)
                {
                    oldQty = IPOSMainBiz.IPOSMainFormBiz.NumericPad(LoginLanguage.Instance.GetValue("4679"), LoginSystem.Instance.PointFormatString(SelectPOSD.Quantity, E_NumericPoint.Quntity), 0, E_NumericPoint.Quntity);
                }
                this.ChangeItemQuantity(oldQty);
               

            }
            catch { throw; }
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        protected virtual void DeleteItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
              
                // When the selected row is the last row that is not a promotion sample, the whole
                // transaction is voided instead of deleting the row.
                if (IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.FindAll(P => !LoginPromotion.Instance.CheckSampleItem(P)).Count == 1)
                {
                    IPOSMainBiz.IPOSFunctionBiz.ExcutePOSFunction(POSButton.UnitData.POSVoid); return;
                }

                // A copy is taken so the SNO, codes and amounts stay available after
                // CheckPromotion, called with quantity 0, has taken the live row out of the list.
                POSD deletePOSD = ObjectUtil.Instance.CopyObject(SelectPOSD) as POSD;
                if (posdList.Contains(deletePOSD))
                {
                    posdList.Remove(deletePOSD);
                }
                // The position is taken before removal, so the selection can move to the row that
                // takes that place.
                int index = IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.FindIndex(p => p.SNO == deletePOSD.SNO);
                this.CheckPromotion(SelectPOSD, 0, false);
                this.RemoveReasonCode(deletePOSD, "");
                // Each side record is removed by SNO: reason codes, coupons, voucher entries whose
                // serial number equals the SNO, and tax rows. A cancel entry is also written to
                // the change log.
                IPOSMainBiz.DLPOSMain.SaveLogModify(this.MakeModifyLog(deletePOSD, LOGMODIFY.UnitCodeProcessType.Cancel.Value, string.Empty));
                this.BLPOSItem.RemoveCoupon(this.IPOSMainBiz.IPOSMainHBiz.POSH, deletePOSD);
                this.IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.RemoveAll(p => ConvertUtil.Instance.ToInt32(p.SerialNo) == deletePOSD.SNO);
                this.IPOSMainBiz.IPOSMainHBiz.POSH.POSTAXList.RemoveAll(p => p.SNO == deletePOSD.SNO);
                int count = IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count;                
                // If the deleted row was the last one, the previous row is selected. Example: with
                // three rows, deleting index 2 leaves count 2, so index becomes 1; deleting index
                // 0 selects the new row 0.
                if (index == count)
                {
                    index--;
                }
                SelectPOSD = count < 1 ? null : IPOSMainBiz.IPOSMainHBiz.POSH.POSDList[index];
                IPOSMainBiz.IPOSMainHBiz.ModifyPOSH();
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4322");
            }
            catch { throw; }
        }

        /// <summary>
        /// 代替品功能
        /// </summary>
        protected virtual void SearchSubstitutesItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                // Return lines with a negative quantity are skipped. Charge, gift and vehicle rows
                // raise a message, as does a missing substitute.
                if (ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) < 0)
                {
                    return;
                }

                if (SelectPOSD.ItemKind == POSD.E_ItemKind.Charge)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("6254", true);
                }
                else if (SelectPOSD.ItemKind == POSD.E_ItemKind.Gift)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("6051", true);
                }
                else if (SelectPOSD.ItemKind == POSD.E_ItemKind.Vechile)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("6052", true);
                }
                SubstitutesItem substitutesItem = IPOSMainBiz.IPOSMainFormBiz.SearchSubstitutesItem(SelectPOSD.Item_CODE);
                if (substitutesItem == null)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4311", true);
                }
                POSD posd = this.SearchAndCheckItem(substitutesItem.SubItem);
                if (!this.CheckDiscount(this.SelectPOSD))
                {
                    return;
                }
                // The substitute row gets the old quantity times the substitute quantity, for
                // example 2 × 6 = 12. ReplacePOSD then gives it the old row's SNO.
                posd.Quantity = (ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) * ConvertUtil.Instance.ToDecimal(substitutesItem.SubQty)).ToString();
                this.ReplacePOSD(SelectPOSD, posd);
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4318");
            }
            catch { throw; }
        }

        /// <summary>
        /// 商品折扣功能
        /// </summary>
        protected virtual void ItemDisCount()
        {
            try
            {
                // Empty selections and return lines are skipped; non-item rows raise a message.
                if (SelectPOSD == null || ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) < 0)
                {
                    return;
                }

                if (SelectPOSD.ItemKind != POSD.E_ItemKind.Item)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4521", true);
                }
                // Items whose DiscountUse is "0" need confirmation, and then a role entry for menu
                // "100712" with UseLevel "1". Without that entry the cashier is asked whether to
                // go through RoleAction for it. Answering No to either question throws with an
                // empty message, which ends the action.
                if ((SelectPOSD.Item.DiscountUse == "0"))
                {
                    if (!POSMessageBox.ShowsQuestion("7588", "1366"))
                    {
                        throw new JalvaNiaException(string.Empty);
                    }
                    RoleMenuControl roleMenuControl = LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Find(p => p.MenuID.Equals("100712"));
                    if (roleMenuControl == null || roleMenuControl.UseLevel != "1")
                    {
                        if (!POSMessageBox.ShowsQuestion("5261", "5259"))
                        {
                            throw new JalvaNiaException(string.Empty);
                        }
                        IPOSMainBiz.IPOSMainFormBiz.RoleAction("100712");
                    }
                    

                }

                // When the setting read from A0202 Field6 is "0", an existing discount on the row
                // is cleared and the header recomputed before the dialog opens, so the dialog
                // starts from the undiscounted row.
                if (VarObject.g_BasInfo.GetBASD("A0202").Field6.Equals("0"))
                {
                    if (ConvertUtil.Instance.ToDouble(SelectPOSD.DiscountAmount) > 0)
                    {
                        this.ClearDiscount(SelectPOSD);
                        ChangePOSD();
                    }
                }

                // The dialog returns the discounted row, or null on cancel. Its sales price is fed
                // back through ChangeSalesPrice, which rounds it, sets the full price and
                // recomputes the header.
                POSD posd = IPOSMainBiz.IPOSMainFormBiz.POSItemDisCount(SelectPOSD, IPOSMainBiz.IPOSMainHBiz.POSH.Customer);
                if (posd == null)
                {
                    return;
                }
                this.SelectPOSD = posd;
                this.ChangeSalesPrice(ConvertUtil.Instance.ToDecimal(SelectPOSD.SalesPrice));
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4319");
            }
            catch { throw; }
        }

        /// <summary>
        /// Coupons tied to the row are removed before the promotion discount itself is cleared.
        /// </summary>
        private void ClearDiscount(POSD posd)
        {
            try
            {
                this.BLPOSItem.RemoveCoupon(this.IPOSMainBiz.IPOSMainHBiz.POSH, posd);
                LoginPromotion.Instance.ClearDiscount(posd, true);
            }
            catch { throw; }
        }

        private void TaxChangeItem()
        {
            try
            {
                this.IPOSMainBiz.IPOSMainFormBiz.TaxChangeItem();
            }
            catch { throw; }
        }


        /// <summary>
        /// In this class the action always throws with a message; a derived class can override it.
        /// </summary>
        protected virtual void IssueGift()
        {
            try
            {
                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6255"));
            }
            catch { throw; }
        }

        /// <summary>
        /// Like IssueGift, this base version always throws; a derived class can override it.
        /// </summary>
        protected virtual void RechargeGift()
        {
            try
            {
                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6256"));
            }
            catch { throw; }
        }

        private void ViewGigtCardInfo()
        {
            try
            {
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);
                IPOSMainBiz.IPOSMainFormBiz.ViewGiftCardInfo();
            }
            catch { throw; }
        }

        private void PointsToVoucher()
        {
            try
            {
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);
                IPOSMainBiz.IPOSMainFormBiz.PointsToVoucher();
            }
            catch { throw; }
        }

        /// <summary>
        /// 增数
        /// </summary>
        protected virtual void QuantityGain()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                if (SelectPOSD.Item.ItemType == UnitCodeItemType.Subscription.Value)
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7642", true);
                }
                if (SelectPOSD.Item.ItemType == UnitCodeItemType.LockerService.Value)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7684", true);
                }
                if (SelectPOSD.Item.ItemType == UnitCodeItemType.Reservation.Value)
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7685", true);
                }
                // Moves the quantity one step away from zero: 2 becomes 3, and -2 on a return line
                // becomes -3. A quantity of 0 is not positive, so it becomes -1.
                decimal oldQty = ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity);
                oldQty += oldQty > 0 ? 1 : -1;
                this.ChangeItemQuantity(oldQty);
            }
            catch { throw; }
        }

        /// <summary>
        /// Used by SearchCode after a merge or a scale add. For scale rows a non-zero weight
        /// replaces the quantity outright, for example 0.75 for a reading of 0.75. Other rows step
        /// away from zero as in the overload without arguments.
        /// </summary>
        protected virtual void QuantityGain(decimal WQty)
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                decimal oldQty = ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity);

                if (SelectPOSD.ItemType == UnitCodeItemType.ScaleItem.Value && WQty != 0)
                {
                    oldQty = WQty;
                }
                else
                {
                    oldQty += oldQty > 0 ? 1 : -1;
                }
                this.ChangeItemQuantity(oldQty);
            }
            catch { throw; }
        }

        /// <summary>
        /// 减数
        /// </summary>
        protected virtual void QuantityLoss()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                if (SelectPOSD.Item.ItemType == UnitCodeItemType.Subscription.Value)
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7642", true);
                }
                if (SelectPOSD.Item.ItemType == UnitCodeItemType.LockerService.Value)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7684", true);
                }
                if (SelectPOSD.Item.ItemType == UnitCodeItemType.Reservation.Value)
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7685", true);
                }
                // Moves the quantity one step toward zero: 2 becomes 1, and -2 becomes -1. From 1
                // it reaches 0, which ChangeItemQuantity answers with a message, and from 0 it
                // becomes 1.
                decimal oldQty = ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity);
                oldQty -= oldQty > 0 ? 1 : -1;
                this.ChangeItemQuantity(oldQty);
            }
            catch { throw; }
        }

        /// <summary>
        /// 改原价
        /// </summary>
        private bool ChangeDefaultPrice(object defaultprice)
        {
            try
            {
                // CheckChangingDefaultPrice validates, prompts if needed, logs and stores the new
                // default price. For the general voucher, the row's voucher entry takes the new
                // price as issue and use amount, and the header entry with the same serial number
                // takes it as issue amount. The sales price is then set to the new default price,
                // which also resets the VAT check flag and recomputes the header.
                if (!this.CheckChangingDefaultPrice(defaultprice, false))
                {
                    return false;
                }

                if (this.SelectPOSD.VoucherEntry != null && SelectPOSD.VoucherEntry.Voucher_CODE == LoginSystem.Instance.GeneralVoucherCode)
                {
                    SelectPOSD.VoucherEntry.IssueAmount = SelectPOSD.DefaultPrice;
                    SelectPOSD.VoucherEntry.UseAmount = SelectPOSD.DefaultPrice;
                    IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.Find(
                        p => p.SerialNo == SelectPOSD.SNO.ToString())
                        .IssueAmount = SelectPOSD.DefaultPrice;
                }
                ChangeSalesPrice(ConvertUtil.Instance.ToDecimal(SelectPOSD.DefaultPrice));
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4317");
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 修改原价并保存数据库
        /// </summary>
        protected virtual void SaveDefaultPrice(object defaultprice)
        {
            try
            {
                // Runs the same checks as ChangeDefaultPrice but with the save-to-database prompt.
                // One stored-procedure parameter list is built from the row and its price, then
                // executed first on the local access layer and then on the POS layer, before the
                // displayed sales price is updated.
                if (!CheckChangingDefaultPrice(defaultprice, true))
                {
                    return;
                }
                IAccessLayer AccessLayer = LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);

                List<StoreItem> storeItemList = new List<StoreItem>();
                storeItemList.Add(new DLStoreItem().FillData(SelectPOSD, SelectPOSD.DefaultPrice));

                List<CommandParameter> parameterList = new DLStoreItem().GetSaveParam(storeItemList);

                new CDataLayerBase(AccessLayer).ExecProc(ref parameterList);
                new CDataLayerBase(VarDataLayer.AccessPOS).ExecProc(ref parameterList);

                //修改显示的价格
                ChangeSalesPrice(ConvertUtil.Instance.ToDecimal(SelectPOSD.DefaultPrice));
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4321");
            }
            catch { throw; }
        }

        /// <summary>
        /// 无税商品
        /// </summary>
        private void NoTaxItem()
        {
            try
            {
                IPOSMainBiz.IPOSMainFormBiz.NoTaxItem();
            }
            catch { throw; }
        }

        /// <summary>
        /// 手续费
        /// </summary>
        private void CommissionItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                // Items whose commission process type is "0" only get an information message. When
                // BLPOSItem.CheckCommission returns true nothing is added. Otherwise a commission
                // record built for the searched customer is attached when one is returned, and the
                // header change is raised even if none was.
                if (SelectPOSD.Item.CommissionProcessType == "0")
                {
                    POSMessageBox.ShowsInfomation("6665", "3964");
                    return;
                }
                if (BLPOSItem.CheckCommission(SelectPOSD, true))
                {
                    return;
                }
                POSDCommission posdConmmission = BLPOSItem.MakePOSDCommission(SelectPOSD, IPOSMainBiz.IPOSMainFormBiz.SearchCustomer());
                if (posdConmmission != null)
                {
                    SelectPOSD.POSDCommissionList.Add(posdConmmission);
                }
                IPOSMainBiz.IPOSMainHBiz.RaiseChangePOSH();
            }
            catch { throw; }
        }

        /// <summary>
        /// 退货
        /// </summary>
        protected virtual void ItemRefund()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                // Only rows with quantity 0 or more are turned into returns. When the setting read
                // from A0133 requires it, a reason code of group "A" must be entered first, and
                // cancelling stops. The quantity is then negated through ChangeQuantity, so 2
                // becomes -2.
                if (ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) < 0)
                {
                    return;
                }
                if (VarObject.g_BasInfo.GetBASD("A0133").Field1.Equals(UnitCodeVarObject.BASD.A0133.ReturnsNeedInputReasonCode))
                {
                    if (!IPOSMainBiz.IPOSMainFormBiz.ReasonCodeTransaction("A"))
                    {
                        return;
                    }
                }
                this.ChangeQuantity(ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) * -1);
            }
            catch { throw; }
        }

        /// <summary>
        /// 设置原因代码单个商品
        /// </summary>
        private void ItemReasonCodeTransaction()
        {
            try
            {
                // Reason codes are set only on return lines, that is rows with a quantity of 0 or
                // less.
                if (SelectPOSD == null || ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) > 0)
                {
                    return;
                }
                IPOSMainBiz.IPOSMainFormBiz.ReasonCodeTransaction("A");
            }
            catch { throw; }
        }

        /// <summary>
        /// 更换款式
        /// </summary>
        private void ChangeStyleItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                POSD posdOld = SelectPOSD;
                // Styles are looked up by the parent item code, and the first style is passed to
                // the style dialog. An empty result or the same item code leaves the row
                // unchanged. Otherwise the chosen item replaces the row through ReplacePOSD after
                // the discount confirmation.
                List<Item> styleList = new DLItem(VarDataLayer.AccessPOS).GetDataList(LoginEmployee.Instance.Store_CODE, SelectPOSD.Item.ParentsItemCode);
                if (styleList.Count < 1)
                {
                    return;
                }
                string itemCode = IPOSMainBiz.IPOSMainFormBiz.StyleItem(styleList[0]);
                if (itemCode == "" || posdOld.Item_CODE == itemCode)
                {
                    return;
                }
                SelectPOSD = this.SearchAndCheckItem(itemCode);
                if (!this.CheckDiscount(SelectPOSD))
                {
                    return;
                }

                this.ReplacePOSD(posdOld, SelectPOSD);
            }
            catch { throw; }
        }

        /// <summary>
        /// 更换单品到整箱
        /// </summary>
        private void ChangeBoxItem()
        {
            try
            {
                if (SelectPOSD == null)
                {
                    return;
                }
                // Subscription, locker-service and reservation rows raise the same message here.
                if (SelectPOSD.Item?.ItemType == UnitCodeItemType.Subscription.Value || SelectPOSD.Item?.ItemType == UnitCodeItemType.LockerService.Value || SelectPOSD.Item?.ItemType == UnitCodeItemType.Reservation.Value)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("7685", true);
                }
                POSD posdOld = SelectPOSD;
                Item boxItem = IPOSMainBiz.IPOSMainFormBiz.BoxItem(SelectPOSD.Item.ParentsItemCode);
                if (boxItem == null)
                {
                    return;
                }
                // When the box item is the row's own item, only the quantity is set to the box's
                // BarcodePrintQty, and only if it differs. Otherwise a new row for the box item
                // with that quantity replaces the old one. That happens after the discount
                // confirmation and the open-price prompt.
                if(posdOld.Item.Item_CODE == boxItem.Item_CODE)
                {
                    if (posdOld.Quantity != boxItem.BarcodePrintQty)
                    {
                        this.ChangeItemQuantity(ConvertUtil.Instance.ToDecimal(boxItem.BarcodePrintQty));
                    }

                    return;
                }

                SelectPOSD = this.SearchAndCheckItem(boxItem.Item_CODE);
                if (!this.CheckDiscount(SelectPOSD))
                {
                    return;
                }
                SelectPOSD.Quantity = boxItem.BarcodePrintQty;
                this.ProcessOpenPrice(SelectPOSD);
                this.ReplacePOSD(posdOld, SelectPOSD);
            }
            catch { throw; }
        }

        /// <summary>
        /// 使用优惠券
        /// </summary>
        protected virtual void UseCoupon(string couponnumber)
        {
            try
            {
                // Coupons need at least one row; an empty transaction shows an error.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count == 0)
                {
                    POSMessageBox.ShowsError("6144");
                    return;
                }
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Local);
                IPOSMainBiz.IPOSMainFormBiz.UseCoupon(couponnumber);
            }
            catch { throw; }
        }

        /// <summary>
        /// 选择预定售卖产品
        /// </summary>
        private bool SelectSubscription()
        {
            try
            {
                // The chosen subscription is passed as the companion object, so SearchCode does
                // not open the picker again. A cancelled picker returns false.
                Subscription subscriptionModel = this.IPOSMainBiz.IPOSMainFormBiz.SelectSubscription("");
                if (subscriptionModel == null)
                {
                    return false;
                }
                this.SearchCode(subscriptionModel.Item_CODE,0,subscriptionModel);
                return true;
            }
            catch { throw; }
        }
        /// <summary>
        /// 选择预约
        /// </summary>
        private void SelectReservation()
        {
            try
            {
                // Only opens the reservation picker with no item code; nothing is added here.
                this.IPOSMainBiz.IPOSMainFormBiz.SelectReservation("");
            }
            catch { throw; }
        }
        /// <summary>
        /// 选择寄存出售产品
        /// </summary>
        private bool SelectLocker()
        {
            try
            {
                // Continues only when the locker picker returns a header with a selected locker
                // line. That line's item is added with the header as companion object.
                LockerH lockerH = this.IPOSMainBiz.IPOSMainFormBiz.SelectLockerH("");
                if (lockerH?.SelectedLockerD == null)
                {
                    return false;
                }
                this.SearchCode(lockerH.SelectedLockerD.Item_CODE, 0, lockerH);
                return true;
            }
            catch { throw; }
        }

        private POSD SearchAndCheckItem(string itemcode,object extentionObject = null)
        {
            try
            {
                // Builds the row for the item code and the bill's customer, and throws when no row
                // comes back. The rental and back-office-only checks throw for items flagged that
                // way. Items of type "I0107" open the style dialog and add the chosen style
                // through SearchCode. They then throw with an empty message so the caller stops
                // and the parent item itself is not added.
                POSD posd = IPOSMainBiz.DLPOSMain.CreatePOSDByItemCode(itemcode, IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE,extentionObject);
                if (posd == null)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6108"));
                }
                BLPOSItem.CheckUPSS(posd);
                this.CheckRentalItem(posd);
                this.CheckbackofficesaleItem(posd);
                if (posd.ItemType.Equals("I0107"))
                {
                    this.SearchCode(IPOSMainBiz.IPOSMainFormBiz.StyleItem(posd.Item));
                    throw new JalvaNiaException("");
                }
                if (IPOSMainBiz.IPOSMainHBiz.POSH.NoTAX && !posd.TaxSalesH_CODE.Equals(""))
                {
                    posd.NoTAX = "1";
                    posd.NoTAXReasonCode = IPOSMainBiz.IPOSMainHBiz.POSH.NoTAXReasonCode;
                }
                IPOSMainBiz.IPOSMainFormBiz.ItemMessage(posd.Item,true,false,false);
                return posd;
            }
            catch { throw; }
        }

        /// <summary>
        /// Swaps one row for another. CheckPromotion with quantity 0 and isadd false removes the
        /// old row unless the promotion engine handles it. The new row is added with the old row's
        /// SNO only when the promotion engine did not place it. Either way it becomes the selection
        /// and the header is recomputed.
        /// </summary>
        private void ReplacePOSD(POSD removeposd, POSD addposd)
        {
            try
            {
                this.CheckPromotion(removeposd, 0, false);
                if (!this.CheckPromotion(addposd, 0, true))
                {
                    IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Add(addposd);
                    addposd.SNO = removeposd.SNO;
                }
                this.SelectPOSD = addposd;
                this.ChangePOSD();
            }
            catch { throw; }
        }

        /// <summary>
        /// 检查租赁商品
        /// </summary>
        protected virtual void CheckRentalItem(POSD posd)
        {
            try
            {
                if (posd.Item.RentalSection == UnitCodeItemSection.Yes)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6271"));
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 只能在后台售卖的商品
        /// </summary>
        protected virtual void CheckbackofficesaleItem(POSD posd)
        {
            try
            {
                if (posd.Item.SaleInBackOfficeOnly == UnitCodeItemSection.Yes)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7491"));
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 检查库存
        /// </summary>
        protected virtual void CheckIFOutOFStock(POSD posd, double newQty = 0)
        {
            try
            {
                // The stock check applies only to ordinary, non-service items in back-office mode,
                // and only when the setting read from A0202 Field8 is true. Inventory is fetched
                // once per item object and cached through DidSetInventoryQty.
                if (posd.ItemKind != POSD.E_ItemKind.Item || LoginPOS.Instance.POSMode != LoginPOS.E_POSMode.BackOffice 
                    || posd.Item.IsService
                    || !ConvertUtil.Instance.ToBoolean(VarObject.g_BasInfo.GetBASD("A0202").Field8))
                {
                    return;
                }
                //查询库存
                if (!posd.Item.DidSetInventoryQty) {
                    posd.Item.InventoryQty = IPOSMainBiz.DLPOSMain.GetItemInventoryQty(posd.Item.Item_CODE);
                    posd.Item.DidSetInventoryQty = true;
                }
                double totalQty = ConvertUtil.Instance.ToDouble(posd.Item.InventoryQty);

                //数量
                double oldQty =newQty>0? newQty: ConvertUtil.Instance.ToDouble(posd.Quantity);

                
                // The requested quantity is newQty when positive, otherwise the row's own
                // quantity. It is added to the quantities of all other rows with the same item
                // code, matched by differing SNO. Example: 10 in stock, other rows of 4 and 3, new
                // quantity 5 gives 12, more than 10, so it throws.
                double otherQty = IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Where(D => D.Item_CODE == posd.Item_CODE && D.SNO != posd.SNO)
                    .Sum(D => ConvertUtil.Instance.ToDouble(D.Quantity)) + oldQty;
                //检查
                if (totalQty - otherQty < 0)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7794"));
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 根据客戶定价 替换价格
        /// </summary>
        protected virtual void SetAfterCustomerPrice()
        {
            try
            {
                if (IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count == 0)
                {
                    return;
                }
                // Collects the item codes of all rows into one comma-terminated string, for
                // example "A01,B02,", and asks for this customer's prices. Each row with a
                // matching non-zero price gets it as both default and sales price. Rows with an
                // empty code, no match or a zero price keep their prices.
                string itemCodes = string.Empty;
                IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(pOSD => {
                    if (pOSD.Item_CODE != string.Empty)
                    {
                        itemCodes += string.Format("{0},", pOSD.Item_CODE);
                    }
                });
                List<CodeNameValue> list = IPOSMainBiz.DLPOSMain.GetCustomerPrice(IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE, itemCodes);

                if (list.Count == 0)
                {
                    return;
                }
                foreach (POSD pOSD in IPOSMainBiz.IPOSMainHBiz.POSH.POSDList)
                {
                    if (pOSD.Item_CODE == string.Empty)
                    {
                        continue;
                    }
                    CodeNameValue Res = list.Find(p => p.Code == pOSD.Item_CODE);
                    if (Res == null)
                    {
                        continue;
                    }
                    if (ConvertUtil.Instance.ToDecimal(Res.Value) == 0)
                    {
                        continue;
                    }
                    pOSD.DefaultPrice = Res.Value;
                    pOSD.SalesPrice = pOSD.DefaultPrice;
                }

            }

            catch { throw; }
        }

        private void RaiseItemAdded()
        {
            try
            {
                // Does nothing when no handler is subscribed.
                if (this.OnItemAdded != null)
                {
                    this.OnItemAdded(this, null);
                }
            }
            catch { throw; }
        }

        protected virtual void CheckDemoPOSHCount()
        {
            try
            {
                // Applies to demo installations only. When the count of saved transactions cannot
                // be read or is above 100, the demo notice is shown and an exception with an empty
                // message stops the caller.
                if (!LoginSystem.Instance.IsDemoVersion)
                {
                    return;
                }
                DLSqlExcute dlSqlExcute = new DLSqlExcute(VarDataLayer.AccessPOS);
                dlSqlExcute.Append("SELECT COUNT(*) FROM PB_POSH");
                DataSet dataSet = dlSqlExcute.GetSqlData();
                if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0 || ConvertUtil.Instance.ToInt32(dataSet.Tables[0].Rows[0][0]) > 100)
                {
                    IPOSMainBiz.IPOSMainFormBiz.ShowDemoInfo();
                    throw new JalvaNiaException(string.Empty);
                }
            }
            catch { throw; }
        }
        /// <summary>
        /// 变更商品数量 预约等物品不进行操作
        /// </summary>
        private void ChangeItemQuantity(decimal quantity)
        {
            try
            {
                // Every quantity change runs through these steps in order. Reservation rows throw,
                // and the stock check runs with the new quantity. A quantity that fails the
                // digit-length check, or equals the current one, ends the call without change.
                if (SelectPOSD.ItemType == UnitCodeItemType.Reservation.Value)
                {
                    throw new JalvaNiaException("Can not change quantity of reservation items");

                }
                CheckIFOutOFStock(SelectPOSD, ConvertUtil.Instance.ToDouble(quantity));

                if (!LoginSystem.Instance.CheckDigitLength(quantity, 0))
                {
                    return;
                }
                if (ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) == quantity)
                {
                    return;
                }
                // A zero quantity raises a message, and a negative quantity on a promotion row is
                // dropped without a message. When the row has a FirstQuantity, the new quantity
                // must be negative and no larger in size than it. With FirstQuantity -3, -2 is
                // accepted, while -4 and 2 raise a message.
                if (quantity == 0)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("3484", true);
                }
                if (quantity < 0 && SelectPOSD.PromotionCode != "")
                {
                    return;
                }
                if (ConvertUtil.Instance.ToDecimal(SelectPOSD.FirstQuantity) != 0 && (Math.Abs(ConvertUtil.Instance.ToDecimal(SelectPOSD.FirstQuantity)) < Math.Abs(quantity) || quantity > 0))
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("5624", true);
                }
                // A return line that turns back into a sale drops its reason codes of group "A".
                if (quantity > 0 && ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) < 0)
                {
                    RemoveReasonCode(SelectPOSD, "A");
                }
                if (!this.IsAllowQuantityChange())
                {
                    return;
                }
                // CheckPromotion applies the quantity. Either the promotion engine redistributes
                // it, or the row's discount price is adjusted and the quantity stored, rounded to
                // the configured decimals. A general voucher row then copies the quantity to its
                // own voucher entry and to the header entry with the same serial number.
                this.CheckPromotion(SelectPOSD, quantity, false);
                if (this.SelectPOSD.VoucherEntry != null && SelectPOSD.VoucherEntry.Voucher_CODE == LoginSystem.Instance.GeneralVoucherCode)
                {
                    SelectPOSD.VoucherEntry.Quantity = ConvertUtil.Instance.ToString(quantity);
                    VoucherEntry voucherEntry = IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.Find(
                        p => p.SerialNo.Equals(ConvertUtil.Instance.ToString(SelectPOSD.SNO)));
                    if (voucherEntry != null)
                    {
                        voucherEntry.Quantity = ConvertUtil.Instance.ToString(quantity);
                    }
                }
                this.ChangePOSD();
                IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4320");
            }
            catch { throw; }
        }

        /// <summary>
        /// 是否修改金额
        /// </summary>
        protected virtual bool IsAllowAmountChange()
        {
            try
            {
                // Returns true whenever the shared check lets the flow continue. That check raises
                // messages for vehicle rows, gift rows and rows with a discount of promotion code
                // "1009".
                this.CheckAllowChangeAmountOrQuantity(false);
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 是否修改数量
        /// </summary>
        protected virtual bool IsAllowQuantityChange()
        {
            try
            {
                // Scale rows raise a message when the settings read from A0142 Field6 and A0143
                // Field2 hold the tested values. After that the shared checks run with the
                // quantity message codes.
                if (SelectPOSD.ItemType == UnitCodeItemType.ScaleItem.Value && ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0142").Field6) >= 0 && VarObject.g_BasInfo.GetBASD("A0143").Field2 == "0")
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4631", true);
                }
                this.CheckAllowChangeAmountOrQuantity(true);
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// isqty picks the quantity or the amount message code for each refused case.
        /// </summary>
        private void CheckAllowChangeAmountOrQuantity(bool isqty)
        {
            try
            {
                if (SelectPOSD.ItemKind == POSD.E_ItemKind.Vechile)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode(isqty ? "6060" : "6062", true);
                }
                if (SelectPOSD.ItemKind == POSD.E_ItemKind.Gift)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode(isqty ? "6061" : "6063", true);
                }
                if (SelectPOSD.POSDiscountList.Exists(P => P.PromotionCode == "1009"))
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode(isqty ? "6125" : "6130", true);
                }

            }
            catch { throw; }
        }

        /// <summary>
        /// 商品代金券充值不能混合交易
        /// </summary>
        private void CheckMixedItemKind(POSD posd)
        {
            try
            {
                // Keeps row kinds apart. With a gift row present, item and vehicle rows are
                // refused; with a vehicle row present, item and gift rows are refused. With any
                // other row present, vehicle and gift rows are refused unless the new row's bill
                // type is rental. Several gift rows or several vehicle rows may be added together,
                // and charge rows pass every check.
                POSD.E_ItemKind itemKind = posd.ItemKind;
                foreach (var iPOSD in IPOSMainBiz.IPOSMainHBiz.POSH.POSDList)
                {
                    switch (iPOSD.ItemKind)
                    {
                        case POSD.E_ItemKind.Gift:
                            {
                                if (itemKind == POSD.E_ItemKind.Item || itemKind == POSD.E_ItemKind.Vechile)
                                {
                                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6935"));
                                }
                            }
                            break;
                        case POSD.E_ItemKind.Vechile:
                            {
                                if (itemKind == POSD.E_ItemKind.Item || itemKind == POSD.E_ItemKind.Gift)
                                {
                                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6936"));
                                }
                            }
                            break;
                        default:
                            if (posd.BillType == POSH.UnitCodeBillType.Rental.Value)
                            {
                                break;
                            }
                            if (itemKind == POSD.E_ItemKind.Vechile || itemKind == POSD.E_ItemKind.Gift)
                            {
                                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6934"));
                            }
                            break;
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 检查折扣
        /// </summary>
        private bool CheckDiscount(POSD posd)
        {
            try
            {
                // Rows without discounts pass. Otherwise the cashier must confirm, and declining
                // returns false.
                if (posd.POSDiscountList.Count < 1)
                {
                    return true;
                }
                if (!POSMessageBox.ShowsQuestion("4395", "4396"))
                {
                    return false;
                }
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 检查单品折扣
        /// </summary>
        private bool CheckChangingDefaultPrice(object defaultprice, bool issavedb)
        {
            try
            {
                // Shared validation for both price changes. Promotion rows are refused outside
                // WeBay mode, and so are return lines. An empty price opens the numeric pad, and a
                // price below the item's minimum sale price throws: with a minimum of 5, entering
                // 4 throws and 5 is accepted. After the discount confirmation the row's discount
                // is cleared.
                if (SelectPOSD == null)
                {
                    return false;
                }
                if (!this.IsAllowAmountChange() && !SelectPOSD.Item.OpenPrice)
                {
                    return false;
                }
                if ((SelectPOSD.PromotionCode != "" || SelectPOSD.POSDiscountList.Any(p=>p.PromotionCode!="")) && LoginPOS.Instance.POSMode != LoginPOS.E_POSMode.WeBay) { 
                    POSMessageBox.ShowsInfomation("7126", "4102");
                    return false;
                }
                if (ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity) < 0 )
                {
                    return false;
                }
                if (ConvertUtil.Instance.ToString(defaultprice) == string.Empty)
                {
                    object amount = IPOSMainBiz.IPOSMainFormBiz.NumericPad(LoginLanguage.Instance.GetValue(issavedb ? "4247" : "4102"), LoginSystem.Instance.PointFormatString(SelectPOSD.DefaultPrice, E_NumericPoint.Amount), 0, E_NumericPoint.Amount);
                    if (ConvertUtil.Instance.ToDecimal(amount) >= ConvertUtil.Instance.ToDecimal(SelectPOSD.Item.MinimumOutPrice))
                    {
                        defaultprice = amount;
                    }
                    else
                    {
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7483"));
                    }

                }
                if (!this.CheckDiscount(SelectPOSD))
                {
                    return false;
                }
                LoginPromotion.Instance.ClearDiscount(SelectPOSD);
                decimal price = ConvertUtil.Instance.ToDecimal(defaultprice);
                // A negative price in back-office mode raises a message. A zero price beeps and
                // asks for confirmation, then CheckFreeItemQuantity may split the row. The change
                // is logged before the price is stored, so the log keeps the old price as
                // original, and the stored price is rounded to the configured amount decimals.
                if (LoginPOS.Instance.POSMode == LoginPOS.E_POSMode.BackOffice && price < 0)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4847", true);
                }
                if (price == 0 && this.SelectPOSD != null )
                {
                    LoginSystem.Instance.SoundBeep();
                    if (!POSMessageBox.ShowsQuestion(issavedb ? "5364" : "4313", "6518"))
                    {
                        return false;
                    }
                    this.CheckFreeItemQuantity();
                }
                IPOSMainBiz.DLPOSMain.SaveLogModify(this.MakeModifyLog(this.SelectPOSD, LOGMODIFY.UnitCodeProcessType.ChangePrice.Value, price.ToString()));
                this.SelectPOSD.DefaultPrice = ConvertUtil.Instance.RoundAmount(price, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 检查折扣
        /// </summary>
        private bool CheckPromotion(POSD posd, decimal quantity, bool isadd)
        {
            try
            {
                // Returns true when the promotion engine handled the row, and then callers must
                // not add it themselves. An empty transaction first refreshes promotion sale
                // quantities.
                POSH posh = IPOSMainBiz.IPOSMainHBiz.POSH;
                if (posh.POSDList.Count == 0)
                {
                    m_DLPromotion.RefreshPromotionSaleQuantity(LoginPromotion.Instance.PromotionAll, 3);
                }
                if (LoginPromotion.Instance.ApplyPromotion(posd, posh.POSDList, posh.Customer, quantity, isadd))
                {
                    int index = 0;
                    // After a promotion the rows are walked from the highest SNO down. The first
                    // row sets MaxSNO, so new rows continue after it, and the first row with the
                    // same item code becomes the selection. Example: rows 1, 2 and 5, with the
                    // item on 2 and 5, give MaxSNO 5 and select row 5.
                    foreach (POSD iPOSD in posh.POSDList.OrderByDescending(P => ConvertUtil.Instance.ToInt32(P.SNO)))
                    {
                        if (index++ == 0)
                        {
                            MaxSNO = ConvertUtil.Instance.ToInt32(iPOSD.SNO);
                        }
                        if (posd.Item_CODE != iPOSD.Item_CODE)
                        {
                            continue;
                        }
                        SelectPOSD = iPOSD;
                        break;
                    }
                    return true;
                }
                // Without a promotion, quantity 0 on a non-add removes the row, and an add applies
                // the store item discount. In the remaining case the discount price is adjusted
                // for the new quantity before the quantity itself is stored.
                if (!isadd && quantity == 0)
                {
                    posh.POSDList.Remove(posd);
                    return false;
                }
                if (isadd)
                {
                    this.StoreItemDiscount(posd);
                }
                else
                {
                    LoginPromotion.Instance.ChangedDiscountPriceByQuantity(posd, quantity);
                    posd.Quantity = ConvertUtil.Instance.RoundAmount(quantity, LoginSystem.Instance.QuantityPointCount);
                }
                return false;
            }
            catch { throw; }
        }

        /// <summary>
        /// 添加的样品不能做操作
        /// </summary>
        private void CheckSampleItem(string buttonvalue)
        {
            try
            {
                // Only rows recognised as promotion samples are restricted. The listed buttons
                // throw before Action runs their handler, while other buttons, such as the
                // searches, still work.
                if (!LoginPromotion.Instance.CheckSampleItem(SelectPOSD))
                {
                    return;
                }
                #region switch
                switch (buttonvalue)
                {
                    case POSButton.UnitCodeMenuID.ItemDefaultPrice:
                    case POSButton.UnitData.UpdateItem:
                    case POSButton.UnitCodeMenuID.ViewItemMessage:
                    case POSButton.UnitData.ItemDelete:
                    case POSButton.UnitData.ItemDiscount:
                    case POSButton.UnitData.ChangeTax:
                    case POSButton.UnitData.ItemQuantity:
                    case POSButton.UnitData.ItemSubstitutes:
                    case POSButton.UnitCodeMenuID.NoTaxItem:
                    case POSButton.UnitCodeMenuID.CommissionItem:
                    case POSButton.UnitCodeMenuID.ItemRefund:
                    case POSButton.UnitCodeMenuID.ReasonCodeTransaction:
                    case POSButton.UnitCodeMenuID.StyleItem:
                    case POSButton.UnitCodeMenuID.BoxItem:
                    case POSButton.UnitCodeMenuID.UseCoupon:
                    case POSButton.UnitCodeMenuID.SaveDefaultPrice:
                    case POSButton.UnitCodeMenuID.QuantityGain:
                    case POSButton.UnitCodeMenuID.QuantityLoss:
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7125"));
                }
                #endregion
            }
            catch { throw; }
        }

        /// <summary>
        /// 多品项商品折扣并插入搜索的商品中
        /// </summary>
        private void StoreItemDiscount(POSD posd)
        {
            try
            {
                // A store item promotion applies only when it exists, ApplyKB is "1", and both the
                // row's default price and the promotion price are non-zero.
                if (posd == null || posd.Item == null || posd.Item.StoreItemPromotion == null)
                {
                    return;
                }
                if (posd.Item.StoreItemPromotion.ApplyKB != "1")
                {
                    return;
                }
                if (ConvertUtil.Instance.ToDecimal(posd.DefaultPrice) == 0)
                {
                    return;
                }
                if (ConvertUtil.Instance.ToDecimal(posd.Item.StoreItemPromotion.ApplyPrice) == 0)
                {
                    return;
                }
                // PriceType is mapped to the discount type passed on: "2" stays "2", "1" becomes
                // "0", and any other value becomes "1".
                string discountType = posd.Item.StoreItemPromotion.PriceType;
                if (discountType == "2")
                {
                }
                else
                {
                    discountType = (discountType == "1" ? "0" : "1");
                }
                decimal price = ConvertUtil.Instance.ToDecimal(posd.Item.StoreItemPromotion.ApplyPrice);
                string memo = LoginLanguage.Instance.GetValue("6440");
                POSDiscount discountPosd = LoginPromotion.Instance.DiscountItem(posd, "1018", memo, discountType, "0", price);
                // A null result clears any discount already on the row.
                if (discountPosd == null)
                {
                    LoginPromotion.Instance.ClearDiscount(posd);
                    return;
                }
                // The result is added only when a discount was returned.
                posd.POSDiscountList.Add(discountPosd);
            }
            catch { throw; }
        }
        /// <summary>
        /// 在店员显示器上显示总共价格
        /// </summary>
        private void DisplayAmountOnCDP()
        {
            try
            {
                // Sends two figures to the line display: the selected row's total, or 0 with no
                // selection, and the transaction total.
                LoginDevice.Instance.LineDisplayAddItem(
                   ConvertUtil.Instance.ToDecimal(this.SelectPOSD != null ? this.SelectPOSD.TotalAmount : "0"),
                   ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.Total));
            }
            catch { throw; }
        }

        private void CheckFreeItemQuantity()
        {
            try
            {
                // Lets a zero-price row cover only part of its quantity, and asks nothing at
                // quantity 1 or less. The cashier enters a quantity; if it differs, a copy with
                // the remaining quantity and a new SNO is added. Example: quantity 5 and entry 2
                // leave the selected row at 2, which then receives the zero price. The added row
                // of 3 keeps the old price, because the price is stored only after this returns.
                decimal qty = ConvertUtil.Instance.ToDecimal(SelectPOSD.Quantity);
                if (qty <= 1)
                {
                    return;
                }
                decimal quantity = IPOSMainBiz.IPOSMainFormBiz.NumericPad(LoginLanguage.Instance.GetValue("4679"), LoginSystem.Instance.PointFormatString(SelectPOSD.Quantity, E_NumericPoint.Quntity), qty, E_NumericPoint.Quntity, true);
                if (qty == quantity)
                {
                    return;
                }
                POSD posd = ObjectUtil.Instance.CopyObject(SelectPOSD) as POSD;
                posd.Quantity = (qty - quantity).ToString();
                posd.SNO = ++this.MaxSNO;
                IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Add(posd);
                SelectPOSD.Quantity = quantity.ToString();
            }
            catch { throw; }
        }

        /// <summary>
        /// 处理开放价格
        /// </summary>
        private void ProcessOpenPrice(POSD posd)
        {
            // An open-price item is made the selection so ChangeDefaultPrice can act on it, and
            // the empty price opens the numeric pad. If the price is refused or cancelled, the
            // previous selection comes back; on success the new row stays selected.
            if (posd.Item.OpenPrice)
            {
                POSD OldPosd = SelectPOSD;
                this.SelectPOSD = posd;
                if (!ChangeDefaultPrice(string.Empty))
                { 
                    this.SelectPOSD = OldPosd;
                    return;
                }
            }
        }

        /// <summary>
        /// 按价格级别显示价格
        /// </summary>
        protected virtual void pricelvl_posd(POSD pOSD)
        {
            try
            {
                // Looks up the level price for one row, first filling an empty contract level from
                // the POS price level. An empty result or no selection leaves the row as it is.
                // Otherwise the sales and full prices take the price rounded to 15 decimals and
                // the VAT check flag is reset. Any exception is caught and ignored.
                DLCustomerLevelPrice dlCLP = new DLCustomerLevelPrice();
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractLevel.Equals(""))
                {
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractLevel = LoginPOS.Instance.priceLevel;
                }
                string LvPrice = dlCLP.LevelPrice(pOSD.Item.Item_CODE, this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy, pOSD.Item);
                if (SelectPOSD == null) return;

                if (LvPrice.Equals("")) return;

                pOSD.SalesPrice = ConvertUtil.Instance.RoundAmount(LvPrice, 15, LoginSystem.Instance.RountType1);
                pOSD.SalesFullPrice = pOSD.SalesPrice;

                if (pOSD != null)
                {
                    pOSD.IsVATCheck = false;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// 价格级别修改会员价格
        /// </summary>
        protected virtual void pricelvl_chnage(object sende, EventArgs e)
        {
            try
            {
                // Runs the same level price lookup for every row, but rounds to the configured
                // amount decimals. The return inside the lambda only skips the current row, and
                // with no selection every row is skipped. ModifyPOSH then recomputes the header,
                // and any exception is caught and ignored.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0)
                {
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(p =>
                    {
                        DLCustomerLevelPrice dlCLP = new DLCustomerLevelPrice();
                        if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractLevel.Equals(""))
                        {
                            this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.ContractLevel = LoginPOS.Instance.priceLevel;
                        }
                        string LvPrice = dlCLP.LevelPrice(p.Item.Item_CODE, this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy, p.Item);
                        if (SelectPOSD == null) return;

                        if (LvPrice.Equals("")) return;

                        p.SalesPrice = ConvertUtil.Instance.RoundAmount(LvPrice, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                        p.SalesFullPrice = p.SalesPrice;

                        if (p != null)
                        {
                            p.IsVATCheck = false;
                        }
                    });
                    this.IPOSMainBiz.IPOSMainHBiz.ModifyPOSH();
                }
            }
            catch
            {

            }
        }

        protected virtual void IPOSCustomer_OnCustomerChange(object sender, EventArgs e)
        {
            try
            {
                // Gift and vehicle rows are removed, with a message, when the customer changes.
                POSH posh = IPOSMainBiz.IPOSMainHBiz.POSH;
                if (posh.POSDList.Exists(p => p.ItemKind == POSD.E_ItemKind.Gift))
                {
                    POSMessageBox.ShowsInfomation("6057", "5657");
                    posh.POSDList.RemoveAll(p => p.ItemKind == POSD.E_ItemKind.Gift);
                }
                if (posh.POSDList.Exists(p => p.ItemKind == POSD.E_ItemKind.Vechile))
                {
                    POSMessageBox.ShowsInfomation("6044", "5658");
                    posh.POSDList.RemoveAll(p => p.ItemKind == POSD.E_ItemKind.Vechile);
                }
                // Repricing runs only when the setting read from A0202 Field2 is "1" and the total
                // is positive. If there is a header discount, it is cleared from every row, coupon
                // voucher entries of type "C" are removed and the discount amount is set to "0".
                // Customer prices and promotions are then applied again.
                if (VarObject.g_BasInfo.GetBASD("A0202").Field2 == "1")
                {

                    if (ConvertUtil.Instance.ToDecimal(posh.Total) > 0)
                    {

                        if (ConvertUtil.Instance.ToDecimal(posh.DiscountAmount) > 0)
                        {
                            POSMessageBox.ShowsInfomation("4230", "4229");
                            posh.POSDList.ForEach(LoginPromotion.Instance.ClearDiscount);
                            posh.VoucherEntryList.RemoveAll(p => p.VoucherType.Equals("C"));
                            posh.DiscountAmount = "0";
                        }
                        this.SetAfterCustomerPrice();                    
                        LoginPromotion.Instance.RefreshPromotion(posh.POSDList, posh.Customer);
                        if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0)
                        {
                            decimal inAmount = 0;
                            decimal inTax = 0; 
                            this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(p => {
                                // Each row's item takes the customer level price as out price and
                                // store price, and the row's amount takes it too.
                                string CLPrice = new DLCustomerLevelPrice().CustomerLevelPrice(this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE, p.Item.Item_CODE, this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Type);
                                p.Item.OutPrice = CLPrice;
                                p.Item.OutPricedecimal = ConvertUtil.Instance.ToDecimal(CLPrice);
                                p.Item.StoreOutPrice = CLPrice;
                                p.Amount = CLPrice;                               

                                DLTaxSalesH dLTaxSalesH = new DLTaxSalesH();
                                List<CommandParameter> parameterInTax = new List<CommandParameter>();
                                parameterInTax.Add(dLTaxSalesH.Param_Select());
                                DataSet dataSetInTax = new DataSet();
                                List<TaxSalesH> taxSalesHListInTax = new List<TaxSalesH>();
                                // Tax brackets are loaded only in back-office state. Otherwise the
                                // list stays empty and a default TaxSalesH is used for both
                                // lookups. inAmount and inTax are declared outside the loop and
                                // reused by every row.
                                if (LoginPOS.Instance.IsBackofficeState)
                                {
                                    dataSetInTax = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref parameterInTax);
                                    taxSalesHListInTax = dLTaxSalesH.FillData(dataSetInTax.Tables[0]);
                                }
                                Object.TaxSalesH TaxSalesH = new Object.TaxSalesH();
                                taxSalesHListInTax.ForEach(g => {
                                    if (g.TaxSalesH_CODE == p.Item.InRateBracket) { TaxSalesH = g;}
                                });
                                // Cost comes from the in price. In the CHT language it goes
                                // through GetTax only when the bracket's TaxAdd is "0", and
                                // otherwise the in price is taken as it is. In other languages
                                // GetTax is always used.
                                if (LoginLanguage.Instance.UseLanguageEnum == Object.E_Language.CHT)
                                {
                                    if (TaxSalesH.TaxAdd == "0")
                                    {
                                        StoreTax.Instance.GetTax(1, ConvertUtil.Instance.ToDecimal(p.Item.InPrice), ConvertUtil.Instance.ToString(p.Item.InRateBracket), "", ref inAmount, ref inTax, "0");
                                        p.Cost = ConvertUtil.Instance.RoundAmount(inAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                    }
                                    else
                                    {
                                        p.Cost = ConvertUtil.Instance.RoundAmount(p.Item.InPrice, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                    }
                                }
                                else
                                {
                                    StoreTax.Instance.GetTax(1, ConvertUtil.Instance.ToDecimal(p.Item.InPrice), ConvertUtil.Instance.ToString(p.Item.InRateBracket), "", ref inAmount, ref inTax, "0");
                                    p.Cost = ConvertUtil.Instance.RoundAmount(inAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                }
                                decimal outAmount = 0; decimal outTax = 0;
                                // The sales bracket is looked up into the same variable, so when
                                // no bracket matches the out code, the one found for the in code
                                // is kept.
                                taxSalesHListInTax.ForEach(g =>
                                {
                                    if (g.TaxSalesH_CODE == p.Item.OutRateBracket) { TaxSalesH = g; }
                                });
                                // With TaxAdd "0" the tax from GetTax is added on top. Out price
                                // 100, tax 5 and quantity 2 give full price 105, and both the
                                // before-discount amount and the total become 210. Otherwise the
                                // full price is the out price, the before-discount amount is
                                // quantity times out price, and the total is left as it was.
                                if (TaxSalesH.TaxAdd == "0")
                                {
                                    StoreTax.Instance.GetTax(1, ConvertUtil.Instance.ToDecimal(p.Item.OutPrice), ConvertUtil.Instance.ToString(p.Item.OutRateBracket), "", ref outAmount, ref outTax, "1");
                                    decimal salesFullPrice2 = ConvertUtil.Instance.ToDecimal(p.Item.OutPrice) + ConvertUtil.Instance.ToDecimal(outTax);
                                    decimal discountBeforeAmount2 = ConvertUtil.Instance.ToDecimal(p.Item.OutPrice) + ConvertUtil.Instance.ToDecimal(outTax);
                                    decimal salesFullPrice3 = ConvertUtil.Instance.ToDecimal(p.Item.OutPrice) + ConvertUtil.Instance.ToDecimal(outTax);
                                    decimal discountBeforeAmount3 = ConvertUtil.Instance.ToDecimal(p.Quantity) * (ConvertUtil.Instance.ToDecimal(p.Item.OutPrice) + ConvertUtil.Instance.ToDecimal(outTax));
                                    p.SalesFullPrice = ConvertUtil.Instance.RoundAmount(salesFullPrice3, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                    p.DiscountBeforeAmount = ConvertUtil.Instance.RoundAmount(discountBeforeAmount3, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                    p.TotalAmount = ConvertUtil.Instance.RoundAmount(discountBeforeAmount3, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                }
                                else
                                {
                                    decimal outAmount1 = ConvertUtil.Instance.ToDecimal(p.Item.OutPrice); decimal outTax1 = ConvertUtil.Instance.ToDecimal(p.Item.OutPrice);
                                    decimal salesFullPrice1 = ConvertUtil.Instance.ToDecimal(p.Item.OutPrice);
                                    decimal discountBeforeAmount1 = ConvertUtil.Instance.ToDecimal(p.Quantity) * ConvertUtil.Instance.ToDecimal(p.Item.OutPrice);
                                    p.SalesFullPrice = ConvertUtil.Instance.RoundAmount(salesFullPrice1, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                    p.DiscountBeforeAmount = ConvertUtil.Instance.RoundAmount(discountBeforeAmount1, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                }                                
                            });                            
                        }
                        this.ClearVATCheck();
                    }
                }
                // Shipping is reset whether or not the repricing above ran. The amount goes to
                // "0", the shipping details are replaced with an empty record and every row is
                // marked not shipped before the header is recomputed. Errors are reported through
                // UMessageBox instead of being rethrown.
                this.IPOSMainBiz.IPOSMainHBiz.POSH.ShipAmount = "0";
                this.IPOSMainBiz.IPOSMainHBiz.POSH.SHIPINFOMATION = new SHIPINFOMATION();
                this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(P => P.ShippingStatus = UnitCodePOSDShipStatus.NoShip);
                this.IPOSMainBiz.IPOSMainHBiz.ModifyPOSH();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        protected virtual void IPOSCustomer_OnShippingChange(object sender, EventArgs e)
        {
            try
            {
                // All VAT check flags are reset and the header recomputed after a shipping change.
                this.ClearVATCheck();
                this.IPOSMainBiz.IPOSMainHBiz.ModifyPOSH();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        protected virtual void IPOSMainBiz_OnClearAll(object sender, EventArgs e)
        {
            try
            {
                // Serves both clear-all and save-complete. The counter restarts so the next row
                // gets SNO 1, the selection is dropped and posdList is emptied.
                this.MaxSNO = 0;
                this.SelectPOSD = null;
                posdList.Clear();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        private void LoginPromotion_OnPromotionCompleted(object sender, EventArgs e)
        {
            try
            {
                // Only promotions flagged for notification show a message, with their name filled
                // into the template and their memo appended after a space.
                Promotion promotion = sender as Promotion;
                if (promotion == null || promotion.NotificationSection != UnitCodeItemSection.Yes)
                {
                    return;
                }
                string message = string.Format(LoginLanguage.Instance.GetValue("7127"), promotion.PromotionName);
                message = $"{message} {promotion.Memo}";
                POSMessageBox.Shows(message, LoginLanguage.Instance.GetValue("3325"), POSMessageBox.E_MessageType.Normal);
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        private void LoginPromotion_OnSelectSampleItem(object sender, EventArgs e)
        {
            try
            {
                // The sample dialog fills a fresh list. When anything is chosen, it is appended to
                // the list in the event arguments, which is how the choices travel back to the
                // raiser.
                PromotionEventArgs promotionEventArgs = e as PromotionEventArgs;
                Promotion promotion = sender as Promotion;
                List<POSD> sampleItemList = new List<POSD>();
                IPOSMainBiz.IPOSMainFormBiz.SelectSampleItem(promotion, sampleItemList);
                if (sampleItemList.Count < 1)
                {
                    return;
                }
                promotionEventArgs.SelectedSampleItemList.AddRange(sampleItemList);
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        #endregion
    }
}
