using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class EBTRequestDetails {
        
        private CommonGrp commonGrpField;
        
        private AltMerchNameAndAddrGrp altMerchNameAndAddrGrpField;
        
        private CardGrp cardGrpField;
        
        private PINGrp pINGrpField;
        
        private AddtlAmtGrp[] addtlAmtGrpField;
        
        private TAGrp tAGrpField;
        
        private SecrTxnGrp secrTxnGrpField;
        
        private EbtGrp ebtGrpField;
        
        private OrigAuthGrp origAuthGrpField;

        /// <remarks/>
        public CommonGrp CommonGrp {
            get {
                return this.commonGrpField;
            }
            set {
                this.commonGrpField = value;
            }
        }

        /// <remarks/>
        public AltMerchNameAndAddrGrp AltMerchNameAndAddrGrp {
            get {
                return this.altMerchNameAndAddrGrpField;
            }
            set {
                this.altMerchNameAndAddrGrpField = value;
            }
        }

        /// <remarks/>
        public CardGrp CardGrp {
            get {
                return this.cardGrpField;
            }
            set {
                this.cardGrpField = value;
            }
        }

        /// <remarks/>
        public PINGrp PINGrp {
            get {
                return this.pINGrpField;
            }
            set {
                this.pINGrpField = value;
            }
        }

        /// <remarks/>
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
        public SecrTxnGrp SecrTxnGrp {
            get {
                return this.secrTxnGrpField;
            }
            set {
                this.secrTxnGrpField = value;
            }
        }

        /// <remarks/>
        public EbtGrp EbtGrp {
            get {
                return this.ebtGrpField;
            }
            set {
                this.ebtGrpField = value;
            }
        }

        /// <remarks/>
        public OrigAuthGrp OrigAuthGrp {
            get {
                return this.origAuthGrpField;
            }
            set {
                this.origAuthGrpField = value;
            }
        }
    }
}
