using UChargeLibrary.WebSvrFlexgiftService;



namespace UChargeLibrary.WebSvrFlexgiftService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.flexgift.com/")]
    public enum ResponseCode {
        
        /// <remarks/>
        TransactionNotProcessed,
        
        /// <remarks/>
        Approved,
        
        /// <remarks/>
        UserAuthFailed,
        
        /// <remarks/>
        InvalidTransactionRequest,
        
        /// <remarks/>
        InvalidTransactionType,
        
        /// <remarks/>
        InvalidAmount,
        
        /// <remarks/>
        InvalidPoint,
        
        /// <remarks/>
        InvalidCorporateInfo,
        
        /// <remarks/>
        InvalidBranchInfo,
        
        /// <remarks/>
        InvalidTerminalInfo,
        
        /// <remarks/>
        InvalidSetup,
        
        /// <remarks/>
        InvalidExpDate,
        
        /// <remarks/>
        InvalidAccountNumber,
        
        /// <remarks/>
        Referral,
        
        /// <remarks/>
        TrasnactionNotSupported,
        
        /// <remarks/>
        RefNumNotFound,
        
        /// <remarks/>
        DeactivatedCorporate,
        
        /// <remarks/>
        DeactivatedBranch,
        
        /// <remarks/>
        DeactivatedTerminal,
        
        /// <remarks/>
        InvalidCorporateCustomer,
        
        /// <remarks/>
        InvalidBranchCustomer,
        
        /// <remarks/>
        InvalidLogin,
        
        /// <remarks/>
        InvalidLoginBlocked,
        
        /// <remarks/>
        InvalidLoginDeactivated,
        
        /// <remarks/>
        InsufficientPrevilege,
        
        /// <remarks/>
        NotEnoughBalance,
        
        /// <remarks/>
        NotEnoughPoint,
        
        /// <remarks/>
        NotActivated,
        
        /// <remarks/>
        AlreadyActivated,
        
        /// <remarks/>
        AlreadyDeactivated,
        
        /// <remarks/>
        CallToReactivate,
        
        /// <remarks/>
        Declined,
        
        /// <remarks/>
        DuplicateTransaction,
        
        /// <remarks/>
        DeactivatedAccount,
        
        /// <remarks/>
        TransactionRefNumberNotFound,
        
        /// <remarks/>
        GeneralError,
        
        /// <remarks/>
        HostCommunicationError,
        
        /// <remarks/>
        SystemDBError,
        
        /// <remarks/>
        TimeOutWaitingForHostReponse,
        
        /// <remarks/>
        SystemError,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.flexgift.com/")]
    public enum TransactionType {
        
        /// <remarks/>
        GiftSale,
        
        /// <remarks/>
        GiftAddValue,
        
        /// <remarks/>
        GiftRefund,
        
        /// <remarks/>
        GiftBalance,
        
        /// <remarks/>
        GiftActivate,
        
        /// <remarks/>
        GiftDeactivate,
        
        /// <remarks/>
        GiftSwap,
        
        /// <remarks/>
        GiftTransferBalance,
        
        /// <remarks/>
        PointAdd,
        
        /// <remarks/>
        PointRedeem,
        
        /// <remarks/>
        PointBalance,
        
        /// <remarks/>
        PointActivate,
        
        /// <remarks/>
        PointDeactivate,
        
        /// <remarks/>
        PointSwap,
        
        /// <remarks/>
        PointTransferBalance,
        
        /// <remarks/>
        UnknownType,
    }
}
