// Stand-in for the WorldPay transaction web service's generated data types and async event types that
// 007's TransactionSOAPBindingImplService proxy and ProcessWorldPay name: only the members ProcessWorldPay
// uses (the gateway itself cannot be had).
using System;
using System.ComponentModel;

namespace PrinoLix.us.worldpay.trans
{
    [Serializable]
    public class ProcessResult
    {
        public string acctid { get; set; }
        public string achrcode { get; set; }
        public string actioncode { get; set; }
        public string additionaldata { get; set; }
        public string authcode { get; set; }
        public string avsresult { get; set; }
        public string balance { get; set; }
        public string batchnumber { get; set; }
        public string cvv2result { get; set; }
        public int duplicate { get; set; }
        public string entrymethod { get; set; }
        public string historyid { get; set; }
        public string last4digits { get; set; }
        public string merchantordernumber { get; set; }
        public string orderid { get; set; }
        public int partialapproval { get; set; }
        public string paytype { get; set; }
        public string recurbillingamount { get; set; }
        public string recurbillingcycle { get; set; }
        public string recurbillingmax { get; set; }
        public string recurbillingstatus { get; set; }
        public string recurcanceldate { get; set; }
        public string recurlastattempted { get; set; }
        public string recurnextbillingdate { get; set; }
        public string recurtotalaccept { get; set; }
        public string refcode { get; set; }
        public string result { get; set; }
        public string status { get; set; }
        public string subid { get; set; }
        public float total { get; set; }
        public string transactiontype { get; set; }
        public DateTime? transdate { get; set; }
    }

    [Serializable]
    public class VoidCreditPost
    {
        public string acctid { get; set; }
        public float amount { get; set; }
        public string historyid { get; set; }
        public string ipaddress { get; set; }
        public string merchantordernumber { get; set; }
        public string merchantpin { get; set; }
        public string orderid { get; set; }
        public string subid { get; set; }
    }

    [Serializable]
    public class CreditCardInfo
    {
        public string acctid { get; set; }
        public float amount { get; set; }
        public string ccname { get; set; }
        public string ccnum { get; set; }
        public string cvv2_cid { get; set; }
        public int expmon { get; set; }
        public int expyear { get; set; }
        public string ipaddress { get; set; }
        public string merchantordernumber { get; set; }
        public string merchantpin { get; set; }
        public string subid { get; set; }
        public string swipedata { get; set; }
        public string track1 { get; set; }
        public string track2 { get; set; }
    }

    /// <summary>
    /// ProcessResults and every class after it, up to VoidCreditC21, declares no members in this
    /// stub. None of these request or result types can carry or return any of the service's fields
    /// here, whereas the generated service types hold properties for them.
    /// </summary>
    [Serializable]
    public class ProcessResults
    {
    }

    [Serializable]
    public class ProcessProfileResult
    {
    }

    [Serializable]
    public class ProcessRecurRetrieveResult
    {
    }

    [Serializable]
    public class ProcessAccountLookupResult
    {
    }

    [Serializable]
    public class ACHInfo
    {
    }

    [Serializable]
    public class C21Info
    {
    }

    [Serializable]
    public class DebitInfo
    {
    }

    [Serializable]
    public class DebitReturn
    {
    }

    [Serializable]
    public class EBTInfo
    {
    }

    [Serializable]
    public class RecurringInfo
    {
    }

    [Serializable]
    public class AccountLookup
    {
    }

    [Serializable]
    public class ProfileCredit
    {
    }

    [Serializable]
    public class ProfileDelete
    {
    }

    [Serializable]
    public class ProfileRetrieve
    {
    }

    [Serializable]
    public class ProfileSale
    {
    }

    [Serializable]
    public class ProfileUpdate
    {
    }

    [Serializable]
    public class RecurRetrieve
    {
    }

    [Serializable]
    public class TransRetrieve
    {
    }

    [Serializable]
    public class VoidCreditC21
    {
    }

    public delegate void processAccountLookupCompletedEventHandler(object sender, processAccountLookupCompletedEventArgs e);

    public delegate void processACHCreditCompletedEventHandler(object sender, processACHCreditCompletedEventArgs e);

    public delegate void processACHSaleCompletedEventHandler(object sender, processACHSaleCompletedEventArgs e);

    public delegate void processACHVerificationCompletedEventHandler(object sender, processACHVerificationCompletedEventArgs e);

    public delegate void processAuthReverseCompletedEventHandler(object sender, processAuthReverseCompletedEventArgs e);

    public delegate void processC21CreditCompletedEventHandler(object sender, processC21CreditCompletedEventArgs e);

    public delegate void processC21ICLCreditCompletedEventHandler(object sender, processC21ICLCreditCompletedEventArgs e);

    public delegate void processC21ICLSaleCompletedEventHandler(object sender, processC21ICLSaleCompletedEventArgs e);

