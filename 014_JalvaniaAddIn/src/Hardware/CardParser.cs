using System;
using System.Text.RegularExpressions;

namespace Jalvania.AddIn.Hardware
{
    /// <summary>
    /// This class understands how things like name and account number apprear in a track 
    /// </summary>
    public class CardParser
    {
        #region Private Fields

        /// <summary>
        /// Defaults are the usual magnetic stripe sentinels and separators. The setters keep them
        /// when a caller passes an invalid value.
        /// </summary>
        private string _track1SS = "%";
        private string _track1FS = "^";
        private string _track1ES = "?";
        private string _track2SS = ";";
        private string _track2FS = "=";
        private string _track2ES = "?";

        /// <summary>
        /// Fields start as empty strings so the length comparisons in the parse methods never meet
        /// null.
        /// </summary>
        private string _Track1 = "";
        private string _Track2 = "";
        private string _PAN = "";
        private string _AccountHolderName = "";
        private string _ExpDate = "";
        private string _ServiceCode = "";
        private string _DiscretionaryData = "";
        private string _AdditionalInformation = "";
        private string _FormatCode = "";

        #endregion


        /// <summary>
        /// Start Sentinel for Track 1.  
        /// IMPORTANT: Must be exactly 1 character
        /// </summary>
        public string Track1SS
        {
            get
            {
                return _track1SS;
            }
            set
            {
                // Null, empty and multi-character values are ignored silently and the previous
                // sentinel stays. The trim means a space-padded single character is stored with
                // its padding, which then fails the length check in ParseTrack1.
                if (value != null)
                {
                    if (value.Trim().Length == 1)
                    {
                        _track1SS = value;
                    }
                }
            }
        }


