namespace PrinoLix.us.worldpay.trans {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TransactionServiceSoapBinding", Namespace="https://trans.worldpay.us/Web/services/TransactionService")]
    public class TransactionSOAPBindingImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback processCCSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCAuthOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCPostOperationCompleted;
        
        private System.Threading.SendOrPostCallback processACHSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processACHVerificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processACHCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCProfileAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCKProfileAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback processProfileRetrieveOperationCompleted;
        
        private System.Threading.SendOrPostCallback processProfileDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback processProfileSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processProfileUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback processProfileCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processExtACHVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processExtACHCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processExtACHSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processExtACHConsumerDisbursementOperationCompleted;
        
        private System.Threading.SendOrPostCallback processTransRetrieveOperationCompleted;
        
        private System.Threading.SendOrPostCallback processRecurRetrieveOperationCompleted;
        
        private System.Threading.SendOrPostCallback processC21ICLSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processC21ICLVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processC21ICLCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCAuthenticationOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCSalesOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCAuthsOperationCompleted;
        
        private System.Threading.SendOrPostCallback processCCCreditsOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitSalesOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitReturnsOperationCompleted;
        
        private System.Threading.SendOrPostCallback processC21SaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processC21VoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processC21CreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitAuthOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitPostOperationCompleted;
        
        private System.Threading.SendOrPostCallback processVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitPinlessOperationCompleted;
        
        private System.Threading.SendOrPostCallback processAccountLookupOperationCompleted;
        
        private System.Threading.SendOrPostCallback processAuthReverseOperationCompleted;
        
        private System.Threading.SendOrPostCallback processIncrementalAuthOperationCompleted;
        
        private System.Threading.SendOrPostCallback processExtACHProfileAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback processDebitPinlessCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback processSVSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processSVAddValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback processSVIssueOperationCompleted;
        
        private System.Threading.SendOrPostCallback processSVDeactivateOperationCompleted;
        
        private System.Threading.SendOrPostCallback processSVBalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback processSVRefundOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTBalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTCashBenefitBalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTCashBenefitReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTCashBenefitWithdrawalOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTCashBenefitSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTFoodStampVoucherSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTFoodStampReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTFoodStampSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTFoodStampBalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback processEBTVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback processRecurAddOperationCompleted;
        
