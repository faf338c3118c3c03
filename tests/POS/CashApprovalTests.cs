/*
 * Checks BLCashApproval against the till's VAN terminal. With no terminal in LoginDevice, the
 * approval fails with an error message; with a terminal, it sends the expected request and copies
 * the approval into the POSAC. The test swaps the global store, till and terminal, and puts them
 * back in finally.
 */
using System.Collections;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Device;
using Retail.Object;
using Xunit;
using static Retail.Tests.BackOffice.BLReceivingRegisterTests;

namespace Retail.Tests.POS
{
    /// <summary>A cash receipt approved through the till's terminal (BLCashApproval), its devices read from the database.</summary>
    public class CashApprovalTests
    {
        /// <summary>The terminal: approves what it is sent under the number 12345678 and keeps the request.</summary>
        private sealed class Terminal : VANBase
        {
            /// <summary>
            /// The parameters of the last Approval call, kept to check the request BLCashApproval
            /// builds.
            /// </summary>
            public string[] Request;

            /// <summary>
            /// The model name matches the ModelName of the V00 device row the test seeds.
            /// </summary>
            public Terminal() : base(new POSDevice { ModelName = "T14" })
            {
            }

            public override bool State { get; protected set; }
            /// <summary>
            /// These members just satisfy the base class; the test checks only what Approval
            /// receives and returns.
            /// </summary>
            public override POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount) { return null; }
            public override bool Cancel(POSAC posac) { return true; }

            public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
            {
                Request = approvalparams;
                return new Hashtable { ["Res_Code"] = "0000", ["rApp_Num"] = "12345678" };
            }
        }

        [Fact]
        public void ACashReceiptIsApprovedByTheTerminalAndRefusedWithoutOne()
        {
            IAccessLayer db = Database();
            // Device rows for store 9014, till C1, which the test switches LoginPOS to below.
            Sql(db, "REPLACE INTO PB_POSDevice (Store_CODE, POS_CODE, SettingType, ModelCode, ModelName) VALUES ('9014', 'C1', 'X00', 'PD102', 'Sign pad'), ('9014', 'C1', 'V00', 'T14', 'T14')");
            string store = LoginPOS.Instance.StoreCode, pos = LoginPOS.Instance.POSCode;
            VANBase van = LoginDevice.Instance.VANBase;
            LoginPOS.Instance.StoreCode = "9014";
            LoginPOS.Instance.POSCode = "C1";
            try
            {
                LoginDevice.Instance.VANBase = null;
                var refused = new BLCashApproval();
                // With VANBase null, the call is expected to return false and set a non-empty
                // ErrorMSG.
                Assert.False(refused.Approval(new POSAC(), "4", "01012345678", "1", "1,500", new POSH()));
                Assert.NotEqual("", refused.ErrorMSG);

                var terminal = new Terminal();
                LoginDevice.Instance.VANBase = terminal;
                var posac = new POSAC();
                var approval = new BLCashApproval();
                Assert.True(approval.Approval(posac, "4", "01012345678", "1", "1,500", new POSH()));
                // The amount 1,500 is expected to reach the terminal as 1500, and the type 1 as
                // 01.
                Assert.Equal(new[] { "03", "4", "01012345678", "01", "1500", "0", "0" }, terminal.Request);
                // The approval number is the terminal's rApp_Num; the other fields are expected to
                // match the call's arguments.
                Assert.Equal(("12345678", "1500", "1", "01012345678"), (posac.Appno, posac.AppAmount, posac.AppType, posac.IDNo));
            }
            finally
            {
                // Restores the globals even when an assertion fails, so later tests see the
                // original till and terminal.
                LoginDevice.Instance.VANBase = van;
                LoginPOS.Instance.StoreCode = store;
                LoginPOS.Instance.POSCode = pos;
            }
        }
    }
}
