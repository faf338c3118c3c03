using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class PINGrp {
        
        private string pINDataField;
        
        private string keySerialNumDataField;

        /// <remarks/>
        public string PINData {
            get {
                return this.pINDataField;
            }
            set {
                this.pINDataField = value;
            }
        }

        /// <remarks/>
        public string KeySerialNumData {
            get {
                return this.keySerialNumDataField;
            }
            set {
                this.keySerialNumDataField = value;
            }
        }
    }
}
