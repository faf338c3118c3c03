/*
 * Holds the data of one card payment as string properties that the processor classes read when
 * they build requests, along with many print and batch slots that are filled separately. Each
 * property is a plain get and set over a private field, with no validation, trimming or type
 * conversion, so amounts, dates and flags stay text until a processor parses or compares them.
 * Every string field starts as string.Empty, so callers can compare or trim an untouched value
 * without a null check; the one non-string field, the Addresses reference, starts as null.
 * TranType decides which of the other fields a processor reads at all, so a field that is set but
 * not read for that transaction type has no effect on the request.
 */
using System;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Runtime serialization of this class writes every private field, so the Addresses object it
    /// refers to, when one is set, must also be serializable for that to succeed.
    /// </summary>
    [Serializable]
    public class CardInfo
    {
        /// <summary>
        /// Card number as keyed; the Elavon sale sends it only when the track data is not marked
        /// 'Swiped', because swiped sales send Track2Data in its place.
        /// </summary>
        private string m_CardNo = string.Empty;
        /// <summary>
        /// Kept exactly as entered; the Elavon sale alone adds a leading zero when it has three
        /// characters, so '925' goes out as '0925', and any other length is sent unchanged.
        /// </summary>
        private string m_ExpirationDate = string.Empty;
        private string m_CardIssuer = string.Empty;
        /// <summary>
        /// Cayan requests copy this name unchanged, but the Elavon sale reads the holder name from
        /// the track data instead, so setting it here has no effect on Elavon.
        /// </summary>
        private string m_CardHolder = string.Empty;
        /// <summary>
        /// The Elavon sale sends this only on its keyed branch, together with the number and
        /// expiry.
        /// </summary>
        private string m_CVC = string.Empty;
        /// <summary>
        /// Read only by Cayan's ProcessCard for SALE, LEVEL2SALE and PREAUTH; the Cayan web entry
        /// path derives Swiped or Keyed from WebSwipe instead.
        /// </summary>
        private string m_EntryMethod = string.Empty;
        /// <summary>
        /// Cayan ADJUST, VOID and RETURN send this value as the request Token; no other request
        /// built in the processor classes reads it.
        /// </summary>
        private string m_AuthCode = string.Empty;
        private string m_HstryID = string.Empty;
        private string m_PaymentID = string.Empty;
        private string m_OrigianlPaymentID = string.Empty;
        private string m_Orig_IP_Address = string.Empty;
        // ADD 2013/09/13 ---------------->>>
        private string m_TenderType = string.Empty;
        /// <summary>
        /// Selects the request shape. Cayan upper-cases it and matches SALE, LEVEL2SALE, PREAUTH,
        /// ADJUST, VOID, RETURN, SETTLEMENT and STATUSCHECK, while Elavon lower-cases it and
        /// matches ccsale, ccreturn, ccupdatetip, ccvoid and settle, so no single value is
        /// recognised by both processors. If a caller assigns null, both processors throw
        /// NullReferenceException at that case conversion.
        /// </summary>
        private string m_TranType = string.Empty;
        /// <summary>
        /// Approved amount as text. Cayan ADJUST parses it with Convert.ToDecimal under the current
        /// culture, where an empty string throws FormatException while null reads as zero; Elavon
        /// ccreturn sends it unchanged as the amount.
        /// </summary>
        private string m_ApprovedAmt = string.Empty;
        /// <summary>
        /// Purchase amount as text, sent unparsed by Cayan for SALE, LEVEL2SALE, PREAUTH and
        /// RETURN, by the Cayan web entry form and by the Elavon sale. Elavon ccreturn uses
        /// ApprovedAmt instead, so which field a return needs depends on the processor.
        /// </summary>
        private string m_PurchaseAmt = string.Empty;
        // ADD 2013/09/13 ----------------<<<
        // ADD 2013/11/26 ---------------->>>
        private Addresses m_Address;
        // ADD 2013/11/26 ----------------<<<
        // ADD 2013/12/03 ---------------->>>
        private string m_RefNO = string.Empty;
        private string m_RecordNO = string.Empty;
        /// <summary>
        /// One value feeds several request fields: Cayan sales put it in TransactionId, OrderNumber
        /// and PoNumber, Cayan ADJUST, VOID and RETURN send it trimmed as TransactionId, and the
        /// Elavon sale sends it as InvoiceNumber.
        /// </summary>
        private string m_OrderNo = string.Empty;
        private string m_BalanceAmount = string.Empty;
        // ADD 2013/12/03 ----------------<<<
        // ADD 2013/12/22 ---------------->>>
        private string m_Gratuity = string.Empty;
        // ADD 2013/12/22 ----------------<<<
        private string m_SalesTax = string.Empty;
        // ADD 2014/08/11 ---------------->>>
        private string m_EtcID = string.Empty;
        // ADD 2014/08/11 ----------------<<<

        private string m_EncryptCardNo = string.Empty;
        /// <summary>
        /// The encrypted number and expiry are separate from CardNo and ExpirationDate; setting one
        /// pair does not update the other, and the processor classes build their requests from the
        /// plain pair only.
        /// </summary>
        private string m_EncryptExpDate = string.Empty;
        // ADD 2016/09/08 ---------------->>>
        private string m_KeyIn = string.Empty;
        // ADD 2016/09/08 ----------------<<<

        // ADD 2018/09/03 ---------------->>>
        private string m_CurrentServer = string.Empty;
        // ADD 2018/09/03 ----------------<<<

        // ADD 2018/09/24 ---------------->>>
        private string m_PreHistoryID = string.Empty;
        private string m_PostHistoryID = string.Empty;
        // ADD 2018/09/24 ----------------<<<

        // ADD 2020/02/07 ---------------->>>
        private string m_AccountID = string.Empty;
        /// <summary>
        /// Kept apart from CardCompanyInfo.MerchantID; both processors take the merchant id for
        /// requests from the company settings, not from this field.
        /// </summary>
        private string m_MerchantID = string.Empty;
        private string m_MerchantOrderNo = string.Empty;
        private string m_ACQ_REF_DATA = string.Empty;
        private string m_PROCESS_DATA = string.Empty;
        private string m_CashBack = string.Empty;
        private string m_CreditDebit = string.Empty;
        private string m_VerifyCard = string.Empty;
        private string m_ACI = string.Empty;
        private string m_DISC_NRID = string.Empty;
        private string m_DISC_POSDATA = string.Empty;
        private string m_DISC_RESPCODE = string.Empty;
        private string m_DISC_TRANS_QUALIFIER = string.Empty;
        private string m_LOCAL_DATETIME = string.Empty;
        private string m_TRNMSN_DATETIME = string.Empty;
        private string m_POS_ENTRY_MODE = string.Empty;
        private string m_RESP_CODE = string.Empty;
        private string m_STAN = string.Empty;
        /// <summary>
        /// Elavon ccreturn, ccupdatetip and ccvoid send this as TransactionID and nothing else that
        /// names the earlier transaction, so it must be set before those calls; the Cayan
        /// follow-ups use AuthCode and OrderNo instead.
        /// </summary>
        private string m_TRANS_ID = string.Empty;
        private string m_CARD_LEVEL_RESULT = string.Empty;
        private string m_CardBalanceChk = string.Empty;
        /// <summary>
        /// The Cayan web entry path compares this with the exact string 'True', case-sensitively,
        /// so 'true', an empty string or any other text sends Keyed instead of Swiped; Cayan's
        /// ProcessCard does not read it.
        /// </summary>
        private string m_WebSwipe = string.Empty;
        // ADD 2020/02/07 ----------------<<<

        // ADD 2020/02/12 ---------------->>>
        private string m_PrintApprovedDateTime = string.Empty;
        /// <summary>
        /// Like the rest, the Print values are independent text slots with empty defaults; nothing
        /// in this class derives them from the card or amount fields above, so each must be
        /// assigned on its own.
        /// </summary>
        private string m_PrintMerchantID = string.Empty;
        private string m_PrintAccountID = string.Empty;
        private string m_PrintMID = string.Empty;
        private string m_PrintTID = string.Empty;
        private string m_PrintTranType = string.Empty;
        private string m_PrintInvoiceNumber = string.Empty;
        private string m_PrintReferenceNumber = string.Empty;
        private string m_PrintBatchNumber = string.Empty;
        private string m_PrintGratuity = string.Empty;
        private string m_PrintCreditCard = string.Empty;
        private string m_PrintEntryMethod = string.Empty;
        private string m_PrintAccountNo = string.Empty;
        /// <summary>
        /// Separate from ExpirationDate: the four-character padding done by the Elavon sale is
        /// applied to the request only and is not copied back to either field.
        /// </summary>
        private string m_PrintExpirationDate = string.Empty;
        private string m_PrintCardBrand = string.Empty;
        private string m_PrintAuthorizedAmount = string.Empty;
        private string m_PrintMessage = string.Empty;
        private string m_PrintTroutIDNo = string.Empty;
        private string m_PrintAuthCode = string.Empty;
        private string m_PrintApproval = string.Empty;
        private string m_PrintAuthorizationCompletion = string.Empty;
        private string m_PrintApprCode = string.Empty;
        private string m_PrintCVV2 = string.Empty;
        private string m_PrintAVS = string.Empty;
        private string m_PrintApplicationLabel = string.Empty;
        private string m_PrintAID = string.Empty;
        private string m_PrintTVR = string.Empty;
        private string m_PrintIAD = string.Empty;
        private string m_PrintTSI = string.Empty;
        private string m_PrintARC = string.Empty;
        private string m_PrintCVM = string.Empty;
        private string m_PrintAgreementMsg = string.Empty;
        private string m_PrintRefundMsg = string.Empty;
        private string m_PrintRefundPolicytMsg = string.Empty;
        private string m_PrintAgreementMsg_NETePay = string.Empty;
        private string m_PrintRefundMsg_NETePay = string.Empty;
        private string m_PrintAgreementMsg_NETePay_PIN = string.Empty;
        private string m_PrintRefundMsg_NETePay_PIN = string.Empty;
        // ADD 2020/02/12 ----------------<<<

        // ADD 2020/02/13 ---------------->>>
        private string m_BATCH_PROCESSOR = string.Empty;
        /// <summary>
        /// Batch values are also kept as text, so BATCH_AMT and BATCH_TIME carry no numeric or date
        /// checks here and must be parsed by whoever reads them before any arithmetic or
        /// comparison.
        /// </summary>
        private string m_BATCH_NO = string.Empty;
        private string m_BATCH_AMT = string.Empty;
        private string m_BATCH_TIME = string.Empty;
        // ADD 2020/02/13 ----------------<<<

        public string CardNo
        {
            get { return this.m_CardNo; }
            // The setters store null as given, replacing the empty default. After that, processor
            // code that trims, upper-cases or measures the value throws NullReferenceException.
            set { this.m_CardNo = value; }
        }
        public string ExpirationDate
        {
            get { return this.m_ExpirationDate; }
            set { this.m_ExpirationDate = value; }
        }

        public string CardIssuer
        {
            get { return this.m_CardIssuer; }
            set { this.m_CardIssuer = value; }
        }

        public string CardHolder
        {
            get { return this.m_CardHolder; }
            set { this.m_CardHolder = value; }
        }

        public string CVC
        {
            get { return this.m_CVC; }
            set { this.m_CVC = value; }
        }

        public string EntryMethod
        {
            get { return this.m_EntryMethod; }
            set { this.m_EntryMethod = value; }
        }

        public string AuthCode
        {
            get { return this.m_AuthCode; }
            set { this.m_AuthCode = value; }
        }

        public string HstryID
        {
            get { return this.m_HstryID; }
            set { this.m_HstryID = value; }
        }

        public string PaymentID
        {
            get { return this.m_PaymentID; }
            set { this.m_PaymentID = value; }
        }

        public string OrigianlPaymentID
        {
            get { return this.m_OrigianlPaymentID; }
            set { this.m_OrigianlPaymentID = value; }
        }

        public string Orig_IP_Address
        {
            get { return this.m_Orig_IP_Address; }
            set { this.m_Orig_IP_Address = value; }
        }
        // ADD 2013/09/13 ---------------->>>
        public string TenderType
        {
            // TenderType is not read when Cayan requests are built, because both Cayan methods fix
            // the tender type to CREDIT.
            get { return this.m_TenderType; }
            set { this.m_TenderType = value; }
        }
        public string TranType
        {
            get { return this.m_TranType; }
            set { this.m_TranType = value; }
        }
        public string ApprovedAmt
        {
            get { return this.m_ApprovedAmt; }
            set { this.m_ApprovedAmt = value; }
        }
        public string PurchaseAmt
        {
            get { return this.m_PurchaseAmt; }
            set { this.m_PurchaseAmt = value; }
        }
        // ADD 2013/09/13 ----------------<<<
        // ADD 2013/11/26 ---------------->>>
        public Addresses Address
        {
            // Returns null until assigned. Cayan web entry always reads Address1 and POSTCODE
            // before its try block, and the Elavon keyed sale reads them too, so those paths throw
            // NullReferenceException when no Addresses object was set. Cayan ProcessCard sends
            // empty address fields and never reads it.
            get { return this.m_Address; }
            set { this.m_Address = value; }
        }
        // ADD 2013/11/26 ----------------<<<
        // ADD 2013/12/03 ---------------->>>
        public string RefNO
        {
            get { return this.m_RefNO; }
            set { this.m_RefNO = value; }
        }
        public string RecordNO
        {
            get { return this.m_RecordNO; }
            set { this.m_RecordNO = value; }
        }
        public string OrderNo
        {
            get { return this.m_OrderNo; }
            set { this.m_OrderNo = value; }
        }
        public string BalanceAmount
        {
            get { return this.m_BalanceAmount; }
            set { this.m_BalanceAmount = value; }
        }
        // ADD 2013/12/03 ----------------<<<
        public string Gratuity
        {
            // Tip amount as text. Cayan ADJUST parses it and adds it to ApprovedAmt, so
            // ApprovedAmt '40' with Gratuity '' throws FormatException, while '40' with '6' sends
            // 46. Elavon ccsale and ccupdatetip pass it through unparsed, so an empty value fails
            // only on the Cayan ADJUST path.
            get { return this.m_Gratuity; }
            set { this.m_Gratuity = value; }
        }
        /// <summary>
        /// Cayan requests set TaxAmount to 0.00 without reading this value.
        /// </summary>
        public string SalesTax
        {
            get { return this.m_SalesTax; }
            set { this.m_SalesTax = value; }
        }
        // ADD 2014/08/11 ---------------->>>
        public string EtcID
        {
            get { return this.m_EtcID; }
            set { this.m_EtcID = value; }
        }
        // ADD 2014/08/11 ----------------<<<

        public string EncryptCardNo
        {
            get { return this.m_EncryptCardNo; }
            set { this.m_EncryptCardNo = value; }
        }

        public string EncryptExpDate
        {
            get { return this.m_EncryptExpDate; }
            set { this.m_EncryptExpDate = value; }
        }

        // ADD 2016/09/08 ---------------->>>
        public string KeyIn
        {
            get { return this.m_KeyIn; }
            set { this.m_KeyIn = value; }
        }
        // ADD 2016/09/08 ----------------<<<

        // ADD 2018/09/03 ---------------->>>
        public string CurrentServer
        {
            // Every Cayan request, whether from web entry or ProcessCard, sends this as the clerk
            // id; an empty value is passed on unchanged.
            get { return this.m_CurrentServer; }
            set { this.m_CurrentServer = value; }
        }
        // ADD 2018/09/03 ----------------<<<

        // ADD 2018/09/24 ---------------->>>
        public string PreHistoryID
        {
            get { return this.m_PreHistoryID; }
            set { this.m_PreHistoryID = value; }
        }
        public string PostHistoryID
        {
            get { return this.m_PostHistoryID; }
            set { this.m_PostHistoryID = value; }
        }
        // ADD 2018/09/24 ----------------<<<

        // ADD 2020/02/07 ---------------->>>
        public string AccountID
        {
            get { return this.m_AccountID; }
            set { this.m_AccountID = value; }
        }
        public string MerchantID
        {
            get { return this.m_MerchantID; }
            set { this.m_MerchantID = value; }
        }
        public string MerchantOrderNo
        {
            get { return this.m_MerchantOrderNo; }
            set { this.m_MerchantOrderNo = value; }
        }
        public string ACQ_REF_DATA
        {
            get { return this.m_ACQ_REF_DATA; }
            set { this.m_ACQ_REF_DATA = value; }
        }
        public string PROCESS_DATA
        {
            get { return this.m_PROCESS_DATA; }
            set { this.m_PROCESS_DATA = value; }
        }
        public string CashBack
        {
            get { return this.m_CashBack; }
            set { this.m_CashBack = value; }
        }
        public string CreditDebit
        {
            get { return this.m_CreditDebit; }
            set { this.m_CreditDebit = value; }
        }
        public string VerifyCard
        {
            get { return this.m_VerifyCard; }
            set { this.m_VerifyCard = value; }
        }
        public string ACI
        {
            get { return this.m_ACI; }
            set { this.m_ACI = value; }
        }
        public string DISC_NRID
        {
            get { return this.m_DISC_NRID; }
            set { this.m_DISC_NRID = value; }
        }
        public string DISC_POSDATA
        {
            get { return this.m_DISC_POSDATA; }
            set { this.m_DISC_POSDATA = value; }
        }
        public string DISC_RESPCODE
        {
            get { return this.m_DISC_RESPCODE; }
            set { this.m_DISC_RESPCODE = value; }
        }
        public string DISC_TRANS_QUALIFIER
        {
            get { return this.m_DISC_TRANS_QUALIFIER; }
            set { this.m_DISC_TRANS_QUALIFIER = value; }
        }
        public string LOCAL_DATETIME
        {
            get { return this.m_LOCAL_DATETIME; }
            set { this.m_LOCAL_DATETIME = value; }
        }
        public string TRNMSN_DATETIME
        {
            get { return this.m_TRNMSN_DATETIME; }
            set { this.m_TRNMSN_DATETIME = value; }
        }
        public string POS_ENTRY_MODE
        {
            get { return this.m_POS_ENTRY_MODE; }
            set { this.m_POS_ENTRY_MODE = value; }
        }
        public string RESP_CODE
        {
            get { return this.m_RESP_CODE; }
            set { this.m_RESP_CODE = value; }
        }
        public string STAN
        {
            get { return this.m_STAN; }
            set { this.m_STAN = value; }
        }
        public string TRANS_ID
        {
            get { return this.m_TRANS_ID; }
            set { this.m_TRANS_ID = value; }
        }
        public string CARD_LEVEL_RESULT
        {
            get { return this.m_CARD_LEVEL_RESULT; }
            set { this.m_CARD_LEVEL_RESULT = value; }
        }
        public string CardBalanceChk
        {
            get { return this.m_CardBalanceChk; }
            set { this.m_CardBalanceChk = value; }
        }
        public string WebSwipe
        {
            get { return this.m_WebSwipe; }
            set { this.m_WebSwipe = value; }
        }
        // ADD 2020/02/07 ----------------<<<

        // ADD 2020/02/12 ---------------->>>
        public string PrintApprovedDateTime
        {
            get { return this.m_PrintApprovedDateTime; }
            set { this.m_PrintApprovedDateTime = value; }
        }
        public string PrintMerchantID
        {
            get { return this.m_PrintMerchantID; }
            set { this.m_PrintMerchantID = value; }
        }
        public string PrintAccountID
        {
            get { return this.m_PrintAccountID; }
            set { this.m_PrintAccountID = value; }
        }
        public string PrintMID
        {
            get { return this.m_PrintMID; }
            set { this.m_PrintMID = value; }
        }
        public string PrintTID
        {
            get { return this.m_PrintTID; }
            set { this.m_PrintTID = value; }
        }
        public string PrintTranType
        {
            get { return this.m_PrintTranType; }
            set { this.m_PrintTranType = value; }
        }
        public string PrintInvoiceNumber
        {
            get { return this.m_PrintInvoiceNumber; }
            set { this.m_PrintInvoiceNumber = value; }
        }
        public string PrintReferenceNumber
        {
            get { return this.m_PrintReferenceNumber; }
            set { this.m_PrintReferenceNumber = value; }
        }
        public string PrintBatchNumber
        {
            get { return this.m_PrintBatchNumber; }
            set { this.m_PrintBatchNumber = value; }
        }
        public string PrintGratuity
        {
            get { return this.m_PrintGratuity; }
            set { this.m_PrintGratuity = value; }
        }
        public string PrintCreditCard
        {
            get { return this.m_PrintCreditCard; }
            set { this.m_PrintCreditCard = value; }
        }
        public string PrintEntryMethod
        {
            get { return this.m_PrintEntryMethod; }
            set { this.m_PrintEntryMethod = value; }
        }
        public string PrintAccountNo
        {
            get { return this.m_PrintAccountNo; }
            set { this.m_PrintAccountNo = value; }
        }
        public string PrintExpirationDate
        {
            get { return this.m_PrintExpirationDate; }
            set { this.m_PrintExpirationDate = value; }
        }
        public string PrintCardBrand
        {
            get { return this.m_PrintCardBrand; }
            set { this.m_PrintCardBrand = value; }
        }
        public string PrintAuthorizedAmount
        {
            get { return this.m_PrintAuthorizedAmount; }
            set { this.m_PrintAuthorizedAmount = value; }
        }
        public string PrintMessage
        {
            get { return this.m_PrintMessage; }
            set { this.m_PrintMessage = value; }
        }
        public string PrintTroutIDNo
        {
            get { return this.m_PrintTroutIDNo; }
            set { this.m_PrintTroutIDNo = value; }
        }
        public string PrintAuthCode
        {
            get { return this.m_PrintAuthCode; }
            set { this.m_PrintAuthCode = value; }
        }
        public string PrintApproval
        {
            get { return this.m_PrintApproval; }
            set { this.m_PrintApproval = value; }
        }
        public string PrintAuthorizationCompletion
        {
            get { return this.m_PrintAuthorizationCompletion; }
            set { this.m_PrintAuthorizationCompletion = value; }
        }
        public string PrintApprCode
        {
            get { return this.m_PrintApprCode; }
            set { this.m_PrintApprCode = value; }
        }
        public string PrintCVV2
        {
            get { return this.m_PrintCVV2; }
            set { this.m_PrintCVV2 = value; }
        }
        public string PrintAVS
        {
            get { return this.m_PrintAVS; }
            set { this.m_PrintAVS = value; }
        }
        public string PrintApplicationLabel
        {
            get { return this.m_PrintApplicationLabel; }
            set { this.m_PrintApplicationLabel = value; }
        }
        public string PrintAID
        {
            get { return this.m_PrintAID; }
            set { this.m_PrintAID = value; }
        }
        public string PrintTVR
        {
            get { return this.m_PrintTVR; }
            set { this.m_PrintTVR = value; }
        }
        public string PrintIAD
        {
            get { return this.m_PrintIAD; }
            set { this.m_PrintIAD = value; }
        }
        public string PrintTSI
        {
            get { return this.m_PrintTSI; }
            set { this.m_PrintTSI = value; }
        }
        public string PrintARC
        {
            get { return this.m_PrintARC; }
            set { this.m_PrintARC = value; }
        }
        public string PrintCVM
        {
            get { return this.m_PrintCVM; }
            set { this.m_PrintCVM = value; }
        }
        public string PrintAgreementMsg
        {
            get { return this.m_PrintAgreementMsg; }
            set { this.m_PrintAgreementMsg = value; }
        }
        public string PrintRefundMsg
        {
            get { return this.m_PrintRefundMsg; }
            set { this.m_PrintRefundMsg = value; }
        }
        public string PrintRefundPolicytMsg
        {
            get { return this.m_PrintRefundPolicytMsg; }
            set { this.m_PrintRefundPolicytMsg = value; }
        }
        public string PrintAgreementMsg_NETePay
        {
            get { return this.m_PrintAgreementMsg_NETePay; }
            set { this.m_PrintAgreementMsg_NETePay = value; }
        }
        public string PrintRefundMsg_NETePay
        {
            get { return this.m_PrintRefundMsg_NETePay; }
            set { this.m_PrintRefundMsg_NETePay = value; }
        }
        public string PrintAgreementMsg_NETePay_PIN
        {
            get { return this.m_PrintAgreementMsg_NETePay_PIN; }
            set { this.m_PrintAgreementMsg_NETePay_PIN = value; }
        }
        public string PrintRefundMsg_NETePay_PIN
        {
            get { return this.m_PrintRefundMsg_NETePay_PIN; }
            set { this.m_PrintRefundMsg_NETePay_PIN = value; }
        }
        // ADD 2020/02/12 ----------------<<<

        // ADD 2020/02/13 ---------------->>>
        public string BATCH_PROCESSOR
        {
            get { return this.m_BATCH_PROCESSOR; }
            set { this.m_BATCH_PROCESSOR = value; }
        }
        public string BATCH_NO
        {
            get { return this.m_BATCH_NO; }
            set { this.m_BATCH_NO = value; }
        }
        public string BATCH_AMT
        {
            get { return this.m_BATCH_AMT; }
            set { this.m_BATCH_AMT = value; }
        }
        public string BATCH_TIME
        {
            get { return this.m_BATCH_TIME; }
            set { this.m_BATCH_TIME = value; }
        }
        // ADD 2020/02/13 ----------------<<<

        public CardInfo() { }
    }
}
