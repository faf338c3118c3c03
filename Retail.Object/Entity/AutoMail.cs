using System;

namespace Retail.Object
{
    /// <summary>
    /// PB_AutoMailLayoutOptionsGroup: a group of reports mailed automatically, with the export
    /// options it uses.
    /// </summary>
    public class AutoMailLayoutOptionsGroup : EntityBase
    {
        public string Group_Code { get; set; }
        public string GroupName { get; set; }
        public string OptionsGroup_Code { get; set; }
        public string DaysBefore { get; set; }
        public string DaysAfter { get; set; }
        /// <summary>When the group was last mailed.</summary>
        public string LastSendDate { get; set; }
        public string HIDE { get; set; }

        public AutoMailExportOptionsGroup ExportOptionsGroup { get; set; } = new AutoMailExportOptionsGroup();

        /// <summary>
        /// The group is due when it has not been mailed since the last cashier out (the end of
        /// the last shift); a group never mailed is due once a cashier out is recorded.
        /// </summary>
        public bool isGroupTimeElapsed(DateTime lastCashierOut)
        {
            DateTime lastSend;
            if (!DateTime.TryParse(LastSendDate, out lastSend))
            {
                lastSend = DateTime.MinValue;
            }
            return lastSend < lastCashierOut;
        }
    }

    /// <summary>PB_AutoMailExportOptionsGroup: how the reports of a group are exported and sent.</summary>
    public class AutoMailExportOptionsGroup : EntityBase
    {
        public string OptionsGroup_Code { get; set; }
        public string Name { get; set; }
        public string ExportFormat { get; set; }
        public string MailTo { get; set; }
        public string HIDE { get; set; }
    }
}
