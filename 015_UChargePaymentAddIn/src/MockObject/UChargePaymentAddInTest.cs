/*
 * Drives a UChargeProcessor by hand. TestFixtureSetUp creates the processor and attaches an MSR
 * parser; each other public method then builds one request, calls Authorize, Void, Adjustment,
 * Settle, Configure or GetBatchSize, and writes the result to a log4net debug log. The methods
 * carry no test-framework attributes and all share the processor field. TestFixtureSetUp must
 * therefore run first, or every later call meets a null processor. Authorization-style calls
 * report through printResponse, and their requests use fixed sample address data.
 */
using System;
using System.Collections.Generic;
using Jalvania.AddIn.Tender;
using System.Xml.Serialization;
using System.IO;
using System.Data.Common;
using System.Reflection;
using Jalvania.AddIn.Hardware;
using Jalvania.AddIn.Hardware.CustomerInputDevice;
using Jalvania.AddIn.Tender.CreditCard;
using log4net;
using log4net.Config;

namespace UChargePaymentAddIn.MockObject
{
    class UChargePaymentAddInTest
    {
        /// <summary>
        /// This logger is named after the class, and every result is written at Debug level.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Assembly asm;
        private ICreditCardProcessor processor;

        /// <summary>
        /// Must be called before any other method. XmlConfigurator.Configure() without arguments
        /// reads the log4net settings from the application configuration file. Any failure while
        /// creating the processor or parser is rethrown as ApplicationException, with the original
        /// as the inner exception.
        /// </summary>
        public void TestFixtureSetUp()
        {
            FileInfo log4netConfig = new FileInfo(".\\App.config");
            XmlConfigurator.Configure();

            try
            {
                processor = new AddInImp.UChargeProcessor();

                MSRParser parser = new MSRParser();

                // These are the ISO 7813 sentinels: % starts track 1 and ^ separates its fields, ;
                // starts track 2 and = separates its fields, and ? ends both tracks.
                parser.Track1SS = "%";
                parser.Track1FS = "^";
                parser.Track1ES = "?";
                parser.Track2SS = ";";
                parser.Track2FS = "=";
                parser.Track2ES = "?";

                processor.MSRDevice = parser;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Addin Loading Failed", ex);
            }
        }

        /// <summary>
        /// Runs a fixed 1.22 sale as the default authorization check.
        /// </summary>
        public void DoSampleAddinAuthTest()
        {
            DoSampleAddinSales(1.22m);
        }

        /// <summary>
        /// Sends a Sales authorization for amount, with a fixed New Jersey address and an empty
        /// batch number and pre-approval code.
        /// </summary>
        public void DoSampleAddinSales(decimal amount)
        {
            Jalvania.AddIn.Tender.CreditCard.ICCResponse res = null;

            AuthRequest authReq = new AuthRequest();

            Address ad = new Address();
            ad.Address1 = "Test Address1";
            ad.Address2 = "Test Address1";
            ad.City = "Hackensack";
            ad.State = "NJ";
            ad.ZipCode = "07650";

            authReq.Address = ad;

            authReq.BatchNumber = "";

            CCPaymentData paymentData = new CCPaymentData();
            paymentData.TransactionType = CCTransactionType.Sales;
            // TrackData gets one of two fixed strings, depending on whether the processor controls
            // the card device directly.
            if (!processor.DirectDeviceControl)
            {
                paymentData.TrackData = "TrackData... 쓸것임";
            }
            else
            {
                paymentData.TrackData = "TrackData... 무시할것임";
            }
            paymentData.TenderAmount = amount;
            paymentData.PreApprovalCode = string.Empty;

            authReq.PaymentData = paymentData;

            res = processor.Authorize(authReq);
            this.printResponse(res);
        }

        /// <summary>
        /// Builds the same request as DoSampleAddinSales, except that the type is PreAuthorization.
        /// </summary>
        public void DoSampleAddinPreAuth(decimal amount)
        {
            Jalvania.AddIn.Tender.CreditCard.ICCResponse res = null;

            AuthRequest authReq = new AuthRequest();

            Address ad = new Address();
            ad.Address1 = "Test Address1";
            ad.Address2 = "Test Address1";
            ad.City = "Hackensack";
            ad.State = "NJ";
            ad.ZipCode = "07650";

            authReq.Address = ad;

            authReq.BatchNumber = "";

            CCPaymentData paymentData = new CCPaymentData();
            paymentData.TransactionType = CCTransactionType.PreAuthorization;
            if (!processor.DirectDeviceControl)
            {
                paymentData.TrackData = "TrackData... 쓸것임";
            }
            else
            {
                paymentData.TrackData = "TrackData... 무시할것임";
            }
            paymentData.TenderAmount = amount;
            paymentData.PreApprovalCode = string.Empty;

            authReq.PaymentData = paymentData;

            res = processor.Authorize(authReq);
            this.printResponse(res);
        }

        /// <summary>
        /// Debit requests carry only an empty Address, the type, the amount and an empty
        /// pre-approval code; no track data is set.
        /// </summary>
        public void DoSampleAddinDebitPurchase(decimal amount)
        {
            Jalvania.AddIn.Tender.CreditCard.ICCResponse res = null;

            AuthRequest authReq = new AuthRequest();

            Address ad = new Address();
            authReq.Address = ad;

            CCPaymentData paymentData = new CCPaymentData();
            paymentData.TransactionType = CCTransactionType.DebitPurchase;
            paymentData.TenderAmount = amount;
            paymentData.PreApprovalCode = string.Empty;

            authReq.PaymentData = paymentData;

            res = processor.Authorize(authReq);
            this.printResponse(res);
        }