        /// <summary>
        /// Field separator for Track 1.
        /// IMPORTANT: Must be exactly 1 character
        /// </summary>
        public string Track1FS
        {
            get
            {
                return _track1FS;
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Length == 1)
                    {
                        _track1FS = value;
                    }
                }
            }
        }


        /// <summary>
        /// End Sentinel for Track 1
        /// IMPORTANT: Must be exactly 1 character
        /// </summary>
        public string Track1ES
        {
            get
            {
                return _track1ES;
            }

            set
            {
                if (value != null)
                {
                    if (value.Trim().Length == 1)
                    {
                        _track1ES = value;
                    }
                }
            }
        }


        /// <summary>
        /// Start Sentinel for Track 2.  
        /// IMPORTANT: Must be exactly 1 character
        /// </summary>
        public string Track2SS
        {
            get
            {
                return _track2SS;
            }

            set
            {
                if (value != null)
                {
                    if (value.Trim().Length == 1)
                    {
                        _track2SS = value;
                    }
                }
            }
        }


        /// <summary>
        /// Field separator for Track 2.
        /// IMPORTANT: Must be exactly 1 character
        /// </summary>
        public string Track2FS
        {
            get
            {
                return _track2FS;
            }

            set
            {
                if (value != null)
                {
                    if (value.Trim().Length == 1)
                    {
                        _track2FS = value;
                    }
                }
            }
        }


        /// <summary>
        /// End Sentinel for Track 2
        /// IMPORTANT: Must be exactly 1 character
        /// </summary>
        public string Track2ES
        {
            get
            {
                return _track2ES;
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Length == 1)
                    {
                        _track2ES = value;
                    }
                }
            }
        }


        /// <summary>
        /// If ParseTrack1 was successful, this property should containt the track that was parsed
        /// </summary>
        public string Track1
        {
            get
            {
                return _Track1;
            }
        }


        /// <summary>
        /// If ParseTrack2 was successful, this property should contain the track that was parsed
        /// </summary>
        public string Track2
        {
            get
            {
                return _Track2;
            }
        }


        /// <summary>
        /// The Primary Account Number - This is typically the credit or debit card number
        /// </summary>
        public string PAN
        {
            get
            {
                return _PAN;
            }
            // Public setter, so a caller can preset the PAN. ParseTrack1 keeps an existing PAN
            // unless the new one is longer.
            set
            {
                _PAN = value;
            }
        }


        /// <summary>
        /// This property should contain the account holder name after a successfull parse
        /// </summary>
        public string AccountHolderName
        {
            get
            {
                return _AccountHolderName;
            }
        }


        /// <summary>
        /// The expiry date, read from the track as YYMM and stored as MMYY
        /// </summary>
        public string ExpDate
        {
            get
            {
                return _ExpDate;
            }
        }


        /// <summary>
        /// Concrete Payment implementations are expected to make sense of this in more detail
        /// </summary>
        public string ServiceCode
        {
            get
            {
                return _ServiceCode;
            }
        }


        /// <summary>
        /// Only on Track 2.
        /// </summary>
        public string DiscretionaryData
        {
            get { return _DiscretionaryData; }
        }


        /// <summary>
        /// Only on track 1.
        /// </summary>
        public string AdditionalInformation
        {
            get { return _AdditionalInformation; }
        }


        /// <summary>
        /// Generally cites the track format, when not contained in the ServiceCode
        /// </summary>
        public string FormatCode
        {
            get { return _FormatCode; }
        }


        /// <summary>
        /// Clear leaves the sentinel settings as they are, so a reused parser keeps its
        /// configuration.
        /// </summary>
        public CardParser()
        {
            Clear();
        }

        /// <summary>
        /// Removes all existing values from all fields
        /// </summary>
        public void Clear()
        {
            _AccountHolderName = string.Empty;
            _AdditionalInformation = string.Empty;
            _DiscretionaryData = string.Empty;
            _ExpDate = string.Empty;
            _FormatCode = string.Empty;
            _PAN = string.Empty;
            _ServiceCode = string.Empty;
            _Track1 = string.Empty;
            _Track2 = string.Empty;
        }


        /// <summary>
        /// Given a string which contains track 1, this method parses out the appropriate fields
        /// </summary>
        /// <param name="input">A string possibly containing track 1 data</param>
        /// <returns>
        /// 1 when track 1 can be extracted from the string, otherwise 0
        /// </returns>
        public int ParseTrack1(string input)
        {
            // The sentinels are spliced into a regex and indexed by [0], so anything but exactly
            // one character would build a wrong pattern.
            if (_track1SS.Length != 1 || _track1FS.Length != 1 || _track1ES.Length != 1)
            {
                return 0;
            }

            // The end sentinel is escaped with a backslash, and the start sentinel and separator
            // are inserted unescaped. For "%" and "?" the pattern is %.[^\?]+\?, for example
            // "%B4111^DOE/J^2512101?".
            string track1Pattern = _track1SS + @".[^\?]+\" + _track1ES;
            Match match = Regex.Match(input, track1Pattern);

            if (match.Success)
            {
                _Track1 = match.Value;

                //Is there anything here?  Bale if not
                if (_Track1.Length > 3)
                {
                    
                    // Get Track1 without Start and End Sentinels (remove SS and ES)
                    string trackData = _Track1.Substring(1, _Track1.Length - 2);

                    // Track 1 splits on its separator into account, name and expiry plus service
                    // data.
                    string[] items = trackData.Split(_track1FS[0]);

                    // Format Code is next char after Start Sentinel
                    if (items.Length > 0 && items[0].Length > 1)
                    {
                        // The first character is the format code. If it is a digit the whole field
                        // is kept as PAN, otherwise the code letter is stripped.
                        _FormatCode = items[0].Substring(0, 1);

                        // Keeps the longer PAN when track 2 or a preset value already supplied
                        // one. ParseAllTracks clears the fields first, so there it starts empty.
                        if (_PAN.Length < items[0].Substring(1).Length)
                        {
                            if (_FormatCode[0] >= '0' && _FormatCode[0] <= '9')
                            {
                                _PAN = items[0];
                            }
                            else
                            {
                                _PAN = items[0].Substring(1);
                            }
                        }
                    }

                    // Name
                    if (items.Length > 1 && items[1].Length >= 0)
                    {
                        _AccountHolderName = items[1];
                    }

                    // Expiration Date (YYMM), Service Code (R2-R4)
                    if (items.Length > 2 && items[2].Length > 3)
                    {
                        // The field is YYMM and is stored as MMYY. For example "2512" becomes
                        // "1225".
                        if (_ExpDate != items[2].Substring(0, 4))
                        {
                            _ExpDate = items[2].Substring(0, 4);
                            _ExpDate = _ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }
                        // The service code is the three characters after the date, for example
                        // "2512101" gives "101". Anything further is additional information.
                        if (items[2].Length >= 7)
                        {
                            _ServiceCode = items[2].Substring(4, 3); 
                        }
                        if (items[2].Length > 7)
                        {
                            _AdditionalInformation = items[2].Substring(7); 
                        }
                    }
                }
                return 1;
            }
            return 0;                                                            
        }


        /// <summary>
        /// Given a string which contains track 2, this method parses out the appropriate fields
        /// </summary>
        /// <param name="input">A string possibly containing track 2 data</param>
        /// <returns>
        /// 2 when track 2 can be extracted from the string, otherwise 0
        /// </returns>
        public int ParseTrack2(string input)
        {
            // The same single-character rule as track 1, because the sentinels go into the regex
            // and the separator is indexed.
            if (_track2SS.Length != 1 || _track2FS.Length != 1 || _track2ES.Length != 1)
            {
                return 0;
            }
            // Track 2 allows only digits and :;<=> between the sentinels. For example
            // ";4111=2512101?" matches.
            string track2Pattern = _track2SS + @"[0-9:<=>]+\" + _track2ES;
            Match match = Regex.Match(input, track2Pattern);

            if (match.Success)
            {

                _Track2 = match.Value;

                //Is there anything here?  Bale if not
                if (_Track2.Length > 3)
                {
                    // Get Track without Start and End Sentinels (remove SS and ES)
                    string trackData = _Track2.Substring(1, _Track2.Length - 2);

                    string[] items = trackData.Split(_track2FS[0]);

                    // PAN - Primary account number (same as CC number)
                    if (items.Length > 0 && items[0].Length > 1)
                    {
                        // Track 2 always overwrites the PAN, so after ParseAllTracks the track 2
                        // account number wins over track 1.
                        _PAN = items[0].Substring(0);
                    }

                    // Expiration date (YYMM), service code (R2-R4), discretionary data
                    if (items.Length > 1 && items[1].Length > 3)
                    {
                        // The same YYMM to MMYY swap as track 1. For example "2512" is stored as
                        // "1225".
                        if (_ExpDate != items[1].Substring(0, 4))
                        {
                            _ExpDate = items[1].Substring(0, 4);
                            _ExpDate = _ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }
                        if (items[1].Length >= 7)
                        {
                            _ServiceCode = items[1].Substring(4, 3);
                        }
                        if (items[1].Length > 7)
                        {
                            // Everything after the service code is discretionary data, which only
                            // track 2 fills.
                            _DiscretionaryData = items[1].Substring(7);
                        }
                    }
                }
                return 2;
            }
            return 0;
        }


        /// <summary>
        /// This function runs both ParseTrack1 and ParseTrack2 against the provided data
        /// </summary>
        /// <returns>1 for track 1 only, 2 for track 2 only, 3 for both, 0 for none</returns>
        public int ParseAllTracks(string input)
        {
            // Track 1 returns 0 or 1 and track 2 returns 0 or 2, so the sum is unique for each
            // combination, from 0 to 3. Each card is parsed from cleared fields, so nothing of an
            // earlier card stays.
            Clear();
            int returnValue = 0;

            returnValue +=  ParseTrack1(input);
            returnValue += ParseTrack2(input);
            return returnValue;
        }


    }
}
