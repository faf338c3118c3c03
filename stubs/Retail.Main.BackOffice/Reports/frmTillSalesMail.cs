// Stand-in for a BackOffice report that builds its own mail (a non-generic report): the sales of
// each till over the cashier-outs of the group's store and date range.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Addon.SendMail;
using Retail.Component.Base;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.Main.BackOffice.Reports
{
    public class frmTillSalesMail : UForm, IAutoSendMail
    {
        private UGridView gvReport;

        public frmTillSalesMail()
        {
            this.gvReport = new UGridView { Dock = DockStyle.Fill, Name = "gvReport", ReadOnly = true };
            this.Controls.Add(this.gvReport);
            this.Name = "frmTillSalesMail";
            this.Text = "Till sales";
        }

        public UForm uForm
        {
            get { return this; }
        }

        public List<UEmailAttachment> AutoSendMail(AutoMailLayoutOptionsGroup group)
        {
            CommandParameter cm = new CommandParameter("sp_PB_WorkChange_TillSales");
            cm.AddParameter("@Store_CODE", group.Store_Code);
            cm.AddParameter("@StartDate", DateUtil.Instance.GetNowDateString(ConvertUtil.Instance.ToInt32(group.DaysBefore)));
            cm.AddParameter("@EndDate", DateUtil.Instance.GetNowDateString(ConvertUtil.Instance.ToInt32(group.DaysAfter)));
            gvReport.DataSource = VarDataLayer.AccessBackoffice.GetProc(ref cm).Tables[0];
            return new List<UEmailAttachment> { gvReport.BuildPreviewDialog(true, group.ExportOptionsGroup.ExportOptionsBase) };
        }
    }
}
