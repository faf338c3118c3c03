/*
 * Checks that a keyed Visa authorization, filled into RequestData, becomes GMF XML whose credit
 * request carries the transaction type, STAN, account number, card type and ACI but no track 2
 * data. It also checks that parsing a bare card number as a track leaves the issuer unknown.
 */
using System.Xml.Linq;
using PrinoLix.FirstData;
using Xunit;

namespace Retail.Tests.PrinoLix
{
    public class FirstDataCreditRequestTests
    {
        /// <summary>
        /// Each element lookup below uses this namespace; a bare name would not match, and Element
        /// would return null.
        /// </summary>
        private static readonly XNamespace Gmf = "com/firstdata/Merchant/gmfV2.08";

        // A keyed Visa authorization filled as 005's clsFirstData.PrepareRequestData fills it.
        [Fact]
        public void CreditSaleRequest_KeyedVisaAuthorization_BuildsGmfCreditRequest()
        {
            var requestData = new RequestData
            {
                ProjectID = "RCTST0000000001", MerchantID = "RCTST1000000001", TerminalID = "00000001", GroupID = "20001",
                MerchCatCode = "5812", TenderType = "Credit", TranType = "Authorization", OrderNum = "00000042",
                LocalDateTime = "20261213010203", TrnmsnDateTime = "20261213010203", STAN = "000007",
                POSEntryMode = "010", POSCondCode = "71", TermCatCode = "01", TermEntryCapablt = "03",
                Amount = "1250", TxnCrncy = "840", TermLocInd = "0", CardCaptCap = "1", PartAuthrztnApprvlCapablt = "1",
                CardNumber = "4111111111111111", ExpDate = "20291225", CardType = global::PrinoLix.App_Code.CardType.GetCardType("4111111111111111"),
                ACI = "Y", EntryMethod = "Keyed",
            };

            // The generated XML string is parsed back so the test can read its elements by name
            // instead of comparing the text.
            var xml = XDocument.Parse(new CreditSaleRequest(requestData).GetXMLData());

            var credit = xml.Root.Element(Gmf + "CreditRequest");
            Assert.Equal(Gmf + "GMF", xml.Root.Name);
            Assert.Equal("Authorization", (string)credit.Element(Gmf + "CommonGrp").Element(Gmf + "TxnType"));
            Assert.Equal("000007", (string)credit.Element(Gmf + "CommonGrp").Element(Gmf + "STAN"));
            Assert.Equal("4111111111111111", (string)credit.Element(Gmf + "CardGrp").Element(Gmf + "AcctNum"));
            Assert.Equal("Visa", (string)credit.Element(Gmf + "CardGrp").Element(Gmf + "CardType"));
            // No track data is set in the request data, so the card group must have no Track2Data
            // element at all.
            Assert.Null(credit.Element(Gmf + "CardGrp").Element(Gmf + "Track2Data"));
            Assert.Equal("Y", (string)credit.Element(Gmf + "VisaGrp").Element(Gmf + "ACI"));

            // A keyed number has no track 1 or 2: its parse leaves the issuer unknown.
            var keyed = new global::PrinoLix.App_Code.CardTrack();
            keyed.ParseCardTrack("4111111111111111");
            Assert.Equal("Unknown", keyed.CardIssuer);
        }
    }
}
