/*
 * Holds helpers that connect to the local test database and register a till's MRA settings against
 * a running MRAServer; MRAInvoiceJobTests uses them too. The test here submits two invoices
 * through MRA_ServiceProvider, and the server expires its tokens between the two submissions. It
 * checks that both invoices come back fiscalised with the IRNs the server recorded and that the
 * token path was requested twice.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Retail.DataAccess;
using Retail.Tests.BioStar;
using Retail.Util;
using VelveTro.Base;
using VelveTro.MRA.Models;
using Xunit;

namespace Retail.Tests.MRA
{
    /// <summary>
    /// Sharing this collection with MRAInvoiceJobTests makes xUnit run their tests one after
    /// another rather than in parallel.
    /// </summary>
    [Collection("Stand-in servers")] // one stand-in test at a time: the client's 3-second login wait holds on a busy machine
    public class MRAServiceProviderTests
    {
        /// <summary>The local MariaDB's store database, through the provider App.config names.</summary>
        internal static IAccessLayer Database()
        {
            // The user and password go through EncryptUtil.EncryptString, so DatabaseInfo receives
            // them in encrypted form.
            return new Mssql
            {
                DatabaseInfo = new DatabaseInfo { Server = "127.0.0.1", Database = "retail", User = EncryptUtil.Instance.EncryptString("retail"), Password = EncryptUtil.Instance.EncryptString("retail") },
            };
        }

        /// <summary>This POS's MRA settings pointing at the stand-in, through the provider's own saves.</summary>
        internal static MRA_ServiceProvider Provider(global::MRAServer.MRAServer server, IAccessLayer db, string store, string pos)
        {
            // Deleting the till's existing PB_POS_MRA row first means the saves below start from
            // no settings.
            var clear = new CommandParameter("DELETE FROM PB_POS_MRA WHERE Store_CODE = @Store_CODE AND POS_CODE = @POS_CODE");
            clear.AddParameter("@Store_CODE", store);
            clear.AddParameter("@POS_CODE", pos);
            db.ExecSqlParam(ref clear);
            var mra = new MRA_ServiceProvider(store, pos, db);
            // These credentials are the same three values both test classes pass to the MRAServer
            // constructor.
            mra.SaveMRADetails("EBS-T1", "till1", "pw1", "A1");
            mra.SaveCertificateDetails(new CertificateDetails { PublicKey = server.PublicKey });
            // After the saves have created the row, its MRA_URL is set to the server's base
            // address.
            var url = new CommandParameter("UPDATE PB_POS_MRA SET MRA_URL = @MRA_URL WHERE Store_CODE = @Store_CODE AND POS_CODE = @POS_CODE");
            url.AddParameter("@MRA_URL", server.BaseAddress);
            url.AddParameter("@Store_CODE", store);
            url.AddParameter("@POS_CODE", pos);
            db.ExecSqlParam(ref url);
            return mra;
        }

        /// <summary>
        /// A B2C cash invoice of 100 plus 15 VAT, 115 in all, with one goods item and an empty
        /// buyer; only the identifier differs between calls.
        /// </summary>
        private static Invoice NewInvoice(string billNumber)
        {
            return new Invoice
            {
                InvoiceCounter = "1", TransactionType = "B2C", PersonType = "VATR", InvoiceTypeDesc = "STD", Currency = "MUR",
                InvoiceIdentifier = billNumber, PreviousNoteHash = "0", TotalVatAmount = "15.00", TotalAmtWoVatCur = "100.00",
                TotalAmtPaid = "115.00", DateTimeInvoiceIssued = "20261213 10:00:00", SalesTransactionType = "CASH", InvoiceTotal = "115.00",
                Seller = new Seller { Name = "Owner", TAN = "T123", BRN = "B456", BusinessAddress = "1 Main St", BusinessPhoneNo = "2301234" },
                Buyer = new Buyer(),
                ItemList = new List<Item> { new Item { ItemNo = "1", TaxCode = "TC01", Nature = VelveTro.MRA.Models.Enums.ItemNature.G.ToString(), ItemDesc = "Apple", TotalPrice = "115.00" } },
            };
        }

        [Fact]
        public async Task RepeatSubmission_GetsIrnAndQr_AndAsksAnewTokenWhenItEnded()
        {
            using (var server = new global::MRAServer.MRAServer(BioStarServiceTests.FreePort(), "EBS-T1", "till1", "pw1"))
            {
                server.Start();
                MRA_ServiceProvider mra = Provider(server, Database(), "MT", "01");

                // The first call uses the array form and the second the single-invoice form;
                // ExpireTokens between them means the second call has to obtain a new token.
                InvoiceResponse first = await mra.RepeatSubmission(new[] { NewInvoice("MT0120261213100001") }, 3);
                server.ExpireTokens();
                InvoiceResponse second = await mra.RepeatSubmission(NewInvoice("MT0120261213100002"), 3);

                Assert.Equal("SUCCESS", first.FiscalisedInvoices.Single().status);
                Assert.Equal("SUCCESS", second.FiscalisedInvoices.Single().status);
                Assert.Equal(server.Invoices.Select(i => (string)i["irn"]), new[] { first.FiscalisedInvoices[0].IRN, second.FiscalisedInvoices[0].IRN });
                Assert.False(string.IsNullOrEmpty(first.FiscalisedInvoices[0].QRCode));
                // Two token requests in all: one for the first submission and one after the tokens
                // expired.
                Assert.Equal(2, server.Requests.Count(r => r.Path == MRA_ServiceProvider.TokenPath));
                Assert.Equal(server.Invoices[1]["irn"].ToString(), second.FiscalisedInvoices[0].IRN);
            }
        }
    }
}
