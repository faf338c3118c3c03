namespace UChargePaymentAddIn.UChargeSvcR2 {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UCResponse", Namespace="http://svc.gateway.example/")]
    public class UCResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AVSResultCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcquirerReferenceDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApprovalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchControlNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardVerificationResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CashBenefitBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreditCardPurchasesAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreditCardReturnsAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DebitCardPurchasesAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DebitCardReturnsAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexApproveNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexExtDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexPointBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexPointChangedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexRefNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexResponseMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexResponseMessageDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexResultCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FoodStampBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocalTransactionDateAndTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MACKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageAuthenticationCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberOfCreditCardPurchasesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberOfCreditCardReturnsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberOfDebitCardPurchasesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberOfDebitCardReturnsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberOfItemsInBatchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PINKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalQueueNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TraceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransmissionNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCRefCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VerbiageField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AVSResultCode {
            get {
                return this.AVSResultCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AVSResultCodeField, value) != true)) {
                    this.AVSResultCodeField = value;
                    this.RaisePropertyChanged("AVSResultCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountTypeField, value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcquirerReferenceData {
            get {
                return this.AcquirerReferenceDataField;
            }
            set {
                if ((object.ReferenceEquals(this.AcquirerReferenceDataField, value) != true)) {
                    this.AcquirerReferenceDataField = value;
                    this.RaisePropertyChanged("AcquirerReferenceData");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionCode {
            get {
                return this.ActionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionCodeField, value) != true)) {
                    this.ActionCodeField = value;
                    this.RaisePropertyChanged("ActionCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((object.ReferenceEquals(this.AmountField, value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount1 {
            get {
                return this.Amount1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Amount1Field, value) != true)) {
                    this.Amount1Field = value;
                    this.RaisePropertyChanged("Amount1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount2 {
            get {
                return this.Amount2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Amount2Field, value) != true)) {
                    this.Amount2Field = value;
                    this.RaisePropertyChanged("Amount2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApprovalCode {
            get {
                return this.ApprovalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ApprovalCodeField, value) != true)) {
                    this.ApprovalCodeField = value;
                    this.RaisePropertyChanged("ApprovalCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankResponseCode {
            get {
                return this.BankResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.BankResponseCodeField, value) != true)) {
                    this.BankResponseCodeField = value;
                    this.RaisePropertyChanged("BankResponseCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BatchAmount {
            get {
                return this.BatchAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchAmountField, value) != true)) {
                    this.BatchAmountField = value;
                    this.RaisePropertyChanged("BatchAmount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BatchControlNumber {
            get {
                return this.BatchControlNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchControlNumberField, value) != true)) {
                    this.BatchControlNumberField = value;
                    this.RaisePropertyChanged("BatchControlNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BatchNumber {
            get {
                return this.BatchNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchNumberField, value) != true)) {
                    this.BatchNumberField = value;
                    this.RaisePropertyChanged("BatchNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardVerificationResult {
            get {
                return this.CardVerificationResultField;
            }
            set {
                if ((object.ReferenceEquals(this.CardVerificationResultField, value) != true)) {
                    this.CardVerificationResultField = value;
                    this.RaisePropertyChanged("CardVerificationResult");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashBenefitBalance {
            get {
                return this.CashBenefitBalanceField;
            }
            set {
                if ((object.ReferenceEquals(this.CashBenefitBalanceField, value) != true)) {
                    this.CashBenefitBalanceField = value;
                    this.RaisePropertyChanged("CashBenefitBalance");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditCardPurchasesAmount {
            get {
                return this.CreditCardPurchasesAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.CreditCardPurchasesAmountField, value) != true)) {
                    this.CreditCardPurchasesAmountField = value;
                    this.RaisePropertyChanged("CreditCardPurchasesAmount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditCardReturnsAmount {
            get {
                return this.CreditCardReturnsAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.CreditCardReturnsAmountField, value) != true)) {
                    this.CreditCardReturnsAmountField = value;
                    this.RaisePropertyChanged("CreditCardReturnsAmount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Date {
            get {
                return this.DateField;
            }
            set {
                if ((object.ReferenceEquals(this.DateField, value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DebitCardPurchasesAmount {
            get {
                return this.DebitCardPurchasesAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.DebitCardPurchasesAmountField, value) != true)) {
                    this.DebitCardPurchasesAmountField = value;
                    this.RaisePropertyChanged("DebitCardPurchasesAmount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DebitCardReturnsAmount {
            get {
                return this.DebitCardReturnsAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.DebitCardReturnsAmountField, value) != true)) {
                    this.DebitCardReturnsAmountField = value;
                    this.RaisePropertyChanged("DebitCardReturnsAmount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldKey {
            get {
                return this.FieldKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldKeyField, value) != true)) {
                    this.FieldKeyField = value;
                    this.RaisePropertyChanged("FieldKey");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexApproveNo {
            get {
                return this.FlexApproveNoField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexApproveNoField, value) != true)) {
                    this.FlexApproveNoField = value;
                    this.RaisePropertyChanged("FlexApproveNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexExtData {
            get {
                return this.FlexExtDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexExtDataField, value) != true)) {
                    this.FlexExtDataField = value;
                    this.RaisePropertyChanged("FlexExtData");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexPointBalance {
            get {
                return this.FlexPointBalanceField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexPointBalanceField, value) != true)) {
                    this.FlexPointBalanceField = value;
                    this.RaisePropertyChanged("FlexPointBalance");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexPointChanged {
            get {
                return this.FlexPointChangedField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexPointChangedField, value) != true)) {
                    this.FlexPointChangedField = value;
                    this.RaisePropertyChanged("FlexPointChanged");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexRefNo {
            get {
                return this.FlexRefNoField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexRefNoField, value) != true)) {
                    this.FlexRefNoField = value;
                    this.RaisePropertyChanged("FlexRefNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexResponseMessage {
            get {
                return this.FlexResponseMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexResponseMessageField, value) != true)) {
                    this.FlexResponseMessageField = value;
                    this.RaisePropertyChanged("FlexResponseMessage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexResponseMessageDetail {
            get {
                return this.FlexResponseMessageDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexResponseMessageDetailField, value) != true)) {
                    this.FlexResponseMessageDetailField = value;
                    this.RaisePropertyChanged("FlexResponseMessageDetail");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexResultCode {
            get {
                return this.FlexResultCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexResultCodeField, value) != true)) {
                    this.FlexResultCodeField = value;
                    this.RaisePropertyChanged("FlexResultCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FoodStampBalance {
            get {
                return this.FoodStampBalanceField;
            }
            set {
                if ((object.ReferenceEquals(this.FoodStampBalanceField, value) != true)) {
                    this.FoodStampBalanceField = value;
                    this.RaisePropertyChanged("FoodStampBalance");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemNumber {
            get {
                return this.ItemNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemNumberField, value) != true)) {
                    this.ItemNumberField = value;
                    this.RaisePropertyChanged("ItemNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocalTransactionDateAndTime {
            get {
                return this.LocalTransactionDateAndTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.LocalTransactionDateAndTimeField, value) != true)) {
                    this.LocalTransactionDateAndTimeField = value;
                    this.RaisePropertyChanged("LocalTransactionDateAndTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MACKey {
            get {
                return this.MACKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.MACKeyField, value) != true)) {
                    this.MACKeyField = value;
                    this.RaisePropertyChanged("MACKey");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageAuthenticationCode {
            get {
                return this.MessageAuthenticationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageAuthenticationCodeField, value) != true)) {
                    this.MessageAuthenticationCodeField = value;
                    this.RaisePropertyChanged("MessageAuthenticationCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfCreditCardPurchases {
            get {
                return this.NumberOfCreditCardPurchasesField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberOfCreditCardPurchasesField, value) != true)) {
                    this.NumberOfCreditCardPurchasesField = value;
                    this.RaisePropertyChanged("NumberOfCreditCardPurchases");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfCreditCardReturns {
            get {
                return this.NumberOfCreditCardReturnsField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberOfCreditCardReturnsField, value) != true)) {
                    this.NumberOfCreditCardReturnsField = value;
                    this.RaisePropertyChanged("NumberOfCreditCardReturns");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfDebitCardPurchases {
            get {
                return this.NumberOfDebitCardPurchasesField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberOfDebitCardPurchasesField, value) != true)) {
                    this.NumberOfDebitCardPurchasesField = value;
                    this.RaisePropertyChanged("NumberOfDebitCardPurchases");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfDebitCardReturns {
            get {
                return this.NumberOfDebitCardReturnsField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberOfDebitCardReturnsField, value) != true)) {
                    this.NumberOfDebitCardReturnsField = value;
                    this.RaisePropertyChanged("NumberOfDebitCardReturns");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfItemsInBatch {
            get {
                return this.NumberOfItemsInBatchField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberOfItemsInBatchField, value) != true)) {
                    this.NumberOfItemsInBatchField = value;
                    this.RaisePropertyChanged("NumberOfItemsInBatch");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PINKey {
            get {
                return this.PINKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.PINKeyField, value) != true)) {
                    this.PINKeyField = value;
                    this.RaisePropertyChanged("PINKey");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNumber {
            get {
                return this.ReferenceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceNumberField, value) != true)) {
                    this.ReferenceNumberField = value;
                    this.RaisePropertyChanged("ReferenceNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReversalQueueNumber {
            get {
                return this.ReversalQueueNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalQueueNumberField, value) != true)) {
                    this.ReversalQueueNumberField = value;
                    this.RaisePropertyChanged("ReversalQueueNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoutingData {
            get {
                return this.RoutingDataField;
            }
            set {
                if ((object.ReferenceEquals(this.RoutingDataField, value) != true)) {
                    this.RoutingDataField = value;
                    this.RaisePropertyChanged("RoutingData");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Time {
            get {
                return this.TimeField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeField, value) != true)) {
                    this.TimeField = value;
                    this.RaisePropertyChanged("Time");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TraceNumber {
            get {
                return this.TraceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TraceNumberField, value) != true)) {
                    this.TraceNumberField = value;
                    this.RaisePropertyChanged("TraceNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionCode {
            get {
                return this.TransactionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionCodeField, value) != true)) {
                    this.TransactionCodeField = value;
                    this.RaisePropertyChanged("TransactionCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransmissionNumber {
            get {
                return this.TransmissionNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TransmissionNumberField, value) != true)) {
                    this.TransmissionNumberField = value;
                    this.RaisePropertyChanged("TransmissionNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCRefCode {
            get {
                return this.UCRefCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.UCRefCodeField, value) != true)) {
                    this.UCRefCodeField = value;
                    this.RaisePropertyChanged("UCRefCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Verbiage {
            get {
                return this.VerbiageField;
            }
            set {
                if ((object.ReferenceEquals(this.VerbiageField, value) != true)) {
                    this.VerbiageField = value;
                    this.RaisePropertyChanged("Verbiage");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UCSocketData", Namespace="http://svc.gateway.example/")]
    public class UCSocketData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] SocketDataField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SocketData {
            get {
                return this.SocketDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SocketDataField, value) != true)) {
                    this.SocketDataField = value;
                    this.RaisePropertyChanged("SocketData");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
