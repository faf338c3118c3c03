/*
 * Loads and saves report print settings for a store and keeps them in a private list. GetData
 * fills the list from DLReportPrintSetting. SaveData writes a whole list, then merges each saved
 * setting into the cached one. GetDataByType filters only the cached list, so it sees just the
 * rows loaded or saved earlier.
 */
using System.Collections.Generic;
using Retail.Object;
using System.Windows.Forms;
using Retail.DataLayer;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class BLReportPrintSetting
    {
        private DLReportPrintSetting m_DLReportPrintSetting;

        public BLReportPrintSetting()
            : this(VarDataLayer.AccessBackoffice)
        { }

        public BLReportPrintSetting(IAccessLayer iaccesslayer)
        {
            try
            {
                m_DLReportPrintSetting = new DLReportPrintSetting(iaccesslayer);
                ReceiptPrintSettingList = new List<ReportPrintSetting>();
            }
            catch { throw; }
        }

        private List<ReportPrintSetting> ReceiptPrintSettingList
        {
            get;
            set;
        }

        public object GetData()
        {
            try
            {
                return GetData("1000");
            }
            catch { throw; }
        }

        public object GetData(string storecode)
        {
            try
            {
                // The cast throws if the data layer returns another type; the old list is
                // replaced, not merged.
                ReceiptPrintSettingList = (List<ReportPrintSetting>)m_DLReportPrintSetting.GetData(storecode);
                return ReceiptPrintSettingList;
            }
            catch { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                List<ReportPrintSetting> reportPrintSettingList = (List<ReportPrintSetting>)obj;
                m_DLReportPrintSetting.SaveData(reportPrintSettingList);

                reportPrintSettingList.ForEach(item =>
                {
                    // Rows match on Store_CODE, BillType and INO together. E.g. with cached (S, B,
                    // 1) and saved rows (S, B, 1) and (S, B, 2), the first replaces the cached row
                    // in place and the second is appended.
                    int index_Modified = ReceiptPrintSettingList.FindIndex(p => p.Store_CODE == item.Store_CODE && p.BillType == item.BillType && p.INO == item.INO);
                    if (index_Modified < 0)
                    {
                        ReceiptPrintSettingList.Add(item);
                        // return ends only this lambda call; ForEach goes on with the next item.
                        return;
                    }
                    ReceiptPrintSettingList.RemoveAt(index_Modified);
                    ReceiptPrintSettingList.Insert(index_Modified, item);
                });
            }
            catch { throw; }
        }

        public List<ReportPrintSetting> GetDataByType(string billtype)
        {
            try
            {
                // FindAll returns a new list, empty when no cached row has this bill type.
                return ReceiptPrintSettingList.FindAll(p => p.BillType == billtype);
            }
            catch { throw; }
        }
    }
}
