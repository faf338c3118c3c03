using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace UChargeLibrary.UChargeServer
{
    [GeneratedCode("System.Web.Services", "2.0.50727.3053")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="BasicHttpBinding_IUCTransaction", Namespace="http://service.payments.example/")]
    public class UCTransaction : SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CreditPurchaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditVoidOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditAdjustmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DebitPurchaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback DebitReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback DebitPurchaseWithCashBackOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditPreAuthorizationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditPreAuthorizationCompletionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditForceOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreditReversalOperationCompleted;
        
        private System.Threading.SendOrPostCallback SettlementTerminalOperationCompleted;
        
        private System.Threading.SendOrPostCallback SettlementHostOperationCompleted;
        
        private System.Threading.SendOrPostCallback SettlementOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtFoodStampPurchaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtCashBenefitPurchaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtCashBenefitPurchaseWithCashBackOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtFoodStampReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtFoodStampBalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtCashBenefitBalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback EbtFoodStampVoucherClearOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidAmexCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidMasterCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidVisaCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidDinersClubCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidDiscoverCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidJcbCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidCupCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback DialTransactionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public UCTransaction(string url) {
            Url = url;
        }
        
        public UCTransaction() {
            Url = "https://gateway.payments.example/UChargeSite/Service.svc/basic";
            if ((IsLocalFileSystemWebService(Url) == true)) {
                UseDefaultCredentials = true;
                useDefaultCredentialsSetExplicitly = false;
            }
            else {
                useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((IsLocalFileSystemWebService(base.Url) == true) 
                            && (useDefaultCredentialsSetExplicitly == false)) 
                            && (IsLocalFileSystemWebService(value) == false))) {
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
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event CreditPurchaseCompletedEventHandler CreditPurchaseCompleted;

        public event CreditVoidCompletedEventHandler CreditVoidCompleted;

        public event CreditReturnCompletedEventHandler CreditReturnCompleted;

        public event CreditAdjustmentCompletedEventHandler CreditAdjustmentCompleted;

        public event DebitPurchaseCompletedEventHandler DebitPurchaseCompleted;

        public event DebitReturnCompletedEventHandler DebitReturnCompleted;

        public event DebitPurchaseWithCashBackCompletedEventHandler DebitPurchaseWithCashBackCompleted;

        public event CreditPreAuthorizationCompletedEventHandler CreditPreAuthorizationCompleted;

        public event CreditPreAuthorizationCompletionCompletedEventHandler CreditPreAuthorizationCompletionCompleted;

        public event CreditForceCompletedEventHandler CreditForceCompleted;

        public event CreditReversalCompletedEventHandler CreditReversalCompleted;
        
        public event SettlementTerminalCompletedEventHandler SettlementTerminalCompleted;
        
        public event SettlementHostCompletedEventHandler SettlementHostCompleted;
        
        public event SettlementCompletedEventHandler SettlementCompleted;
        
        public event EbtFoodStampPurchaseCompletedEventHandler EbtFoodStampPurchaseCompleted;
        
        public event EbtCashBenefitPurchaseCompletedEventHandler EbtCashBenefitPurchaseCompleted;
        
        public event EbtCashBenefitPurchaseWithCashBackCompletedEventHandler EbtCashBenefitPurchaseWithCashBackCompleted;
        
        public event EbtFoodStampReturnCompletedEventHandler EbtFoodStampReturnCompleted;
        
        public event EbtFoodStampBalanceInquiryCompletedEventHandler EbtFoodStampBalanceInquiryCompleted;
        
        public event EbtCashBenefitBalanceInquiryCompletedEventHandler EbtCashBenefitBalanceInquiryCompleted;
        
        public event EbtFoodStampVoucherClearCompletedEventHandler EbtFoodStampVoucherClearCompleted;
        
        public event IsValidAmexCardCompletedEventHandler IsValidAmexCardCompleted;
        
        public event IsValidMasterCardCompletedEventHandler IsValidMasterCardCompleted;
        
        public event IsValidVisaCardCompletedEventHandler IsValidVisaCardCompleted;
        
        public event IsValidDinersClubCardCompletedEventHandler IsValidDinersClubCardCompleted;
        
        public event IsValidDiscoverCardCompletedEventHandler IsValidDiscoverCardCompleted;
        
        public event IsValidJcbCardCompletedEventHandler IsValidJcbCardCompleted;
        
        public event IsValidCupCardCompletedEventHandler IsValidCupCardCompleted;
        
        public event DialTransactionCompletedEventHandler DialTransactionCompleted;
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditPurchase", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditPurchase([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditPurchase", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditPurchaseAsync(UCRequest ucCR) {
            CreditPurchaseAsync(ucCR, null);
        }
        
        public void CreditPurchaseAsync(UCRequest ucCR, object userState) {
            if ((this.CreditPurchaseOperationCompleted == null)) {
                this.CreditPurchaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditPurchaseOperationCompleted);
            }
            InvokeAsync("CreditPurchase", new object[] {
                        ucCR}, this.CreditPurchaseOperationCompleted, userState);
        }
        
        private void OnCreditPurchaseOperationCompleted(object arg) {
            if ((this.CreditPurchaseCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditPurchaseCompleted(this, new CreditPurchaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditVoid", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditVoid([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditVoid", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditVoidAsync(UCRequest ucCR) {
            CreditVoidAsync(ucCR, null);
        }
        
        public void CreditVoidAsync(UCRequest ucCR, object userState) {
            if ((this.CreditVoidOperationCompleted == null)) {
                this.CreditVoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditVoidOperationCompleted);
            }
            InvokeAsync("CreditVoid", new object[] {
                        ucCR}, this.CreditVoidOperationCompleted, userState);
        }
        
        private void OnCreditVoidOperationCompleted(object arg) {
            if ((this.CreditVoidCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditVoidCompleted(this, new CreditVoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditReturn", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditReturn([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditReturn", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditReturnAsync(UCRequest ucCR) {
            CreditReturnAsync(ucCR, null);
        }
        
        public void CreditReturnAsync(UCRequest ucCR, object userState) {
            if ((this.CreditReturnOperationCompleted == null)) {
                this.CreditReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditReturnOperationCompleted);
            }
            InvokeAsync("CreditReturn", new object[] {
                        ucCR}, this.CreditReturnOperationCompleted, userState);
        }
        
        private void OnCreditReturnOperationCompleted(object arg) {
            if ((this.CreditReturnCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditReturnCompleted(this, new CreditReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditAdjustment", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditAdjustment([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditAdjustment", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditAdjustmentAsync(UCRequest ucCR) {
            CreditAdjustmentAsync(ucCR, null);
        }
        
        public void CreditAdjustmentAsync(UCRequest ucCR, object userState) {
            if ((this.CreditAdjustmentOperationCompleted == null)) {
                this.CreditAdjustmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditAdjustmentOperationCompleted);
            }
            InvokeAsync("CreditAdjustment", new object[] {
                        ucCR}, this.CreditAdjustmentOperationCompleted, userState);
        }
        
        private void OnCreditAdjustmentOperationCompleted(object arg) {
            if ((this.CreditAdjustmentCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditAdjustmentCompleted(this, new CreditAdjustmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/DebitPurchase", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse DebitPurchase([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("DebitPurchase", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void DebitPurchaseAsync(UCRequest ucCR) {
            DebitPurchaseAsync(ucCR, null);
        }
        
        public void DebitPurchaseAsync(UCRequest ucCR, object userState) {
            if ((this.DebitPurchaseOperationCompleted == null)) {
                this.DebitPurchaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebitPurchaseOperationCompleted);
            }
            InvokeAsync("DebitPurchase", new object[] {
                        ucCR}, this.DebitPurchaseOperationCompleted, userState);
        }
        
        private void OnDebitPurchaseOperationCompleted(object arg) {
            if ((this.DebitPurchaseCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DebitPurchaseCompleted(this, new DebitPurchaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/DebitReturn", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse DebitReturn([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("DebitReturn", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void DebitReturnAsync(UCRequest ucCR) {
            DebitReturnAsync(ucCR, null);
        }
        
        public void DebitReturnAsync(UCRequest ucCR, object userState) {
            if ((this.DebitReturnOperationCompleted == null)) {
                this.DebitReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebitReturnOperationCompleted);
            }
            InvokeAsync("DebitReturn", new object[] {
                        ucCR}, this.DebitReturnOperationCompleted, userState);
        }
        
        private void OnDebitReturnOperationCompleted(object arg) {
            if ((this.DebitReturnCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DebitReturnCompleted(this, new DebitReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/DebitPurchaseWithCashBack", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse DebitPurchaseWithCashBack([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("DebitPurchaseWithCashBack", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void DebitPurchaseWithCashBackAsync(UCRequest ucCR) {
            DebitPurchaseWithCashBackAsync(ucCR, null);
        }
        
        public void DebitPurchaseWithCashBackAsync(UCRequest ucCR, object userState) {
            if ((this.DebitPurchaseWithCashBackOperationCompleted == null)) {
                this.DebitPurchaseWithCashBackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebitPurchaseWithCashBackOperationCompleted);
            }
            InvokeAsync("DebitPurchaseWithCashBack", new object[] {
                        ucCR}, this.DebitPurchaseWithCashBackOperationCompleted, userState);
        }
        
        private void OnDebitPurchaseWithCashBackOperationCompleted(object arg) {
            if ((this.DebitPurchaseWithCashBackCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DebitPurchaseWithCashBackCompleted(this, new DebitPurchaseWithCashBackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditPreAuthorization", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditPreAuthorization([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditPreAuthorization", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditPreAuthorizationAsync(UCRequest ucCR) {
            CreditPreAuthorizationAsync(ucCR, null);
        }
        
        public void CreditPreAuthorizationAsync(UCRequest ucCR, object userState) {
            if ((this.CreditPreAuthorizationOperationCompleted == null)) {
                this.CreditPreAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditPreAuthorizationOperationCompleted);
            }
            InvokeAsync("CreditPreAuthorization", new object[] {
                        ucCR}, this.CreditPreAuthorizationOperationCompleted, userState);
        }
        
        private void OnCreditPreAuthorizationOperationCompleted(object arg) {
            if ((this.CreditPreAuthorizationCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditPreAuthorizationCompleted(this, new CreditPreAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditPreAuthorizationCompletion", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditPreAuthorizationCompletion([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditPreAuthorizationCompletion", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditPreAuthorizationCompletionAsync(UCRequest ucCR) {
            CreditPreAuthorizationCompletionAsync(ucCR, null);
        }
        
        public void CreditPreAuthorizationCompletionAsync(UCRequest ucCR, object userState) {
            if ((this.CreditPreAuthorizationCompletionOperationCompleted == null)) {
                this.CreditPreAuthorizationCompletionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditPreAuthorizationCompletionOperationCompleted);
            }
            InvokeAsync("CreditPreAuthorizationCompletion", new object[] {
                        ucCR}, this.CreditPreAuthorizationCompletionOperationCompleted, userState);
        }
        
        private void OnCreditPreAuthorizationCompletionOperationCompleted(object arg) {
            if ((this.CreditPreAuthorizationCompletionCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditPreAuthorizationCompletionCompleted(this, new CreditPreAuthorizationCompletionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditForce", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditForce([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditForce", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditForceAsync(UCRequest ucCR) {
            CreditForceAsync(ucCR, null);
        }
        
        public void CreditForceAsync(UCRequest ucCR, object userState) {
            if ((this.CreditForceOperationCompleted == null)) {
                this.CreditForceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditForceOperationCompleted);
            }
            InvokeAsync("CreditForce", new object[] {
                        ucCR}, this.CreditForceOperationCompleted, userState);
        }
        
        private void OnCreditForceOperationCompleted(object arg) {
            if ((this.CreditForceCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditForceCompleted(this, new CreditForceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/CreditReversal", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse CreditReversal([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("CreditReversal", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void CreditReversalAsync(UCRequest ucCR) {
            CreditReversalAsync(ucCR, null);
        }
        
        public void CreditReversalAsync(UCRequest ucCR, object userState) {
            if ((this.CreditReversalOperationCompleted == null)) {
                this.CreditReversalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreditReversalOperationCompleted);
            }
            InvokeAsync("CreditReversal", new object[] {
                        ucCR}, this.CreditReversalOperationCompleted, userState);
        }
        
        private void OnCreditReversalOperationCompleted(object arg) {
            if ((this.CreditReversalCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreditReversalCompleted(this, new CreditReversalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/SettlementTerminal", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse SettlementTerminal([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("SettlementTerminal", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void SettlementTerminalAsync(UCRequest ucCR) {
            SettlementTerminalAsync(ucCR, null);
        }
        
        public void SettlementTerminalAsync(UCRequest ucCR, object userState) {
            if ((this.SettlementTerminalOperationCompleted == null)) {
                this.SettlementTerminalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSettlementTerminalOperationCompleted);
            }
            InvokeAsync("SettlementTerminal", new object[] {
                        ucCR}, this.SettlementTerminalOperationCompleted, userState);
        }
        
        private void OnSettlementTerminalOperationCompleted(object arg) {
            if ((this.SettlementTerminalCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SettlementTerminalCompleted(this, new SettlementTerminalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/SettlementHost", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse SettlementHost([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("SettlementHost", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void SettlementHostAsync(UCRequest ucCR) {
            SettlementHostAsync(ucCR, null);
        }
        
        public void SettlementHostAsync(UCRequest ucCR, object userState) {
            if ((this.SettlementHostOperationCompleted == null)) {
                this.SettlementHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSettlementHostOperationCompleted);
            }
            InvokeAsync("SettlementHost", new object[] {
                        ucCR}, this.SettlementHostOperationCompleted, userState);
        }
        
        private void OnSettlementHostOperationCompleted(object arg) {
            if ((this.SettlementHostCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SettlementHostCompleted(this, new SettlementHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/Settlement", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse Settlement([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("Settlement", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void SettlementAsync(UCRequest ucCR) {
            SettlementAsync(ucCR, null);
        }
        
        public void SettlementAsync(UCRequest ucCR, object userState) {
            if ((this.SettlementOperationCompleted == null)) {
                this.SettlementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSettlementOperationCompleted);
            }
            InvokeAsync("Settlement", new object[] {
                        ucCR}, this.SettlementOperationCompleted, userState);
        }
        
        private void OnSettlementOperationCompleted(object arg) {
            if ((this.SettlementCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SettlementCompleted(this, new SettlementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtFoodStampPurchase", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtFoodStampPurchase([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtFoodStampPurchase", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtFoodStampPurchaseAsync(UCRequest ucCR) {
            EbtFoodStampPurchaseAsync(ucCR, null);
        }
        
        public void EbtFoodStampPurchaseAsync(UCRequest ucCR, object userState) {
            if ((this.EbtFoodStampPurchaseOperationCompleted == null)) {
                this.EbtFoodStampPurchaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtFoodStampPurchaseOperationCompleted);
            }
            InvokeAsync("EbtFoodStampPurchase", new object[] {
                        ucCR}, this.EbtFoodStampPurchaseOperationCompleted, userState);
        }
        
        private void OnEbtFoodStampPurchaseOperationCompleted(object arg) {
            if ((this.EbtFoodStampPurchaseCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtFoodStampPurchaseCompleted(this, new EbtFoodStampPurchaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtCashBenefitPurchase", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtCashBenefitPurchase([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtCashBenefitPurchase", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtCashBenefitPurchaseAsync(UCRequest ucCR) {
            EbtCashBenefitPurchaseAsync(ucCR, null);
        }
        
        public void EbtCashBenefitPurchaseAsync(UCRequest ucCR, object userState) {
            if ((this.EbtCashBenefitPurchaseOperationCompleted == null)) {
                this.EbtCashBenefitPurchaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtCashBenefitPurchaseOperationCompleted);
            }
            InvokeAsync("EbtCashBenefitPurchase", new object[] {
                        ucCR}, this.EbtCashBenefitPurchaseOperationCompleted, userState);
        }
        
        private void OnEbtCashBenefitPurchaseOperationCompleted(object arg) {
            if ((this.EbtCashBenefitPurchaseCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtCashBenefitPurchaseCompleted(this, new EbtCashBenefitPurchaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtCashBenefitPurchaseWithCashBack", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtCashBenefitPurchaseWithCashBack([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtCashBenefitPurchaseWithCashBack", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtCashBenefitPurchaseWithCashBackAsync(UCRequest ucCR) {
            EbtCashBenefitPurchaseWithCashBackAsync(ucCR, null);
        }
        
        public void EbtCashBenefitPurchaseWithCashBackAsync(UCRequest ucCR, object userState) {
            if ((this.EbtCashBenefitPurchaseWithCashBackOperationCompleted == null)) {
                this.EbtCashBenefitPurchaseWithCashBackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtCashBenefitPurchaseWithCashBackOperationCompleted);
            }
            InvokeAsync("EbtCashBenefitPurchaseWithCashBack", new object[] {
                        ucCR}, this.EbtCashBenefitPurchaseWithCashBackOperationCompleted, userState);
        }
        
        private void OnEbtCashBenefitPurchaseWithCashBackOperationCompleted(object arg) {
            if ((this.EbtCashBenefitPurchaseWithCashBackCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtCashBenefitPurchaseWithCashBackCompleted(this, new EbtCashBenefitPurchaseWithCashBackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtFoodStampReturn", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtFoodStampReturn([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtFoodStampReturn", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtFoodStampReturnAsync(UCRequest ucCR) {
            EbtFoodStampReturnAsync(ucCR, null);
        }
        
        public void EbtFoodStampReturnAsync(UCRequest ucCR, object userState) {
            if ((this.EbtFoodStampReturnOperationCompleted == null)) {
                this.EbtFoodStampReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtFoodStampReturnOperationCompleted);
            }
            InvokeAsync("EbtFoodStampReturn", new object[] {
                        ucCR}, this.EbtFoodStampReturnOperationCompleted, userState);
        }
        
        private void OnEbtFoodStampReturnOperationCompleted(object arg) {
            if ((this.EbtFoodStampReturnCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtFoodStampReturnCompleted(this, new EbtFoodStampReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtFoodStampBalanceInquiry", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtFoodStampBalanceInquiry([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtFoodStampBalanceInquiry", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtFoodStampBalanceInquiryAsync(UCRequest ucCR) {
            EbtFoodStampBalanceInquiryAsync(ucCR, null);
        }
        
        public void EbtFoodStampBalanceInquiryAsync(UCRequest ucCR, object userState) {
            if ((this.EbtFoodStampBalanceInquiryOperationCompleted == null)) {
                this.EbtFoodStampBalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtFoodStampBalanceInquiryOperationCompleted);
            }
            InvokeAsync("EbtFoodStampBalanceInquiry", new object[] {
                        ucCR}, this.EbtFoodStampBalanceInquiryOperationCompleted, userState);
        }
        
        private void OnEbtFoodStampBalanceInquiryOperationCompleted(object arg) {
            if ((this.EbtFoodStampBalanceInquiryCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtFoodStampBalanceInquiryCompleted(this, new EbtFoodStampBalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtCashBenefitBalanceInquiry", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtCashBenefitBalanceInquiry([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtCashBenefitBalanceInquiry", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtCashBenefitBalanceInquiryAsync(UCRequest ucCR) {
            EbtCashBenefitBalanceInquiryAsync(ucCR, null);
        }
        
        public void EbtCashBenefitBalanceInquiryAsync(UCRequest ucCR, object userState) {
            if ((this.EbtCashBenefitBalanceInquiryOperationCompleted == null)) {
                this.EbtCashBenefitBalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtCashBenefitBalanceInquiryOperationCompleted);
            }
            InvokeAsync("EbtCashBenefitBalanceInquiry", new object[] {
                        ucCR}, this.EbtCashBenefitBalanceInquiryOperationCompleted, userState);
        }
        
        private void OnEbtCashBenefitBalanceInquiryOperationCompleted(object arg) {
            if ((this.EbtCashBenefitBalanceInquiryCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtCashBenefitBalanceInquiryCompleted(this, new EbtCashBenefitBalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/EbtFoodStampVoucherClear", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCResponse EbtFoodStampVoucherClear([XmlElement(IsNullable=true)] UCRequest ucCR) {
            object[] results = Invoke("EbtFoodStampVoucherClear", new object[] {
                        ucCR});
            return ((UCResponse)(results[0]));
        }
        
        public void EbtFoodStampVoucherClearAsync(UCRequest ucCR) {
            EbtFoodStampVoucherClearAsync(ucCR, null);
        }
        
        public void EbtFoodStampVoucherClearAsync(UCRequest ucCR, object userState) {
            if ((this.EbtFoodStampVoucherClearOperationCompleted == null)) {
                this.EbtFoodStampVoucherClearOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEbtFoodStampVoucherClearOperationCompleted);
            }
            InvokeAsync("EbtFoodStampVoucherClear", new object[] {
                        ucCR}, this.EbtFoodStampVoucherClearOperationCompleted, userState);
        }
        
        private void OnEbtFoodStampVoucherClearOperationCompleted(object arg) {
            if ((this.EbtFoodStampVoucherClearCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EbtFoodStampVoucherClearCompleted(this, new EbtFoodStampVoucherClearCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidAmexCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidAmexCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidAmexCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidAmexCardAsync(string cardNum) {
            IsValidAmexCardAsync(cardNum, null);
        }
        
        public void IsValidAmexCardAsync(string cardNum, object userState) {
            if ((this.IsValidAmexCardOperationCompleted == null)) {
                this.IsValidAmexCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidAmexCardOperationCompleted);
            }
            InvokeAsync("IsValidAmexCard", new object[] {
                        cardNum}, this.IsValidAmexCardOperationCompleted, userState);
        }
        
        private void OnIsValidAmexCardOperationCompleted(object arg) {
            if ((this.IsValidAmexCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidAmexCardCompleted(this, new IsValidAmexCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidMasterCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidMasterCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidMasterCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidMasterCardAsync(string cardNum) {
            IsValidMasterCardAsync(cardNum, null);
        }
        
        public void IsValidMasterCardAsync(string cardNum, object userState) {
            if ((this.IsValidMasterCardOperationCompleted == null)) {
                this.IsValidMasterCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidMasterCardOperationCompleted);
            }
            InvokeAsync("IsValidMasterCard", new object[] {
                        cardNum}, this.IsValidMasterCardOperationCompleted, userState);
        }
        
        private void OnIsValidMasterCardOperationCompleted(object arg) {
            if ((this.IsValidMasterCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidMasterCardCompleted(this, new IsValidMasterCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidVisaCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidVisaCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidVisaCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidVisaCardAsync(string cardNum) {
            IsValidVisaCardAsync(cardNum, null);
        }
        
        public void IsValidVisaCardAsync(string cardNum, object userState) {
            if ((this.IsValidVisaCardOperationCompleted == null)) {
                this.IsValidVisaCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidVisaCardOperationCompleted);
            }
            InvokeAsync("IsValidVisaCard", new object[] {
                        cardNum}, this.IsValidVisaCardOperationCompleted, userState);
        }
        
        private void OnIsValidVisaCardOperationCompleted(object arg) {
            if ((this.IsValidVisaCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidVisaCardCompleted(this, new IsValidVisaCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidDinersClubCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidDinersClubCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidDinersClubCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidDinersClubCardAsync(string cardNum) {
            IsValidDinersClubCardAsync(cardNum, null);
        }
        
        public void IsValidDinersClubCardAsync(string cardNum, object userState) {
            if ((this.IsValidDinersClubCardOperationCompleted == null)) {
                this.IsValidDinersClubCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidDinersClubCardOperationCompleted);
            }
            InvokeAsync("IsValidDinersClubCard", new object[] {
                        cardNum}, this.IsValidDinersClubCardOperationCompleted, userState);
        }
        
        private void OnIsValidDinersClubCardOperationCompleted(object arg) {
            if ((this.IsValidDinersClubCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidDinersClubCardCompleted(this, new IsValidDinersClubCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidDiscoverCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidDiscoverCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidDiscoverCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidDiscoverCardAsync(string cardNum) {
            IsValidDiscoverCardAsync(cardNum, null);
        }
        
        public void IsValidDiscoverCardAsync(string cardNum, object userState) {
            if ((this.IsValidDiscoverCardOperationCompleted == null)) {
                this.IsValidDiscoverCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidDiscoverCardOperationCompleted);
            }
            InvokeAsync("IsValidDiscoverCard", new object[] {
                        cardNum}, this.IsValidDiscoverCardOperationCompleted, userState);
        }
        
        private void OnIsValidDiscoverCardOperationCompleted(object arg) {
            if ((this.IsValidDiscoverCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidDiscoverCardCompleted(this, new IsValidDiscoverCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidJcbCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidJcbCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidJcbCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidJcbCardAsync(string cardNum) {
            IsValidJcbCardAsync(cardNum, null);
        }
        
        public void IsValidJcbCardAsync(string cardNum, object userState) {
            if ((this.IsValidJcbCardOperationCompleted == null)) {
                this.IsValidJcbCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidJcbCardOperationCompleted);
            }
            InvokeAsync("IsValidJcbCard", new object[] {
                        cardNum}, this.IsValidJcbCardOperationCompleted, userState);
        }
        
        private void OnIsValidJcbCardOperationCompleted(object arg) {
            if ((this.IsValidJcbCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidJcbCardCompleted(this, new IsValidJcbCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/IsValidCupCard", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public string IsValidCupCard([XmlElement(IsNullable=true)] string cardNum) {
            object[] results = Invoke("IsValidCupCard", new object[] {
                        cardNum});
            return ((string)(results[0]));
        }
        
        public void IsValidCupCardAsync(string cardNum) {
            IsValidCupCardAsync(cardNum, null);
        }
        
        public void IsValidCupCardAsync(string cardNum, object userState) {
            if ((this.IsValidCupCardOperationCompleted == null)) {
                this.IsValidCupCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidCupCardOperationCompleted);
            }
            InvokeAsync("IsValidCupCard", new object[] {
                        cardNum}, this.IsValidCupCardOperationCompleted, userState);
        }
        
        private void OnIsValidCupCardOperationCompleted(object arg) {
            if ((this.IsValidCupCardCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.IsValidCupCardCompleted(this, new IsValidCupCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("http://service.payments.example/IUCTransaction/DialTransaction", RequestNamespace="http://service.payments.example/", ResponseNamespace="http://service.payments.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable=true)]
        public UCSocketData DialTransaction([XmlElement(IsNullable=true)] UCSocketData ucData) {
            object[] results = Invoke("DialTransaction", new object[] {
                        ucData});
            return ((UCSocketData)(results[0]));
        }
        
        public void DialTransactionAsync(UCSocketData ucData) {
            DialTransactionAsync(ucData, null);
        }
        
        public void DialTransactionAsync(UCSocketData ucData, object userState) {
            if ((this.DialTransactionOperationCompleted == null)) {
                this.DialTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDialTransactionOperationCompleted);
            }
            InvokeAsync("DialTransaction", new object[] {
                        ucData}, this.DialTransactionOperationCompleted, userState);
        }
        
        private void OnDialTransactionOperationCompleted(object arg) {
            if ((this.DialTransactionCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DialTransactionCompleted(this, new DialTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
