using System;
using System.Collections.Generic;
using System.Linq;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>How a report of an auto mail group is built (PB_MenuManager.AutoMailSendStrategy).</summary>
    public enum E_AutoMailSendStrategy
    {
        /// <summary>Never mailed.</summary>
        DontSend = 0,
        /// <summary>A report form: filter controls and grids, exported by the sender.</summary>
        Generic = 1,
        /// <summary>A form that builds its own attachments (IAutoSendMail).</summary>
        NonGeneric = 2,
    }

    /// <summary>
    /// PB_AutoMailLayoutOptionsGroup: a group of reports mailed together after a cashier-out, with
    /// the filter values the reports are run with and the export options group it is mailed by.
    /// </summary>
    public class AutoMailLayoutOptionsGroup : EntityBase
    {
        public string Group_Code { get; set; }
        public string GName { get; set; }
        public string OptionsGroup_Code { get; set; }
        public string Store_Code { get; set; }
        public string POS_CODE { get; set; }
        public string Employee_Code { get; set; }
        public string Customer_CODE { get; set; }
        public string Vendor_Code { get; set; }
        /// <summary>Start and end of the reports' date range, in days from today.</summary>
        public string DaysBefore { get; set; }
        public string DaysAfter { get; set; }
        /// <summary>Minutes one report may take to build.</summary>
        public string TimeOutMinuts { get; set; }
        public string LastSendedTime { get; set; }
        public string HIDE { get; set; }

        /// <summary>The reports of the group, with their send state.</summary>
        public List<MenuManager> MenuManagers { get; set; } = new List<MenuManager>();
        public AutoMailExportOptionsGroup ExportOptionsGroup { get; set; } = new AutoMailExportOptionsGroup();
        public Queue<MenuManager> QueuedReportsToBeSend { get; } = new Queue<MenuManager>();

        private static bool SentBefore(string lastSendedTime, DateTime lastCashierOut)
        {
            return DateUtil.Instance.ToDateTime(lastSendedTime) < lastCashierOut;
        }

        /// <summary>
        /// Due when a cashier-out has ended, not later than now, since the group was last sent.
        /// </summary>
        public bool isGroupTimeElapsed(DateTime lastCashierOut)
        {
            return lastCashierOut <= DateTime.Now && SentBefore(LastSendedTime, lastCashierOut);
        }

        /// <summary>The reports not sent since the last cashier-out; every report for a test send.</summary>
        public List<MenuManager> TimeElapsedReports(DateTime lastCashierOut, bool isTestSend)
        {
            return MenuManagers.Where(m => isTestSend || SentBefore(m.LastSendedTime, lastCashierOut)).ToList();
        }

        public void EnqueueTimeElapesdReports(DateTime lastCashierOut, bool isTestSend)
        {
            QueuedReportsToBeSend.Clear();
            TimeElapsedReports(lastCashierOut, isTestSend).ForEach(QueuedReportsToBeSend.Enqueue);
        }

        public void EnqueueAllReports()
        {
            QueuedReportsToBeSend.Clear();
            MenuManagers.ForEach(QueuedReportsToBeSend.Enqueue);
        }

        public override string ToString()
        {
            return GName;
        }
    }

    /// <summary>
    /// PB_AutoMailExportOptionsGroup: who a group's mail goes to, its subject and text, and the
    /// format the report grids are exported in (CSV, HTML, TXT).
    /// </summary>
    public class AutoMailExportOptionsGroup : EntityBase
    {
        public string OptionsGroup_Code { get; set; }
        public string Name { get; set; }
        /// <summary>Addresses separated by ';' or ','.</summary>
        public string EmailRecipients { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string ExportOptionsBase { get; set; }
    }
}
