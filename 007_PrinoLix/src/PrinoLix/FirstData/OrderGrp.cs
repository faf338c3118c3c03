using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class OrderGrp {
        
        private string orderDateField;
        
        private string orderTimeField;
        
        private DelvryTypeIndType delvryTypeIndField;
        
        private bool delvryTypeIndFieldSpecified;
        
        private string shipFirstNameField;
        
        private string shipLastNameField;
        
        private string shippingAddrField;
        
        private string shippingAddr2Field;
        
        private string shippingCityField;
        
        private string shippingStateField;
        
        private string shippingPostalCodeField;
        
        private string shippingCtryField;
        
        private string shippingContactNumField;
        
        private ShippingCarrierType shippingCarrierField;
        
        private bool shippingCarrierFieldSpecified;
        
        private ShippingMthdType shippingMthdField;
        
        private bool shippingMthdFieldSpecified;
        
        private string orderRefnumField;
        
        private string sKUField;

        /// <remarks/>
        public string OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }

        /// <remarks/>
        public string OrderTime {
            get {
                return this.orderTimeField;
            }
            set {
                this.orderTimeField = value;
            }
        }

        /// <remarks/>
        public DelvryTypeIndType DelvryTypeInd {
            get {
                return this.delvryTypeIndField;
            }
            set {
                this.delvryTypeIndField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DelvryTypeIndSpecified {
            get {
                return this.delvryTypeIndFieldSpecified;
            }
            set {
                this.delvryTypeIndFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string ShipFirstName {
            get {
                return this.shipFirstNameField;
            }
            set {
                this.shipFirstNameField = value;
            }
        }

        /// <remarks/>
        public string ShipLastName {
            get {
                return this.shipLastNameField;
            }
            set {
                this.shipLastNameField = value;
            }
        }

        /// <remarks/>
        public string ShippingAddr {
            get {
                return this.shippingAddrField;
            }
            set {
                this.shippingAddrField = value;
            }
        }

        /// <remarks/>
        public string ShippingAddr2 {
            get {
                return this.shippingAddr2Field;
            }
            set {
                this.shippingAddr2Field = value;
            }
        }

        /// <remarks/>
        public string ShippingCity {
            get {
                return this.shippingCityField;
            }
            set {
                this.shippingCityField = value;
            }
        }

        /// <remarks/>
        public string ShippingState {
            get {
                return this.shippingStateField;
            }
            set {
                this.shippingStateField = value;
            }
        }

        /// <remarks/>
        public string ShippingPostalCode {
            get {
                return this.shippingPostalCodeField;
            }
            set {
                this.shippingPostalCodeField = value;
            }
        }

        /// <remarks/>
        public string ShippingCtry {
            get {
                return this.shippingCtryField;
            }
            set {
                this.shippingCtryField = value;
            }
        }

        /// <remarks/>
        public string ShippingContactNum {
            get {
                return this.shippingContactNumField;
            }
            set {
                this.shippingContactNumField = value;
            }
        }

        /// <remarks/>
        public ShippingCarrierType ShippingCarrier {
            get {
                return this.shippingCarrierField;
            }
            set {
                this.shippingCarrierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingCarrierSpecified {
            get {
                return this.shippingCarrierFieldSpecified;
            }
            set {
                this.shippingCarrierFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ShippingMthdType ShippingMthd {
            get {
                return this.shippingMthdField;
            }
            set {
                this.shippingMthdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingMthdSpecified {
            get {
                return this.shippingMthdFieldSpecified;
            }
            set {
                this.shippingMthdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string OrderRefnum {
            get {
                return this.orderRefnumField;
            }
            set {
                this.orderRefnumField = value;
            }
        }

        /// <remarks/>
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
    }
}
