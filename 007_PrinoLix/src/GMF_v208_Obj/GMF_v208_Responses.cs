using System;
using System.Xml.Serialization;

namespace PrinoLix.FirstData
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    [System.Xml.Serialization.XmlRootAttribute("GMF", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
    public partial class GMFMessageVariants
    {

        private object itemField;

        private bool repeatField;

        private bool repeatFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("AdminResponse", typeof(AdminResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("EBTRequest", typeof(EBTRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("TransArmorRequest", typeof(TARequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("TransArmorResponse", typeof(TAResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("PinlessDebitResponse", typeof(PinlessDebitResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("PrepaidRequest", typeof(PrepaidRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("PrepaidResponse", typeof(PrepaidResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("DebitResponse", typeof(DebitResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("RejectResponse", typeof(RejectResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("ReversalRequest", typeof(VoidTOReversalRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("EBTResponse", typeof(EBTResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("ReversalResponse", typeof(VoidTOReversalResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("PinlessDebitRequest", typeof(PinlessDebitRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("AdminRequest", typeof(AdminRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("CheckRequest", typeof(CheckRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("CheckResponse", typeof(CheckResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("CreditRequest", typeof(CreditRequestDetails))]
        [System.Xml.Serialization.XmlElementAttribute("CreditResponse", typeof(CreditResponseDetails))]
        [System.Xml.Serialization.XmlElementAttribute("DebitRequest", typeof(DebitRequestDetails))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Repeat
        {
            get
            {
                return this.repeatField;
            }
            set
            {
                this.repeatField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RepeatSpecified
        {
            get
            {
                return this.repeatFieldSpecified;
            }
            set
            {
                this.repeatFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public partial class AdminResponseDetails
    {

        private CommonGrp commonGrpField;

        private EMVGrp eMVGrpField;

        private KeyMgmtGrp keyMgmtGrpField;

        private RespGrp respGrpField;

        public CommonGrp CommonGrp
        {
            get
            {
                return this.commonGrpField;
            }
            set
            {
                this.commonGrpField = value;
            }
        }

        public EMVGrp EMVGrp
        {
            get
            {
                return this.eMVGrpField;
            }
            set
            {
                this.eMVGrpField = value;
            }
        }

        public KeyMgmtGrp KeyMgmtGrp
        {
            get
            {
                return this.keyMgmtGrpField;
            }
            set
            {
                this.keyMgmtGrpField = value;
            }
        }

        public RespGrp RespGrp
        {
            get
            {
                return this.respGrpField;
            }
            set
            {
                this.respGrpField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public partial class VoidTOReversalResponseDetails
    {

        private CommonGrp commonGrpField;

        private CardGrp cardGrpField;

        private CheckGrp checkGrpField;

        private TeleCheckECAGrp teleCheckECAGrpField;

        private AddtlAmtGrp[] addtlAmtGrpField;

        private EMVGrp eMVGrpField;

        private TAGrp tAGrpField;

        private EcommGrp ecommGrpField;

        private object itemField;

        private EbtGrp ebtGrpField;

        private DebitGrp debitGrpField;

        private RespGrp respGrpField;

        private OrigAuthGrp origAuthGrpField;

        public CommonGrp CommonGrp
        {
            get
            {
                return this.commonGrpField;
            }
            set
            {
                this.commonGrpField = value;
            }
        }

        public CardGrp CardGrp
        {
            get
            {
                return this.cardGrpField;
            }
            set
            {
                this.cardGrpField = value;
            }
        }

        public CheckGrp CheckGrp
        {
            get
            {
                return this.checkGrpField;
            }
            set
            {
                this.checkGrpField = value;
            }
        }

        public TeleCheckECAGrp TeleCheckECAGrp
        {
            get
            {
                return this.teleCheckECAGrpField;
            }
            set
            {
                this.teleCheckECAGrpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AddtlAmtGrp")]
        public AddtlAmtGrp[] AddtlAmtGrp
        {
            get
            {
                return this.addtlAmtGrpField;
            }
            set
            {
                this.addtlAmtGrpField = value;
            }
        }

        public EMVGrp EMVGrp
        {
            get
            {
                return this.eMVGrpField;
            }
            set
            {
                this.eMVGrpField = value;
            }
        }

        public TAGrp TAGrp
        {
            get
            {
                return this.tAGrpField;
            }
            set
            {
                this.tAGrpField = value;
            }
        }

        public EcommGrp EcommGrp
        {
            get
            {
                return this.ecommGrpField;
            }
            set
            {
                this.ecommGrpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AmexGrp", typeof(AmexGrp))]
        [System.Xml.Serialization.XmlElementAttribute("VisaGrp", typeof(VisaGrp))]
        [System.Xml.Serialization.XmlElementAttribute("DSGrp", typeof(DSGrp))]
        [System.Xml.Serialization.XmlElementAttribute("MCGrp", typeof(MCGrp))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public EbtGrp EbtGrp
        {
            get
            {
                return this.ebtGrpField;
            }
            set
            {
                this.ebtGrpField = value;
            }
        }

        public DebitGrp DebitGrp
        {
            get
            {
                return this.debitGrpField;
            }
            set
            {
                this.debitGrpField = value;
            }
        }

        public RespGrp RespGrp
        {
            get
            {
                return this.respGrpField;
            }
            set
            {
                this.respGrpField = value;
            }
        }

        public OrigAuthGrp OrigAuthGrp
        {
            get
            {
                return this.origAuthGrpField;
            }
            set
            {
                this.origAuthGrpField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public partial class RejectResponseDetails
    {

        private CommonGrp commonGrpField;

        private RespGrp respGrpField;

        public CommonGrp CommonGrp
        {
            get
            {
                return this.commonGrpField;
            }
            set
            {
                this.commonGrpField = value;
            }
        }

        public RespGrp RespGrp
        {
            get
            {
                return this.respGrpField;
            }
            set
            {
                this.respGrpField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public partial class TeleCheckECAGrp
    {

        private ChkTypeType chkTypeField;

        private bool chkTypeFieldSpecified;

        private string chkClrkIDField;

        private string chkProdCdField;

        private string dnlRecNumField;

        private string chkNumField;

        private string chkPhnNumField;

        private string chkTrcIDField;

        private string chkBCNField;

        public ChkTypeType ChkType
        {
            get
            {
                return this.chkTypeField;
            }
            set
            {
                this.chkTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChkTypeSpecified
        {
            get
            {
                return this.chkTypeFieldSpecified;
            }
            set
            {
                this.chkTypeFieldSpecified = value;
            }
        }

        public string ChkClrkID
        {
            get
            {
                return this.chkClrkIDField;
            }
            set
            {
                this.chkClrkIDField = value;
            }
        }

        public string ChkProdCd
        {
            get
            {
                return this.chkProdCdField;
            }
            set
            {
                this.chkProdCdField = value;
            }
        }

        public string DnlRecNum
        {
            get
            {
                return this.dnlRecNumField;
            }
            set
            {
                this.dnlRecNumField = value;
            }
        }

        public string ChkNum
        {
            get
            {
                return this.chkNumField;
            }
            set
            {
                this.chkNumField = value;
            }
        }

        public string ChkPhnNum
        {
            get
            {
                return this.chkPhnNumField;
            }
            set
            {
                this.chkPhnNumField = value;
            }
        }

        public string ChkTrcID
        {
            get
            {
                return this.chkTrcIDField;
            }
            set
            {
                this.chkTrcIDField = value;
            }
        }

        public string ChkBCN
        {
            get
            {
                return this.chkBCNField;
            }
            set
            {
                this.chkBCNField = value;
            }
        }
    }

}
