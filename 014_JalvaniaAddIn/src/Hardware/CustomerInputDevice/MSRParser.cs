/*
 * Adapts CardParser to the IMSRParser contract. Each ParseTrackData call builds a fresh
 * CardParser, copies the six track 1 and track 2 sentinel and separator settings onto it, parses
 * with ParseAllTracks, and maps the fields into a new MSRDeviceData. CardParser's setters ignore a
 * null value, or one that is not one character after trimming, so unset properties here leave its
 * defaults in place. The three Track3 settings are stored but never read by this class. The
 * IPOSDevice members have no effect, because the class drives no hardware.
 */
using System.Windows.Forms;
using Jalvania.AddIn.Hardware.CustomerInputDevice;

namespace Jalvania.AddIn.Hardware.CustomerInputDevice
{
    public class MSRParser : IMSRParser
    {
        #region IMSRParser Members

        public string Track1SS
        {
            get;
            set;
        }

        public string Track1FS
        {
            get;
            set;
        }

        public string Track1ES
        {
            get;
            set;
        }

        public string Track2SS
        {
            get;
            set;
        }

        public string Track2FS
        {
            get;
            set;
        }

        public string Track2ES
        {
            get;
            set;
        }

        public string Track3SS
        {
            get;
            set;
        }

        public string Track3FS
        {
            get;
            set;
        }

        public string Track3ES
        {
            get;
            set;
        }

        public IMSRDeviceData ParseTrackData(string trackData)
        {
            // A new parser per call, so nothing from an earlier swipe can leak into this result.
            CardParser cardParser = new CardParser();
            cardParser.Track1SS = Track1SS;
            cardParser.Track1FS = Track1FS;
            cardParser.Track1ES = Track1ES;
            cardParser.Track2SS = Track2SS;
            cardParser.Track2FS = Track2FS;
            cardParser.Track2ES = Track2ES;

            // Stays null when neither track matches, or when parsing throws.
            MSRDeviceData returnValue = null;

            int parserResult = 0;

            try
            {
                parserResult = cardParser.ParseAllTracks(trackData);

                // The result is the sum of the track codes, 1 for track 1 and 2 for track 2. For
                // example, input holding both tracks gives 1 + 2 = 3. In either case the holder
                // name comes from track 1, and Track2 is filled only when the result is 3.
                if (parserResult == 1 || parserResult == 3)
                {
                    returnValue = new MSRDeviceData
                                          {
                                              CardNumber = cardParser.PAN,
                                              ExpDate = cardParser.ExpDate,
                                              MemberName = cardParser.AccountHolderName,
                                              Track1 = cardParser.Track1,
                                              Track2 = parserResult == 3 ? cardParser.Track2 : string.Empty
                                          };
                }
                else if (parserResult == 2)
                {
                    // Only track 2 matched, which has no name field. MemberName and Track1 keep
                    // their default null.
                    returnValue = new MSRDeviceData
                                          {
                                              CardNumber = cardParser.PAN,
                                              ExpDate = cardParser.ExpDate,
                                              Track2 = cardParser.Track2
                                          };
                }
            }
            catch (System.Exception e)
            {
                // For example, a null trackData makes Regex.Match throw ArgumentNullException. The
                // message is shown and the method then returns null.
                MessageBox.Show(e.ToString());
            }
            return returnValue;
        }

        #endregion

        #region IPOSDevice Members

        public string Description
        {
            get { return "MSR Parser Utility To provide MSR parsing ability"; }
        }

        public string DeviceName
        {
            get { return "MSRParser"; }
        }

        /// <summary>
        /// Open, Close, DisplayMessage and ClearMessage are empty, so calling them in any order is
        /// harmless.
        /// </summary>
        public void Open()
        {
            // Do nothing
        }

        public void Close()
        {
            // Do nothing
        }

        public void DisplayMessage(string message)
        {
            // Do nothing
        }

        public void ClearMessage()
        {
            // Do nothing
        }

        #endregion
    }
}
