namespace UChargePaymentAddIn.UChargeSvcR2 {
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Reply of the service's Flexgift report operation, which the generated proxy names but does
    /// not hold. Nothing here reads its fields; the extension data keeps whatever the service sends.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlexgiftReportResponse", Namespace="http://svc.gateway.example/")]
    public class FlexgiftReportResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
}
