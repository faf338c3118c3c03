/*
 * Tests the card-swipe parsing used at the authorize screen: one swipe holding both tracks yields
 * the number, name and expiry, the number is masked for display, and card numbers map to issuers.
 */
using ObvoTro;
using UChargePaymentAddIn.AddInImp;
using Xunit;

namespace Retail.Tests.Payment
{
    public class CardSwipeTests
    {
        /// <summary>
        /// Track 1 and track 2 of one card in a single string, each within its own start and end
        /// sentinels, so both parsers read the same input.
        /// </summary>
        private const string Swipe = "%B4111111111111111^DOE/JOHN^2512101123400001230000000?;4111111111111111=25121011234123400000?";

        [Fact]
        public void AuthorizeScreenSwipe_ReadsBothTracks_AndMasksTheNumber()
        {
            // The authorize screen's parser, set up with the ISO 7813 sentinels it uses.
            var parser = new CardParserISO7813
            {
                Track1SS = "%", Track1ES = "?", Track1FS = "^",
                Track2SS = ";", Track2ES = "?", Track2FS = "="
            };

            Assert.Equal(1, parser.ParseTrack1(Swipe));
            Assert.Equal(2, parser.ParseTrack2(Swipe));
            Assert.Equal("4111111111111111", parser.PAN);
            Assert.Equal("DOE/JOHN", parser.AccountHolderName);
            Assert.Equal("1225", parser.ExpDate); // YYMM on the card, MMYY on screen
            Assert.Equal("411111XXXXXX1111", CardParserISO7813.MaskCardNo(parser.PAN));
        }

        [Theory]
        [InlineData("4111111111111111", CardIssuer.VISA)]
        [InlineData("5555555555554444", CardIssuer.MASTER)]
        [InlineData("378282246310005", CardIssuer.AMEX)]
        [InlineData("4111111111111112", CardIssuer.None)] // fails the Luhn check
        public void ExtractCardIssuer_NeedsPrefixLengthAndLuhn(string cardNumber, CardIssuer expected)
        {
            // The None case differs from the VISA case only in its last digit, so the refusal
            // comes from the check digit, not the prefix or length.
            Assert.Equal(expected, UtilityAPI.ExtractCardIssuer(cardNumber));
        }
    }
}
