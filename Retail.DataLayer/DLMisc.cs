using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLCategoryItem : DLBase<CategoryItem>
    {
    }

    public class DLItemCategory : DLBase<ItemCategory>
    {
    }

    public class DLReceiptPrintSetting : DLBase<ReceiptPrintSetting>
    {
    }

    public class DLReceiptFormat : DLBase<ReceiptFormat>
    {
        /// <summary>Gives each print setting the lines of its receipt.</summary>
        public void Merge(List<ReceiptPrintSetting> settingList, List<ReceiptFormat> formatList)
        {
            MergeList(settingList, formatList, (s, f) => s.ReceiptCode == f.ReceiptCode, s => s.ReceiptFormatList);
        }
    }

    public class DLReportFormat : DLBase<ReportFormat>
    {
        /// <summary>Gives each print setting the report its ReportCode names.</summary>
        public void Merge(List<ReceiptPrintSetting> settingList, List<ReportFormat> reportList)
        {
            MergeList(settingList, reportList, (s, r) => s.ReportCode == r.ReceiptCode, s => s.ReportFormatList);
        }
    }

    public class DLMenuManager : DLBase<MenuManager>
    {
        /// <summary>The menus whose MenuID matches the pattern (% for all).</summary>
        public List<MenuManager> Select_MenuManager_All(string menuID)
        {
            CommandParameter cm = new CommandParameter("sp_PB_MenuManager_Select_All");
            cm.AddParameter("@MenuID", menuID);
            return GetList(cm);
        }
    }
}

namespace Retail.DataLayer
{
    /// <summary>The bills of a till (PB_POSH and its lines and payments).</summary>
    public class DLPOSMain : CDataLayerBase
    {
        public DLPOSMain()
        {
        }

        public DLPOSMain(Retail.DataAccess.IAccessLayer accessLayer) : base(accessLayer)
        {
        }
    }
}

namespace Retail.DataLayer
{
    /// <summary>Runs SQL text given by the business layer.</summary>
    public class DLSqlExcute : CDataLayerBase
    {
        public DLSqlExcute(Retail.DataAccess.IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>The first column of the first row the SQL returns; null when none.</summary>
        public object ExecuteScalar(string sql)
        {
            return AccessLayer.ExecuteScalar(sql);
        }
    }
}
