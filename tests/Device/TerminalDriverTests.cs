/*
 * Checks how each card terminal driver handles the cancel of a card payment when no terminal is
 * attached. The test points the back office layer at the local database, switches the login to a
 * test store, and seeds a terminal row, the original bill and its card payment. It then calls each
 * driver's CreditCard with a negative bill linked to the original. A finally block deletes the
 * seeded rows and restores the saved store and till codes, since LoginPOS is shared by all tests.
 */
using System;
using System.IO;
using System.Reflection;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.Device
{
    /// <summary>
    /// The till's card terminal drivers with a card terminal set up (PB_POSDevice V00) and none attached: a cancel
    /// looks up the original approval (sp_PB_POSAC_Get) and each driver ends where it reaches its terminal.
    /// </summary>
    public class TerminalDriverTests
    {
        /// <summary>
        /// Reads a field of any visibility by name. A misspelt name makes GetField return null, and
        /// the call then throws NullReferenceException.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void CancellingACardPayment_LooksUpTheApproval_AndEndsAtTheMissingTerminal()
        {
            // Saved first so the finally block can put the shared login back.
            string store = LoginPOS.Instance.StoreCode, pos = LoginPOS.Instance.POSCode;
            VarDataLayer.BackofficeDatabaseInfo = new DatabaseInfo { Server = "127.0.0.1", Database = "retail", User = EncryptUtil.Instance.EncryptString("retail"), Password = EncryptUtil.Instance.EncryptString("retail"), ConnectMode = DatabaseInfo.Mode.Sql };
            VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
            LoginPOS.Instance.StoreCode = "T11";
            LoginPOS.Instance.POSCode = "01";
            // The same deletes run before seeding and again in finally, so leftovers from a failed
            // run don't break the inserts.
            const string clear = "DELETE FROM PB_POSDevice WHERE Store_CODE = 'T11'; DELETE FROM PB_POSH WHERE Store_CODE = 'T11'; DELETE FROM PB_POSAC WHERE Store_CODE = 'T11';";
            Retail.Tests.BackOffice.BLBaseCodeTests.Sql(VarDataLayer.AccessBackoffice, clear +
                 "INSERT INTO PB_POSDevice (Store_CODE, POS_CODE, SettingType, ModelCode, Port, PortProperty) VALUES" +
                 " ('T11', '01', 'V00', 'VN100', 'COM7', '<PortProperty><BaudRate>9600</BaudRate></PortProperty>')," +
                 " ('T11', '01', 'B00', 'PR100', 'COM8', '<PortProperty><BaudRate>9600</BaudRate></PortProperty>');" +
                 "INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, Total) VALUES ('T11', '01', '20261213', '10', '1', 'T11-0001', '25');" +
                 "INSERT INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, PaymentType, PayAmount, Appno) VALUES ('T11', '01', '20261213', '10', '1', '1', 'PF102', '25', 'A123');");
            try
            {
                // The cancel of bill T11-0001.
                var posh = new POSH { Store_CODE = "T11", POS_CODE = "01", HDATE = "20261213", BillType = "10", HNO = "2", BillNumber = "T11-0002", LINK_ID = "T11-0001", SaleDate = "2026-12-13", Total = "-25", Amount = "-25", Tax = "0" };

                var dauo = new DAUO_Cat();
                dauo.CreditCard(posh, 1, "0");
                // A123 is the approval number seeded in PB_POSAC, so the driver found the original
                // payment. ReturnPOSAC stays null because no terminal answered.
                Assert.Equal("A123", Field(dauo, "AuthNo"));
                Assert.Null(dauo.ReturnPOSAC);

                var jtnetDaemon = new JTNet_JTPayPosSEQDaemon();
                jtnetDaemon.CreditCard(posh, 1, "0");
                Assert.Equal("A123", Field(jtnetDaemon, "Appno"));
                Assert.Null(jtnetDaemon.ReturnPOSAC);

                var koven = new KOVEN_Cat();
                // KOVEN_Cat is called with 7 rather than 1, and its message names the native
                // library it could not load.
                koven.CreditCard(posh, 7, "0");
                Assert.Contains("KovanSocketCat.dll", koven.Message);

                var kocesIC = new KOCES_ICPOS();
                kocesIC.CreditCard(posh, 1, "0");
                Assert.Contains("KocesICLib.dll", (string)Field(kocesIC, "message"));

                var kcp = new KCP_Cat();
                kcp.CreditCard(posh, 1, "0");
                Assert.Null(kcp.ReturnPOSAC);

                var jtnet = new JTNet_Cat();
                jtnet.CreditCard(posh, 1, "0");
                Assert.Null(jtnet.ReturnPOSAC);

                // These two drivers throw instead of reporting: a DllNotFoundException whose
                // message names the missing native library.
                Assert.Contains("KiccPos.dll", Assert.Throws<DllNotFoundException>(() => new KICC_Cat().CreditCard(posh, 1, "0")).Message);
                Assert.Contains("Term.dll", Assert.Throws<DllNotFoundException>(() => new KOCES_Cat().CreditCard(posh, 1, "0")).Message);

                // BLCatTerminal reads its terminal row when made, and probes the terminal's port when opened.
                var cat = new BLCatTerminal(new POSDevice { SettingType = "V00" });
                // The seeded V00 row names COM7. With nothing there, Open throws IOException and
                // State stays false.
                Assert.Throws<IOException>(() => cat.Open());
                Assert.False(cat.State);
            }
            finally
            {
                Retail.Tests.BackOffice.BLBaseCodeTests.Sql(VarDataLayer.AccessBackoffice, clear);
                LoginPOS.Instance.StoreCode = store;
                LoginPOS.Instance.POSCode = pos;
            }
        }
    }
}
