// Stand-in for the merchant-services web services' generated response types and async event types that
// 007's Credit and Giftcard proxies and ProcessCayan name: only the members ProcessCayan reads (the gateway
// itself cannot be had).
using System;
using System.ComponentModel;

namespace PrinoLix.net.merchantware.ps1
{
    [Serializable]
    public class CreditResponse4
    {
        public string Amount { get; set; }
        public string ApprovalStatus { get; set; }
        public string AuthorizationCode { get; set; }
        public string AvsResponse { get; set; }
        public string Cardholder { get; set; }
        public string CardNumber { get; set; }
        public string CardType { get; set; }
        public string CvResponse { get; set; }
        public string EntryMode { get; set; }
        public string ErrorMessage { get; set; }
        public string ExtraData { get; set; }
        public string InvoiceNumber { get; set; }
        public string Token { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionType { get; set; }
    }

    [Serializable]
    public class BatchResponse4
    {
        public string AuthorizationCode { get; set; }
        public string BatchAmount { get; set; }
        public string BatchStatus { get; set; }
        public string ErrorMessage { get; set; }
        public string ExtraData { get; set; }
        public string Token { get; set; }
        public string TransactionCount { get; set; }
        public string TransactionDate { get; set; }
    }

    [Serializable]
    public class SignatureResponse4
    {
    }

    [Serializable]
    public class CreditLevel2Response4
    {
    }

    public delegate void ApplyTipCompletedEventHandler(object sender, ApplyTipCompletedEventArgs e);

    public delegate void CaptureSignatureVectorCompletedEventHandler(object sender, CaptureSignatureVectorCompletedEventArgs e);

    public delegate void DebitSaleCompletedEventHandler(object sender, DebitSaleCompletedEventArgs e);

    public delegate void ForceSaleCompletedEventHandler(object sender, ForceSaleCompletedEventArgs e);

    public delegate void Level2SaleCompletedEventHandler(object sender, Level2SaleCompletedEventArgs e);

    public delegate void Level2SaleKeyedCompletedEventHandler(object sender, Level2SaleKeyedCompletedEventArgs e);

    public delegate void PostAuthorizationCompletedEventHandler(object sender, PostAuthorizationCompletedEventArgs e);

    public delegate void PreAuthorizationCompletedEventHandler(object sender, PreAuthorizationCompletedEventArgs e);

    public delegate void PreAuthorizationKeyedCompletedEventHandler(object sender, PreAuthorizationKeyedCompletedEventArgs e);

    public delegate void RefundCompletedEventHandler(object sender, RefundCompletedEventArgs e);

    public delegate void RepeatSaleCompletedEventHandler(object sender, RepeatSaleCompletedEventArgs e);

    public delegate void SaleCompletedEventHandler(object sender, SaleCompletedEventArgs e);

    public delegate void SaleKeyedCompletedEventHandler(object sender, SaleKeyedCompletedEventArgs e);

    public delegate void SettleBatchCompletedEventHandler(object sender, SettleBatchCompletedEventArgs e);

    public delegate void VoidCompletedEventHandler(object sender, VoidCompletedEventArgs e);

    public delegate void VoidPreAuthorizationCompletedEventHandler(object sender, VoidPreAuthorizationCompletedEventArgs e);

