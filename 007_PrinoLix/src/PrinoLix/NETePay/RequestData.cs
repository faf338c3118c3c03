namespace PrinoLix.NETePay
{
    /// <summary>
    /// Defines the data that will be sent to the PInpad.
    /// </summary>
    public class RequestData
    {
        #region N-ETePay Specific Values

        /// <summary>
        /// The name of the processing platform.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// The name of the merchant that will accept this transaction.
        /// </summary>
        public string MerchantID { get; set; }

        /// <summary>
        /// The id of the device that is attached to the pad.
        /// </summary>
        public string SecureDeviceID { get; set; }

        /// <summary>
        /// The comport to which the pinpad is connected. 
        /// You can use "*" here to just search for a device.
        /// Example: COM5
        /// </summary>
        public string ComPort { get; set; }

        /// <summary>
        /// Indication of which pin pad was attached.
        /// Set only if ComPort = "*"
        /// Possible values: Pip2k, MagTek_IPAD, MagTek_IPAD_USB, EntrustPinPad_USB, IngenicoIP3000
        /// </summary>
        public string PadType { get; set; }

        /// <summary>
        /// The unique identifier of the terminal. The terminal is what will accept payment.
        /// </summary>
        public string TerminalID { get; set; }

        /// <summary>
        /// The name of the terminal.
        /// Leave a space in this value if not used.
        /// </summary>
        public string TerminalName { get; set; }

        /// <summary>
        /// The name of the product.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// The version number as a string.
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// This setting controls whether or not card entry is accepted by swipe,
        /// keyed, or either. Allowed values are: Swipe, Manual, or Any.
        /// </summary>
        public string EntryMethod { get; set; }

        /// <summary>
        /// The name of the operator working at the terminal. This value will store
        /// with the transaction.
        /// </summary>
        public string OperatorID { get; set; }

        /// <summary>
        /// If we are not processing a character that will dictate a transaction, use this setting.
        /// Examples include ACK or NAK.
        /// </summary>
        public string TranCode { get; set; }

        /// <summary>
        /// Particular Actions that can be taken.
        /// Example: After a Swipe, this would be set to "Sale"
        /// </summary>
        public string TranType { get; set; }

        /// <summary>
        /// Sent with the request as text like every other field here; nothing in this class limits
        /// or checks its value, so the accepted values rest with the receiving service.
        /// </summary>
        public string Frequency { get; set; }

        /// <summary>
        /// This value is used in batch calls to specify a width.
        /// It may not be used.
        /// </summary>
        public string RecordNo { get; set; }

        /// <summary>
        /// The memo to be saved along with the transaction response.
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// The number by which or will this transaction be identified.
        /// </summary>
        public string InvoiceNo { get; set; }

        /// <summary>
        /// The amount for a sale or return.
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// The zipcode associated with the billing address for AVS.
        /// </summary>
        public string Zipcode { get; set; }

        /// <summary>
        /// The building number and street for AVS.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// The Card Verification Code for a card.
        /// The 3 or 4 number identifier on the back or front of a card.
        /// </summary>
        public string CVC { get; set; }

        /// <summary>
        /// If processing a void, use this value to find the transaction
        /// to void. This is NOT the same as ReferenceNo.
        /// </summary>
        public string SequenceNo { get; set; }

        /// <summary>
        /// A value representing the type of card being processed.
        /// This is required for debit transactions, and may be required for
        /// credit transactions. Check with processor.
        /// </summary>
        public string CardType { get; set; }

        /// <summary>
        /// If processing a refund, this can be a card number or the same
        /// value as SequenceNo.
        /// </summary>
        public string RefNo { get; set; }

        /// <summary>
        /// A required field per processor, this value keeps track of any
        /// gratuity offered at the time of this sale. Leave blank if not
        /// collecting.
        /// </summary>
        public string Gratuity { get; set; }

        /// <summary>
        /// A value to show the code offered by the processor when advising
        /// that a sale has been approved.
        /// </summary>
        public string AuthCode { get; set; }

        /// <summary>
        /// The number of the batch.
        /// </summary>
        public string BatchNo { get; set; }

        /// <summary>
        /// Number of transactions within a batch.
        /// </summary>
        public string BatchItemCount { get; set; }

        /// <summary>
        /// Current total amount of approved transactions within a batch.
        /// </summary>
        public string NetBatchTotal { get; set; }

        /// <summary>
        /// Batch breakdown by card type and direction. Each count pairs with the amount on the next
        /// line, and all are held as strings, so totals are not summed or checked against
        /// NetBatchTotal here.
        /// </summary>
        public string CreditPurchaseCount { get; set; }
        /// <summary>
        /// Kept as text, so the amount is passed on in whatever format the caller builds; no
        /// rounding or currency handling happens in this class.
        /// </summary>
        public string CreditPurchaseAmount { get; set; }
        /// <summary>
        /// Return count, kept apart from the purchase count so returns can be reported on their own
        /// instead of netted against purchases.
        /// </summary>
        public string CreditReturnCount { get; set; }
        /// <summary>
        /// Return amount for credit cards, kept as text like the purchase amount and not subtracted
        /// from it here.
        /// </summary>
        public string CreditReturnAmount { get; set; }
        /// <summary>
        /// Debit counterpart of CreditPurchaseCount, held as text.
        /// </summary>
        public string DebitPurchaseCount { get; set; }
        /// <summary>
        /// Debit purchase amount, held as text, paired with DebitPurchaseCount.
        /// </summary>
        public string DebitPurchaseAmount { get; set; }
        /// <summary>
        /// Debit return count, held apart from debit purchases.
        /// </summary>
        public string DebitReturnCount { get; set; }
        /// <summary>
        /// Debit return amount, held as text and not netted here.
        /// </summary>
        public string DebitReturnAmount { get; set; }
        #endregion

    }
}
