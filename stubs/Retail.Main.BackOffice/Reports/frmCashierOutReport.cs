// Stand-in for a BackOffice report form: the cashier-outs of a store in a date range
// (PB_WorkChange), with the filter controls and grid of the BackOffice's report screens.
using System;
using System.Windows.Forms;
using Retail.Component.Base;
using Retail.Component.Extend;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.Main.BackOffice.Reports
{
    public class frmCashierOutReport : UForm
    {
        private ucCommandBarExt ucCommandBar;
        private ucDateBetween ucDate;
        private UGridView gvReport;

        public frmCashierOutReport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ucCommandBar = new ucCommandBarExt();
            this.ucDate = new ucDateBetween();
            this.gvReport = new UGridView();
            this.SuspendLayout();
            this.ucCommandBar.Dock = DockStyle.Top;
            this.ucDate.Dock = DockStyle.Top;
            this.gvReport.Dock = DockStyle.Fill;
            this.gvReport.Name = "gvReport";
            this.gvReport.ReadOnly = true;
            this.Controls.Add(this.gvReport);
            this.Controls.Add(this.ucDate);
            this.Controls.Add(this.ucCommandBar);
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "frmCashierOutReport";
            this.Text = "Cashier-out report";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }

        /// <summary>Shown, the form fills itself; the auto mail, which never shows it, calls these steps itself.</summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Control_Init();
            RefreshData();
        }

        private void Control_Init()
        {
            ucCommandBar.StoreCode = LoginEmployee.Instance.Store_CODE;
            ucDate.StartDate = Retail.Util.DateUtil.Instance.GetNowDateString(0);
            ucDate.EndDate = Retail.Util.DateUtil.Instance.GetNowDateString(0);
        }

        private void RefreshData()
        {
            CommandParameter cm = new CommandParameter("sp_PB_WorkChange_Report");
            cm.AddParameter("@Store_CODE", ucCommandBar.StoreCode);
            cm.AddParameter("@StartDate", ucDate.StartDate);
            cm.AddParameter("@EndDate", ucDate.EndDate);
            gvReport.DataSource = VarDataLayer.AccessBackoffice.GetProc(ref cm).Tables[0];
        }
    }
}
