/*
 * Loads and saves the auto mail groups and the export option groups. For a layout group, GetData
 * reads the groups from one result table and their reports from a second, attaching each report
 * row to the group with its Group_Code. SaveData takes one of two paths: a full insert, update or
 * delete of the group, with its reports sent as joined menu IDs; or, for a group in any other
 * state, a send-state update of the group and each of its reports, run as one batch. Dates that do
 * not parse go to the database as NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>The auto mail groups with their reports (PB_AutoMailLayoutOptionsGroup, PB_AutoMailLayoutOptions).</summary>
    public class DLAutoMailLayoutOptionsGroup : DLBase<AutoMailLayoutOptionsGroup>
    {
        /// <summary>
        /// The groups whose code matches (% for all); the procedure's second table holds their
        /// reports, one row per group and menu, with the menu's form and send state.
        /// </summary>
        public object GetData(string code)
        {
            CommandParameter cm = new CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_Get");
            cm.AddParameter("@Group_Code", code);
            DataSet ds = GetDataSetProc(ref cm);

            List<AutoMailLayoutOptionsGroup> groups = FillData(ds.Tables[0]);
            DataTable reports = ds.Tables.Count > 1 ? ds.Tables[1] : new DataTable();
            // The same report rows are read twice, once as menus and once as forms, so menus[i]
            // and forms[i] come from row i; the loop below relies on this index alignment.
            List<MenuManager> menus = FillList<MenuManager>(reports);
            List<MenuFormManager> forms = FillList<MenuFormManager>(reports);
            for (int i = 0; i < menus.Count; i++)
            {
                menus[i].m_MenuFormManager = forms[i];
                string groupCode = ConvertUtil.Instance.DataRowFieldValue(reports.Rows[i], "Group_Code");
                // A report whose Group_Code matches no loaded group is dropped. If two groups
                // share a code, Find gives the first.
                groups.Find(g => g.Group_Code == groupCode)?.MenuManagers.Add(menus[i]);
            }
            return groups;
        }

        /// <summary>
        /// Saves the group by its RowState as the export groups do, with the reports it mails
        /// (sp_PB_AutoMailLayoutOptionsGroup_Insert / _Update / _Delete); a group read and not
        /// changed (as the sender saves it after a send) saves when it and each of its reports were
        /// sent or failed, in one transaction.
        /// </summary>
        public void SaveData(AutoMailLayoutOptionsGroup group)
        {
            // Added, Modified and Deleted take the ordinary save. None and Unchanged fall through
            // to the send-state path below, so a group that was only read and then sent keeps its
            // definition untouched.
            if (group.RowState == E_RowState.Added || group.RowState == E_RowState.Modified || group.RowState == E_RowState.Deleted)
            {
                ExecuteSave(group, "sp_PB_AutoMailLayoutOptionsGroup_Insert", "sp_PB_AutoMailLayoutOptionsGroup_Update", "sp_PB_AutoMailLayoutOptionsGroup_Delete", c =>
                {
                    c.AddParameter("@Group_Code", group.Group_Code);
                    // The delete procedure takes only the key, so no other parameters are added
                    // for a Deleted group.
                    if (group.RowState == E_RowState.Deleted)
                    {
                        return;
                    }
                    c.AddParameter("@GName", group.GName);
                    c.AddParameter("@OptionsGroup_Code", group.OptionsGroup_Code);
                    c.AddParameter("@Store_Code", group.Store_Code);
                    c.AddParameter("@POS_CODE", group.POS_CODE);
                    c.AddParameter("@Employee_Code", group.Employee_Code);
                    c.AddParameter("@Customer_CODE", group.Customer_CODE);
                    c.AddParameter("@Vendor_Code", group.Vendor_Code);
                    c.AddParameter("@DaysBefore", group.DaysBefore);
                    c.AddParameter("@DaysAfter", group.DaysAfter);
                    c.AddParameter("@TimeOutMinuts", group.TimeOutMinuts);
                    c.AddParameter("@LastSendedTime", ToDbDate(group.LastSendedTime));
                    c.AddParameter("@HIDE", string.IsNullOrEmpty(group.HIDE) ? "0" : group.HIDE);
                    // The reports travel as one comma-separated list of MenuIDs. For example,
                    // menus 12 and 40 give "12,40", and a group with no reports gives an empty
                    // string.
                    c.AddParameter("@MenuIDs", string.Join(",", group.MenuManagers.ConvertAll(m => m.MenuID)));
                });
                return;
            }

            // Send-state path: one command for the group and one per report, run together by the
            // list form of ExecProc, which CDataLayerBase documents as one transaction. RowState
            // is left as it was.
            List<CommandParameter> list = new List<CommandParameter>();

            CommandParameter cm = new CommandParameter("sp_PB_AutoMailLayoutOptionsGroup_SaveSendState");
            cm.AddParameter("@Group_Code", group.Group_Code);
            cm.AddParameter("@LastSendedTime", ToDbDate(group.LastSendedTime));
            list.Add(cm);

            foreach (MenuManager menu in group.MenuManagers)
            {
                cm = new CommandParameter("sp_PB_AutoMailLayoutOptions_SaveSendState");
                cm.AddParameter("@Group_Code", group.Group_Code);
                cm.AddParameter("@MenuID", menu.MenuID);
                cm.AddParameter("@AutoMailFailCounter", ConvertUtil.Instance.ToInt32(menu.AutoMailFailCounter));
                cm.AddParameter("@AutoSucessSentCounter", ConvertUtil.Instance.ToInt32(menu.AutoSucessSentCounter));
                cm.AddParameter("@LastFailTime", ToDbDate(menu.LastFailTime));
                cm.AddParameter("@LastSendedTime", ToDbDate(menu.LastSendedTime));
                list.Add(cm);
            }
            AccessLayer.ExecProc(ref list);
        }

        /// <summary>
        /// Any text that DateUtil maps to DateTime.MinValue is sent as DBNull, so the column gets
        /// NULL instead of that minimum date; every other value is sent as the parsed DateTime.
        /// </summary>
        private static object ToDbDate(string value)
        {
            DateTime date = DateUtil.Instance.ToDateTime(value);
            return date == DateTime.MinValue ? (object)DBNull.Value : date;
        }
    }

    /// <summary>The export options groups: recipients, subject, text and export format (PB_AutoMailExportOptionsGroup).</summary>
    public class DLAutoMailExportOptionsGroup : DLBase<AutoMailExportOptionsGroup>
    {
        public object GetData(string code)
        {
            CommandParameter cm = new CommandParameter("sp_PB_AutoMailExportOptionsGroup_Get");
            cm.AddParameter("@OptionsGroup_Code", code);
            return GetList(cm);
        }

        public void SaveData(AutoMailExportOptionsGroup group)
        {
            // This follows the same pattern as the layout groups: the key is added first, and a
            // Deleted group sends nothing else. Unchanged and None save nothing here, since
            // ExecuteSave returns before running a procedure.
            ExecuteSave(group, "sp_PB_AutoMailExportOptionsGroup_Insert", "sp_PB_AutoMailExportOptionsGroup_Update", "sp_PB_AutoMailExportOptionsGroup_Delete", cm =>
            {
                cm.AddParameter("@OptionsGroup_Code", group.OptionsGroup_Code);
                if (group.RowState == E_RowState.Deleted)
                {
                    return;
                }
                cm.AddParameter("@Name", group.Name);
                cm.AddParameter("@EmailRecipients", group.EmailRecipients);
                cm.AddParameter("@Title", group.Title);
                cm.AddParameter("@Body", group.Body);
                cm.AddParameter("@ExportOptionsBase", group.ExportOptionsBase);
            });
        }
    }
}
