/*
 * Parses the text of magnetic stripe card tracks into account fields, and also offers helpers that
 * mask a card number and name a card brand from its prefix. ParseTrack1 and ParseTrack2 each find
 * one sentinel-bounded track in the input with a regular expression, split it on the field
 * separator, and write the pieces into fields that both parsers share. ParseAllTracks runs track 1
 * first, so the PAN, expiry and service code from track 2 replace those from track 1. Parsed
 * fields are not reset between parses; only Clear resets them, and the constructor calls it once.
 * The sentinel and separator characters can be changed through their properties and are copied by
 * the clone.
 */
using System;
using System.Text.RegularExpressions;

namespace UChargePaymentAddIn.AddInImp
{
    public class CardParserISO7813 : ICloneable
    {
        #region Private<============================================================================
        //
        private string _track1SS = "%";
        /// <summary>
        /// Separator and end sentinel settings. Only the first character of a separator is used to
        /// split, and each end sentinel is placed in the pattern after a backslash so that it
        /// matches literally.
        /// </summary>
        private string _track1FS = "^";
        private string _track1ES = "?";
        private string _track2SS = ";";
        private string _track2FS = "=";
        private string _track2ES = "?";
        /// <summary>
        /// Results shared by both track parsers. Whichever parser runs last writes most of them,
        /// and nothing is reset before a parse, so a field absent from new input keeps the value
        /// from an earlier card.
        /// </summary>
        private string _PAN = "";
        private string _AccountHolderName = "";
        private string _ExpDate = "";
        private string _ServiceCode = "";
        private string _DiscretionaryData = "";
        private string _AdditionalInformation = "";
        private string _FormatCode = "";
        private string _Track1 = "";
        private string _Track2 = "";        
        #endregion

        public string Track1SS
        {
            get 
            {
                return this._track1SS; 
            }
            set 
            {
                // Only a value one character long after trimming is accepted. Null, empty or
                // longer values are ignored and the previous sentinel stays; the other five
                // setters follow the same rule.
                if (value != null && value.Trim().Length == 1)
                {
                    this._track1SS = value;
                }
            }
        }

        public string Track1FS
        {
            get 
            {
                return this._track1FS;
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    this._track1FS = value;
                }
            }
        }

