/*
 * Keeps a cached list of report formats in step with the data layer: loads replace the list, and
 * saves pass a format to the data layer, then repeat its add, modify or delete on the list. There
 * are two parallel paths, GetData/SaveData and the back-office variants, and both share the same
 * list.
 */
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLReportFormat : IBizLayer
    {
        public List<ReportFormat> ReportFormatList { get; private set; }
        private DLReportFormat m_DLReportFormat;
        /// <summary>
        /// Defaults to the back-office access layer held in VarDataLayer.
        /// </summary>
        public BLReportFormat() : this(VarDataLayer.AccessBackoffice)
        { }
        public BLReportFormat(IAccessLayer iaccesslayer)
        {
            try
            {
                m_DLReportFormat = new DLReportFormat(iaccesslayer);
                // Starts empty, so a save made before any load can still add to it.
                ReportFormatList = new List<ReportFormat>();
            }
            catch
            {
                throw;
            }
        }
        public object GetData()
        {
            try
            {
                // The data layer's result must be a List<ReportFormat>, or the cast throws.
                ReportFormatList = (List<ReportFormat>)m_DLReportFormat.GetData();
                return ReportFormatList;
            }
            catch
            {
                throw;
            }
        }
        public object GetBackOfficeData()
        {
            try
            {
                ReportFormatList = (List<ReportFormat>)m_DLReportFormat.GetBackOfficeData();
                return ReportFormatList;
            }
            catch
            {
                throw;
            }
        }
        public object NewItem()
        {
            try
            {
                // The new format is only marked for adding; it joins ReportFormatList once
                // SaveData or SaveBackOfficeData stores it.
                return new ReportFormat() { RowState = E_RowState.Add };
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
                ReportFormat reportFormat = (ReportFormat)obj;
                // Row state is read before the save, so the list update follows the state the
                // caller set even if the data layer changes it.
                E_RowState rowState = reportFormat.RowState;

                m_DLReportFormat.SaveData(reportFormat);

                switch (rowState)
                {
                    case E_RowState.Add:
                        // An added format is appended without checking for an existing one with
                        // the same ReceiptCode.
                        ReportFormatList.Add(reportFormat);
                        break;
                    case E_RowState.Modify:
                        // Matched by ReceiptCode. A format the list does not hold, as when it was
                        // never loaded here, leaves the list as it is.
                        int index = ReportFormatList
                            .FindIndex(p => p.ReceiptCode == reportFormat.ReceiptCode);
                        if (index < 0) break;
                        // Replaced at the same index, so the list order does not change.
                        ReportFormatList.RemoveAt(index);
                        ReportFormatList.Insert(index, reportFormat);
                        break;
                    case E_RowState.Delete:
                        index = ReportFormatList
                            .FindIndex(p => p.ReceiptCode == reportFormat.ReceiptCode);
                        if (index < 0) break;
                        ReportFormatList.RemoveAt(index);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }
        public void SaveBackOfficeData(object obj)
        {
            try
            {
                ReportFormat reportFormat = (ReportFormat)obj;
                // Mirrors the list the same way as SaveData, but after the back-office save.
                E_RowState rowState = reportFormat.RowState;

                m_DLReportFormat.SaveBackOfficeData(reportFormat);

                switch (rowState)
                {
                    case E_RowState.Add:
                        ReportFormatList.Add(reportFormat);
                        break;
                    case E_RowState.Modify:
                        int index = ReportFormatList
                            .FindIndex(p => p.ReceiptCode == reportFormat.ReceiptCode);
                        ReportFormatList.RemoveAt(index);
                        ReportFormatList.Insert(index, reportFormat);
                        break;
                    case E_RowState.Delete:
                        index = ReportFormatList
                            .FindIndex(p => p.ReceiptCode == reportFormat.ReceiptCode);
                        ReportFormatList.RemoveAt(index);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
