namespace UChargeLibrary.WebSvrFlexgiftService
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FlexgiftServiceSoap", Namespace="https://www.flexgift.com/")]
    public class FlexgiftService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ProcessFlexgiftCardReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProcessFlexgiftTransactionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public FlexgiftService() {
            this.Url = global::UChargeLibrary.Properties.Settings.Default.UChargeLibrary_WebSvrFlexgiftService_FlexgiftService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ProcessFlexgiftCardReportCompletedEventHandler ProcessFlexgiftCardReportCompleted;
        
        /// <remarks/>
        public event ProcessFlexgiftTransactionCompletedEventHandler ProcessFlexgiftTransactionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.flexgift.com/ProcessFlexgiftCardReport", RequestNamespace="https://www.flexgift.com/", ResponseNamespace="https://www.flexgift.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FlexgiftCardReportResponse ProcessFlexgiftCardReport(string UserName, string Password, string Key, string CorporateID, string MerchantID, string TerminalID, string CardNumber, System.DateTime FromDate, System.DateTime ToDate, int RecordCount) {
            object[] results = this.Invoke("ProcessFlexgiftCardReport", new object[] {
                        UserName,
                        Password,
                        Key,
                        CorporateID,
                        MerchantID,
                        TerminalID,
                        CardNumber,
                        FromDate,
                        ToDate,
                        RecordCount});
            return ((FlexgiftCardReportResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ProcessFlexgiftCardReportAsync(string UserName, string Password, string Key, string CorporateID, string MerchantID, string TerminalID, string CardNumber, System.DateTime FromDate, System.DateTime ToDate, int RecordCount) {
            this.ProcessFlexgiftCardReportAsync(UserName, Password, Key, CorporateID, MerchantID, TerminalID, CardNumber, FromDate, ToDate, RecordCount, null);
        }
        
        /// <remarks/>
        public void ProcessFlexgiftCardReportAsync(string UserName, string Password, string Key, string CorporateID, string MerchantID, string TerminalID, string CardNumber, System.DateTime FromDate, System.DateTime ToDate, int RecordCount, object userState) {
            if ((this.ProcessFlexgiftCardReportOperationCompleted == null)) {
                this.ProcessFlexgiftCardReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProcessFlexgiftCardReportOperationCompleted);
            }
            this.InvokeAsync("ProcessFlexgiftCardReport", new object[] {
                        UserName,
                        Password,
                        Key,
                        CorporateID,
                        MerchantID,
                        TerminalID,
                        CardNumber,
                        FromDate,
                        ToDate,
                        RecordCount}, this.ProcessFlexgiftCardReportOperationCompleted, userState);
        }
        
        private void OnProcessFlexgiftCardReportOperationCompleted(object arg) {
            if ((this.ProcessFlexgiftCardReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ProcessFlexgiftCardReportCompleted(this, new ProcessFlexgiftCardReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.flexgift.com/ProcessFlexgiftTransaction", RequestNamespace="https://www.flexgift.com/", ResponseNamespace="https://www.flexgift.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FlexgiftResponse ProcessFlexgiftTransaction(string UserName, string Password, string CorporateID, string MerchantID, string TerminalID, TransactionType TransType, string CardNumber, string ExpDate, string MagData, bool Swiped, decimal Amount, int Point, bool ProcessPoint, string EmpNumber, string InvNumber, string RefNumber, string ExtData, string Key) {
            object[] results = this.Invoke("ProcessFlexgiftTransaction", new object[] {
                        UserName,
                        Password,
                        CorporateID,
                        MerchantID,
                        TerminalID,
                        TransType,
                        CardNumber,
                        ExpDate,
                        MagData,
                        Swiped,
                        Amount,
                        Point,
                        ProcessPoint,
                        EmpNumber,
                        InvNumber,
                        RefNumber,
                        ExtData,
                        Key});
            return ((FlexgiftResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ProcessFlexgiftTransactionAsync(string UserName, string Password, string CorporateID, string MerchantID, string TerminalID, TransactionType TransType, string CardNumber, string ExpDate, string MagData, bool Swiped, decimal Amount, int Point, bool ProcessPoint, string EmpNumber, string InvNumber, string RefNumber, string ExtData, string Key) {
            this.ProcessFlexgiftTransactionAsync(UserName, Password, CorporateID, MerchantID, TerminalID, TransType, CardNumber, ExpDate, MagData, Swiped, Amount, Point, ProcessPoint, EmpNumber, InvNumber, RefNumber, ExtData, Key, null);
        }
        
        /// <remarks/>
        public void ProcessFlexgiftTransactionAsync(string UserName, string Password, string CorporateID, string MerchantID, string TerminalID, TransactionType TransType, string CardNumber, string ExpDate, string MagData, bool Swiped, decimal Amount, int Point, bool ProcessPoint, string EmpNumber, string InvNumber, string RefNumber, string ExtData, string Key, object userState) {
            if ((this.ProcessFlexgiftTransactionOperationCompleted == null)) {
                this.ProcessFlexgiftTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProcessFlexgiftTransactionOperationCompleted);
            }
            this.InvokeAsync("ProcessFlexgiftTransaction", new object[] {
                        UserName,
                        Password,
                        CorporateID,
                        MerchantID,
                        TerminalID,
                        TransType,
                        CardNumber,
                        ExpDate,
                        MagData,
                        Swiped,
                        Amount,
                        Point,
                        ProcessPoint,
                        EmpNumber,
                        InvNumber,
                        RefNumber,
                        ExtData,
                        Key}, this.ProcessFlexgiftTransactionOperationCompleted, userState);
        }
        
        private void OnProcessFlexgiftTransactionOperationCompleted(object arg) {
            if ((this.ProcessFlexgiftTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ProcessFlexgiftTransactionCompleted(this, new ProcessFlexgiftTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.flexgift.com/")]
    public class FlexgiftCardReportResponse {
        
        private int resultField;
        
        private ResponseCode respCodeField;
        
        private decimal amountBalanceField;
        
        private int pointBalanceField;
        
        private string cardNumberField;
        
        private bool activeField;
        
        private System.DateTime activatedDateField;
        
        private decimal activatedAmountField;
        
        private int activatedPointField;
        
        private FlexgiftCustomerTrans[] customerTransField;
        
        private string responseMessageField;
        
        /// <remarks/>
        public int Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public ResponseCode RespCode {
            get {
                return this.respCodeField;
            }
            set {
                this.respCodeField = value;
            }
        }
        
        /// <remarks/>
        public decimal AmountBalance {
            get {
                return this.amountBalanceField;
            }
            set {
                this.amountBalanceField = value;
            }
        }
        
        /// <remarks/>
        public int PointBalance {
            get {
                return this.pointBalanceField;
            }
            set {
                this.pointBalanceField = value;
            }
        }
        
        /// <remarks/>
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        /// <remarks/>
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ActivatedDate {
            get {
                return this.activatedDateField;
            }
            set {
                this.activatedDateField = value;
            }
        }
        
        /// <remarks/>
        public decimal ActivatedAmount {
            get {
                return this.activatedAmountField;
            }
            set {
                this.activatedAmountField = value;
            }
        }
        
        /// <remarks/>
        public int ActivatedPoint {
            get {
                return this.activatedPointField;
            }
            set {
                this.activatedPointField = value;
            }
        }
        
        /// <remarks/>
        public FlexgiftCustomerTrans[] CustomerTrans {
            get {
                return this.customerTransField;
            }
            set {
                this.customerTransField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.flexgift.com/")]
    public class FlexgiftCustomerTrans {
        
        private string customerLastNameField;
        
        private string customerFirstNameField;
        
        private string cardNumberField;
        
        private string corporateNumberField;
        
        private string branchNumberField;
        
        private string corporateNameField;
        
        private string branchNameField;
        
        private string terminalIDField;
        
        private decimal amountField;
        
        private int pointField;
        
        private TransactionType transactionTypeField;
        
        private string approveNoField;
        
        private string refNumberField;
        
        private string invNumberField;
        
        private string empIDField;
        
        private bool swipedField;
        
        private System.DateTime transDateField;
        
        private int customerTransIDField;
        
        /// <remarks/>
        public string CustomerLastName {
            get {
                return this.customerLastNameField;
            }
            set {
                this.customerLastNameField = value;
            }
        }
        
        /// <remarks/>
        public string CustomerFirstName {
            get {
                return this.customerFirstNameField;
            }
            set {
                this.customerFirstNameField = value;
            }
        }
        
        /// <remarks/>
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        /// <remarks/>
        public string CorporateNumber {
            get {
                return this.corporateNumberField;
            }
            set {
                this.corporateNumberField = value;
            }
        }
        
        /// <remarks/>
        public string BranchNumber {
            get {
                return this.branchNumberField;
            }
            set {
                this.branchNumberField = value;
            }
        }
        
        /// <remarks/>
        public string CorporateName {
            get {
                return this.corporateNameField;
            }
            set {
                this.corporateNameField = value;
            }
        }
        
        /// <remarks/>
        public string BranchName {
            get {
                return this.branchNameField;
            }
            set {
                this.branchNameField = value;
            }
        }
        
        /// <remarks/>
        public string TerminalID {
            get {
                return this.terminalIDField;
            }
            set {
                this.terminalIDField = value;
            }
        }
        
        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public int Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public TransactionType TransactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
            }
        }
        
        /// <remarks/>
        public string ApproveNo {
            get {
                return this.approveNoField;
            }
            set {
                this.approveNoField = value;
            }
        }
        
        /// <remarks/>
        public string RefNumber {
            get {
                return this.refNumberField;
            }
            set {
                this.refNumberField = value;
            }
        }
        
        /// <remarks/>
        public string InvNumber {
            get {
                return this.invNumberField;
            }
            set {
                this.invNumberField = value;
            }
        }
        
        /// <remarks/>
        public string EmpID {
            get {
                return this.empIDField;
            }
            set {
                this.empIDField = value;
            }
        }
        
        /// <remarks/>
        public bool Swiped {
            get {
                return this.swipedField;
            }
            set {
                this.swipedField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TransDate {
            get {
                return this.transDateField;
            }
            set {
                this.transDateField = value;
            }
        }
        
        /// <remarks/>
        public int CustomerTransID {
            get {
                return this.customerTransIDField;
            }
            set {
                this.customerTransIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void ProcessFlexgiftCardReportCompletedEventHandler(object sender, ProcessFlexgiftCardReportCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.flexgift.com/")]
    public class FlexgiftResponse {
        
        private int resultField;
        
        private string approveNumberField;
        
        private string refNumField;
        
        private decimal amountBalanceField;
        
        private int pointBalanceField;
        
        private int pointChangedField;
        
        private string extDataField;
        
        private ResponseCode respCodeField;
        
        private string responseMessageField;
        
        private string messageField;
        
        /// <remarks/>
        public int Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string ApproveNumber {
            get {
                return this.approveNumberField;
            }
            set {
                this.approveNumberField = value;
            }
        }
        
        /// <remarks/>
        public string RefNum {
            get {
                return this.refNumField;
            }
            set {
                this.refNumField = value;
            }
        }
        
        /// <remarks/>
        public decimal AmountBalance {
            get {
                return this.amountBalanceField;
            }
            set {
                this.amountBalanceField = value;
            }
        }
        
        /// <remarks/>
        public int PointBalance {
            get {
                return this.pointBalanceField;
            }
            set {
                this.pointBalanceField = value;
            }
        }
        
        /// <remarks/>
        public int PointChanged {
            get {
                return this.pointChangedField;
            }
            set {
                this.pointChangedField = value;
            }
        }
        
        /// <remarks/>
        public string ExtData {
            get {
                return this.extDataField;
            }
            set {
                this.extDataField = value;
            }
        }
        
        /// <remarks/>
        public ResponseCode RespCode {
            get {
                return this.respCodeField;
            }
            set {
                this.respCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProcessFlexgiftCardReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ProcessFlexgiftCardReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public FlexgiftCardReportResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FlexgiftCardReportResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void ProcessFlexgiftTransactionCompletedEventHandler(object sender, ProcessFlexgiftTransactionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProcessFlexgiftTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ProcessFlexgiftTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public FlexgiftResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FlexgiftResponse)(this.results[0]));
            }
        }
    }
}
