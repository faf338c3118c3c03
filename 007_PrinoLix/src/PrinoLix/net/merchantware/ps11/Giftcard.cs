namespace PrinoLix.net.merchantware.ps11 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GiftcardSoap", Namespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard")]
    public class Giftcard : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ActivateCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateCardKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddPointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddPointsKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddValueKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyTipOperationCompleted;
        
        private System.Threading.SendOrPostCallback BalanceInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback BalanceInquiryKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceSaleKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback RedeemPointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RedeemPointsKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaleKeyedOperationCompleted;
        
        private System.Threading.SendOrPostCallback TransferBalanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback VoidSaleOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Giftcard() {
            this.Url = global::PrinoLix.Properties.Settings.Default.PrinoLix_net_merchantware_ps11_Giftcard;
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
        
        public event ActivateCardCompletedEventHandler ActivateCardCompleted;
        
        public event ActivateCardKeyedCompletedEventHandler ActivateCardKeyedCompleted;
        
        public event AddPointsCompletedEventHandler AddPointsCompleted;
        
        public event AddPointsKeyedCompletedEventHandler AddPointsKeyedCompleted;
        
        public event AddValueCompletedEventHandler AddValueCompleted;
        
        public event AddValueKeyedCompletedEventHandler AddValueKeyedCompleted;
        
        public event ApplyTipCompletedEventHandler ApplyTipCompleted;
        
        public event BalanceInquiryCompletedEventHandler BalanceInquiryCompleted;
        
        public event BalanceInquiryKeyedCompletedEventHandler BalanceInquiryKeyedCompleted;
        
        public event ForceSaleCompletedEventHandler ForceSaleCompleted;
        
        public event ForceSaleKeyedCompletedEventHandler ForceSaleKeyedCompleted;
        
        public event RedeemPointsCompletedEventHandler RedeemPointsCompleted;
        
        public event RedeemPointsKeyedCompletedEventHandler RedeemPointsKeyedCompleted;
        
        public event RetrieveTransactionsCompletedEventHandler RetrieveTransactionsCompleted;
        
        public event SaleCompletedEventHandler SaleCompleted;
        
        public event SaleKeyedCompletedEventHandler SaleKeyedCompleted;
        
        public event TransferBalanceCompletedEventHandler TransferBalanceCompleted;
        
        public event VoidSaleCompletedEventHandler VoidSaleCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/ActivateCard", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 ActivateCard(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            object[] results = this.Invoke("ActivateCard", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void ActivateCardAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            this.ActivateCardAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, extraData, null);
        }
        
        public void ActivateCardAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData, object userState) {
            if ((this.ActivateCardOperationCompleted == null)) {
                this.ActivateCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateCardOperationCompleted);
            }
            this.InvokeAsync("ActivateCard", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData}, this.ActivateCardOperationCompleted, userState);
        }
        
        private void OnActivateCardOperationCompleted(object arg) {
            if ((this.ActivateCardCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateCardCompleted(this, new ActivateCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/ActivateCardKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 ActivateCardKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            object[] results = this.Invoke("ActivateCardKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void ActivateCardKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            this.ActivateCardKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, extraData, null);
        }
        
        public void ActivateCardKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData, object userState) {
            if ((this.ActivateCardKeyedOperationCompleted == null)) {
                this.ActivateCardKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateCardKeyedOperationCompleted);
            }
            this.InvokeAsync("ActivateCardKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData}, this.ActivateCardKeyedOperationCompleted, userState);
        }
        
        private void OnActivateCardKeyedOperationCompleted(object arg) {
            if ((this.ActivateCardKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateCardKeyedCompleted(this, new ActivateCardKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/AddPoints", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftLoyaltyResponse4 AddPoints(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            object[] results = this.Invoke("AddPoints", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData});
            return ((GiftLoyaltyResponse4)(results[0]));
        }
        
        public void AddPointsAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            this.AddPointsAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, extraData, null);
        }
        
        public void AddPointsAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData, object userState) {
            if ((this.AddPointsOperationCompleted == null)) {
                this.AddPointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddPointsOperationCompleted);
            }
            this.InvokeAsync("AddPoints", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData}, this.AddPointsOperationCompleted, userState);
        }
        
        private void OnAddPointsOperationCompleted(object arg) {
            if ((this.AddPointsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddPointsCompleted(this, new AddPointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/AddPointsKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftLoyaltyResponse4 AddPointsKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            object[] results = this.Invoke("AddPointsKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData});
            return ((GiftLoyaltyResponse4)(results[0]));
        }
        
        public void AddPointsKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            this.AddPointsKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, extraData, null);
        }
        
        public void AddPointsKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData, object userState) {
            if ((this.AddPointsKeyedOperationCompleted == null)) {
                this.AddPointsKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddPointsKeyedOperationCompleted);
            }
            this.InvokeAsync("AddPointsKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData}, this.AddPointsKeyedOperationCompleted, userState);
        }
        
        private void OnAddPointsKeyedOperationCompleted(object arg) {
            if ((this.AddPointsKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddPointsKeyedCompleted(this, new AddPointsKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/AddValue", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 AddValue(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            object[] results = this.Invoke("AddValue", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void AddValueAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            this.AddValueAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, extraData, null);
        }
        
        public void AddValueAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData, object userState) {
            if ((this.AddValueOperationCompleted == null)) {
                this.AddValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddValueOperationCompleted);
            }
            this.InvokeAsync("AddValue", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData}, this.AddValueOperationCompleted, userState);
        }
        
        private void OnAddValueOperationCompleted(object arg) {
            if ((this.AddValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddValueCompleted(this, new AddValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/AddValueKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 AddValueKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            object[] results = this.Invoke("AddValueKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void AddValueKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            this.AddValueKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, extraData, null);
        }
        
        public void AddValueKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData, object userState) {
            if ((this.AddValueKeyedOperationCompleted == null)) {
                this.AddValueKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddValueKeyedOperationCompleted);
            }
            this.InvokeAsync("AddValueKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData}, this.AddValueKeyedOperationCompleted, userState);
        }
        
        private void OnAddValueKeyedOperationCompleted(object arg) {
            if ((this.AddValueKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddValueKeyedCompleted(this, new AddValueKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/ApplyTip", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 ApplyTip(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string token, string extraData) {
            object[] results = this.Invoke("ApplyTip", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        token,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void ApplyTipAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string token, string extraData) {
            this.ApplyTipAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, token, extraData, null);
        }
        
        public void ApplyTipAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string token, string extraData, object userState) {
            if ((this.ApplyTipOperationCompleted == null)) {
                this.ApplyTipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyTipOperationCompleted);
            }
            this.InvokeAsync("ApplyTip", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        token,
                        extraData}, this.ApplyTipOperationCompleted, userState);
        }
        
        private void OnApplyTipOperationCompleted(object arg) {
            if ((this.ApplyTipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyTipCompleted(this, new ApplyTipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/BalanceInquiry", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftLoyaltyResponse4 BalanceInquiry(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string trackData, string extraData) {
            object[] results = this.Invoke("BalanceInquiry", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        trackData,
                        extraData});
            return ((GiftLoyaltyResponse4)(results[0]));
        }
        
        public void BalanceInquiryAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string trackData, string extraData) {
            this.BalanceInquiryAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, trackData, extraData, null);
        }
        
        public void BalanceInquiryAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string trackData, string extraData, object userState) {
            if ((this.BalanceInquiryOperationCompleted == null)) {
                this.BalanceInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBalanceInquiryOperationCompleted);
            }
            this.InvokeAsync("BalanceInquiry", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        trackData,
                        extraData}, this.BalanceInquiryOperationCompleted, userState);
        }
        
        private void OnBalanceInquiryOperationCompleted(object arg) {
            if ((this.BalanceInquiryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BalanceInquiryCompleted(this, new BalanceInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/BalanceInquiryKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftLoyaltyResponse4 BalanceInquiryKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string cardNumber, string extraData) {
            object[] results = this.Invoke("BalanceInquiryKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        cardNumber,
                        extraData});
            return ((GiftLoyaltyResponse4)(results[0]));
        }
        
        public void BalanceInquiryKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string cardNumber, string extraData) {
            this.BalanceInquiryKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, cardNumber, extraData, null);
        }
        
        public void BalanceInquiryKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string cardNumber, string extraData, object userState) {
            if ((this.BalanceInquiryKeyedOperationCompleted == null)) {
                this.BalanceInquiryKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBalanceInquiryKeyedOperationCompleted);
            }
            this.InvokeAsync("BalanceInquiryKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        cardNumber,
                        extraData}, this.BalanceInquiryKeyedOperationCompleted, userState);
        }
        
        private void OnBalanceInquiryKeyedOperationCompleted(object arg) {
            if ((this.BalanceInquiryKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BalanceInquiryKeyedCompleted(this, new BalanceInquiryKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/ForceSale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 ForceSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            object[] results = this.Invoke("ForceSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void ForceSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            this.ForceSaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, extraData, null);
        }
        
        public void ForceSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData, object userState) {
            if ((this.ForceSaleOperationCompleted == null)) {
                this.ForceSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceSaleOperationCompleted);
            }
            this.InvokeAsync("ForceSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData}, this.ForceSaleOperationCompleted, userState);
        }
        
        private void OnForceSaleOperationCompleted(object arg) {
            if ((this.ForceSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceSaleCompleted(this, new ForceSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/ForceSaleKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 ForceSaleKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            object[] results = this.Invoke("ForceSaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void ForceSaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            this.ForceSaleKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, extraData, null);
        }
        
        public void ForceSaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData, object userState) {
            if ((this.ForceSaleKeyedOperationCompleted == null)) {
                this.ForceSaleKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceSaleKeyedOperationCompleted);
            }
            this.InvokeAsync("ForceSaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData}, this.ForceSaleKeyedOperationCompleted, userState);
        }
        
        private void OnForceSaleKeyedOperationCompleted(object arg) {
            if ((this.ForceSaleKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceSaleKeyedCompleted(this, new ForceSaleKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/RedeemPoints", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftLoyaltyResponse4 RedeemPoints(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            object[] results = this.Invoke("RedeemPoints", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData});
            return ((GiftLoyaltyResponse4)(results[0]));
        }
        
        public void RedeemPointsAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            this.RedeemPointsAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, extraData, null);
        }
        
        public void RedeemPointsAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData, object userState) {
            if ((this.RedeemPointsOperationCompleted == null)) {
                this.RedeemPointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRedeemPointsOperationCompleted);
            }
            this.InvokeAsync("RedeemPoints", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData}, this.RedeemPointsOperationCompleted, userState);
        }
        
        private void OnRedeemPointsOperationCompleted(object arg) {
            if ((this.RedeemPointsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RedeemPointsCompleted(this, new RedeemPointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/RedeemPointsKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftLoyaltyResponse4 RedeemPointsKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            object[] results = this.Invoke("RedeemPointsKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData});
            return ((GiftLoyaltyResponse4)(results[0]));
        }
        
        public void RedeemPointsKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            this.RedeemPointsKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, extraData, null);
        }
        
        public void RedeemPointsKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData, object userState) {
            if ((this.RedeemPointsKeyedOperationCompleted == null)) {
                this.RedeemPointsKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRedeemPointsKeyedOperationCompleted);
            }
            this.InvokeAsync("RedeemPointsKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData}, this.RedeemPointsKeyedOperationCompleted, userState);
        }
        
        private void OnRedeemPointsKeyedOperationCompleted(object arg) {
            if ((this.RedeemPointsKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RedeemPointsKeyedCompleted(this, new RedeemPointsKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/RetrieveTransactions", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftSummary4 RetrieveTransactions(string merchantName, string merchantSiteId, string merchantKey, string extraData) {
            object[] results = this.Invoke("RetrieveTransactions", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        extraData});
            return ((GiftSummary4)(results[0]));
        }
        
        public void RetrieveTransactionsAsync(string merchantName, string merchantSiteId, string merchantKey, string extraData) {
            this.RetrieveTransactionsAsync(merchantName, merchantSiteId, merchantKey, extraData, null);
        }
        
        public void RetrieveTransactionsAsync(string merchantName, string merchantSiteId, string merchantKey, string extraData, object userState) {
            if ((this.RetrieveTransactionsOperationCompleted == null)) {
                this.RetrieveTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveTransactionsOperationCompleted);
            }
            this.InvokeAsync("RetrieveTransactions", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        extraData}, this.RetrieveTransactionsOperationCompleted, userState);
        }
        
        private void OnRetrieveTransactionsOperationCompleted(object arg) {
            if ((this.RetrieveTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveTransactionsCompleted(this, new RetrieveTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/Sale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 Sale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            object[] results = this.Invoke("Sale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void SaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData) {
            this.SaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, extraData, null);
        }
        
        public void SaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData, object userState) {
            if ((this.SaleOperationCompleted == null)) {
                this.SaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaleOperationCompleted);
            }
            this.InvokeAsync("Sale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        extraData}, this.SaleOperationCompleted, userState);
        }
        
        private void OnSaleOperationCompleted(object arg) {
            if ((this.SaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaleCompleted(this, new SaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/SaleKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 SaleKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            object[] results = this.Invoke("SaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void SaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData) {
            this.SaleKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, extraData, null);
        }
        
        public void SaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData, object userState) {
            if ((this.SaleKeyedOperationCompleted == null)) {
                this.SaleKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaleKeyedOperationCompleted);
            }
            this.InvokeAsync("SaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        extraData}, this.SaleKeyedOperationCompleted, userState);
        }
        
        private void OnSaleKeyedOperationCompleted(object arg) {
            if ((this.SaleKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaleKeyedCompleted(this, new SaleKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/TransferBalance", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 TransferBalance(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string sourceCardNumber, string recipientCardNumber, string extraData) {
            object[] results = this.Invoke("TransferBalance", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        sourceCardNumber,
                        recipientCardNumber,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void TransferBalanceAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string sourceCardNumber, string recipientCardNumber, string extraData) {
            this.TransferBalanceAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, sourceCardNumber, recipientCardNumber, extraData, null);
        }
        
        public void TransferBalanceAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string sourceCardNumber, string recipientCardNumber, string extraData, object userState) {
            if ((this.TransferBalanceOperationCompleted == null)) {
                this.TransferBalanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransferBalanceOperationCompleted);
            }
            this.InvokeAsync("TransferBalance", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        sourceCardNumber,
                        recipientCardNumber,
                        extraData}, this.TransferBalanceOperationCompleted, userState);
        }
        
        private void OnTransferBalanceOperationCompleted(object arg) {
            if ((this.TransferBalanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TransferBalanceCompleted(this, new TransferBalanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Giftcard/VoidSale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Giftcard", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GiftResponse4 VoidSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string extraData) {
            object[] results = this.Invoke("VoidSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        extraData});
            return ((GiftResponse4)(results[0]));
        }
        
        public void VoidSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string extraData) {
            this.VoidSaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, token, extraData, null);
        }
        
        public void VoidSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string extraData, object userState) {
            if ((this.VoidSaleOperationCompleted == null)) {
                this.VoidSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVoidSaleOperationCompleted);
            }
            this.InvokeAsync("VoidSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        extraData}, this.VoidSaleOperationCompleted, userState);
        }
        
        private void OnVoidSaleOperationCompleted(object arg) {
            if ((this.VoidSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VoidSaleCompleted(this, new VoidSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
