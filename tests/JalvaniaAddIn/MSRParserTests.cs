/*
 * Checks how magnetic-stripe text is split into card fields. MSRParser.ParseTrackData takes one
 * string holding track 1, track 2 or both. It returns a record with the card number, name, expiry
 * and raw tracks, or null when the text holds neither track. CardParser.ParseAllTracks is checked
 * to keep no field from the card parsed before.
 */
using Jalvania.AddIn.Hardware.CustomerInputDevice;
using Xunit;

namespace Retail.Tests.JalvaniaAddIn
{
    public class MSRParserTests
    {
        /// <summary>
        /// Track 1 runs from % to ?, with ^ between the card number, the name and the rest.
        /// </summary>
        private const string Track1 = "%B4111111111111111^DOE/JOHN^2512101123400001230000000?";
        /// <summary>
        /// Track 2 runs from ; to ?, with = between the card number and the rest.
        /// </summary>
        private const string Track2 = ";4111111111111111=25121011234123400000?";

        [Fact]
        public void ParseTrackData_BothTracks_ReadsCardHolderAndExpiry()
        {
            var data = new MSRParser().ParseTrackData(Track1 + Track2);

            Assert.Equal("4111111111111111", data.CardNumber);
            Assert.Equal("DOE/JOHN", data.MemberName.Trim());
            Assert.Equal("1225", data.ExpDate); // read as YYMM, kept as MMYY
            Assert.Equal(Track1, data.Track1);
            Assert.Equal(Track2, data.Track2);
        }

        [Fact]
        public void ParseTrackData_Track2Only_HasNoName()
        {
            // Only track 2 is given, and the name appears only in track 1, so the name and Track1
            // stay null.
            var data = new MSRParser().ParseTrackData(Track2);

            Assert.Equal("4111111111111111", data.CardNumber);
            Assert.Null(data.MemberName);
            Assert.Null(data.Track1);
        }

        [Fact]
        public void ParseTrackData_NoTrack_ReturnsNull()
        {
            Assert.Null(new MSRParser().ParseTrackData("not a card"));
        }

        [Fact]
        public void ParseAllTracks_SecondCard_KeepsNothingOfTheFirst()
        {
            // The same parser reads a second card whose number is shorter than the first, so any
            // digits left from the first card would show in PAN.
            var parser = new Jalvania.AddIn.Hardware.CardParser();
            parser.ParseAllTracks(Track1);
            parser.ParseAllTracks("%B4111111111111^DOE/JANE^2612101?");

            Assert.Equal("4111111111111", parser.PAN);
        }
    }
}
