namespace Retail.Object
{
    /// <summary>PB_POSAC: what a card terminal or cash-receipt approval records on a payment.</summary>
    public partial class POSAC
    {
        public string ACCOUNT_CODE { get; set; }
        /// <summary>The bill's amount and tax as a card terminal was given them.</summary>
        public string Amount { get; set; }
        public string Tax { get; set; }
        /// <summary>The approved amount.</summary>
        public string AppAmount { get; set; } = string.Empty;
        public string AppDate { get; set; }
        /// <summary>The approval number.</summary>
        public string Appno { get; set; } = string.Empty;
        public string AppType { get; set; }
        public string CardName { get; set; }
        public string CardCompanyCode { get; set; }
        public string CardCompanyName { get; set; }
        public string CardCompanyNo { get; set; }
        public string CardCustomerName { get; set; }
        public string CardFullNumber { get; set; }
        /// <summary>How the card was read (swiped, manual, ...).</summary>
        public string CardSwipeMethod { get; set; }
        public string CardTransactionID { get; set; }
        public string TerminalID { get; set; }
        public string ExpDate { get; set; }
        /// <summary>The card or ID number (a phone, resident or business number for a cash receipt).</summary>
        public string IDNo { get; set; }
        /// <summary>The ID number a refunded cash receipt is reported under.</summary>
        public string IDNoForRefundCashApproval { get; set; }
        /// <summary>Instalment months.</summary>
        public string InMM { get; set; }
        /// <summary>The acquirer's code and name.</summary>
        public string IN_CODE { get; set; }
        public string IN_Name { get; set; }
        public string SignImage { get; set; } = string.Empty;
        public string CurrencyBAS { get; set; } = string.Empty;
        public string CurrencyAmount { get; set; }
        public string ApplyCurrencyRate { get; set; }
    }
}
