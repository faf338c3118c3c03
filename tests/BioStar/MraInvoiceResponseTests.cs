/*
 * Deserialises an MRA invoice reply with Json.NET and checks that GetErrorMessagesIfExists gathers
 * descriptions in this order: request errors first, then the invoice's errors and warnings. The
 * request error whose description is a single space does not appear in the expected list.
 */
using Newtonsoft.Json;
using VelveTro.MRA.Models;
using Xunit;

namespace Retail.Tests.BioStar
{
    public class MraInvoiceResponseTests
    {
        [Fact]
        public void GetErrorMessagesIfExists_FailedReply_GivesRequestThenInvoiceErrorsAndWarnings()
        {
            const string reply = @"{""responseId"":""R1"",""status"":""ERROR"",
                ""errorMessages"":[{""code"":""E01"",""description"":""Invalid token""},{""code"":""E02"",""description"":"" ""}],
                ""fiscalisedInvoices"":[{""invoiceIdentifier"":""S01P01B0001"",""status"":""ERROR"",
                    ""errorMessages"":[{""code"":""E10"",""description"":""Buyer TAN invalid""}],
                    ""warningMessages"":[{""code"":""W01"",""description"":""Rounding applied""}]}]}";

            // Property names in the reply are camelCase.
            var response = JsonConvert.DeserializeObject<InvoiceResponse>(reply);

            Assert.Equal("S01P01B0001", response.FiscalisedInvoices[0].InvoiceIdentifier);
            Assert.Equal(new[] { "Invalid token", "Buyer TAN invalid", "Rounding applied" },
                         InvoiceResponse.GetErrorMessagesIfExists(response));
        }
    }
}
