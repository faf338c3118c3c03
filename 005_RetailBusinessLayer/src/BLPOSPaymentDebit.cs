/*
 * Runs debit payments and cancellations through the device's VAN component from LoginDevice.
 * Payment sets the process type, asks the component to pay the given amounts and appends the
 * returned line to the header's POSACList, which this object shares. Cancel sets the same process
 * type and returns the component's cancel result. With no component configured, both report
 * failure.
 */
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Instance Debit
    /// </summary>
    public class BLPOSPaymentDebit : IPOSPayment, IPOSMainBaseBiz
    {
        /// <summary>
        /// Blank instance
        /// </summary>
        protected BLPOSPaymentDebit() { }

        /// <summary>
        /// Instance Initialize
        /// </summary>
        /// <param name="iposmainbiz">POS Main Business Layer Intereface</param>
        public BLPOSPaymentDebit(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                // This is the header's own list, so appended lines belong to the sale immediately.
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
                // This overload always reports failure, so the amount-based Payment is the one
                // that works.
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
                // Without a configured VAN component, no debit payment is possible and the sale is
                // unchanged.
                if (LoginDevice.Instance.VANBase == null) return false;
                
                // The process type is set before each call, because the shared component is also
                // used for other process kinds.
                LoginDevice.Instance.VANBase.ProcessType = Object.VANBase.E_ProcessType.Payment;

                var response = LoginDevice.Instance.VANBase.Payment(totalamount,tenderamount,inputamount);

                // A null response means the device produced no payment and nothing is added.
                if (response == null) return false;
                
                POSACList.Add(response);

                return true;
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
                // Cancel uses the same Payment process type as Payment itself before handing the
                // line to the component.
                if (LoginDevice.Instance.VANBase == null) return false;

                LoginDevice.Instance.VANBase.ProcessType = Object.VANBase.E_ProcessType.Payment;

                return LoginDevice.Instance.VANBase.Cancel(posac);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
