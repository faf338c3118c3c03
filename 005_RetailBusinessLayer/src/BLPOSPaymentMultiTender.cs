/*
 * Hands a multi-tender payment to the main form layer, which offers either a PaymentMultiTender or
 * a RefundMultiTender call. A negative total is accepted only when an original sale is loaded.
 * RefundMultiTender is used only when the caller passes the literal "Refund" with a negative total
 * and configuration entry A0206 has a Field1 other than "0".
 */
using System;
using Retail.Util;
using Retail.Device;
using Retail.Object;
using System.Collections.Generic;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentMultiTender : IPOSPayment, IPOSMainBaseBiz
    {
        #region Construct

        private BLPOSPaymentMultiTender()
        {
        }

        public BLPOSPaymentMultiTender(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
            }
            catch
            {
                throw;
            }
        }

        #endregion Construct

        #region Interface
        #region Properties

        public IPOSMainBiz IPOSMainBiz
        {
            get;
            set;
        }

        #endregion Properties

        #region Method

        public void CreateEvents()
        {
          
        }
        #endregion Method
        #endregion Interface

        #region IPOSPayment 메시지

        #region Propertiees

        public List<POSAC> POSACList
        {
            get;
            set;
        }

        #endregion Propertiees

        #region 특정 결제 Method

        /// <summary>
        /// Always returns false; only the three-argument overload does any work.
        /// </summary>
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

        public bool Payment(decimal totalamount, decimal tenderamount, String inputamount)
        {
            try
            {
                // A negative total with no original sale is rejected with false before any form
                // call is made.
                if (totalamount < decimal.Zero && IPOSMainBiz.IPOSMainHBiz.POSHOriginal == null)
                    return false;

                if (totalamount < decimal.Zero && inputamount == "Refund")
                {
                    if (ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0206").Field1) == "0")
                        IPOSMainBiz.IPOSMainFormBiz.PaymentMultiTender(totalamount);
                    else
                        IPOSMainBiz.IPOSMainFormBiz.RefundMultiTender(totalamount);
                }
                else
                {
                    IPOSMainBiz.IPOSMainFormBiz.PaymentMultiTender(totalamount);
                }

                // Returns true once the form call returns without throwing; this method does not
                // inspect the form call's outcome.
                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool Cancel(POSAC posac)
        {
            return true;
        }
        #endregion 특정 결제 Method

        #endregion IPOSPayment 메시지
    }
}
