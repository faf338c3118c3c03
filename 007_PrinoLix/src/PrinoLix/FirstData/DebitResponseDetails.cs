using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class DebitResponseDetails {
        
        private CommonGrp commonGrpField;
        
        private AddtlAmtGrp[] addtlAmtGrpField;
        
        private TAGrp tAGrpField;
        
        private OfferGrp offerGrpField;
        
        private DebitGrp debitGrpField;
        
        private RespGrp respGrpField;

        /// <remarks/>
        public CommonGrp CommonGrp {
            get {
                return this.commonGrpField;
            }
            set {
                this.commonGrpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AddtlAmtGrp")]
        public AddtlAmtGrp[] AddtlAmtGrp {
            get {
                return this.addtlAmtGrpField;
            }
            set {
                this.addtlAmtGrpField = value;
            }
        }

        /// <remarks/>
        public TAGrp TAGrp {
            get {
                return this.tAGrpField;
            }
            set {
                this.tAGrpField = value;
            }
        }

        /// <remarks/>
        public OfferGrp OfferGrp {
            get {
                return this.offerGrpField;
            }
            set {
                this.offerGrpField = value;
            }
        }

        /// <remarks/>
        public DebitGrp DebitGrp {
            get {
                return this.debitGrpField;
            }
            set {
                this.debitGrpField = value;
            }
        }

        /// <remarks/>
        public RespGrp RespGrp {
            get {
                return this.respGrpField;
            }
            set {
                this.respGrpField = value;
            }
        }
    }
}
