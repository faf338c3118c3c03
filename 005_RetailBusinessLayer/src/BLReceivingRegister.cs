/*
 * Manages one receiving bill (a PurchaseBill with detail lines) while it is being edited, from
 * creation or reload through item entry, price and tax calculation, saving and printing. Detail
 * lines come from Item objects: SearchItems fetches contract or customer prices, then
 * ConvertPurchaseBillDetailFromItem and CalculateUnitSum fill each line's prices, tax and profit.
 * Saving first asks the user through StatusSave, then SaveParam queues stored-procedure commands
 * for the bill, its copy and an optional linked order, and runs them all in one ExecProc call.
 * HideDiffBillDate keeps a second bill in PurchaseBillCopy, and a successful save copies it back
 * into PurchaseBill. StoreCode and PurchaseBill must be set before searching or converting, and
 * IsPOS decides whether POS or desktop message boxes are shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Printing;
using Retail.Util;
using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// An instance holds the editing state of a single bill. Most methods dereference PurchaseBill
    /// without a null check, so PurchaseBillNew, InitPurchaseBill or the caller must assign it
    /// first.
    /// </summary>
    public class BLReceivingRegister
    {
        /// <summary>
        /// Account logic used only by PrevCreditString to read the customer's balance.
        /// </summary>
        BLPOSAcount m_BLPOSAccount;
        /// <summary>
        /// Per-item customer prices loaded by SearchItems on its non-contract path and read by
        /// ConvertPurchaseBillDetailFromItem to override tax bracket, rate and price. The contract
        /// path does not reset this list, so a list loaded by an earlier non-contract search still
        /// applies there.
        /// </summary>
        List<CustomerPrice> m_CustomerPriceList;
        /// <summary>
        /// Back-office access layer shared by the item reload, the contract price query, the save
        /// batch and the PO number lookup.
        /// </summary>
        IAccessLayer m_AccessLayer;

        /// <summary>
        /// Private, so outside code must use the constructor that sets the POS flag.
        /// </summary>
        BLReceivingRegister()
        {
        }
        /// <summary>
        /// Sets IsPOS, which chooses between POS and desktop message boxes in every prompt, and
        /// binds the back-office access layer. Like every catch in this class, the rethrow passes
        /// the exception on unchanged.
        /// </summary>
        public BLReceivingRegister(bool ispos)
        {
            try
            {
                IsPOS = ispos;
                m_AccessLayer = VarDataLayer.AccessBackoffice;
                m_BLPOSAccount = new BLPOSAcount();
            }
            catch { throw; }
        }

        /// <summary>
        /// 지점코드
        /// </summary>
        public string StoreCode { get; set; }
        /// <summary>
        /// 복사여부
        /// </summary>
        public bool IsCopyNew { get; set; }
        /// <summary>
        /// 저장여부
        /// </summary>
        public bool IsSaved { get; set; }
        /// <summary>
        /// 보기전용
        /// </summary>
        public bool IsView { get; set; }
        /// <summary>
        /// 입고등록 자료
        /// </summary>
        public PurchaseBill PurchaseBill { get; set; }
        /// <summary>
        /// 입고 정산서 복사본
        /// 입고가 정산되고 재고에 적용된후도 입력,수정 적용여부를 선택할수 있도록 하기 위함
        /// </summary>
        public PurchaseBill PurchaseBillCopy { get; set; }
        /// <summary>
        /// 발주서 연결
        /// </summary>
        public PurchaseOrder PurchaseOrder { get; set; }
        /// <summary>
        /// 견적서 연결
        /// </summary>
        public QuotationPurchaseOrder quotationPurchaseOrder { get; set; }

        /// <summary>
        /// Fixed number of decimal places GetOutPriceRate rounds to; amounts use
        /// LoginSystem.AmountPointCount instead.
        /// </summary>
        public int PointCountOfOutPriceRate { get { return 2; } }

        /// <summary>
        /// POS에서 사용하는지 여부
        /// </summary>
        bool IsPOS { get; set; }
        /// <summary>
        /// 점포코드 설정
        /// 점포코드가 비어 있으면 경고 후 예외를 발생시킨다.
        /// </summary>
        /// <param name="storecode">변경할 점포코드</param>
        public void SetStoreCode(string storecode)
        {
            try
            {
                // Only the empty string is rejected. A null value passes this test and is stored.
                if (storecode == "")
                {
                    // Shows message code 4918 in the box that matches IsPOS, then throws so the
                    // caller stops. StoreCode keeps its previous value.
                    if (IsPOS) POSMessageBox.ShowsError("4918");
                    else UMessageBox.WarningMessage("4918", "");
                    throw new JalvaNiaException("");
                }
                this.StoreCode = storecode;
            }
            catch { throw; }
        }
        /// <summary>
        /// 상품재조회
        /// </summary>
        /// <returns></returns>
        public List<Item> ReItemSearch()
        {
            try
            {
                // With no detail lines, returns an empty list without a database call.
                if (PurchaseBill.PurchaseBillDetailList.Count < 1) return new List<Item>();

                List<CommandParameter> cmdParamList = new List<CommandParameter>();
                // Queues one sp_Item_Get command per detail line, so an item code that appears on
                // two lines is queried twice and returned twice.
                PurchaseBill.PurchaseBillDetailList.ForEach(valueobject => {
                    // 지점, 품목코드
                    cmdParamList.Add(new DLItem().sp_Item_Get(this.StoreCode, valueobject.Item_CODE)); });

                // Runs all queued commands in one call. FillData then reads each command's result
                // back from the same parameter object, so the returned items follow the order of
                // the detail lines.
                m_AccessLayer.GetDataSetProc(ref cmdParamList);

                List<Item> itemList = new List<Item>();

                cmdParamList.ForEach(cmdParam => {
                    DLItem dlItem = new DLItem();
                    itemList.AddRange(dlItem.FillData(cmdParam));
                });

                return itemList;
            }
            catch { throw; }
        }
        /// <summary>
        /// 검색한 상품 상세정보 구성
        /// </summary>
        /// <param name="multiselect">여러 상품 선택 여부</param>
        /// <param name="itemlist">검색한 상품목록</param>
        /// <returns></returns>
        public PurchaseBillDetail SearchItems(bool multiselect, List<Item> itemlist)
        {
            try
            {
                // A null or empty selection returns null before any query, leaving
                // m_CustomerPriceList unchanged.
                if (itemlist == null || itemlist.Count < 1) return null;
                // A contract section of "1" takes recent customer prices from one query and writes
                // them into each Item.InPrice. Otherwise the customer price list is loaded and
                // applied later, line by line, during conversion.
                if (PurchaseBill.InContractSection == "1")
                {
                    if (itemlist == null) return null;
                    // Builds a comma-joined code list. For items A1 and B2 the loop gives "A1,B2,"
                    // and the Remove below drops the last comma, leaving "A1,B2".
                    string itemParam = "";
                    itemlist.ForEach(Item =>
                    {
                        itemParam += Item.Item_CODE + ",";
                    });

                    itemParam = itemParam.Remove(itemParam.LastIndexOf(','), 1);

                    // The item codes go in @ItemParam with their count in @ItemCount. @Item_CODE
                    // is sent empty.
                    CommandParameter result = new CommandParameter("sp_PB_CustomerRecentePrice_Search");
                    result.AddParameter("@Store_CODE", this.StoreCode);
                    result.AddParameter("@Customer_CODE", PurchaseBill.Customer_CODE);
                    result.AddParameter("@Item_CODE", string.Empty);
                    result.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                    result.AddParameter("@ItemCount", ConvertUtil.Instance.ToString(itemlist.Count));
                    result.AddParameter("@ItemParam", itemParam);

                    DataSet ds = m_AccessLayer.GetProc(ref result);
                    // For each returned row, an item takes the row's InPrice only when store,
                    // customer and item code all match. If several rows match one item, the last
                    // row wins, and items with no matching row keep their own price.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // 일괄로 받아와서 계약단가 변경
                        foreach (Item item in itemlist)
                        {

                            if (this.StoreCode == ConvertUtil.Instance.DataRowFieldValue(dr, "Store_CODE") &&
                                PurchaseBill.Customer_CODE == ConvertUtil.Instance.DataRowFieldValue(dr, "Customer_CODE") &&
                                item.Item_CODE == ConvertUtil.Instance.DataRowFieldValue(dr, "Item_CODE"))
                            {

                                item.InPrice = ConvertUtil.Instance.DataRowFieldValue(dr, "InPrice");
                            }
                        }
                        // 유통기한
                        DLBatchExpiry dLBatch = new DLBatchExpiry();
                        itemlist.ForEach(m => {
                            if (m.Batches.Count == 0)
                                m.Batches.AddRange(dLBatch.GetData(m.Item_CODE, m.AdminStore));
                        });
                    }
                }
                else
                {
                    m_CustomerPriceList = CustomerPriceByItem(itemlist);
                }
                // With multiselect, every item is appended to the bill's detail list and null is
                // returned. Otherwise only the first item is converted and returned, and the
                // caller decides whether to add it.
                if (multiselect) BindingItemDetailList(itemlist, false);
                else return GetPurchaseBillDetail(itemlist[0]);

                return null;
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds a detail line from an item. The row state becomes Inserted when INO is the empty
        /// string and Modified otherwise. Conversion never sets INO, so the outcome depends on the
        /// value a new PurchaseBillDetail starts with.
        /// </summary>
        public PurchaseBillDetail GetPurchaseBillDetail(Item item)
        {
            try
            {
                PurchaseBillDetail purchasebilldetail = new PurchaseBillDetail();
                ConvertPurchaseBillDetailFromItem(purchasebilldetail, item);
                purchasebilldetail.RowState = E_RowState.Unchanged;
                purchasebilldetail.RowState = (purchasebilldetail.INO == "" ? E_RowState.Inserted : E_RowState.Modified);

                return purchasebilldetail;
            }
            catch { throw; }
        }
        
        /// <summary>
        /// 입고자료 리스트에 연결
        /// </summary>
        /// <param name="itemList">연결할 상품목록</param>
        /// <param name="isoverwerite">중복시 덮어씌우기여부</param>
        public void BindingItemDetailList(List<Item> itemList, bool isoverwerite)
        {
            try
            {
                // A null or empty list adds nothing and returns quietly.
                if (itemList == null || itemList.Count < 1) return;

                itemList.ForEach(item => {
                    PurchaseBillDetail purchasebilldetail = GetPurchaseBillDetail(item);
                    // Appends only lines in the Inserted state, and only when isoverwerite is
                    // false. With isoverwerite true nothing is appended. There is no duplicate
                    // check, so selecting the same item twice adds two lines.
                    if (purchasebilldetail != null && purchasebilldetail.RowState == E_RowState.Inserted && !isoverwerite) PurchaseBill.PurchaseBillDetailList.Add(purchasebilldetail);
                });
            }
            catch { throw; }
        }
        /// <summary>
        /// 상품에서 입고상세로 변환
        /// 상품단가로 기본값을 설정후 입고상세의 단가로 설정
        /// </summary>
        /// <param name="purchasebilldetail"></param>
        /// <param name="item"></param>
        private void ConvertPurchaseBillDetailFromItem(PurchaseBillDetail purchasebilldetail, Item item)
        {
            try
            {
                // Header keys come from the current PurchaseBill and StoreCode, so both must be
                // set before conversion.
                purchasebilldetail.Store_CODE = this.StoreCode;
                purchasebilldetail.HDATE = PurchaseBill.HDATE;
                purchasebilldetail.HNO = PurchaseBill.HNO;
                // 발주번호
                purchasebilldetail.POINO = PurchaseBill.PONumber;

                purchasebilldetail.Barcode = item.Barcode;
                purchasebilldetail.Item_CODE = item.Item_CODE;
                purchasebilldetail.ItemName = item.ItemName;
                purchasebilldetail.ItemType = item.ItemType;
                purchasebilldetail.Standard = item.Standard;
                purchasebilldetail.UnitCodeName = item.UnitCodeName;
                purchasebilldetail.SerialMultiSection = item.SerialMultiSection;
                // The item's in-rate bracket is the default tax code. A matching customer price
                // below replaces it.
                purchasebilldetail.TaxSalesH_CODE = item.InRateBracket;

                // Rate starts at "1" and Amount at "0". CalculateUnitSum recomputes Amount, and it
                // sets Rate to "0" when the line has a tax code.
                purchasebilldetail.Rate = "1";
                purchasebilldetail.Amount = "0";
                purchasebilldetail.OrderInQty = purchasebilldetail.OrderInQty == "0" ? "0" : purchasebilldetail.OrderInQty;
                purchasebilldetail.OrderQuantity = purchasebilldetail.OrderQuantity == "0" ? "0" : purchasebilldetail.OrderQuantity;
                purchasebilldetail.Price = item.InPrice;
                purchasebilldetail.OutPrice = item.OutPrice;
                // Derived from the item's own in and out prices before any customer price
                // override. An empty result means one of the two prices was zero or could not be
                // parsed.
                purchasebilldetail.OutPriceRate = GetOutPriceRate(item.InPrice, item.OutPrice);
                purchasebilldetail.InQty = item.InQty;
                purchasebilldetail.Tax = "0";
                purchasebilldetail.Note = string.Empty;

                //2016-05-31 박스입력 행추가
                purchasebilldetail.ExpiryAddReceiving = item.expiryAddReceiving;
                purchasebilldetail.MemberQty = item.MemberQty;

                // Appends the item's batches to the detail's list rather than replacing it.
                purchasebilldetail.Batches.AddRange(item.Batches);

                // 전표단가 있는것으로 재설정
                // 입고전표 단위 FIFO에 사용할 단가 일괄입력일때
                if (m_CustomerPriceList != null)
                {
                    CustomerPrice customerPrice = m_CustomerPriceList.Find(c => c.Item_CODE == item.Item_CODE);
                    if (customerPrice != null)
                    {
                        purchasebilldetail.TaxSalesH_CODE = customerPrice.RateBracket;
                        purchasebilldetail.Rate = customerPrice.Rate;
                        purchasebilldetail.Price = customerPrice.Price.Replace(",", "");
                    }
                }

                // Runs last, so the totals use the final price, rate and tax code, including any
                // customer override.
                this.CalculateUnitSum(purchasebilldetail);
            }
            catch { throw; }
        }

        #region
        /// <summary>
        /// Expresses the in price as a percentage of the out price, rounded to two places. For in
        /// 800 and out 1000: 800 / 1000 * 100 = 80. A zero on either side, or any failure during
        /// conversion or rounding, returns the empty string instead of throwing.
        /// </summary>
        public string GetOutPriceRate(string inprice, string outprice)
        {
            try
            {
                decimal _inprice = ConvertUtil.Instance.ToDecimal(inprice);
                decimal _outprice = ConvertUtil.Instance.ToDecimal(outprice);
                if (_inprice == decimal.Zero || _outprice == decimal.Zero) return "";
                decimal outpricerate = _inprice / _outprice * 100M;
                return ConvertUtil.Instance.RoundAmount(outpricerate, this.PointCountOfOutPriceRate, LoginSystem.Instance.RountType1);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Reverses GetOutPriceRate. For out 1000 and rate 80: 1000 * 80 * 0.01 = 800, rounded to
        /// the amount decimals. A zero out price returns the empty string, a zero rate gives zero,
        /// and any failure also returns the empty string.
        /// </summary>
        public string GetPriceFromOutPriceRate(string outprice, string outpricerate)
        {
            try
            {
                decimal _outpricerate = ConvertUtil.Instance.ToDecimal(outpricerate);
                decimal _outprice = ConvertUtil.Instance.ToDecimal(outprice);
                if (_outprice == decimal.Zero) return "";
                decimal inprice = (_outprice * _outpricerate) * 0.01M;
                return ConvertUtil.Instance.RoundAmount(inprice, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 품목별 전표단가로 변경
        /// </summary>
        /// <param name="itemlist"></param>
        /// <returns></returns>
        private List<CustomerPrice> CustomerPriceByItem(List<Item> itemlist)
        {
            try
            {
                if (itemlist == null) return null;
                string itemParam = "";
                itemlist.ForEach(Item => {
                    itemParam += Item.Item_CODE + ",";
                });

                itemParam = itemParam.Remove(itemParam.LastIndexOf(','), 1);
                DLCustomerPrice dLCustomerPrice = new DLCustomerPrice();
                return dLCustomerPrice.GetDataList(this.StoreCode, this.PurchaseBill.Customer_CODE, itemParam, LoginEmployee.Instance.UseLanguageField);
            }
            catch { throw; }
        }

        #endregion
        /// <summary>
        /// 단가변경될때 계산
        /// </summary>
        /// <param name="purchasebilldetail"></param>
        public void CalculateUnitSum(PurchaseBillDetail purchasebilldetail)
        {
            try
            {
                // 입고수량
                decimal inqty = ConvertUtil.Instance.ToDecimal(purchasebilldetail.InQty);
                // 입고단가
                decimal price = ConvertUtil.Instance.ToDecimal(purchasebilldetail.Price);
                // 환율
                decimal exchangeRate = ConvertUtil.Instance.ToDecimal(purchasebilldetail.Rate);
                // 판매단가
                decimal saleprice = ConvertUtil.Instance.ToDecimal(purchasebilldetail.OutPrice);
                // 이익율(판매가 기준)
                // Utility 사용
                decimal profitrate = BizUtil.Instance.ProfitRate(price, saleprice, VarObject.g_BasInfo.GetBASD("A0122").Field10);
                // 세금
                decimal tax = 0;
                // 금액
                decimal amount = 0;
                // 실금액
                decimal purchaseNetAmount = ConvertUtil.Instance.ToDecimal(purchasebilldetail.NettAmount);
                // The net amount serves as the unit value for tax. When it converts to zero, the
                // unit price is used instead.
                if (purchaseNetAmount == 0) purchaseNetAmount = price;

                // Tax and amount are computed only when the line has a tax code. Without one,
                // Amount, Tax and TotalAmount all end up "0". The code must exist in StoreTax's
                // list: if Find returns null, reading TaxAdd throws and the exception reaches the
                // caller.
                if (!(purchasebilldetail.TaxSalesH_CODE is null || purchasebilldetail.TaxSalesH_CODE == ""))
                {                  
                    // A TaxAdd of "1" passes "0" to GetTax, and any other value passes "1".
                    string taxMinus = StoreTax.Instance.TaxSalesHList.Find(m => m.TaxSalesH_CODE == purchasebilldetail.TaxSalesH_CODE).TaxAdd == "1" ? "0" : "1";
                    StoreTax.Instance.GetTax(inqty, purchaseNetAmount, purchasebilldetail.TaxSalesH_CODE, "", ref amount, ref tax, taxMinus);
                    purchasebilldetail.Rate = "0";
                }
                // 이익금
                decimal profitamount = saleprice - price;
                // 부가세 처리로 원단위 처리
                purchasebilldetail.ProfitAmount = ConvertUtil.Instance.RoundAmount(profitamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                // The rate from ProfitRate is multiplied by 100, rounded to one place and followed
                // by a percent sign, so 0.2 is shown as 20 with one decimal and a "%".
                purchasebilldetail.ProfitRate = string.Format("{0}%", ConvertUtil.Instance.RoundAmount(profitrate * 100.0m, 1, LoginSystem.Instance.RountType1));
                purchasebilldetail.Tax = tax.ToString();
                purchasebilldetail.Amount = amount.ToString();
                // TotalAmount is the sum of amount and tax, written without further rounding.
                purchasebilldetail.TotalAmount = (amount + tax).ToString();
                // 부가세 처리로 원단위 처리
                purchasebilldetail.TotalOutPrice = ConvertUtil.Instance.RoundAmount(saleprice * inqty, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                purchasebilldetail.TotalProfitAmount = ConvertUtil.Instance.RoundAmount(profitamount * inqty, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
            }
            catch { throw; }
        }
        /// <summary>
        /// 정산서를 복사할때 초기설정
        /// </summary>
        public void InitPurchaseBill()
        {
            try
            {
                if (this.PurchaseBill == null) return;

                if (PurchaseBill.HDATE == "" || PurchaseBill.HNO == "") return;

                PurchaseBill = new DLPurchaseBill().GetData(this.PurchaseBill);

                if (!IsCopyNew) return;
                //지점은 유지
                this.PurchaseBill.HDATE = "";
                this.PurchaseBill.HNO = "";
                // The copy starts open and is detached from its purchase order.
                this.PurchaseBill.Status = "O";
                this.PurchaseBill.PONumber = "";
                this.PurchaseBill.FORMAT_HDATE = DateTime.Now;
                this.PurchaseBill.RowState = E_RowState.Unchanged;
                this.PurchaseBill.RowState = E_RowState.Inserted;

                // Clears each line's keys and quantities and replaces its serial list with an
                // empty one, so the new bill carries no serial transactions of the source.
                this.PurchaseBill.PurchaseBillDetailList.ForEach(purchasebilldetail =>
                {
                    purchasebilldetail.INO = "";
                    purchasebilldetail.HDATE = "";
                    purchasebilldetail.HNO = "";
                    purchasebilldetail.POINO = "";
                    // 입고취소 기능을 위해 추가
                    purchasebilldetail.InQty = "0";

                    // 발주수량, 입고수량 초기화
                    purchasebilldetail.OrderInQty = "0";
                    purchasebilldetail.OrderQuantity = "0";

                    purchasebilldetail.BillNumber = "";
                    purchasebilldetail.Status = "O";
                    purchasebilldetail.RowState = E_RowState.Unchanged;
                    purchasebilldetail.RowState = E_RowState.Inserted;
                    purchasebilldetail.SerialItemTransactionList = new List<SerialItemTransaction>();
                });
            }
            catch { throw; }
        }
        /// <summary>
        /// 발주서에서 정산등록으로 연결
        /// </summary>
        public void SetBillFromOrder()
        {
            try
            {
                PurchaseOrder = new DLPurchaseOrder().GetData(this.PurchaseBill.PONumber.Substring(1, 4), this.PurchaseBill.PONumber.Substring(5, 8), this.PurchaseBill.PONumber.Substring(13, 6));
                PurchaseOrder.RowState = E_RowState.Unchanged;
                PurchaseOrder.RowState = E_RowState.Modified;
                PurchaseOrder.PurchaseOrderExtend.RowState = E_RowState.Unchanged;
                PurchaseOrder.PurchaseOrderExtend.RowState = E_RowState.Modified;
                PurchaseOrder.PurchaseOrderDetailList.ForEach(valueobject =>
                {
                    valueobject.RowState = E_RowState.Unchanged;
                    valueobject.RowState = E_RowState.Modified;
                });
            }
            catch { throw; }
        }
        /// <summary>
        /// 새로 정산서 등록
        /// </summary>
        public void PurchaseBillNew()
        {
            try
            {
                this.PurchaseBill = new PurchaseBill();
                PurchaseBill.Store_CODE = StoreCode;
                PurchaseBill.Status = "O";
                PurchaseOrder = null;
                PurchaseBill.PurchaseBillDetailList = new List<PurchaseBillDetail>();
                PurchaseBill.RowState = E_RowState.Inserted;
            }
            catch { throw; }
        }
        /// <summary>
        /// 정산서의 자료형을 지점,전표번호,상세정보(지점,전표번호)셋팅
        /// </summary>
        public void SetData(PurchaseBill purchaseBill)
        {
            try
            {
                purchaseBill.PurchaseBillDetailList.ForEach(valueobj =>
                {
                    valueobj.Store_CODE = purchaseBill.Store_CODE;
                    valueobj.Warehouse_CODE = purchaseBill.Warehouse_CODE;
                    valueobj.HDATE = purchaseBill.HDATE;
                    valueobj.HNO = purchaseBill.HNO;
                    valueobj.Status = purchaseBill.Status;
                    // 입고번호가 있을때만 작성
                    valueobj.BillNumber = (valueobj.HNO != "" && valueobj.INO != "" ? valueobj.Store_CODE + valueobj.HDATE + valueobj.HNO + valueobj.INO : "");
                    valueobj.SerialItemTransactionList.ForEach(serialvalue =>
                    {
                        serialvalue.BillNumber = valueobj.BillNumber;
                        serialvalue.HDATE = valueobj.HDATE;
                        serialvalue.Store_CODE = valueobj.Store_CODE;
                        serialvalue.Warehouse_CODE = valueobj.Warehouse_CODE;
                        serialvalue.Status = valueobj.Status;
                    });
                });
            }
            catch { throw; }
        }
        /// <summary>
        /// 상태에 따른 저장여부
        /// </summary>
        /// <returns></returns>
        public bool StatusSave(bool ispurchaseorder)
        {
            try
            {
                switch (PurchaseBill.Status)
                {
                    case "O":
                        if (!ispurchaseorder && QuestionMessage(string.Format(LoginLanguage.Instance.GetValue("5112"), LoginLanguage.Instance.GetValue("5158")), LoginLanguage.Instance.GetValue("5158"), false) != DialogResult.Yes) return false;
                        break;
                    case "C":
                        if (QuestionMessage(string.Format(LoginLanguage.Instance.GetValue("5112"), LoginLanguage.Instance.GetValue("5111")), LoginLanguage.Instance.GetValue("5111"), false) != DialogResult.Yes) return false;
                        break;
                }
                return true;
            }
            catch { throw; }
        }
        /// <summary>
        /// 발주정보를 입고정산서로 변환
        /// </summary>
        /// <param name="purchaseOrder"></param>
        /// <returns></returns>
        public PurchaseBill ChangeOrderToBill(PurchaseOrder purchaseOrder)
        {
            try
            {
                if (ObjectUtil.Instance.IsNullObject(purchaseOrder)) return null;
                PurchaseBill purchase
                    = ObjectUtil.Instance.CopyObjectValue(purchaseOrder, new PurchaseBill()) as PurchaseBill;
                purchase.RowState = E_RowState.Unchanged;
                purchase.RowState = E_RowState.Inserted;
                purchase.Status = PurchaseBill.UnitCodeStatus.OPEN.Value;
                if (purchase is null) return null;
                List<PurchaseBillDetail> purchasebilldetail = new List<PurchaseBillDetail>();
                foreach (PurchaseOrderDetail pod in purchaseOrder.PurchaseOrderDetailList)
                {
                    PurchaseBillDetail pbd
                        = ObjectUtil.Instance.CopyObjectValue(pod, new PurchaseBillDetail()) as PurchaseBillDetail;
                    if (!(pbd is null))
                    {
                        // The link to the order line is the order number followed by the order
                        // line's INO.
                        pbd.POINO = purchaseOrder.PONumber + pod.INO;
                        pbd.HDATE = PurchaseBill.HDATE;
                        pbd.HNO = "";
                        pbd.INO = "";
                        //2016-05-22
                        pbd.OrderQuantity = pod.OrderQuantity;
                        //2016-05-22
                        pbd.OrderInQty = pod.InQty;
                        // Items of type "I0101" start with zero to receive. Other items get the
                        // open quantity, ordered minus already received, with a floor of zero.
                        // Ordered 10 and received 4 gives 6, while received 12 gives "0".
                        if (pbd.ItemType == "I0101")
                        {
                            pbd.InQty = "0";
                        }
                        else
                        {
                            decimal taxinqty = ConvertUtil.Instance.ToDecimal(pod.OrderQuantity) - ConvertUtil.Instance.ToDecimal(pod.InQty);
                            pbd.InQty = taxinqty > 0 ? taxinqty.ToString() : "0";
                        }
                        pbd.RowState = E_RowState.Unchanged;
                        pbd.RowState = E_RowState.Inserted;
                        purchasebilldetail.Add(pbd);
                    }
                }
                purchase.PurchaseBillDetailList = purchasebilldetail;
                purchase.Warehouse_CODE = string.Empty;
                purchase.WarehouseName = string.Empty;
                return purchase;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// 정산서 삭제-상세자료가 없는경우-가변정보만 삭제
        /// </summary>
        /// <returns></returns>
        public bool DeletePurchaseBill()
        {
            try
            {
                // 정산자료가 존재하지않을때
                if (PurchaseBill.HNO == "" || PurchaseBill.PurchaseBillDetailList.FindAll(p => p.RowState == E_RowState.Deleted).Count != PurchaseBill.PurchaseBillDetailList.Count) return false;
                PurchaseBill.HIDE = "1";
                PurchaseBill.RowState = E_RowState.Modified;
                new DLPurchaseBill().SaveData(PurchaseBill);
                SaveOKMessage();
                return true;
            }
            catch { throw; }
        }
        /// <summary>
        /// 정산서의 요청일자가 변경되었는지 여부
        /// 변경되었으면
        /// 원 정산서는 삭제하고
        /// 복사본을 만들어서 리턴한다.
        /// </summary>
        /// <param name="hdate"></param>
        /// <returns></returns>
        public PurchaseBill HideDiffBillDate(string hdate)
        {
            try
            {
                if (PurchaseBill.HNO == "" || PurchaseBill.HDATE == hdate) return PurchaseBill;
                PurchaseBillCopy = new PurchaseBill();
                ObjectUtil.Instance.DeepCopyObjectValue(PurchaseBill, this.PurchaseBillCopy);
                PurchaseBill.HIDE = "1";
                PurchaseBill.Status = "O";
                // Unsaved lines are dropped from the hidden original. They live on only in the
                // copy.
                this.PurchaseBill.PurchaseBillDetailList.RemoveAll(P => P.RowState == E_RowState.Inserted);
                // The remaining lines and their serials take the reopened status and are marked
                // Modified, so they are saved with the hidden bill.
                PurchaseBill.PurchaseBillDetailList.ForEach(d => {
                    d.Status = PurchaseBill.Status; d.SerialItemTransactionList.ForEach(s => { s.Status = PurchaseBill.Status; }); d.RowState = E_RowState.Unchanged;
                    d.RowState = E_RowState.Modified;
                });
                // Clears keys, order link and registration data so the copy is inserted as a fresh
                // bill.
                PurchaseBillCopy.HDATE = "";
                PurchaseBillCopy.HNO = "";
                PurchaseBillCopy.PONumber = "";
                PurchaseBillCopy.FORMAT_HDATE = DateTime.Now;
                PurchaseBillCopy.Reg_Employee = "";
                PurchaseBillCopy.Reg_Date = "";
                PurchaseBillCopy.RowState = E_RowState.Unchanged;
                PurchaseBillCopy.RowState = E_RowState.Inserted;
                foreach (PurchaseBillDetail purchasebilldetail in PurchaseBillCopy.PurchaseBillDetailList)
                {
                    // 요청일자
                    purchasebilldetail.HDATE = "";
                    // 요청번호
                    purchasebilldetail.HNO = "";
                    // 입고번호
                    purchasebilldetail.INO = "";
                    // 전표번호
                    purchasebilldetail.BillNumber = "";
                    // 생성일자
                    purchasebilldetail.FORMAT_HDATE = DateTime.Now;
                    purchasebilldetail.RowState = E_RowState.Unchanged;
                    purchasebilldetail.RowState = E_RowState.Inserted;
                }
                // 새로 생성된 정산자료
                return PurchaseBillCopy;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 저장
        /// </summary>
        /// <param name="ischangestatus">상태변경여부</param>
        /// <param name="status">상태값</param>
        public void SavePurchaseBill(bool ischangestatus, string status)
        {
            try
            {
                if (ischangestatus)
                {
                    if (PurchaseOrder != null)
                    {
                        if (PurchaseOrder.Status == "A" || PurchaseOrder.Status == "P")
                        {
                            if (status == "O")
                            {
                                if (QuestionMessage(LoginLanguage.Instance.GetValue("5195"), LoginLanguage.Instance.GetValue("5418"), true) == DialogResult.Yes)
                                {
                                    if (!this.StatusSave(true)) return;
                                    SaveParam(true, true);
                                }
                                else
                                {
                                    if (!this.StatusSave(true)) return;
                                    SaveParam(true, false);
                                }
                            }
                            else
                            {
                                if (!this.StatusSave(true)) return;
                                SaveParam(true, false);
                            }
                        }
                        else
                        {
                            if (!this.StatusSave(false)) return;
                            SaveParam(true, false);
                        }
                    }
                    else
                    {
                        if (!this.StatusSave(false)) return;
                        SaveParam(true, false);
                    }
                }
                else
                {
                    // Saving without a status change is allowed only for an open bill.
                    if (PurchaseBill.Status != "O") throw new System.Exception(LoginLanguage.Instance.GetValue("5234"));
                    SaveParam(false, false);
                }

                // Reached only after SaveParam succeeded. A refusal in StatusSave returns earlier
                // and leaves IsSaved and IsCopyNew untouched.
                SaveOKMessage();

                if (PurchaseBillCopy != null)
                {
                    // After a date split, the newly inserted copy becomes the bill being edited.
                    ObjectUtil.Instance.DeepCopyObjectValue(PurchaseBillCopy, this.PurchaseBill);
                }
                this.PurchaseBill.RowState = E_RowState.Modified;
                this.IsCopyNew = false;
                this.IsSaved = true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 저장
        /// </summary>
        /// <param name="ischangestatus">상태변경여부</param>
        /// <param name="status">상태값</param>
        public void SavePurchaseBill(bool ischangestatus, string status, bool isModelChanged)
        {
            try
            {
                if (ischangestatus)
                {
                    if (quotationPurchaseOrder != null)
                    {
                        if (quotationPurchaseOrder.Status == "A" || quotationPurchaseOrder.Status == "P")
                        {
                            if (status == "O")
                            {
                                if (QuestionMessage(LoginLanguage.Instance.GetValue("5195"), LoginLanguage.Instance.GetValue("5418"), true) == DialogResult.Yes)
                                {
                                    if (!this.StatusSave(true)) return;
                                    SaveParam(true, true, true);
                                }
                                else
                                {
                                    if (!this.StatusSave(true)) return;
                                    SaveParam(true, false);
                                }
                            }
                            else
                            {
                                if (!this.StatusSave(true)) return;
                                SaveParam(true, false);
                            }
                        }
                        else
                        {
                            if (!this.StatusSave(false)) return;
                            SaveParam(true, false);
                        }
                    }
                    else
                    {
                        if (!this.StatusSave(false)) return;
                        SaveParam(true, false);
                    }
                }
                else
                {
                    if (PurchaseBill.Status != "O") throw new System.Exception(LoginLanguage.Instance.GetValue("5234"));
                    SaveParam(false, false);
                }

                SaveOKMessage();

                if (PurchaseBillCopy != null)
                {
                    ObjectUtil.Instance.DeepCopyObjectValue(PurchaseBillCopy, this.PurchaseBill);
                }
                this.PurchaseBill.RowState = E_RowState.Modified;
                this.IsCopyNew = false;
                this.IsSaved = true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 저장 파라미터 조합
        /// </summary>
        /// <param name="ischange"></param>
        private void SaveParam(bool ischange, bool ispurchaseorder)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();

                DLPurchaseBill dlPurchaseBill = new DLPurchaseBill();
                // 기존 정산서 상태 변경
                if (ischange)
                {
                    if (PurchaseBill.Status == "O")
                    {
                        if (this.PurchaseBill.RowState == E_RowState.Inserted)
                        {
                            // OPEN->CLOSED로 변경
                            PurchaseBill.Status = (PurchaseBill.Status.Equals("O") ? "C" : "O");
                            PurchaseBill.PurchaseBillDetailList.ForEach(d => { d.Status = PurchaseBill.Status; d.SerialItemTransactionList.ForEach(s => { s.Status = PurchaseBill.Status; }); });
                        }
                        paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBill));
                    }
                    // 정산서복사할때 사용
                    if (this.PurchaseBill.RowState != E_RowState.Inserted)
                    {
                        if (this.PurchaseBillCopy != null)
                        {

                            if (this.PurchaseBillCopy.RowState == E_RowState.Inserted)
                            {
                                // OPEN->CLOSED로 변경
                                PurchaseBillCopy.Status = (PurchaseBillCopy.Status.Equals("O") ? "C" : "O");
                                PurchaseBillCopy.PurchaseBillDetailList.ForEach(d => { d.Status = PurchaseBillCopy.Status; d.SerialItemTransactionList.ForEach(s => { s.Status = PurchaseBillCopy.Status; }); d.RowState = E_RowState.Unchanged; d.RowState = E_RowState.Inserted; });
                            }
                            paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBillCopy));
                        }
                        else
                        {
                            // OPEN->CLOSED로 변경
                            PurchaseBill.Status = (PurchaseBill.Status.Equals("O") ? "C" : "O");
                            paramList.Add(dlPurchaseBill.sp_PurchaseBill_StatusUpdate(this.PurchaseBill));
                        }
                    }

                    // PurchaseOrder must be non-null here. SavePurchaseBill passes true only when
                    // it is.
                    if (ispurchaseorder)
                    {
                        PurchaseOrder.Status = "C";
                        paramList.Add(new DLPurchaseOrder().sp_PurchaseOrder_StatusUpdate(PurchaseOrder));
                    }
                }
                else
                {
                    // Without a status change, the bill and any copy are saved with their current
                    // status.
                    paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBill));
                    if (this.PurchaseBillCopy != null)
                    {
                        paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBillCopy));
                    }
                }
                new CDataLayerBase(m_AccessLayer).ExecProc(ref paramList);
                // Applied only after the batch has run, first to the bill and then to the copy.
                dlPurchaseBill.SetSaveParam(PurchaseBill);
                if (PurchaseBillCopy != null)
                {
                    dlPurchaseBill.SetSaveParam(PurchaseBillCopy);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 저장 파라미터 조합
        /// </summary>
        /// <param name="ischange"></param>
        private void SaveParam(bool ischange, bool ispurchaseorder, bool isModelChanged)
        {
            try
            {
                List<CommandParameter> paramList = new List<CommandParameter>();

                DLPurchaseBill dlPurchaseBill = new DLPurchaseBill();
                // 기존 정산서 상태 변경
                if (ischange)
                {
                    if (PurchaseBill.Status == "O")
                    {
                        if (this.PurchaseBill.RowState == E_RowState.Inserted)
                        {
                            // OPEN->CLOSED로 변경
                            PurchaseBill.Status = (PurchaseBill.Status.Equals("O") ? "C" : "O");
                            PurchaseBill.PurchaseBillDetailList.ForEach(d => { d.Status = PurchaseBill.Status; d.SerialItemTransactionList.ForEach(s => { s.Status = PurchaseBill.Status; }); });
                        }
                        paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBill));
                    }
                    // 정산서복사할때 사용
                    if (this.PurchaseBill.RowState != E_RowState.Inserted)
                    {
                        if (this.PurchaseBillCopy != null)
                        {

                            if (this.PurchaseBillCopy.RowState == E_RowState.Inserted)
                            {
                                // OPEN->CLOSED로 변경
                                PurchaseBillCopy.Status = (PurchaseBillCopy.Status.Equals("O") ? "C" : "O");
                                PurchaseBillCopy.PurchaseBillDetailList.ForEach(d => { d.Status = PurchaseBillCopy.Status; d.SerialItemTransactionList.ForEach(s => { s.Status = PurchaseBillCopy.Status; }); d.RowState = E_RowState.Unchanged; d.RowState = E_RowState.Inserted; });
                            }
                            paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBillCopy));
                        }
                        else
                        {
                            // OPEN->CLOSED로 변경
                            PurchaseBill.Status = (PurchaseBill.Status.Equals("O") ? "C" : "O");
                            paramList.Add(dlPurchaseBill.sp_PurchaseBill_StatusUpdate(this.PurchaseBill));
                        }
                    }

                    if (ispurchaseorder)
                    {
                        quotationPurchaseOrder.Status = "C";
                        paramList.Add(new DLQuotationPurchaseOrder().sp_PurchaseOrder_StatusUpdate(quotationPurchaseOrder));
                    }
                }
                else
                {
                    paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBill));
                    if (this.PurchaseBillCopy != null)
                    {
                        paramList.AddRange(dlPurchaseBill.SaveDataParam(this.PurchaseBillCopy));
                    }
                }
                new CDataLayerBase(m_AccessLayer).ExecProc(ref paramList);
                dlPurchaseBill.SetSaveParam(PurchaseBill);
                if (PurchaseBillCopy != null)
                {
                    dlPurchaseBill.SetSaveParam(PurchaseBillCopy);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 가격 변경
        /// </summary>
        /// <param name="purchasebilldetail"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        public string PriceChange(PurchaseBillDetail purchasebilldetail, decimal exchangeRate)
        {
            try
            {
                decimal inPrice = ConvertUtil.Instance.ToDecimal(purchasebilldetail.Price);

                //CurrencyAmt로 구하지 않고 Price를 환율로 나누어 준다.
                //상품에서 원화를 가져오기 위해 나눈다.
                if (exchangeRate > decimal.MinusOne)
                {
                    inPrice = inPrice / exchangeRate;
                }

                return ConvertUtil.Instance.RoundAmount(inPrice, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
            }
            catch { throw; }
        }
        /// <summary>
        /// 외화금액변경
        /// </summary>
        /// <param name="purchasebilldetail"></param>
        /// <returns></returns>
        public string CurrencyAmtChange(PurchaseBillDetail purchasebilldetail, decimal exchangeRate)
        {
            try
            {
                decimal currencyAmt = ConvertUtil.Instance.ToDecimal(purchasebilldetail.CurrencyAmt);
                if (exchangeRate > decimal.MinusOne)
                {
                    currencyAmt = currencyAmt * exchangeRate;
                }

                return ConvertUtil.Instance.RoundAmount(currencyAmt, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
            }
            catch { throw; }
        }
        #region 출력
        /// <summary>
        /// 정산서 출력
        /// </summary>
        public void PrintPurchaseBill(string title)
        {
            try
            {
                PrintPurchaseBill(title, "Retail.Printing.rdlc.Purchase.PurchaseBill01.rdlc");
            }
            catch { throw; }
        }
        /// <summary>
        /// 정산서를 원하는 양식으로 출력
        /// </summary>
        /// <param name="resource"></param>
        public void PrintPurchaseBill(string title, string resource)
        {
            try
            {
                if (this.PurchaseBill == null || resource == "") return;

                PrintBase m_Print = new PrintBase();

                PurchaseBill.ConvertPrintFormat();
                Store store = VarObject.g_StoreInfo.m_StoreList.Find(S => { return S.Store_CODE == this.PurchaseBill.Store_CODE; });
                store.Address = string.Format("{0} {1}", store.Address1.Trim(), store.Address2.Trim());

                // Data sets are registered under the full type names, so the report's data sources
                // must use those names.
                m_Print.Load(typeof(PurchaseBill).FullName, PurchaseBill);
                m_Print.Load(typeof(PurchaseBillDetail).FullName, PurchaseBill.PurchaseBillDetailList);
                m_Print.Load(typeof(Store).FullName, store);
                m_Print.Load(typeof(Vendor).FullName, new DLTMHeader().MakeVendor(this.PurchaseBill.Customer_CODE));

                m_Print.ReportEmbeddedResource = resource;
                m_Print.ShowDialog(title);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 후면 프린트 출력을 위한 함수
        /// </summary>
        /// <param name="title"></param>
        /// <param name="resource"></param>
        public void PrintReceving(string title, string resource)
        {
            try
            {
                if (this.PurchaseBill == null || resource == "") return;

                PrintBase m_Print = new PrintBase();

                PurchaseBill.ConvertPrintFormat();
                Store store = VarObject.g_StoreInfo.m_StoreList.Find(S => { return S.Store_CODE == this.PurchaseBill.Store_CODE; });
                store.Address = string.Format("{0} {1}", store.Address1.Trim(), store.Address2.Trim());

                m_Print.LoadParameters("Report_StoreName", "Test");
                m_Print.LoadParameters("Report_Warehouse", "Test");
                m_Print.LoadParameters("Report_Customer", "Test");
                m_Print.LoadParameters("Report_HNo", "Test");
                m_Print.LoadParameters("Report_HDATE", "Test");
                m_Print.LoadParameters("Report_InvoiceNo", "Test");
                m_Print.LoadParameters("Report_InvoiceDate", "Test");
                m_Print.LoadParameters("Report_TaxTotal", "Test");
                m_Print.LoadParameters("Report_GrandTotal", "Test");
                m_Print.LoadParameters("Report_Tit_Warehouse", "Test");
                m_Print.LoadParameters("Report_Tit_Customer", "Test");
                m_Print.LoadParameters("Report_Tit_HNo", "Test");
                m_Print.LoadParameters("Report_Tit_HDATE", "Test");
                m_Print.LoadParameters("Report_Tit_InvoiceNo", "Test");
                m_Print.LoadParameters("Report_Tit_InvoiceDate", "Test");
                m_Print.LoadParameters("Report_Tit_TaxTotal", "Test");
                m_Print.LoadParameters("Report_Tit_GrandTotal", "Test");

                m_Print.Load(typeof(PurchaseBill).FullName, PurchaseBill);
                m_Print.Load(typeof(PurchaseBillDetail).FullName, PurchaseBill.PurchaseBillDetailList);
                m_Print.Load(typeof(Store).FullName, store);
                m_Print.Load(typeof(Vendor).FullName, new DLTMHeader().MakeVendor(this.PurchaseBill.Customer_CODE));

                m_Print.ReportEmbeddedResource = resource;
                m_Print.ShowDialog(title);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// 거래처잔액
        /// </summary>
        /// <returns></returns>
        public string PrevCreditString(DateTime date)
        {
            try
            {
                if (this.PurchaseBill == null) return "";
                m_BLPOSAccount.GetData(PurchaseBill.Customer_CODE, "0", BizUtil.Instance.MakeBillDate(date), null);
                decimal credit = ConvertUtil.Instance.ToDecimal(m_BLPOSAccount.m_CustomerList[0].BalanceOutIn);
                return string.Format("{0} {1}{2}", LoginLanguage.Instance.GetValue("6970"),
                   ConvertUtil.Instance.RoundAmount(credit * decimal.MinusOne, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                   LoginLanguage.Instance.GetValue("6971"));
            }
            catch { throw; }
        }

        /// <summary>
        /// 입고번호로 발주번호 뽑아오기
        /// </summary>
        /// <param name="receivingRef"> 입고번호 </param>
        public string GetPONumberFromReceivingOrder(string receivingRef)
        {
            string storeCode = receivingRef.Substring(0, 4).Replace("'", "''");
            string hdate = receivingRef.Substring(4, 8).Replace("'", "''");
            string hno = receivingRef.Substring(12, 6).Replace("'", "''");
            CDataLayerBase dLayerBase = new CDataLayerBase(m_AccessLayer);
            return dLayerBase.ExecuteScalar("SELECT TOP 1 PONumber " +
                                            "FROM PB_PurchaseBill " +
                                            "WHERE Store_CODE='" + storeCode + "' AND " +
                                            "      HDATE='" + hdate + "' AND " +
                                            "      HNO='" + hno + "'")?.ToString();
        }

        /// <summary>
        /// Shows the save confirmation in the POS or the desktop message box, according to IsPOS.
        /// </summary>
        private void SaveOKMessage()
        {
            try
            {
                if (IsPOS)
                    POSMessageBox.SaveOKMessage();
                else
                    UMessageBox.SaveOKMessage();
            }
            catch { throw; }
        }

        /// <summary>
        /// POS mode ignores the order flag. On the desktop, order true selects the overload that
        /// also takes message codes 4206 and 5428 and a black colour.
        /// </summary>
        private DialogResult QuestionMessage(string message, string title, bool order)
        {
            try
            {
                if (IsPOS)
                {
                    return POSMessageBox.Shows(message, title, POSMessageBox.E_MessageType.YESNO);
                }
                else
                {
                    if (order)
                        return UMessageBox.Shows(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, "4206", "5428", "", Color.Black);
                    else
                        return UMessageBox.Shows(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
                }
            }
            catch { throw; }
        }
    }
}
