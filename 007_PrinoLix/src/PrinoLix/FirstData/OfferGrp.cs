using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OfferGrp
    {
        private POSOfferCapType pOSOfferCapField;

        private bool pOSOfferCapFieldSpecified;

        private string offerDescField;

        private OfferResIndType offerResIndField;

        private bool offerResIndFieldSpecified;

        private string offerRespReasCodeField;

        private string offerIDField;

        private string offerProvNameField;

        private string offerAmountField;

        private ReceiptCopyType receiptCopyField;

        private bool receiptCopyFieldSpecified;

        private string varCustRctTxtField;

        private string offerProvIDField;

        private string offerPubIDField;

        private string offerPubNameField;

        /// <remarks/>
        public POSOfferCapType POSOfferCap
        {
            get
            {
                return this.pOSOfferCapField;
            }
            set
            {
                this.pOSOfferCapField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool POSOfferCapSpecified
        {
            get
            {
                return this.pOSOfferCapFieldSpecified;
            }
            set
            {
                this.pOSOfferCapFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string OfferDesc
        {
            get
            {
                return this.offerDescField;
            }
            set
            {
                this.offerDescField = value;
            }
        }

        /// <remarks/>
        public OfferResIndType OfferResInd
        {
            get
            {
                return this.offerResIndField;
            }
            set
            {
                this.offerResIndField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OfferResIndSpecified
        {
            get
            {
                return this.offerResIndFieldSpecified;
            }
            set
            {
                this.offerResIndFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string OfferRespReasCode
        {
            get
            {
                return this.offerRespReasCodeField;
            }
            set
            {
                this.offerRespReasCodeField = value;
            }
        }

        /// <remarks/>
        public string OfferID
        {
            get
            {
                return this.offerIDField;
            }
            set
            {
                this.offerIDField = value;
            }
        }

        /// <remarks/>
        public string OfferProvName
        {
            get
            {
                return this.offerProvNameField;
            }
            set
            {
                this.offerProvNameField = value;
            }
        }

        /// <remarks/>
        public string OfferAmount
        {
            get
            {
                return this.offerAmountField;
            }
            set
            {
                this.offerAmountField = value;
            }
        }

        /// <remarks/>
        public ReceiptCopyType ReceiptCopy
        {
            get
            {
                return this.receiptCopyField;
            }
            set
            {
                this.receiptCopyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptCopySpecified
        {
            get
            {
                return this.receiptCopyFieldSpecified;
            }
            set
            {
                this.receiptCopyFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string VarCustRctTxt
        {
            get
            {
                return this.varCustRctTxtField;
            }
            set
            {
                this.varCustRctTxtField = value;
            }
        }

        /// <remarks/>
        public string OfferProvID
        {
            get
            {
                return this.offerProvIDField;
            }
            set
            {
                this.offerProvIDField = value;
            }
        }

        /// <remarks/>
        public string OfferPubID
        {
            get
            {
                return this.offerPubIDField;
            }
            set
            {
                this.offerPubIDField = value;
            }
        }

        /// <remarks/>
        public string OfferPubName
        {
            get
            {
                return this.offerPubNameField;
            }
            set
            {
                this.offerPubNameField = value;
            }
        }
    }
}
