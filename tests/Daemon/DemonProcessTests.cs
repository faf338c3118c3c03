/*
 * Tests DemonProcess's jobs and frmFirstSetting across the till database retail_pos and the
 * BackOffice's retail. Connect sets the shared static state: VarDataLayer's database infos and
 * access layers, LoginPOS's store and till, and LoginSystem's sync keys. Each test seeds rows
 * through the POS connection, naming both schemas in its SQL, runs one job, then queries each
 * side. VarDemon's SyncUpload and SyncMaster are static too, so tests set them or compare them
 * against a time taken just before the run. Each test uses its own store code, so rows from one
 * never reach another's queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Retail.Daemon;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.Daemon
{
    /// <summary>
    /// The daemon's jobs (DemonProcess) between the till database retail_pos and the BackOffice's
    /// retail, and the first-setting screen that fills a till, on the MariaDB of database/start.sh
    /// (60_daemon.sql, 61_daemon_sync.sql; RETAIL_DB_PORT when not 3306). The first-setting restore
    /// from a backup (SP_RENAMEDB, KILL, MASTER..SysProcesses, RESTORE) is SQL Server's own and is not
    /// run here. Each job works on rows of a store of its own.
    /// </summary>
    public class DemonProcessTests
    {
        private static DatabaseInfo Info(string database)
        {
            string port = Environment.GetEnvironmentVariable("RETAIL_DB_PORT");
            return new DatabaseInfo
            {
                Server = string.IsNullOrEmpty(port) || port == "3306" ? "127.0.0.1" : "127.0.0.1," + port,
                Database = database,
                User = EncryptUtil.Instance.EncryptString("retail"),
                Password = EncryptUtil.Instance.EncryptString("retail"),
                ConnectMode = DatabaseInfo.Mode.Sql,
            };
        }

        private static DataTable Query(IAccessLayer access, string sql, string store)
        {
            var cp = new CommandParameter(sql);
            cp.AddParameter("@Store", store);
            return access.GetSqlParam(ref cp).Tables[0];
        }

        private static void Exec(IAccessLayer access, string sql, string store)
        {
            var cp = new CommandParameter(sql);
            cp.AddParameter("@Store", store);
            access.ExecSqlParam(ref cp);
        }

        /// <summary>
        /// Returns one column as strings in row order; for example, HNO over two bills gives "1",
        /// "2".
        /// </summary>
        private static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        /// <summary>
        /// Used by SetUp and the two upload tests; the other tests use DMM, DML, DMP and DMF.
        /// </summary>
        private const string Store = "DMN";

        /// <summary>The till and BackOffice as the POS sets them up, for the store given.</summary>
        private static void Connect(DatabaseInfo backoffice, string store)
        {
            VarDataLayer.BackofficeDatabaseInfo = backoffice;
            VarDataLayer.POSDatabaseInfo = Info("retail_pos");
            VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
            VarDataLayer.AccessPOS = VarDataLayer.CreatePOSLayer();
            LoginPOS.Instance.StoreCode = store;
            LoginPOS.Instance.POSCode = "01";
            // Primary-key columns for the three tables the upload sends (bills, cashier-outs,
            // logins), keyed by lower-case table name.
            LoginSystem.Instance.SyncTablesPrimaryKey["pb_posh"] = new List<string> { "Store_CODE", "POS_CODE", "HDATE", "BillType", "HNO" };
            LoginSystem.Instance.SyncTablesPrimaryKey["pb_workchange"] = new List<string> { "Store_CODE", "POS_CODE", "HDATE", "INO" };
            LoginSystem.Instance.SyncTablesPrimaryKey["pb_employeelogin"] = new List<string> { "Employee_CODE" };
        }

        /// <summary>The till holds two new bills, one uploaded, a cashier-out and a login change not yet sent.</summary>
        private static void SetUp(DatabaseInfo backoffice)
        {
            Connect(backoffice, Store);
            // Runs on the till connection but names both schemas. It clears the store's rows on
            // both sides, then seeds the till with two bills flagged '0' and one flagged '1', plus
            // a cashier-out and a login flagged '0'. The first bill's employee text holds & and <,
            // the second's is NULL, and IrisData is binary, so each can be checked for passing
            // through unchanged.
            Exec(VarDataLayer.AccessPOS,
                "DELETE FROM retail.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail.PB_WorkChange WHERE Store_CODE = @Store;" +
                "DELETE FROM retail.PB_EmployeeLogin WHERE Employee_CODE = 'DMN-E1';" +
                "DELETE FROM retail_pos.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_WorkChange WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_EmployeeLogin WHERE Employee_CODE = 'DMN-E1';" +
                "INSERT INTO retail_pos.PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Total, Reg_Employee, UPLOAD_FLAG) VALUES" +
                " (@Store, '01', '20261213', 'S', '1', '10.50', 'A&B <1>', '0'), (@Store, '01', '20261213', 'S', '2', '3.00', NULL, '0'), (@Store, '01', '20261212', 'S', '9', '7.00', NULL, '1');" +
                "INSERT INTO retail_pos.PB_WorkChange (Store_CODE, POS_CODE, HDATE, INO, Employee_CODE, ProcessType, SalesAmount, UPLOAD_FLAG) VALUES (@Store, '01', '20261213', '1', 'DMN-E1', '1', 13.50, '0');" +
                "INSERT INTO retail_pos.PB_EmployeeLogin (Employee_CODE, LoginID, LoginPassword, IrisData, UPLOAD_FLAG) VALUES ('DMN-E1', 'dmn', 'pw1', x'00FF10', '0')", Store);
        }

        [Fact]
        public void ApplyUpload_SendsTheTillsNewBillsCashierOutAndLogin_FlagsThemUploaded_AndMovesSyncUpload()
        {
            SetUp(Info("retail"));
            // Taken one second early, so the >= check below still holds when clock resolution
            // rounds the job's timestamp down.
            DateTime before = DateTime.Now.AddSeconds(-1);

            new DemonProcess().ApplyUpload();

            DataTable bo = Query(VarDataLayer.AccessBackoffice, "SELECT HNO, Total, Reg_Employee FROM PB_POSH WHERE Store_CODE = @Store ORDER BY HNO", Store);
            // Only bills 1 and 2 arrive; bill 9 was already flagged as uploaded.
            Assert.Equal(new[] { "1", "2" }, Column(bo, "HNO"));
            Assert.Equal(new object[] { "10.50", "A&B <1>" }, new[] { bo.Rows[0]["Total"], bo.Rows[0]["Reg_Employee"] });
            // A NULL on the till stays NULL (DBNull) at the BackOffice rather than becoming empty
            // text.
            Assert.Equal(DBNull.Value, bo.Rows[1]["Reg_Employee"]);
            DataTable login = Query(VarDataLayer.AccessBackoffice, "SELECT LoginPassword, IrisData FROM PB_EmployeeLogin WHERE Employee_CODE = 'DMN-E1'", Store);
            Assert.Equal("pw1", login.Rows[0]["LoginPassword"]);
            // Binary data must arrive byte for byte.
            Assert.Equal(new byte[] { 0x00, 0xFF, 0x10 }, (byte[])login.Rows[0]["IrisData"]);

            foreach (string table in new[] { "PB_POSH", "PB_WorkChange" })
            {
                DataTable till = Query(VarDataLayer.AccessPOS, "SELECT UPLOAD_FLAG FROM " + table + " WHERE Store_CODE = @Store", Store);
                // Afterwards every till row of the store is flagged '1'.
                Assert.All(till.Rows.Cast<DataRow>(), r => Assert.Equal("1", r["UPLOAD_FLAG"].ToString()));
            }

            Assert.True(VarDemon.Instance.SyncUpload >= before);
            foreach (IAccessLayer access in new[] { VarDataLayer.AccessPOS, VarDataLayer.AccessBackoffice })
            {
                DataTable setting = Query(access, "SELECT SyncUpload FROM PB_StorePOSSetting WHERE Store_CODE = @Store AND POS_CODE = '01'", Store);
                // Both databases store the same SyncUpload as the in-memory value, within one
                // millisecond.
                Assert.Equal(VarDemon.Instance.SyncUpload, ConvertUtil.Instance.ToDateTime(setting.Rows[0]["SyncUpload"]), TimeSpan.FromMilliseconds(1));
            }

            // The cashier-out sent again (changed on the till) replaces the BackOffice's row.
            Exec(VarDataLayer.AccessPOS, "UPDATE PB_WorkChange SET SalesAmount = 20, UPLOAD_FLAG = '0' WHERE Store_CODE = @Store", Store);
            // Resetting the flag to '0' makes the second run send the changed cashier-out again.
            new DemonProcess().ApplyUpload();
            DataTable cashierOut = Query(VarDataLayer.AccessBackoffice, "SELECT HDATE, INO, SalesAmount FROM PB_WorkChange WHERE Store_CODE = @Store", Store);
            // A single row with the new amount proves the resend replaced the row rather than
            // adding one. Each row is joined as day|number|amount, ending "|1|20.00".
            Assert.Equal(new[] { "20261213|1|20.00" }, cashierOut.Rows.Cast<DataRow>().Select(r => r["HDATE"] + "|" + r["INO"] + "|" + r["SalesAmount"]));
        }

        [Fact]
        public void ApplyMaster_BringsTheRowsChangedSinceSyncMaster_OfTheTillsStore_ItsPromotionsWhole_AndMovesSyncMaster()
        {
            Connect(Info("retail"), "DMM");
            // One item is registered now and one long ago. POS units exist for this store and for
            // DMX. A login exists only at the BackOffice, and the promotion is different on each
            // side.
            Exec(VarDataLayer.AccessPOS,
                "DELETE FROM retail_pos.PB_Item WHERE Item_CODE LIKE 'T15-%';" +
                "DELETE FROM retail_pos.PB_POSUnit WHERE Store_CODE IN (@Store, 'DMX');" +
                "REPLACE INTO retail.PB_Item (Item_CODE, ItemName, Reg_Date) VALUES ('T15-NEW', 'New & <fresh>', NOW(3)), ('T15-OLD', 'Old', '2020-01-01');" +
                "REPLACE INTO retail.PB_POSUnit (Store_CODE, POS_CODE, Name) VALUES (@Store, '01', 'Till 1'), ('DMX', '01', 'Other store');" +
                "REPLACE INTO retail.PB_EmployeeLogin (Employee_CODE, LoginID, LoginPassword, IrisData) VALUES ('DMM-E1', 'dmm', 'pw2', x'0A0B');" +
                "DELETE FROM retail.PB_Promotion WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_Promotion WHERE Store_CODE = @Store;" +
                "INSERT INTO retail.PB_Promotion (PromotionCode, Store_CODE, Item_CODE, PromotionName, StartDate, EndDate) VALUES ('T15-PR', @Store, 'T15-NEW', 'Changed', '2026-01-01', '2026-12-31');" +
                "INSERT INTO retail_pos.PB_Promotion (PromotionCode, Store_CODE, Item_CODE, PromotionName, StartDate, EndDate) VALUES ('T15-PR', @Store, 'T15-OLD', 'Old copy', '2025-01-01', '2025-12-31')", "DMM");
            // SyncMaster falls between the two items' dates, so only the newer item counts as
            // changed.
            VarDemon.Instance.SyncMaster = new DateTime(2021, 1, 1);
            DateTime before = DateTime.Now.AddSeconds(-1);

            new DemonProcess().ApplyMaster();

            DataTable items = Query(VarDataLayer.AccessPOS, "SELECT Item_CODE, ItemName FROM PB_Item WHERE Item_CODE LIKE 'T15-%'", "DMM");
            Assert.Equal(new[] { "T15-NEW" }, Column(items, "Item_CODE"));
            Assert.Equal("New & <fresh>", items.Rows[0]["ItemName"]);
            // Only the unit of the till's own store comes across, not DMX's.
            Assert.Equal(new[] { "DMM" }, Column(Query(VarDataLayer.AccessPOS, "SELECT Store_CODE FROM PB_POSUnit WHERE Store_CODE IN (@Store, 'DMX')", "DMM"), "Store_CODE"));
            DataTable login = Query(VarDataLayer.AccessPOS, "SELECT IrisData, UPLOAD_FLAG FROM PB_EmployeeLogin WHERE Employee_CODE = 'DMM-E1'", "DMM");
            Assert.Equal(new byte[] { 0x0A, 0x0B }, (byte[])login.Rows[0]["IrisData"]);
            // The login arrives already flagged as uploaded.
            Assert.Equal("1", login.Rows[0]["UPLOAD_FLAG"]);
            // The promotion changed at the BackOffice replaces the till's old copy, row for row.
            DataTable promotion = Query(VarDataLayer.AccessPOS, "SELECT Item_CODE, PromotionName FROM PB_Promotion WHERE Store_CODE = @Store", "DMM");
            Assert.Equal(new[] { "T15-NEW|Changed" }, promotion.Rows.Cast<DataRow>().Select(r => r["Item_CODE"] + "|" + r["PromotionName"]));

            // The run moved SyncMaster to at least the start of the test and wrote it to the
            // till's settings.
            Assert.True(VarDemon.Instance.SyncMaster >= before);
            DataTable setting = Query(VarDataLayer.AccessPOS, "SELECT SyncMaster FROM PB_StorePOSSetting WHERE Store_CODE = @Store AND POS_CODE = '01'", "DMM");
            Assert.Equal(VarDemon.Instance.SyncMaster, ConvertUtil.Instance.ToDateTime(setting.Rows[0]["SyncMaster"]), TimeSpan.FromMilliseconds(1));
        }

        [Fact]
        public void ApplyLastUpload_BringsTheTillsLastBusinessDayBack_FlaggedUploaded()
        {
            Connect(Info("retail"), "DML");
            // The BackOffice holds bills for three days on till 01, two of them on the latest day,
            // and one bill for till 02 on a later day. It also holds cashier-outs on two days; the
            // till is emptied.
            Exec(VarDataLayer.AccessPOS,
                "DELETE FROM retail.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail.PB_WorkChange WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_WorkChange WHERE Store_CODE = @Store;" +
                "INSERT INTO retail.PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Total) VALUES" +
                " (@Store, '01', '20261211', 'S', '5', '1.00'), (@Store, '01', '20261212', 'S', '6', '2.00'), (@Store, '01', '20261212', 'S', '7', '3.00'), (@Store, '02', '20261213', 'S', '8', '4.00');" +
                "INSERT INTO retail.PB_WorkChange (Store_CODE, POS_CODE, HDATE, INO, ProcessType) VALUES (@Store, '01', '20261211', '1', '1'), (@Store, '01', '20261212', '1', '1')", "DML");
            DateTime before = DateTime.Now.AddSeconds(-1);

            new DemonProcess().ApplyLastUpload();

            DataTable bills = Query(VarDataLayer.AccessPOS, "SELECT HNO, UPLOAD_FLAG FROM PB_POSH WHERE Store_CODE = @Store ORDER BY HNO", "DML");
            // Only bills 6 and 7, till 01's latest day, come back; the later bill belongs to till
            // 02, not LoginPOS's till.
            Assert.Equal(new[] { "6", "7" }, Column(bills, "HNO"));
            Assert.Equal(new[] { "1", "1" }, Column(bills, "UPLOAD_FLAG"));
            // Only the cashier-out of that same day comes back.
            Assert.Equal(new[] { "20261212" }, Column(Query(VarDataLayer.AccessPOS, "SELECT HDATE FROM PB_WorkChange WHERE Store_CODE = @Store", "DML"), "HDATE"));
            Assert.True(VarDemon.Instance.SyncUpload >= before);
        }

        [Fact]
        public void ApplyPendingUpload_SendsTheHeldBackDays_AndLeavesSyncUploadWhereItWas()
        {
            Connect(Info("retail"), "DMP");
            // The till's SyncUpload setting is later than the day of an unflagged bill, so that
            // bill belongs to a day already behind the last upload.
            Exec(VarDataLayer.AccessPOS,
                "DELETE FROM retail.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_POSH WHERE Store_CODE = @Store;" +
                "REPLACE INTO retail_pos.PB_StorePOSSetting (Store_CODE, POS_CODE, SyncUpload) VALUES (@Store, '01', '2026-12-10 12:00:00');" +
                "INSERT INTO retail_pos.PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Total, UPLOAD_FLAG) VALUES (@Store, '01', '20261201', 'S', '3', '9.00', '0')", "DMP");
            // Keeps the in-memory value equal to the stored setting, so the final check can tell
            // whether the job moved it.
            VarDemon.Instance.SyncUpload = new DateTime(2026, 12, 10, 12, 0, 0);

            new DemonProcess().ApplyPendingUpload();

            // The held-back bill reaches the BackOffice and is flagged on the till.
            Assert.Equal(new[] { "3" }, Column(Query(VarDataLayer.AccessBackoffice, "SELECT HNO FROM PB_POSH WHERE Store_CODE = @Store", "DMP"), "HNO"));
            Assert.Equal(new[] { "1" }, Column(Query(VarDataLayer.AccessPOS, "SELECT UPLOAD_FLAG FROM PB_POSH WHERE Store_CODE = @Store", "DMP"), "UPLOAD_FLAG"));
            Assert.Equal(new DateTime(2026, 12, 10, 12, 0, 0), VarDemon.Instance.SyncUpload);
        }

        [Fact]
        public void FirstSetting_EmptiesTheTill_FillsItWithEveryMasterRowAndTheLastBusinessDay_ThenCloses()
        {
            Connect(Info("retail"), "DMF");
            // T15-GONE exists only on the till; T15-FS exists only at the BackOffice, with an old
            // registration date. The BackOffice holds one bill for the store.
            Exec(VarDataLayer.AccessPOS,
                "REPLACE INTO retail_pos.PB_Item (Item_CODE, ItemName) VALUES ('T15-GONE', 'Gone from the BackOffice');" +
                "REPLACE INTO retail.PB_Item (Item_CODE, ItemName, Reg_Date) VALUES ('T15-FS', 'First setting', '2020-01-01');" +
                "DELETE FROM retail.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_POSH WHERE Store_CODE = @Store;" +
                "INSERT INTO retail.PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Total) VALUES (@Store, '01', '20261213', 'S', '1', '5.00')", "DMF");
            // With SyncMaster set to now, a changed-since sync would skip T15-FS; its arrival
            // shows that first setting copies every master row.
            VarDemon.Instance.SyncMaster = DateTime.Now;

            DialogResult result = DialogResult.None;
            // The form runs on its own STA thread because WinForms dialogs need a single-threaded
            // apartment. A background thread cannot keep the test process alive if the dialog
            // never closes.
            var thread = new Thread(() =>
            {
                using (var form = new frmFirstSetting())
                    result = form.ShowDialog();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();

            // The dialog must close by itself with OK within 60 seconds; no input is given.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the first setting did not end");
            Assert.Equal(DialogResult.OK, result);
            // The till-only item is gone and the BackOffice item is present.
            Assert.Equal(new[] { "T15-FS" }, Column(Query(VarDataLayer.AccessPOS, "SELECT Item_CODE FROM PB_Item WHERE Item_CODE IN ('T15-FS', 'T15-GONE')", "DMF"), "Item_CODE"));
            // The last business day's bill comes back flagged as uploaded.
            Assert.Equal(new[] { "1|1" }, Query(VarDataLayer.AccessPOS, "SELECT HNO, UPLOAD_FLAG FROM PB_POSH WHERE Store_CODE = @Store", "DMF").Rows.Cast<DataRow>().Select(r => r["HNO"] + "|" + r["UPLOAD_FLAG"]));
        }

        [Fact]
        public void ApplyUpload_BackofficeUnreachable_LeavesTheBillsUnflagged_AndSyncUploadWhereItWas()
        {
            var closed = Info("retail");
            // Points the BackOffice at loopback port 1, where no connection is expected to
            // succeed.
            closed.Server = "127.0.0.1,1";
            // SetUp still seeds the till, since only the BackOffice connection is broken.
            SetUp(closed);
            DateTime syncUpload = VarDemon.Instance.SyncUpload;

            // Any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => new DemonProcess().ApplyUpload());

            DataTable till = Query(VarDataLayer.AccessPOS, "SELECT UPLOAD_FLAG FROM PB_POSH WHERE Store_CODE = @Store ORDER BY HNO", Store);
            // Rows ordered by HNO "1", "2", "9" keep their flags: the two new bills stay '0' and
            // the older bill stays '1'.
            Assert.Equal(new[] { "0", "0", "1" }, till.Rows.Cast<DataRow>().Select(r => r["UPLOAD_FLAG"].ToString()));
            // A failed upload must not move SyncUpload.
            Assert.Equal(syncUpload, VarDemon.Instance.SyncUpload);
        }
    }
}
