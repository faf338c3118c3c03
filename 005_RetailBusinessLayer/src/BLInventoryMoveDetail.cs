/*
 * Keeps one inventory transfer bill (an InventoryTrans with its detail rows) in memory and drives
 * its editing for a form: choosing the source store, creating, reloading or copying a bill, adding
 * and deleting item rows, copying header data onto rows and their serial records, setting bill
 * section and state, and saving through DLInventoryTrans. The methods share the InventoryTrans
 * object and the flags IsNewInven, IsCopyNew and IsSaved, so call order matters. SetStoreCode must
 * run first, because InventoryTransNew, RefreshInventoryTrans and the row builder read StoreCode
 * and StoreName. SetDataDetail is meant to run before SaveInventoryTrans so every row carries the
 * header's store, warehouse, number and state. Messages go to POSMessageBox or UMessageBox
 * depending on IsPOS, and most validation failures show a message and then throw
 * JalvaNiaException.
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    #region 出入调单据为出库使用
    /// <summary>
    /// 类安全性:符合
    /// 线程安全性:不符合
    /// </summary>
    public class BLInventoryMoveDetail
    {
        /// <summary>
        /// Private so every instance must be built with the POS flag.
        /// </summary>
        private BLInventoryMoveDetail() { }

        public BLInventoryMoveDetail(bool ispos)
        {
            try
            {
                IsPOS = ispos;
            }
            catch
            {
                // The bare rethrow passes the exception on unchanged with its stack trace; every
                // method below uses the same wrapper.
                throw;
            }
        }
        /// <summary>
        /// Chooses between POSMessageBox and UMessageBox in the message helpers; fixed at
        /// construction.
        /// </summary>
        private bool IsPOS { get; set; }

        /// <summary>
        /// 原仓库code
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// 原仓库name
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 调拨仓库code
        /// </summary>
        public string AfterStoreCode { get; set; }

        /// <summary>
        /// 调拨仓位code
        /// </summary>
        public string AfterWareCode { get; set; }

        /// <summary>
        /// 复制新单据
        /// </summary>
        public bool IsCopyNew { get; set; }

        /// <summary>
        /// 保存状态
        /// </summary>
        public bool IsSaved { get; set; }

        /// <summary>
        /// 预览
        /// </summary>
        public bool IsView { get; set; }

        /// <summary>
        /// 新增
        /// </summary>
        public bool IsNewInven { get; set; }

        /// <summary>
        /// 仓位转移
        /// </summary>
        public InventoryTrans InventoryTrans { get; set; }

        /// <summary>
        /// The storecode argument is only checked for being empty; the values stored come from
        /// InventoryTrans.CurrentStoreCode and CurrentStoreName.
        /// </summary>
        public void SetStoreCode(string storecode, bool iscopynew)
        {
            try
            {
                // Only the empty string is rejected here; a null storecode does not match and goes
                // on.
                if (storecode == "")
                {
                    if (IsPOS) POSMessageBox.ShowsError("4918");
                    else UMessageBox.WarningMessage("4918", "");
                    // Throws after the message so the caller's flow stops; the message itself is
                    // already shown.
                    throw new JalvaNiaException("");
                }
                // With no bill loaded, nothing is set, including IsCopyNew.
                if (InventoryTrans == null) return;
                this.StoreCode = InventoryTrans.CurrentStoreCode;
                this.StoreName = InventoryTrans.CurrentStoreName;
                this.IsCopyNew = iscopynew;
            }
            catch { throw; }
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="valueobject"></param>
        public bool DeleteItem(InventoryTransDetail valueobject)
        {
            try
            {
                if (valueobject == null) return false;
                // Deleting is refused when the bill section is "83" and State is "C" in any letter
                // case; this check always uses UMessageBox, whatever IsPOS is.
                if (InventoryTrans.BillSection == "83" && InventoryTrans.State.ToUpper().Equals("C"))
                {
                    UMessageBox.Shows(LoginLanguage.Instance.GetValue("4693"), LoginLanguage.Instance.GetValue("3736"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    return false;
                }
                // The user must confirm the delete; declining returns false with the list
                // untouched.
                if (!UMessageBox.DeleteMessage()) return false;
                // A row with an empty SNO has no stored line number, so it is simply dropped from
                // the list; other rows stay in the list and are only marked Deleted.
                if (valueobject.SNO == "")
                {
                    InventoryTrans.InventoryTransDetailList.Remove(valueobject);
                }
                else
                {
                    // As everywhere in this class, the row state is reset to OriginalState right
                    // before the new state is set.
                    valueobject.RowState =E_RowState.OriginalState;
                    valueobject.RowState = E_RowState.Deleted;
                }
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 重新刷新InventoryTrans
        /// </summary>
        public void RefreshInventoryTrans()
        {
            try
            {
                // Reloads the bill through the data layer, passing the current object in, so
                // InventoryTrans must already be set.
                this.InventoryTrans = new DLInventoryTrans().GetData(InventoryTrans);
                // Without IsCopyNew the reloaded bill is kept as it is; otherwise it is turned
                // into a new unsaved bill below.
                if (!IsCopyNew) return;
                // The copy takes the store chosen in SetStoreCode and loses its date and number,
                // so it is saved as a new bill.
                InventoryTrans.Store_CODE = StoreCode;
                InventoryTrans.StoreName = StoreName;
                InventoryTrans.HDATE = "";
                InventoryTrans.HNO = "";
                // A copy of a bill in section "83" starts in state "T", a copy of any other
                // section in state "C".
                InventoryTrans.State = InventoryTrans.BillSection == "83" ? "T" : "C";
                InventoryTrans.FormatHDATE = DateTime.Now.ToShortDateString();
                InventoryTrans.RowState = E_RowState.OriginalState;
                InventoryTrans.RowState = E_RowState.Added;
                // Each row loses its line keys and serial records and is marked Added, so the
                // whole copy is inserted as new.
                InventoryTrans.InventoryTransDetailList.ForEach(valueobject =>
                {
                    valueobject.SNO = "";
                    valueobject.HDATE = "";
                    valueobject.HNO = "";
                    valueobject.RowState = E_RowState.OriginalState;
                    valueobject.RowState = E_RowState.Added;
                    valueobject.SerialItemTransactionList = new List<SerialItemTransaction>();
                });
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds an empty bill for the current store; StoreCode and StoreName must have been set
        /// by SetStoreCode.
        /// </summary>
        public void InventoryTransNew(int storeindex, int wareindex)
        {
            try
            {
                this.InventoryTrans = new InventoryTrans();
                InventoryTrans.Store_CODE = StoreCode;
                InventoryTrans.StoreName = StoreName;
                // storeindex 0 gives state "T" with no target store or warehouse; otherwise
                // wareindex 0 gives state "C"; any other pair leaves State at the object's
                // default.
                if (storeindex == 0)
                {
                    InventoryTrans.State = "T";
                    InventoryTrans.AfterStore_CODE = "";
                    InventoryTrans.AfterWarehouse_CODE = "";
                }
                else if (wareindex == 0)
                {
                    InventoryTrans.State = "C";
                }
                InventoryTrans.InventoryTransDetailList = new List<InventoryTransDetail>();
                InventoryTrans.RowState = E_RowState.Added;
            }
            catch { throw; }
        }

        /// <summary>
        /// 绑定商品信息
        /// </summary>
        /// <param name="itemList"></param>
        public void BindingItemDetailList(List<Item> itemList)
        {
            try
            {
                // A null or empty list does nothing.
                if (itemList == null || itemList.Count < 1) return;
                itemList.ForEach(item =>
                {
                    // Duplicates are not allowed here, so an item already on the bill shows a
                    // warning and yields null.
                    InventoryTransDetail valueobjecy = GetInventoryTransDetail(item, false);
                    // Only newly built rows are appended; null results are skipped.
                    if (valueobjecy != null && valueobjecy.RowState == E_RowState.Added)
                        InventoryTrans.InventoryTransDetailList.Add(valueobjecy);
                });
            }
            catch { throw; }
        }

        /// <summary>
        /// Looks rows up by Item_CODE only. When a match exists, canduplicate true returns that row
        /// untouched and false warns and returns null. When none exists, a new row is built unless
        /// Status is "SW", which returns null.
        /// </summary>
        public InventoryTransDetail GetInventoryTransDetail(Item item, bool canduplicate)
        {
            try
            {
                InventoryTransDetail valueobjecy = InventoryTrans.InventoryTransDetailList.Find(p => { return p.Item_CODE == item.Item_CODE; });
                if (valueobjecy == null)
                {
                    if (InventoryTrans.Status == "SW") return null;
                    valueobjecy = new InventoryTransDetail();
                }
                else
                {
                    if (!canduplicate)
                    {
                        // The duplicate warning always uses UMessageBox, whatever IsPOS is.
                        UMessageBox.Shows(string.Format(LoginLanguage.Instance.GetValue("1676"), item.ItemName), LoginLanguage.Instance.GetValue("3748"), MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                        return null;
                    }
                    else
                    {
                        return valueobjecy;
                    }
                }
                // Only a new row reaches this point; it is filled from the item and its state set
                // from its SNO.
                ConvertInventoryTransDetailFromItem(valueobjecy, item);
                valueobjecy.RowState = E_RowState.OriginalState;
                valueobjecy.RowState = valueobjecy.SNO == "" ? E_RowState.Added : E_RowState.Modified;
                return valueobjecy;
            }
            catch { throw; }
        }

        /// <summary>
        /// Fills a detail row from an item and the current header; the row is always an outgoing
        /// line ("O").
        /// </summary>
        private void ConvertInventoryTransDetailFromItem(InventoryTransDetail valueobject, Item item)
        {
            try
            {
                valueobject.Store_CODE = StoreCode;
                valueobject.StoreName = StoreName;
                valueobject.HDATE = InventoryTrans.HDATE;
                valueobject.HNO = InventoryTrans.HNO;
                // SNO is cleared, so the row has no stored line number yet.
                valueobject.SNO = "";
                valueobject.Barcode = item.Barcode;
                valueobject.Item_CODE = item.Item_CODE;
                valueobject.ItemName = item.ItemName;
                valueobject.ItemType = item.ItemType;
                valueobject.Standard = item.Standard;
                valueobject.UnitName = item.UnitCodeName;
                valueobject.SerialMultiSection = item.SerialMultiSection;
                valueobject.BillSection = InventoryTrans.BillSection;
                valueobject.Cost = item.InPrice;
                valueobject.DESC1 = item.DESC1;
                valueobject.DESC2 = item.DESC2;
                valueobject.DESC3 = item.DESC3;
                valueobject.ExpiryAddReceiving = item.expiryAddReceiving;
                valueobject.IOType = "O";
                valueobject.State = InventoryTrans.State;
                valueobject.SystemInventory = item.InventoryQty;
                valueobject.MemberQty = item.MemberQty;
                // Both quantity strings go through ConvertUtil.ToDecimal and are multiplied; for
                // example MemberQty "2" and InQty "3" give TotalQTY "6".
                valueobject.TotalQTY = (ConvertUtil.Instance.ToDecimal(item.MemberQty) * ConvertUtil.Instance.ToDecimal(item.InQty)).ToString();
                // The item's InQty is put into one of three fields depending on bill Status:
                // exactly "WC" goes to ApplyQty, otherwise a status containing "RW" goes to
                // CheckInventory, otherwise one containing "SW" goes to QtyCheck; any other status
                // stores it in none of them.
                if (InventoryTrans.Status == "WC")
                {
                    valueobject.ApplyQty = item.InQty;
                }
                else if (InventoryTrans.Status.Contains("RW"))
                {
                    valueobject.CheckInventory = item.InQty;
                }
                else if (InventoryTrans.Status.Contains("SW"))
                {
                    valueobject.QtyCheck = item.InQty;
                }
                // Batches are appended, not cleared, and are looked up by item and the item's
                // AdminStore rather than the bill's store.
                valueobject.Note = string.Empty;
                valueobject.OutPrice = item.OutPrice;
                //增加批次查询
                DLBatchExpiry dl = new DLBatchExpiry();
                //获取该商品的批次id、批次编号、批次时间
                valueobject.Batches.AddRange(dl.GetData(item.Item_CODE, item.AdminStore));//库存的商品暂时查当前登录的库存

            }
            catch { throw; }
        }

        /// <summary>
        /// 设置交易明细的单据信息
        /// </summary>
        public void SetDataDetail()
        {
            // Pushes header data onto every row and its serial records, rebuilds bill numbers and
            // sets row states ready for saving.
            try
            {
                InventoryTrans.InventoryTransDetailList.ForEach(valueobj =>
                {
                    valueobj.Store_CODE = InventoryTrans.Store_CODE;
                    valueobj.Warehouse_CODE = InventoryTrans.Warehouse_CODE;
                    valueobj.AfterStore_CODE = InventoryTrans.AfterStore_CODE;
                    valueobj.AfterWarehouse_CODE = InventoryTrans.AfterWarehouse_CODE;
                    valueobj.IOType = "O";
                    valueobj.HDATE = InventoryTrans.HDATE;
                    valueobj.HNO = InventoryTrans.HNO;
                    valueobj.State = InventoryTrans.State;
                    valueobj.BillSection = InventoryTrans.BillSection;
                    //增加批次查询
                    DLBatchExpiry dl = new DLBatchExpiry();
                    //获取该商品的批次id、批次编号、批次时间
                    valueobj.Batches.Clear();
                    // Batches are cleared first so repeated calls do not pile up entries; here
                    // they are looked up by the row's store code.
                    valueobj.Batches.AddRange(dl.GetData(valueobj.Item_CODE, valueobj.Store_CODE));

                    // A bill number is made only for a row with both a bill number and a line
                    // number, by joining store code, date, HNO and SNO; for example "A1", "X", "7"
                    // and "3" give "A1X73". Unsaved rows get an empty bill number.
                    if (valueobj.HNO != "" && valueobj.SNO != "")
                    {
                        valueobj.BillNumber = valueobj.Store_CODE + valueobj.HDATE + valueobj.HNO + valueobj.SNO;
                    }
                    else
                    {
                        valueobj.BillNumber = "";
                    }
                    // For item type "I0101", serial records are loaded from the data layer only
                    // when the row has none yet and already has a bill number.
                    if (valueobj.ItemType == "I0101")
                    {
                        if (valueobj.SerialItemTransactionList.Count == 0 && valueobj.BillNumber != "")
                        {
                            valueobj.SerialItemTransactionList = new DLSerialItemTransaction().GetData_Search(valueobj.Store_CODE, valueobj.Item_CODE, "", "", "", "C", valueobj.BillNumber);
                        }
                        else
                        {
                            valueobj.SerialItemTransactionList = valueobj.SerialItemTransactionList;
                        }
                    }
                    // With Status "SC" every row is marked Modified so it is written back even if
                    // unchanged.
                    if (InventoryTrans.Status == "SC")
                    {
                        valueobj.RowState = E_RowState.OriginalState;
                        valueobj.RowState = E_RowState.Modified;
                    }
                    valueobj.SerialItemTransactionList.ForEach(serialvalue =>
                    {
                        serialvalue.BillNumber = valueobj.BillNumber;
                        serialvalue.HDATE = valueobj.HDATE;
                        serialvalue.Store_CODE = valueobj.Store_CODE;
                        serialvalue.Warehouse_CODE = valueobj.Warehouse_CODE;
                        serialvalue.Target_Store = valueobj.AfterStore_CODE;
                        serialvalue.Target_Warehouse = valueobj.AfterWarehouse_CODE;
                        // Serial status is "C" only when the row state is "C", and "O" for any
                        // other state; serial BillSection is always "C".
                        serialvalue.Status = valueobj.State == "C" ? "C" : "O";
                        serialvalue.BillSection = "C";
                        // On an existing bill, serials that are not being added or deleted are
                        // marked Modified so the new header values reach storage.
                        if (!IsNewInven && serialvalue.RowState != E_RowState.Deleted && serialvalue.RowState != E_RowState.Added)
                        {
                            serialvalue.RowState = E_RowState.Modified;
                        }
                    });
                });
                // A new bill keeps its Added state; an existing one is marked Modified.
                if (IsNewInven) return;
                InventoryTrans.RowState = E_RowState.OriginalState;
                InventoryTrans.RowState = E_RowState.Modified;
            }
            catch { throw; }
        }

        /// <summary>
        /// 绑定状态
        /// </summary>
        /// <param name="storeindex"></param>
        /// <returns></returns>
        public bool BindingStatus(int storeindex)
        {
            // Sets bill section and, for a new bill, state and stores from storeindex. Returns
            // true only for storeindex 0 on a new bill that is not a copy to a different target
            // store; all other paths return false.
            try
            {
                if (storeindex == 0)//调拨
                {
                    // storeindex 0 means section "83" with state "T" on a new bill.
                    InventoryTrans.BillSection = "83";
                    if (IsNewInven)
                    {
                        InventoryTrans.State = "T";
                        InventoryTrans.Store_CODE = InventoryTrans.CurrentStoreCode = StoreCode;
                        InventoryTrans.StoreName = InventoryTrans.CurrentStoreName = StoreName;
                        // A copied bill whose target store differs from the source keeps its
                        // target and returns false.
                        if (IsCopyNew && InventoryTrans.Store_CODE != InventoryTrans.AfterStore_CODE)
                        {
                            return false;
                        }
                        else
                        {
                            // Otherwise the target store and warehouse are cleared so the user
                            // picks them again.
                            InventoryTrans.AfterStore_CODE = "";
                            InventoryTrans.AfterWarehouse_CODE = "";
                            return true;
                        }
                    }
                }
                else
                {
                    // Any other storeindex means section "82" with state "C"; the source store
                    // also becomes the target store.
                    InventoryTrans.BillSection = "82";
                    if (IsNewInven)
                    {
                        InventoryTrans.State = "C";
                        InventoryTrans.AfterStore_CODE = InventoryTrans.Store_CODE = StoreCode;
                        InventoryTrans.CurrentStoreCode = StoreCode;
                        InventoryTrans.StoreName = InventoryTrans.CurrentStoreName = StoreName;
                        InventoryTrans.AfterWarehouse_CODE = "";
                    }
                    else
                    {
                        // An existing bill in section "82" gets only its section set.
                        return false;
                    }
                }
                return false;
            }
            catch { throw; }
        }

        /// <summary>
        /// 保存状态
        /// </summary>
        /// <returns></returns>
        public bool StatusSave()
        {
            // Confirms a status change before saving. Returns false when the user declines;
            // statuses other than "SW" and "SC" return true with nothing changed.
            try
            {
                switch (InventoryTrans.Status)
                {
                    case "SW":
                        // Status "SW" asks for confirmation and then sets State "C".
                        if (QuestionMessage(string.Format(LoginLanguage.Instance.GetValue("5112"), LoginLanguage.Instance.GetValue("5297")), LoginLanguage.Instance.GetValue("5297")) != DialogResult.Yes) return false;
                        InventoryTrans.State = "C";
                        break;
                    case "SC":
                        // Status "SC" asks for confirmation and then sets State "T".
                        if (QuestionMessage(string.Format(LoginLanguage.Instance.GetValue("5112"), LoginLanguage.Instance.GetValue("5288")), LoginLanguage.Instance.GetValue("5288")) == DialogResult.Yes)
                            InventoryTrans.State = "T";
                        else
                            return false;
                        break;
                    case "WC":
                    case "RW":
                    case "RC":
                    default: break;
                }
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void SaveInventoryTrans(bool ischangestatus)
        {
            try
            {
                // For a status change, state "T" first clears the target warehouse on the header
                // and on every row.
                if (ischangestatus)
                {
                    if (InventoryTrans.State == "T")
                    {
                        InventoryTrans.AfterWarehouse_CODE = "";
                        InventoryTrans.AfterWareHouseName = "";
                        InventoryTrans.InventoryTransDetailList.ForEach(d =>
                        {
                            d.AfterWarehouse_CODE = "";
                            d.AfterWareHouseName = "";
                        });
                    }
                    // A full save runs only if some row's state is neither Unchanged nor
                    // OriginalState; otherwise only the state update procedure is run.
                    if (InventoryTrans.InventoryTransDetailList.Exists(d => { return d.RowState != E_RowState.Unchanged && d.RowState != E_RowState.OriginalState; }))
                    {
                        new DLInventoryTrans().SaveData(InventoryTrans);
                    }
                    else
                    {
                        DataAccess.CommandParameter cmdParam = new DLInventoryTrans().sp_InventoryTrans_StateUpdate(InventoryTrans);
                        new CDataLayerBase().ExecProc(ref cmdParam);
                    }
                }
                else
                {
                    // Without a status change the whole bill is always saved.
                    new DLInventoryTrans().SaveData(InventoryTrans);
                }
                // After saving, display fields are set: section "83" becomes "83A" when the
                // current store equals the target store, and the target names come from the After
                // fields.
                if (InventoryTrans.BillSection.Equals("83"))
                {
                    if (InventoryTrans.CurrentStoreCode.Equals(InventoryTrans.AfterStore_CODE))
                    {
                        InventoryTrans.BillSectionValue = "83A";
                    }
                    else
                    {
                        InventoryTrans.BillSectionValue = InventoryTrans.BillSection;
                    }

                    InventoryTrans.TargetStoreName = InventoryTrans.AfterStoreName;
                    InventoryTrans.TargetWareHouseName = InventoryTrans.AfterWareHouseName;

                }
                else
                {
                    // For other sections the target store name is the bill's own store name.
                    InventoryTrans.TargetStoreName = InventoryTrans.StoreName;
                    InventoryTrans.TargetWareHouseName = InventoryTrans.AfterWareHouseName;
                    InventoryTrans.BillSectionValue = InventoryTrans.BillSection;
                }
                // If any save step throws, the message is not shown and IsSaved stays unchanged.
                SaveOKMessage();
                // Clearing IsCopyNew stops a later RefreshInventoryTrans from turning the saved
                // bill back into a new copy.
                IsCopyNew = false;
                IsSaved = true;
            }
            catch { throw; }
        }

        /// <summary>
        /// Shows the error and then always throws JalvaNiaException, so it never returns normally.
        /// </summary>
        public void ErrorMessageAndException(string messagecode)
        {
            try
            {
                if (IsPOS) POSMessageBox.ShowsError(messagecode);
                else UMessageBox.ErrorMessage(messagecode);
                throw new JalvaNiaException("");
            }
            catch { throw; }
        }

        private void SaveOKMessage()
        {
            try
            {
                // IsPOS picks the POS or the standard success message.
                if (IsPOS) POSMessageBox.SaveOKMessage();
                else UMessageBox.SaveOKMessage();
            }
            catch { throw; }
        }

        /// <summary>
        /// On POS, the YesNoCancel1 box type is used; callers treat any result other than Yes as
        /// declining.
        /// </summary>
        private DialogResult QuestionMessage(string message, string title)
        {
            try
            {
                if (IsPOS)
                {
                    return POSMessageBox.Shows(message, title, POSMessageBox.E_MessageType.YesNoCancel1);
                }
                else
                {
                    return UMessageBox.Shows(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
                }
            }
            catch { throw; }
        }

    }
    #endregion
}
