namespace UChargePaymentAddIn.UChargeSvcR2 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UCRequest", Namespace="http://ucharge.landaren.net/")]
    [System.SerializableAttribute()]
    public class UCRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AllowDupeTranField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApprovalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsOnlyTranField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BatchNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerCodeInCommercialCardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvPresenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexCIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexCardNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexExpDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexIsSwipedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexMIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexMagDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexPointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexTIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlexUserPwdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsCommercialCardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsFlexUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PinPadNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TranDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCRefCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UseOverrideField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoucherNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AllowDupeTran {
            get {
                return this.AllowDupeTranField;
            }
            set {
                if ((object.ReferenceEquals(this.AllowDupeTranField, value) != true)) {
                    this.AllowDupeTranField = value;
                    this.RaisePropertyChanged("AllowDupeTran");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvsInfo {
            get {
                return this.AvsInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.AvsInfoField, value) != true)) {
                    this.AvsInfoField = value;
                    this.RaisePropertyChanged("AvsInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvsOnlyTran {
            get {
                return this.AvsOnlyTranField;
            }
            set {
                if ((object.ReferenceEquals(this.AvsOnlyTranField, value) != true)) {
                    this.AvsOnlyTranField = value;
                    this.RaisePropertyChanged("AvsOnlyTran");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNumber {
            get {
                return this.CardNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CardNumberField, value) != true)) {
                    this.CardNumberField = value;
                    this.RaisePropertyChanged("CardNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerCodeInCommercialCard {
            get {
                return this.CustomerCodeInCommercialCardField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerCodeInCommercialCardField, value) != true)) {
                    this.CustomerCodeInCommercialCardField = value;
                    this.RaisePropertyChanged("CustomerCodeInCommercialCard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CvvData {
            get {
                return this.CvvDataField;
            }
            set {
                if ((object.ReferenceEquals(this.CvvDataField, value) != true)) {
                    this.CvvDataField = value;
                    this.RaisePropertyChanged("CvvData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CvvPresence {
            get {
                return this.CvvPresenceField;
            }
            set {
                if ((object.ReferenceEquals(this.CvvPresenceField, value) != true)) {
                    this.CvvPresenceField = value;
                    this.RaisePropertyChanged("CvvPresence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpDate {
            get {
                return this.ExpDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpDateField, value) != true)) {
                    this.ExpDateField = value;
                    this.RaisePropertyChanged("ExpDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexCID {
            get {
                return this.FlexCIDField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexCIDField, value) != true)) {
                    this.FlexCIDField = value;
                    this.RaisePropertyChanged("FlexCID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexCardNo {
            get {
                return this.FlexCardNoField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexCardNoField, value) != true)) {
                    this.FlexCardNoField = value;
                    this.RaisePropertyChanged("FlexCardNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexExpDate {
            get {
                return this.FlexExpDateField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexExpDateField, value) != true)) {
                    this.FlexExpDateField = value;
                    this.RaisePropertyChanged("FlexExpDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexIsSwiped {
            get {
                return this.FlexIsSwipedField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexIsSwipedField, value) != true)) {
                    this.FlexIsSwipedField = value;
                    this.RaisePropertyChanged("FlexIsSwiped");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexKey {
            get {
                return this.FlexKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexKeyField, value) != true)) {
                    this.FlexKeyField = value;
                    this.RaisePropertyChanged("FlexKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexMID {
            get {
                return this.FlexMIDField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexMIDField, value) != true)) {
                    this.FlexMIDField = value;
                    this.RaisePropertyChanged("FlexMID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexMagData {
            get {
                return this.FlexMagDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexMagDataField, value) != true)) {
                    this.FlexMagDataField = value;
                    this.RaisePropertyChanged("FlexMagData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexPoint {
            get {
                return this.FlexPointField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexPointField, value) != true)) {
                    this.FlexPointField = value;
                    this.RaisePropertyChanged("FlexPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexTID {
            get {
                return this.FlexTIDField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexTIDField, value) != true)) {
                    this.FlexTIDField = value;
                    this.RaisePropertyChanged("FlexTID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexUserName {
            get {
                return this.FlexUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexUserNameField, value) != true)) {
                    this.FlexUserNameField = value;
                    this.RaisePropertyChanged("FlexUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlexUserPwd {
            get {
                return this.FlexUserPwdField;
            }
            set {
                if ((object.ReferenceEquals(this.FlexUserPwdField, value) != true)) {
                    this.FlexUserPwdField = value;
                    this.RaisePropertyChanged("FlexUserPwd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsCommercialCard {
            get {
                return this.IsCommercialCardField;
            }
            set {
                if ((object.ReferenceEquals(this.IsCommercialCardField, value) != true)) {
                    this.IsCommercialCardField = value;
                    this.RaisePropertyChanged("IsCommercialCard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsFlexUsed {
            get {
                return this.IsFlexUsedField;
            }
            set {
                if ((object.ReferenceEquals(this.IsFlexUsedField, value) != true)) {
                    this.IsFlexUsedField = value;
                    this.RaisePropertyChanged("IsFlexUsed");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinPadNumber {
            get {
                return this.PinPadNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PinPadNumberField, value) != true)) {
                    this.PinPadNumberField = value;
                    this.RaisePropertyChanged("PinPadNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReversalReason {
            get {
                return this.ReversalReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalReasonField, value) != true)) {
                    this.ReversalReasonField = value;
                    this.RaisePropertyChanged("ReversalReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StreetAddress {
            get {
                return this.StreetAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetAddressField, value) != true)) {
                    this.StreetAddressField = value;
                    this.RaisePropertyChanged("StreetAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackData {
            get {
                return this.TrackDataField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackDataField, value) != true)) {
                    this.TrackDataField = value;
                    this.RaisePropertyChanged("TrackData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TranDateTime {
            get {
                return this.TranDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.TranDateTimeField, value) != true)) {
                    this.TranDateTimeField = value;
                    this.RaisePropertyChanged("TranDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionType {
            get {
                return this.TransactionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionTypeField, value) != true)) {
                    this.TransactionTypeField = value;
                    this.RaisePropertyChanged("TransactionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPassword {
            get {
                return this.UCPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPasswordField, value) != true)) {
                    this.UCPasswordField = value;
                    this.RaisePropertyChanged("UCPassword");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCUserId {
            get {
                return this.UCUserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UCUserIdField, value) != true)) {
                    this.UCUserIdField = value;
                    this.RaisePropertyChanged("UCUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UseOverride {
            get {
                return this.UseOverrideField;
            }
            set {
                if ((object.ReferenceEquals(this.UseOverrideField, value) != true)) {
                    this.UseOverrideField = value;
                    this.RaisePropertyChanged("UseOverride");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoucherNumber {
            get {
                return this.VoucherNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.VoucherNumberField, value) != true)) {
                    this.VoucherNumberField = value;
                    this.RaisePropertyChanged("VoucherNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZipCode {
            get {
                return this.ZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipCodeField, value) != true)) {
                    this.ZipCodeField = value;
                    this.RaisePropertyChanged("ZipCode");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
