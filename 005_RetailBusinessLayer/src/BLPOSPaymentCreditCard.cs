/*
 * Takes card payments and cancellations through the main form's card dialog. It also defines plain
 * data holders for card authorization requests, responses, addresses and credit or debit tender
 * details. Payment and Cancel both go through Approval, which asks the form to process the rounded
 * difference between total and tender. New lines are appended straight into the header's
 * POSACList, because this object shares that list. A cancellation of a refund copies the key
 * fields of the matching original line and saves the row through the data layer. It then triggers
 * the daemon run.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Retail.Util;
using Retail.Object;
using Retail.DataAccess;

using Jalvania.AddIn.Tender;
using Jalvania.AddIn.Tender.Common;
using Jalvania.AddIn.Tender.CreditCard;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Card payment handler built on the main form's card dialog. It keeps no state beyond the
    /// shared line list.
    /// </summary>
    public class BLPOSPaymentCreditCard : IPOSPayment, IPOSMainBaseBiz
    {
        /// <summary>
        /// BLPOSPaymentCreditCard
        /// </summary>
        protected BLPOSPaymentCreditCard() { }


        /// <summary>
        /// BLPOSPaymentCreditCard
        /// </summary>
        /// <param name="iposmainbiz">POS Main business layer interface</param>
        public BLPOSPaymentCreditCard(IPOSMainBiz iposmainbiz)
            :this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                // This is the header's list itself, so adding here adds the line to the sale
                // directly.
                POSACList = IPOSMainBiz.IPOSMainHBiz.POSH.POSACList;
            }
            catch
            {
                throw;
            }
        }

        #region IPOSMainBaseBiz,IPOSPayment Members
        /// <summary>
        /// POS Main business layer interface
        /// </summary>
        public IPOSMainBiz IPOSMainBiz { get; set; }
        #endregion
        public void CreateEvents()
        {
        }

        #region IPOSPayment Members
        public List<POSAC> POSACList { get; set; }
        #endregion
        /// <summary>
        /// Payment
        /// </summary>
        /// <param name="inputamount">Get input amount</param>
        #region IPOSPayment Members
        public bool Payment(string inputamount)
        {
            try
            {
                return false;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region IPOSPayment Members
        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // An ordinary payment asks for total minus tendered and appends the resulting
                // line.
                return Approval(totalamount, tenderamount, inputamount, false);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Cancel
        /// </summary>
        #region IPOSPayment Members
        public bool Cancel(POSAC posac)
        {
            try
            {
                // The approved amount becomes the tender, so Approval passes 0 - amount. For
                // AppAmount 50 the form receives -50. For a refund line of -50 it receives 50.
                decimal amount = Util.ConvertUtil.Instance.ToDecimal(posac.AppAmount);
                // The cancel flag stays set only while the card dialog runs. The finally block
                // clears it whether the cancel succeeds, fails or throws.
                posac.CancelCHK = "1";
                return Approval(0, amount,"",  true);
            }
            catch
            {
                throw;
            }
            finally
            {
                posac.CancelCHK="0";
            }
        }
        #endregion

        /// <summary>
        /// iscancel decides whether a returned line is appended (payment) or used to update a
        /// refunded original (cancel with negative tender).
        /// </summary>
        private bool Approval(decimal totalamount, decimal tenderamount, string inputamount, bool iscancel)
        {
            try
            {
                POSAC posac = null;
                posac = IPOSMainBiz.IPOSMainFormBiz.PaymentCreditCard(Util.ConvertUtil.Instance.RoundAmount(totalamount - tenderamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1), inputamount);
                // A null result means the dialog produced no line, and the call reports failure
                // without touching the list.
                if (posac == null) return false;
                if (!iscancel) POSACList.Add(posac);
                else if (tenderamount < 0) POSACUpdateAsCancelOfRefund(posac);
                return true;
            }
            catch
            {
                throw;
            }
        }

        private void POSACUpdateAsCancelOfRefund(POSAC posac)
        {
            try
            {
                // The original line is matched on payment type, approved amount with commas
                // removed, and ID number. The first match is used.
                POSAC original = IPOSMainBiz.IPOSMainHBiz.POSHOriginal.POSACList.Find(P => P.PaymentType == posac.PaymentType && P.AppAmount.Replace(",", "") == posac.AppAmount && P.IDNo == posac.IDNo);

                // Copying store, POS, date, bill type, number and sequence makes the save address
                // the original transaction's row rather than a new one.
                posac.Store_CODE = original.Store_CODE;
                posac.POS_CODE = original.POS_CODE;
                posac.HDATE = original.HDATE;
                posac.BillType = original.BillType;
                posac.HNO = original.HNO;
                posac.SNO = original.SNO;

                posac.RowState = Retail.Object.E_RowState.New;

                posac.RowState = Retail.Object.E_RowState.Modified;

                List<POSAC> posaclist = new List<POSAC>();

                posaclist.Add(posac);

                // The data layer builds the save parameters for this single line, and the stored
                // procedure writes it to the POS database.
                List<CommandParameter> listparam = new Retail.DataLayer.DLPOSAC().GetSaveParam(null, posaclist);

                Retail.DataLayer.VarDataLayer.AccessPOS.ExecProc(ref listparam);

                // After saving, the main business object is asked to run its background daemon.
                IPOSMainBiz.RaiseExecuteDaemon();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Plain holder for an authorization request passed to the tender add-in interfaces. Every
    /// member is an auto-property left at its default (null) until set.
    /// </summary>
    public class AuthRequest : IAuthRequest
    {
        public AuthRequest()
        {

        }

        #region IAuthRequest Members
        public string BatchNumber
        {
            get;
            set;
        }

        public IAddress Address
        {
            get;
            set;
        }

        public string CVV
        {
            get;
            set;
        }

        public string RefNum
        {
            get;
            set;
        }

        public string POSTicketNumber
        {
            get;
            set;
        }

        public IPaymentInfo PaymentData
        {
            get;
            set;
        }

        public List<IPaymentInfo> PaymentInfoList
        {
            get;
            set;
        }
        #endregion
    }
    /// <summary>
    /// Address for authorization requests. The constructor sets every field to an empty string, so
    /// readers never see null unless a caller assigns it.
    /// </summary>
    public class Address : IAddress
    {
        public Address()
        {
            Address1 = string.Empty;
            Address2 = string.Empty;
            City = string.Empty;
            CountryIsoCode = string.Empty;
            Name = string.Empty;
            State = string.Empty;
            ZipCode = string.Empty;

        }
        #region IAddress Members
        public string Address1
        {
            get;
            set;
        }

        public string Address2
        {
            get;
            set;
        }

        public string City
        {
            get;
            set;
        }

        public string CountryIsoCode
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string ZipCode
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Holds an authorization result. CustomData is not created here, so it stays null until
    /// assigned.
    /// </summary>
    public class AuthResponse : IAuthResponse
    {
        public AuthResponse()
        {

        }
        #region IAuthResponse Members
        public string RefNum
        {
            get;
            set;
        }

        public string ActionCode
        {
            get;
            set;
        }

        public string AccountData
        {
            get;
            set;
        }

        public string ApprovedTransDateTime
        {
            get;
            set;
        }

        public string ApprovalCode
        {
            get;
            set;
        }

        public decimal AuthorizedAmount
        {
            get;
            set;
        }

        public string AvsResultCode
        {
            get;
            set;
        }

        public string CurrencyCode
        {
            get;
            set;
        }

        public IDictionary<string, object> CustomData
        {
            get;
            set;
        }

        public string CvvResultCode
        {
            get;
            set;
        }

        public string ErrorReason
        {
            get;
            set;
        }

        public string RequestMessage
        {
            get;
            set;
        }

        public string ResponseMessage
        {
            get;
            set;
        }

        public decimal SettleAmount
        {
            get;
            set;
        }

        public bool Swiped
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Credit card tender details combining track or signature data with the common payment
    /// amounts. TransactionDate is nullable and starts unset.
    /// </summary>
    public class CCPaymentData : ICreditCardTenderInfo, IPaymentInfo
    {
        public CCPaymentData()
        {

        }
        #region ICreditCardTenderInfo Members
        public string TrackData
        {
            get;
            set;
        }

        public ISignatureDeviceData SignaturePadData
        {
            get;
            set;
        }
        #endregion
        #region IPaymentInfo Members

        public string ActionCode
        {
            get;
            set;
        }

        public string RefNum
        {
            get;
            set;
        }

        public decimal TaxAmount
        {
            get;
            set;
        }

        public decimal TipAmount
        {
            get;
            set;
        }

        public decimal TenderAmount
        {
            get;
            set;
        }

        public CCTransactionType TransactionType
        {
            get;
            set;
        }

        public DateTime? TransactionDate
        {
            get;
            set;
        }


        public string CurrencyCode
        {
            get;
            set;
        }


        public string ExtraData
        {
            get;
            set;
        }


        public string PreApprovalCode
        {
            get;
            set;
        }

        #endregion

    }

    /// <summary>
    /// Debit card tender details, adding cashback and PIN pad data to the common payment fields.
    /// Amounts start at zero and references at null.
    /// </summary>
    public class DebitPaymentData : IDebitCardTenderInfo, IPaymentInfo
    {
        public DebitPaymentData()
        {
        }

        #region IPaymentInfo Members

        public string ActionCode
        {
            get;
            set;
        }

        public string RefNum
        {
            get;
            set;
        }

        public decimal TaxAmount
        {
            get;
            set;
        }

        public decimal TipAmount
        {
            get;
            set;
        }

        public decimal TenderAmount
        {
            get;
            set;
        }

        public CCTransactionType TransactionType
        {
            get;
            set;
        }

        public DateTime? TransactionDate
        {
            get;
            set;
        }


        public string CurrencyCode
        {
            get;
            set;
        }


        public string ExtraData
        {
            get;
            set;
        }


        public string PreApprovalCode
        {
            get;
            set;
        }

        #endregion

        #region IDebitCardTenderInfo Members


        public decimal CashbackAmount
        {
            get;
            set;
        }

        #endregion

        #region IBankCardTenderInfo Members


        public string TrackData
        {
            get;
            set;
        }

        #endregion

        #region IBankCardTenderInfo Members


        public IPinpadDeviceData PinpadData
        {
            get;
            set;
        }

        #endregion
    }


}
