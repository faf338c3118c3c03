using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLAutoMailLayoutOptionsGroup : DLBase<AutoMailLayoutOptionsGroup>
    {
        /// <summary>The groups whose code matches the pattern (% for all).</summary>
        public object GetData(string group_Code)
        {
            CommandParameter cm = new CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_Get");
            cm.AddParameter("@Group_Code", group_Code);
            return GetList(cm);
        }

        public void SaveData(AutoMailLayoutOptionsGroup group)
        {
            ExecuteSave(group, "sp_PB_AutoMailLayoutOptionsGroup_Save", "sp_PB_AutoMailLayoutOptionsGroup_Save", "sp_PB_AutoMailLayoutOptionsGroup_Delete", cm =>
            {
                cm.AddParameter("@Group_Code", group.Group_Code);
                if (group.RowState == E_RowState.Deleted)
                {
                    return;
                }
                cm.AddParameter("@GroupName", group.GroupName);
                cm.AddParameter("@OptionsGroup_Code", group.OptionsGroup_Code);
                cm.AddParameter("@DaysBefore", group.DaysBefore);
                cm.AddParameter("@DaysAfter", group.DaysAfter);
                cm.AddParameter("@LastSendDate", group.LastSendDate);
                cm.AddParameter("@HIDE", group.HIDE);
            });
        }
    }

    public class DLAutoMailExportOptionsGroup : DLBase<AutoMailExportOptionsGroup>
    {
        /// <summary>The export option groups whose code matches the pattern (% for all).</summary>
        public object GetData(string optionsGroup_Code)
        {
            CommandParameter cm = new CommandParameter("sp_PB_AutoMailExportOptionsGroup_Get");
            cm.AddParameter("@OptionsGroup_Code", optionsGroup_Code);
            return GetList(cm);
        }

        public void SaveData(AutoMailExportOptionsGroup group)
        {
            ExecuteSave(group, "sp_PB_AutoMailExportOptionsGroup_Save", "sp_PB_AutoMailExportOptionsGroup_Save", "sp_PB_AutoMailExportOptionsGroup_Delete", cm =>
            {
                cm.AddParameter("@OptionsGroup_Code", group.OptionsGroup_Code);
                if (group.RowState == E_RowState.Deleted)
                {
                    return;
                }
                cm.AddParameter("@Name", group.Name);
                cm.AddParameter("@ExportFormat", group.ExportFormat);
                cm.AddParameter("@MailTo", group.MailTo);
                cm.AddParameter("@HIDE", group.HIDE);
            });
        }
    }
}
