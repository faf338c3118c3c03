using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public partial class DLPurchaseBill
    {
        /// <summary>The bill command of each receipt SaveDataParam gave, for SetSaveParam to read its HNO back.</summary>
        private readonly Dictionary<PurchaseBill, CommandParameter> m_SaveCommands = new Dictionary<PurchaseBill, CommandParameter>();

        /// <summary>The receipt of the given one's store, date and number, read again with its lines; the given one when none is stored.</summary>
        public PurchaseBill GetData(PurchaseBill purchaseBill)
        {
            CommandParameter cm = NewCommand("sp_PB_PurchaseBill_Get", "@Store_CODE", purchaseBill.Store_CODE, "@HDATE", purchaseBill.HDATE, "@HNO", purchaseBill.HNO);
            return GetWithLines<PurchaseBillDetail>(cm, purchaseBill, (h, lines) => h.PurchaseBillDetailList = lines);
        }

        /// <summary>
        /// The commands saving the receipt, then its lines and their serial numbers, each by its
        /// RowState (sp_PB_PurchaseBill_Insert / _Update / _Delete, ...; unchanged rows are left
        /// out). The receipt's command hands back the HNO the database gave a new receipt, for
        /// SetSaveParam; the lines of a new receipt are saved under that number (not the one they
        /// carry, such as their order's). Run them with ExecProc.
        /// </summary>
        public List<CommandParameter> SaveDataParam(PurchaseBill purchaseBill)
        {
            List<CommandParameter> list = new List<CommandParameter>();
            CommandParameter cm = SaveCommand(purchaseBill, "PurchaseBill");
            if (cm != null)
            {
                cm.SqlParamList.Find(p => p.Name == "@HNO").Direction = ParameterDirection.InputOutput;
                m_SaveCommands[purchaseBill] = cm;
                list.Add(cm);
            }
            foreach (PurchaseBillDetail detail in purchaseBill.PurchaseBillDetailList)
            {
                cm = SaveCommand(detail, "PurchaseBillDetail");
                if (cm != null && purchaseBill.RowState == E_RowState.Added) cm["@HNO"] = "";
                if (cm != null) list.Add(cm);
                foreach (SerialItemTransaction serial in detail.SerialItemTransactionList)
                {
                    cm = SaveCommand(serial, "SerialItemTransaction");
                    if (cm != null) list.Add(cm);
                }
            }
            return list;
        }

        private static CommandParameter SaveCommand(EntityBase entity, string table)
        {
            string proc;
            switch (entity.RowState)
            {
                case E_RowState.Added: proc = "sp_PB_" + table + "_Insert"; break;
                case E_RowState.Modified: proc = "sp_PB_" + table + "_Update"; break;
                case E_RowState.Deleted: proc = "sp_PB_" + table + "_Delete"; break;
                default: return null;
            }
            CommandParameter cm = new CommandParameter(proc);
            AddParameters(cm, entity);
            return cm;
        }

        /// <summary>
        /// After the commands of SaveDataParam ran: a new receipt takes the HNO the database gave
        /// it, deleted lines leave the receipt, and the rows are Unchanged.
        /// </summary>
        public void SetSaveParam(PurchaseBill purchaseBill)
        {
            CommandParameter cm;
            if (m_SaveCommands.TryGetValue(purchaseBill, out cm))
            {
                object hno = cm["@HNO"];
                if (hno != null && hno != DBNull.Value) purchaseBill.HNO = hno.ToString();
                m_SaveCommands.Remove(purchaseBill);
            }
            purchaseBill.PurchaseBillDetailList.RemoveAll(d => d.RowState == E_RowState.Deleted);
            purchaseBill.PurchaseBillDetailList.ForEach(d =>
            {
                d.SerialItemTransactionList.ForEach(s => s.RowState = E_RowState.Unchanged);
                d.RowState = E_RowState.Unchanged;
            });
            purchaseBill.RowState = E_RowState.Unchanged;
        }

        /// <summary>The command setting the state of a receipt alone.</summary>
        public CommandParameter sp_PurchaseBill_StatusUpdate(PurchaseBill purchaseBill)
        {
            return NewCommand("sp_PB_PurchaseBill_StatusUpdate", "@Store_CODE", purchaseBill.Store_CODE, "@HDATE", purchaseBill.HDATE,
                "@HNO", purchaseBill.HNO, "@Status", purchaseBill.Status);
        }
    }
}