    public delegate void processC21ICLVoidCompletedEventHandler(object sender, processC21ICLVoidCompletedEventArgs e);

    public delegate void processC21SaleCompletedEventHandler(object sender, processC21SaleCompletedEventArgs e);

    public delegate void processC21VoidCompletedEventHandler(object sender, processC21VoidCompletedEventArgs e);

    public delegate void processCCAuthCompletedEventHandler(object sender, processCCAuthCompletedEventArgs e);

    public delegate void processCCAuthenticationCompletedEventHandler(object sender, processCCAuthenticationCompletedEventArgs e);

    public delegate void processCCAuthsCompletedEventHandler(object sender, processCCAuthsCompletedEventArgs e);

    public delegate void processCCCreditCompletedEventHandler(object sender, processCCCreditCompletedEventArgs e);

    public delegate void processCCCreditsCompletedEventHandler(object sender, processCCCreditsCompletedEventArgs e);

    public delegate void processCCPostCompletedEventHandler(object sender, processCCPostCompletedEventArgs e);

    public delegate void processCCProfileAddCompletedEventHandler(object sender, processCCProfileAddCompletedEventArgs e);

    public delegate void processCCSaleCompletedEventHandler(object sender, processCCSaleCompletedEventArgs e);

    public delegate void processCCSalesCompletedEventHandler(object sender, processCCSalesCompletedEventArgs e);

    public delegate void processCCVoidCompletedEventHandler(object sender, processCCVoidCompletedEventArgs e);

    public delegate void processCKProfileAddCompletedEventHandler(object sender, processCKProfileAddCompletedEventArgs e);

    public delegate void processCreditCompletedEventHandler(object sender, processCreditCompletedEventArgs e);

    public delegate void processDebitAuthCompletedEventHandler(object sender, processDebitAuthCompletedEventArgs e);

    public delegate void processDebitPinlessCompletedEventHandler(object sender, processDebitPinlessCompletedEventArgs e);

    public delegate void processDebitPinlessCreditCompletedEventHandler(object sender, processDebitPinlessCreditCompletedEventArgs e);

    public delegate void processDebitPostCompletedEventHandler(object sender, processDebitPostCompletedEventArgs e);

    public delegate void processDebitReturnCompletedEventHandler(object sender, processDebitReturnCompletedEventArgs e);

    public delegate void processDebitReturnsCompletedEventHandler(object sender, processDebitReturnsCompletedEventArgs e);

    public delegate void processDebitSaleCompletedEventHandler(object sender, processDebitSaleCompletedEventArgs e);

    public delegate void processDebitSalesCompletedEventHandler(object sender, processDebitSalesCompletedEventArgs e);

    public delegate void processDebitVoidCompletedEventHandler(object sender, processDebitVoidCompletedEventArgs e);

    public delegate void processEBTBalanceInquiryCompletedEventHandler(object sender, processEBTBalanceInquiryCompletedEventArgs e);

    public delegate void processEBTCashBenefitBalanceInquiryCompletedEventHandler(object sender, processEBTCashBenefitBalanceInquiryCompletedEventArgs e);

    public delegate void processEBTCashBenefitReturnCompletedEventHandler(object sender, processEBTCashBenefitReturnCompletedEventArgs e);

    public delegate void processEBTCashBenefitSaleCompletedEventHandler(object sender, processEBTCashBenefitSaleCompletedEventArgs e);

    public delegate void processEBTCashBenefitWithdrawalCompletedEventHandler(object sender, processEBTCashBenefitWithdrawalCompletedEventArgs e);

    public delegate void processEBTFoodStampBalanceInquiryCompletedEventHandler(object sender, processEBTFoodStampBalanceInquiryCompletedEventArgs e);

    public delegate void processEBTFoodStampReturnCompletedEventHandler(object sender, processEBTFoodStampReturnCompletedEventArgs e);

    public delegate void processEBTFoodStampSaleCompletedEventHandler(object sender, processEBTFoodStampSaleCompletedEventArgs e);

    public delegate void processEBTFoodStampVoucherSaleCompletedEventHandler(object sender, processEBTFoodStampVoucherSaleCompletedEventArgs e);

    public delegate void processEBTVoidCompletedEventHandler(object sender, processEBTVoidCompletedEventArgs e);

    public delegate void processExtACHConsumerDisbursementCompletedEventHandler(object sender, processExtACHConsumerDisbursementCompletedEventArgs e);

    public delegate void processExtACHCreditCompletedEventHandler(object sender, processExtACHCreditCompletedEventArgs e);

    public delegate void processExtACHProfileAddCompletedEventHandler(object sender, processExtACHProfileAddCompletedEventArgs e);

    public delegate void processExtACHSaleCompletedEventHandler(object sender, processExtACHSaleCompletedEventArgs e);

    public delegate void processExtACHVoidCompletedEventHandler(object sender, processExtACHVoidCompletedEventArgs e);

