/*
 * Runs card payments against the UCharge R2 service over a WCF channel. Each public operation
 * builds a UCRequest that carries the configured user ID and password, sends it through
 * ucClientDoTransaction, and maps the returned action code and fields onto the add-in's response
 * types. The constructor reads the DLL's app settings first, because they supply the credentials,
 * both endpoint values, the pinpad port and the last endpoint used. Any failed service call
 * switches the shared ucClient to the other endpoint and then rethrows, so the next call goes to
 * the other endpoint but the failed one is not retried. Amounts travel as whole cents in strings
 * and come back divided by 100.
 */
namespace UChargePaymentAddIn.AddInImp
{
    using System;
    using System.Configuration;
    using System.Reflection;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using log4net;

    using Jalvania.AddIn.Hardware;
    using Jalvania.AddIn.Tender;
    using Jalvania.AddIn.Tender.CreditCard;

    using ObvoTro;
    using UChargePaymentAddIn.UChargeSvcR2;
    using UCRequest = UChargePaymentAddIn.UChargeSvcR2.UCRequest;
    using UCResponse = UChargePaymentAddIn.UChargeSvcR2.UCResponse;

    /// <summary>
    /// Processor logic that talks to the UCharge R2 transaction service
    /// </summary>
    internal class UChargeR2ProcessorLogic : IProcessorLogic
    {
        /// <summary>
        /// the used log4net logger for this class
        /// </summary>
        protected readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// session ID a Guid which identify a unique AddIn intialization
        /// </summary>
        private Guid sessionID = Guid.NewGuid();

        /// <summary>
        /// Last config saved values
        /// </summary>
        private Configuration config = frmConfiguration.GetDllConfiguration(Assembly.GetExecutingAssembly());

        /// <summary>
        /// The UChargeClient
        /// </summary>
        private IUChargeTransaction ucClient;

        /// <summary>
        /// Instantiates a new instance of the UChargeProcessorLogic class.
        /// Read Config setting and create client 
        /// </summary>
        public UChargeR2ProcessorLogic()
        {
            // Each instance gets a fresh session Guid, so log lines can be tied to the
            // construction they follow.
            this.logger.Debug("Initialization guid: " + this.sessionID.ToString());
            // Must run before the endpoint choice below, since it fills EndPoint1, EndPoint2 and
            // LastUsedEndPoint from the app settings; a missing key leaves that property null.
            this.LoadConfigSetting();

            string endpoint = string.Empty;

            // always start with EndPoint1
            if (string.IsNullOrEmpty(this.LastUsedEndPoint))
            {
                // An empty or missing LastEndPoint setting starts the instance on EndPoint1.
                endpoint = this.EndPoint1;
                this.logger.Debug("LastUsedEndPoint is empty. Choosing EndPoint1");
                this.LastUsedEndPoint = endpoint;
                this.config.Save();
            }
            else if (LastUsedEndPoint != this.EndPoint1 && this.LastUsedEndPoint != this.EndPoint2)
            {
                // A recorded endpoint that equals neither EndPoint1 nor EndPoint2 is handled like
                // an empty one and falls back to EndPoint1.
                endpoint = this.EndPoint1;
                this.logger.Debug("LastUsedEndPoint is empty. Choosing EndPoint1");
                this.LastUsedEndPoint = endpoint;
                this.config.Save();
                endpoint = this.LastUsedEndPoint;
      
            }
            else
            {
                // Otherwise the recorded endpoint is reused, so after switchEndPoint has saved a
                // new LastEndPoint value, the next construction starts on that endpoint.
                endpoint = this.LastUsedEndPoint;
            }

            this.logger.Debug("Using EndPoint: " + endpoint);
            // createUCClient throws ConfigurationErrorsException when the channel cannot be built,
            // so this check handles only a null channel; in both cases construction fails rather
            // than leaving an instance without a client.
            this.ucClient = this.createUCClient(endpoint);

            if (this.ucClient != null)
            {
                this.logger.Debug("ucClient created");
            }
            else
            {
                this.logger.Error("ucClient is NULL");
                throw new ApplicationException("ucClient is NULL");
            }
        }

        /// <summary>
        /// Gets or sets the UserID (set in config file)
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// Gets or sets the Password (set in config file)
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the LastUsedEndPoint (set in config file)
        /// </summary>
        public string LastUsedEndPoint { get; set; }

