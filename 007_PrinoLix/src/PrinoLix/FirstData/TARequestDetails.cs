using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class TARequestDetails {
        
        private CommonGrp commonGrpField;
        
        private CardGrp cardGrpField;
        
        private TAGrp tAGrpField;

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
        public CardGrp CardGrp {
            get {
                return this.cardGrpField;
            }
            set {
                this.cardGrpField = value;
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
    }
}
