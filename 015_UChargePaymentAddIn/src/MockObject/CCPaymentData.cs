/*
 * Holds credit card tender details as plain settable properties implementing
 * ICreditCardTenderInfo, with no checks or logic.
 */
using System;
using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Tender;

namespace UChargePaymentAddIn.MockObject
{
    /// <summary>
    /// Has no constructor, so every string and the signature data start as null, the decimals as
    /// zero and TransactionDate as null.
    /// </summary>
    class CCPaymentData : ICreditCardTenderInfo
    {
        public string TrackData { get; set; }

        public ISignatureDeviceData SignaturePadData { get; set; }

        public string RefNum { get; set; }

        public decimal TaxAmount { get; set; }

        public decimal TipAmount { get; set; }

        public decimal TenderAmount { get; set; }

        public CCTransactionType TransactionType { get; set; }

        public string CurrencyCode { get; set; }

        public string ExtraData { get; set; }

        public string PreApprovalCode { get; set; }

        public DateTime? TransactionDate { get; set; }

        public string ActionCode { get; set; }
    }
}
