namespace ZENMETOR.Util
{
    using System;
    using System.Text.RegularExpressions;

    #region Documentation

    // --------------------
    // Track 1 & 2 ISO/ABA Standards
    // --------------------
    // Track 1: %B1234567890123445^<NAME>^99011200000000000000**XXX******?
    // Track 2: ;4055011111111111=99011200000860109?
    //
    // Track 1 & 2 ISO Formatting
    // 
    // SS = Start Sentinel
    // FS = Field Separator
    // ES = End Sentinel
    // 
    // Track 1:
    //      CREDIT CARD 1,SS: %
    //      FORMAT CODE: B 
    //      CREDIT CARD 1,PAN: 1234567890123445
    //      CREDIT CARD 1,FS: ^ 
    //      CREDIT CARD 2,NAME: <NAME>
    //      CREDIT CARD 2,FS: ^ 
    //      CREDIT CARD 2,EXPIRATION: 9901 
    //      SERVICE CODE: 120 [3 digits can be nothing(defaults to 120)] 
    //      DESCRICRETIONARY DATA: 00000000000000**XXX****** 
    //      CREDIT CARD 1,ES: ? 
    //
    // Track 2:
    //      SS = ;
    //      CARD 1,PAN: 4055011111111111
    //      FS: =
    //      EXPIRATION: 9912
    //      SERVICE CODE: 020
    //      DESCRICRETIONARY DATA: 00000860109      
    //      ES: ?

    //DOCUMENTATION : 

        // Note. Both AccountHolderName and 
        //       Sample_Track_1 is accessible thru _CardParser.AccountHolderName
        //       and CardParser.Track1 respectively

        // let
        //
        //      CardParser _CardParser as new CardParser
        //      Sample_Track_1 as String = "%B4055011111111111^<NAME>^99121010000030800000860000000000***469012*******?"
        //      Sample_Track_2 as String = ";4055011111111111020=99122011234500086010?"


        // Parse Tracks 1 Only:
        //              
        // Response_Code = _CardParser.ParseTrack1(Sample_Track_1)


        // Parse Tracks 2 Only:
        //              
        // Response_Code = _CardParser.ParseTrack2(Sample_Track_2)


        // Parse Tracks 1 and 2: 
        //              
        // Response_Code = _CardParser.ParseAllTracks(Sample_Track_1 & Sample_Track_2)


        // Response_Code : the values are either: [0] - Failed,
        //                                        [1] - Success for Track 1 only, 
        //                                        [2] - Success for Track 2 only,
        //                                    [1 | 2] - Success for Track 1 and 2
    
        

    #endregion Documentation

    public class CardParser
    {
        #region DataMembers

        /// <summary>
        /// Track1 and Track2 start null, but the constructor's Clear() sets every parsed field to
        /// "" before any use.
        /// </summary>
        private string _Track1;
        private string _Track2;
        private string _PAN = "";
        private string _AccountHolderName = "";
        private string _ExpDate = "";
        private string _ServiceCode = "";
        private string _DiscretionaryData;
        private string _AdditionalInformation;
        private string _FormatCode;

        private string _track1SS = "%";
        private string _track1FS = "^";
        private string _track1ES = "?";

        private string _track2SS = ";";
        private string _track2FS = "=";
        private string _track2ES = "?";

        #endregion Temporary DataMembers

        public CardParser()
        {
            Clear();
        }

        #region Properties

        #region Track 1 Properties

        public string Track1SS
        {
            get 
            { 
                return _track1SS; 
            }
            set 
            {
                // Null values and values that are not one character after trimming are ignored
                // silently. The untrimmed value is stored, so " %" is accepted with its space and
                // ends up in the regex.
                if (value != null && value.Trim().Length == 1)
                {
                    _track1SS = value; 
                }
            }
        }

        public string Track1FS
        {
            get 
            { 
                return _track1FS; 
            }
            set
            {
                if (value != null && value.Trim().Length == 1)
                {
                    _track1FS = value;
                }   
            }
        }

        public string Track1ES
        {
            get 
            { 
                return _track1ES;
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    _track1ES = value;
                }
            }
        }

        #endregion Track 1 Properties

        #region Track 2 Properties

        public string Track2SS
        {
            get 
            {
                return _track2SS; 
            }
            set
            {
                if (value != null && value.Trim().Length == 1)
                {
                    _track2SS = value;
                }
            }
        }

