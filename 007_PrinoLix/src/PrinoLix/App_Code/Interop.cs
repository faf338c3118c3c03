/*
 * Groups helpers used elsewhere in the program: a license check that reads encrypted expiry text
 * from two HKEY_CLASSES_ROOT subkeys, a process and GUID lookup under the same keys, a card brand
 * guess from leading digits, a magnetic-stripe track parser, two registry root handles and an XML
 * pretty-printer. CardTrack.ParseCardTrack is where the pieces meet: it splits a reader string
 * into tracks, takes the account number, name and expiry from track 1 or track 2, then asks
 * CardType.GetCardType for the issuer. The activation and GUID helpers share the two subkey names
 * and the key held by EncryptionUtil.Encryption.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace PrinoLix.App_Code
{
    #region Activation
    public static class Activation
    {
        /// <summary>
        /// Runs the genuine check first and then the trial check, and returns true if either
        /// passes. Both calls run before the test, so an exception from either one reaches the
        /// caller, for example from a missing value or an unparsable date.
        /// </summary>
        public static bool CheckActivation()
        {
            bool isActiv = false;

            bool isActivatedSoft = CheckRegistryForGenuine();
            bool isActivatedTrial = CheckRegistryForTrial();
            if (isActivatedSoft || isActivatedTrial)
            {
                isActiv = true;
            }
            else
            {
                isActiv = false;
            }

            return isActiv;
        }

        /// <summary>
        /// Reads value "ED" from the PrinoLixSolutions subkey of HKEY_CLASSES_ROOT and decrypts it
        /// with SoftActKey. An absent key or empty plain text means inactive. The literal text
        /// "MM/DD/YY" means no expiry, and any other text is parsed as an expiry date.
        /// </summary>
        private static bool CheckRegistryForGenuine()
        {
            bool isActiv = false;
            Microsoft.Win32.RegistryKey className = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("PrinoLixSolutions");
            if (className != null)
            {
                // GetValue returns null when the value is absent, and ToString on null throws, so
                // a key without "ED" raises an exception instead of returning false.
                string storedData = className.GetValue("ED").ToString();

                storedData = EncryptionUtil.Encryption.Decrypt(storedData, EncryptionUtil.Encryption.SoftActKey);
                if (string.IsNullOrEmpty(storedData))
                {
                    isActiv = false;  // Invalid Activation
                }
                else
                {
                    // An exact, case-sensitive match on this placeholder grants lifetime use. It
                    // is tested before parsing because DateTime.Parse would reject the text.
                    if (storedData == "MM/DD/YY")
                    {
                        isActiv = true;  // Lifetime Validity
                    }
                    else
                    {
                        // Now is turned into text and parsed back with the current culture, which
                        // drops fractions of a second. The stored expiry is parsed with the same
                        // culture, so the stored text must follow the machine's date format.
                        string currDate = DateTime.Now.ToString();
                        DateTime expirationDate = DateTime.Parse(storedData);
                        System.DateTime currentDate = System.DateTime.Parse(currDate);
                        // Only a strictly earlier expiry counts as expired, so an expiry equal to
                        // the current moment still passes.
                        if (expirationDate < currentDate)
                        {
                            isActiv = false; // Expired Activation
                        }
                        else
                        {
                            isActiv = true; // Limited Time Validity
                        }
                    }
                }

            }
            else
            {
                isActiv = false;
            }

            return isActiv;
        }

        /// <summary>
        /// Follows the same steps as the genuine check, but uses the systemPrinoLixSolutions subkey
        /// and its "sysflag" value, and compares whole days in the invariant culture.
        /// </summary>
        private static bool CheckRegistryForTrial()
        {
            bool isActiv = false;
            Microsoft.Win32.RegistryKey className = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("systemPrinoLixSolutions");
            if (className != null)
            {
                string storedData = className.GetValue("sysflag").ToString();

                storedData = EncryptionUtil.Encryption.Decrypt(storedData, EncryptionUtil.Encryption.SoftActKey);
                if (string.IsNullOrEmpty(storedData))
                {
                    isActiv = false;  // Invalid Activation
                }
                else
                {
                    System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;

                    // The decrypted text must end in a two-digit year. "20" is put before those
                    // two digits so the parse sees a four-digit year: text ending in nn becomes
                    // text ending in 20nn. Text shorter than two characters throws in Substring.
                    string lastTwoDigits = "20" + storedData.Substring(storedData.Length - 2);
                    storedData = storedData.Substring(0, storedData.Length - 2);
                    storedData += lastTwoDigits;

                    // The invariant culture reads the month before the day.
                    DateTime expirationDate = DateTime.Parse(storedData, provider);
                    // Formatting today as MM/dd/yyyy and parsing it back strips the time of day.
                    // The trial therefore stays valid through the whole expiry day and ends only
                    // once today is later.
                    string currDate = DateTime.Now.ToString("MM/dd/yyyy", provider);
                    DateTime trialDate = DateTime.Parse(currDate, provider);
                    if (expirationDate < trialDate)
                    {
                        isActiv = false; // Expired Activation
                    }
                    else
                    {
                        isActiv = true; // Limited Time Validity
                    }

                }
            }
            else
            {
                isActiv = false;
            }

            return isActiv;
        }
    }
    #endregion

    #region ProcessRunning
    public static class ProcessRunning
    {
        /// <summary>
        /// GetProcessesByName matches the process name without its extension. Any running process
        /// of that name makes this true, including the caller's own process if it carries the name.
        /// </summary>
        public static bool CheckAppRunning()
        {
            Process[] processCollection = Process.GetProcessesByName("PrinoLixSolutions");
            if (processCollection.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the decrypted "GUID" value. The trial subkey wins when both subkeys exist, and
        /// an empty string comes back when neither does. An empty stored value is returned as is,
        /// without decryption.
        /// </summary>
        public static string GetAssemblyGUID()
        {
            string SoftGuid = "PrinoLixSolutions";
            string TrialGuid = "systemPrinoLixSolutions";

            string storedData = string.Empty;
            Microsoft.Win32.RegistryKey softActVal = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(SoftGuid);
            Microsoft.Win32.RegistryKey trialActVal = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(TrialGuid);
            if (trialActVal != null)
            {
                storedData = trialActVal.GetValue("GUID").ToString();
            }
            else if (softActVal != null)
            {
                storedData = softActVal.GetValue("GUID").ToString();
            }

            if (storedData != "")
            {
                storedData = EncryptionUtil.Encryption.Decrypt(storedData, EncryptionUtil.Encryption.SoftActKey);
            }
            return storedData;
        }
    }
    #endregion

    #region Card Type
    public static class CardType
    {
        #region Get Card Type

        /// <summary>
        /// Guesses the brand from leading digits in a fixed order: two-digit prefixes, then
        /// four-digit prefixes, then the range 300 to 305, then a first digit of 3 or 4. The first
        /// match wins, so a number starting 36 is Diners before the single-digit rule could call it
        /// JCB. Examples: "6011…" misses every two-digit case and becomes Discover at the
        /// four-digit step, "302…" becomes Diners by range, and "35…" falls through to JCB.
        /// </summary>
        public static string GetCardType(string strCardNo)
        {
            string _cardType = "Unknown";
            // An empty number, as a parse without track 1 or 2 leaves it, is of unknown type. A
            // number of one character throws here.
            if (string.IsNullOrEmpty(strCardNo))
                return _cardType;
            switch (strCardNo.Substring(0, 2))
            {
                case "34":
                case "37":
                    _cardType = "Amex";
                    break;
                case "36":
                    _cardType = "Diners";
                    break;
                case "38":
                    _cardType = "Carte Blanche";
                    break;
                case "51":
                case "52":
                case "53":
                case "54":
                case "55":
                    _cardType = "MasterCard";
                    break;
            }
            if (_cardType == "Unknown")
            {
                // This step needs at least four characters. A two- or three-character number
                // without a two-digit match throws here.
                switch (strCardNo.Substring(0, 4))
                {
                    case "2014":
                    case "2149":
                        _cardType = "EnRoute";
                        break;
                    case "2131":
                    case "1800":
                        _cardType = "JCB";
                        break;
                    case "6011":
                        _cardType = "Discover";
                        break;
                }
            }
            // Convert.ToInt32 throws if the first three characters are not digits.
            if ((_cardType == "Unknown") && (Convert.ToInt32(strCardNo.Substring(0, 3)) >= 300) && (Convert.ToInt32(strCardNo.Substring(0, 3)) <= 305))
            {
                _cardType = "Diners";
            }
            if (_cardType == "Unknown")
            {
                switch (strCardNo.Substring(0, 1))
                {
                    case "3":
                        _cardType = "JCB";
                        break;
                    case "4":
                        _cardType = "Visa";
                        break;
                }
            }
            return _cardType;

        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Holds the result of a ParseCardTrack call: validity flags, sentinel positions, raw track
    /// text and the fields taken from it. Sentinel indexes are set only on the paths a parse
    /// reaches, so a reused instance can keep indexes from an earlier input.
    /// </summary>
    public class CardTrack
    {
        #region Local Variables
        /// <summary>
        /// Tells whether the character after '%' on track 1 is a format letter that must be skipped
        /// before the account number.
        /// </summary>
        private const string LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        #endregion

        #region Properties

        public bool IsTrack1Valid { get; set; }

        public bool IsTrack2Valid { get; set; }

        public bool IsTrack3Valid { get; set; }

        private bool m_IsTrack1 = true;
        public bool IsTrack1
        {
            get { return m_IsTrack1; }
            set { m_IsTrack1 = value; }
        }

        public int T1_IndexOfStartSentinel { get; set; }

        public int T1_IndexOfEndSentinel { get; set; }

        public int T2_IndexOfStartSentinel { get; set; }

        public int T2_IndexOfEndSentinel { get; set; }

        public int T3_IndexOfStartSentinel { get; set; }

        public int T3_IndexOfEndSentinel { get; set; }

        public string Track1Data { get; set; }

        public string Track2Data { get; set; }

        public string Track3Data { get; set; }

        public string PAN { get; set; }

        public string CardHolder { get; set; }

        public string CardIssuer { get; set; }

        public string ExpDate { get; set; }

        /// <summary>
        /// Starts as "Keyed" and becomes "Swiped" once any track is found with both sentinels.
        /// </summary>
        private string m_EntryMethod = "Keyed";
        public string EntryMethod
        {
            get { return m_EntryMethod; }
            set { m_EntryMethod = value; }
        }

        #endregion // Properties
        #region function

        /// <summary>
        /// Finds up to three tracks in one reader string by their sentinels. Track 1 runs from '%'
        /// to the next '?', and tracks 2 and 3 each run from the next ';' after the previous valid
        /// track to the following '?'. Worked example: for "%B4012^A^2345?;4012=2345?", track 1
        /// spans 0 to 13 and track 2 spans 14 to 24. PAN becomes "4012", CardHolder "A", ExpDate
        /// "2345", EntryMethod "Swiped" and the issuer Visa. A null input throws at the first
        /// IndexOf.
        /// </summary>
        public void ParseCardTrack(string strTrack)
        {
            T1_IndexOfStartSentinel = strTrack.IndexOf("%", 0);    // Index of Track 1 Starting Sentinel

            if (T1_IndexOfStartSentinel < 0)                    // '%' sentinal was not found
            {
                IsTrack1Valid = false;
            }
            else
            {
                IsTrack1Valid = true;
            }
            if (IsTrack1Valid)
            {
                // The search starts on '%' itself, which cannot match '?', so it finds the first
                // '?' after the start sentinel.
                T1_IndexOfEndSentinel = strTrack.IndexOf("?", T1_IndexOfStartSentinel);    // Index of Track 1 Ending Sentinel
                if (T1_IndexOfEndSentinel < 0)                  // no ending sentinel was found
                {
                    IsTrack1Valid = false;
                }
                else
                {
                    IsTrack1Valid = true;
                    EntryMethod = "Swiped";
                }
            }

            if (IsTrack1Valid)
            {
                // Track 2 is looked for only after track 1 ends, so a ';' inside track 1 text is
                // not taken as its start.
                T2_IndexOfStartSentinel = strTrack.IndexOf(";", (T1_IndexOfEndSentinel + 1)); // Index of Track 2 Starting Sentinel
            }
            else
            {
                T2_IndexOfStartSentinel = strTrack.IndexOf(";", 0);  // T2 Start Sentinel
            }

            if (T2_IndexOfStartSentinel < 0)                    // ';' sentinel was not found
            {
                IsTrack2Valid = false;
            }
            else
            {
                T2_IndexOfEndSentinel = strTrack.IndexOf("?", (T2_IndexOfStartSentinel + 1));   // Index of Track 2 Ending Sentinel
                if (T2_IndexOfEndSentinel < 0)                  // no ending sentinel was found
                {
                    IsTrack2Valid = false;
                }
                else
                {
                    IsTrack2Valid = true;
                    EntryMethod = "Swiped";
                }

                if (IsTrack2Valid)
                {
                    string endSenParse = "";

                    if (IsTrack1Valid && IsTrack2Valid)
                    {
                        // With both tracks valid, the length is measured from track 1's end. In
                        // the example it is 24 − 13 = 11 from index 14, exactly ";4012=2345?".
                        endSenParse = strTrack.Substring(T2_IndexOfStartSentinel, (T2_IndexOfEndSentinel - T1_IndexOfEndSentinel));
                    }
                    else if (!IsTrack1Valid && IsTrack2Valid)
                    {
                        if (T2_IndexOfStartSentinel == 0)
                        {
                            endSenParse = strTrack.Substring(T2_IndexOfStartSentinel, (T2_IndexOfEndSentinel + 1));
                        }
                        else
                        {
                            endSenParse = strTrack.Substring(T2_IndexOfStartSentinel, (T2_IndexOfEndSentinel - T2_IndexOfStartSentinel + 1));
                        }
                    }

                    // Counts '=' by splitting: n separators give n + 1 parts. A span with more
                    // than one '=' is rejected as track 2, and EntryMethod goes back to "Keyed",
                    // overriding a "Swiped" set by track 1.
                    int nCountOfEqualChars = endSenParse.Split('=').Length - 1;

                    if (nCountOfEqualChars > 1)
                    {
                        IsTrack2Valid = false;
                        EntryMethod = "Keyed";
                    }
                }
            }


            // The track 3 search begins after the last valid track. When track 2 was rejected for
            // extra '=', the search restarts after track 1 and can find the same ';' that track 2
            // used.
            if (IsTrack2Valid)
            {
                T3_IndexOfStartSentinel = strTrack.IndexOf(";", (T2_IndexOfEndSentinel + 1));
            }
            else if (IsTrack1Valid)
            {
                T3_IndexOfStartSentinel = strTrack.IndexOf(";", (T1_IndexOfEndSentinel + 1));
            }
            else
            {
                T3_IndexOfStartSentinel = strTrack.IndexOf(";", 0);
            }

            if (T3_IndexOfStartSentinel < 0)
            {
                IsTrack3Valid = false;
            }
            else
            {
                T3_IndexOfEndSentinel = strTrack.IndexOf("?", (T3_IndexOfStartSentinel + 1));
                if (T3_IndexOfEndSentinel < 0)
                {
                    IsTrack3Valid = false;
                }
                else
                {
                    IsTrack3Valid = true;
                    EntryMethod = "Swiped";
                }
            }


            if (IsTrack1Valid)
            {
                // Track 1 text is taken from index 0 rather than from '%'. Anything before the
                // sentinel is kept and ends up in field 0 of the '^' split below.
                Track1Data = strTrack.Substring(0, (T1_IndexOfEndSentinel + 1));
            }

            if (IsTrack2Valid)
            {
                if (IsTrack1Valid)
                {
                    // Track 2 text starts right after track 1's '?', so it includes any characters
                    // between the two tracks.
                    Track2Data = strTrack.Substring((T1_IndexOfEndSentinel + 1), (T2_IndexOfEndSentinel - T1_IndexOfEndSentinel));
                }
                else
                {
                    if (T2_IndexOfStartSentinel == 0)
                    {
                        Track2Data = strTrack.Substring(T2_IndexOfStartSentinel, (T2_IndexOfEndSentinel + 1));
                    }
                    else
                    {
                        Track2Data = strTrack.Substring(T2_IndexOfStartSentinel, (T2_IndexOfEndSentinel - T2_IndexOfStartSentinel + 1));
                    }
                }
            }

            // Exactly one of the four validity combinations below applies. Each one starts track 3
            // after the last valid end sentinel.
            if (IsTrack3Valid)
            {
                if (IsTrack1Valid && IsTrack2Valid)
                {
                    Track3Data = strTrack.Substring((T2_IndexOfEndSentinel + 1), (T3_IndexOfEndSentinel - T2_IndexOfEndSentinel));
                }
                if (IsTrack1Valid && !IsTrack2Valid)
                {
                    Track3Data = strTrack.Substring((T1_IndexOfEndSentinel + 1), (T3_IndexOfEndSentinel - T1_IndexOfEndSentinel));
                }
                if (!IsTrack1Valid && IsTrack2Valid)
                {
                    Track3Data = strTrack.Substring((T2_IndexOfEndSentinel + 1), (T3_IndexOfEndSentinel - T2_IndexOfEndSentinel));
                }
                if (!IsTrack1Valid && !IsTrack2Valid)
                {
                    Track3Data = strTrack.Substring(0, (T3_IndexOfEndSentinel + 1));
                }
            }


            if (IsTrack1Valid)
            {
                // Track 1 fields are separated by '^': account number, name, then expiry and
                // further data. A split with fewer parts leaves the later fields at the empty
                // strings set in case 0.
                string[] TrackSplit = Track1Data.Split('^');

                for (int i = 0; i < TrackSplit.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            // Skips '%' and, when the next character is a letter, that format code
                            // too. Field 0 must have at least two characters or Substring throws.
                            if (LETTERS.IndexOf(((TrackSplit[0]).Substring(1, 1))) < 0)
                            {
                                PAN = (TrackSplit[0]).Substring(1);
                            }
                            else
                            {
                                PAN = (TrackSplit[0]).Substring(2);
                            }
                            PAN = PAN.Replace("?", "");
                            CardHolder = "";
                            ExpDate = "";
                            break;
                        case 1:
                            // '?' is stripped because a track with only two fields ends its name
                            // with the end sentinel.
                            CardHolder = (TrackSplit[1]).Substring(0);
                            CardHolder = CardHolder.Replace("?", "");
                            break;
                        case 2:
                            // Only the first four characters are kept, and a shorter third field
                            // throws.
                            ExpDate = (TrackSplit[2]).Substring(0, 4);
                            break;
                    }
                }
            }
            if (!IsTrack1Valid && IsTrack2Valid)
            {
                // Track 2 is read only when track 1 is absent. It is split on '=' into the account
                // number and the data after it.
                int nCountOfEqualChars = Track2Data.Split('=').Length - 1;

                if (nCountOfEqualChars > 0)
                {
                    string[] TrackSplit = Track2Data.Split('=');
                    for (int i = 0; i < TrackSplit.Length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                PAN = (TrackSplit[0]).Substring(1);
                                ExpDate = "";
                                break;
                            case 1:
                                // The length check leaves ExpDate empty when fewer than four
                                // characters follow '='. For example, ";4012=2345?" gives PAN
                                // "4012" and ExpDate "2345".
                                if (TrackSplit[1].Length > 3)
                                {
                                    ExpDate = (TrackSplit[1]).Substring(0, 4);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // With no '=', the whole track minus its sentinels becomes the account number.
                    PAN = (Track2Data).Replace(";", "").Replace("?", "");
                }
            }

            // Fields of absent tracks are blanked so no text from a previous parse survives.
            if (!IsTrack1Valid && !IsTrack2Valid)
            {
                Track1Data = "";
                Track2Data = "";
                PAN = "";
                ExpDate = "";
                CardHolder = "";


            }
            else if (!IsTrack1Valid && IsTrack2Valid)
            {
                Track1Data = "";
                CardHolder = "";
            }
            else if (IsTrack1Valid && !IsTrack2Valid)
            {
                Track2Data = "";
            }

            if (!IsTrack3Valid)
            {
                Track3Data = "";
            }

            // When neither track 1 nor track 2 is valid, PAN is "" here and the issuer is "Unknown".
            CardIssuer = CardType.GetCardType(PAN);
        }
        #endregion

    }

    /// <summary>
    /// Predefined registry root handles as UIntPtr, the form that native registry functions accept
    /// for HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER.
    /// </summary>
    public static class RegHive
    {
        public static UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)0x80000002;
        public static UIntPtr HKEY_CURRENT_USER = (UIntPtr)0x80000001;
    }

    public static class XMLFormation
    {
        /// <summary>
        /// Returns the input re-indented, or an empty string for null or empty input. The text is
        /// loaded with XmlResolver set to null so external references are not resolved. It is then
        /// written as indented UTF-16 into a memory stream and read back. Malformed XML raises
        /// XmlException, which the catch passes on unchanged.
        /// </summary>
        public static string FormatXML(string strXML)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(strXML))
            {
                MemoryStream mStrem = new MemoryStream();
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(mStrem, Encoding.Unicode);
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.XmlResolver = null;
                try
                {
                    document.LoadXml(strXML);
                    writer.Formatting = System.Xml.Formatting.Indented;
                    document.WriteContentTo(writer);
                    writer.Flush();
                    mStrem.Flush();
                    // Without rewinding, the reader would start at the end of the written data and
                    // return an empty string.
                    mStrem.Position = 0;

                    StreamReader sReader = new StreamReader(mStrem);
                    str = sReader.ReadToEnd();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return str;
        }
    }
}
