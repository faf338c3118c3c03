namespace PrinoLix.net.merchantware.ps1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CreditSoap", Namespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/")]
    public class Credit : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback ApplyTipOperationCompleted;
        private System.Threading.SendOrPostCallback CaptureSignatureTiffOperationCompleted;
        private System.Threading.SendOrPostCallback CaptureSignatureVectorOperationCompleted;
        private System.Threading.SendOrPostCallback DebitSaleOperationCompleted;
        private System.Threading.SendOrPostCallback ForceSaleOperationCompleted;
        private System.Threading.SendOrPostCallback Level2SaleOperationCompleted;
        private System.Threading.SendOrPostCallback Level2SaleKeyedOperationCompleted;
        private System.Threading.SendOrPostCallback PostAuthorizationOperationCompleted;
        private System.Threading.SendOrPostCallback PreAuthorizationOperationCompleted;
        private System.Threading.SendOrPostCallback PreAuthorizationKeyedOperationCompleted;
        private System.Threading.SendOrPostCallback RefundOperationCompleted;
        private System.Threading.SendOrPostCallback RepeatSaleOperationCompleted;
        private System.Threading.SendOrPostCallback SaleOperationCompleted;
        private System.Threading.SendOrPostCallback SaleKeyedOperationCompleted;
        private System.Threading.SendOrPostCallback SettleBatchOperationCompleted;
        private System.Threading.SendOrPostCallback VoidPreAuthorizationOperationCompleted;
        private System.Threading.SendOrPostCallback VoidOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;
        public Credit() {
            this.Url = global::PrinoLix.Properties.Settings.Default.RenraVelCard_net_merchantware_ps1_Credit;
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

        public event ApplyTipCompletedEventHandler ApplyTipCompleted;

        public event CaptureSignatureTiffCompletedEventHandler CaptureSignatureTiffCompleted;

        public event CaptureSignatureVectorCompletedEventHandler CaptureSignatureVectorCompleted;

        public event DebitSaleCompletedEventHandler DebitSaleCompleted;

        public event ForceSaleCompletedEventHandler ForceSaleCompleted;

        public event Level2SaleCompletedEventHandler Level2SaleCompleted;

        public event Level2SaleKeyedCompletedEventHandler Level2SaleKeyedCompleted;

        public event PostAuthorizationCompletedEventHandler PostAuthorizationCompleted;

        public event PreAuthorizationCompletedEventHandler PreAuthorizationCompleted;

        public event PreAuthorizationKeyedCompletedEventHandler PreAuthorizationKeyedCompleted;

        public event RefundCompletedEventHandler RefundCompleted;

        public event RepeatSaleCompletedEventHandler RepeatSaleCompleted;

        public event SaleCompletedEventHandler SaleCompleted;

        public event SaleKeyedCompletedEventHandler SaleKeyedCompleted;

        public event SettleBatchCompletedEventHandler SettleBatchCompleted;

        public event VoidPreAuthorizationCompletedEventHandler VoidPreAuthorizationCompleted;

        public event VoidCompletedEventHandler VoidCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/ApplyTip", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 ApplyTip(string merchantName, string merchantSiteId, string merchantKey, string token, string tipAmount) {
            object[] results = this.Invoke("ApplyTip", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        tipAmount});
            return ((CreditResponse4)(results[0]));
        }

        public void ApplyTipAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string tipAmount) {
            this.ApplyTipAsync(merchantName, merchantSiteId, merchantKey, token, tipAmount, null);
        }

        public void ApplyTipAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string tipAmount, object userState) {
            if ((this.ApplyTipOperationCompleted == null)) {
                this.ApplyTipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyTipOperationCompleted);
            }
            this.InvokeAsync("ApplyTip", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        tipAmount}, this.ApplyTipOperationCompleted, userState);
        }
        
        private void OnApplyTipOperationCompleted(object arg) {
            if ((this.ApplyTipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyTipCompleted(this, new ApplyTipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/CaptureSignatureTiff" +
            "", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SignatureResponse4 CaptureSignatureTiff(string merchantName, string merchantSiteId, string merchantKey, string token, string imageData) {
            object[] results = this.Invoke("CaptureSignatureTiff", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        imageData});
            return ((SignatureResponse4)(results[0]));
        }

        public void CaptureSignatureTiffAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string imageData) {
            this.CaptureSignatureTiffAsync(merchantName, merchantSiteId, merchantKey, token, imageData, null);
        }

        public void CaptureSignatureTiffAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string imageData, object userState) {
            if ((this.CaptureSignatureTiffOperationCompleted == null)) {
                this.CaptureSignatureTiffOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCaptureSignatureTiffOperationCompleted);
            }
            this.InvokeAsync("CaptureSignatureTiff", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        imageData}, this.CaptureSignatureTiffOperationCompleted, userState);
        }
        
        private void OnCaptureSignatureTiffOperationCompleted(object arg) {
            if ((this.CaptureSignatureTiffCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CaptureSignatureTiffCompleted(this, new CaptureSignatureTiffCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/CaptureSignatureVect" +
            "or", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SignatureResponse4 CaptureSignatureVector(string merchantName, string merchantSiteId, string merchantKey, string token, string imageData) {
            object[] results = this.Invoke("CaptureSignatureVector", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        imageData});
            return ((SignatureResponse4)(results[0]));
        }

        public void CaptureSignatureVectorAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string imageData) {
            this.CaptureSignatureVectorAsync(merchantName, merchantSiteId, merchantKey, token, imageData, null);
        }

        public void CaptureSignatureVectorAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string imageData, object userState) {
            if ((this.CaptureSignatureVectorOperationCompleted == null)) {
                this.CaptureSignatureVectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCaptureSignatureVectorOperationCompleted);
            }
            this.InvokeAsync("CaptureSignatureVector", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        imageData}, this.CaptureSignatureVectorOperationCompleted, userState);
        }
        
        private void OnCaptureSignatureVectorOperationCompleted(object arg) {
            if ((this.CaptureSignatureVectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CaptureSignatureVectorCompleted(this, new CaptureSignatureVectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/DebitSale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 DebitSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string pinBlock, string pinKsn, string surchargeAmount, string cashbackAmount, string forceDuplicate, string registerNumber) {
            object[] results = this.Invoke("DebitSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        pinBlock,
                        pinKsn,
                        surchargeAmount,
                        cashbackAmount,
                        forceDuplicate,
                        registerNumber});
            return ((CreditResponse4)(results[0]));
        }

        public void DebitSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string pinBlock, string pinKsn, string surchargeAmount, string cashbackAmount, string forceDuplicate, string registerNumber) {
            this.DebitSaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, pinBlock, pinKsn, surchargeAmount, cashbackAmount, forceDuplicate, registerNumber, null);
        }

        public void DebitSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string pinBlock, string pinKsn, string surchargeAmount, string cashbackAmount, string forceDuplicate, string registerNumber, object userState) {
            if ((this.DebitSaleOperationCompleted == null)) {
                this.DebitSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDebitSaleOperationCompleted);
            }
            this.InvokeAsync("DebitSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        pinBlock,
                        pinKsn,
                        surchargeAmount,
                        cashbackAmount,
                        forceDuplicate,
                        registerNumber}, this.DebitSaleOperationCompleted, userState);
        }
        
        private void OnDebitSaleOperationCompleted(object arg) {
            if ((this.DebitSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DebitSaleCompleted(this, new DebitSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/ForceSale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 ForceSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string authorizationCode, string amount, string cardNumber, string expirationDate, string cardholder, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("ForceSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        authorizationCode,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void ForceSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string authorizationCode, string amount, string cardNumber, string expirationDate, string cardholder, string registerNumber, string merchantTransactionId) {
            this.ForceSaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, authorizationCode, amount, cardNumber, expirationDate, cardholder, registerNumber, merchantTransactionId, null);
        }

        public void ForceSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string authorizationCode, string amount, string cardNumber, string expirationDate, string cardholder, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.ForceSaleOperationCompleted == null)) {
                this.ForceSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForceSaleOperationCompleted);
            }
            this.InvokeAsync("ForceSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        authorizationCode,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        registerNumber,
                        merchantTransactionId}, this.ForceSaleOperationCompleted, userState);
        }
        
        private void OnForceSaleOperationCompleted(object arg) {
            if ((this.ForceSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForceSaleCompleted(this, new ForceSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/Level2Sale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditLevel2Response4 Level2Sale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string customerCode, string poNumber, string taxAmount, string forceDuplicate, string registerNumber, string merchantTransactionId, string entryMode) {
            object[] results = this.Invoke("Level2Sale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        customerCode,
                        poNumber,
                        taxAmount,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId,
                        entryMode});
            return ((CreditLevel2Response4)(results[0]));
        }

        public void Level2SaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string customerCode, string poNumber, string taxAmount, string forceDuplicate, string registerNumber, string merchantTransactionId, string entryMode) {
            this.Level2SaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, customerCode, poNumber, taxAmount, forceDuplicate, registerNumber, merchantTransactionId, entryMode, null);
        }

        public void Level2SaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string customerCode, string poNumber, string taxAmount, string forceDuplicate, string registerNumber, string merchantTransactionId, string entryMode, object userState) {
            if ((this.Level2SaleOperationCompleted == null)) {
                this.Level2SaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLevel2SaleOperationCompleted);
            }
            this.InvokeAsync("Level2Sale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        customerCode,
                        poNumber,
                        taxAmount,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId,
                        entryMode}, this.Level2SaleOperationCompleted, userState);
        }
        
        private void OnLevel2SaleOperationCompleted(object arg) {
            if ((this.Level2SaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Level2SaleCompleted(this, new Level2SaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/Level2SaleKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditLevel2Response4 Level2SaleKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string customerCode, string poNumber, string taxAmount, string forceDuplicate, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("Level2SaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        avsStreetAddress,
                        avsStreetZipCode,
                        cardSecurityCode,
                        customerCode,
                        poNumber,
                        taxAmount,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditLevel2Response4)(results[0]));
        }

        public void Level2SaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string customerCode, string poNumber, string taxAmount, string forceDuplicate, string registerNumber, string merchantTransactionId) {
            this.Level2SaleKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, expirationDate, cardholder, avsStreetAddress, avsStreetZipCode, cardSecurityCode, customerCode, poNumber, taxAmount, forceDuplicate, registerNumber, merchantTransactionId, null);
        }

        public void Level2SaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string customerCode, string poNumber, string taxAmount, string forceDuplicate, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.Level2SaleKeyedOperationCompleted == null)) {
                this.Level2SaleKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLevel2SaleKeyedOperationCompleted);
            }
            this.InvokeAsync("Level2SaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        avsStreetAddress,
                        avsStreetZipCode,
                        cardSecurityCode,
                        customerCode,
                        poNumber,
                        taxAmount,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId}, this.Level2SaleKeyedOperationCompleted, userState);
        }
        
        private void OnLevel2SaleKeyedOperationCompleted(object arg) {
            if ((this.Level2SaleKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Level2SaleKeyedCompleted(this, new Level2SaleKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/PostAuthorization", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 PostAuthorization(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string amount, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("PostAuthorization", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        amount,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void PostAuthorizationAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string amount, string registerNumber, string merchantTransactionId) {
            this.PostAuthorizationAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, token, amount, registerNumber, merchantTransactionId, null);
        }

        public void PostAuthorizationAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string amount, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.PostAuthorizationOperationCompleted == null)) {
                this.PostAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostAuthorizationOperationCompleted);
            }
            this.InvokeAsync("PostAuthorization", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        amount,
                        registerNumber,
                        merchantTransactionId}, this.PostAuthorizationOperationCompleted, userState);
        }
        
        private void OnPostAuthorizationOperationCompleted(object arg) {
            if ((this.PostAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PostAuthorizationCompleted(this, new PostAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/PreAuthorization", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 PreAuthorization(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string registerNumber, string merchantTransactionId, string entryMode) {
            object[] results = this.Invoke("PreAuthorization", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        registerNumber,
                        merchantTransactionId,
                        entryMode});
            return ((CreditResponse4)(results[0]));
        }

        public void PreAuthorizationAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string registerNumber, string merchantTransactionId, string entryMode) {
            this.PreAuthorizationAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, registerNumber, merchantTransactionId, entryMode, null);
        }

        public void PreAuthorizationAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string registerNumber, string merchantTransactionId, string entryMode, object userState) {
            if ((this.PreAuthorizationOperationCompleted == null)) {
                this.PreAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPreAuthorizationOperationCompleted);
            }
            this.InvokeAsync("PreAuthorization", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        registerNumber,
                        merchantTransactionId,
                        entryMode}, this.PreAuthorizationOperationCompleted, userState);
        }
        
        private void OnPreAuthorizationOperationCompleted(object arg) {
            if ((this.PreAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PreAuthorizationCompleted(this, new PreAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/PreAuthorizationKe" +
            "yed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 PreAuthorizationKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("PreAuthorizationKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        avsStreetAddress,
                        avsStreetZipCode,
                        cardSecurityCode,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void PreAuthorizationKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string registerNumber, string merchantTransactionId) {
            this.PreAuthorizationKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, expirationDate, cardholder, avsStreetAddress, avsStreetZipCode, cardSecurityCode, registerNumber, merchantTransactionId, null);
        }

        public void PreAuthorizationKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.PreAuthorizationKeyedOperationCompleted == null)) {
                this.PreAuthorizationKeyedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPreAuthorizationKeyedOperationCompleted);
            }
            this.InvokeAsync("PreAuthorizationKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        avsStreetAddress,
                        avsStreetZipCode,
                        cardSecurityCode,
                        registerNumber,
                        merchantTransactionId}, this.PreAuthorizationKeyedOperationCompleted, userState);
        }
        
        private void OnPreAuthorizationKeyedOperationCompleted(object arg) {
            if ((this.PreAuthorizationKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PreAuthorizationKeyedCompleted(this, new PreAuthorizationKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/Refund", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 Refund(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string overrideAmount, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("Refund", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        overrideAmount,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void RefundAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string overrideAmount, string registerNumber, string merchantTransactionId) {
            this.RefundAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, token, overrideAmount, registerNumber, merchantTransactionId, null);
        }

        public void RefundAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string overrideAmount, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.RefundOperationCompleted == null)) {
                this.RefundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefundOperationCompleted);
            }
            this.InvokeAsync("Refund", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        overrideAmount,
                        registerNumber,
                        merchantTransactionId}, this.RefundOperationCompleted, userState);
        }
        
        private void OnRefundOperationCompleted(object arg) {
            if ((this.RefundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefundCompleted(this, new RefundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/RepeatSale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 RepeatSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string overrideAmount, string expirationDate, string avsStreetAddress, string avsStreetZipCode, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("RepeatSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        overrideAmount,
                        expirationDate,
                        avsStreetAddress,
                        avsStreetZipCode,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void RepeatSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string overrideAmount, string expirationDate, string avsStreetAddress, string avsStreetZipCode, string registerNumber, string merchantTransactionId) {
            this.RepeatSaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, token, overrideAmount, expirationDate, avsStreetAddress, avsStreetZipCode, registerNumber, merchantTransactionId, null);
        }

        public void RepeatSaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string overrideAmount, string expirationDate, string avsStreetAddress, string avsStreetZipCode, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.RepeatSaleOperationCompleted == null)) {
                this.RepeatSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRepeatSaleOperationCompleted);
            }
            this.InvokeAsync("RepeatSale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        token,
                        overrideAmount,
                        expirationDate,
                        avsStreetAddress,
                        avsStreetZipCode,
                        registerNumber,
                        merchantTransactionId}, this.RepeatSaleOperationCompleted, userState);
        }
        
        private void OnRepeatSaleOperationCompleted(object arg) {
            if ((this.RepeatSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RepeatSaleCompleted(this, new RepeatSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/Sale", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 Sale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string forceDuplicate, string registerNumber, string merchantTransactionId, string entryMode) {
            object[] results = this.Invoke("Sale", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        trackData,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId,
                        entryMode});
            return ((CreditResponse4)(results[0]));
        }

        public void SaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string forceDuplicate, string registerNumber, string merchantTransactionId, string entryMode) {
            this.SaleAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, trackData, forceDuplicate, registerNumber, merchantTransactionId, entryMode, null);
        }

        public void SaleAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string forceDuplicate, string registerNumber, string merchantTransactionId, string entryMode, object userState) {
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
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId,
                        entryMode}, this.SaleOperationCompleted, userState);
        }
        
        private void OnSaleOperationCompleted(object arg) {
            if ((this.SaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaleCompleted(this, new SaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/SaleKeyed", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 SaleKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string forceDuplicate, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("SaleKeyed", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        invoiceNumber,
                        amount,
                        cardNumber,
                        expirationDate,
                        cardholder,
                        avsStreetAddress,
                        avsStreetZipCode,
                        cardSecurityCode,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void SaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string forceDuplicate, string registerNumber, string merchantTransactionId) {
            this.SaleKeyedAsync(merchantName, merchantSiteId, merchantKey, invoiceNumber, amount, cardNumber, expirationDate, cardholder, avsStreetAddress, avsStreetZipCode, cardSecurityCode, forceDuplicate, registerNumber, merchantTransactionId, null);
        }

        public void SaleKeyedAsync(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string expirationDate, string cardholder, string avsStreetAddress, string avsStreetZipCode, string cardSecurityCode, string forceDuplicate, string registerNumber, string merchantTransactionId, object userState) {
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
                        expirationDate,
                        cardholder,
                        avsStreetAddress,
                        avsStreetZipCode,
                        cardSecurityCode,
                        forceDuplicate,
                        registerNumber,
                        merchantTransactionId}, this.SaleKeyedOperationCompleted, userState);
        }
        
        private void OnSaleKeyedOperationCompleted(object arg) {
            if ((this.SaleKeyedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaleKeyedCompleted(this, new SaleKeyedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/SettleBatch", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BatchResponse4 SettleBatch(string merchantName, string merchantSiteId, string merchantKey) {
            object[] results = this.Invoke("SettleBatch", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey});
            return ((BatchResponse4)(results[0]));
        }

        public void SettleBatchAsync(string merchantName, string merchantSiteId, string merchantKey) {
            this.SettleBatchAsync(merchantName, merchantSiteId, merchantKey, null);
        }

        public void SettleBatchAsync(string merchantName, string merchantSiteId, string merchantKey, object userState) {
            if ((this.SettleBatchOperationCompleted == null)) {
                this.SettleBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSettleBatchOperationCompleted);
            }
            this.InvokeAsync("SettleBatch", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey}, this.SettleBatchOperationCompleted, userState);
        }
        
        private void OnSettleBatchOperationCompleted(object arg) {
            if ((this.SettleBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SettleBatchCompleted(this, new SettleBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/VoidPreAuthorization" +
            "", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 VoidPreAuthorization(string merchantName, string merchantSiteId, string merchantKey, string token, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("VoidPreAuthorization", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void VoidPreAuthorizationAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string registerNumber, string merchantTransactionId) {
            this.VoidPreAuthorizationAsync(merchantName, merchantSiteId, merchantKey, token, registerNumber, merchantTransactionId, null);
        }

        public void VoidPreAuthorizationAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.VoidPreAuthorizationOperationCompleted == null)) {
                this.VoidPreAuthorizationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVoidPreAuthorizationOperationCompleted);
            }
            this.InvokeAsync("VoidPreAuthorization", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        registerNumber,
                        merchantTransactionId}, this.VoidPreAuthorizationOperationCompleted, userState);
        }
        
        private void OnVoidPreAuthorizationOperationCompleted(object arg) {
            if ((this.VoidPreAuthorizationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VoidPreAuthorizationCompleted(this, new VoidPreAuthorizationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.merchantwarehouse.com/merchantware/40/Credit/Void", RequestNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", ResponseNamespace="http://schemas.merchantwarehouse.com/merchantware/40/Credit/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreditResponse4 Void(string merchantName, string merchantSiteId, string merchantKey, string token, string registerNumber, string merchantTransactionId) {
            object[] results = this.Invoke("Void", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        registerNumber,
                        merchantTransactionId});
            return ((CreditResponse4)(results[0]));
        }

        public void VoidAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string registerNumber, string merchantTransactionId) {
            this.VoidAsync(merchantName, merchantSiteId, merchantKey, token, registerNumber, merchantTransactionId, null);
        }

        public void VoidAsync(string merchantName, string merchantSiteId, string merchantKey, string token, string registerNumber, string merchantTransactionId, object userState) {
            if ((this.VoidOperationCompleted == null)) {
                this.VoidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVoidOperationCompleted);
            }
            this.InvokeAsync("Void", new object[] {
                        merchantName,
                        merchantSiteId,
                        merchantKey,
                        token,
                        registerNumber,
                        merchantTransactionId}, this.VoidOperationCompleted, userState);
        }
        
        private void OnVoidOperationCompleted(object arg) {
            if ((this.VoidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VoidCompleted(this, new VoidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
