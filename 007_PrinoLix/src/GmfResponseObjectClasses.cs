using System.Xml.Serialization;
using PrinoLix.FirstData;

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class AddtlAmtGrp {

    private string addAmtField;

    private string addAmtCrncyField;

    private AddAmtTypeType addAmtTypeField;

    private bool addAmtTypeFieldSpecified;

    private AddAmtAcctTypeType addAmtAcctTypeField;

    private bool addAmtAcctTypeFieldSpecified;

    private string holdInfoField;

    private PartAuthrztnApprvlCapabltType partAuthrztnApprvlCapabltField;

    private bool partAuthrztnApprvlCapabltFieldSpecified;

    /// <remarks/>
    public string AddAmt {
        get {
            return this.addAmtField;
        }
        set {
            this.addAmtField = value;
        }
    }

    /// <remarks/>
    public string AddAmtCrncy {
        get {
            return this.addAmtCrncyField;
        }
        set {
            this.addAmtCrncyField = value;
        }
    }

    /// <remarks/>
    public AddAmtTypeType AddAmtType {
        get {
            return this.addAmtTypeField;
        }
        set {
            this.addAmtTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AddAmtTypeSpecified {
        get {
            return this.addAmtTypeFieldSpecified;
        }
        set {
            this.addAmtTypeFieldSpecified = value;
        }
    }

    /// <remarks/>
    public AddAmtAcctTypeType AddAmtAcctType {
        get {
            return this.addAmtAcctTypeField;
        }
        set {
            this.addAmtAcctTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AddAmtAcctTypeSpecified {
        get {
            return this.addAmtAcctTypeFieldSpecified;
        }
        set {
            this.addAmtAcctTypeFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string HoldInfo {
        get {
            return this.holdInfoField;
        }
        set {
            this.holdInfoField = value;
        }
    }

    /// <remarks/>
    public PartAuthrztnApprvlCapabltType PartAuthrztnApprvlCapablt {
        get {
            return this.partAuthrztnApprvlCapabltField;
        }
        set {
            this.partAuthrztnApprvlCapabltField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PartAuthrztnApprvlCapabltSpecified {
        get {
            return this.partAuthrztnApprvlCapabltFieldSpecified;
        }
        set {
            this.partAuthrztnApprvlCapabltFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class TAGrp {

    private SctyLvlType sctyLvlField;

    private bool sctyLvlFieldSpecified;

    private EncrptTypeType encrptTypeField;

    private bool encrptTypeFieldSpecified;

    private EncrptTrgtType encrptTrgtField;

    private bool encrptTrgtFieldSpecified;

    private string keyIDField;

    private string encrptBlockField;

    private string tknTypeField;

    private string tknField;

    private SctyKeyUpdIndType sctyKeyUpdIndField;

    private bool sctyKeyUpdIndFieldSpecified;

    private string tASctyKeyField;

    private string provdrIDField;

    private string tAExpDateField;

    /// <remarks/>
    public SctyLvlType SctyLvl {
        get {
            return this.sctyLvlField;
        }
        set {
            this.sctyLvlField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SctyLvlSpecified {
        get {
            return this.sctyLvlFieldSpecified;
        }
        set {
            this.sctyLvlFieldSpecified = value;
        }
    }

    /// <remarks/>
    public EncrptTypeType EncrptType {
        get {
            return this.encrptTypeField;
        }
        set {
            this.encrptTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EncrptTypeSpecified {
        get {
            return this.encrptTypeFieldSpecified;
        }
        set {
            this.encrptTypeFieldSpecified = value;
        }
    }

    /// <remarks/>
    public EncrptTrgtType EncrptTrgt {
        get {
            return this.encrptTrgtField;
        }
        set {
            this.encrptTrgtField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EncrptTrgtSpecified {
        get {
            return this.encrptTrgtFieldSpecified;
        }
        set {
            this.encrptTrgtFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string KeyID {
        get {
            return this.keyIDField;
        }
        set {
            this.keyIDField = value;
        }
    }

    /// <remarks/>
    public string EncrptBlock {
        get {
            return this.encrptBlockField;
        }
        set {
            this.encrptBlockField = value;
        }
    }

    /// <remarks/>
    public string TknType {
        get {
            return this.tknTypeField;
        }
        set {
            this.tknTypeField = value;
        }
    }

    /// <remarks/>
    public string Tkn {
        get {
            return this.tknField;
        }
        set {
            this.tknField = value;
        }
    }

    /// <remarks/>
    public SctyKeyUpdIndType SctyKeyUpdInd {
        get {
            return this.sctyKeyUpdIndField;
        }
        set {
            this.sctyKeyUpdIndField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SctyKeyUpdIndSpecified {
        get {
            return this.sctyKeyUpdIndFieldSpecified;
        }
        set {
            this.sctyKeyUpdIndFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string TASctyKey {
        get {
            return this.tASctyKeyField;
        }
        set {
            this.tASctyKeyField = value;
        }
    }

    /// <remarks/>
    public string ProvdrID {
        get {
            return this.provdrIDField;
        }
        set {
            this.provdrIDField = value;
        }
    }

    /// <remarks/>
    public string TAExpDate {
        get {
            return this.tAExpDateField;
        }
        set {
            this.tAExpDateField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class EcommGrp {

    private EcommTxnIndType ecommTxnIndField;

    private bool ecommTxnIndFieldSpecified;

    private string custSvcPhoneNumberField;

    private string ecommURLField;

    /// <remarks/>
    public EcommTxnIndType EcommTxnInd {
        get {
            return this.ecommTxnIndField;
        }
        set {
            this.ecommTxnIndField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EcommTxnIndSpecified {
        get {
            return this.ecommTxnIndFieldSpecified;
        }
        set {
            this.ecommTxnIndFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string CustSvcPhoneNumber {
        get {
            return this.custSvcPhoneNumberField;
        }
        set {
            this.custSvcPhoneNumberField = value;
        }
    }

    /// <remarks/>
    public string EcommURL {
        get {
            return this.ecommURLField;
        }
        set {
            this.ecommURLField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class AmexGrp {

    private string amExPOSDataField;

    private string amExTranIDField;

    /// <remarks/>
    public string AmExPOSData {
        get {
            return this.amExPOSDataField;
        }
        set {
            this.amExPOSDataField = value;
        }
    }

    /// <remarks/>
    public string AmExTranID {
        get {
            return this.amExTranIDField;
        }
        set {
            this.amExTranIDField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class DSGrp {

    private string discProcCodeField;

    private string discPOSEntryField;

    private string discRespCodeField;

    private string discPOSDataField;

    private string discTransQualifierField;

    private string discNRIDField;

    /// <remarks/>
    public string DiscProcCode {
        get {
            return this.discProcCodeField;
        }
        set {
            this.discProcCodeField = value;
        }
    }

    /// <remarks/>
    public string DiscPOSEntry {
        get {
            return this.discPOSEntryField;
        }
        set {
            this.discPOSEntryField = value;
        }
    }

    /// <remarks/>
    public string DiscRespCode {
        get {
            return this.discRespCodeField;
        }
        set {
            this.discRespCodeField = value;
        }
    }

    /// <remarks/>
    public string DiscPOSData {
        get {
            return this.discPOSDataField;
        }
        set {
            this.discPOSDataField = value;
        }
    }

    /// <remarks/>
    public string DiscTransQualifier {
        get {
            return this.discTransQualifierField;
        }
        set {
            this.discTransQualifierField = value;
        }
    }

    /// <remarks/>
    public string DiscNRID {
        get {
            return this.discNRIDField;
        }
        set {
            this.discNRIDField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class MCGrp {

    private string banknetDataField;

    private MCMSDIType mCMSDIField;

    private bool mCMSDIFieldSpecified;

    private CCVErrorCodeType cCVErrorCodeField;

    private bool cCVErrorCodeFieldSpecified;

    private POSEntryModeChgType pOSEntryModeChgField;

    private bool pOSEntryModeChgFieldSpecified;

    private TranEditErrCodeType tranEditErrCodeField;

    private bool tranEditErrCodeFieldSpecified;

    /// <remarks/>
    public string BanknetData {
        get {
            return this.banknetDataField;
        }
        set {
            this.banknetDataField = value;
        }
    }

    /// <remarks/>
    public MCMSDIType MCMSDI {
        get {
            return this.mCMSDIField;
        }
        set {
            this.mCMSDIField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MCMSDISpecified {
        get {
            return this.mCMSDIFieldSpecified;
        }
        set {
            this.mCMSDIFieldSpecified = value;
        }
    }

    /// <remarks/>
    public CCVErrorCodeType CCVErrorCode {
        get {
            return this.cCVErrorCodeField;
        }
        set {
            this.cCVErrorCodeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CCVErrorCodeSpecified {
        get {
            return this.cCVErrorCodeFieldSpecified;
        }
        set {
            this.cCVErrorCodeFieldSpecified = value;
        }
    }

    /// <remarks/>
    public POSEntryModeChgType POSEntryModeChg {
        get {
            return this.pOSEntryModeChgField;
        }
        set {
            this.pOSEntryModeChgField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool POSEntryModeChgSpecified {
        get {
            return this.pOSEntryModeChgFieldSpecified;
        }
        set {
            this.pOSEntryModeChgFieldSpecified = value;
        }
    }

    /// <remarks/>
    public TranEditErrCodeType TranEditErrCode {
        get {
            return this.tranEditErrCodeField;
        }
        set {
            this.tranEditErrCodeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TranEditErrCodeSpecified {
        get {
            return this.tranEditErrCodeFieldSpecified;
        }
        set {
            this.tranEditErrCodeFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class VisaGrp {

    private ACIType aCIField;

    private bool aCIFieldSpecified;

    private MrktSpecificDataIndType mrktSpecificDataIndField;

    private bool mrktSpecificDataIndFieldSpecified;

    private ExistingDebtIndType existingDebtIndField;

    private bool existingDebtIndFieldSpecified;

    private string cardLevelResultField;

    private SourceReasonCodeType sourceReasonCodeField;

    private bool sourceReasonCodeFieldSpecified;

    private string transIDField;

    private string visaBIDField;

    private string visaAUARField;

    private TaxAmtCapabltType taxAmtCapabltField;

    private bool taxAmtCapabltFieldSpecified;

    /// <remarks/>
    public ACIType ACI {
        get {
            return this.aCIField;
        }
        set {
            this.aCIField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ACISpecified {
        get {
            return this.aCIFieldSpecified;
        }
        set {
            this.aCIFieldSpecified = value;
        }
    }

    /// <remarks/>
    public MrktSpecificDataIndType MrktSpecificDataInd {
        get {
            return this.mrktSpecificDataIndField;
        }
        set {
            this.mrktSpecificDataIndField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MrktSpecificDataIndSpecified {
        get {
            return this.mrktSpecificDataIndFieldSpecified;
        }
        set {
            this.mrktSpecificDataIndFieldSpecified = value;
        }
    }

    /// <remarks/>
    public ExistingDebtIndType ExistingDebtInd {
        get {
            return this.existingDebtIndField;
        }
        set {
            this.existingDebtIndField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ExistingDebtIndSpecified {
        get {
            return this.existingDebtIndFieldSpecified;
        }
        set {
            this.existingDebtIndFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string CardLevelResult {
        get {
            return this.cardLevelResultField;
        }
        set {
            this.cardLevelResultField = value;
        }
    }

    /// <remarks/>
    public SourceReasonCodeType SourceReasonCode {
        get {
            return this.sourceReasonCodeField;
        }
        set {
            this.sourceReasonCodeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SourceReasonCodeSpecified {
        get {
            return this.sourceReasonCodeFieldSpecified;
        }
        set {
            this.sourceReasonCodeFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string TransID {
        get {
            return this.transIDField;
        }
        set {
            this.transIDField = value;
        }
    }

    /// <remarks/>
    public string VisaBID {
        get {
            return this.visaBIDField;
        }
        set {
            this.visaBIDField = value;
        }
    }

    /// <remarks/>
    public string VisaAUAR {
        get {
            return this.visaAUARField;
        }
        set {
            this.visaAUARField = value;
        }
    }

    /// <remarks/>
    public TaxAmtCapabltType TaxAmtCapablt {
        get {
            return this.taxAmtCapabltField;
        }
        set {
            this.taxAmtCapabltField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TaxAmtCapabltSpecified {
        get {
            return this.taxAmtCapabltFieldSpecified;
        }
        set {
            this.taxAmtCapabltFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class EbtGrp {

    private EBTTypeType eBTTypeField;

    private bool eBTTypeFieldSpecified;

    private string merchFNSNumField;

    private string eBTCardSeqNumField;

    private string voucherNumField;

    /// <remarks/>
    public EBTTypeType EBTType {
        get {
            return this.eBTTypeField;
        }
        set {
            this.eBTTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EBTTypeSpecified {
        get {
            return this.eBTTypeFieldSpecified;
        }
        set {
            this.eBTTypeFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string MerchFNSNum {
        get {
            return this.merchFNSNumField;
        }
        set {
            this.merchFNSNumField = value;
        }
    }

    /// <remarks/>
    public string EBTCardSeqNum {
        get {
            return this.eBTCardSeqNumField;
        }
        set {
            this.eBTCardSeqNumField = value;
        }
    }

    /// <remarks/>
    public string VoucherNum {
        get {
            return this.voucherNumField;
        }
        set {
            this.voucherNumField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class DebitGrp {

    private string payeePhoneNumField;

    private string payeeAcctNumField;

    private string payeeIDField;

    private string debitTraceNumField;

    private BillingIndType billingIndField;

    private bool billingIndFieldSpecified;

    /// <remarks/>
    public string PayeePhoneNum {
        get {
            return this.payeePhoneNumField;
        }
        set {
            this.payeePhoneNumField = value;
        }
    }

    /// <remarks/>
    public string PayeeAcctNum {
        get {
            return this.payeeAcctNumField;
        }
        set {
            this.payeeAcctNumField = value;
        }
    }

    /// <remarks/>
    public string PayeeID {
        get {
            return this.payeeIDField;
        }
        set {
            this.payeeIDField = value;
        }
    }

    /// <remarks/>
    public string DebitTraceNum {
        get {
            return this.debitTraceNumField;
        }
        set {
            this.debitTraceNumField = value;
        }
    }

    /// <remarks/>
    public BillingIndType BillingInd {
        get {
            return this.billingIndField;
        }
        set {
            this.billingIndField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool BillingIndSpecified {
        get {
            return this.billingIndFieldSpecified;
        }
        set {
            this.billingIndFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class OrigAuthGrp {

    private string origAuthIDField;

    private string origResponseDateField;

    private string origLocalDateTimeField;

    private string origTranDateTimeField;

    private string origSTANField;

    private string origRespCodeField;

    private string origAuthNtwkIDField;

    /// <remarks/>
    public string OrigAuthID {
        get {
            return this.origAuthIDField;
        }
        set {
            this.origAuthIDField = value;
        }
    }

    /// <remarks/>
    public string OrigResponseDate {
        get {
            return this.origResponseDateField;
        }
        set {
            this.origResponseDateField = value;
        }
    }

    /// <remarks/>
    public string OrigLocalDateTime {
        get {
            return this.origLocalDateTimeField;
        }
        set {
            this.origLocalDateTimeField = value;
        }
    }

    /// <remarks/>
    public string OrigTranDateTime {
        get {
            return this.origTranDateTimeField;
        }
        set {
            this.origTranDateTimeField = value;
        }
    }

    /// <remarks/>
    public string OrigSTAN {
        get {
            return this.origSTANField;
        }
        set {
            this.origSTANField = value;
        }
    }

    /// <remarks/>
    public string OrigRespCode {
        get {
            return this.origRespCodeField;
        }
        set {
            this.origRespCodeField = value;
        }
    }

    /// <remarks/>
    public string OrigAuthNtwkID {
        get {
            return this.origAuthNtwkIDField;
        }
        set {
            this.origAuthNtwkIDField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class TAResponseDetails {

    private CommonGrp commonGrpField;

    private TAGrp tAGrpField;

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
    public RespGrp RespGrp {
        get {
            return this.respGrpField;
        }
        set {
            this.respGrpField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class PrepaidResponseDetails {

    private CommonGrp commonGrpField;

    private CardGrp cardGrpField;

    private AddtlAmtGrp[] addtlAmtGrpField;

    private EcommGrp ecommGrpField;

    private StoredValueGrp storedValueGrpField;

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
    public EcommGrp EcommGrp {
        get {
            return this.ecommGrpField;
        }
        set {
            this.ecommGrpField = value;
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
    public RespGrp RespGrp {
        get {
            return this.respGrpField;
        }
        set {
            this.respGrpField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class StoredValueGrp {

    private EschtblTxnType eschtblTxnField;

    private bool eschtblTxnFieldSpecified;

    private string cardClassField;

    private string cardCostField;

    private string fACodeField;

    private string eANField;

    /// <remarks/>
    public EschtblTxnType EschtblTxn {
        get {
            return this.eschtblTxnField;
        }
        set {
            this.eschtblTxnField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EschtblTxnSpecified {
        get {
            return this.eschtblTxnFieldSpecified;
        }
        set {
            this.eschtblTxnFieldSpecified = value;
        }
    }

    /// <remarks/>
    public string CardClass {
        get {
            return this.cardClassField;
        }
        set {
            this.cardClassField = value;
        }
    }

    /// <remarks/>
    public string CardCost {
        get {
            return this.cardCostField;
        }
        set {
            this.cardCostField = value;
        }
    }

    /// <remarks/>
    public string FACode {
        get {
            return this.fACodeField;
        }
        set {
            this.fACodeField = value;
        }
    }

    /// <remarks/>
    public string EAN {
        get {
            return this.eANField;
        }
        set {
            this.eANField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class EBTResponseDetails {

    private CommonGrp commonGrpField;

    private CardGrp cardGrpField;

    private AddtlAmtGrp[] addtlAmtGrpField;

    private TAGrp tAGrpField;

    private EbtGrp ebtGrpField;

    private RespGrp respGrpField;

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
    public CardGrp CardGrp {
        get {
            return this.cardGrpField;
        }
        set {
            this.cardGrpField = value;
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
    public EbtGrp EbtGrp {
        get {
            return this.ebtGrpField;
        }
        set {
            this.ebtGrpField = value;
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

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class CheckResponseDetails {

    private CommonGrp commonGrpField;

    private CheckGrp checkGrpField;

    private TeleCheckECAGrp teleCheckECAGrpField;

    private AddtlAmtGrp[] addtlAmtGrpField;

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
    public RespGrp RespGrp {
        get {
            return this.respGrpField;
        }
        set {
            this.respGrpField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class PinlessDebitResponseDetails {

    private CommonGrp commonGrpField;

    private BillPayGrp billPayGrpField;

    private CardGrp cardGrpField;

    private AddtlAmtGrp[] addtlAmtGrpField;

    private TAGrp tAGrpField;

    private OfferGrp offerGrpField;

    private EcommGrp ecommGrpField;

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
    public CardGrp CardGrp {
        get {
            return this.cardGrpField;
        }
        set {
            this.cardGrpField = value;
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

/// <remarks/>
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
public class BillPayGrp {

    private BillPymtTxnIndType billPymtTxnIndField;

    private bool billPymtTxnIndFieldSpecified;

    private MerchAdviceCodeType merchAdviceCodeField;

    private bool merchAdviceCodeFieldSpecified;

    /// <remarks/>
    public BillPymtTxnIndType BillPymtTxnInd {
        get {
            return this.billPymtTxnIndField;
        }
        set {
            this.billPymtTxnIndField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool BillPymtTxnIndSpecified {
        get {
            return this.billPymtTxnIndFieldSpecified;
        }
        set {
            this.billPymtTxnIndFieldSpecified = value;
        }
    }

    /// <remarks/>
    public MerchAdviceCodeType MerchAdviceCode {
        get {
            return this.merchAdviceCodeField;
        }
        set {
            this.merchAdviceCodeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MerchAdviceCodeSpecified {
        get {
            return this.merchAdviceCodeFieldSpecified;
        }
        set {
            this.merchAdviceCodeFieldSpecified = value;
        }
    }
}
