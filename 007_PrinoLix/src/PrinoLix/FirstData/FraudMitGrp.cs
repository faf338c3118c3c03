using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public class FraudMitGrp
    {

        private FraudMitType zipMtchField;

        private bool zipMtchFieldSpecified;

        private FraudMitType strMtchField;

        private bool strMtchFieldSpecified;

        private FraudMitType nmMtchField;

        private bool nmMtchFieldSpecified;

        private FraudMitType teleMtchField;

        private bool teleMtchFieldSpecified;

        private FraudMitType emailMtchField;

        private bool emailMtchFieldSpecified;

        /// <remarks/>
        public FraudMitType ZipMtch
        {
            get
            {
                return this.zipMtchField;
            }
            set
            {
                this.zipMtchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZipMtchSpecified
        {
            get
            {
                return this.zipMtchFieldSpecified;
            }
            set
            {
                this.zipMtchFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FraudMitType StrMtch
        {
            get
            {
                return this.strMtchField;
            }
            set
            {
                this.strMtchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StrMtchSpecified
        {
            get
            {
                return this.strMtchFieldSpecified;
            }
            set
            {
                this.strMtchFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FraudMitType NmMtch
        {
            get
            {
                return this.nmMtchField;
            }
            set
            {
                this.nmMtchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NmMtchSpecified
        {
            get
            {
                return this.nmMtchFieldSpecified;
            }
            set
            {
                this.nmMtchFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FraudMitType TeleMtch
        {
            get
            {
                return this.teleMtchField;
            }
            set
            {
                this.teleMtchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TeleMtchSpecified
        {
            get
            {
                return this.teleMtchFieldSpecified;
            }
            set
            {
                this.teleMtchFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FraudMitType EmailMtch
        {
            get
            {
                return this.emailMtchField;
            }
            set
            {
                this.emailMtchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmailMtchSpecified
        {
            get
            {
                return this.emailMtchFieldSpecified;
            }
            set
            {
                this.emailMtchFieldSpecified = value;
            }
        }
    }
}
