/*
 * Runs the DorriZo service's e-invoicing job once against a local MRAServer, by calling its
 * private timer handler through reflection, then checks what the job saved and sent. The test
 * points the process-wide data layer at the test database. It seeds one store, one MRA-enabled
 * till and one pending bill with its line, payment, tax type and e-invoice row, and registers the
 * server's settings for the till through MRAServiceProviderTests.Provider. It then calls the
 * handler and polls the e-invoice row until its StatusChangedAt is set.
 */
using System;
using System.Data;
using System.Reflection;
using System.Threading;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Tests.BioStar;
using Xunit;

namespace Retail.Tests.MRA
{
    /// <summary>
    /// DorriZo's e-invoicing job (its timer's handler) on a bill of an MRA-enabled till, against the MRA stand-in:
    /// the bill converted, sent, and its status, IRN and QR code saved.
    /// </summary>
    [Collection("Stand-in servers")] // one stand-in test at a time: the client's 3-second login wait holds on a busy machine
    public class MRAInvoiceJobTests
    {
        /// <summary>
        /// Runs a parameterised statement and returns its first result table, or null when no data
        /// set or table comes back; the inserts and deletes ignore the result.
        /// </summary>
        private static DataTable Exec(IAccessLayer db, string sql, params (string Name, object Value)[] values)
        {
            var cp = new CommandParameter(sql);
            foreach (var v in values) cp.AddParameter(v.Name, v.Value);
            DataSet ds = db.GetSqlParam(ref cp);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        [Fact]
        public void TimerHandler_SendsTheUnsyncedBill_AndSavesItsIrnAndQr()
        {
            // Sets the process-wide access layer and base-info list to this database and loads
            // their values before the job runs, because the job is created later with no database
            // handed to it.
            IAccessLayer db = MRAServiceProviderTests.Database();
            VarDataLayer.AccessBackoffice = db;
            VarObject.g_BasInfo.m_BASHList = new DLBASH { AccessLayer = db }.GetData();
            LoginSystem.Instance.SetBASValue();

            // Store 9100 with one MRA till, M9, and one cash bill of one item, sold to a customer, waiting for the service.
            var key = new (string, object)[] { ("@S", "9100"), ("@P", "M9") };
            // Clears the till's rows in every bill table and the store row, so the poll below can
            // only find this run's e-invoice row.
            foreach (string table in new[] { "PB_POSH", "PB_POSD", "PB_POSAC", "PB_POSTAX", "PB_POSH_EINVOICE", "PB_POSUnit" })
                Exec(db, "DELETE FROM " + table + " WHERE Store_CODE = @S AND POS_CODE = @P", key);
            Exec(db, "DELETE FROM PB_Store WHERE Store_CODE = @S", key);
            Exec(db, "INSERT INTO PB_Store (Store_CODE, Name, CEOName, TaxID, Phone, Address1, MRA_BRN) VALUES (@S, 'Port Shop', 'A. Owner', 'T2001', '2301234', '1 Quay St', 'C0701')", key);
            Exec(db, "INSERT INTO PB_POSUnit (Store_CODE, POS_CODE, Name, MRA_Enabled) VALUES (@S, @P, 'MRA till', 1)", key);
            // The item and customer rows use ON DUPLICATE KEY UPDATE, so a rerun resets their
            // fields instead of failing on the existing key.
            Exec(db, "INSERT INTO PB_Item (Item_CODE, ItemName, IsService) VALUES ('MRA-APPLE', 'Apple', 0) ON DUPLICATE KEY UPDATE ItemName = 'Apple', IsService = 0");
            Exec(db, "INSERT INTO PB_Customer (Customer_CODE, Name, TaxID, Address) VALUES ('MRA-C9100', 'Harbour Traders', 'T9100', '2 Dock Rd') ON DUPLICATE KEY UPDATE Name = 'Harbour Traders', TaxID = 'T9100', Address = '2 Dock Rd'");
            // Opening of a values tuple with the five key columns shared by every bill table; each
            // insert appends the remaining values and the closing parenthesis.
            string bill = "(@S, @P, '20261213', '10', '0001'";
            // Amount 100 plus tax 15 gives the total 115, which the single line and the cash
            // payment repeat.
            Exec(db, "INSERT INTO PB_POSH (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, Customer_CODE, SaleDate, Reg_Employee, Amount, Tax, Total, DiscountAmount) VALUES "
                + bill + ", '9100M920261213100001', 'MRA-C9100', '2026-12-13 10:00:00', 'SERVICE', '100.00', '15.00', '115.00', '0')", key);
            Exec(db, "INSERT INTO PB_POSD (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, Item_CODE, Quantity, DefaultPrice, SalesFullPrice, Amount, Tax, DiscountAmount) VALUES "
                + bill + ", '1', 'MRA-APPLE', '1', '100.00', '115.00', '100.00', '15.00', '0')", key);
            Exec(db, "INSERT INTO PB_POSAC (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, PaymentType, PayAmount) VALUES " + bill + ", '1', 'PF100', '115.00')", key);
            Exec(db, "INSERT INTO PB_POSTAX (Store_CODE, POS_CODE, HDATE, BillType, HNO, SNO, MRATaxType) VALUES " + bill + ", '1', 'TC01')", key);
            // The pending e-invoice row: status 0 and no StatusChangedAt, the column the poll
            // waits to see set.
            Exec(db, "INSERT INTO PB_POSH_EINVOICE (Store_CODE, POS_CODE, HDATE, BillType, HNO, BillNumber, COUNTRY_CODE, POS_Counter, PreviousInvoiceData, Status) VALUES "
                + bill + ", '9100M920261213100001', 'MRA', '1', '0', '0')", key);

            // The server takes the same credentials that Provider saves for the till. The timer
            // goes into the service's private field; with an hour's interval and no auto-reset, it
            // cannot elapse during the wait of at most 30 seconds.
            using (var server = new global::MRAServer.MRAServer(BioStarServiceTests.FreePort(), "EBS-T1", "till1", "pw1"))
            using (var timer = new System.Timers.Timer(TimeSpan.FromHours(1).TotalMilliseconds) { AutoReset = false })
            {
                server.Start();
                MRAServiceProviderTests.Provider(server, db, "9100", "M9");

                // GetType with throwOnError true makes a missing service type fail here, rather
                // than later on a null.
                Type service = Assembly.Load("DorriZo").GetType("DorriZo.DorriZo", true);
                object dorrizo = Activator.CreateInstance(service);
                service.GetField("eInvoiceSyncTimer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dorrizo, timer);
                // Calls the handler directly, with null sender and event arguments, instead of
                // waiting for the timer to fire.
                service.GetMethod("eInvoiceSyncTimer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dorrizo, new object[] { null, null });

                DataRow row = null;
                // Polls up to 300 times at 100 ms, about 30 seconds, until the job marks the row
                // as changed.
                for (int i = 0; i < 300 && row == null; i++)
                {
                    Thread.Sleep(100);
                    DataTable t = Exec(db, "SELECT Status, ReportStatus, IRN, QR, Errors FROM PB_POSH_EINVOICE WHERE Store_CODE = @S AND POS_CODE = @P AND StatusChangedAt IS NOT NULL", key);
                    row = t.Rows.Count > 0 ? t.Rows[0] : null;
                }
                timer.Stop();

                Assert.NotNull(row);
                // Status 1, ReportStatus Sended and empty Errors are compared as one joined
                // string, so a failure shows all three values.
                Assert.Equal("1|" + ((int)Retail.Object.EntityEnums.ReportStatus.Sended) + "|", row["Status"] + "|" + row["ReportStatus"] + "|" + row["Errors"]);
                Assert.Equal((string)server.Invoices[0]["irn"], row["IRN"]);
                Assert.False(string.IsNullOrEmpty(row["QR"].ToString()));
                // The item was stored with IsService 0 and is expected to be sent with nature G;
                // the buyer fields are expected to match the seeded customer's name, TaxID and
                // Address.
                Assert.Equal("Apple|G", (string)server.Invoices[0]["itemList"][0]["itemDesc"] + "|" + (string)server.Invoices[0]["itemList"][0]["nature"]);
                Assert.Equal("Harbour Traders|T9100|2 Dock Rd", server.Invoices[0]["buyer"]["name"] + "|" + server.Invoices[0]["buyer"]["tan"] + "|" + server.Invoices[0]["buyer"]["businessAddr"]);
            }
            // The test till stops being an MRA till, so no later run of the service sends for it.
            Exec(db, "DELETE FROM PB_POSUnit WHERE Store_CODE = @S AND POS_CODE = @P", key);
        }
    }
}
