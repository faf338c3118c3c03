using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public class VoidTOReversalRequestDetails {
        
        private CommonGrp commonGrpField;
        
        private BillPayGrp billPayGrpField;
        
        private AltMerchNameAndAddrGrp altMerchNameAndAddrGrpField;
        
        private CardGrp cardGrpField;
        
        private CheckGrp checkGrpField;
        
        private TeleCheckECAGrp teleCheckECAGrpField;
        
        private PINGrp pINGrpField;
        
        private AddtlAmtGrp[] addtlAmtGrpField;
        
        private EMVGrp eMVGrpField;
        
        private TAGrp tAGrpField;
        
        private OfferGrp offerGrpField;
        
        private EcommGrp ecommGrpField;
        
        private SecrTxnGrp secrTxnGrpField;
        
        private object itemField;
        
        private EbtGrp ebtGrpField;
        
        private DebitGrp debitGrpField;
        
        private PurchCardlvl2Grp purchCardlvl2GrpField;
        
        private OrderGrp orderGrpField;
        
        private StoredValueGrp storedValueGrpField;
        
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
        public BillPayGrp BillPayGrp {
            get {
                return this.billPayGrpField;
            }
            set {
                this.billPayGrpField = value;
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
        public CheckGrp CheckGrp {
            get {
                return this.checkGrpField;
            }
            set {
                this.checkGrpField = value;
            }
        }

        /// <remarks/>
        public TeleCheckECAGrp TeleCheckECAGrp {
            get {
                return this.teleCheckECAGrpField;
            }
            set {
                this.teleCheckECAGrpField = value;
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
        public EMVGrp EMVGrp {
            get {
                return this.eMVGrpField;
            }
            set {
                this.eMVGrpField = value;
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
        public EcommGrp EcommGrp {
            get {
                return this.ecommGrpField;
            }
            set {
                this.ecommGrpField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("MCGrp", typeof(MCGrp))]
        [System.Xml.Serialization.XmlElementAttribute("DSGrp", typeof(DSGrp))]
        [System.Xml.Serialization.XmlElementAttribute("VisaGrp", typeof(VisaGrp))]
        [System.Xml.Serialization.XmlElementAttribute("AmexGrp", typeof(AmexGrp))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
        public DebitGrp DebitGrp {
            get {
                return this.debitGrpField;
            }
            set {
                this.debitGrpField = value;
            }
        }

        /// <remarks/>
        public PurchCardlvl2Grp PurchCardlvl2Grp {
            get {
                return this.purchCardlvl2GrpField;
            }
            set {
                this.purchCardlvl2GrpField = value;
            }
        }

        /// <remarks/>
        public OrderGrp OrderGrp {
            get {
                return this.orderGrpField;
            }
            set {
                this.orderGrpField = value;
            }
        }

        /// <remarks/>
        public StoredValueGrp StoredValueGrp {
            get {
                return this.storedValueGrpField;
            }
            set {
                this.storedValueGrpField = value;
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
