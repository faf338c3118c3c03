/*
 * Provides stateless helpers: an append-only logger that swallows errors, conversion between ASCII
 * text and lowercase hex, card-brand checks and regex extraction from magnetic stripe text. Each
 * brand check tests length and a leading-digit prefix, then calls IsValidCardNumber for the Luhn
 * checksum; ExtractCardIssuer tries the brands in turn. The two swipe extractors strip one track's
 * sentinels, leaving text in the form the per-track extractors search for number, expiry and name.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Globalization;

namespace UChargeLibrary
{
    internal static class Utility
    {
        /// <summary>
        /// 當開發者要直接log到本機端的檔案時，可使用此function
        /// 不在public 規格之內
        /// </summary>
        /// <param name="msg"></param>
        public static void Log(string msg)
        {
            // A null message writes nothing, not even a line break.
            if (msg == null)
            {
                return;
            }

            FileStream logFile = null;
            try
            {
                // Bytes follow Encoding.Default, so the file's encoding depends on the runtime and
                // machine.
                byte[] bytes = Encoding.Default.GetBytes(msg + "\r\n");

                //get the current execution paths		
                string executionPath = Assembly.GetExecutingAssembly().Location;
                // Keeps the assembly path up to its last backslash, e.g. C:\app\lib.dll gives
                // C:\app\, so the log sits beside the assembly.
                int pos = executionPath.LastIndexOf('\\');
                executionPath = executionPath.Substring(0, pos + 1);
                string logPath = executionPath + "ucharge.log.txt";

                //set up the log file
                logFile = File.Open(logPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                logFile.Write(bytes, 0, bytes.Length);
                logFile.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if(logFile != null)
                {
                    logFile.Close();
                }
            }
        }

        /// <summary>
        /// Each character becomes two lowercase hex digits, e.g. "AB" gives "4142"; under ASCII,
        /// characters above 0x7F become '?' and so "3f".
        /// </summary>
        public static string ConvertStringToHexString(string str)
        {
            string strHex = string.Empty;
            byte[] bytes = Encoding.ASCII.GetBytes(str);
            foreach(byte b in bytes)
            {
                strHex += b.ToString("x2", CultureInfo.CurrentCulture);
            }
            return strHex;
        }

        public static byte[] ConvertHexStringToHexByteArray(string str)
        {
            // Two hex digits make one byte, so an odd length throws UtilityException before
            // parsing; an empty string yields an empty array.
            if(str.Length % 2 != 0)
            {
                throw new UtilityException("parameter must be odd number.");
            }

            byte[] bytes = new byte[str.Length / 2];
            try
            {
                for (int i = 0; i < str.Length; i = i + 2)
                {
                    string hex = str.Substring(i, 2);
                    // Parses each pair as base 16 in either case, e.g. "4f" or "4F" gives 79; a
                    // non-hex pair raises FormatException, rethrown below as UtilityException with
                    // the original message.
                    int num = Convert.ToInt32(hex, 16);
                    bytes[i / 2] = (byte)num;
                }
            }
            catch (FormatException e)
            {
                throw new UtilityException(string.Format(CultureInfo.CurrentCulture,
                    "Error Message: {0}\tparameter only have hex value([0-9] or [A-F])", e.Message));
            }

            return bytes;
        }

        #region Card Number Checking Method
        public static bool IsValidVisaCard(string cardNum)
        {
            int length = cardNum.Length;
            switch (length)
            {
                case 13: // Visa
                case 16: // Visa
                    // Only the first digit is checked; a non-digit there makes int.Parse throw
                    // FormatException rather than return false.
                    int issuer = int.Parse(cardNum.Substring(0, 1));
                    if (issuer != 4)
                    {
                        return false;
                    }
                    if (!IsValidCardNumber(cardNum))
                    {
                        return false;
                    }
                    return true;
            }
            return false;
        }

        public static bool IsValidMasterCard(string cardNum)
        {
            int length = cardNum.Length;
            if (length != 16)
            {
                return false;
            }

            // The first two digits must be 51 to 55 inclusive, e.g. "5412..." passes and "5612..."
            // fails.
            int issuer = int.Parse(cardNum.Substring(0, 2));
            if (issuer < 51 || issuer > 55)
            {
                return false;
            }
            if (!IsValidCardNumber(cardNum))
            {
                return false;
            }
            return true;
        }

        public static bool IsValidAmexCard(string cardNum)
        {
            int length = cardNum.Length;
            if (length != 15)
            {
                return false;
            }

            int issuer = int.Parse(cardNum.Substring(0, 2));
            switch (issuer)
            {
                case 34:
                case 37:
                    if (!IsValidCardNumber(cardNum))
                    {
                        return false;
                    }
                    return true;
            }
            return false;
        }

        public static bool IsValidDinersClubCard(string cardNum)
        {
            int length = cardNum.Length;
            if (length != 14)
            {
                return false;
            }

            int issuer = int.Parse(cardNum.Substring(0, 2));
            if (issuer != 36)
            {
                return false;
            }
            if (!IsValidCardNumber(cardNum))
            {
                return false;
            }
            return true;
        }

        public static bool IsValidDiscoverCard(string cardNum)
        {
            int length = cardNum.Length;
            if (length != 16)
            {
                return false;
            }

            // Reads the first seven digits as one number; the empty branches only mark acceptance,
            // and a value outside every listed range returns false before the checksum.
            int issuer = int.Parse(cardNum.Substring(0, 7));
            if (issuer >= 6011000 && issuer <= 6011090)
            {
            }
            else if (issuer >= 6011200 && issuer <= 6011490)
            {
            }
            else if (issuer >= 6011740 && issuer <= 6011749)
            {
            }
            else if (issuer >= 6011770 && issuer <= 6011790)
            {
            }
            else if (issuer >= 6011860 && issuer <= 6011990)
            {
            }
            else if (issuer >= 6500000 && issuer <= 6509990) // start with 65
            {
            }
            else
            {
                return false;
            }

            if (!IsValidCardNumber(cardNum))
            {
                return false;
            }
            return true;
        }

        public static bool IsValidJcbCard(string cardNum)
        {
            int length = cardNum.Length;
            if (length != 14)
            {
                return false;
            }

            int issuer = int.Parse(cardNum.Substring(0, 6));
            if (issuer < 352800 || issuer > 358999)
            {
                return false;
            }
            if (!IsValidCardNumber(cardNum))
            {
                return false;
            }
            return true;
        }

        public static bool IsValidCupCard(string cardNum)
        {
            int length = cardNum.Length;
            if (length != 14)
            {
                return false;
            }

            int issuer = int.Parse(cardNum.Substring(0, 8));
            if (issuer < 62212600 || issuer > 62292599)
            {
                return false;
            }
            if (!IsValidCardNumber(cardNum))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Luhn checksum: non-digits such as spaces or dashes are dropped, 13 to 16 digits must
        /// remain, and they are left-padded to 16 so doubling always starts at the second digit
        /// from the right.
        /// </summary>
        public static bool IsValidCardNumber(string cardNumber)
        {
            int i;
            StringBuilder cardNum = new StringBuilder();
            for (i = 0; i < cardNumber.Length; i++)
            {
                if ("0123456789".IndexOf(cardNumber.Substring(i, 1)) >= 0)
                {
                    cardNum.Append(cardNumber.Substring(i, 1));
                }
            }
            if (cardNum.Length < 13 || cardNum.Length > 16)
            {
                return false;
            }

            // Left-pad card number with zeros as necessary
            for (i = cardNum.Length + 1; i <= 16; i++)
            {
                cardNum.Insert(0, "0");
            }

            int sum = 0;
            int mod1, mod2;
            string cardNumberWithZeroLeftPad = cardNum.ToString();
            for (i = 1; i <= 16; i++)
            {
                // mod1 is 2 at odd positions and 1 at even ones; a doubled digit above 9 loses 9,
                // e.g. 7 doubles to 14 and counts 5.
                mod1 = 1 + i % 2;
                mod2 = int.Parse(cardNumberWithZeroLeftPad.Substring(i - 1, 1)) * mod1;
                if (mod2 > 9)
                {
                    mod2 = mod2 - 9;
                }
                sum += mod2;
            }
            // Example: 4111111111111111 gives 8 for the doubled 4, 2 for each of seven doubled 1s
            // and 1 for each of eight others, 8 + 14 + 8 = 30, so it passes.
            return (sum % 10 == 0);
        }
        #endregion

        #region Info Extract from Swiped Card
        public static string ExtractTrack1DataFromSwipedCard(string swipedCardInfo)
        {
            // Matches %B, up to 19 digits, a caret, 2 to 26 non-caret characters, a caret, four
            // digits, three word characters, then word or space characters up to ?; returns it
            // without % and ?, so it starts with B, or null.
            Regex r = new Regex("%B\\d{0,19}\\^[^\\^]{2,26}\\^\\d{4}\\w{3}[\\s\\w]*\\?");
            Match m = r.Match(swipedCardInfo);
            if (m.Success)
            {
                return m.Value.Substring(1, m.Value.Length - 2);
            }
            return null;
        }

        public static string ExtractTrack2DataFromSwipedCard(string swipedCardInfo)
        {
            // E.g. ";4111111111111111=1234567?" gives "4111111111111111=1234567"; text without
            // this shape gives null.
            Regex r = new Regex(";[0-9]{13,16}=[0-9]{4,31}\\?");
            Match m = r.Match(swipedCardInfo);
            if (m.Success)
            {
                return m.Value.Substring(1, m.Value.Length - 2);
            }
            return null;
        }

        public static CardIssuer ExtractCardIssuer(string cardNum)
        {
            // The brand rules do not overlap in length and prefix, so at most one matches, though
            // a non-digit prefix can make int.Parse throw.
            if (cardNum.Length < 13)
            {
                // card number最短的長度為13
                return CardIssuer.None;
            }

            if (IsValidVisaCard(cardNum))
            {
                return CardIssuer.VISA;
            }
            if (IsValidMasterCard(cardNum))
            {
                return CardIssuer.MASTER;
            }
            if (IsValidDiscoverCard(cardNum))
            {
                return CardIssuer.DISCOVER;
            }
            if (IsValidAmexCard(cardNum))
            {
                return CardIssuer.AMEX;
            }
            if (IsValidDinersClubCard(cardNum))
            {
                return CardIssuer.DINERSCLUB;
            }
            if (IsValidJcbCard(cardNum))
            {
                return CardIssuer.JCB;
            }
            if (IsValidCupCard(cardNum))
            {
                return CardIssuer.CUP;
            }

            return CardIssuer.None;
        }

        //Track 1 卡號開頭‘%B’ 接卡號 在接 ‘^’ 之後為姓名從資料中取得姓名
        public static string ExtractCardHolderNameFromTrack1Data(string track1Data)
        {
            if (String.IsNullOrEmpty(track1Data))
            {
                return null;
            }

            // Greedy match to the farthest caret within 28 characters; on track 1 text that spans
            // the name, returned without the carets.
            Regex r = new Regex("\\^.{0,28}\\^");
            Match m = r.Match(track1Data);
            if (m.Success)
            {
                string strName = m.Value.Substring(1, m.Value.Length - 2);
                return strName;
            }
            return null;
        }

        public static string ExtractExpDateFromTrack1Data(string track1Data)
        {
            if (String.IsNullOrEmpty(track1Data))
            {
                return null;
            }

            // Takes the first caret followed by four digits; unless the name starts with four
            // digits, that is the caret after the name.
            Regex r = new Regex("\\^[0-9]{4}");
            Match m = r.Match(track1Data);
            if (m.Success)
            {
                string strDate = m.Value.Substring(1, m.Value.Length - 1);

                return strDate;
            }
            return null;
        }

        //Track 2 卡號開頭‘=’ ‘^’ 之後為到效期抓出來
        public static string ExtractExpDateFromTrack2Data(string track2Data)
        {
            if (String.IsNullOrEmpty(track2Data))
            {
                return null;
            }

            // E.g. "4111111111111111=1234567" gives "1234".
            Regex r = new Regex("=[0-9]{4}");
            Match m = r.Match(track2Data);
            if (m.Success)
            {
                string strDate = m.Value.Substring(1, m.Value.Length - 1);
                return strDate;
            }
            return null;
        }

        public static string ExtractCardNumFromTrack1Data(string track1Data)
        {
            if (String.IsNullOrEmpty(track1Data))
            {
                return null;
            }

            // The number lies between B and a caret; only 13 to 16 digits match, otherwise null is
            // returned.
            Regex r = new Regex("B[0-9]{13,16}\\^");
            Match m = r.Match(track1Data);
            if (m.Success)
            {
                string strCardNum = m.Value.Substring(1, m.Value.Length - 2);
                return strCardNum;
            }
            return null;
        }

        public static string ExtractCardNumFromTrack2Data(string track2Data)
        {
            if (String.IsNullOrEmpty(track2Data))
            {
                return null;
            }

            // With more than 16 digits before =, the match starts later, so only the last 16 are
            // returned.
            Regex r = new Regex("[0-9]{13,16}=");
            Match m = r.Match(track2Data);
            if (m.Success)
            {
                string strCardNum = m.Value.Substring(0, m.Value.Length - 1);
                return strCardNum;
            }
            return null;
        }
        #endregion
    }
}
