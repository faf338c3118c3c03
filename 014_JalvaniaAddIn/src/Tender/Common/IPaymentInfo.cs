/*
 * Fields shared by every tender line: amounts, transaction kind, currency and reference codes.
 * Check, voucher, credit and debit infos all extend it, so TransactionType uses CCTransactionType
 * even for non-card tenders. TransactionDate is nullable.
 */
using System;

namespace Jalvania.AddIn.Tender.Common
{
    public interface IPaymentInfo
    {
        string RefNum { get; }

        decimal TenderAmount { get; }

        decimal TaxAmount { get; }

        decimal TipAmount { get; }

        CCTransactionType TransactionType { get; }

        string CurrencyCode { get; }

        string ExtraData { get; }

        string ActionCode { get; }

        string PreApprovalCode { get; }

        DateTime? TransactionDate { get; }

    }
}
