using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The gift cards and vouchers (PB_Voucher).</summary>
    public class DLVoucher : DLBase<Voucher>
    {
        public DLVoucher()
        {
        }

        public DLVoucher(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>
        /// The command reading vouchers by store, code, customer, gift card type, voucher type,
        /// status, process type and issue/expiry dates ("%" or empty matches any). Run it with
        /// GetDataSetProc, then FillData.
        /// </summary>
        public CommandParameter sp_Voucher_GetAll(string store_CODE, string voucher_CODE, string customer_CODE, string giftCardType, string voucherType, string status, string processType, string issueDateFrom, string issueDateTo, string expiryDateFrom, string expiryDateTo)
        {
            CommandParameter cm = new CommandParameter("sp_PB_Voucher_GetAll");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@Voucher_CODE", voucher_CODE);
            cm.AddParameter("@Customer_CODE", customer_CODE);
            cm.AddParameter("@GiftCardType", giftCardType);
            cm.AddParameter("@VoucherType", voucherType);
            cm.AddParameter("@Status", status);
            cm.AddParameter("@ProcessType", processType);
            cm.AddParameter("@IssueDateFrom", issueDateFrom);
            cm.AddParameter("@IssueDateTo", issueDateTo);
            cm.AddParameter("@ExpiryDateFrom", expiryDateFrom);
            cm.AddParameter("@ExpiryDateTo", expiryDateTo);
            return cm;
        }

        /// <summary>The vouchers a run sp_Voucher_GetAll read.</summary>
        public object FillData(CommandParameter commandParameter)
        {
            return FillData(commandParameter.DataSet.Tables[0]);
        }

        /// <summary>The vouchers of a code, voucher type and status, read from the BackOffice.</summary>
        public List<Voucher> GetDataAll(string voucher_CODE, string voucherType, string status)
        {
            CommandParameter cm = sp_Voucher_GetAll("%", voucher_CODE, "%", "%", voucherType, status, "%", "", "", "", "");
            return GetList(cm);
        }
    }
}