        public string Track1ES
        {
            get 
            {
                return this._track1ES; 
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    this._track1ES = value;
                }
            }
        }

        public string Track2SS
        {
            get 
            {
                return this._track2SS; 
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    this._track2SS = value;
                }
            }
        }

        public string Track2FS
        {
            get 
            {
                return this._track2FS; 
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    this._track2FS = value;
                }
            }
        }

        public string Track2ES
        {
            get 
            {
                return this._track2ES; 
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    this._track2ES = value;
                }
            }
        }

        public string Track1
        {
            get
            {
                return _Track1;
            }
        }

        public string Track2
        {
            get
            {
                return _Track2;
            }
        }

        public string PAN
        {
            get
            {
                return _PAN;
            }
            // PAN is the only parsed result with a setter. A value set here also affects
            // ParseTrack1, which replaces PAN only with a longer one.
            set 
            {
                _PAN = value;
            }
        }

        public string AccountHolderName
        {
            get
            {
                return _AccountHolderName;
            }
        }

        public string ExpDate
        {
            get
            {                
                return _ExpDate;
            }
        }

        public string ServiceCode
        {
            get
            {
                return _ServiceCode;
            }
        }

        public string DiscretionaryData
        {
            get
            {
                return _DiscretionaryData;
            }
        }

        public string AdditionalInformation
        {
            get
            {
                return _AdditionalInformation;
            }
        }

        public string FormatCode
        {
            get
            {
                return _FormatCode;
            }
        }

        public CardParserISO7813()
        {
            Clear();
        }

        /// <summary>
        /// Returns 1 when a track 1 block is found and 0 otherwise, even when the block is too
        /// short to yield fields. For example, %B4111111111111111^NAME/TEST^2512101123? gives
        /// format code B, PAN 4111111111111111, name NAME/TEST, ExpDate 1225, service code 101 and
        /// additional information 123.
        /// </summary>
        public int ParseTrack1(string input)
        {
            // The pattern is the start sentinel unescaped, then any one character, then one or
            // more characters other than '?', then the escaped end sentinel. The leftmost match in
            // input is used, and null input makes Regex.Match throw.
            string pattern1 = this._track1SS + ".[^\\?]+\\" + this._track1ES; //정규 표현식.
            Match myMatch = Regex.Match(input, pattern1, RegexOptions.None);
            if (myMatch.Success)
            {
                // Drops the two sentinels and keeps only the text between them.
                _Track1 = myMatch.Value.Substring(1, myMatch.Value.Length - 2);                    
                if ((_Track1.Length) > 3)
                {
                    // Field 0 holds the format code plus the PAN, field 1 holds the name, and
                    // field 2 holds the expiry, the service code and the rest.
                    string[] tracks = _Track1.Split(this._track1FS[0]);                       
                    if (tracks.Length > 0 && tracks[0].Length > 1) //FS가 발견됬는지 확인.
                    {
                        _FormatCode = tracks[0].Substring(0, 1);

                        // PAN is replaced only when this field is longer than the PAN already
                        // held, so a PAN from an earlier parse or from the setter can survive.
                        if (_PAN.Length < tracks[0].Substring(1).Length)
                        {
                            // A leading digit is treated as part of the number and kept; any other
                            // first character is the format code and is skipped.
                            if (_FormatCode[0] >= '0' && _FormatCode[0] <= '9')
                            {
                                _PAN = tracks[0];
                            }
                            else
                            {
                                _PAN = tracks[0].Substring(1);
                            }
                        }
                    }
                    if (tracks.Length > 1 && tracks[1].Length >= 0)
                    {
                        _AccountHolderName = tracks[1];
                    }
                    if (tracks.Length > 2 && tracks[2].Length > 3)
                    {
                        // The four characters are stored with their halves swapped, so 2512 is
                        // stored as 1225.
                        if (this._ExpDate != tracks[2].Substring(0, 4))
                        {
                            this._ExpDate = tracks[2].Substring(0, 4);
                            this._ExpDate = this._ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }

                        // The service code is characters 4 to 6 of the field, and anything after
                        // them is additional information.
                        if (tracks[2].Length >= 7)
                        {
                            this._ServiceCode = tracks[2].Substring(4, 3);
                        }
                        if (tracks[2].Length > 7)
                        {
                            this._AdditionalInformation = tracks[2].Substring(7);
                        }
                    }
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 2 when a track 2 block is found and 0 otherwise. For example,
        /// ;4111111111111111=25121010000? gives PAN 4111111111111111, ExpDate 1225, service code
        /// 101 and discretionary data 0000.
        /// </summary>
        public int ParseTrack2(string input)
        {
            // Track 2 content may hold only digits and the characters : < = >, so letters or
            // spaces between the sentinels stop that block from matching.
            string pattern2 = this._track2SS + "[0-9:<=>]+\\" + this._track2ES; //정규 표현식.
            Match myMatch = Regex.Match(input, pattern2, RegexOptions.None);
            if (myMatch.Success)
            {
                _Track2 = myMatch.Value.Substring(1, myMatch.Value.Length - 2);
                if ((_Track2.Length) > 3)
                {
                    string[] tracks = _Track2.Split(this._track2FS[0]);
                    if (tracks.Length > 0 && tracks[0].Length > 1)
                    {
                        // Unlike track 1, this replaces PAN whatever its length.
                        _PAN = tracks[0].Substring(0);
                    }
                    if (tracks.Length > 1 && tracks[1].Length > 3)
                    {
                        if (this._ExpDate != tracks[1].Substring(0, 4))
                        {
                            this._ExpDate = tracks[1].Substring(0, 4);
                            this._ExpDate = this._ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }

                        if (tracks[1].Length >= 7)
                        {
                            this._ServiceCode = tracks[1].Substring(4, 3);
                        }
                        if (tracks[1].Length > 7)
                        {
                            this._DiscretionaryData = tracks[1].Substring(7);
                        }
                    }
                }
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// The summed codes show which tracks matched: 0 none, 1 track 1 only, 2 track 2 only, 3
        /// both. Call Clear before parsing a new card, because fields the new input lacks keep
        /// their old values.
        /// </summary>
        public int ParseAllTracks(string input)
        {
            int cnt = 0;
            cnt += this.ParseTrack1(input);
            cnt += this.ParseTrack2(input);
            if (cnt > 3)
            {
                return cnt * -1;
            }
            return cnt;
        }

        /// <summary>
        /// Resets the parsed results but leaves the sentinel and separator settings as they are.
        /// </summary>
        public void Clear()
        {
            _AccountHolderName = "";
            _AdditionalInformation = "";
            _DiscretionaryData = "";
            _ExpDate = "";
            _FormatCode = "";
            _PAN = "";
            _ServiceCode = "";
            _Track1 = "";
            _Track2 = "";
        }

        #region ICloneable Members

        /// <summary>
        /// The new instance runs Clear in its constructor, then the initializer copies every field,
        /// the sentinels included. Strings are immutable, so the copy shares no mutable state with
        /// the source.
        /// </summary>
        private CardParserISO7813 CloneThis()
        {
            return new CardParserISO7813
            {
                _AccountHolderName = _AccountHolderName,
                _AdditionalInformation = _AdditionalInformation,
                _DiscretionaryData = _DiscretionaryData,
                _ExpDate = _ExpDate,
                _FormatCode = _FormatCode,
                _PAN = _PAN,
                _ServiceCode = _ServiceCode,
                _Track1 = _Track1,
                _track1ES = _track1ES,
                _track1FS = _track1FS,
                _track1SS = _track1SS,
                _Track2 = _Track2,
                _track2ES = _track2ES,
                _track2FS = _track2FS,
                _track2SS = _track2SS
            };
        }

        /// <summary>
        /// Inputs over 10 characters keep the first 6 and last 4 characters. A 16-character number
        /// becomes 6 characters, 6 X and 4 characters. Shorter input is returned as is.
        /// </summary>
        public static string MaskCardNo(string _instr)
        {
            // Null or empty input returns an empty string, not null.
            if (string.IsNullOrEmpty(_instr))
            {
                return string.Empty;
            }
            if (_instr.Length > 10)
            {
                // A 15-character number such as 378282246310005 keeps 378282, adds 5 X characters
                // and keeps 0005.
                return _instr.Substring(0, 6) + ("".PadRight(_instr.Length - 10, 'X') + _instr.Substring(_instr.Length - 4));
            }
            return _instr;
        }


        /// <summary>
        /// Returns a brand name chosen by prefix and length and writes a matching code into
        /// strcode. For Unknown, strcode keeps the value the caller passed in, and a null number
        /// throws at StartsWith.
        /// </summary>
        public string numtocomp(string _cardno, ref string strcode)
        {
            if (_cardno.StartsWith("4") & _cardno.Length == 16 )
            {
                strcode = "CP100";
                return "Visa";
            }
            else if (_cardno.StartsWith("5") & _cardno.Length == 16)
            {
                strcode = "CP101";
                return "Master";
            }
            else if ((_cardno.StartsWith("37") || _cardno.StartsWith("34")))
            {
                if (_cardno.Length == 15)
                {
                    strcode = "CP102";
                    return "American Express";
                }

            }
            else if (_cardno.StartsWith("6011") & _cardno.Length == 16)
            {
                strcode = "CP103";
                return "Discover";
            }
            else if ((_cardno.StartsWith("30") || _cardno.StartsWith("36") || (_cardno.StartsWith("38") && !_cardno.StartsWith("389"))))
            {
                    strcode = "CP104";
                    return "Diners club";
                
            }
            else if (_cardno.StartsWith("389"))
            {                
                strcode = "CP105";
                return "Carte Blanche";
            }
            else if (_cardno.StartsWith("18") || _cardno.StartsWith("21"))
            {
                strcode = "CP106";
                return "JCB";                
            }

            return "Unknown";
        }



        /// <summary>
        /// This is an explicit interface implementation, so Clone can be reached only through an
        /// ICloneable reference.
        /// </summary>
        object ICloneable.Clone()
        {
            return CloneThis();
        }
        
        #endregion
    }
}
