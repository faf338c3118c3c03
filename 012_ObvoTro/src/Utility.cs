/*
 * Static helpers: appending lines to a log file beside the assembly, turning text to hex and hex
 * to bytes for DialUpOperation's packets, and checking card numbers by length, issuer prefix and
 * the Luhn sum. Others pull track 1, track 2, card number, holder name and expiry out of swiped
 * stripe text with regular expressions. Each issuer check ends in IsValidCardNumber, and
 * ExtractCardIssuer tries them in a fixed order. The extractors return null when nothing matches.
 * Enums name the request and response fields.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Globalization;

namespace ObvoTro
{
    static class Utility
    {
        /// <summary>
        /// Appends msg plus CRLF; a null msg writes nothing, and any I/O error is swallowed so
        /// logging never throws.
        /// </summary>
        public static void Log(String msg)
        {
            if (msg == null)
                return;

            FileStream s = null;

            try
            {
                string codeBaseFilePath = Assembly.GetExecutingAssembly().GetName().CodeBase;
                // Keeps the CodeBase text up to its last backslash; if there is none, the
                // directory part is empty and the bare file name is opened.
                string directory = codeBaseFilePath.Substring(0, (codeBaseFilePath.LastIndexOf('\\') + 1));
                string filename = directory + "weldarex.log.txt";

                byte[] buffer = Encoding.Default.GetBytes(msg + "\r\n");

                // FileShare.ReadWrite lets other writers keep the file open at the same time.
                s = File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                s.Write(buffer, 0, buffer.Length);
                s.Close();
            }
            catch (Exception)
            { }
            finally
            {
                if (s != null)
                    s.Close();
            }
        }

        /// <summary>
        /// ASCII bytes as lowercase two-digit hex: "Hi" gives "4869". Characters outside ASCII
        /// become '?', which is 3f.
        /// </summary>
        public static string ConvertStringToHexString(string str)
        {
            string hexString = String.Empty;

            byte[] byteString = Encoding.ASCII.GetBytes(str);

            foreach (byte b in byteString)
            {
                hexString += b.ToString("x2", CultureInfo.CurrentCulture);
            }

            return hexString;
        }

        /// <summary>
        /// Needs an even length: "4869" gives {0x48, 0x69}; an odd length or a non-hex pair raises
        /// UtilityException. Upper and lower case are both accepted.
        /// </summary>
        public static byte[] ConvertHexStringToHexByteArray(string str)
        {
            if (str.Length % 2 != 0)
            {
                throw new UtilityException("parameter must be odd number.");
            }

            byte[] bArray = new byte[str.Length / 2];
            try
            {
                for (int i = 0; i < str.Length; i = i + 2)
                {
                    String byteString = str.Substring(i, 2);
                    int byteValue = Convert.ToInt32(byteString, 16);
                    bArray[i / 2] = (byte)byteValue;
                }
            }
            catch (FormatException ex)
            {
                throw new UtilityException(string.Format(CultureInfo.CurrentCulture,
                    "Error Message: {0}\tparameter only have hex value([0-9] or [A-F])", ex.Message));
            }
            return bArray;
        }

        /// <summary>
        /// Length 13 or 16, leading 4, then the Luhn check. int.Parse on the first character throws
        /// for a non-digit instead of returning false, and the same holds in each prefix check
        /// below.
        /// </summary>
        public static bool IsValidVisaCard(String cardNum)
        {
            int chars = cardNum.Length;

            switch (chars)
            {
                case 13:
                case 16:
                    int StartNum = int.Parse(cardNum.Substring(0, 1));

                    if (StartNum != 4)
                        return false;

                    if (!IsValidCardNumber(cardNum))
                        return false;

                    return true; // Valid

                default:
                    return false;
            }
        }

        /// <summary>
        /// Length 16 with the first two digits 51 to 55.
        /// </summary>
        public static bool IsValidMasterCard(String cardNum)
        {
            int chars = cardNum.Length;

            if (chars != 16)
                return false;

            int StartNum = int.Parse(cardNum.Substring(0, 2));

            if (StartNum < 51 || StartNum > 55)
                return false;

            if (!IsValidCardNumber(cardNum))
                return false;

            return true; // Valid
        }

        /// <summary>
        /// Length 15 with prefix 34 or 37.
        /// </summary>
        public static bool IsValidAmexCard(String cardNum)
        {
            int chars = cardNum.Length;

            if (chars != 15)
                return false;

            int StartNum = int.Parse(cardNum.Substring(0, 2));
            switch (StartNum)
            {
                case 34:
                case 37:
                    if (!IsValidCardNumber(cardNum))
                        return false;

                    return true; // Valid

                default:
                    return false;
            }
        }

        /// <summary>
        /// Length 14 with prefix 36.
        /// </summary>
        public static bool IsValidDinersClubCard(String cardNum)
        {
            int chars = cardNum.Length;

            if (chars != 14)
                return false;

            int StartNum = int.Parse(cardNum.Substring(0, 2));

            if (StartNum != 36)
                return false;

            if (!IsValidCardNumber(cardNum))
                return false;

            return true; // Valid
        }

        public static bool IsValidDiscoverCard(String cardNum)
        {
            int chars = cardNum.Length;

            if (chars != 16)
                return false;

            // A seven-digit prefix must fall in one of six ranges, e.g. 6011000 to 6011090 or
            // 6500000 to 6509990.
            int StartNum = int.Parse(cardNum.Substring(0, 7));
            if ((StartNum < 6011000 || StartNum > 6011090) &&
                (StartNum < 6011200 || StartNum > 6011490) &&
                (StartNum < 6011740 || StartNum > 6011749) &&
                (StartNum < 6011770 || StartNum > 6011790) &&
                (StartNum < 6011860 || StartNum > 6011990) &&
                (StartNum < 6500000 || StartNum > 6509990))
                return false;

            if (!IsValidCardNumber(cardNum))
                return false;

            return true; // Valid
        }

        /// <summary>
        /// Length 14 with a six-digit prefix of 352800 to 358999.
        /// </summary>
        public static bool IsValidJcbCard(String cardNum)
        {
            int chars = cardNum.Length;

            if (chars != 14)
                return false;

            int StartNum = int.Parse(cardNum.Substring(0, 6));
            if (StartNum < 352800 || StartNum > 358999)
                return false;

            if (!IsValidCardNumber(cardNum))
                return false;

            return true; // Valid
        }

        public static bool IsValidCupCard(String cardNum)
        {
            int chars = cardNum.Length;

            if (chars != 14)
                return false;

            // An eight-digit prefix still fits in int (at most 62292599).
            int StartNum = int.Parse(cardNum.Substring(0, 8));
            if (StartNum < 62212600 || StartNum > 62292599)
                return false;

            if (!IsValidCardNumber(cardNum))
                return false;

            return true; // Valid
        }

        /// <summary>
        /// Drops non-digits, needs 13 to 16 digits and left-pads with zeros to 16, so the doubled
        /// positions stay fixed from the right. Odd positions, counted from 1 on the left, are
        /// doubled and 9 is taken off results above 9. For "4111111111111111": 8 + 7×2 + 8×1 = 30,
        /// which is valid.
        /// </summary>
        public static bool IsValidCardNumber(String cardNumber)
        {
            int i;

            StringBuilder sRawNumber = new StringBuilder(); // Will take only numeric part from cardNumber

            for (i = 0; i < cardNumber.Length; i++)
            {
                if ("0123456789".IndexOf(cardNumber.Substring(i, 1)) >= 0)
                    sRawNumber.Append(cardNumber.Substring(i, 1));
            }

            if (sRawNumber.Length < 13 || sRawNumber.Length > 16) // Invalid CARD number length
                return false;

            for (i = sRawNumber.Length + 1; i <= 16; i++) // Pad-out number to check with 16 digits
                sRawNumber.Insert(0, "0");

            int iCurDigit;
            int iDigitVal;
            int iCalc;
            int iSum = 0;
            string sCheckNumber = sRawNumber.ToString();


            for (i = 1; i <= 16; i++)
            {
                iCurDigit = 1 + (i % 2);

                iDigitVal = int.Parse(sCheckNumber.Substring(i - 1, 1));

                iCalc = (iDigitVal * iCurDigit);

                if (iCalc > 9)
                    iCalc -= 9;

                iSum += iCalc;
            }

            return ((iSum % 10) == 0);
        }

        /// <summary>
        /// Method for extracting track1 data from magnetic card data that has been read off the swipe machine.
        /// </summary>
        /// <param name="swipedCardInfo">magnetic card data in format </param>
        /// <returns>track1  data if found; else null</returns>
        public static string ExtractTrack1DataFromSwipedCard(string swipedCardInfo)
        {
            Regex regex1 = new Regex(@"%B\d{0,19}\^[^\^]{2,26}\^\d{4}\w{3}[\s\w]*\?");

            Match matchTrack1 = regex1.Match(swipedCardInfo);

            if (matchTrack1.Success)
            {
                // Strips the leading '%' and the trailing '?':
                // "%B4111111111111111^CARD/HOLDER^2512101?" gives
                // "B4111111111111111^CARD/HOLDER^2512101".
                return matchTrack1.Value.Substring(1, matchTrack1.Value.Length - 2);
            }

            return null;
        }

        /// <summary>
        /// Method for extracting track2 data from magnetic card data that has been read off the swipe machine.
        /// </summary>
        /// <param name="swipedCardInfo">magnetic card data in format </param>
        /// <returns>track2  data if found; else null</returns>
        public static string ExtractTrack2DataFromSwipedCard(string swipedCardInfo)
        {
            // ";4111111111111111=2512101?" gives "4111111111111111=2512101".
            Regex regex2 = new Regex(@";[0-9]{13,16}=[0-9]{4,31}\?");
            Match matchTrack2 = regex2.Match(swipedCardInfo);

            if (matchTrack2.Success)
            {
                return matchTrack2.Value.Substring(1, matchTrack2.Value.Length - 2);
            }

            return null;
        }

        /// <summary>
        /// Method for extracting the Card Issuer out of Card Number. As per BIN description.
        /// </summary>
        /// <param name="cardNum">card number</param>
        /// <returns>card issuer</returns>
        public static CardIssuer ExtractCardIssuer(string cardNum)
        {
            // See BIN (Bank Identification Number file) descriptions.
            if (cardNum.Length < 13)
                return CardIssuer.None;

            if (IsValidVisaCard(cardNum))
                return CardIssuer.VISA;

            if (IsValidMasterCard(cardNum))
                return CardIssuer.MASTER;

            if (IsValidDiscoverCard(cardNum))
                return CardIssuer.DISCOVER;

            if (IsValidAmexCard(cardNum))
                return CardIssuer.AMEX;

            if (IsValidDinersClubCard(cardNum))
                return CardIssuer.DINERSCLUB;

            if (IsValidJcbCard(cardNum))
                return CardIssuer.JCB;

            if (IsValidCupCard(cardNum))
                return CardIssuer.CUP;

            return CardIssuer.None;
        }

        /// <summary>
        /// Method for extracting the Card Holder Name out of track1 data from card numbers. As per Common Point Spec.
        /// </summary>
        /// <param name="track1Data">track 1 data</param>
        /// <returns>card holder name</returns>
        public static string ExtractCardHolderNameFromTrack1Data(string track1Data)
        {
            if (string.IsNullOrEmpty(track1Data))
                return null;

            // Takes the first ^...^ pair with up to 28 characters between and returns the inner
            // text.
            Regex regex = new Regex(@"\^.{0,28}\^");
            Match match = regex.Match(track1Data);

            if (match.Success)
            {
                string sCardHolderName = match.Value.Substring(1, match.Value.Length - 2);
                return sCardHolderName;
            }

            return null;
        }

        /// <summary>
        /// Method for extracting the expiry date (in MMYY format) from track 1 data.
        /// </summary>
        /// <param name="track1Data">track 1 data</param>
        /// <returns>expiry date string(in MMYY format)</returns>
        public static string ExtractExpDateFromTrack1Data(string track1Data)
        {
            if (string.IsNullOrEmpty(track1Data))
                return null;

            // The greedy .* reaches the last '^' followed by four digits; the example above yields
            // "2512".
            Regex regex = new Regex(@"\^.*\^[0-9]{4}");
            Match matchCardHoldEx = regex.Match(track1Data);

            if (matchCardHoldEx.Success)
            {
                string expDate = matchCardHoldEx.Value.Substring(matchCardHoldEx.Value.LastIndexOf('^') + 1, 4);
                return expDate;
            }

            return null;
        }

        /// <summary>
        /// Method for extracting the expiry date (in MMYY format) from track 2 data.
        /// </summary>
        /// <param name="track2Data">track 2 data</param>
        /// <returns>expiry date string(in MMYY format)</returns>
        public static string ExtractExpDateFromTrack2Data(string track2Data)
        {
            if (string.IsNullOrEmpty(track2Data))
                return null;

            // The first '=' plus four digits: "4111111111111111=2512101" gives "2512".
            Regex regex = new Regex(@"=[0-9]{4}");
            Match matchCardHoldEx = regex.Match(track2Data);

            if (matchCardHoldEx.Success)
            {
                string expDate = matchCardHoldEx.Value.Substring(1, matchCardHoldEx.Value.Length - 1);
                return expDate;
            }

            return null;
        }

        /// <summary>
        /// Method for extracting the card number from track1 data from card numbers. As per Common Point Spec.
        /// </summary>
        /// <param name="track1Data">track 1 data</param>
        /// <returns>card number</returns>
        public static string ExtractCardNumFromTrack1Data(string track1Data)
        {
            if (string.IsNullOrEmpty(track1Data))
                return null;

            // Needs 'B' directly before 13 to 16 digits and a '^'; more digits than that gives no
            // match.
            Regex regex = new Regex(@"B[0-9]{13,16}\^");
            Match match = regex.Match(track1Data);

            if (match.Success)
            {
                string sCardNum = match.Value.Substring(1, match.Value.Length - 2);
                return sCardNum;
            }

            return null;
        }

        /// <summary>
        /// Method for extracting the card number from track2 data from card numbers. As per Common Point Spec.
        /// </summary>
        /// <param name="track2Data">track 2 data</param>
        /// <returns>card number</returns>
        public static string ExtractCardNumFromTrack2Data(string track2Data)
        {
            if (string.IsNullOrEmpty(track2Data))
                return null;

            // With more than 16 digits before '=', the leftmost match starts later and returns the
            // last 16.
            Regex regex = new Regex(@"[0-9]{13,16}=");
            Match match = regex.Match(track2Data);

            if (match.Success)
            {
                string sCardNum = match.Value.Substring(0, match.Value.Length - 1);
                return sCardNum;
            }

            return null;
        }

        /// <summary>
        /// Flexgift Request Object Fields
        /// </summary>
        public enum FlexgiftRequestField
        {
            UserName,
            UserPwd,
            CID,
            MID,
            TID,
            Key,
            TransactionType,
            CardNo,
            ExpDate,
            MagData,
            IsSwiped,
            Amount,
            Point,
            EmpNo,
            InvNo,
            RefNo,
            IsProcessPoint,
            FromDate,
            ToDate,
            RecordCount
        };

        public enum FlexgiftResponseField
        {
            AmountBalance,
            ApproveNo,
            ExtData,
            PointBalance,
            PointChanged,
            RefNo,
            ResponseMessageDetail,
            ResponseMessage,
            ResultCode
        };

        /// <summary>
        /// Same 38 names in the same order as UCRequest's properties.
        /// </summary>
        public enum UCRequestField
        {
            UCUserId,
            UCPassword,
            TransactionType,
            TrackData,
            CardNumber,
            PinPadNumber,
            ExpDate,
            AvsInfo,
            Amount1,
            Amount2,
            StreetAddress,
            CvvData,
            ZipCode,
            CustomerCodeInCommercialCard,
            AllowDupeTran,
            AvsOnlyTran,
            UseOverride,
            IsCommercialCard,
            CvvPresence,
            BatchNumber,
            ItemNumber,
            TranDateTime,
            ApprovalCode,
            ReversalReason,
            VoucherNumber,
            IsFlexUsed,
            FlexUserName,
            FlexUserPwd,
            FlexCID,
            FlexMID,
            FlexTID,
            FlexKey,
            FlexCardNo,
            FlexExpDate,
            FlexMagData,
            FlexIsSwiped,
            FlexPoint,
            UCRefCode
        };

        /// <summary>
        /// Response names, with Flex results and UCRefCode at the end.
        /// </summary>
        public enum UCResponseField
        {
                AccountType,
                AcquirerReferenceData,
                ActionCode,
                Amount,
                Amount1,
                Amount2,
                ApprovalCode,
                AVSResultCode,
                BankResponseCode,
                BatchAmount,
                BatchControlNumber,
                BatchNumber,
                CardVerificationResult,
                CashBenefitBalance,
                CreditCardPurchasesAmount,
                CreditCardReturnsAmount,
                Date,
                DebitCardPurchasesAmount,
                DebitCardReturnsAmount,
                FieldKey,
                FoodStampBalance,
                ItemNumber,
                LocalTransactionDateAndTime,
                MACKey,
                MessageAuthenticationCode,
                NumberOfCreditCardPurchases,
                NumberOfCreditCardReturns,
                NumberOfDebitCardPurchases,
                NumberOfDebitCardReturns,
                NumberOfItemsInBatch,
                PINKey,
                ReferenceNumber,
                ReversalQueueNumber,
                RoutingData,
                Time,
                TraceNumber,
                TransactionCode,
                TransmissionNumber,
                Verbiage,
                ErrorMessage,
                FlexResultCode,
                FlexApproveNo,
                FlexRefNo,
                FlexPointBalance,
                FlexPointChanged,
                FlexExtData,
                FlexResponseMessage,
                FlexResponseMessageDetail,
                UCRefCode
        };
    }
}