        /// <summary>
        /// Same as DoSampleAddinDebitPurchase, but with the DebitReturn type.
        /// </summary>
        public void DoSampleAddinDebitReturn(decimal amount)
        {
            Jalvania.AddIn.Tender.CreditCard.ICCResponse res = null;

            AuthRequest authReq = new AuthRequest();

            Address ad = new Address();
            authReq.Address = ad;

            CCPaymentData paymentData = new CCPaymentData();
            paymentData.TransactionType = CCTransactionType.DebitReturn;
            paymentData.TenderAmount = amount;
            paymentData.PreApprovalCode = string.Empty;

            authReq.PaymentData = paymentData;

            res = processor.Authorize(authReq);
            this.printResponse(res);
        }

        /// <summary>
        /// Logs the response fields one per line in a fixed order; a null response throws
        /// NullReferenceException at the first line.
        /// </summary>
        private void printResponse(Jalvania.AddIn.Tender.CreditCard.ICCResponse response)
        {
            log.Debug(response.AuthorizationStatus);
            log.Debug(response.RefNum);
            log.Debug(response.AccountData);
            log.Debug(response.CardMember);
            log.Debug(response.Swiped);
            log.Debug(response.ApprovalCode);
            log.Debug(response.ActionCode);
            log.Debug(response.AuthorizedAmount);
            log.Debug(response.ResponseMessage);
            log.Debug(response.RequestMessage);
            log.Debug(response.ErrorReason);
            log.Debug(response.ApprovedTransDateTime);
        }

        /// <summary>
        /// Runs a fixed 1.23 refund.
        /// </summary>
        public void DoSampleAddinRefundTest()
        {
            DoSampleAddinRefund(1.23m);
        }

        /// <summary>
        /// Like the sale request, but typed Refund and with RefNum set on the AuthRequest itself
        /// rather than on PaymentData.
        /// </summary>
        public void DoSampleAddinRefund(decimal amount)
        {
            Jalvania.AddIn.Tender.CreditCard.ICCResponse res = null;

            AuthRequest authReq = new AuthRequest();

            Address ad = new Address();
            ad.Address1 = "Test Address1";
            ad.Address2 = "Test Address1";
            ad.City = "Hackensack";
            ad.State = "NJ";
            ad.ZipCode = "07650";

            authReq.Address = ad;

            authReq.BatchNumber = "";

            CCPaymentData paymentData = new CCPaymentData();
            paymentData.TransactionType = CCTransactionType.Refund;
            if (!processor.DirectDeviceControl)
            {
                paymentData.TrackData = "TrackData... 쓸것임";
            }
            else
            {
                paymentData.TrackData = "TrackData... 무시할것임";
            }
            paymentData.TenderAmount = amount;
            paymentData.PreApprovalCode = string.Empty;

            authReq.RefNum = "TESTREFNUM001";

            authReq.PaymentData = paymentData;

            res = processor.Authorize(authReq);
            this.printResponse(res);
        }

        /// <summary>
        /// Builds a minimal prior AuthResponse, marked as swiped and with a fixed approval code,
        /// and asks the processor to void it; the caller supplies the reference and the amount to
        /// cancel.
        /// </summary>
        public void DoSampleAddinVoid(decimal authAmount, string refNum)
        {
            AuthResponse authResponse = new AuthResponse();
            authResponse.RefNum = refNum;
            authResponse.AuthorizedAmount = authAmount;
            authResponse.ApprovalCode = "AUTHCODE";
            authResponse.Swiped = true;

            Jalvania.AddIn.Tender.CreditCard.IVoidResponse res = null;
            res = processor.Void(authResponse);

            log.Debug(res.ErrorMessage.ToString());
            log.Debug(res.VoidSuccessful.ToString());
            log.Debug(res.RefNumber);
        }

        /// <summary>
        /// Must be refund transdaction, not return..
        /// </summary>
        public void DoSampleAddinAdjustment(decimal authAmount, decimal tipAmount, string refNum)
        {
            // The adjustment carries the new tender and tip amounts plus the reference of the
            // transaction to change, typed Refund as the summary requires; no address or track
            // data is set.
            AuthRequest authRequest = new AuthRequest();
            CCPaymentData paymentData = new CCPaymentData();
            paymentData.TransactionType = CCTransactionType.Refund;
            paymentData.TenderAmount = authAmount;
            paymentData.TipAmount = tipAmount;
            paymentData.RefNum = refNum;
            paymentData.PreApprovalCode = string.Empty;

            authRequest.PaymentData = paymentData;

            Jalvania.AddIn.Tender.CreditCard.ICCResponse res = null;
            res = processor.Adjustment(authRequest);

            printResponse(res);
        }

        /// <summary>
        /// Settles a batch from authorization responses supplied by the caller; a null list returns
        /// before any request is sent.
        /// </summary>
        public void DoSampleAddinBatch(string batchID, List<Jalvania.AddIn.Tender.CreditCard.IAuthResponse> AuthResponses)
        {
            SettleRequest request = new SettleRequest();

            request.BatchID = batchID;

            if (AuthResponses == null)
            {
                return;
            }

            request.AuthResponses = AuthResponses;

            Jalvania.AddIn.Tender.CreditCard.ISettleResponse res = null;
            res = processor.Settle(request);

            log.Debug(res.RefNum.ToString());
            log.Debug(res.ApprovalCode);
            log.Debug(res.ResponseMessage);
            log.Debug(res.RequestMessage);
            log.Debug(res.ErrorReason);
        }

        public void DoSampleAddInConfigure()
        {
            processor.Configure();
        }

        public void GetBatchSize()
        {
            log.Debug("BatchSize: " + processor.GetBatchSize().ToString());
        }
    }

}
