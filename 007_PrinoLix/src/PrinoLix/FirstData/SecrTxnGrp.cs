using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class SecrTxnGrp {
        
        private byte[] merchTxnIDField;
        
        private UCAFCollectIndType uCAFCollectIndField;
        
        private bool uCAFCollectIndFieldSpecified;
        
        private byte[] secrTxnADField;
        
        private CAVVResultCodeType cAVVResultCodeField;
        
        private bool cAVVResultCodeFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MerchTxnID {
            get {
                return this.merchTxnIDField;
            }
            set {
                this.merchTxnIDField = value;
            }
        }

        /// <remarks/>
        public UCAFCollectIndType UCAFCollectInd {
            get {
                return this.uCAFCollectIndField;
            }
            set {
                this.uCAFCollectIndField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCAFCollectIndSpecified {
            get {
                return this.uCAFCollectIndFieldSpecified;
            }
            set {
                this.uCAFCollectIndFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] SecrTxnAD {
            get {
                return this.secrTxnADField;
            }
            set {
                this.secrTxnADField = value;
            }
        }

        /// <remarks/>
        public CAVVResultCodeType CAVVResultCode {
            get {
                return this.cAVVResultCodeField;
            }
            set {
                this.cAVVResultCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CAVVResultCodeSpecified {
            get {
                return this.cAVVResultCodeFieldSpecified;
            }
            set {
                this.cAVVResultCodeFieldSpecified = value;
            }
        }
    }
}
