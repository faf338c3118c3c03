using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// The is the general class to represent an invoice
    /// </summary>
    public class Invoice
    {

        /// <summary>
        /// Invoice identifier # for the current invoice being processed (e.g. invoice ID, invoice control number, etc...)
        /// </summary>
        [Required]
        [JsonProperty("invoiceCounter")]
        public string InvoiceCounter { get; set; }

        /// <summary>
        /// 'NOR' – Normal 'REV'- Reversal 'REG'- Registration
        /// </summary>
        [Required]
        [JsonProperty("transactionType")]
        public string TransactionType { get; set; }

        /// <summary>
        /// 'VATR' – VAT Registered 'NONVAT'- Non VAT registered 'TOUR' – Tourist
        /// <para>
        /// 'EMPT'- Unknown
        /// </para>
        /// </summary>
        [Required]
        [JsonProperty("personType")]
        public string PersonType { get; set; }

        /// <summary>
        ///'TAX INVOICE', 'BILL OF SUPPLY'
        /// </summary>
        [Required]
        [JsonProperty("invoiceTypeDesc")]
        public string InvoiceTypeDesc { get; set; }

        /// <summary>
        /// Currency iso code of the invoice. E.g. MUR, USD, EUR
        /// </summary>
        [Required]
        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        ///  Invoice identifier from Vendor in case of Reversal/Debit Note/Credit Note
        /// </summary>
        [JsonProperty("invoiceIdentifier")]
        public string InvoiceIdentifier { get; set; }

        /// <summary>
        /// IRN of previous invoice in case of Reversal/Debit Note/Credit Note/ Supplemetry
        /// </summary>
        [JsonProperty("invoiceRefIdentifier")]
        public string InvoiceRefIdentifier { get; set; }

        /// <summary>
        ///  Invoice hash of previous invoice in case of Reversal/Debit Note/Credit Note
        /// </summary>
        [Required]
        [JsonProperty("previousNoteHash")]
        public string PreviousNoteHash { get; set; }

        /// <summary>
        /// Reason in case of Reversal/Debit Note/Credit Note
        /// </summary>
        [JsonProperty("reasonStated")]
        public string ReasonStated { get; set; }

        /// <summary>
        /// Vat amount in MUR
        /// </summary>
        [JsonProperty("totalVatAmount")]
        public string TotalVatAmount { get; set; }

        /// <summary>
        /// Total amount invoice without Vat Amount in currency
        /// </summary>
        [Required]
        [JsonProperty("totalAmtWoVatCur")]
        public string TotalAmtWoVatCur { get; set; }

        /// <summary>
        /// Total amount invoice without Vat Amount in MUR
        /// </summary>
        [JsonProperty("totalAmtWoVatMur")]
        public string TotalAmtWoVatMur { get; set; }

        /// <summary>
        /// Total amount invoice
        /// </summary>
        [Required]
        [JsonProperty("totalAmtPaid")]
        public string TotalAmtPaid { get; set; }

        /// <summary>
        /// Date time format shall be 'dd-MMM-yyyy hh:mm:ss'
        /// </summary>
        [Required]
        [JsonProperty("dateTimeInvoiceIssued")]
        public string DateTimeInvoiceIssued { get; set; }

        /// <summary>
        /// Array of seller details.
        /// </summary>
        [Required]
        [JsonProperty("seller")]
        public Seller Seller { get; set; }

        /// <summary>
        /// Array of buyer details.
        /// </summary>
        [Required]
        [JsonProperty("buyer")]
        public Buyer Buyer { get; set; }


        /// <summary>
        /// Array of invoiceItem details.
        /// </summary>
        [Required]
        [JsonProperty("itemList")]
        public List<Item> ItemList { get; set; }

        /// <summary>
        /// 'Cash' -Cash 'Supply' –Supply 'Export' – Export
        /// </summary>
        [Required]
        [JsonProperty("salesTransactions")]
        public string SalesTransactionType { get; set; }

        /// <summary>
        /// Invoice total amount with VAT Amount in MUR
        /// </summary>
        [Required]
        [JsonProperty("invoiceTotal")]
        public string InvoiceTotal { get; set; }

        /// <summary>
        /// Total of discount applied on invoice
        /// </summary>
        [JsonProperty("discountTotalAmount")]
        public string DiscountTotalAmount { get; set; }

    }
}
