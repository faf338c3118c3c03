/*
 * Points the BioStar settings rows in PB_BASD at a local BioStarServer and turns both syncs on.
 * The fixture is shared by the test class, and its connection, server and Exec helper are all used
 * by the tests. Each test inserts a member through NewMember and queues work with SQL or a stored
 * procedure. It then runs the user sync or access sync business call and checks both the user the
 * server holds and the flags written back to the queue row. Dispose writes fixed settings back and
 * stops the server.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Tests.MRA;
using Xunit;

namespace Retail.Tests.BioStar
{
    /// <summary>
    /// The BioStar server settings (base codes A0219-A0221) pointed at a BioStar stand-in with both syncs on, as the
    /// BackOffice sets them; put back as shipped afterwards.
    /// </summary>
    public class BioStarSyncFixture : IDisposable
    {
        public global::BioStarServer.BioStarServer Server { get; }
        public IAccessLayer Db { get; }

        public BioStarSyncFixture()
        {
            // This access layer is also set as VarDataLayer.AccessBackoffice, which the tests hand
            // to the business classes.
            Db = MRAServiceProviderTests.Database();
            VarDataLayer.AccessBackoffice = Db;
            // Store 1000 matches the store NewMember gives its members.
            LoginEmployee.Instance.Store_CODE = "1000";
            Server = new global::BioStarServer.BioStarServer(BioStarServiceTests.FreePort(), "admin", "secret");
            // Only group "1" exists on the server. The access test asks for groups 1 and 7, so 7
            // must be reported as missing.
            Server.AddAccessGroup("1", "Gym");
            Server.Start();
            // A first login with time to spare, so the jobs' own 3-second logins meet a warmed-up stand-in.
            new VelveTro.BioStar.API.BioStarService("admin", "secret", Server.BaseAddress).LoginAsync(30).Wait();
            // The server's address and login go into Field1 to Field3 of the A0219 settings row.
            Exec("UPDATE PB_BASD SET Field1 = @Url, Field2 = 'admin', Field3 = 'secret' WHERE BAS_CODE = 'A0219'", ("@Url", Server.BaseAddress));
            // Field1 set to '1' in A0220 and A0221 is what turns both syncs on.
            Exec("UPDATE PB_BASD SET Field1 = '1' WHERE BAS_CODE IN ('A0220', 'A0221')");
        }

        public void Dispose()
        {
            // Writes fixed values back, not whatever these rows held before the fixture ran.
            Exec("UPDATE PB_BASD SET Field1 = 'http://127.0.0.1:5070/', Field2 = 'admin', Field3 = 'admin' WHERE BAS_CODE = 'A0219'");
            Exec("UPDATE PB_BASD SET Field1 = '0' WHERE BAS_CODE IN ('A0220', 'A0221')");
            Server.Dispose();
        }

        /// <summary>
        /// Runs parameterised SQL and returns the first result table, or null when there is none,
        /// as after an UPDATE or DELETE.
        /// </summary>
        public DataTable Exec(string sql, params (string Name, object Value)[] values)
        {
            var cp = new CommandParameter(sql);
            foreach (var v in values) cp.AddParameter(v.Name, v.Value);
            DataSet ds = Db.GetSqlParam(ref cp);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>A member of store 1000 with one fingerprint, and nothing logged for it yet.</summary>
        public void NewMember(string code, string name, string template)
        {
            // Removes the queue, access and fingerprint rows before the member row they refer to,
            // so each test starts from a member with no history.
            Exec("DELETE FROM PB_BioStarAccess WHERE Customer_Code = @C", ("@C", code));
            Exec("DELETE FROM PB_BioStarUserSync WHERE Customer_Code = @C", ("@C", code));
            Exec("DELETE FROM PB_FingerPrint WHERE Member_CODE = @C", ("@C", code));
            Exec("DELETE FROM PB_Member WHERE Member_CODE = @C", ("@C", code));
            Exec("INSERT INTO PB_Member (Member_CODE, Store_CODE, Name, Phone) VALUES (@C, '1000', @N, '555-0101')", ("@C", code), ("@N", name));
            // The same template text goes into both template columns; the sync test expects it
            // back as the user's template0.
            Exec("INSERT INTO PB_FingerPrint (Member_CODE, Template_Type, Quality0, template0, template1) VALUES (@C, '0', '80', @T, @T)", ("@C", code), ("@T", template));
        }
    }

    /// <summary>DorriZo's two BioStar jobs, through the business-layer calls its handlers make.</summary>
    [Collection("Stand-in servers")] // one stand-in test at a time: the client's 3-second login wait holds on a busy machine
    public class BioStarSyncJobTests : IClassFixture<BioStarSyncFixture>
    {
        private readonly BioStarSyncFixture f;
        public BioStarSyncJobTests(BioStarSyncFixture fixture) { f = fixture; }

        [Fact]
        public async Task UserSync_SendsAQueuedCustomerWithItsFingerprint_AndClosesTheRow()
        {
            f.NewMember("BSU001", "Ann Lee", "FP-ANN");
            // A queued user-sync row with no finish flags yet; the sync below must pick it up.
            f.Exec("INSERT INTO PB_BioStarUserSync (Customer_Code, GenerationType) VALUES ('BSU001', '0')");

            await new BLBioStarUserSync(VarDataLayer.AccessBackoffice).SyncBioStarUserSync();

            JObject user = f.Server.GetUser("BSU001");
            Assert.Equal("Ann Lee", (string)user["name"]);
            Assert.Equal("FP-ANN", (string)user["fingerprint_templates"][0]["template0"]);
            DataRow row = f.Exec("SELECT OperationFinished, OperationSuccess FROM PB_BioStarUserSync WHERE Customer_Code = 'BSU001'").Rows[0];
            // Both flags are joined with "|" for a single comparison, for example "1|1" when the
            // row is finished and succeeded.
            Assert.Equal("1|1", row[0] + "|" + row[1]);
        }

        [Fact]
        public async Task AccessSync_CreatesTheUser_GrantsOnlyGroupsTheServerHas_AndMovesItsExpiryToTheRevoke()
        {
            f.NewMember("BSA001", "Bob Ray", "FP-BOB");
            // The grant is due an hour ago, so the sync acts on it now; the revoke is scheduled 30
            // days ahead. Both use the yyyy-MM-dd HH:mm:ss format.
            string due = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), revoke = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss");
            foreach (var (operation, when) in new[] { ("0", due), ("1", revoke) })
            {
                var cp = new CommandParameter("sp_PB_BioStarAccess_Insert");
                // Both rows belong to the same bill and ask for groups "1,7"; only the operation
                // type and the scheduled date differ.
                foreach (var p in new (string, object)[] { ("@Store_CODE", "1000"), ("@POS_CODE", "01"), ("@HDATE", "20261213"), ("@BillType", "10"), ("@HNO", "9001"), ("@SNO", 1),
                    ("@Item_Code", "SUB1"), ("@Customer_Code", "BSA001"), ("@BillNumber", "BSATEST9001"), ("@Pause_Code", null), ("@GenerationType", "0"),
                    ("@OperationType", operation), ("@TransactionType", "0"), ("@AccessGroupsIDs_SeparatedComa_ToBeEffacted", "1,7"), ("@OperationScheduledDate", when) })
                    cp.AddParameter(p.Item1, p.Item2);
                f.Db.ExecProc(ref cp);
            }

            await new BLBioStarAccess(VarDataLayer.AccessBackoffice).SyncBioStarAccess();

            JObject user = f.Server.GetUser("BSA001");
            // Only group 1 is granted, because the server has no group 7.
            Assert.Equal(new[] { "1" }, user["access_groups"].Select(g => (string)g["id"]));
            // Compares only the first ten characters, the yyyy-MM-dd part, so the time of day does
            // not matter.
            Assert.StartsWith(revoke.Substring(0, 10), (string)user["expiry_datetime"]);
            DataRow grant = f.Exec("SELECT OperationSuccess, Effacted_AccessGroupsIDs_SeparatedComa, OtherNotes FROM PB_BioStarAccess WHERE Customer_Code = 'BSA001' AND OperationType = '0'").Rows[0];
            // The row records success and lists only group 1 as applied.
            Assert.Equal("1|1", grant[0] + "|" + grant[1]);
            // The notes must name group 7, matched as the text is stored.
            Assert.Contains("dose not exist: 7", grant[2].ToString());
        }
    }
}