    /// <summary>
    /// Here and in every event-argument class below, in all three namespaces, the results array is
    /// dropped and no Result property is offered. Event-argument classes made by Add Web Reference
    /// instead keep that array and, for operations that return a value, give its first item through
    /// Result, which first rethrows any error the call ended with.
    /// </summary>
    public class ApplyTipCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ApplyTipCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class CaptureSignatureTiffCompletedEventArgs : AsyncCompletedEventArgs
    {
        public CaptureSignatureTiffCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class CaptureSignatureVectorCompletedEventArgs : AsyncCompletedEventArgs
    {
        public CaptureSignatureVectorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class DebitSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public DebitSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class ForceSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ForceSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class Level2SaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public Level2SaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class Level2SaleKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public Level2SaleKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class PostAuthorizationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public PostAuthorizationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class PreAuthorizationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public PreAuthorizationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class PreAuthorizationKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public PreAuthorizationKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class RefundCompletedEventArgs : AsyncCompletedEventArgs
    {
        public RefundCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class RepeatSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public RepeatSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class SaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class SaleKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SaleKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class SettleBatchCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SettleBatchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class VoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        public VoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class VoidPreAuthorizationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public VoidPreAuthorizationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}

namespace PrinoLix.net.merchantware.ps11
{
    [Serializable]
    public class GiftResponse4
    {
        public string Amount { get; set; }
        public string ApprovalStatus { get; set; }
        public string CardBalance { get; set; }
        public string CardNumber { get; set; }
        public string EntryMode { get; set; }
        public string ErrorMessage { get; set; }
        public string ExtraData { get; set; }
        public string InvoiceNumber { get; set; }
        public string MiscMessage { get; set; }
        public string ResponseMessage { get; set; }
        public string Token { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionType { get; set; }
    }

    [Serializable]
    public class GiftLoyaltyResponse4
    {
        public string ApprovalStatus { get; set; }
        public string CardBalance { get; set; }
        public string CardNumber { get; set; }
        public string EntryMode { get; set; }
        public string ErrorMessage { get; set; }
        public string ExtraData { get; set; }
        public string LifePointsBalance { get; set; }
        public string MerchantTransactionId { get; set; }
        public string MiscMessage { get; set; }
        public string PointsBalance { get; set; }
        public string ResponseMessage { get; set; }
        public string Token { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionType { get; set; }
    }

    [Serializable]
    public class GiftSummary4
    {
    }

    public delegate void ActivateCardCompletedEventHandler(object sender, ActivateCardCompletedEventArgs e);

    public delegate void ActivateCardKeyedCompletedEventHandler(object sender, ActivateCardKeyedCompletedEventArgs e);

    public delegate void AddPointsCompletedEventHandler(object sender, AddPointsCompletedEventArgs e);

    public delegate void AddPointsKeyedCompletedEventHandler(object sender, AddPointsKeyedCompletedEventArgs e);

    public delegate void AddValueCompletedEventHandler(object sender, AddValueCompletedEventArgs e);

    public delegate void AddValueKeyedCompletedEventHandler(object sender, AddValueKeyedCompletedEventArgs e);

    public delegate void ApplyTipCompletedEventHandler(object sender, ApplyTipCompletedEventArgs e);

    public delegate void BalanceInquiryCompletedEventHandler(object sender, BalanceInquiryCompletedEventArgs e);

    public delegate void BalanceInquiryKeyedCompletedEventHandler(object sender, BalanceInquiryKeyedCompletedEventArgs e);

    public delegate void ForceSaleCompletedEventHandler(object sender, ForceSaleCompletedEventArgs e);

    public delegate void ForceSaleKeyedCompletedEventHandler(object sender, ForceSaleKeyedCompletedEventArgs e);

    public delegate void RedeemPointsCompletedEventHandler(object sender, RedeemPointsCompletedEventArgs e);

    public delegate void RedeemPointsKeyedCompletedEventHandler(object sender, RedeemPointsKeyedCompletedEventArgs e);

    public delegate void RetrieveTransactionsCompletedEventHandler(object sender, RetrieveTransactionsCompletedEventArgs e);

    public delegate void SaleCompletedEventHandler(object sender, SaleCompletedEventArgs e);

    public delegate void SaleKeyedCompletedEventHandler(object sender, SaleKeyedCompletedEventArgs e);

    public delegate void TransferBalanceCompletedEventHandler(object sender, TransferBalanceCompletedEventArgs e);

    public delegate void VoidSaleCompletedEventHandler(object sender, VoidSaleCompletedEventArgs e);

    public class ActivateCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ActivateCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class ActivateCardKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ActivateCardKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class AddPointsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public AddPointsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class AddPointsKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public AddPointsKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class AddValueCompletedEventArgs : AsyncCompletedEventArgs
    {
        public AddValueCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class AddValueKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public AddValueKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class ApplyTipCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ApplyTipCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class BalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        public BalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class BalanceInquiryKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public BalanceInquiryKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class ForceSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ForceSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class ForceSaleKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ForceSaleKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class RedeemPointsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public RedeemPointsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class RedeemPointsKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public RedeemPointsKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class RetrieveTransactionsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public RetrieveTransactionsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class SaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class SaleKeyedCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SaleKeyedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class TransferBalanceCompletedEventArgs : AsyncCompletedEventArgs
    {
        public TransferBalanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    public class VoidSaleCompletedEventArgs : AsyncCompletedEventArgs
    {
        public VoidSaleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}

namespace PrinoLix.net.merchantware.genius
{
    public class DetailsByTransportKeyCompletedEventArgs : AsyncCompletedEventArgs
    {
        public DetailsByTransportKeyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
