/*
 * Declares three enumerations used across the library: card issuers, named message fields and the
 * transport method. None is the zero value of both CardIssuer and FieldName, so a variable of
 * either type that is never assigned reads as None rather than as a real issuer or field.
 */
namespace UChargeLibrary {
    /// <summary>
    /// Members carry implicit values in declaration order, so None is 0, VISA 1 and CUP 7;
    /// inserting or reordering a member renumbers every member after it wherever these values are
    /// cast to int.
    /// </summary>
    public enum CardIssuer {
        None,
        VISA,
        MASTER,
        AMEX,
        DINERSCLUB,
        DISCOVER,
        JCB,
        CUP
    }

    /// <summary>
    /// None is pinned to 0 and each later member takes the next integer, so MessageID is 1, Version
    /// 2 and ErrorMessage the last and highest; adding a member anywhere but the end shifts the
    /// number of everything below it.
    /// </summary>
    public enum FieldName {
        None = 0,
        MessageID,
        Version,
        RoutingData,
        BankID,
        MerchantID,
        TerminalType,
        ProcessingCode,
        POSEntryMode,
        TrackData,
        AccountNumber,
        ExpirationDate,
        Amount1,
        Amount2,
        OriginalAuthorizedAmount,
        AcquirerReferenceData,
        BatchNumber,
        ItemNumber,
        OriginalAuthorizedDate,
        OriginalAuthorizedTime,
        AVSInformation,
        MarketData,
        ShiftID,
        ClerkID,
        MerchantType,
        ApprovalCode,
        AVSResultCode,
        CardVerificationData,
        AcquirerInstitutionID,
        AdditionalAmount,
        AdditionalDataPrivate,
        BitmapPrimary,
        BitmapSecondary,
        CardAcceptorIDCode,
        GlobalPaymentsPrivateData,
        GlobalPaymentsAdditionalData,
        PrimaryAccountNumber,
        SystemTraceNumber,
        Track1Data,
        Track2Data,
        TransactionAmount,
        TransportData,
        SecurityDataElements,
        Verbiage,
        BatchAmount,
        Date,
        Time,
        ActionCode,
        ReversalQueueNumber,
        CardVerificationResult,
        LocalTransactionDateAndTime,
        AdditionalResponseData,
        GlobalPaymentsData,
        FieldSeparator,
        STX,
        ETX,
        ApplicationID,
        SystemInformation,
        AdminData,
        NumberOfItemsInBatch,
        DebitCardReturnsAmount,
        NumberOfDebitCardReturns,
        DebitCardPurchasesAmount,
        NumberOfDebitCardPurchases,
        CreditCardReturnsAmount,
        NumberOfCreditCardReturns,
        CreditCardPurchasesAmount,
        NumberOfCreditCardPurchases,
        AdditionalCustomerID,
        CheckNumber,
        CheckType,
        Amount,
        IDCode,
        CustomerID,
        ReversalReasonCode,
        POSSequenceNumber,
        PINBlock,
        MessageAuthenticationCode,
        KeySerialNumber,
        ReferenceNumber,
        TraceNumber,
        SequenceNumber,
        BatchControlNumber,
        AccountType,
        CashBenefitBalance,
        FoodStampBalance,
        BankResponseCode,
        TransactionCode,
        TransmissionNumber,
        FieldKey,
        PINKey,
        MACKey,
        DetailRecord1,
        DetailRecord2,
        DetailRecord3,
        FunctionCode,
        PINData,
        SecurityRelatedControlInformation,
        OriginalDataElements,
        RetrievalReferenceNumber,
        ErrorMessage
    }

    /// <summary>
    /// DialUp is 0 and IP is 1, so an unassigned TransactionMethodType reads as DialUp.
    /// </summary>
    public enum TransactionMethodType {
        DialUp,
        IP
    }
}
