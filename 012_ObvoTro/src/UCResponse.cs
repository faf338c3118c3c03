/*
 * Receives the parsed reply of a standard dial-up transaction. convertResponse fills a property
 * when its name equals the UCResponseField member for a code in the reply, and properties with no
 * matching code stay null. doTransaction also uses a fresh instance to report failures through
 * ErrorMessage.
 */
namespace ObvoTro
{
    /// <summary>
    /// Every property is a string, so the parser's enum branch is never taken for this class and
    /// each value is the reply token copied as text. An empty token gives an empty string rather
    /// than null.
    /// </summary>
    public class UCResponse
    {
        private string accountType;
        public string AccountType
        {
            get { return accountType; }
            set { accountType = value; }
        }

        private string acquirerReferenceData;
        public string AcquirerReferenceData
        {
            get { return acquirerReferenceData; }
            set { acquirerReferenceData = value; }
        }

        /// <summary>
        /// Codes such as this one, ApprovalCode and BankResponseCode are stored as text without
        /// checks. ErrorMessage is the only failure signal this code itself produces, so approval
        /// must be judged by the caller from these values.
        /// </summary>
        private string actionCode;
        public string ActionCode
        {
            get { return actionCode; }
            set { actionCode = value; }
        }

        /// <summary>
        /// Amount, Amount1 and Amount2 hold the token text unchanged; no decimal point or scaling
        /// is applied here.
        /// </summary>
        private string amount;
        public string Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        private string amount1;
        public string Amount1
        {
            get { return amount1; }
            set { amount1 = value; }
        }

        private string amount2;
        public string Amount2
        {
            get { return amount2; }
            set { amount2 = value; }
        }

        private string approvalCode;
        public string ApprovalCode
        {
            get { return approvalCode; }
            set { approvalCode = value; }
        }

        /// <summary>
        /// Reflection matches the property name, not the backing field. AVSResultCode, MACKey and
        /// PINKey can therefore keep their p-prefixed fields, but renaming any property silently
        /// stops it from being filled.
        /// </summary>
        private string pAVSResultCode;
        public string AVSResultCode
        {
            get { return pAVSResultCode; }
            set { pAVSResultCode = value; }
        }

        private string bankResponseCode;
        public string BankResponseCode
        {
            get { return bankResponseCode; }
            set { bankResponseCode = value; }
        }

        /// <summary>
        /// Batch totals and counts, like the card purchase and return figures below, arrive as text
        /// and are not checked against one another.
        /// </summary>
        private string batchAmount;
        public string BatchAmount
        {
            get { return batchAmount; }
            set { batchAmount = value; }
        }

        private string batchControlNumber;
        public string BatchControlNumber
        {
            get { return batchControlNumber; }
            set { batchControlNumber = value; }
        }

        private string batchNumber;
        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }

        private string cardVerificationResult;
        public string CardVerificationResult
        {
            get { return cardVerificationResult; }
            set { cardVerificationResult = value; }
        }

        /// <summary>
        /// Balance fields are strings, so a value with a sign or decimals is kept exactly as sent.
        /// </summary>
        private string cashBenefitBalance;
        public string CashBenefitBalance
        {
            get { return cashBenefitBalance; }
            set { cashBenefitBalance = value; }
        }

        private string creditCardPurchasesAmount;
        public string CreditCardPurchasesAmount
        {
            get { return creditCardPurchasesAmount; }
            set { creditCardPurchasesAmount = value; }
        }

        private string creditCardReturnsAmount;
        public string CreditCardReturnsAmount
        {
            get { return creditCardReturnsAmount; }
            set { creditCardReturnsAmount = value; }
        }

        /// <summary>
        /// Date and Time are kept as separate raw strings. Nothing here parses or combines them,
        /// and LocalTransactionDateAndTime is filled independently.
        /// </summary>
        private string date;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        private string debitCardPurchasesAmount;
        public string DebitCardPurchasesAmount
        {
            get { return debitCardPurchasesAmount; }
            set { debitCardPurchasesAmount = value; }
        }

        private string debitCardReturnsAmount;
        public string DebitCardReturnsAmount
        {
            get { return debitCardReturnsAmount; }
            set { debitCardReturnsAmount = value; }
        }

        private string fieldKey;
        public string FieldKey
        {
            get { return fieldKey; }
            set { fieldKey = value; }
        }

        private string foodStampBalance;
        public string FoodStampBalance
        {
            get { return foodStampBalance; }
            set { foodStampBalance = value; }
        }

        private string itemNumber;
        public string ItemNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        private string localTransactionDateAndTime;
        public string LocalTransactionDateAndTime
        {
            get { return localTransactionDateAndTime; }
            set { localTransactionDateAndTime = value; }
        }