        /// <summary>
        /// Gets or sets the EndPoint1 (set in config file)
        /// </summary>
        public string EndPoint1 { get; set; }

        /// <summary>
        /// Gets or sets the EndPoint2 (set in config file)
        /// </summary>
        public string EndPoint2 { get; set; }

        /// <summary>
        /// Gets or sets the PinpadComportName (set in config file)
        /// </summary>
        private string PinpadComportName { get; set; }

        /// <summary>
        /// Create client
        /// </summary>
        /// <param name="endpointName">name of endpoint</param>
        /// <returns>UC Client</returns>
        private IUChargeTransaction createUCClient(string endpointName)
        {
            try
            {
                // The endpoint string and the path of this assembly's own configuration file (the
                // DLL path plus ".config") go to CustomChannelFactory; only the channel it creates
                // is kept, not the factory.
                var factory = new CustomChannelFactory<IUChargeTransaction>(endpointName, Assembly.GetExecutingAssembly().Location + ".config");
                return factory.CreateChannel();
            }
            catch (Exception ex)
            {
                this.logger.Error("UChargeR2ProcessLogic error occurred in switchEndpoint", ex);
                // Any failure reaches the caller as ConfigurationErrorsException, with the
                // original exception kept as the inner exception.
                throw new ConfigurationErrorsException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Switch endpoint
        /// </summary>
        /// <param name="reason">reason</param>
        private void switchEndPoint(string reason)
        {
            try
            {
                // Toggles between the two configured endpoints: from EndPoint1 it moves to
                // EndPoint2, and from EndPoint2 or any other value it moves to EndPoint1.
                if (this.LastUsedEndPoint == this.EndPoint1)
                {
                    this.LastUsedEndPoint = this.EndPoint2;
                }
                else
                {
                    this.LastUsedEndPoint = this.EndPoint1;
                }

                // Writing the choice into the LastEndPoint app setting and saving lets the next
                // construction start on it; if that key is absent, the indexer yields null, the
                // assignment throws, and the catch below turns that into
                // ConfigurationErrorsException.
                this.config.AppSettings.Settings["LastEndPoint"].Value = this.LastUsedEndPoint;
                this.config.Save();
                // Replaces the shared client, so only calls made after this one use the new
                // endpoint.
                this.ucClient = this.createUCClient(this.LastUsedEndPoint);
                this.logger.Debug("switched EndPoint to " + this.LastUsedEndPoint);
            }
            catch (Exception ex)
            {
                this.logger.Error("UChargeR2ProcessLogic error occurred in switchEndpoint", ex);
                throw new ConfigurationErrorsException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Load Configuration Setting
        /// </summary> 
        private void LoadConfigSetting()
        {
            // uid and pwd stay empty strings if reading stops early, and missing keys are
            // coalesced to empty, so UserID and Password are never null after this method.
            string uid = string.Empty;
            string pwd = string.Empty;

            try
            {
                // Each key is read on its own, so a missing key leaves only that setting unread;
                // any exception is only logged.
                uid = this.ReadSetting("UserID") ?? string.Empty;
                pwd = this.ReadSetting("Password") ?? string.Empty;
                // Unlike the credentials, these may stay null when their keys are missing;
                // DoAuthorize checks PinpadComportName for null, and the constructor treats a null
                // LastUsedEndPoint as empty.
                this.PinpadComportName = this.ReadSetting("PinpadComportName");
                this.EndPoint1 = this.ReadSetting("UChargeURL");
                this.EndPoint2 = this.ReadSetting("UChargeURL2");
                this.LastUsedEndPoint = this.ReadSetting("LastEndPoint");
            }
            catch (Exception ex)
            {
                this.logger.Error("LoadConfigSetting", ex);
            }

            // Assigned after the try, so a failure while reading still leaves both properties set.
            this.UserID = uid;
            this.Password = pwd;

            // Logged even when a key was missing or an exception was caught above.
            this.logger.Debug("LoadConfigSetting Sucess");
        }

        /// <summary>
        /// Read one app setting, or null when its key is missing
        /// </summary>
        /// <param name="key">setting key</param>
        /// <returns>setting value or null</returns>
        private string ReadSetting(string key)
        {
            // The collection's indexer yields null for an unknown key instead of throwing; this
            // method turns that into a logged null return.
            KeyValueConfigurationElement element = this.config.AppSettings.Settings[key];
            if (element == null)
            {
                this.logger.Error("LoadConfigSetting missing key " + key);
                return null;
            }

            return element.Value;
        }

        /// <summary>
        /// Init a new UC transaction request
        /// </summary>
        /// <returns>UC transaction request</returns>
        private UCRequest NewUCRequest()
        {
            // Every request starts with the credentials loaded at construction; each caller then
            // adds the transaction type and its own fields.
            return new UCRequest { UCUserId = this.UserID, UCPassword = this.Password };
        }

        /// <summary>
        /// Process the UCClient Transaction
        /// </summary>
        /// <param name="req">UC Request</param>
        /// <returns>UC Response</returns>
        private UCResponse ucClientDoTransaction(UCRequest req)
        {
            // Stays null unless DoTransaction returns without throwing; only that path reaches the
            // final return.
            UCResponse resp = null;
            try
            {
                // The log entry holds the transaction type, amounts and references, but no card
                // number or track data.
                this.logger.Debug(string.Format("Sending Transaction Request. ReqType: {0}, Amount1: {1}, Amount2: {2}, VoucherNumber: {3}, UCRefCode: {4}, IsFlexUsed: {5}", req.TransactionType, req.Amount1, req.Amount2, req.VoucherNumber, req.UCRefCode, req.IsFlexUsed));
                resp = ucClient.DoTransaction(req);
            }
            catch (EndpointNotFoundException ex)
            {
                // Every catch below does the same thing: log, switch to the other endpoint, then
                // rethrow. If the switch itself fails, its ConfigurationErrorsException propagates
                // instead of the original exception.
                logger.Error(ex.Message, ex);
                switchEndPoint(ex.Message);
                throw ex;
            }
            catch (ServerTooBusyException ex)
            {
                logger.Error(ex.Message, ex);
                switchEndPoint(ex.Message);
                throw ex;
            }
            catch (CommunicationException ex)
            {
                logger.Error(ex.Message, ex);
                switchEndPoint(ex.Message);
                throw ex;
            }
            catch (TimeoutException ex)
            {
                logger.Error(ex.Message, ex);
                switchEndPoint(ex.Message);

                throw ex;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                switchEndPoint(ex.Message);
                throw ex;
            }

            return resp;
        }

        /// <summary>
        /// Sends a CreditAdjustment for an earlier transaction, identified by its RefNum, with the
        /// new tender and tip amounts in cents; for example a tender of 12.5 becomes "12.50" and
        /// then "1250". Unlike DoAuthorize, it copies the error message whatever the action code
        /// and fills no card details. Exceptions from the service call propagate out of this
        /// method.
        /// </summary>
        public ICCResponse DoAdjustment(IAuthRequest request)
        {
            var auth_request = NewUCRequest();
            var response = new UChargeAuthResponse();
            auth_request.TransactionType = "CreditAdjustment";
            auth_request.UCRefCode = request.RefNum;
            auth_request.Amount1 = request.PaymentData.TenderAmount.ToString("0.00").Replace(".", "");
            auth_request.Amount2 = request.PaymentData.TipAmount.ToString("0.00").Replace(".", "");
            var uc_response = ucClientDoTransaction(auth_request);
            response.ErrorReason = uc_response.ErrorMessage;
            // ActionCode and Verbiage are copied only when the service returned an action code;
            // otherwise the response keeps its defaults.
            if (!string.IsNullOrEmpty(uc_response.ActionCode))
            {
                response.ActionCode = uc_response.ActionCode;
                response.ResponseMessage = uc_response.Verbiage;
            }
            // Three action codes count as approved; 094 and every other code, including an empty
            // one, map to AuthorityDeclined with a false result, so the two declining branches
            // give the same outcome.
            if (uc_response.ActionCode == "000" || uc_response.ActionCode == "0P1" || uc_response.ActionCode == "010")
            {
                response.AuthorizationStatus = AuthStatus.Authorized;
                response.AuthrizationResult = true;
            }
            else if (uc_response.ActionCode == "094")
            {
                response.AuthorizationStatus = AuthStatus.AuthorityDeclined;
                response.AuthrizationResult = false;
            }
            else
            {
                response.AuthorizationStatus = AuthStatus.AuthorityDeclined;
                response.AuthrizationResult = false;
            }

            response.ApprovedTransDateTime = uc_response.LocalTransactionDateAndTime;
            // The service returns the amount in cents, so "1250" becomes 12.50; a null amount
            // gives 0, and a non-numeric one makes Convert.ToDecimal throw out of this method.
            response.AuthorizedAmount = Convert.ToDecimal(uc_response.Amount1) / 100;
            response.ApprovalCode = uc_response.ApprovalCode;
            response.RefNum = uc_response.UCRefCode;

            // The logging is wrapped so that a formatting or logger failure never changes the
            // returned response.
            try
            {
                this.logger.Debug(string.Format("ApproveCode: {0}, Action Code: {1}, AuthAmount: {2}, RefNum: {3}, AuthStatus: {4}, AuthTime: {5}", response.ApprovalCode, uc_response.ActionCode, response.AuthorizedAmount, response.RefNum, response.AuthorizationStatus, response.ApprovedTransDateTime));
            }
            catch
            {
            }

            return response;
        }

        /// <summary>
        /// Perform transaction to UCharge host server
        /// </summary>
        /// <param name="ccRequest">implementation of AuthRequest</param>
        /// <param name="reqAuthAmount">Requested authorization amount</param>
        /// <param name="msrData">MSR Data object</param>
        /// <param name="cardNumber">Card Number</param>
        /// <param name="expDate">Expiry Date</param>
        /// <param name="zipcode">Zip Code (optional. Passed for AVS checking)</param>
        /// <param name="street">street(optional. Passed for AVS checking)</param>
        /// <param name="cvvPresent">CVV present?</param>
        /// <param name="cvvData">CVV data (optional)</param>
        /// <param name="customerCode">customer code (optional/ Need Commercail card = true)</param>
        /// <param name="avsOnly">Avs Only?</param>
        /// <param name="isCommercialCard">Commercial Card?</param>
        /// <param name="forceDuplicate">Force Duplicate</param>
        /// <returns>ICCResponse object</returns>
        public ICCResponse DoAuthorize(IAuthRequest ccRequest, decimal reqAuthAmount, IMSRDeviceData msrData, string cardNumber, string expDate, string zipcode, string street, bool cvvPresent, string cvvData, string customerCode, bool avsOnly, bool isCommercialCard, bool forceDuplicate)
        {
            // Only the request itself is checked up front; the other arguments are checked by the
            // branches that use them.
            if (ccRequest == null)
            {
                throw new ApplicationException("AuthRequest cannot be null");
            }

            UCRequest auth_request = this.NewUCRequest();
            UChargeAuthResponse response = new UChargeAuthResponse();
            // Filled only from swiped data that has a member name; manual entry leaves it empty.
            string cardMember = string.Empty;

            //Start setting Request
            auth_request.Amount1 = reqAuthAmount.ToString("0.00").Replace(".", "");
            // A card counts as swiped when msrData has either track. The two tracks are sent
            // joined, and the request's card number and expiry are blanked. The card number and
            // expiry from msrData replace the parameters, and the card type and masked account
            // computed later use them.
            if (msrData != null && (!string.IsNullOrEmpty(msrData.Track1) || !string.IsNullOrEmpty(msrData.Track2)))
            {
                auth_request.TrackData = msrData.Track1 + msrData.Track2;
                auth_request.CardNumber = string.Empty;
                auth_request.ExpDate = string.Empty;
                // A swiped request never sends CVV, so presence is reported as Bypassed.
                auth_request.CvvPresence = "Bypassed";
                response.Swiped = true;
                cardNumber = msrData.CardNumber;
                expDate = msrData.ExpDate;
                if (!string.IsNullOrEmpty(msrData.MemberName))
                {
                    cardMember = msrData.MemberName.Trim();
                }
            }
            else
            {
                // Manual entry sends the card number, expiry and zip code; CVV data goes only when
                // cvvPresent is set, and the street parameter is not sent.
                auth_request.CardNumber = cardNumber;
                auth_request.ExpDate = expDate;
                auth_request.TrackData = string.Empty;
                auth_request.ZipCode = zipcode;
                if (cvvPresent)
                {
                    auth_request.CvvData = cvvData;
                    auth_request.CvvPresence = "Present";
                }
                else
                {
                    auth_request.CvvPresence = "Bypassed";
                }

                response.Swiped = false;
            }

            // AVS-only overwrites the amount set above with "000". The zip check throws before
            // anything is sent, but it runs only on this path.
            if (avsOnly == true)
            {
                auth_request.AvsOnlyTran = "True";
                auth_request.Amount1 = "000";
                if (string.IsNullOrEmpty(zipcode))
                {
                    throw new ApplicationException("Zip code is missing");
                }
            }

            // The commercial-card and duplicate flags are sent as the string "True" when requested
            // and are left unset otherwise.
            if (isCommercialCard)
            {
                auth_request.IsCommercialCard = "True";
                auth_request.CustomerCodeInCommercialCard = customerCode;
            }

            if (forceDuplicate)
            {
                auth_request.AllowDupeTran = "True";
            }

            // isDebitCard marks the two debit transaction types, which need a pinpad entry before
            // the request is sent.
            bool isDebitCard = false;
            switch (ccRequest.PaymentData.TransactionType)
            {
                case CCTransactionType.Authorize:
                case CCTransactionType.Sale:
                    // A sale or authorization that carries a pre-approval code is sent as
                    // CreditForce with that code, not as CreditPurchase.
                    auth_request.TransactionType = "CreditPurchase";
                    if (ccRequest.PaymentData != null && !string.IsNullOrEmpty(ccRequest.PaymentData.PreApprovalCode))
                    {
                        auth_request.ApprovalCode = ccRequest.PaymentData.PreApprovalCode;
                        auth_request.TransactionType = "CreditForce";
                    }

                    break;
                case CCTransactionType.SaleReturn:
                    auth_request.TransactionType = "DebitReturn";
                    isDebitCard = true;
                    break;
                case CCTransactionType.SaleDebit:
                    auth_request.TransactionType = "DebitPurchase";
                    isDebitCard = true;
                    break;
                case CCTransactionType.Return:
                case CCTransactionType.ReturnOffline:
                    auth_request.TransactionType = "CreditReturn";
                    break;
                case CCTransactionType.PreAuth:
                    auth_request.TransactionType = "CreditPreAuthorization";
                    break;
                case CCTransactionType.PreAuthComplete:
                    auth_request.TransactionType = "CreditPreAuthorizationCompletion";
                    // A completion refers to the earlier pre-authorization by RefNum when one
                    // exists. Otherwise it sends the transaction's date and the pre-approval code.
                    // With neither a RefNum nor a date, it goes out with no reference at all.
                    if (string.IsNullOrEmpty(ccRequest.PaymentData.RefNum))
                    {
                        if (ccRequest.PaymentData.TransactionDate != null)
                        {
                            if (ccRequest.PaymentData != null)
                            {
                                // The date is formatted as yyMMddHHmmss, where "HH" is a 24-hour
                                // clock.
                                auth_request.TranDateTime = ccRequest.PaymentData.TransactionDate.Value.ToString("yyMMddHHmmss");
                                auth_request.ApprovalCode = ccRequest.PaymentData.PreApprovalCode;
                            }
                        }
                    }
                    else
                    {
                        if (ccRequest.PaymentData != null)
                        {
                            auth_request.UCRefCode = ccRequest.PaymentData.RefNum;
                        }
                    }

                    break;
                default:
                    // Any other transaction type throws before the service is contacted.
                    throw new NotImplementedException("Not Implemented");
            }

            string pinPadNumber = string.Empty;
            // When any debit check fails, the method returns early with PreAuthorized status and a
            // false result, and the request is never sent.
            if (isDebitCard == true)
            {
                if (this.PinpadComportName == null)
                {
                    response.ErrorReason = "Pinpad port is not setup properly.";
                    response.AuthorizationStatus = AuthStatus.PreAuthorized;
                    response.AuthrizationResult = false;
                    return response;
                }

                // The port name must be "COM" followed by digits, so "COM3" passes while "COM" or
                // "USB1" fails; the match is case-sensitive.
                Match m = Regex.Match(this.PinpadComportName, @"^COM\d+$");
                if (!m.Success)
                {
                    response.ErrorReason = "Pinpad port name is invalid.";
                    response.AuthorizationStatus = AuthStatus.PreAuthorized;
                    response.AuthrizationResult = false;
                    return response;
                }

                // Debit needs a swipe, so a null msrData is refused here.
                if (msrData == null)
                {
                    response.ErrorReason = "Manual entry is not supported in debit transaction";
                    response.AuthorizationStatus = AuthStatus.PreAuthorized;
                    response.AuthrizationResult = false;
                    return response;
                }

                try
                {
                    // The pinpad receives the port, the swiped card number and the amount in cents
                    // as a string; any exception from it becomes a not-sent response.
                    pinPadNumber = PinpadAPI.getPinPadData(this.PinpadComportName.ToUpper(), msrData.CardNumber, (auth_request.Amount1));
                }
                catch (Exception)
                {
                    response.ErrorReason = "Failed to get Pinpad entry - Transaction not sent.";
                    response.AuthorizationStatus = AuthStatus.PreAuthorized;
                    response.AuthrizationResult = false;
                    return response;
                }
            }

            // Empty for credit transactions; for debit it holds the pinpad result.
            auth_request.PinPadNumber = pinPadNumber;
            // Exceptions from the service call propagate out of DoAuthorize after the endpoint
            // switch.
            var uc_response = this.ucClientDoTransaction(auth_request);

            if (!string.IsNullOrEmpty(uc_response.ActionCode))
            {
                response.ActionCode = uc_response.ActionCode;
                response.ResponseMessage = uc_response.Verbiage;
            }
            // Same mapping as DoAdjustment: three codes approve and every other code declines.
            if (uc_response.ActionCode == "000" || uc_response.ActionCode == "0P1" || uc_response.ActionCode == "010")
            {
                response.AuthorizationStatus = AuthStatus.Authorized;
                response.AuthrizationResult = true;
            }
            else if (uc_response.ActionCode == "094")
            {
                response.AuthorizationStatus = AuthStatus.AuthorityDeclined;
                response.AuthrizationResult = false;
            }
            else
            {
                response.AuthorizationStatus = AuthStatus.AuthorityDeclined;
                response.AuthrizationResult = false;
            }

            // If filling these fields throws, the exception text is shown in a message box and the
            // response is returned with whatever was set so far.
            try
            {
                response.CardMember = cardMember;
                response.ErrorReason = uc_response.ErrorMessage;
                // For swipes, cardNumber now holds msrData.CardNumber, so the card type and the
                // masked account come from the swiped card number.
                response.CardType = GetCardType(cardNumber);
                response.AccountData = CardParserISO7813.MaskCardNo(cardNumber);
                response.ApprovedTransDateTime = uc_response.LocalTransactionDateAndTime;
                // Converts cents back to currency, as in DoAdjustment: "1250" becomes 12.50.
                response.AuthorizedAmount = Convert.ToDecimal(uc_response.Amount1) / 100;
                response.ApprovalCode = uc_response.ApprovalCode;
                response.RefNum = uc_response.UCRefCode;
                // The expiry is never returned; it is always replaced by "XXXX".
                response.ExpDate = "XXXX";
                response.AvsResultCode = uc_response.AVSResultCode;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            try
            {
                this.logger.Debug(string.Format("CardType: {0}, Card: {1}, Swiped: {2}, Approved: {3}, Action Code: {4}, AuthAmount: {5}, RefNum: {6}, AuthStatus: {7}, AuthTime: {8}", response.CardType, response.AccountData, response.Swiped, response.ApprovalCode, uc_response.ActionCode, response.AuthorizedAmount, response.RefNum, response.AuthorizationStatus, response.ApprovedTransDateTime));
            }
            catch
            {
            }

            return response;
        }

        /// <summary>
        /// Perform EOD settlement to UCharge host server for currently logged in user
        /// </summary>
        /// <param name="request">ISettleRequest object</param>
        /// <returns>ISettleResponse object</returns>
        public ISettleResponse DoSettlement(ISettleRequest request)
        {
            // Settlement sends only the credentials and the SettlementHost type.
            var req = NewUCRequest();
            UChargeSettleResponse response = new UChargeSettleResponse();
            req.TransactionType = "SettlementHost";

            var resp = ucClientDoTransaction(req);
            // The error message and verbiage are copied whatever the action code is.
            response.ErrorReason = resp.ErrorMessage;
            response.ResponseMessage = resp.Verbiage;
            // 000 and 0RD mean settled; 0RC and any other code leave the status Outstanding, so
            // the last two branches give the same result.
            if (resp.ActionCode == "000" || resp.ActionCode == "0RD")
            {
                response.SettleStatus = SettleStatus.Settled;
            }
            else if (resp.ActionCode == "0RC")
            {
                response.SettleStatus = SettleStatus.Outstanding;
            }
            else
            {
                response.SettleStatus = SettleStatus.Outstanding;
            }

            try
            {
                this.logger.Debug(string.Format("ApproveCode: {0}, Action Code: {1}, ErrorReason: {2}, ResponseMessage: {3}, SettleStatus: {4}", response.ApprovalCode, resp.ActionCode, response.ErrorReason, response.ResponseMessage, response.SettleStatus));
            }
            catch
            {
            }

            return response;
        }

        /// <summary>
        /// allows a transaction in preauth or authorized state to be voided
        /// </summary>
        /// <param name="request">an IAuthResponse object that the preauth or authorization returned</param>
        /// <returns>IVoidResponse object</returns>
        public IVoidResponse DoVoid(IAuthResponse request)
        {
            UChargeVoidResponse response = new UChargeVoidResponse();
            var req = NewUCRequest();

            // Without a RefNum nothing is sent, and the response reports failure with a message.
            if (string.IsNullOrEmpty(request.RefNum))
            {
                response.ErrorMessage = "You must supply a RefNum in order to void";
                response.VoidSuccessful = false;
            }
            else
            {
                // A transaction whose action code was 010 is reversed with reason
                // CardHolderCancellation and its authorized amount in cents (12.50 becomes
                // "1250"); any other code gets a plain CreditVoid.
                if (request.ActionCode == "010")
                {
                    req.TransactionType = "CreditReversal";
                    req.ReversalReason = "CardHolderCancellation";
                    req.Amount1 = request.AuthorizedAmount.ToString("0.00").Replace(".", "");
                }
                else
                {
                    req.TransactionType = "CreditVoid";
                }

                req.UCRefCode = request.RefNum;
                // Service exceptions propagate after the endpoint switch, and no void response is
                // built in that case.
                var resp = ucClientDoTransaction(req);
                response.ErrorMessage = resp.ErrorMessage;
                response.ResponseMessage = resp.Verbiage;
                response.RefNumber = req.UCRefCode;
                // Only action code 000 counts as a successful void; RefNumber echoes the reference
                // that was sent, not one returned by the service.
                if (resp.ActionCode == "000")
                {
                    response.VoidSuccessful = true;
                }
                else
                {
                    response.VoidSuccessful = false;
                }
            }

            return response;
        }

        /// <summary>
        /// Get card type
        /// </summary>
        /// <param name="cardNumber">card number</param>
        /// <returns>card type</returns>
        private string GetCardType(string cardNumber)
        {
            // The checks run in a fixed order and the first one that accepts the number wins; a
            // number no check accepts, or any exception thrown by the checks, yields "Unknown".
            string cardType = "Unknown";
            try
            {
                if (UtilityAPI.IsValidVisaCard(cardNumber))
                {
                    cardType = "VISA";
                }
                else if (UtilityAPI.IsValidMasterCard(cardNumber))
                {
                    cardType = "Master";
                }
                else if (UtilityAPI.IsValidAmexCard(cardNumber))
                {
                    cardType = "Amex";
                }
                else if (UtilityAPI.IsValidDiscoverCard(cardNumber))
                {
                    cardType = "Discover";
                }
                else if (UtilityAPI.IsValidDinersClubCard(cardNumber))
                {
                    cardType = "Diners";
                }
                else if (UtilityAPI.IsValidJcbCard(cardNumber))
                {
                    cardType = "JCB";
                }
                else if (UtilityAPI.IsValidCupCard(cardNumber))
                {
                    cardType = "CUP";
                }
                else
                {
                    cardType = "Unknown";
                }
            }
            catch
            {
            }

            return cardType;
        }
    }
}
