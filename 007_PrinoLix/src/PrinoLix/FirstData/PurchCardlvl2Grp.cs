using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class PurchCardlvl2Grp {
        
        private string taxAmtField;
        
        private TaxIndType taxIndField;
        
        private bool taxIndFieldSpecified;
        
        private string purchIdfrField;
        
        private string pCOrderNumField;
        
        private string discntAmtField;
        
        private string frghtAmtField;
        
        private string dutyAmtField;
        
        private string destPostalCodeField;
        
        private string shipFromPostalCodeField;
        
        private string destCtryCodeField;
        
        private string merchTaxIDField;
        
        private string prodDescField;

        /// <remarks/>
        public string TaxAmt {
            get {
                return this.taxAmtField;
            }
            set {
                this.taxAmtField = value;
            }
        }

        /// <remarks/>
        public TaxIndType TaxInd {
            get {
                return this.taxIndField;
            }
            set {
                this.taxIndField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxIndSpecified {
            get {
                return this.taxIndFieldSpecified;
            }
            set {
                this.taxIndFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string PurchIdfr {
            get {
                return this.purchIdfrField;
            }
            set {
                this.purchIdfrField = value;
            }
        }

        /// <remarks/>
        public string PCOrderNum {
            get {
                return this.pCOrderNumField;
            }
            set {
                this.pCOrderNumField = value;
            }
        }

        /// <remarks/>
        public string DiscntAmt {
            get {
                return this.discntAmtField;
            }
            set {
                this.discntAmtField = value;
            }
        }

        /// <remarks/>
        public string FrghtAmt {
            get {
                return this.frghtAmtField;
            }
            set {
                this.frghtAmtField = value;
            }
        }

        /// <remarks/>
        public string DutyAmt {
            get {
                return this.dutyAmtField;
            }
            set {
                this.dutyAmtField = value;
            }
        }

        /// <remarks/>
        public string DestPostalCode {
            get {
                return this.destPostalCodeField;
            }
            set {
                this.destPostalCodeField = value;
            }
        }

        /// <remarks/>
        public string ShipFromPostalCode {
            get {
                return this.shipFromPostalCodeField;
            }
            set {
                this.shipFromPostalCodeField = value;
            }
        }

        /// <remarks/>
        public string DestCtryCode {
            get {
                return this.destCtryCodeField;
            }
            set {
                this.destCtryCodeField = value;
            }
        }

        /// <remarks/>
        public string MerchTaxID {
            get {
                return this.merchTaxIDField;
            }
            set {
                this.merchTaxIDField = value;
            }
        }

        /// <remarks/>
        public string ProdDesc {
            get {
                return this.prodDescField;
            }
            set {
                this.prodDescField = value;
            }
        }
    }
}