        /// <summary>
        /// A single reply code fills at most one property, because Enum.GetName yields one name per
        /// value. This and MessageAuthenticationCode are therefore never set from the same pair.
        /// </summary>
        private string pMACKey;
        public string MACKey
        {
            get { return pMACKey; }
            set { pMACKey = value; }
        }

        private string messageAuthenticationCode;
        public string MessageAuthenticationCode
        {
            get { return messageAuthenticationCode; }
            set { messageAuthenticationCode = value; }
        }

        private string numberOfCreditCardPurchases;
        public string NumberOfCreditCardPurchases
        {
            get { return numberOfCreditCardPurchases; }
            set { numberOfCreditCardPurchases = value; }
        }

        private string numberOfCreditCardReturns;
        public string NumberOfCreditCardReturns
        {
            get { return numberOfCreditCardReturns; }
            set { numberOfCreditCardReturns = value; }
        }

        private string numberOfDebitCardPurchases;
        public string NumberOfDebitCardPurchases
        {
            get { return numberOfDebitCardPurchases; }
            set { numberOfDebitCardPurchases = value; }
        }

        private string numberOfDebitCardReturns;
        public string NumberOfDebitCardReturns
        {
            get { return numberOfDebitCardReturns; }
            set { numberOfDebitCardReturns = value; }
        }

        private string numberOfItemsInBatch;
        public string NumberOfItemsInBatch
        {
            get { return numberOfItemsInBatch; }
            set { numberOfItemsInBatch = value; }
        }

        private string pPINKey;
        public string PINKey
        {
            get { return pPINKey; }
            set { pPINKey = value; }
        }

        private string referenceNumber;
        public string ReferenceNumber
        {
            get { return referenceNumber; }
            set { referenceNumber = value; }
        }

        private string reversalQueueNumber;
        public string ReversalQueueNumber
        {
            get { return reversalQueueNumber; }
            set { reversalQueueNumber = value; }
        }

        private string routingData;
        public string RoutingData
        {
            get { return routingData; }
            set { routingData = value; }
        }

        private string time;
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// TraceNumber, TransmissionNumber and ReferenceNumber are independent text values that
        /// this code never generates or increments.
        /// </summary>
        private string traceNumber;
        public string TraceNumber
        {
            get { return traceNumber; }
            set { traceNumber = value; }
        }

        private string transactionCode;
        public string TransactionCode
        {
            get { return transactionCode; }
            set { transactionCode = value; }
        }

        private string transmissionNumber;
        public string TransmissionNumber
        {
            get { return transmissionNumber; }
            set { transmissionNumber = value; }
        }

        private string verbiage;
        public string Verbiage
        {
            get { return verbiage; }
            set { verbiage = value; }
        }
        
        /// <summary>
        /// Set by doTransaction when a step throws. On success it stays null unless the reply
        /// carries a code whose UCResponseField name is ErrorMessage.
        /// </summary>
        private string errorMessage;
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }


        /// <summary>
        /// The Flex properties mirror FlexgiftResponse, but convertFlexgiftResponse never writes
        /// them because it fills a FlexgiftResponse instead. They change only through
        /// convertResponse or a caller's own assignment.
        /// </summary>
        private string flexResultCode;
        public string FlexResultCode
        {
            get { return flexResultCode; }
            set { flexResultCode = value; }
        }

        private string flexApproveNo;
        public string FlexApproveNo
        {
            get { return flexApproveNo; }
            set { flexApproveNo = value; }
        }

        private string flexRefNo;
        public string FlexRefNo
        {
            get { return flexRefNo; }
            set { flexRefNo = value; }
        }

        private string flexPointBalance;
        public string FlexPointBalance
        {
            get { return flexPointBalance; }
            set { flexPointBalance = value; }
        }

        private string flexPointChanged;
        public string FlexPointChanged
        {
            get { return flexPointChanged; }
            set { flexPointChanged = value; }
        }

        private string flexExtData;
        public string FlexExtData
        {
            get { return flexExtData; }
            set { flexExtData = value; }
        }

        private string flexResponseMessage;
        public string FlexResponseMessage
        {
            get { return flexResponseMessage; }
            set { flexResponseMessage = value; }
        }

        private string flexResponseMessageDetail;
        public string FlexResponseMessageDetail
        {
            get { return flexResponseMessageDetail; }
            set { flexResponseMessageDetail = value; }
        }

        /// <summary>
        /// Like the rest, set only when UCResponseField has a member named UCRefCode and the reply
        /// carries its code.
        /// </summary>
        private string ucRefCode;

        public string UCRefCode
        {
            get { return ucRefCode; }
            set { ucRefCode = value; }
        }

    }
}
