using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.Daemon;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.Daemon
{
    /// <summary>
    /// The daemon's upload job (DemonProcess.ApplyUpload) from the till database retail_pos to the
    /// BackOffice's retail, on the MariaDB of database/start.sh (60_daemon.sql; RETAIL_DB_PORT when
    /// not 3306). The first-setting restore (SP_RENAMEDB, KILL, MASTER..SysProcesses, RESTORE) is SQL
    /// Server's own and is not run here.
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
            cp.AddParameter("@Store", Store);
            return access.GetSqlParam(ref cp).Tables[0];
        }

        private const string Store = "DMN";

        /// <summary>The till and BackOffice as the POS sets them up; the till holds two new bills and one uploaded.</summary>
        private static void SetUp(DatabaseInfo backoffice)
        {
            VarDataLayer.BackofficeDatabaseInfo = backoffice;
            VarDataLayer.POSDatabaseInfo = Info("retail_pos");
            VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
            VarDataLayer.AccessPOS = VarDataLayer.CreatePOSLayer();
            LoginPOS.Instance.StoreCode = Store;
            LoginPOS.Instance.POSCode = "01";
            LoginSystem.Instance.SyncTablesPrimaryKey["pb_posh"] = new List<string> { "Store_CODE", "POS_CODE", "HDATE", "BillType", "HNO" };

            var setup = new CommandParameter(
                "DELETE FROM retail.PB_POSH WHERE Store_CODE = @Store;" +
                "DELETE FROM retail_pos.PB_POSH WHERE Store_CODE = @Store;" +
                "INSERT INTO retail_pos.PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Total, Reg_Employee, UPLOAD_FLAG) VALUES" +
                " (@Store, '01', '20261213', 'S', '1', '10.50', 'A&B <1>', '0'), (@Store, '01', '20261213', 'S', '2', '3.00', NULL, '0'), (@Store, '01', '20261212', 'S', '9', '7.00', NULL, '1')");
            setup.AddParameter("@Store", Store);
            VarDataLayer.AccessPOS.ExecSqlParam(ref setup);
        }

        [Fact]
        public void ApplyUpload_SendsTheTillsNewBills_FlagsThemUploaded_AndMovesSyncUpload()
        {
            SetUp(Info("retail"));
            DateTime before = DateTime.Now.AddSeconds(-1);

            new DemonProcess().ApplyUpload();

            DataTable bo = Query(VarDataLayer.AccessBackoffice, "SELECT HNO, Total, Reg_Employee FROM PB_POSH WHERE Store_CODE = @Store ORDER BY HNO", Store);
            Assert.Equal(new[] { "1", "2" }, bo.Rows.Cast<DataRow>().Select(r => r["HNO"].ToString()));
            Assert.Equal(new object[] { "10.50", "A&B <1>" }, new[] { bo.Rows[0]["Total"], bo.Rows[0]["Reg_Employee"] });
            Assert.Equal(DBNull.Value, bo.Rows[1]["Reg_Employee"]);

            DataTable till = Query(VarDataLayer.AccessPOS, "SELECT HNO, UPLOAD_FLAG FROM PB_POSH WHERE Store_CODE = @Store ORDER BY HNO", Store);
            Assert.All(till.Rows.Cast<DataRow>(), r => Assert.Equal("1", r["UPLOAD_FLAG"].ToString()));

            Assert.True(VarDemon.Instance.SyncUpload >= before);
            foreach (IAccessLayer access in new[] { VarDataLayer.AccessPOS, VarDataLayer.AccessBackoffice })
            {
                DataTable setting = Query(access, "SELECT SyncUpload FROM PB_StorePOSSetting WHERE Store_CODE = @Store AND POS_CODE = '01'", Store);
                Assert.Equal(VarDemon.Instance.SyncUpload, ConvertUtil.Instance.ToDateTime(setting.Rows[0]["SyncUpload"]), TimeSpan.FromMilliseconds(1));
            }
        }

        [Fact]
        public void ApplyUpload_BackofficeUnreachable_LeavesTheBillsUnflagged_AndSyncUploadWhereItWas()
        {
            var closed = Info("retail");
            closed.Server = "127.0.0.1,1";
            SetUp(closed);
            DateTime syncUpload = VarDemon.Instance.SyncUpload;

            Assert.ThrowsAny<Exception>(() => new DemonProcess().ApplyUpload());

            DataTable till = Query(VarDataLayer.AccessPOS, "SELECT UPLOAD_FLAG FROM PB_POSH WHERE Store_CODE = @Store ORDER BY HNO", Store);
            Assert.Equal(new[] { "0", "0", "1" }, till.Rows.Cast<DataRow>().Select(r => r["UPLOAD_FLAG"].ToString()));
            Assert.Equal(syncUpload, VarDemon.Instance.SyncUpload);
        }
    }
}
