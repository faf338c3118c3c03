#pragma warning disable 1591

namespace UChargeLibrary.UChargeServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ucharge.landaren.net/")]
    public partial class UCRequest {
        
        private string allowDupeTranField;
        
        private string amount1Field;
        
        private string amount2Field;
        
        private string approvalCodeField;
        
        private string avsInfoField;
        
        private string avsOnlyTranField;
        
        private string batchNumberField;
        
        private string cardNumberField;

        private string customerCodeInCommercialCardField;

        private string cvvDataField;

        private string cvvPresenceField;

        private string expDateField;

        private string isCommercialCardField;

        private string itemNumberField;

        private string pinPadNumberField;

        private string reversalReasonField;

        private string streetAddressField;
        
        private string trackDataField;
        
        private string tranDateTimeField;
        
        private string uCPasswordField;
        
        private string uCUserIdField;
        
        private string useOverrideField;

        private string voucherNumberField;

        private string zipCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AllowDupeTran {
            get {
                return this.allowDupeTranField;
            }
            set {
                this.allowDupeTranField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Amount1 {
            get {
                return this.amount1Field;
            }
            set {
                this.amount1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Amount2 {
            get {
                return this.amount2Field;
            }
            set {
                this.amount2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ApprovalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AvsInfo {
            get {
                return this.avsInfoField;
            }
            set {
                this.avsInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AvsOnlyTran {
            get {
                return this.avsOnlyTranField;
            }
            set {
                this.avsOnlyTranField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BatchNumber {
            get {
                return this.batchNumberField;
            }
            set {
                this.batchNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CustomerCodeInCommercialCard {
            get {
                return this.customerCodeInCommercialCardField;
            }
            set {
                this.customerCodeInCommercialCardField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CvvData {
            get {
                return this.cvvDataField;
            }
            set {
                this.cvvDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CvvPresence {
            get {
                return this.cvvPresenceField;
            }
            set {
                this.cvvPresenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ExpDate {
            get {
                return this.expDateField;
            }
            set {
                this.expDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string IsCommercialCard {
            get {
                return this.isCommercialCardField;
            }
            set {
                this.isCommercialCardField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ItemNumber {
            get {
                return this.itemNumberField;
            }
            set {
                this.itemNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PinPadNumber {
            get {
                return this.pinPadNumberField;
            }
            set {
                this.pinPadNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReversalReason {
            get {
                return this.reversalReasonField;
            }
            set {
                this.reversalReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StreetAddress {
            get {
                return this.streetAddressField;
            }
            set {
                this.streetAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TrackData {
            get {
                return this.trackDataField;
            }
            set {
                this.trackDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TranDateTime {
            get {
                return this.tranDateTimeField;
            }
            set {
                this.tranDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPassword {
            get {
                return this.uCPasswordField;
            }
            set {
                this.uCPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCUserId {
            get {
                return this.uCUserIdField;
            }
            set {
                this.uCUserIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UseOverride {
            get {
                return this.useOverrideField;
            }
            set {
                this.useOverrideField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string VoucherNumber {
            get {
                return this.voucherNumberField;
            }
            set {
                this.voucherNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ucharge.landaren.net/")]
    public partial class UCSocketData {
        
        private byte[] socketDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] SocketData {
            get {
                return this.socketDataField;
            }
            set {
                this.socketDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ucharge.landaren.net/")]
    public partial class UCResponse {

        private string aVSResultCodeField;
        
        private string accountTypeField;
        
        private string acquirerReferenceDataField;

        private string actionCodeField;

        private string amountField;
        
        private string amount1Field;
        
        private string amount2Field;
        
        private string approvalCodeField;

        private string bankResponseCodeField;

        private string batchAmountField;

        private string batchControlNumberField;
        
        private string batchNumberField;

        private string cardVerificationResultField;
        
        private string cashBenefitBalanceField;
        
        private string creditCardPurchasesAmountField;
        
        private string creditCardReturnsAmountField;

        private string creditDetailRecord1Field;

        private string dateField;

        private string debitCardPurchasesAmountField;
        
        private string debitCardReturnsAmountField;
        
        private string errorMessageField;
        
        private string fieldKeyField;

        private string foodStampBalanceField;
        
        private string itemNumberField;
        
        private string localTransactionDateAndTimeField;

        private string mACKeyField;

        private string messageAuthenticationCodeField;
        
        private string numberOfCreditCardPurchasesField;

        private string numberOfCreditCardReturnsField;
        
        private string numberOfDebitCardPurchasesField;
        
        private string numberOfDebitCardReturnsField;
        
        private string numberOfItemsInBatchField;
        
        private string pinKeyField;
        
        private string referenceNumberField;
        
        private string reversalQueueNumberField;
        
        private string routingDataField;

        private string timeField;
        
        private string traceNumberField;
        
        private string transactionCodeField;

        private string transmissionNumberField;
        
        private string verbiageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AVSResultCode {
            get {
                return this.aVSResultCodeField;
            }
            set {
                this.aVSResultCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccountType {
            get {
                return this.accountTypeField;
            }
            set {
                this.accountTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AcquirerReferenceData {
            get {
                return this.acquirerReferenceDataField;
            }
            set {
                this.acquirerReferenceDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActionCode {
            get {
                return this.actionCodeField;
            }
            set {
                this.actionCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Amount1 {
            get {
                return this.amount1Field;
            }
            set {
                this.amount1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Amount2 {
            get {
                return this.amount2Field;
            }
            set {
                this.amount2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ApprovalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BankResponseCode {
            get {
                return this.bankResponseCodeField;
            }
            set {
                this.bankResponseCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BatchAmount {
            get {
                return this.batchAmountField;
            }
            set {
                this.batchAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BatchControlNumber {
            get {
                return this.batchControlNumberField;
            }
            set {
                this.batchControlNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BatchNumber {
            get {
                return this.batchNumberField;
            }
            set {
                this.batchNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CardVerificationResult {
            get {
                return this.cardVerificationResultField;
            }
            set {
                this.cardVerificationResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashBenefitBalance {
            get {
                return this.cashBenefitBalanceField;
            }
            set {
                this.cashBenefitBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreditCardPurchasesAmount {
            get {
                return this.creditCardPurchasesAmountField;
            }
            set {
                this.creditCardPurchasesAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreditCardReturnsAmount {
            get {
                return this.creditCardReturnsAmountField;
            }
            set {
                this.creditCardReturnsAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CreditDetailRecord1 {
            get {
                return this.creditDetailRecord1Field;
            }
            set {
                this.creditDetailRecord1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DebitCardPurchasesAmount {
            get {
                return this.debitCardPurchasesAmountField;
            }
            set {
                this.debitCardPurchasesAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DebitCardReturnsAmount {
            get {
                return this.debitCardReturnsAmountField;
            }
            set {
                this.debitCardReturnsAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FieldKey {
            get {
                return this.fieldKeyField;
            }
            set {
                this.fieldKeyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FoodStampBalance {
            get {
                return this.foodStampBalanceField;
            }
            set {
                this.foodStampBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ItemNumber {
            get {
                return this.itemNumberField;
            }
            set {
                this.itemNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LocalTransactionDateAndTime {
            get {
                return this.localTransactionDateAndTimeField;
            }
            set {
                this.localTransactionDateAndTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MACKey {
            get {
                return this.mACKeyField;
            }
            set {
                this.mACKeyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageAuthenticationCode {
            get {
                return this.messageAuthenticationCodeField;
            }
            set {
                this.messageAuthenticationCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NumberOfCreditCardPurchases {
            get {
                return this.numberOfCreditCardPurchasesField;
            }
            set {
                this.numberOfCreditCardPurchasesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NumberOfCreditCardReturns {
            get {
                return this.numberOfCreditCardReturnsField;
            }
            set {
                this.numberOfCreditCardReturnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NumberOfDebitCardPurchases {
            get {
                return this.numberOfDebitCardPurchasesField;
            }
            set {
                this.numberOfDebitCardPurchasesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NumberOfDebitCardReturns {
            get {
                return this.numberOfDebitCardReturnsField;
            }
            set {
                this.numberOfDebitCardReturnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NumberOfItemsInBatch {
            get {
                return this.numberOfItemsInBatchField;
            }
            set {
                this.numberOfItemsInBatchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PINKey {
            get {
                return this.pinKeyField;
            }
            set {
                this.pinKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReversalQueueNumber {
            get {
                return this.reversalQueueNumberField;
            }
            set {
                this.reversalQueueNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RoutingData {
            get {
                return this.routingDataField;
            }
            set {
                this.routingDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TraceNumber {
            get {
                return this.traceNumberField;
            }
            set {
                this.traceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TransactionCode {
            get {
                return this.transactionCodeField;
            }
            set {
                this.transactionCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TransmissionNumber {
            get {
                return this.transmissionNumberField;
            }
            set {
                this.transmissionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Verbiage {
            get {
                return this.verbiageField;
            }
            set {
                this.verbiageField = value;
            }
        }
    }
}

#pragma warning restore 1591
