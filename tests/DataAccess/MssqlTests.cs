/*
 * Runs Mssql against the local test database. Each test gets a fresh instance from Connect, calls
 * stored procedures or plain SQL, and checks the returned DataSets, output parameters and counts.
 * The tests rely on rows already seeded in PB_TestItem and PB_TestLog. Only the transaction test
 * adds rows, keyed by new GUIDs so that reruns don't collide.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Util;
using Xunit;

namespace Retail.Tests.DataAccess
{
    /// <summary>
    /// Mssql against the local MariaDB (database/start.sh, schema database/05_dataaccess_test.sql),
    /// through the provider the test assembly's config names (App.config: MssqlProvider).
    /// </summary>
    public class MssqlTests
    {
        private static Mssql Connect()
        {
            // As 008's Global.asax fills it: user and password kept encrypted.
            return new Mssql
            {
                DatabaseInfo = new DatabaseInfo
                {
                    Server = "127.0.0.1",
                    Database = "retail_test",
                    User = EncryptUtil.Instance.EncryptString("retail"),
                    Password = EncryptUtil.Instance.EncryptString("retail"),
                    ConnectMode = DatabaseInfo.Mode.Sql,
                }
            };
        }

        [Fact]
        public void GetProc_InputAndOutputParameters_TwoResultSets_PassedAsTheWebServiceDoes()
        {
            var cp = new CommandParameter("sp_PB_TestItem_Select");
            cp.AddParameter("@MinPrice", "2");
            cp.AddParameter("@Note", "x");
            // Output parameters are declared with an explicit SqlDbType and a placeholder value of
            // 0, which the value GetProc writes back replaces.
            cp.AddParameter("@ItemCount", 0, ParameterDirection.Output, SqlDbType.Int);
            cp.AddParameter("@Total", 0, ParameterDirection.Output, SqlDbType.Decimal);
            // InputOutput sends 5 in, and the assertion below expects 6 back, which shows the
            // value travels both ways.
            cp.AddParameter("@Counter", 5, ParameterDirection.InputOutput, SqlDbType.Int);

            // 008's GetProc: the parameter arrives compressed, goes back compressed with the DataSet.
            var sent = (CommandParameter)ObjectUtil.Instance.DeCompressObject(ObjectUtil.Instance.CompressObject(cp));
            // GetProc takes the parameter by ref, so the output values land in sent. That object
            // then goes through compression again, as the returned DataSet does.
            DataSet served = Connect().GetProc(ref sent);
            var back = (CommandParameter)ObjectUtil.Instance.DeCompressObject(ObjectUtil.Instance.CompressObject(sent));
            var ds = (DataSet)ObjectUtil.Instance.DeCompressObject(ObjectUtil.Instance.CompressObject(served));

            // The procedure's two result sets arrive as two tables in order: the item rows first,
            // the note row second.
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal(new[] { "I003", "I004" }, new[] { ds.Tables[0].Rows[0]["Item_CODE"], ds.Tables[0].Rows[1]["Item_CODE"] });
            Assert.Equal("x-ok", ds.Tables[1].Rows[0]["Note"]);
            // Output values come back as objects, so ConvertUtil turns them into numbers before
            // comparing. The count of 2 matches the two item rows read above.
            Assert.Equal(2, ConvertUtil.Instance.ToInt32(back["@ItemCount"]));
            Assert.Equal(7.30m, ConvertUtil.Instance.ToDecimal(back["@Total"]));
            Assert.Equal(6, ConvertUtil.Instance.ToInt32(back["@Counter"]));
        }

        [Fact]
        public void ExecProc_List_RunsInOneTransaction()
        {
            var mssql = Connect();
            // Format N gives 32 hex digits without hyphens, so each batch key can be quoted
            // straight into the count queries below.
            string ok = Guid.NewGuid().ToString("N"), failed = Guid.NewGuid().ToString("N");
            var list = new List<CommandParameter> { Log(ok, "a"), Log(ok, "b") };
            mssql.ExecProc(ref list);

            var bad = new List<CommandParameter> { Log(failed, "a"), new CommandParameter("sp_PB_TestLog_Missing") };
            // The second procedure name does not exist, so the call throws. The zero count below
            // shows that the first insert in the same list was undone with it.
            Assert.ThrowsAny<Exception>(() => mssql.ExecProc(ref bad));

            // SelectOneValue returns text, hence the comparison with the strings "2" and "0".
            Assert.Equal("2", mssql.SelectOneValue("SELECT COUNT(*) FROM PB_TestLog WHERE Batch = '" + ok + "'"));
            Assert.Equal("0", mssql.SelectOneValue("SELECT COUNT(*) FROM PB_TestLog WHERE Batch = '" + failed + "'"));
        }

        private static CommandParameter Log(string batch, string message)
        {
            var cp = new CommandParameter("sp_PB_TestLog_Insert");
            cp.AddParameter("@Batch", batch);
            cp.AddParameter("@Message", message);
            return cp;
        }

        [Fact]
        public void GivenSql_TopBracketsAndTSqlFunctions_Run()
        {
            var mssql = Connect();
            // The forms of the parts' given SQL (017 frmFirstSetting, 005 BLReceivingRegister, 008 Global.asax).
            Assert.Equal("Cherry", mssql.SelectOneValue(
                "select top(1) ItemName from [PB_TestItem] where SalesPrice > 1 order by SalesPrice desc"));

            var cp = new CommandParameter("SELECT TOP 2 Item_CODE, ISNULL(RegDate, GETDATE()) AS RegDate FROM PB_TestItem WHERE RegDate <= GETDATE() ORDER BY Item_CODE");
            DataSet ds = mssql.GetSqlParam(ref cp);
            Assert.Equal(2, ds.Tables[0].Rows.Count);
            Assert.Equal("I002", ds.Tables[0].Rows[1]["Item_CODE"]);

            // 017 DemonProcess's batch: statements one a line, without ';'.
            var batch = new CommandParameter("UPDATE PB_TestItem SET\r\nSalesPrice = SalesPrice\r\nWHERE Item_CODE = @p0\r\nUPDATE PB_TestItem SET\r\nSalesPrice = SalesPrice\r\nWHERE Item_CODE = @p1\r\n");
            batch.AddParameter("@p0", "I001");
            batch.AddParameter("@p1", "I002");
            mssql.ExecCommand(ref batch);

            // 005's schema check before an update (LoginPOS DB version).
            mssql.ExecuteScalar("IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PB_TestItem' AND COLUMN_NAME = 'DBVersion') ALTER TABLE PB_TestItem ADD DBVersion NVARCHAR(50)");
            // ISNULL turns a missing version into an empty string, so the check passes whether or
            // not the column was just added.
            Assert.Equal("", mssql.SelectOneValue("SELECT TOP 1 ISNULL(DBVersion, '') FROM PB_TestItem"));
        }
    }
}
