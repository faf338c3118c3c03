using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLCategoryItem : DLBase<CategoryItem>
    {
    }

    public class DLItemCategory : DLBase<ItemCategory>
    {
        /// <summary>The item categories; the sub-groups (PB_CategoryItem) go into the list given.</summary>
        public object GetData(ref List<CategoryItem> categoryItemList)
        {
            categoryItemList = FillList<CategoryItem>(GetDataTableProc(NewCommand("sp_PB_CategoryItem_Get")));
            return GetList("sp_PB_ItemCategory_Get");
        }

        /// <summary>Saves the sub-groups, then the categories, each by its RowState; deleted rows leave the lists.</summary>
        public void SaveData(List<CategoryItem> categoryItemList, List<ItemCategory> itemCategoryList)
        {
            SaveEntities(categoryItemList, "CategoryItem");
            SaveEntities(itemCategoryList, "ItemCategory");
            categoryItemList.RemoveAll(p => p.RowState == E_RowState.None);
            itemCategoryList.RemoveAll(p => p.RowState == E_RowState.None);
        }
    }

    public class DLReceiptPrintSetting : DLBase<ReceiptPrintSetting>
    {
        public DLReceiptPrintSetting()
        {
        }

        public DLReceiptPrintSetting(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>The print settings of a till, with their receipt lines.</summary>
        public object GetData(string storecode, string poscode)
        {
            List<ReceiptPrintSetting> settingList = GetList("sp_PB_ReceiptPrintSetting_Get", "@Store_CODE", storecode, "@POS_CODE", poscode);
            new DLReceiptFormat { AccessLayer = AccessLayer }.Merge(settingList, FillList<ReceiptFormat>(GetDataTableProc(NewCommand("sp_PB_ReceiptFormat_Get"))));
            return settingList;
        }

        public void SaveData(List<ReceiptPrintSetting> settingList)
        {
            SaveEntities(settingList, "ReceiptPrintSetting");
        }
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
        public DLReportFormat()
        {
        }

        public DLReportFormat(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>The report layouts of the tills.</summary>
        public object GetData()
        {
            return GetList("sp_PB_ReportFormat_Get");
        }

        /// <summary>The report layouts of the BackOffice.</summary>
        public object GetBackOfficeData()
        {
            return GetList("sp_PB_BackOfficeReportFormat_Get");
        }

        public void SaveData(ReportFormat reportFormat)
        {
            SaveEntities(reportFormat, "ReportFormat");
        }

        public void SaveBackOfficeData(ReportFormat reportFormat)
        {
            SaveEntities(reportFormat, "BackOfficeReportFormat");
        }

        /// <summary>Gives each print setting the report its ReportCode names.</summary>
        public void Merge(List<ReceiptPrintSetting> settingList, List<ReportFormat> reportList)
        {
            MergeList(settingList, reportList, (s, r) => s.ReportCode == r.ReceiptCode, s => s.ReportFormatList);
        }
    }

    public class DLMenuManager : DLBase<MenuManager>
    {
        /// <summary>The menus whose MenuID matches the pattern (% for all), each with its title's language row (its ID).</summary>
        public List<MenuManager> Select_MenuManager_All(string menuID)
        {
            CommandParameter cm = new CommandParameter("sp_PB_MenuManager_Select_All");
            cm.AddParameter("@MenuID", menuID);
            DataTable table = GetDataTableProc(cm);
            List<MenuManager> menus = FillData(table);
            List<LanguagePack> packs = FillList<LanguagePack>(table);
            for (int i = 0; i < menus.Count; i++)
            {
                menus[i].m_LanguagePack = packs[i];
            }
            return menus;
        }

        /// <summary>The menus the form layout screen lists.</summary>
        public List<MenuManager> GetFormLayoutMenu()
        {
            return GetList("sp_PB_MenuManager_GetFormLayout");
        }

        /// <summary>The menus an employee's role may use.</summary>
        public List<MenuManager> Select_EmplayeeMenuManager(string employeeCode)
        {
            return GetList("sp_PB_MenuManager_Select_Employee", "@Employee_CODE", employeeCode);
        }

        public void Excute_ManuManager_Insert(MenuManager menuManager)
        {
            Excute_MenuManager_Batch(new List<MenuManager> { menuManager });
        }

        /// <summary>Saves each menu with its form row and title text, each by its RowState.</summary>
        public void Excute_MenuManager_Batch(List<MenuManager> menuManagerList)
        {
            foreach (MenuManager menuManager in menuManagerList)
            {
                menuManager.m_MenuFormManager.MenuID = menuManager.MenuID;
                SaveEntities(menuManager, "MenuManager");
                SaveEntities(menuManager.m_MenuFormManager, "MenuFormManager");
                SaveEntities(menuManager.m_LanguagePack, "LanguagePack");
            }
        }
    }
}

namespace Retail.DataLayer
{
    /// <summary>The bills of a till (PB_POSH and its lines and payments).</summary>
    public partial class DLPOSMain : CDataLayerBase
    {
        public DLPOSMain()
        {
        }

        public DLPOSMain(Retail.DataAccess.IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>Writes the changes made to bill lines (PB_LOGMODIFY), one sp_PB_LOGMODIFY_Insert each; logs marked None are not saved.</summary>
        public void SaveLogModify(System.Collections.Generic.List<LOGMODIFY> logModifyList)
        {
            System.Collections.Generic.List<Retail.DataAccess.CommandParameter> list = new System.Collections.Generic.List<Retail.DataAccess.CommandParameter>();
            foreach (LOGMODIFY log in logModifyList.FindAll(p => p.RowState != E_RowState.None))
            {
                Retail.DataAccess.CommandParameter cm = new Retail.DataAccess.CommandParameter("sp_PB_LOGMODIFY_Insert");
                cm.AddParameter("@Store_CODE", log.Store_CODE);
                cm.AddParameter("@POS_CODE", log.POS_CODE);
                cm.AddParameter("@HDATE", log.HDATE);
                cm.AddParameter("@SNO", log.SNO);
                cm.AddParameter("@Item_CODE", log.Item_CODE);
                cm.AddParameter("@ProcessType", log.ProcessType);
                cm.AddParameter("@OriginalQuantity", log.OriginalQuantity);
                cm.AddParameter("@ModifyQuantity", log.ModifyQuantity);
                cm.AddParameter("@OriginalPrice", log.OriginalPrice);
                cm.AddParameter("@ModifyPrice", log.ModifyPrice);
                cm.AddParameter("@BatchNumber", log.BatchNumber);
                cm.AddParameter("@Reg_Employee", log.Reg_Employee);
                list.Add(cm);
            }
            if (list.Count > 0)
            {
                ExecProc(ref list);
            }
        }
    }
}

namespace Retail.DataLayer
{
    /// <summary>Runs SQL text given by the business layer.</summary>
    public partial class DLSqlExcute : CDataLayerBase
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
