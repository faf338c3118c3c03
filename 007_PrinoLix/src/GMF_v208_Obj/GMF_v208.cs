namespace PrinoLix.FirstData {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class AdminRequestDetails {
        
        private CommonGrp commonGrpField;
        
        private EMVGrp eMVGrpField;
        
        private KeyMgmtGrp keyMgmtGrpField;
        
        private SecrTxnGrp secrTxnGrpField;
        
        public CommonGrp CommonGrp {
            get {
                return this.commonGrpField;
            }
            set {
                this.commonGrpField = value;
            }
        }
        
        public EMVGrp EMVGrp {
            get {
                return this.eMVGrpField;
            }
            set {
                this.eMVGrpField = value;
            }
        }
        
        public KeyMgmtGrp KeyMgmtGrp {
            get {
                return this.keyMgmtGrpField;
            }
            set {
                this.keyMgmtGrpField = value;
            }
        }
        
        public SecrTxnGrp SecrTxnGrp {
            get {
                return this.secrTxnGrpField;
            }
            set {
                this.secrTxnGrpField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class CommonGrp {
        
        private PymtTypeType pymtTypeField;
        
        private bool pymtTypeFieldSpecified;
        
        private ReversalIndType reversalIndField;

        private bool reversalIndFieldSpecified;

        private TxnTypeType txnTypeField;

        private bool txnTypeFieldSpecified;

        private string localDateTimeField;

        private string trnmsnDateTimeField;

        private string sTANField;

        private string refNumField;

        private string orderNumField;

        private string tPPIDField;

        private string tPPID2Field;

        private string termIDField;

        private string merchIDField;

        private string altMerchIDField;

        private string merchCatCodeField;

        private string pOSEntryModeField;

        private POSCondCodeType pOSCondCodeField;

        private bool pOSCondCodeFieldSpecified;

        private TermCatCodeType termCatCodeField;

        private bool termCatCodeFieldSpecified;

        private TermEntryCapabltType termEntryCapabltField;

        private bool termEntryCapabltFieldSpecified;

        private string txnAmtField;

        private string txnCrncyField;

        private TermLocIndType termLocIndField;

        private bool termLocIndFieldSpecified;

        private CardCaptCapType cardCaptCapField;

        private bool cardCaptCapFieldSpecified;

        private string programIDField;

        private string groupIDField;

        public PymtTypeType PymtType {
            get {
                return this.pymtTypeField;
            }
            set {
                this.pymtTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PymtTypeSpecified {
            get {
                return this.pymtTypeFieldSpecified;
            }
            set {
                this.pymtTypeFieldSpecified = value;
            }
        }

        public ReversalIndType ReversalInd {
            get {
                return this.reversalIndField;
            }
            set {
                this.reversalIndField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReversalIndSpecified {
            get {
                return this.reversalIndFieldSpecified;
            }
            set {
                this.reversalIndFieldSpecified = value;
            }
        }

        public TxnTypeType TxnType {
            get {
                return this.txnTypeField;
            }
            set {
                this.txnTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TxnTypeSpecified {
            get {
                return this.txnTypeFieldSpecified;
            }
            set {
                this.txnTypeFieldSpecified = value;
            }
        }
        
        public string LocalDateTime {
            get {
                return this.localDateTimeField;
            }
            set {
                this.localDateTimeField = value;
            }
        }
        
        public string TrnmsnDateTime {
            get {
                return this.trnmsnDateTimeField;
            }
            set {
                this.trnmsnDateTimeField = value;
            }
        }
        
        public string STAN {
            get {
                return this.sTANField;
            }
            set {
                this.sTANField = value;
            }
        }
        
        public string RefNum {
            get {
                return this.refNumField;
            }
            set {
                this.refNumField = value;
            }
        }
        
        public string OrderNum {
            get {
                return this.orderNumField;
            }
            set {
                this.orderNumField = value;
            }
        }
        
        public string TPPID {
            get {
                return this.tPPIDField;
            }
            set {
                this.tPPIDField = value;
            }
        }
        
        public string TPPID2 {
            get {
                return this.tPPID2Field;
            }
            set {
                this.tPPID2Field = value;
            }
        }
        
        public string TermID {
            get {
                return this.termIDField;
            }
            set {
                this.termIDField = value;
            }
        }
        
        public string MerchID {
            get {
                return this.merchIDField;
            }
            set {
                this.merchIDField = value;
            }
        }
        
        public string AltMerchID {
            get {
                return this.altMerchIDField;
            }
            set {
                this.altMerchIDField = value;
            }
        }
        
        public string MerchCatCode {
            get {
                return this.merchCatCodeField;
            }
            set {
                this.merchCatCodeField = value;
            }
        }
        
        public string POSEntryMode {
            get {
                return this.pOSEntryModeField;
            }
            set {
                this.pOSEntryModeField = value;
            }
        }
        
        public POSCondCodeType POSCondCode {
            get {
                return this.pOSCondCodeField;
            }
            set {
                this.pOSCondCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool POSCondCodeSpecified {
            get {
                return this.pOSCondCodeFieldSpecified;
            }
            set {
                this.pOSCondCodeFieldSpecified = value;
            }
        }
        
        public TermCatCodeType TermCatCode {
            get {
                return this.termCatCodeField;
            }
            set {
                this.termCatCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TermCatCodeSpecified {
            get {
                return this.termCatCodeFieldSpecified;
            }
            set {
                this.termCatCodeFieldSpecified = value;
            }
        }
        
        public TermEntryCapabltType TermEntryCapablt {
            get {
                return this.termEntryCapabltField;
            }
            set {
                this.termEntryCapabltField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TermEntryCapabltSpecified {
            get {
                return this.termEntryCapabltFieldSpecified;
            }
            set {
                this.termEntryCapabltFieldSpecified = value;
            }
        }
        
        public string TxnAmt {
            get {
                return this.txnAmtField;
            }
            set {
                this.txnAmtField = value;
            }
        }
        
        public string TxnCrncy {
            get {
                return this.txnCrncyField;
            }
            set {
                this.txnCrncyField = value;
            }
        }
        
        public TermLocIndType TermLocInd {
            get {
                return this.termLocIndField;
            }
            set {
                this.termLocIndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TermLocIndSpecified {
            get {
                return this.termLocIndFieldSpecified;
            }
            set {
                this.termLocIndFieldSpecified = value;
            }
        }
        
        public CardCaptCapType CardCaptCap {
            get {
                return this.cardCaptCapField;
            }
            set {
                this.cardCaptCapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardCaptCapSpecified {
            get {
                return this.cardCaptCapFieldSpecified;
            }
            set {
                this.cardCaptCapFieldSpecified = value;
            }
        }
        
        public string ProgramID {
            get {
                return this.programIDField;
            }
            set {
                this.programIDField = value;
            }
        }
        
        public string GroupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
            }
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class CheckGrp {
        
        private string mICRField;
        
        private string checkAcctNumField;
        
        private string drvLicField;
        
        private string stateCodeField;
        
        private string dLDateOfBirthField;
        
        private ChkSvcPvdrType chkSvcPvdrField;
        
        private bool chkSvcPvdrFieldSpecified;
        
        private ChkEntryMethodType chkEntryMethodField;
        
        private bool chkEntryMethodFieldSpecified;
        
        public string MICR {
            get {
                return this.mICRField;
            }
            set {
                this.mICRField = value;
            }
        }
        
        public string CheckAcctNum {
            get {
                return this.checkAcctNumField;
            }
            set {
                this.checkAcctNumField = value;
            }
        }
        
        public string DrvLic {
            get {
                return this.drvLicField;
            }
            set {
                this.drvLicField = value;
            }
        }
        
        public string StateCode {
            get {
                return this.stateCodeField;
            }
            set {
                this.stateCodeField = value;
            }
        }
        
        public string DLDateOfBirth {
            get {
                return this.dLDateOfBirthField;
            }
            set {
                this.dLDateOfBirthField = value;
            }
        }
        
        public ChkSvcPvdrType ChkSvcPvdr {
            get {
                return this.chkSvcPvdrField;
            }
            set {
                this.chkSvcPvdrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChkSvcPvdrSpecified {
            get {
                return this.chkSvcPvdrFieldSpecified;
            }
            set {
                this.chkSvcPvdrFieldSpecified = value;
            }
        }
        
        public ChkEntryMethodType ChkEntryMethod {
            get {
                return this.chkEntryMethodField;
            }
            set {
                this.chkEntryMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChkEntryMethodSpecified {
            get {
                return this.chkEntryMethodFieldSpecified;
            }
            set {
                this.chkEntryMethodFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class RespGrp {
        
        private string respCodeField;
        
        private string authIDField;
        
        private string responseDateField;
        
        private string addtlRespDataField;
        
        private string sttlmDateField;
        
        private string athNtwkIDField;
        
        private string procTraceNumField;
        
        private string errorDataField;
        
        public string RespCode {
            get {
                return this.respCodeField;
            }
            set {
                this.respCodeField = value;
            }
        }
        
        public string AuthID {
            get {
                return this.authIDField;
            }
            set {
                this.authIDField = value;
            }
        }
        
        public string ResponseDate {
            get {
                return this.responseDateField;
            }
            set {
                this.responseDateField = value;
            }
        }
        
        public string AddtlRespData {
            get {
                return this.addtlRespDataField;
            }
            set {
                this.addtlRespDataField = value;
            }
        }
        
        public string SttlmDate {
            get {
                return this.sttlmDateField;
            }
            set {
                this.sttlmDateField = value;
            }
        }
        
        public string AthNtwkID {
            get {
                return this.athNtwkIDField;
            }
            set {
                this.athNtwkIDField = value;
            }
        }
        
        public string ProcTraceNum {
            get {
                return this.procTraceNumField;
            }
            set {
                this.procTraceNumField = value;
            }
        }

        public string ErrorData {
            get {
                return this.errorDataField;
            }
            set {
                this.errorDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class EMVGrp {
        
        private string eMVDataField;
        
        private string cardSeqNumField;
        
        private string xCodeRespField;
        
        private string servCodeField;
        
        private string appExpDateField;
        
        private CARCType cARCField;
        
        private bool cARCFieldSpecified;
        
        private ProcIndType procIndField;
        
        private bool procIndFieldSpecified;
        
        private ProcInfoType procInfoField;
        
        private bool procInfoFieldSpecified;
        
        private string fileIDField;
        
        private string currFileCreationDtField;
        
        private string fileSizeField;
        
        private string fileCRC16Field;
        
        private FunCodeType funCodeField;
        
        private bool funCodeFieldSpecified;
        
        private string reqFBSeqField;
        
        private string reqFBMaxSizeField;
        
        private string provFBSizeField;
        
        private string reqFileOffsetField;
        
        private string nextFileDLOffsetField;
        
        private FBDLStatCodeType fBDLStatCodeField;
        
        private bool fBDLStatCodeFieldSpecified;
        
        private string fBDataField;

        public string EMVData {
            get {
                return this.eMVDataField;
            }
            set {
                this.eMVDataField = value;
            }
        }
        
        public string CardSeqNum {
            get {
                return this.cardSeqNumField;
            }
            set {
                this.cardSeqNumField = value;
            }
        }
        
        public string XCodeResp {
            get {
                return this.xCodeRespField;
            }
            set {
                this.xCodeRespField = value;
            }
        }
        
        public string ServCode {
            get {
                return this.servCodeField;
            }
            set {
                this.servCodeField = value;
            }
        }
        
        public string AppExpDate {
            get {
                return this.appExpDateField;
            }
            set {
                this.appExpDateField = value;
            }
        }
        
        public CARCType CARC {
            get {
                return this.cARCField;
            }
            set {
                this.cARCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CARCSpecified {
            get {
                return this.cARCFieldSpecified;
            }
            set {
                this.cARCFieldSpecified = value;
            }
        }
        
        public ProcIndType ProcInd {
            get {
                return this.procIndField;
            }
            set {
                this.procIndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcIndSpecified {
            get {
                return this.procIndFieldSpecified;
            }
            set {
                this.procIndFieldSpecified = value;
            }
        }
        
        public ProcInfoType ProcInfo {
            get {
                return this.procInfoField;
            }
            set {
                this.procInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcInfoSpecified {
            get {
                return this.procInfoFieldSpecified;
            }
            set {
                this.procInfoFieldSpecified = value;
            }
        }
        
        public string FileID {
            get {
                return this.fileIDField;
            }
            set {
                this.fileIDField = value;
            }
        }
        
        public string CurrFileCreationDt {
            get {
                return this.currFileCreationDtField;
            }
            set {
                this.currFileCreationDtField = value;
            }
        }
        
        public string FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        public string FileCRC16 {
            get {
                return this.fileCRC16Field;
            }
            set {
                this.fileCRC16Field = value;
            }
        }
        
        public FunCodeType FunCode {
            get {
                return this.funCodeField;
            }
            set {
                this.funCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunCodeSpecified {
            get {
                return this.funCodeFieldSpecified;
            }
            set {
                this.funCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ReqFBSeq {
            get {
                return this.reqFBSeqField;
            }
            set {
                this.reqFBSeqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ReqFBMaxSize {
            get {
                return this.reqFBMaxSizeField;
            }
            set {
                this.reqFBMaxSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProvFBSize {
            get {
                return this.provFBSizeField;
            }
            set {
                this.provFBSizeField = value;
            }
        }
        
        public string ReqFileOffset {
            get {
                return this.reqFileOffsetField;
            }
            set {
                this.reqFileOffsetField = value;
            }
        }
        
        public string NextFileDLOffset {
            get {
                return this.nextFileDLOffsetField;
            }
            set {
                this.nextFileDLOffsetField = value;
            }
        }
        
        public FBDLStatCodeType FBDLStatCode {
            get {
                return this.fBDLStatCodeField;
            }
            set {
                this.fBDLStatCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FBDLStatCodeSpecified {
            get {
                return this.fBDLStatCodeFieldSpecified;
            }
            set {
                this.fBDLStatCodeFieldSpecified = value;
            }
        }
        
        public string FBData {
            get {
                return this.fBDataField;
            }
            set {
                this.fBDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class KeyMgmtGrp {
        
        private string keyMgmtDataField;
        
        private KeyMgmtDataTypeType keyMgmtDataTypeField;
        
        private bool keyMgmtDataTypeFieldSpecified;
        
        public string KeyMgmtData {
            get {
                return this.keyMgmtDataField;
            }
            set {
                this.keyMgmtDataField = value;
            }
        }
        
        public KeyMgmtDataTypeType KeyMgmtDataType {
            get {
                return this.keyMgmtDataTypeField;
            }
            set {
                this.keyMgmtDataTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeyMgmtDataTypeSpecified {
            get {
                return this.keyMgmtDataTypeFieldSpecified;
            }
            set {
                this.keyMgmtDataTypeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
    public partial class CardGrp {
        
        private string acctNumField;
        
        private string cardActivDateField;
        
        private string cardExpiryDateField;
        
        private string track1DataField;
        
        private string track2DataField;
        
        private CardTypeType cardTypeField;
        
        private bool cardTypeFieldSpecified;
        
        private AVSResultCodeType aVSResultCodeField;
        
        private bool aVSResultCodeFieldSpecified;
        
        private CCVIndType cCVIndField;
        
        private bool cCVIndFieldSpecified;
        
        private string cCVDataField;
        
        private CCVResultCodeType cCVResultCodeField;
        
        private bool cCVResultCodeFieldSpecified;
        
        public string AcctNum {
            get {
                return this.acctNumField;
            }
            set {
                this.acctNumField = value;
            }
        }
        
        public string CardActivDate {
            get {
                return this.cardActivDateField;
            }
            set {
                this.cardActivDateField = value;
            }
        }
        
        public string CardExpiryDate {
            get {
                return this.cardExpiryDateField;
            }
            set {
                this.cardExpiryDateField = value;
            }
        }
        
        public string Track1Data {
            get {
                return this.track1DataField;
            }
            set {
                this.track1DataField = value;
            }
        }
        
        public string Track2Data {
            get {
                return this.track2DataField;
            }
            set {
                this.track2DataField = value;
            }
        }

        public CardTypeType CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardTypeSpecified {
            get {
                return this.cardTypeFieldSpecified;
            }
            set {
                this.cardTypeFieldSpecified = value;
            }
        }
        
        public AVSResultCodeType AVSResultCode {
            get {
                return this.aVSResultCodeField;
            }
            set {
                this.aVSResultCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AVSResultCodeSpecified {
            get {
                return this.aVSResultCodeFieldSpecified;
            }
            set {
                this.aVSResultCodeFieldSpecified = value;
            }
        }
        
        public CCVIndType CCVInd {
            get {
                return this.cCVIndField;
            }
            set {
                this.cCVIndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCVIndSpecified {
            get {
                return this.cCVIndFieldSpecified;
            }
            set {
                this.cCVIndFieldSpecified = value;
            }
        }
        
        public string CCVData {
            get {
                return this.cCVDataField;
            }
            set {
                this.cCVDataField = value;
            }
        }
        
        public CCVResultCodeType CCVResultCode {
            get {
                return this.cCVResultCodeField;
            }
            set {
                this.cCVResultCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CCVResultCodeSpecified {
            get {
                return this.cCVResultCodeFieldSpecified;
            }
            set {
                this.cCVResultCodeFieldSpecified = value;
            }
        }
    }
}