        public string Track2FS
        {
            get 
            { 
                return _track2FS; 
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    _track2FS = value;
                }
            }
        }

        public string Track2ES
        {
            get 
            { 
                return _track2ES; 
            }
            set 
            {
                if (value != null && value.Trim().Length == 1)
                {
                    _track2ES = value;
                }
            }
        }

        #endregion Track 2 Properties

        public string Track1
        {
            get { return _Track1; }
        }

        public string Track2
        {
            get { return _Track2; }
        }

        public string PAN // for track 2 and 1
        {
            get { return _PAN; }

            set { _PAN = value; }
        }

        public string AccountHolderName
        {
            get { return _AccountHolderName; }
        }

        public string ExpDate
        {
            get { return _ExpDate; }
        }

        public string ServiceCode
        {
            get { return _ServiceCode; }
        }

        public string DiscretionaryData
        {
            get { return _DiscretionaryData; }
        }
        public string AdditionalInformation
        {
            get { return _AdditionalInformation; }
        }

        // --- Non ISO/ABA standards ---
        public string FormatCode
        {
            get { return _FormatCode; }
        }

        #endregion Properties

        #region Public Methods

        public int ParseTrack1(String input)
        {
            //regular expression to generate match
            string track1_Regx = _track1SS + ".[^\\?]+\\" + _track1ES;

            //input(raw) passed is matched against the regular expression
            Regex reg = new Regex(track1_Regx);
            // Only the first match in the input is used. In combined input this is the first span
            // from SS up to the next '?'.
            Match ma = reg.Match(input);

            //C# merely returns a Fail flag if the input(data passed) does not match up with the reg exp
            if (ma.Success)
            {
                string matchValue_Track1;

                matchValue_Track1 = ma.Value;
                _Track1 = matchValue_Track1;

                if (matchValue_Track1.Length > 3)
                {
                    // Strips the start and end sentinel, leaving for example
                    // "B4055...^NAME^9912..." to be split.
                    string trimedTrackCode = matchValue_Track1.Substring(1, matchValue_Track1.Length - 2);
                    // Only the first character of the field separator is used for splitting.
                    string[] bigSplittedCode = trimedTrackCode.Split(_track1FS[0]);

                    if (bigSplittedCode.Length > 0 && bigSplittedCode[0].Length > 1)
                    {
                        // The first character of the first field is taken as the format code even
                        // when it is a digit.
                        _FormatCode = bigSplittedCode[0].Substring(0, 1);

                        // just to make sure it's not duplicate
                        if (_PAN != bigSplittedCode[0].Substring(1))
                        {
                            // if numeric then format code might be missing
                            if (_FormatCode[0] >= '0' && _FormatCode[0] <= '9')
                                _PAN = bigSplittedCode[0];
                            else
                                _PAN = bigSplittedCode[0].Substring(1);
                        }
                    }

                    if (bigSplittedCode.Length > 1 && bigSplittedCode[1].Length >= 0)
                    {
                        _AccountHolderName = bigSplittedCode[1];
                    }

                    if (bigSplittedCode.Length > 2 && bigSplittedCode[2].Length > 3)
                    {
                        // Example: a field starting "9912" gives ExpDate "1299". The first two and
                        // last two digits of the first four are swapped.
                        if (_ExpDate != bigSplittedCode[2].Substring(0, 4))
                        {
                            _ExpDate = bigSplittedCode[2].Substring(0, 4);

                            // date is reformated to fit the 'invention' ... old format is MMYY, new format is YYMM
                            _ExpDate = _ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }

                        if (bigSplittedCode[2].Length >= 7)
                        {
                            // The service code is characters 4 to 6 of the third field. It is left
                            // unchanged when the field is shorter than 7 characters.
                            _ServiceCode = bigSplittedCode[2].Substring(4, 3);
                        }

                        if (bigSplittedCode[2].Length > 7)
                        {
                            // Everything after the service code goes to AdditionalInformation.
                            // Track 2 puts the same part into DiscretionaryData instead.
                            _AdditionalInformation = bigSplittedCode[2].Substring(7);
                        }
                    }
                }

                return 1; // success for track 1
            }
            return 0; // no track 1
        }

        public int ParseTrack2(String input)
        {
            //regular expression to generate match
            string track2_Regx = _track2SS + "[0-9:<=>]+\\" + _track2ES;

            //input(raw) passed is matched against the regular expression
            Regex reg = new Regex(track2_Regx);
            Match ma = reg.Match(input);

            //C# merely returns a Fail flag if the input(data passed) does not match up with the reg exp
            if (ma.Success)
            {
                string matchValue_Track2;

                matchValue_Track2 = ma.Value;
                _Track2 = matchValue_Track2;

                if (matchValue_Track2.Length > 3)
                {
                    // Strips the start and end sentinel before splitting on the first character of
                    // the field separator.
                    string trimedTrackCode = matchValue_Track2.Substring(1, matchValue_Track2.Length - 2);
                    string[] bigSplittedCode = trimedTrackCode.Split(_track2FS[0]);


                    if (bigSplittedCode.Length > 0 && bigSplittedCode[0].Length > 1)
                    {
                        // Unlike track 1, track 2 overwrites the PAN unconditionally with the
                        // whole first field.
                        _PAN = bigSplittedCode[0].Substring(0);
                    }

                    if (bigSplittedCode.Length > 1 && bigSplittedCode[1].Length > 3)
                    {
                        // Same swap as track 1: the field "9912..." gives ExpDate "1299".
                        if (_ExpDate != bigSplittedCode[1].Substring(0, 4))
                        {
                            _ExpDate = bigSplittedCode[1].Substring(0, 4);

                            // date is reformated to fit the 'invention' ... old format is MMYY, new format is YYMM
                            _ExpDate = _ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }

                        if (bigSplittedCode[1].Length >= 7)
                        {
                            _ServiceCode = bigSplittedCode[1].Substring(4, 3);
                        }

                        if (bigSplittedCode[1].Length > 7)
                        {
                            // Everything after the service code goes to DiscretionaryData.
                            _DiscretionaryData = bigSplittedCode[1].Substring(7);
                        }
                    }
                }

                return 2; // success for track 2
            }
            return 0; // no track 2
        }

        public int ParseAllTracks(String input)
        {
            // return code ~ 1/0: 1 for success track 1 match / 0 for failed track 1 match
            //               : 2/0: 2 for success track 2 match / 0 for failed track 2 match
            //               : 1/2: sum of above
            int responsecode = 0;

            // Track 1 runs first, so the PAN from track 2 always wins when both tracks match. The
            // result is 0, 1, 2 or 3.
            responsecode += ParseTrack1(input);
            responsecode += ParseTrack2(input);

            if (responsecode > 3)
            {
                return responsecode * -1;
            }
            return responsecode; // successfull for track 1, track 2 or both
        }

        #endregion Public Methods

        /// <summary>
        /// Picks an issuer code from prefix and length and returns clsConfig.codeval for it. With
        /// no match it returns "" and leaves strcode unchanged. The order of the checks matters. A
        /// number starting 34 or 37 whose length is not 15 returns "" without trying the later
        /// branches.
        /// </summary>
        public string numtocomp(string _cardno, ref string strcode)
        {
            if (_cardno.StartsWith("4") && _cardno.Length == 16)
            {
                strcode = "CP100";
                return clsConfig.codeval("CP100");
            }
            else if (_cardno.StartsWith("5") && _cardno.Length == 16)
            {
                strcode = "CP101";
                return clsConfig.codeval("CP101");
            }
            else if (_cardno.StartsWith("37") || _cardno.StartsWith("34"))
            {
                if (_cardno.Length == 15)
                {
                    strcode = "CP102";
                    return clsConfig.codeval("CP102");
                }
            }
            else if (_cardno.StartsWith("6011") && _cardno.Length == 16)
            {
                strcode = "CP103";
                return clsConfig.codeval("CP103");
            }
            else if ((_cardno.StartsWith("30") || _cardno.StartsWith("36") ||
                (_cardno.StartsWith("38") && !_cardno.StartsWith("389"))))
            {
                strcode = "CP104";
                return clsConfig.codeval("CP104");
            }
            else if (_cardno.StartsWith("389"))
            {
                strcode = "CP105";
                return clsConfig.codeval("CP105");
            }
            else if (_cardno.StartsWith("18") || _cardno.StartsWith("21"))
            {
                strcode = "CP106";
                return clsConfig.codeval("CP106");
            }
            return "";
        }

        /// <summary>
        /// Resets only the parsed values. The sentinel and separator settings are kept.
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

        public CardParser Clone()
        {
            // The new instance is cleared by its constructor, then every field, including the
            // sentinels, is copied over.
            CardParser cp = new CardParser();
            cp._AccountHolderName = this._AccountHolderName;
            cp._AdditionalInformation = this._AdditionalInformation;
            cp._DiscretionaryData = this._DiscretionaryData;
            cp._ExpDate = this._ExpDate;
            cp._FormatCode = this._FormatCode;
            cp._PAN = this._PAN;
            cp._ServiceCode = this._ServiceCode;
            cp._Track1 = this._Track1;
            cp._track1ES = this._track1ES;
            cp._track1FS = this._track1FS;
            cp._track1SS = this._track1SS;
            cp._Track2 = this._Track2;
            cp._track2ES = this._track2ES;
            cp._track2FS = this._track2FS;
            cp._track2SS = this._track2SS;
            return cp;

        }
    }
}
