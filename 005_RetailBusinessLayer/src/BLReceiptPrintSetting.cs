/*
 * Caches receipt print settings loaded through DLReceiptPrintSetting and keeps that cache in step
 * with saves. Codes move between two shapes. GetData copies a non-blank ReportCode into
 * ReceiptCode for callers. SaveData moves ReceiptCode values longer than three characters into
 * ReportCode before storing, then reverses that and merges the saved items into the cache that
 * GetDataByType filters.
 */
using System.Collections.Generic;
using Retail.Object;
using Retail.DataLayer;
namespace Retail.BusinessLayer
{
    public class BLReceiptPrintSetting
    {
        private DLReceiptPrintSetting m_DLReceiptPrintSetting;
        /// <summary>
        /// Filled by GetData and updated by SaveData; it stays empty, so GetDataByType returns
        /// nothing, until one of them runs.
        /// </summary>
        private List<ReceiptPrintSetting> ReceiptPrintSettingList { get; set; }
        public BLReceiptPrintSetting()
            : this(VarDataLayer.AccessBackoffice)
        {

        }
        public BLReceiptPrintSetting(DataAccess.IAccessLayer iaccesslayer)
        {
            try
            {
                this.m_DLReceiptPrintSetting = new DLReceiptPrintSetting(iaccesslayer);
                this.ReceiptPrintSettingList = new List<ReceiptPrintSetting>();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Uses the fixed store code "1000" and POS code "00".
        /// </summary>
        public object GetData()
        {
            try
            {
                return this.GetData("1000", "00");
            }
            catch
            {
                throw;
            }
        }
        public object GetData(string storecode, string poscode)
        {
            try
            {
                // Replaces the whole cache; the data layer result must be a List of
                // ReceiptPrintSetting or the cast throws.
                this.ReceiptPrintSettingList = (List<ReceiptPrintSetting>)this.m_DLReceiptPrintSetting.GetData(storecode, poscode);
                this.ReceiptPrintSettingList.ForEach(item =>
                {
                    if (!string.IsNullOrWhiteSpace(item.ReportCode))
                    {
                        item.ReceiptCode = item.ReportCode;
                    }
                });
                return this.ReceiptPrintSettingList;
            }
            catch
            {
                throw;
            }
        }
        public void SaveData(object obj)
        {
            try
            {
                List<ReceiptPrintSetting> receiptprintsettinglist = (List<ReceiptPrintSetting>)obj;
                receiptprintsettinglist.ForEach(item =>
                {
                    // Example: ReceiptCode "R0001" (five characters) is stored as ReportCode
                    // "R0001" with an empty ReceiptCode, while "R01" is stored unchanged.
                    if (item.ReceiptCode.Length > 3)
                    {
                        item.ReportCode = item.ReceiptCode;
                        item.ReceiptCode = string.Empty;
                    }
                });
                this.m_DLReceiptPrintSetting.SaveData(receiptprintsettinglist);
                // Turns the caller's own items back into the GetData shape, then merges each into
                // the cache by Store_CODE, BillType, INO and POS_CODE, replacing a match at the
                // same position or appending a new one.
                receiptprintsettinglist.ForEach(item =>
                {
                    if (!string.IsNullOrWhiteSpace(item.ReportCode))
                    {
                        item.ReceiptCode = item.ReportCode;
                    }
                    int index = this.ReceiptPrintSettingList.FindIndex(p => p.Store_CODE == item.Store_CODE && p.BillType == item.BillType && p.INO == item.INO && p.POS_CODE == item.POS_CODE);
                    if (index < 0)
                    {
                        this.ReceiptPrintSettingList.Add(item);
                    }
                    else
                    {
                        this.ReceiptPrintSettingList.RemoveAt(index);
                        this.ReceiptPrintSettingList.Insert(index, item);
                    }
                });
            }
            catch
            {
                throw;
            }
        }
        public List<ReceiptPrintSetting> GetDataByType(string billtype)
        {
            try
            {
                return this.ReceiptPrintSettingList.FindAll(p => p.BillType == billtype);
            }
            catch
            {
                throw;
            }
        }

    }
}
