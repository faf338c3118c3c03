using System;

namespace ObvoTro
{
    /// <summary>
    ///  Client - Server Transaction Types
    /// </summary>
    public enum TransactionType
    {
        /// <summary>
        /// The trailing two-letter comments give the code that goes with each transaction type.
        /// </summary>
        CreditPurchase,                     //CP
        CreditVoid,                         //CV
        CreditReturn,                       //CR
        CreditAdjustment,                   //CA
        CreditPreAuthorization,             //CO
        CreditPreAuthorizationCompletion,   //CC
        CreditForce,                        //CF
        /// <summary>
        /// The reason code travels in the request's ReversalReason field.
        /// </summary>
        CreditReversal,                     //CZ – ucrequest.reversalReason
                                            //1=failed response from processor, 
                                            //2=Cancellation fee returned by pin pad, 
                                            //3=transaction exceeds limit, and 
                                            //4=card suspicious (number not match track). 
                                            //For server, the reversal reason doesn’t matter

        SettlementTerminal,                 //ST
        SettlementHost,                     //SH
        Settlement,                         //SU
        DebitPurchase,                      //DP
        DebitReturn,                        //DR
        DebitPurchaseWithCashBack,          //DG
        EbtFoodStampPurchase,               //EP
        EbtCashBenefitPurchase,             //EC
        EbtCashBenefitPurchaseWithCashBack, //EB
        EbtFoodStampReturn,                 //ZR
        EbtFoodStampBalanceInquiry,         //ZF
        EbtCashBenefitBalanceInquiry,       //ZC
        EbtFoodStampVoucherClear            //ZV
    };

    /// <summary>
    /// Card Issuer
    /// </summary>
    public enum CardIssuer
    {
        /// <summary>
        /// None means no brand rule matched. ExtractCardIssuer returns it for short or unrecognised
        /// numbers.
        /// </summary>
        None,
        VISA,
        MASTER,
        AMEX,
        DINERSCLUB,
        DISCOVER,
        JCB,
        CUP
    };

    /// <summary>
    /// Flexgift Transaction Type
    /// </summary>
    public enum FlexTransactionType
    {
        GiftSale,
        GiftAddValue,
        GiftRefund,
        GiftBalance,
        GiftActivate,
        GiftDeactivate,
        GiftSwap,
        GiftTransferBalance,
        PointAdd,
        PointRedeem,
        PointBalance,
        PointActivate,
        PointDeactivate,
        PointSwap,
        PointTransferBalance,
        /// <summary>
        /// Catch-all for a Flex type that is not recognised.
        /// </summary>
        UnknownType
    }

    /// <summary>
    ///  Pin Pad Message Error Code
    /// </summary>
    internal enum PinPadErr
    {
        /// <summary>
        /// Internal error categories for pin pad messages. None means success.
        /// </summary>
        None,
        PortErr,
        ConnectionErr,
        PinPadCancel
    };
};