    public delegate void processIncrementalAuthCompletedEventHandler(object sender, processIncrementalAuthCompletedEventArgs e);

    public delegate void processProfileCreditCompletedEventHandler(object sender, processProfileCreditCompletedEventArgs e);

    public delegate void processProfileDeleteCompletedEventHandler(object sender, processProfileDeleteCompletedEventArgs e);

    public delegate void processProfileRetrieveCompletedEventHandler(object sender, processProfileRetrieveCompletedEventArgs e);

    public delegate void processProfileSaleCompletedEventHandler(object sender, processProfileSaleCompletedEventArgs e);

    public delegate void processProfileUpdateCompletedEventHandler(object sender, processProfileUpdateCompletedEventArgs e);

    public delegate void processRecurAddCompletedEventHandler(object sender, processRecurAddCompletedEventArgs e);

    public delegate void processRecurCancelCompletedEventHandler(object sender, processRecurCancelCompletedEventArgs e);

    public delegate void processRecurRetrieveCompletedEventHandler(object sender, processRecurRetrieveCompletedEventArgs e);

    public delegate void processRecurUpdateCompletedEventHandler(object sender, processRecurUpdateCompletedEventArgs e);

    public delegate void processSVAddValueCompletedEventHandler(object sender, processSVAddValueCompletedEventArgs e);

    public delegate void processSVBalanceInquiryCompletedEventHandler(object sender, processSVBalanceInquiryCompletedEventArgs e);

    public delegate void processSVDeactivateCompletedEventHandler(object sender, processSVDeactivateCompletedEventArgs e);

    public delegate void processSVIssueCompletedEventHandler(object sender, processSVIssueCompletedEventArgs e);

    public delegate void processSVRefundCompletedEventHandler(object sender, processSVRefundCompletedEventArgs e);

    public delegate void processSVSaleCompletedEventHandler(object sender, processSVSaleCompletedEventArgs e);

    public delegate void processTransRetrieveCompletedEventHandler(object sender, processTransRetrieveCompletedEventArgs e);

    public delegate void processVoidCompletedEventHandler(object sender, processVoidCompletedEventArgs e);

    /// <summary>
    /// This event-args class, and every one after it, drops the results array passed to its
    /// constructor and has no Result property. A completion handler in this stub therefore gets
    /// only Error, Cancelled and UserState from AsyncCompletedEventArgs. Event args generated from
    /// a WSDL keep that array and return its first element through Result, calling
    /// RaiseExceptionIfNecessary first so that reading a failed or cancelled call's result throws.
    /// </summary>
    public class processACHCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processACHCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processACHSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processACHSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processACHVerificationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processACHVerificationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processAccountLookupCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processAccountLookupCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processAuthReverseCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processAuthReverseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processC21CreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processC21CreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processC21ICLCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processC21ICLCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processC21ICLSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processC21ICLSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processC21ICLVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processC21ICLVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processC21SaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processC21SaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processC21VoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processC21VoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCAuthCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCAuthCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCAuthenticationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCAuthenticationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCAuthsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCAuthsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCCreditsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCCreditsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCPostCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCPostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCProfileAddCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCProfileAddCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCSalesCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCSalesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCCVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCCVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCKProfileAddCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCKProfileAddCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitAuthCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitAuthCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitPinlessCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitPinlessCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitPinlessCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitPinlessCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitPostCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitPostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitReturnsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitReturnsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitSalesCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitSalesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processDebitVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processDebitVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTBalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTBalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTCashBenefitBalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTCashBenefitBalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTCashBenefitReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTCashBenefitReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTCashBenefitSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTCashBenefitSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTCashBenefitWithdrawalCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTCashBenefitWithdrawalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTFoodStampBalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTFoodStampBalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTFoodStampReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTFoodStampReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTFoodStampSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTFoodStampSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTFoodStampVoucherSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTFoodStampVoucherSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processEBTVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processEBTVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processExtACHConsumerDisbursementCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processExtACHConsumerDisbursementCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processExtACHCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processExtACHCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processExtACHProfileAddCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processExtACHProfileAddCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processExtACHSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processExtACHSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processExtACHVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processExtACHVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processIncrementalAuthCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processIncrementalAuthCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processProfileCreditCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processProfileCreditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processProfileDeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processProfileDeleteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processProfileRetrieveCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processProfileRetrieveCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processProfileSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processProfileSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processProfileUpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processProfileUpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processRecurAddCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processRecurAddCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processRecurCancelCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processRecurCancelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processRecurRetrieveCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processRecurRetrieveCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processRecurUpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processRecurUpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processSVAddValueCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processSVAddValueCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processSVBalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processSVBalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processSVDeactivateCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processSVDeactivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processSVIssueCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processSVIssueCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processSVRefundCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processSVRefundCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processSVSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processSVSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processTransRetrieveCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processTransRetrieveCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class processVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public processVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
