/*
 * Translates point-of-sale card requests into calls on a UCharge TransactionContainer and maps the
 * returned field dictionaries back into the add-in's response objects. The constructor reads
 * credentials from the assembly's own configuration and builds one TransactionSetting and one
 * TransactionContainer, which every Do method then shares. An instance must therefore be
 * constructed before any call. DoAuthorize picks a gateway call by transaction type, while
 * DoAdjustment, DoVoid and DoSettlement each make one fixed call. In all four, amounts leave as
 * cent strings, each returned field is logged, and a Transaction_Code of "000" marks success.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Security.Cryptography;
using Jalvania.AddIn.Hardware;
using Jalvania.AddIn.Tender;
using Jalvania.AddIn.Tender.CreditCard;
using UChargeLibrary;
using log4net;

namespace UChargePaymentAddIn.AddInImp
{
    /// <summary>
    /// Its only state is the setting and container built in the constructor, so results differ
    /// between calls only by their arguments and the gateway's reply.
    /// </summary>
    class UChargeProcessorLogic : IProcessorLogic
    {
        /// <summary>
        /// Built once in the constructor from the configured credentials, with the service endpoint
        /// and the Normal method type fixed in code.
        /// </summary>
        TransactionSetting setting;
        /// <summary>
        /// Performs every gateway call made by this class; it is created only after the setting's
        /// Url and method type are filled in, so it sees the complete setting.
        /// </summary>
        TransactionContainer tc;

        public UChargeProcessorLogic()
        {
            // Opens the configuration file that belongs to this add-in's own assembly rather than
            // the host application's.
            Configuration config = frmConfiguration.GetDllConfiguration(Assembly.GetExecutingAssembly ());

            // Both start empty so that a missing key still leaves strings to pass to
            // TransactionSetting.
            string userid ="";
            string password = "";

            // A missing key makes Settings[...] return null and .Value throw, which the empty
            // catch swallows; a missing UserID leaves both values empty, while a missing Password
            // alone keeps the UserID already read.
            try 
            {
                userid =config.AppSettings.Settings["UserID"].Value.ToString();
                password = config.AppSettings.Settings["Password"].Value.ToString();
            }
            catch 
            { 
            }

            // Only the credentials come from configuration; the endpoint and the method type are
            // set in code.
            setting = new TransactionSetting(userid,password);
            setting.Url = "https://ucdev.payments.example/UChargeSite/Service.svc/basic";
            setting.TranMethodType = TransactionMethodType.Normal;

            tc = new TransactionContainer(setting);
        }

        /// <summary>
        /// Sends a sale, credit, return, refund, pre-authorization or pre-authorization completion,
        /// chosen by ccRequest.PaymentData.TransactionType, and builds a UChargeAuthResponse from
        /// the returned fields. Any other type throws ApplicationException before the gateway is
        /// called.
        /// </summary>
        public ICCResponse DoAuthorize(IAuthRequest ccRequest, decimal reqAuthAmount, IMSRDeviceData msrData,
            string cardNumber, string expDate, string zipcode, string street, bool cvvPresent, string cvvData, string customerCode, bool avsOnly,
            bool isCommercialCard, bool forceDuplicate)
        {
            Dictionary<UChargeLibrary.FieldName, string> response = null;
            string strTrack = string.Empty;

            // Track data is sent only when both tracks are present; otherwise strTrack stays empty
            // and the response later reports Swiped as false.
            if (msrData != null && string.IsNullOrEmpty(msrData.Track1) == false && string.IsNullOrEmpty(msrData.Track2) == false)
            {
                strTrack = msrData.Track1 + msrData.Track2;
            }
            if (ccRequest.PaymentData.TransactionType == CCTransactionType.Sales ||
                ccRequest.PaymentData.TransactionType == CCTransactionType.Credit)
            {
                #region "Sales and Credit Transaction"
                // Amounts go out as whole cents. For example, 12.34 formats as "12.34", or "12,34"
                // where the culture's decimal separator is a comma, and removing the separator
                // gives "1234". The "0.00" format adds no group separators, so the comma removal
                // only affects that decimal comma. CVV presence is sent as the word Present or
                // Bypassed.
                response = tc.CreditPurchase(strTrack, cardNumber, expDate, zipcode, street,
                            ccRequest.PaymentData.TenderAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                            ccRequest.PaymentData.TipAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                            cvvPresent ? "Present" : "Bypassed", cvvData, customerCode, avsOnly, isCommercialCard, forceDuplicate);

                #endregion
            }
            else if (ccRequest.PaymentData.TransactionType == CCTransactionType.Return ||
                ccRequest.PaymentData.TransactionType == CCTransactionType.Refund)
            {
                #region "Return Transaction"

                // Return and Refund share one call, which takes no address, CVV or AVS-only
                // arguments.
                response = tc.CreditReturn(strTrack, cardNumber, expDate, 
                                    ccRequest.PaymentData.TenderAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                                    ccRequest.PaymentData.TipAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                                    isCommercialCard, forceDuplicate);

                #endregion
            }
            else if (ccRequest.PaymentData.TransactionType == CCTransactionType.PreAuthorization)
            {
                #region "Pre Authorization Transaction"
                // Like a sale, this call sends address and CVV data, but it takes no AVS-only or
                // forceDuplicate argument.
                response = tc.CreditPreAuthorization(strTrack, cardNumber, expDate, zipcode, street,
                        ccRequest.PaymentData.TenderAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                        ccRequest.PaymentData.TipAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                        cvvPresent ? "Present" : "Bypassed", cvvData, customerCode, isCommercialCard);
                #endregion
            }
            else if (ccRequest.PaymentData.TransactionType == CCTransactionType.PreAuthorizationCompletion)
            {
                #region "Pre Authorization Completion"

                // Completion refers to the earlier pre-authorization through PreApprovalCode and
                // its original time, sent as a twelve-digit yyMMddHHmmss string, or as an empty
                // string when TransactionDate has no value.
                response = tc.CreditPreAuthorizationCompletion(strTrack, cardNumber, expDate, 
                        ccRequest.PaymentData.TenderAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                        ccRequest.PaymentData.TipAmount.ToString("0.00").Replace(".", string.Empty).Replace(",", string.Empty),
                        ccRequest.PaymentData.PreApprovalCode,
                        ccRequest.PaymentData.TransactionDate.HasValue == true ? ccRequest.PaymentData.TransactionDate.Value.ToString("yyMMddHHmmss") : string.Empty,
                        forceDuplicate);

                #endregion
            }
            else
                throw new ApplicationException("Unsupported Transaction Type");

            // Each returned field is written to the debug log, with the key right-aligned in 25
            // characters, before the response is mapped.
            foreach (KeyValuePair<FieldName, string> kvp in response)
            {
                ZENMETOR.Util.clsUtil.L4NLogger.AppendLog(string.Format("\"{0,25}\" \"{1}\"", kvp.Key.ToString(), kvp.Value.ToString()), ZENMETOR.Util.Log4NetLogger.LogType.Debug);
            }

            UChargeAuthResponse ret = new UChargeAuthResponse();

            // These card details come from the request rather than the gateway reply, so they are
            // filled even when the call is declined or fails.
            ret.AccountData = CardParserISO7813.MaskCardNo(cardNumber);
            ret.ExpDate = expDate;
            ret.CardMember = msrData != null ? msrData.MemberName : string.Empty;
            ret.CardType = this.GetCardType(cardNumber);
            ret.Swiped = string.IsNullOrEmpty(strTrack) == false;

            #region "Response Returning"

            if (response.ContainsKey(FieldName.Auth_Code))
            {
                ret.ApprovalCode = response[FieldName.Auth_Code];
            }

            if (response.ContainsKey(FieldName.Approval_Code))
            {
                ret.CvvResultCode = response[FieldName.Approval_Code];
            }

            if (response.ContainsKey(FieldName.AVS_Response))
            {
                ret.AvsResultCode = response[FieldName.AVS_Response];
            }

            if (response.ContainsKey(FieldName.Error_Reason))
            {
                ret.ErrorReason = response[FieldName.Error_Reason];
            }

            if (response.ContainsKey(FieldName.Amount))
            {
                // The gateway amount is in cents, so "1234" becomes 12.34.
                ret.AuthorizedAmount = (Convert.ToDecimal(response[FieldName.Amount])/100);
            }

            if (response.ContainsKey(FieldName.Trans_Ref_1) && response.ContainsKey(FieldName.Trans_Ref_2))
            {
                // The reference number is the two reference parts joined together; DoAdjustment
                // and DoVoid split an eight-character RefNum back into two four-character parts.
                ret.RefNum = response[FieldName.Trans_Ref_1] + response[FieldName.Trans_Ref_2];
            }

            // Date and time are each trimmed and concatenated into one string.
            if (response.ContainsKey(FieldName.Transaction_Date))
            {
                ret.ApprovedTransDateTime = response[FieldName.Transaction_Date].Trim();
            }

            if (response.ContainsKey(FieldName.Transaction_Time))
            {
                ret.ApprovedTransDateTime += response[FieldName.Transaction_Time].Trim();
            }

            UChargeVoidResponse vRet = new UChargeVoidResponse();

            // There are three outcomes: code "000" is Approved, any other code is Declined, and a
            // reply without a code is Cancelled, keeping only the error reason.
            if (response.ContainsKey(FieldName.Transaction_Code) && response[FieldName.Transaction_Code] == "000")
            {
                ret.AuthorizationStatus = AuthStatus.Approved;
                ret.ResponseMessage = response[FieldName.Display_Message];
                ret.AuthrizationResult = true;
            }
            else if (response.ContainsKey(FieldName.Transaction_Code))
            {
                ret.AuthorizationStatus = AuthStatus.Declined;
                ret.AuthrizationResult = false;
                ret.ResponseMessage = response[FieldName.Display_Message];
            }
            else
            {
                ret.AuthorizationStatus = AuthStatus.Cancelled;
                ret.AuthrizationResult = false;

                if (response.ContainsKey(FieldName.Error_Reason))
                {
                    ret.ErrorReason = response[FieldName.Error_Reason];
                }
            }

            #endregion

            return ret;
        }

        /// <summary>
        /// Runs one Settlement call and maps its fields. Every field is also appended to
        /// ResponseMessage as a quoted key/value pair, one per CRLF-terminated line.
        /// </summary>
        public ISettleResponse DoSettlement(ISettleRequest request)
        {
            Dictionary<FieldName, string> dRet = null;
            UChargeSettleResponse ret = new UChargeSettleResponse();

            dRet = tc.Settlement();

            foreach (KeyValuePair<FieldName, string> kvp in dRet)
            {
                string strLog = string.Format("\"{0,25}\" \"{1}\"", kvp.Key.ToString(),
                kvp.Value.ToString());

                ZENMETOR.Util.clsUtil.L4NLogger.AppendLog(strLog, ZENMETOR.Util.Log4NetLogger.LogType.Debug);
                ret.ResponseMessage += strLog + "\r\n";
            }

            decimal dAmt = 0;

            // SettleStatus is set only when a Transaction_Code is returned; otherwise it keeps the
            // UChargeSettleResponse default.
            if (dRet.ContainsKey(FieldName.Transaction_Code))
            {
                if (dRet[FieldName.Transaction_Code] == "000")
                {
                    ret.SettleStatus = SettleStatus.SettlementSucceeded;
                }
                else
                {
                    ret.SettleStatus = SettleStatus.SettlementFailed;
                }
            }

            // Net_Total is used exactly as parsed; a missing or unparsable value leaves
            // SettledAmount unset.
            if (dRet.ContainsKey(FieldName.Net_Total) &&
                decimal.TryParse(dRet[FieldName.Net_Total], out dAmt))
            {
                ret.SettledAmount = dAmt;
            }

            if (dRet.ContainsKey(FieldName.Error_Reason))
            {
                ret.ErrorReason = dRet[FieldName.Error_Reason];
            }

            if (dRet.ContainsKey(FieldName.Trans_Ref_Num))
                ret.RefNum = dRet[FieldName.Trans_Ref_Num];

            return ret;
        }

        /// <summary>
        /// Changes the tender and tip amounts of an earlier transaction identified by its reference
        /// number; the track, card number and expiry arguments are passed as empty strings.
        /// </summary>
        public ICCResponse DoAdjustment(IAuthRequest request)
        {
            Dictionary<FieldName, string> dRet = null;
            UChargeAuthResponse ret = new UChargeAuthResponse();

            // An eight-character RefNum such as "ABCD1234" splits into "ABCD" and "1234", the two
            // reference parts that DoAuthorize joined; any other length sends both parts empty.
            dRet = tc.CreditAdjustment(string.Empty, string.Empty, string.Empty,
                request.PaymentData.TenderAmount.ToString("0.00").Replace(",", string.Empty).Replace(".", string.Empty), 
                request.PaymentData.TipAmount.ToString("0.00").Replace(",", string.Empty).Replace(".", string.Empty), 
                request.PaymentData.RefNum.Length == 8 ? request.PaymentData.RefNum.Substring(0, 4) : "", 
                request.PaymentData.RefNum.Length == 8 ? request.PaymentData.RefNum.Substring(4, 4) : "", 
                string.Empty);

            foreach (KeyValuePair<FieldName, string> kvp in dRet)
            {
                string strLog = string.Format("\"{0,25}\" \"{1}\"", kvp.Key.ToString(),
                kvp.Value.ToString());

                ZENMETOR.Util.clsUtil.L4NLogger.AppendLog(strLog, ZENMETOR.Util.Log4NetLogger.LogType.Debug);
                ret.ResponseMessage += strLog + "\r\n";
            }

            decimal dAmt = 0;

            // AuthorizationStatus keeps its default when no Transaction_Code comes back.
            if (dRet.ContainsKey(FieldName.Transaction_Code))
            {
                if (dRet[FieldName.Transaction_Code] == "000")
                {
                    ret.AuthorizationStatus = AuthStatus.Approved;
                }
                else
                {
                    ret.AuthorizationStatus = AuthStatus.Declined;
                }
            }

            if (dRet.ContainsKey(FieldName.Amount) &&
                decimal.TryParse(dRet[FieldName.Amount], out dAmt))
            {
                // The gateway returns cents, so the amount is divided by 100 as in DoAuthorize.
                ret.AuthorizedAmount = dAmt / 100;
            }

            if (dRet.ContainsKey(FieldName.Error_Reason))
            {
                ret.ErrorReason = dRet[FieldName.Error_Reason];
            }

            if (dRet.ContainsKey(FieldName.Trans_Ref_Num))
                ret.RefNum = dRet[FieldName.Trans_Ref_Num];

            return ret;
        }

        /// <summary>
        /// Cancels a prior authorization. Its authorized amount is resent in cents with an empty
        /// tip, and its RefNum is split into two parts as in DoAdjustment.
        /// </summary>
        public IVoidResponse DoVoid(IAuthResponse request)
        {
            Dictionary<FieldName, string> dRet = null;
            UChargeVoidResponse ret = new UChargeVoidResponse();

            dRet = tc.CreditVoid(string.Empty, string.Empty, string.Empty,
                request.AuthorizedAmount.ToString("0.00").Replace(",", string.Empty).Replace(".", string.Empty), 
                string.Empty, 
                request.RefNum.Length == 8 ? request.RefNum.Substring(0, 4) : "", 
                request.RefNum.Length == 8 ? request.RefNum.Substring(4, 4) : "", 
                string.Empty);

            foreach (KeyValuePair<FieldName, string> kvp in dRet)
            {
                string strLog = string.Format("\"{0,25}\" \"{1}\"", kvp.Key.ToString(),
                kvp.Value.ToString());

                ZENMETOR.Util.clsUtil.L4NLogger.AppendLog(strLog, ZENMETOR.Util.Log4NetLogger.LogType.Debug);
                ret.ResponseMessage += strLog + "\r\n";
            }

            // VoidSuccessful is written only when a code is returned, and only "000" sets it true.
            if (dRet.ContainsKey(FieldName.Transaction_Code))
            {
                if (dRet[FieldName.Transaction_Code] == "000")
                {
                    ret.VoidSuccessful = true;
                }
                else
                {
                    ret.VoidSuccessful = false;
                }
            }

            if (dRet.ContainsKey(FieldName.Error_Reason))
            {
                ret.ErrorMessage = dRet[FieldName.Error_Reason];
            }

            if (dRet.ContainsKey(FieldName.Trans_Ref_Num))
                ret.RefNumber = dRet[FieldName.Trans_Ref_Num];

            return ret;
        }

        /// <summary>
        /// Classifies a card by prefix, testing in order and returning the first match. Only the
        /// Visa, Master, American Express and Discover checks also test length, so a 13-digit
        /// number starting with 4 falls through to "Unknown". Numbers starting with 389 are
        /// excluded from Diners and reach Carte Blanche: "3812..." is Diners club, while "3891..."
        /// is Carte Blanche.
        /// </summary>
        private string GetCardType( string cardno)
        {
            // Visa: 자리수 16개, 첫숫자 4
            // Master: 자리수 16개, 첫숫자 5
            // AmeEX: 자리수 15개, 첫두자리 37 또는 34
            // Discover: 자리수 16개, 첫네자리 6011

            if (cardno.StartsWith("4") && cardno.Length == 16) return "Visa";
            if (cardno.StartsWith("5") && cardno.Length == 16) return "Master";
            if ((cardno.StartsWith("37") || cardno.StartsWith("34")) && cardno.Length == 15) return "American Express";
            if (cardno.StartsWith("6011") && cardno.Length == 16) return "Discover";
            if ((cardno.StartsWith("30") || cardno.StartsWith("36") || cardno.StartsWith("38")) && !cardno.StartsWith("389")) return "Diners club";
            if (cardno.StartsWith("389")) return "Carte Blanche";
            if (cardno.StartsWith("18") || cardno.StartsWith("21")) return "JCB";

            return "Unknown";
        }
    }
}
