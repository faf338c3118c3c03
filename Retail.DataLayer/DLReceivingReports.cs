/*
 * Report readers that each pass their filters to one stored procedure and return its result as a
 * DataTable, plus a saver that writes a month's expense rows back by row state. Each command is
 * built with NewCommand from the procedure name followed by parameter names, each paired with the
 * value after it, and is run through GetDataTableProc or ExecProc from CDataLayerBase.
 */
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>Goods received by day.</summary>
    public class DLDayReceivingTotal : CDataLayerBase
    {
        /// <summary>
        /// Every filter goes to sp_PB_DayReceivingTotal_Get as a string, each name followed by its
        /// value, so the procedure, not this code, reads the dates and any wildcards.
        /// </summary>
        public DataTable GetData(string storeCode, string startDate, string endDate, string customerCode, string largeCategory, string itemCode)
        {
            return GetDataTableProc(NewCommand("sp_PB_DayReceivingTotal_Get", "@Store_CODE", storeCode, "@StartDate", startDate, "@EndDate", endDate,
                "@Customer_CODE", customerCode, "@LargeCategory", largeCategory, "@Item_CODE", itemCode));
        }
    }

    /// <summary>Goods received by month of a year.</summary>
    public class DLMonthReceivingTotal : CDataLayerBase
    {
        public DataTable GetData(string yyyy, string storeCode, string customerCode, string customerGroupCode)
        {
            return GetDataTableProc(NewCommand("sp_PB_MonthReceivingTotal_Get", "@YYYY", yyyy, "@Store_CODE", storeCode, "@Customer_CODE", customerCode, "@CustomerGroupCode", customerGroupCode));
        }
    }

    /// <summary>What was bought from and sold to a customer in a month.</summary>
    public class DLPurchaseSaleTotal : CDataLayerBase
    {
        public DataTable GetData(string storeCode, string customerCode, string yyyymm)
        {
            return GetDataTableProc(NewCommand("sp_PB_PurchaseSaleTotal_Get", "@Store_CODE", storeCode, "@Customer_CODE", customerCode, "@YYYYMM", yyyymm));
        }
    }

    /// <summary>A vendor's ledger between two dates.</summary>
    public class DLVendorLedger : CDataLayerBase
    {
        public DataTable GetData(string storeCode, string customerCode, string startDate, string endDate)
        {
            return GetDataTableProc(NewCommand("sp_PB_VendorLedger_Get", "@Store_CODE", storeCode, "@Customer_CODE", customerCode, "@StartDate", startDate, "@EndDate", endDate));
        }
    }

    /// <summary>A member's (or vendor's) ledger lines between two dates.</summary>
    public class DLMemberVendorLedgerDetail : CDataLayerBase
    {
        public DataTable GetData(string storeCode, string memberCode, string startDate, string endDate)
        {
            return GetDataTableProc(NewCommand("sp_PB_MemberVendorLedgerDetail_Get", "@Store_CODE", storeCode, "@Member_CODE", memberCode, "@StartDate", startDate, "@EndDate", endDate));
        }
    }

    /// <summary>Employees' clock-in and clock-out times.</summary>
    public class DLEmployeeTimeClock : CDataLayerBase
    {
        public DataTable GetData(string startHdate, string endHdate, string billSerialNo, string employeeCode)
        {
            return GetDataTableProc(NewCommand("sp_PB_EmployeeTimeClock_Get", "@StartHDATE", startHdate, "@EndHDATE", endHdate, "@BillSerialNo", billSerialNo, "@Employee_CODE", employeeCode));
        }
    }

    /// <summary>The expenses of a month (PB_Expense).</summary>
    public class DLExpense : CDataLayerBase
    {
        public DataTable GetData(string yyyymm)
        {
            return GetDataTableProc(NewCommand("sp_PB_Expense_Get", "@YYYYMM", yyyymm));
        }

        /// <summary>The expense rows of a table, each saved by its row state.</summary>
        public void SaveData(object obj)
        {
            // Anything other than a DataTable, null included, is ignored without error.
            DataTable table = obj as DataTable;
            if (table == null)
            {
                return;
            }
            foreach (DataRow row in table.Rows)
            {
                // Added rows insert, Modified rows update and Deleted rows delete; Unchanged and
                // Detached rows match none of these and are skipped.
                string proc = row.RowState == DataRowState.Added ? "sp_PB_Expense_Insert" : row.RowState == DataRowState.Modified ? "sp_PB_Expense_Update" : row.RowState == DataRowState.Deleted ? "sp_PB_Expense_Delete" : null;
                if (proc == null)
                {
                    continue;
                }
                // ADO.NET can't read a deleted row's current values, so its original values are
                // sent to name the row to delete.
                DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                CommandParameter cm = new CommandParameter(proc);
                foreach (DataColumn column in table.Columns)
                {
                    // Every column becomes a parameter named @ plus the column name, so each
                    // procedure receives one parameter per column; for example, a column Amount
                    // goes as @Amount.
                    cm.AddParameter("@" + column.ColumnName, row[column, version]);
                }
                ExecProc(ref cm);
            }
            // AcceptChanges runs once, after all rows are sent: it marks added and modified rows
            // Unchanged and removes deleted ones. If ExecProc throws partway, it is not reached
            // and every row keeps its state.
            table.AcceptChanges();
        }
    }
}
