/*
 * Runs the refresh daemon's loop body twice after the service start has filled the caches. The
 * first pass is checked for two things: a changed base code reaching the cache, and an old
 * subscription sale and its customer being queued for sync. The second pass is checked for one
 * thing: a freshly written access log makes the daemon raise its changed event. The finally block
 * restores or deletes every row the test changes or adds, then reloads the caches.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.DorriZoJobs
{
    /// <summary>
    /// DorriZo's refresh daemon as BeginServiceWork starts it (behind OnStart's licence check, which
    /// stays in force): one pass of its loop body against the local MariaDB.
    /// </summary>
    [Collection("DorriZo service")]
    public class RefreshDaemonTests
    {
        /// <summary>
        /// Runs any SQL through the access layer and returns its first table, or null when none
        /// comes back. Callers that write ignore the result.
        /// </summary>
        private static DataTable Exec(IAccessLayer db, string sql)
        {
            var cp = new CommandParameter(sql);
            DataSet ds = db.GetSqlParam(ref cp);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        [Fact]
        public void AChangedSplashMarkReloadsTheCachesAndTheAutomaticSyncQueuesOldSalesAndCustomers()
        {
            // The service's start as Program.Main runs it, then the daemon BeginServiceWork starts.
            Type program = typeof(global::DorriZo.ServiceRefreshDataDeamon).Assembly.GetType("DorriZo.Program", true);
            // Initialize then Start, in the order the service runs them, set
            // VarDataLayer.AccessBackoffice and fill the caches the daemon works from.
            program.GetMethod("Program_Initialize", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            program.GetMethod("Program_Start", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            IAccessLayer db = VarDataLayer.AccessBackoffice;
            var daemon = global::DorriZo.ServiceRefreshDataDeamon.Instance;

            var dl = new DLBASD { AccessLayer = db };
            // Copies of both base codes as seeded, written back in the finally block.
            BASD savedMarks = dl.GetData("%", "A0217").Single(), savedCurrency = dl.GetData("%", "A0102").Single();
            // The highest IDs before the test; COALESCE gives 0 for an empty table. Clean-up
            // deletes only rows above them, and the user-sync check counts only those.
            string lastAccess = Exec(db, "SELECT COALESCE(MAX(ID), 0) FROM PB_BioStarAccess").Rows[0][0].ToString();
            string lastUser = Exec(db, "SELECT COALESCE(MAX(ID), 0) FROM PB_BioStarUserSync").Rows[0][0].ToString();
            // An old subscription sale and a customer, neither synced yet; the sales sync set to run by itself.
            Exec(db, "INSERT INTO PB_Member (Member_CODE, Store_CODE, Name, Phone) VALUES ('RFD001', '1000', 'Old Member', '555-0199')");
            // A 2025 sale on bill 9901 whose line is a subscription item (I0109) running from 1
            // January to 1 February.
            Exec(db, "INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, Customer_CODE) VALUES ('1000', '01', '20250101', '10', '9901', 'RFDTEST9901', 'RFD001')");
            Exec(db, "INSERT INTO PB_POSD (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Item_CODE, ItemType, ReturnCHK) VALUES ('1000', '01', '20250101', '10', '9901', '1', 'SUB1', 'I0109', '0')");
            Exec(db, "INSERT INTO PB_POSD_SUB (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, StartDate, EndDate) VALUES ('1000', '01', '20250101', '10', '9901', 1, '2025-01-01 00:00:00', '2025-02-01 00:00:00')");
            // Switches the automatic sales sync on; the finally block sets it to 0.
            Exec(db, "UPDATE PB_BASD SET Field1 = '1' WHERE BAS_CODE = 'A0220'");
            try
            {
                // The BackOffice changes a base code and marks the splash data changed.
                BASD currency = dl.GetData("%", "A0102").Single();
                currency.Field1 = "EUR";
                currency.RowState = E_RowState.Edited;
                dl.SaveData(currency);
                BASD marks = dl.GetData("%", "A0217").Single();
                // A fresh mark time two seconds ahead of now. The pass below is expected to reload
                // the caches after it, as the EUR check shows.
                marks.Field1 = ConvertUtil.Instance.ToString(DateTime.Now.AddSeconds(2));
                marks.RowState = E_RowState.Edited;
                dl.SaveData(marks);

                // One run of the daemon's loop body, called directly instead of through its loop.
                typeof(global::DorriZo.ServiceRefreshDataDeamon).GetMethod("DeamonProcess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(daemon, null);
                // The old-sales and old-customers syncs report busy through these flags. This
                // waits up to 50 × 100 ms = 5 s for both to clear before their rows are read.
                for (int i = 0; i < 50 && (daemon.CurrentlyProssessingSyncOldSalesWithBioStar || daemon.CurrentlyProssessingSyncOldCustomersWithBioStar); i++) Thread.Sleep(100);

                Assert.Equal("EUR", VarObject.g_BasInfo.GetBASD("A0102").Field1);
                // Expected: a start operation (0) at the subscription's start and an end operation
                // (1) at its end, in insert order.
                Assert.Equal(new[] { "0|2025-01-01 00:00:00", "1|2025-02-01 00:00:00" },
                    Exec(db, "SELECT OperationType, OperationScheduledDate FROM PB_BioStarAccess WHERE BillNumber = 'RFDTEST9901' ORDER BY ID").Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
                // Exactly one user-sync row for the new customer, counted among IDs added since
                // the test began.
                Assert.Equal(1, Exec(db, "SELECT ID FROM PB_BioStarUserSync WHERE Customer_Code = 'RFD001' AND ID > " + lastUser).Rows.Count);

                // The service's handler has just taken the access logs up to now; a log the till writes right
                // after is synced on the next pass, not held back until the 5-minute fallback.
                daemon.LastSucceessful_BioAccessTableChanged_Invoke = DateTime.Now;
                // This log's ID is above lastAccess, so the finally block removes it too.
                new DLBioStarAccess(db).SaveData(new BioStarAccess { Store_CODE = "1000", POS_CODE = "01", HDATE = "20250101", BillType = "10", HNO = "9901", SNO = 1, Item_Code = "SUB1", Customer_Code = "RFD001", BillNumber = "RFDTEST9901", GenerationType = "0", OperationType = "0", TransactionType = "0", OperationScheduledDate = "2025-03-01 00:00:00", RowState = E_RowState.Added });
                int raised = 0;
                // Counts how often the daemon raises the event during the second pass.
                EventHandler sync = (sender, e) => raised++;
                daemon.AfterBioAccessTableChanged += sync;
                try
                {
                    typeof(global::DorriZo.ServiceRefreshDataDeamon).GetMethod("DeamonProcess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(daemon, null);
                }
                finally
                {
                    // Detached even if the pass throws, because the daemon is a shared instance
                    // that later tests use.
                    daemon.AfterBioAccessTableChanged -= sync;
                }
                // Exactly one raise is expected for the log written after the last successful
                // time.
                Assert.Equal(1, raised);
            }
            finally
            {
                savedMarks.RowState = E_RowState.Edited;
                dl.SaveData(savedMarks);
                savedCurrency.RowState = E_RowState.Edited;
                dl.SaveData(savedCurrency);
                Exec(db, "UPDATE PB_BASD SET Field1 = '0' WHERE BAS_CODE = 'A0220'");
                // Removes the two queued rows and the log added above.
                Exec(db, "DELETE FROM PB_BioStarAccess WHERE ID > " + lastAccess);
                Exec(db, "DELETE FROM PB_BioStarUserSync WHERE ID > " + lastUser);
                // Removes bill 9901 from its sub-line, line and header tables.
                foreach (string table in new[] { "PB_POSD_SUB", "PB_POSD", "PB_POSH" })
                    Exec(db, "DELETE FROM " + table + " WHERE Store_CODE = '1000' AND HNO = '9901' AND HDATE = '20250101'");
                Exec(db, "DELETE FROM PB_Member WHERE Member_CODE = 'RFD001'");
                // The caches as the seed gives them again, for the tests after this one.
                program.GetMethod("SplashData").Invoke(null, null);
            }
        }
    }
}