        private System.Threading.SendOrPostCallback processRecurUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback processRecurCancelOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public TransactionSOAPBindingImplService() {
            this.Url = global::PrinoLix.Properties.Settings.Default.RenraVelCard_us_worldpay_trans_TransactionSOAPBindingImplService;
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
        
        public event processCCSaleCompletedEventHandler processCCSaleCompleted;
        
        public event processCCAuthCompletedEventHandler processCCAuthCompleted;
        
        public event processCCVoidCompletedEventHandler processCCVoidCompleted;
        
        public event processCCPostCompletedEventHandler processCCPostCompleted;
        
        public event processACHSaleCompletedEventHandler processACHSaleCompleted;
        
        public event processACHVerificationCompletedEventHandler processACHVerificationCompleted;
        
        public event processCCCreditCompletedEventHandler processCCCreditCompleted;
        
        public event processACHCreditCompletedEventHandler processACHCreditCompleted;
        
        public event processCreditCompletedEventHandler processCreditCompleted;
        
        public event processDebitSaleCompletedEventHandler processDebitSaleCompleted;
        
        public event processDebitReturnCompletedEventHandler processDebitReturnCompleted;
        
        public event processCCProfileAddCompletedEventHandler processCCProfileAddCompleted;
        
        public event processCKProfileAddCompletedEventHandler processCKProfileAddCompleted;
        
        public event processProfileRetrieveCompletedEventHandler processProfileRetrieveCompleted;
        
        public event processProfileDeleteCompletedEventHandler processProfileDeleteCompleted;
        
        public event processProfileSaleCompletedEventHandler processProfileSaleCompleted;
        
        public event processProfileUpdateCompletedEventHandler processProfileUpdateCompleted;
        
        public event processProfileCreditCompletedEventHandler processProfileCreditCompleted;
        
        public event processExtACHVoidCompletedEventHandler processExtACHVoidCompleted;
        
        public event processExtACHCreditCompletedEventHandler processExtACHCreditCompleted;
        
        public event processExtACHSaleCompletedEventHandler processExtACHSaleCompleted;
        
        public event processExtACHConsumerDisbursementCompletedEventHandler processExtACHConsumerDisbursementCompleted;
        
        public event processTransRetrieveCompletedEventHandler processTransRetrieveCompleted;
        
        public event processRecurRetrieveCompletedEventHandler processRecurRetrieveCompleted;
        
        public event processC21ICLSaleCompletedEventHandler processC21ICLSaleCompleted;
        
        public event processC21ICLVoidCompletedEventHandler processC21ICLVoidCompleted;
        
        public event processC21ICLCreditCompletedEventHandler processC21ICLCreditCompleted;
        
        public event processCCAuthenticationCompletedEventHandler processCCAuthenticationCompleted;
        
        public event processCCSalesCompletedEventHandler processCCSalesCompleted;
        
        public event processCCAuthsCompletedEventHandler processCCAuthsCompleted;
        
        public event processCCCreditsCompletedEventHandler processCCCreditsCompleted;
        
        public event processDebitSalesCompletedEventHandler processDebitSalesCompleted;
        
        public event processDebitReturnsCompletedEventHandler processDebitReturnsCompleted;
        
        public event processC21SaleCompletedEventHandler processC21SaleCompleted;
        
        public event processC21VoidCompletedEventHandler processC21VoidCompleted;
        
        public event processC21CreditCompletedEventHandler processC21CreditCompleted;
        
        public event processDebitAuthCompletedEventHandler processDebitAuthCompleted;
        
        public event processDebitVoidCompletedEventHandler processDebitVoidCompleted;
        
        public event processDebitPostCompletedEventHandler processDebitPostCompleted;
        
        public event processVoidCompletedEventHandler processVoidCompleted;
        
        public event processDebitPinlessCompletedEventHandler processDebitPinlessCompleted;
        
        public event processAccountLookupCompletedEventHandler processAccountLookupCompleted;
        
        public event processAuthReverseCompletedEventHandler processAuthReverseCompleted;
        
        public event processIncrementalAuthCompletedEventHandler processIncrementalAuthCompleted;
        
        public event processExtACHProfileAddCompletedEventHandler processExtACHProfileAddCompleted;
        
        public event processDebitPinlessCreditCompletedEventHandler processDebitPinlessCreditCompleted;
        
        public event processSVSaleCompletedEventHandler processSVSaleCompleted;
        
        public event processSVAddValueCompletedEventHandler processSVAddValueCompleted;
        
        public event processSVIssueCompletedEventHandler processSVIssueCompleted;
        
        public event processSVDeactivateCompletedEventHandler processSVDeactivateCompleted;
        
        public event processSVBalanceInquiryCompletedEventHandler processSVBalanceInquiryCompleted;
        
        public event processSVRefundCompletedEventHandler processSVRefundCompleted;
        
        public event processEBTBalanceInquiryCompletedEventHandler processEBTBalanceInquiryCompleted;
        
        public event processEBTCashBenefitBalanceInquiryCompletedEventHandler processEBTCashBenefitBalanceInquiryCompleted;
        
        public event processEBTCashBenefitReturnCompletedEventHandler processEBTCashBenefitReturnCompleted;
        
        public event processEBTCashBenefitWithdrawalCompletedEventHandler processEBTCashBenefitWithdrawalCompleted;
        
        public event processEBTCashBenefitSaleCompletedEventHandler processEBTCashBenefitSaleCompleted;
        
        public event processEBTFoodStampVoucherSaleCompletedEventHandler processEBTFoodStampVoucherSaleCompleted;
        
        public event processEBTFoodStampReturnCompletedEventHandler processEBTFoodStampReturnCompleted;
        
        public event processEBTFoodStampSaleCompletedEventHandler processEBTFoodStampSaleCompleted;
        
        public event processEBTFoodStampBalanceInquiryCompletedEventHandler processEBTFoodStampBalanceInquiryCompleted;
        
        public event processEBTVoidCompletedEventHandler processEBTVoidCompleted;
        
        public event processRecurAddCompletedEventHandler processRecurAddCompleted;
        
        public event processRecurUpdateCompletedEventHandler processRecurUpdateCompleted;
        
        public event processRecurCancelCompletedEventHandler processRecurCancelCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCSaleReturn")]
        public ProcessResult processCCSale(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCSale", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCCSaleAsync(CreditCardInfo ccinfo) {
            this.processCCSaleAsync(ccinfo, null);
        }
        
        public void processCCSaleAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCSaleOperationCompleted == null)) {
                this.processCCSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCSaleOperationCompleted);
            }
            this.InvokeAsync("processCCSale", new object[] {
                        ccinfo}, this.processCCSaleOperationCompleted, userState);
        }
        
        private void OnprocessCCSaleOperationCompleted(object arg) {
            if ((this.processCCSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCSaleCompleted(this, new processCCSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCAuthReturn")]
        public ProcessResult processCCAuth(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCAuth", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCCAuthAsync(CreditCardInfo ccinfo) {
            this.processCCAuthAsync(ccinfo, null);
        }
        
        public void processCCAuthAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCAuthOperationCompleted == null)) {
                this.processCCAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCAuthOperationCompleted);
            }
            this.InvokeAsync("processCCAuth", new object[] {
                        ccinfo}, this.processCCAuthOperationCompleted, userState);
        }
        
        private void OnprocessCCAuthOperationCompleted(object arg) {
            if ((this.processCCAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCAuthCompleted(this, new processCCAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCVoidReturn")]
        public ProcessResult processCCVoid(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processCCVoid", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCCVoidAsync(VoidCreditPost miscprocess) {
            this.processCCVoidAsync(miscprocess, null);
        }
        
        public void processCCVoidAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processCCVoidOperationCompleted == null)) {
                this.processCCVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCVoidOperationCompleted);
            }
            this.InvokeAsync("processCCVoid", new object[] {
                        miscprocess}, this.processCCVoidOperationCompleted, userState);
        }
        
        private void OnprocessCCVoidOperationCompleted(object arg) {
            if ((this.processCCVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCVoidCompleted(this, new processCCVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCPostReturn")]
        public ProcessResult processCCPost(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processCCPost", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCCPostAsync(VoidCreditPost miscprocess) {
            this.processCCPostAsync(miscprocess, null);
        }
        
        public void processCCPostAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processCCPostOperationCompleted == null)) {
                this.processCCPostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCPostOperationCompleted);
            }
            this.InvokeAsync("processCCPost", new object[] {
                        miscprocess}, this.processCCPostOperationCompleted, userState);
        }
        
        private void OnprocessCCPostOperationCompleted(object arg) {
            if ((this.processCCPostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCPostCompleted(this, new processCCPostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processACHSaleReturn")]
        public ProcessResult processACHSale(ACHInfo ckinfo) {
            object[] results = this.Invoke("processACHSale", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processACHSaleAsync(ACHInfo ckinfo) {
            this.processACHSaleAsync(ckinfo, null);
        }
        
        public void processACHSaleAsync(ACHInfo ckinfo, object userState) {
            if ((this.processACHSaleOperationCompleted == null)) {
                this.processACHSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessACHSaleOperationCompleted);
            }
            this.InvokeAsync("processACHSale", new object[] {
                        ckinfo}, this.processACHSaleOperationCompleted, userState);
        }
        
        private void OnprocessACHSaleOperationCompleted(object arg) {
            if ((this.processACHSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processACHSaleCompleted(this, new processACHSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processACHVerificationReturn")]
        public ProcessResult processACHVerification(ACHInfo ckinfo) {
            object[] results = this.Invoke("processACHVerification", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processACHVerificationAsync(ACHInfo ckinfo) {
            this.processACHVerificationAsync(ckinfo, null);
        }
        
        public void processACHVerificationAsync(ACHInfo ckinfo, object userState) {
            if ((this.processACHVerificationOperationCompleted == null)) {
                this.processACHVerificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessACHVerificationOperationCompleted);
            }
            this.InvokeAsync("processACHVerification", new object[] {
                        ckinfo}, this.processACHVerificationOperationCompleted, userState);
        }
        
        private void OnprocessACHVerificationOperationCompleted(object arg) {
            if ((this.processACHVerificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processACHVerificationCompleted(this, new processACHVerificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCCreditReturn")]
        public ProcessResult processCCCredit(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCCredit", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCCCreditAsync(CreditCardInfo ccinfo) {
            this.processCCCreditAsync(ccinfo, null);
        }
        
        public void processCCCreditAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCCreditOperationCompleted == null)) {
                this.processCCCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCCreditOperationCompleted);
            }
            this.InvokeAsync("processCCCredit", new object[] {
                        ccinfo}, this.processCCCreditOperationCompleted, userState);
        }
        
        private void OnprocessCCCreditOperationCompleted(object arg) {
            if ((this.processCCCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCCreditCompleted(this, new processCCCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processACHCreditReturn")]
        public ProcessResult processACHCredit(ACHInfo ckinfo) {
            object[] results = this.Invoke("processACHCredit", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processACHCreditAsync(ACHInfo ckinfo) {
            this.processACHCreditAsync(ckinfo, null);
        }
        
        public void processACHCreditAsync(ACHInfo ckinfo, object userState) {
            if ((this.processACHCreditOperationCompleted == null)) {
                this.processACHCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessACHCreditOperationCompleted);
            }
            this.InvokeAsync("processACHCredit", new object[] {
                        ckinfo}, this.processACHCreditOperationCompleted, userState);
        }
        
        private void OnprocessACHCreditOperationCompleted(object arg) {
            if ((this.processACHCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processACHCreditCompleted(this, new processACHCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCreditReturn")]
        public ProcessResult processCredit(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processCredit", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCreditAsync(VoidCreditPost miscprocess) {
            this.processCreditAsync(miscprocess, null);
        }
        
        public void processCreditAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processCreditOperationCompleted == null)) {
                this.processCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCreditOperationCompleted);
            }
            this.InvokeAsync("processCredit", new object[] {
                        miscprocess}, this.processCreditOperationCompleted, userState);
        }
        
        private void OnprocessCreditOperationCompleted(object arg) {
            if ((this.processCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCreditCompleted(this, new processCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitSaleReturn")]
        public ProcessResult processDebitSale(DebitInfo debitinfo) {
            object[] results = this.Invoke("processDebitSale", new object[] {
                        debitinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitSaleAsync(DebitInfo debitinfo) {
            this.processDebitSaleAsync(debitinfo, null);
        }
        
        public void processDebitSaleAsync(DebitInfo debitinfo, object userState) {
            if ((this.processDebitSaleOperationCompleted == null)) {
                this.processDebitSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitSaleOperationCompleted);
            }
            this.InvokeAsync("processDebitSale", new object[] {
                        debitinfo}, this.processDebitSaleOperationCompleted, userState);
        }
        
        private void OnprocessDebitSaleOperationCompleted(object arg) {
            if ((this.processDebitSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitSaleCompleted(this, new processDebitSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitReturnReturn")]
        public ProcessResult processDebitReturn(DebitReturn debitreturn) {
            object[] results = this.Invoke("processDebitReturn", new object[] {
                        debitreturn});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitReturnAsync(DebitReturn debitreturn) {
            this.processDebitReturnAsync(debitreturn, null);
        }
        
        public void processDebitReturnAsync(DebitReturn debitreturn, object userState) {
            if ((this.processDebitReturnOperationCompleted == null)) {
                this.processDebitReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitReturnOperationCompleted);
            }
            this.InvokeAsync("processDebitReturn", new object[] {
                        debitreturn}, this.processDebitReturnOperationCompleted, userState);
        }
        
        private void OnprocessDebitReturnOperationCompleted(object arg) {
            if ((this.processDebitReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitReturnCompleted(this, new processDebitReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCProfileAddReturn")]
        public ProcessProfileResult processCCProfileAdd(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCProfileAdd", new object[] {
                        ccinfo});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processCCProfileAddAsync(CreditCardInfo ccinfo) {
            this.processCCProfileAddAsync(ccinfo, null);
        }
        
        public void processCCProfileAddAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCProfileAddOperationCompleted == null)) {
                this.processCCProfileAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCProfileAddOperationCompleted);
            }
            this.InvokeAsync("processCCProfileAdd", new object[] {
                        ccinfo}, this.processCCProfileAddOperationCompleted, userState);
        }
        
        private void OnprocessCCProfileAddOperationCompleted(object arg) {
            if ((this.processCCProfileAddCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCProfileAddCompleted(this, new processCCProfileAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCKProfileAddReturn")]
        public ProcessProfileResult processCKProfileAdd(ACHInfo achinfo) {
            object[] results = this.Invoke("processCKProfileAdd", new object[] {
                        achinfo});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processCKProfileAddAsync(ACHInfo achinfo) {
            this.processCKProfileAddAsync(achinfo, null);
        }
        
        public void processCKProfileAddAsync(ACHInfo achinfo, object userState) {
            if ((this.processCKProfileAddOperationCompleted == null)) {
                this.processCKProfileAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCKProfileAddOperationCompleted);
            }
            this.InvokeAsync("processCKProfileAdd", new object[] {
                        achinfo}, this.processCKProfileAddOperationCompleted, userState);
        }
        
        private void OnprocessCKProfileAddOperationCompleted(object arg) {
            if ((this.processCKProfileAddCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCKProfileAddCompleted(this, new processCKProfileAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processProfileRetrieveReturn")]
        public ProcessProfileResult processProfileRetrieve(ProfileRetrieve miscprocess) {
            object[] results = this.Invoke("processProfileRetrieve", new object[] {
                        miscprocess});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processProfileRetrieveAsync(ProfileRetrieve miscprocess) {
            this.processProfileRetrieveAsync(miscprocess, null);
        }
        
        public void processProfileRetrieveAsync(ProfileRetrieve miscprocess, object userState) {
            if ((this.processProfileRetrieveOperationCompleted == null)) {
                this.processProfileRetrieveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessProfileRetrieveOperationCompleted);
            }
            this.InvokeAsync("processProfileRetrieve", new object[] {
                        miscprocess}, this.processProfileRetrieveOperationCompleted, userState);
        }
        
        private void OnprocessProfileRetrieveOperationCompleted(object arg) {
            if ((this.processProfileRetrieveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processProfileRetrieveCompleted(this, new processProfileRetrieveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processProfileDeleteReturn")]
        public ProcessProfileResult processProfileDelete(ProfileDelete miscprocess) {
            object[] results = this.Invoke("processProfileDelete", new object[] {
                        miscprocess});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processProfileDeleteAsync(ProfileDelete miscprocess) {
            this.processProfileDeleteAsync(miscprocess, null);
        }
        
        public void processProfileDeleteAsync(ProfileDelete miscprocess, object userState) {
            if ((this.processProfileDeleteOperationCompleted == null)) {
                this.processProfileDeleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessProfileDeleteOperationCompleted);
            }
            this.InvokeAsync("processProfileDelete", new object[] {
                        miscprocess}, this.processProfileDeleteOperationCompleted, userState);
        }
        
        private void OnprocessProfileDeleteOperationCompleted(object arg) {
            if ((this.processProfileDeleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processProfileDeleteCompleted(this, new processProfileDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processProfileSaleReturn")]
        public ProcessProfileResult processProfileSale(ProfileSale miscprocess) {
            object[] results = this.Invoke("processProfileSale", new object[] {
                        miscprocess});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processProfileSaleAsync(ProfileSale miscprocess) {
            this.processProfileSaleAsync(miscprocess, null);
        }
        
        public void processProfileSaleAsync(ProfileSale miscprocess, object userState) {
            if ((this.processProfileSaleOperationCompleted == null)) {
                this.processProfileSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessProfileSaleOperationCompleted);
            }
            this.InvokeAsync("processProfileSale", new object[] {
                        miscprocess}, this.processProfileSaleOperationCompleted, userState);
        }
        
        private void OnprocessProfileSaleOperationCompleted(object arg) {
            if ((this.processProfileSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processProfileSaleCompleted(this, new processProfileSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processProfileUpdateReturn")]
        public ProcessProfileResult processProfileUpdate(ProfileUpdate miscprocess) {
            object[] results = this.Invoke("processProfileUpdate", new object[] {
                        miscprocess});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processProfileUpdateAsync(ProfileUpdate miscprocess) {
            this.processProfileUpdateAsync(miscprocess, null);
        }
        
        public void processProfileUpdateAsync(ProfileUpdate miscprocess, object userState) {
            if ((this.processProfileUpdateOperationCompleted == null)) {
                this.processProfileUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessProfileUpdateOperationCompleted);
            }
            this.InvokeAsync("processProfileUpdate", new object[] {
                        miscprocess}, this.processProfileUpdateOperationCompleted, userState);
        }
        
        private void OnprocessProfileUpdateOperationCompleted(object arg) {
            if ((this.processProfileUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processProfileUpdateCompleted(this, new processProfileUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processProfileCreditReturn")]
        public ProcessProfileResult processProfileCredit(ProfileCredit miscprocess) {
            object[] results = this.Invoke("processProfileCredit", new object[] {
                        miscprocess});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processProfileCreditAsync(ProfileCredit miscprocess) {
            this.processProfileCreditAsync(miscprocess, null);
        }
        
        public void processProfileCreditAsync(ProfileCredit miscprocess, object userState) {
            if ((this.processProfileCreditOperationCompleted == null)) {
                this.processProfileCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessProfileCreditOperationCompleted);
            }
            this.InvokeAsync("processProfileCredit", new object[] {
                        miscprocess}, this.processProfileCreditOperationCompleted, userState);
        }
        
        private void OnprocessProfileCreditOperationCompleted(object arg) {
            if ((this.processProfileCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processProfileCreditCompleted(this, new processProfileCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processExtACHVoidReturn")]
        public ProcessResult processExtACHVoid(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processExtACHVoid", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processExtACHVoidAsync(VoidCreditPost miscprocess) {
            this.processExtACHVoidAsync(miscprocess, null);
        }
        
        public void processExtACHVoidAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processExtACHVoidOperationCompleted == null)) {
                this.processExtACHVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessExtACHVoidOperationCompleted);
            }
            this.InvokeAsync("processExtACHVoid", new object[] {
                        miscprocess}, this.processExtACHVoidOperationCompleted, userState);
        }
        
        private void OnprocessExtACHVoidOperationCompleted(object arg) {
            if ((this.processExtACHVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processExtACHVoidCompleted(this, new processExtACHVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processExtACHCreditReturn")]
        public ProcessResult processExtACHCredit(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processExtACHCredit", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processExtACHCreditAsync(VoidCreditPost miscprocess) {
            this.processExtACHCreditAsync(miscprocess, null);
        }
        
        public void processExtACHCreditAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processExtACHCreditOperationCompleted == null)) {
                this.processExtACHCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessExtACHCreditOperationCompleted);
            }
            this.InvokeAsync("processExtACHCredit", new object[] {
                        miscprocess}, this.processExtACHCreditOperationCompleted, userState);
        }
        
        private void OnprocessExtACHCreditOperationCompleted(object arg) {
            if ((this.processExtACHCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processExtACHCreditCompleted(this, new processExtACHCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processExtACHSaleReturn")]
        public ProcessResult processExtACHSale(ACHInfo ckinfo) {
            object[] results = this.Invoke("processExtACHSale", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processExtACHSaleAsync(ACHInfo ckinfo) {
            this.processExtACHSaleAsync(ckinfo, null);
        }
        
        public void processExtACHSaleAsync(ACHInfo ckinfo, object userState) {
            if ((this.processExtACHSaleOperationCompleted == null)) {
                this.processExtACHSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessExtACHSaleOperationCompleted);
            }
            this.InvokeAsync("processExtACHSale", new object[] {
                        ckinfo}, this.processExtACHSaleOperationCompleted, userState);
        }
        
        private void OnprocessExtACHSaleOperationCompleted(object arg) {
            if ((this.processExtACHSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processExtACHSaleCompleted(this, new processExtACHSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processExtACHConsumerDisbursementReturn")]
        public ProcessResult processExtACHConsumerDisbursement(ACHInfo ckinfo) {
            object[] results = this.Invoke("processExtACHConsumerDisbursement", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processExtACHConsumerDisbursementAsync(ACHInfo ckinfo) {
            this.processExtACHConsumerDisbursementAsync(ckinfo, null);
        }
        
        public void processExtACHConsumerDisbursementAsync(ACHInfo ckinfo, object userState) {
            if ((this.processExtACHConsumerDisbursementOperationCompleted == null)) {
                this.processExtACHConsumerDisbursementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessExtACHConsumerDisbursementOperationCompleted);
            }
            this.InvokeAsync("processExtACHConsumerDisbursement", new object[] {
                        ckinfo}, this.processExtACHConsumerDisbursementOperationCompleted, userState);
        }
        
        private void OnprocessExtACHConsumerDisbursementOperationCompleted(object arg) {
            if ((this.processExtACHConsumerDisbursementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processExtACHConsumerDisbursementCompleted(this, new processExtACHConsumerDisbursementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processTransRetrieveReturn")]
        public ProcessResult processTransRetrieve(TransRetrieve miscprocess) {
            object[] results = this.Invoke("processTransRetrieve", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processTransRetrieveAsync(TransRetrieve miscprocess) {
            this.processTransRetrieveAsync(miscprocess, null);
        }
        
        public void processTransRetrieveAsync(TransRetrieve miscprocess, object userState) {
            if ((this.processTransRetrieveOperationCompleted == null)) {
                this.processTransRetrieveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessTransRetrieveOperationCompleted);
            }
            this.InvokeAsync("processTransRetrieve", new object[] {
                        miscprocess}, this.processTransRetrieveOperationCompleted, userState);
        }
        
        private void OnprocessTransRetrieveOperationCompleted(object arg) {
            if ((this.processTransRetrieveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processTransRetrieveCompleted(this, new processTransRetrieveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processRecurRetrieveReturn")]
        public ProcessRecurRetrieveResult processRecurRetrieve(RecurRetrieve miscprocess) {
            object[] results = this.Invoke("processRecurRetrieve", new object[] {
                        miscprocess});
            return ((ProcessRecurRetrieveResult)(results[0]));
        }
        
        public void processRecurRetrieveAsync(RecurRetrieve miscprocess) {
            this.processRecurRetrieveAsync(miscprocess, null);
        }
        
        public void processRecurRetrieveAsync(RecurRetrieve miscprocess, object userState) {
            if ((this.processRecurRetrieveOperationCompleted == null)) {
                this.processRecurRetrieveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessRecurRetrieveOperationCompleted);
            }
            this.InvokeAsync("processRecurRetrieve", new object[] {
                        miscprocess}, this.processRecurRetrieveOperationCompleted, userState);
        }
        
        private void OnprocessRecurRetrieveOperationCompleted(object arg) {
            if ((this.processRecurRetrieveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processRecurRetrieveCompleted(this, new processRecurRetrieveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processC21ICLSaleReturn")]
        public ProcessResult processC21ICLSale(C21Info ckinfo) {
            object[] results = this.Invoke("processC21ICLSale", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processC21ICLSaleAsync(C21Info ckinfo) {
            this.processC21ICLSaleAsync(ckinfo, null);
        }
        
        public void processC21ICLSaleAsync(C21Info ckinfo, object userState) {
            if ((this.processC21ICLSaleOperationCompleted == null)) {
                this.processC21ICLSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessC21ICLSaleOperationCompleted);
            }
            this.InvokeAsync("processC21ICLSale", new object[] {
                        ckinfo}, this.processC21ICLSaleOperationCompleted, userState);
        }
        
        private void OnprocessC21ICLSaleOperationCompleted(object arg) {
            if ((this.processC21ICLSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processC21ICLSaleCompleted(this, new processC21ICLSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processC21ICLVoidReturn")]
        public ProcessResult processC21ICLVoid(VoidCreditC21 miscprocess) {
            object[] results = this.Invoke("processC21ICLVoid", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processC21ICLVoidAsync(VoidCreditC21 miscprocess) {
            this.processC21ICLVoidAsync(miscprocess, null);
        }
        
        public void processC21ICLVoidAsync(VoidCreditC21 miscprocess, object userState) {
            if ((this.processC21ICLVoidOperationCompleted == null)) {
                this.processC21ICLVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessC21ICLVoidOperationCompleted);
            }
            this.InvokeAsync("processC21ICLVoid", new object[] {
                        miscprocess}, this.processC21ICLVoidOperationCompleted, userState);
        }
        
        private void OnprocessC21ICLVoidOperationCompleted(object arg) {
            if ((this.processC21ICLVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processC21ICLVoidCompleted(this, new processC21ICLVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processC21ICLCreditReturn")]
        public ProcessResult processC21ICLCredit(VoidCreditC21 miscprocess) {
            object[] results = this.Invoke("processC21ICLCredit", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processC21ICLCreditAsync(VoidCreditC21 miscprocess) {
            this.processC21ICLCreditAsync(miscprocess, null);
        }
        
        public void processC21ICLCreditAsync(VoidCreditC21 miscprocess, object userState) {
            if ((this.processC21ICLCreditOperationCompleted == null)) {
                this.processC21ICLCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessC21ICLCreditOperationCompleted);
            }
            this.InvokeAsync("processC21ICLCredit", new object[] {
                        miscprocess}, this.processC21ICLCreditOperationCompleted, userState);
        }
        
        private void OnprocessC21ICLCreditOperationCompleted(object arg) {
            if ((this.processC21ICLCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processC21ICLCreditCompleted(this, new processC21ICLCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCAuthenticationReturn")]
        public ProcessResult processCCAuthentication(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCAuthentication", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processCCAuthenticationAsync(CreditCardInfo ccinfo) {
            this.processCCAuthenticationAsync(ccinfo, null);
        }
        
        public void processCCAuthenticationAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCAuthenticationOperationCompleted == null)) {
                this.processCCAuthenticationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCAuthenticationOperationCompleted);
            }
            this.InvokeAsync("processCCAuthentication", new object[] {
                        ccinfo}, this.processCCAuthenticationOperationCompleted, userState);
        }
        
        private void OnprocessCCAuthenticationOperationCompleted(object arg) {
            if ((this.processCCAuthenticationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCAuthenticationCompleted(this, new processCCAuthenticationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCSalesReturn")]
        public ProcessResults processCCSales(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCSales", new object[] {
                        ccinfo});
            return ((ProcessResults)(results[0]));
        }
        
        public void processCCSalesAsync(CreditCardInfo ccinfo) {
            this.processCCSalesAsync(ccinfo, null);
        }
        
        public void processCCSalesAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCSalesOperationCompleted == null)) {
                this.processCCSalesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCSalesOperationCompleted);
            }
            this.InvokeAsync("processCCSales", new object[] {
                        ccinfo}, this.processCCSalesOperationCompleted, userState);
        }
        
        private void OnprocessCCSalesOperationCompleted(object arg) {
            if ((this.processCCSalesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCSalesCompleted(this, new processCCSalesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCAuthsReturn")]
        public ProcessResults processCCAuths(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCAuths", new object[] {
                        ccinfo});
            return ((ProcessResults)(results[0]));
        }
        
        public void processCCAuthsAsync(CreditCardInfo ccinfo) {
            this.processCCAuthsAsync(ccinfo, null);
        }
        
        public void processCCAuthsAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCAuthsOperationCompleted == null)) {
                this.processCCAuthsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCAuthsOperationCompleted);
            }
            this.InvokeAsync("processCCAuths", new object[] {
                        ccinfo}, this.processCCAuthsOperationCompleted, userState);
        }
        
        private void OnprocessCCAuthsOperationCompleted(object arg) {
            if ((this.processCCAuthsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCAuthsCompleted(this, new processCCAuthsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processCCCreditsReturn")]
        public ProcessResults processCCCredits(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processCCCredits", new object[] {
                        ccinfo});
            return ((ProcessResults)(results[0]));
        }
        
        public void processCCCreditsAsync(CreditCardInfo ccinfo) {
            this.processCCCreditsAsync(ccinfo, null);
        }
        
        public void processCCCreditsAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processCCCreditsOperationCompleted == null)) {
                this.processCCCreditsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessCCCreditsOperationCompleted);
            }
            this.InvokeAsync("processCCCredits", new object[] {
                        ccinfo}, this.processCCCreditsOperationCompleted, userState);
        }
        
        private void OnprocessCCCreditsOperationCompleted(object arg) {
            if ((this.processCCCreditsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processCCCreditsCompleted(this, new processCCCreditsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitSalesReturn")]
        public ProcessResults processDebitSales(DebitInfo debitinfo) {
            object[] results = this.Invoke("processDebitSales", new object[] {
                        debitinfo});
            return ((ProcessResults)(results[0]));
        }
        
        public void processDebitSalesAsync(DebitInfo debitinfo) {
            this.processDebitSalesAsync(debitinfo, null);
        }
        
        public void processDebitSalesAsync(DebitInfo debitinfo, object userState) {
            if ((this.processDebitSalesOperationCompleted == null)) {
                this.processDebitSalesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitSalesOperationCompleted);
            }
            this.InvokeAsync("processDebitSales", new object[] {
                        debitinfo}, this.processDebitSalesOperationCompleted, userState);
        }
        
        private void OnprocessDebitSalesOperationCompleted(object arg) {
            if ((this.processDebitSalesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitSalesCompleted(this, new processDebitSalesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitReturnsReturn")]
        public ProcessResults processDebitReturns(DebitReturn debitreturn) {
            object[] results = this.Invoke("processDebitReturns", new object[] {
                        debitreturn});
            return ((ProcessResults)(results[0]));
        }
        
        public void processDebitReturnsAsync(DebitReturn debitreturn) {
            this.processDebitReturnsAsync(debitreturn, null);
        }
        
        public void processDebitReturnsAsync(DebitReturn debitreturn, object userState) {
            if ((this.processDebitReturnsOperationCompleted == null)) {
                this.processDebitReturnsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitReturnsOperationCompleted);
            }
            this.InvokeAsync("processDebitReturns", new object[] {
                        debitreturn}, this.processDebitReturnsOperationCompleted, userState);
        }
        
        private void OnprocessDebitReturnsOperationCompleted(object arg) {
            if ((this.processDebitReturnsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitReturnsCompleted(this, new processDebitReturnsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processC21SaleReturn")]
        public ProcessResult processC21Sale(C21Info ckinfo) {
            object[] results = this.Invoke("processC21Sale", new object[] {
                        ckinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processC21SaleAsync(C21Info ckinfo) {
            this.processC21SaleAsync(ckinfo, null);
        }
        
        public void processC21SaleAsync(C21Info ckinfo, object userState) {
            if ((this.processC21SaleOperationCompleted == null)) {
                this.processC21SaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessC21SaleOperationCompleted);
            }
            this.InvokeAsync("processC21Sale", new object[] {
                        ckinfo}, this.processC21SaleOperationCompleted, userState);
        }
        
        private void OnprocessC21SaleOperationCompleted(object arg) {
            if ((this.processC21SaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processC21SaleCompleted(this, new processC21SaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processC21VoidReturn")]
        public ProcessResult processC21Void(VoidCreditC21 miscprocess) {
            object[] results = this.Invoke("processC21Void", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processC21VoidAsync(VoidCreditC21 miscprocess) {
            this.processC21VoidAsync(miscprocess, null);
        }
        
        public void processC21VoidAsync(VoidCreditC21 miscprocess, object userState) {
            if ((this.processC21VoidOperationCompleted == null)) {
                this.processC21VoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessC21VoidOperationCompleted);
            }
            this.InvokeAsync("processC21Void", new object[] {
                        miscprocess}, this.processC21VoidOperationCompleted, userState);
        }
        
        private void OnprocessC21VoidOperationCompleted(object arg) {
            if ((this.processC21VoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processC21VoidCompleted(this, new processC21VoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processC21CreditReturn")]
        public ProcessResult processC21Credit(VoidCreditC21 miscprocess) {
            object[] results = this.Invoke("processC21Credit", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processC21CreditAsync(VoidCreditC21 miscprocess) {
            this.processC21CreditAsync(miscprocess, null);
        }
        
        public void processC21CreditAsync(VoidCreditC21 miscprocess, object userState) {
            if ((this.processC21CreditOperationCompleted == null)) {
                this.processC21CreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessC21CreditOperationCompleted);
            }
            this.InvokeAsync("processC21Credit", new object[] {
                        miscprocess}, this.processC21CreditOperationCompleted, userState);
        }
        
        private void OnprocessC21CreditOperationCompleted(object arg) {
            if ((this.processC21CreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processC21CreditCompleted(this, new processC21CreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitAuthReturn")]
        public ProcessResult processDebitAuth(DebitInfo debitinfo) {
            object[] results = this.Invoke("processDebitAuth", new object[] {
                        debitinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitAuthAsync(DebitInfo debitinfo) {
            this.processDebitAuthAsync(debitinfo, null);
        }
        
        public void processDebitAuthAsync(DebitInfo debitinfo, object userState) {
            if ((this.processDebitAuthOperationCompleted == null)) {
                this.processDebitAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitAuthOperationCompleted);
            }
            this.InvokeAsync("processDebitAuth", new object[] {
                        debitinfo}, this.processDebitAuthOperationCompleted, userState);
        }
        
        private void OnprocessDebitAuthOperationCompleted(object arg) {
            if ((this.processDebitAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitAuthCompleted(this, new processDebitAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitVoidReturn")]
        public ProcessResult processDebitVoid(DebitReturn debitvoid) {
            object[] results = this.Invoke("processDebitVoid", new object[] {
                        debitvoid});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitVoidAsync(DebitReturn debitvoid) {
            this.processDebitVoidAsync(debitvoid, null);
        }
        
        public void processDebitVoidAsync(DebitReturn debitvoid, object userState) {
            if ((this.processDebitVoidOperationCompleted == null)) {
                this.processDebitVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitVoidOperationCompleted);
            }
            this.InvokeAsync("processDebitVoid", new object[] {
                        debitvoid}, this.processDebitVoidOperationCompleted, userState);
        }
        
        private void OnprocessDebitVoidOperationCompleted(object arg) {
            if ((this.processDebitVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitVoidCompleted(this, new processDebitVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitPostReturn")]
        public ProcessResult processDebitPost(DebitReturn debitpost) {
            object[] results = this.Invoke("processDebitPost", new object[] {
                        debitpost});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitPostAsync(DebitReturn debitpost) {
            this.processDebitPostAsync(debitpost, null);
        }
        
        public void processDebitPostAsync(DebitReturn debitpost, object userState) {
            if ((this.processDebitPostOperationCompleted == null)) {
                this.processDebitPostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitPostOperationCompleted);
            }
            this.InvokeAsync("processDebitPost", new object[] {
                        debitpost}, this.processDebitPostOperationCompleted, userState);
        }
        
        private void OnprocessDebitPostOperationCompleted(object arg) {
            if ((this.processDebitPostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitPostCompleted(this, new processDebitPostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processVoidReturn")]
        public ProcessResult processVoid(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processVoid", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processVoidAsync(VoidCreditPost miscprocess) {
            this.processVoidAsync(miscprocess, null);
        }
        
        public void processVoidAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processVoidOperationCompleted == null)) {
                this.processVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessVoidOperationCompleted);
            }
            this.InvokeAsync("processVoid", new object[] {
                        miscprocess}, this.processVoidOperationCompleted, userState);
        }
        
        private void OnprocessVoidOperationCompleted(object arg) {
            if ((this.processVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processVoidCompleted(this, new processVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitPinlessReturn")]
        public ProcessResult processDebitPinless(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processDebitPinless", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitPinlessAsync(CreditCardInfo ccinfo) {
            this.processDebitPinlessAsync(ccinfo, null);
        }
        
        public void processDebitPinlessAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processDebitPinlessOperationCompleted == null)) {
                this.processDebitPinlessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitPinlessOperationCompleted);
            }
            this.InvokeAsync("processDebitPinless", new object[] {
                        ccinfo}, this.processDebitPinlessOperationCompleted, userState);
        }
        
        private void OnprocessDebitPinlessOperationCompleted(object arg) {
            if ((this.processDebitPinlessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitPinlessCompleted(this, new processDebitPinlessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processAccountLookupReturn")]
        public ProcessAccountLookupResult processAccountLookup(AccountLookup miscprocess) {
            object[] results = this.Invoke("processAccountLookup", new object[] {
                        miscprocess});
            return ((ProcessAccountLookupResult)(results[0]));
        }
        
        public void processAccountLookupAsync(AccountLookup miscprocess) {
            this.processAccountLookupAsync(miscprocess, null);
        }
        
        public void processAccountLookupAsync(AccountLookup miscprocess, object userState) {
            if ((this.processAccountLookupOperationCompleted == null)) {
                this.processAccountLookupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessAccountLookupOperationCompleted);
            }
            this.InvokeAsync("processAccountLookup", new object[] {
                        miscprocess}, this.processAccountLookupOperationCompleted, userState);
        }
        
        private void OnprocessAccountLookupOperationCompleted(object arg) {
            if ((this.processAccountLookupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processAccountLookupCompleted(this, new processAccountLookupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processAuthReverseReturn")]
        public ProcessResult processAuthReverse(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processAuthReverse", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processAuthReverseAsync(VoidCreditPost miscprocess) {
            this.processAuthReverseAsync(miscprocess, null);
        }
        
        public void processAuthReverseAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processAuthReverseOperationCompleted == null)) {
                this.processAuthReverseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessAuthReverseOperationCompleted);
            }
            this.InvokeAsync("processAuthReverse", new object[] {
                        miscprocess}, this.processAuthReverseOperationCompleted, userState);
        }
        
        private void OnprocessAuthReverseOperationCompleted(object arg) {
            if ((this.processAuthReverseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processAuthReverseCompleted(this, new processAuthReverseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processIncrementalAuthReturn")]
        public ProcessResult processIncrementalAuth(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processIncrementalAuth", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processIncrementalAuthAsync(VoidCreditPost miscprocess) {
            this.processIncrementalAuthAsync(miscprocess, null);
        }
        
        public void processIncrementalAuthAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processIncrementalAuthOperationCompleted == null)) {
                this.processIncrementalAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessIncrementalAuthOperationCompleted);
            }
            this.InvokeAsync("processIncrementalAuth", new object[] {
                        miscprocess}, this.processIncrementalAuthOperationCompleted, userState);
        }
        
        private void OnprocessIncrementalAuthOperationCompleted(object arg) {
            if ((this.processIncrementalAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processIncrementalAuthCompleted(this, new processIncrementalAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processExtACHProfileAddReturn")]
        public ProcessProfileResult processExtACHProfileAdd(ACHInfo achinfo) {
            object[] results = this.Invoke("processExtACHProfileAdd", new object[] {
                        achinfo});
            return ((ProcessProfileResult)(results[0]));
        }
        
        public void processExtACHProfileAddAsync(ACHInfo achinfo) {
            this.processExtACHProfileAddAsync(achinfo, null);
        }
        
        public void processExtACHProfileAddAsync(ACHInfo achinfo, object userState) {
            if ((this.processExtACHProfileAddOperationCompleted == null)) {
                this.processExtACHProfileAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessExtACHProfileAddOperationCompleted);
            }
            this.InvokeAsync("processExtACHProfileAdd", new object[] {
                        achinfo}, this.processExtACHProfileAddOperationCompleted, userState);
        }
        
        private void OnprocessExtACHProfileAddOperationCompleted(object arg) {
            if ((this.processExtACHProfileAddCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processExtACHProfileAddCompleted(this, new processExtACHProfileAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processDebitPinlessCreditReturn")]
        public ProcessResult processDebitPinlessCredit(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processDebitPinlessCredit", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processDebitPinlessCreditAsync(VoidCreditPost miscprocess) {
            this.processDebitPinlessCreditAsync(miscprocess, null);
        }
        
        public void processDebitPinlessCreditAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processDebitPinlessCreditOperationCompleted == null)) {
                this.processDebitPinlessCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessDebitPinlessCreditOperationCompleted);
            }
            this.InvokeAsync("processDebitPinlessCredit", new object[] {
                        miscprocess}, this.processDebitPinlessCreditOperationCompleted, userState);
        }
        
        private void OnprocessDebitPinlessCreditOperationCompleted(object arg) {
            if ((this.processDebitPinlessCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processDebitPinlessCreditCompleted(this, new processDebitPinlessCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSVSaleReturn")]
        public ProcessResult processSVSale(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processSVSale", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processSVSaleAsync(CreditCardInfo ccinfo) {
            this.processSVSaleAsync(ccinfo, null);
        }
        
        public void processSVSaleAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processSVSaleOperationCompleted == null)) {
                this.processSVSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessSVSaleOperationCompleted);
            }
            this.InvokeAsync("processSVSale", new object[] {
                        ccinfo}, this.processSVSaleOperationCompleted, userState);
        }
        
        private void OnprocessSVSaleOperationCompleted(object arg) {
            if ((this.processSVSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processSVSaleCompleted(this, new processSVSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSVAddValueReturn")]
        public ProcessResult processSVAddValue(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processSVAddValue", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processSVAddValueAsync(CreditCardInfo ccinfo) {
            this.processSVAddValueAsync(ccinfo, null);
        }
        
        public void processSVAddValueAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processSVAddValueOperationCompleted == null)) {
                this.processSVAddValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessSVAddValueOperationCompleted);
            }
            this.InvokeAsync("processSVAddValue", new object[] {
                        ccinfo}, this.processSVAddValueOperationCompleted, userState);
        }
        
        private void OnprocessSVAddValueOperationCompleted(object arg) {
            if ((this.processSVAddValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processSVAddValueCompleted(this, new processSVAddValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSVIssueReturn")]
        public ProcessResult processSVIssue(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processSVIssue", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processSVIssueAsync(CreditCardInfo ccinfo) {
            this.processSVIssueAsync(ccinfo, null);
        }
        
        public void processSVIssueAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processSVIssueOperationCompleted == null)) {
                this.processSVIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessSVIssueOperationCompleted);
            }
            this.InvokeAsync("processSVIssue", new object[] {
                        ccinfo}, this.processSVIssueOperationCompleted, userState);
        }
        
        private void OnprocessSVIssueOperationCompleted(object arg) {
            if ((this.processSVIssueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processSVIssueCompleted(this, new processSVIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSVDeactivateReturn")]
        public ProcessResult processSVDeactivate(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processSVDeactivate", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processSVDeactivateAsync(CreditCardInfo ccinfo) {
            this.processSVDeactivateAsync(ccinfo, null);
        }
        
        public void processSVDeactivateAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processSVDeactivateOperationCompleted == null)) {
                this.processSVDeactivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessSVDeactivateOperationCompleted);
            }
            this.InvokeAsync("processSVDeactivate", new object[] {
                        ccinfo}, this.processSVDeactivateOperationCompleted, userState);
        }
        
        private void OnprocessSVDeactivateOperationCompleted(object arg) {
            if ((this.processSVDeactivateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processSVDeactivateCompleted(this, new processSVDeactivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSVBalanceInquiryReturn")]
        public ProcessResult processSVBalanceInquiry(CreditCardInfo ccinfo) {
            object[] results = this.Invoke("processSVBalanceInquiry", new object[] {
                        ccinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processSVBalanceInquiryAsync(CreditCardInfo ccinfo) {
            this.processSVBalanceInquiryAsync(ccinfo, null);
        }
        
        public void processSVBalanceInquiryAsync(CreditCardInfo ccinfo, object userState) {
            if ((this.processSVBalanceInquiryOperationCompleted == null)) {
                this.processSVBalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessSVBalanceInquiryOperationCompleted);
            }
            this.InvokeAsync("processSVBalanceInquiry", new object[] {
                        ccinfo}, this.processSVBalanceInquiryOperationCompleted, userState);
        }
        
        private void OnprocessSVBalanceInquiryOperationCompleted(object arg) {
            if ((this.processSVBalanceInquiryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processSVBalanceInquiryCompleted(this, new processSVBalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSVRefundReturn")]
        public ProcessResult processSVRefund(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processSVRefund", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processSVRefundAsync(VoidCreditPost miscprocess) {
            this.processSVRefundAsync(miscprocess, null);
        }
        
        public void processSVRefundAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processSVRefundOperationCompleted == null)) {
                this.processSVRefundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessSVRefundOperationCompleted);
            }
            this.InvokeAsync("processSVRefund", new object[] {
                        miscprocess}, this.processSVRefundOperationCompleted, userState);
        }
        
        private void OnprocessSVRefundOperationCompleted(object arg) {
            if ((this.processSVRefundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processSVRefundCompleted(this, new processSVRefundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTBalanceInquiryReturn")]
        public ProcessResult processEBTBalanceInquiry(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTBalanceInquiry", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTBalanceInquiryAsync(EBTInfo ebtinfo) {
            this.processEBTBalanceInquiryAsync(ebtinfo, null);
        }
        
        public void processEBTBalanceInquiryAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTBalanceInquiryOperationCompleted == null)) {
                this.processEBTBalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTBalanceInquiryOperationCompleted);
            }
            this.InvokeAsync("processEBTBalanceInquiry", new object[] {
                        ebtinfo}, this.processEBTBalanceInquiryOperationCompleted, userState);
        }
        
        private void OnprocessEBTBalanceInquiryOperationCompleted(object arg) {
            if ((this.processEBTBalanceInquiryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTBalanceInquiryCompleted(this, new processEBTBalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTCashBenefitBalanceInquiryReturn")]
        public ProcessResult processEBTCashBenefitBalanceInquiry(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTCashBenefitBalanceInquiry", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTCashBenefitBalanceInquiryAsync(EBTInfo ebtinfo) {
            this.processEBTCashBenefitBalanceInquiryAsync(ebtinfo, null);
        }
        
        public void processEBTCashBenefitBalanceInquiryAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTCashBenefitBalanceInquiryOperationCompleted == null)) {
                this.processEBTCashBenefitBalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTCashBenefitBalanceInquiryOperationCompleted);
            }
            this.InvokeAsync("processEBTCashBenefitBalanceInquiry", new object[] {
                        ebtinfo}, this.processEBTCashBenefitBalanceInquiryOperationCompleted, userState);
        }
        
        private void OnprocessEBTCashBenefitBalanceInquiryOperationCompleted(object arg) {
            if ((this.processEBTCashBenefitBalanceInquiryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTCashBenefitBalanceInquiryCompleted(this, new processEBTCashBenefitBalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTCashBenefitReturnReturn")]
        public ProcessResult processEBTCashBenefitReturn(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTCashBenefitReturn", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTCashBenefitReturnAsync(EBTInfo ebtinfo) {
            this.processEBTCashBenefitReturnAsync(ebtinfo, null);
        }
        
        public void processEBTCashBenefitReturnAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTCashBenefitReturnOperationCompleted == null)) {
                this.processEBTCashBenefitReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTCashBenefitReturnOperationCompleted);
            }
            this.InvokeAsync("processEBTCashBenefitReturn", new object[] {
                        ebtinfo}, this.processEBTCashBenefitReturnOperationCompleted, userState);
        }
        
        private void OnprocessEBTCashBenefitReturnOperationCompleted(object arg) {
            if ((this.processEBTCashBenefitReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTCashBenefitReturnCompleted(this, new processEBTCashBenefitReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTCashBenefitWithdrawalReturn")]
        public ProcessResult processEBTCashBenefitWithdrawal(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTCashBenefitWithdrawal", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTCashBenefitWithdrawalAsync(EBTInfo ebtinfo) {
            this.processEBTCashBenefitWithdrawalAsync(ebtinfo, null);
        }
        
        public void processEBTCashBenefitWithdrawalAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTCashBenefitWithdrawalOperationCompleted == null)) {
                this.processEBTCashBenefitWithdrawalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTCashBenefitWithdrawalOperationCompleted);
            }
            this.InvokeAsync("processEBTCashBenefitWithdrawal", new object[] {
                        ebtinfo}, this.processEBTCashBenefitWithdrawalOperationCompleted, userState);
        }
        
        private void OnprocessEBTCashBenefitWithdrawalOperationCompleted(object arg) {
            if ((this.processEBTCashBenefitWithdrawalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTCashBenefitWithdrawalCompleted(this, new processEBTCashBenefitWithdrawalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTCashBenefitSaleReturn")]
        public ProcessResult processEBTCashBenefitSale(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTCashBenefitSale", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTCashBenefitSaleAsync(EBTInfo ebtinfo) {
            this.processEBTCashBenefitSaleAsync(ebtinfo, null);
        }
        
        public void processEBTCashBenefitSaleAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTCashBenefitSaleOperationCompleted == null)) {
                this.processEBTCashBenefitSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTCashBenefitSaleOperationCompleted);
            }
            this.InvokeAsync("processEBTCashBenefitSale", new object[] {
                        ebtinfo}, this.processEBTCashBenefitSaleOperationCompleted, userState);
        }
        
        private void OnprocessEBTCashBenefitSaleOperationCompleted(object arg) {
            if ((this.processEBTCashBenefitSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTCashBenefitSaleCompleted(this, new processEBTCashBenefitSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTFoodStampVoucherSaleReturn")]
        public ProcessResult processEBTFoodStampVoucherSale(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTFoodStampVoucherSale", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTFoodStampVoucherSaleAsync(EBTInfo ebtinfo) {
            this.processEBTFoodStampVoucherSaleAsync(ebtinfo, null);
        }
        
        public void processEBTFoodStampVoucherSaleAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTFoodStampVoucherSaleOperationCompleted == null)) {
                this.processEBTFoodStampVoucherSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTFoodStampVoucherSaleOperationCompleted);
            }
            this.InvokeAsync("processEBTFoodStampVoucherSale", new object[] {
                        ebtinfo}, this.processEBTFoodStampVoucherSaleOperationCompleted, userState);
        }
        
        private void OnprocessEBTFoodStampVoucherSaleOperationCompleted(object arg) {
            if ((this.processEBTFoodStampVoucherSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTFoodStampVoucherSaleCompleted(this, new processEBTFoodStampVoucherSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTFoodStampReturnReturn")]
        public ProcessResult processEBTFoodStampReturn(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTFoodStampReturn", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTFoodStampReturnAsync(EBTInfo ebtinfo) {
            this.processEBTFoodStampReturnAsync(ebtinfo, null);
        }
        
        public void processEBTFoodStampReturnAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTFoodStampReturnOperationCompleted == null)) {
                this.processEBTFoodStampReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTFoodStampReturnOperationCompleted);
            }
            this.InvokeAsync("processEBTFoodStampReturn", new object[] {
                        ebtinfo}, this.processEBTFoodStampReturnOperationCompleted, userState);
        }
        
        private void OnprocessEBTFoodStampReturnOperationCompleted(object arg) {
            if ((this.processEBTFoodStampReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTFoodStampReturnCompleted(this, new processEBTFoodStampReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTFoodStampSaleReturn")]
        public ProcessResult processEBTFoodStampSale(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTFoodStampSale", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTFoodStampSaleAsync(EBTInfo ebtinfo) {
            this.processEBTFoodStampSaleAsync(ebtinfo, null);
        }
        
        public void processEBTFoodStampSaleAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTFoodStampSaleOperationCompleted == null)) {
                this.processEBTFoodStampSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTFoodStampSaleOperationCompleted);
            }
            this.InvokeAsync("processEBTFoodStampSale", new object[] {
                        ebtinfo}, this.processEBTFoodStampSaleOperationCompleted, userState);
        }
        
        private void OnprocessEBTFoodStampSaleOperationCompleted(object arg) {
            if ((this.processEBTFoodStampSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTFoodStampSaleCompleted(this, new processEBTFoodStampSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTFoodStampBalanceInquiryReturn")]
        public ProcessResult processEBTFoodStampBalanceInquiry(EBTInfo ebtinfo) {
            object[] results = this.Invoke("processEBTFoodStampBalanceInquiry", new object[] {
                        ebtinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTFoodStampBalanceInquiryAsync(EBTInfo ebtinfo) {
            this.processEBTFoodStampBalanceInquiryAsync(ebtinfo, null);
        }
        
        public void processEBTFoodStampBalanceInquiryAsync(EBTInfo ebtinfo, object userState) {
            if ((this.processEBTFoodStampBalanceInquiryOperationCompleted == null)) {
                this.processEBTFoodStampBalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTFoodStampBalanceInquiryOperationCompleted);
            }
            this.InvokeAsync("processEBTFoodStampBalanceInquiry", new object[] {
                        ebtinfo}, this.processEBTFoodStampBalanceInquiryOperationCompleted, userState);
        }
        
        private void OnprocessEBTFoodStampBalanceInquiryOperationCompleted(object arg) {
            if ((this.processEBTFoodStampBalanceInquiryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTFoodStampBalanceInquiryCompleted(this, new processEBTFoodStampBalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processEBTVoidReturn")]
        public ProcessResult processEBTVoid(VoidCreditPost miscprocess) {
            object[] results = this.Invoke("processEBTVoid", new object[] {
                        miscprocess});
            return ((ProcessResult)(results[0]));
        }
        
        public void processEBTVoidAsync(VoidCreditPost miscprocess) {
            this.processEBTVoidAsync(miscprocess, null);
        }
        
        public void processEBTVoidAsync(VoidCreditPost miscprocess, object userState) {
            if ((this.processEBTVoidOperationCompleted == null)) {
                this.processEBTVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessEBTVoidOperationCompleted);
            }
            this.InvokeAsync("processEBTVoid", new object[] {
                        miscprocess}, this.processEBTVoidOperationCompleted, userState);
        }
        
        private void OnprocessEBTVoidOperationCompleted(object arg) {
            if ((this.processEBTVoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processEBTVoidCompleted(this, new processEBTVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processRecurAddReturn")]
        public ProcessResult processRecurAdd(RecurringInfo recurringinfo) {
            object[] results = this.Invoke("processRecurAdd", new object[] {
                        recurringinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processRecurAddAsync(RecurringInfo recurringinfo) {
            this.processRecurAddAsync(recurringinfo, null);
        }
        
        public void processRecurAddAsync(RecurringInfo recurringinfo, object userState) {
            if ((this.processRecurAddOperationCompleted == null)) {
                this.processRecurAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessRecurAddOperationCompleted);
            }
            this.InvokeAsync("processRecurAdd", new object[] {
                        recurringinfo}, this.processRecurAddOperationCompleted, userState);
        }
        
        private void OnprocessRecurAddOperationCompleted(object arg) {
            if ((this.processRecurAddCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processRecurAddCompleted(this, new processRecurAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processRecurUpdateReturn")]
        public ProcessResult processRecurUpdate(RecurringInfo recurringinfo) {
            object[] results = this.Invoke("processRecurUpdate", new object[] {
                        recurringinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processRecurUpdateAsync(RecurringInfo recurringinfo) {
            this.processRecurUpdateAsync(recurringinfo, null);
        }
        
        public void processRecurUpdateAsync(RecurringInfo recurringinfo, object userState) {
            if ((this.processRecurUpdateOperationCompleted == null)) {
                this.processRecurUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessRecurUpdateOperationCompleted);
            }
            this.InvokeAsync("processRecurUpdate", new object[] {
                        recurringinfo}, this.processRecurUpdateOperationCompleted, userState);
        }
        
        private void OnprocessRecurUpdateOperationCompleted(object arg) {
            if ((this.processRecurUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processRecurUpdateCompleted(this, new processRecurUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://MPTransProcess", ResponseNamespace="https://trans.worldpay.us/Web/services/TransactionService")]
        [return: System.Xml.Serialization.SoapElementAttribute("processRecurCancelReturn")]
        public ProcessResult processRecurCancel(RecurringInfo recurringinfo) {
            object[] results = this.Invoke("processRecurCancel", new object[] {
                        recurringinfo});
            return ((ProcessResult)(results[0]));
        }
        
        public void processRecurCancelAsync(RecurringInfo recurringinfo) {
            this.processRecurCancelAsync(recurringinfo, null);
        }
        
        public void processRecurCancelAsync(RecurringInfo recurringinfo, object userState) {
            if ((this.processRecurCancelOperationCompleted == null)) {
                this.processRecurCancelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprocessRecurCancelOperationCompleted);
            }
            this.InvokeAsync("processRecurCancel", new object[] {
                        recurringinfo}, this.processRecurCancelOperationCompleted, userState);
        }
        
        private void OnprocessRecurCancelOperationCompleted(object arg) {
            if ((this.processRecurCancelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.processRecurCancelCompleted(this, new processRecurCancelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
}
