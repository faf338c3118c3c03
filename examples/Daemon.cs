// 017 (Retail.Daemon): a till of store EXA beside the BackOffice on the local MariaDB (database/start.sh): the
// master data it receives, then a bill of its own sent up, as the till program runs the daemon.
using System;
using System.Collections.Generic;
using Retail.Daemon;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Examples
{
    public static class DaemonExample
    {
        private static Mssql Layer(string database)
        {
            var info = new DatabaseInfo { Server = "127.0.0.1", Database = database, ConnectMode = DatabaseInfo.Mode.Sql,
                User = EncryptUtil.Instance.EncryptString("retail"), Password = EncryptUtil.Instance.EncryptString("retail") };
            return new Mssql { DatabaseInfo = info, Factory = SqlServer.SqlServerFactory.Instance };
        }

        private static string Count(IAccessLayer access, string sql)
        {
            var cp = new CommandParameter(sql);
            cp.AddParameter("@Store", "EXA");
            return access.GetSqlParam(ref cp).Tables[0].Rows[0][0].ToString();
        }

        public static void Run()
        {
            // The two access layers, their DatabaseInfo and the store and till codes are all set
            // before DemonProcess is made and run.
            VarDataLayer.AccessBackoffice = Layer("retail");
            VarDataLayer.AccessPOS = Layer("retail_pos");
            VarDataLayer.BackofficeDatabaseInfo = VarDataLayer.AccessBackoffice.DatabaseInfo;
            VarDataLayer.POSDatabaseInfo = VarDataLayer.AccessPOS.DatabaseInfo;
            LoginPOS.Instance.StoreCode = "EXA";
            LoginPOS.Instance.POSCode = "01";
            // Registers the key columns of pb_posh for the sync; the bill inserted below fills
            // each of them.
            LoginSystem.Instance.SyncTablesPrimaryKey["pb_posh"] = new List<string> { "Store_CODE", "POS_CODE", "HDATE", "BillType", "HNO" };
            var daemon = new DemonProcess();

            // Master data is applied first, so the till holds the BackOffice's items and base
            // codes before the counts read them.
            daemon.ApplyMaster();
            Console.WriteLine("master: the till holds " + Count(VarDataLayer.AccessPOS, "SELECT COUNT(*) FROM PB_Item") + " items and "
                + Count(VarDataLayer.AccessPOS, "SELECT COUNT(*) FROM PB_BASD") + " base codes, synced up to " + VarDemon.Instance.SyncMaster.ToString("yyyy-MM-dd HH:mm:ss"));

            var bill = new CommandParameter("INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, Total) VALUES (@Store, '01', @Day, 'S', @No, '12.50')");
            bill.AddParameter("@Store", "EXA");
            bill.AddParameter("@Day", DateTime.Now.ToString("yyyyMMdd"));
            // The bill number is the time of day, so each run inserts a new key: a run at
            // 14:03:07.125 gives HNO 140307125.
            bill.AddParameter("@No", DateTime.Now.ToString("HHmmssfff"));
            VarDataLayer.AccessPOS.ExecSqlParam(ref bill);
            daemon.ApplyUpload();
            // Till bills with UPLOAD_FLAG '0' are the ones still to send, so after the upload this
            // count shows what ApplyUpload left behind.
            Console.WriteLine("upload: the BackOffice holds " + Count(VarDataLayer.AccessBackoffice, "SELECT COUNT(*) FROM PB_POSH WHERE Store_CODE = @Store")
                + " bills of store EXA, the till " + Count(VarDataLayer.AccessPOS, "SELECT COUNT(*) FROM PB_POSH WHERE Store_CODE = @Store AND UPLOAD_FLAG = '0'")
                + " still to send; uploaded up to " + VarDemon.Instance.SyncUpload.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
