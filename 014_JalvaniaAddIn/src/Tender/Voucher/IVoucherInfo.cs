using System;

using Jalvania.AddIn.Tender.Common;

namespace Jalvania.AddIn.Tender.Voucher
{
    /// <summary>
    /// Voucher state and request data. ChangeReturnCode is the only settable member.
    /// </summary>
    public interface IVoucherInfo : IPaymentInfo
    {
        VoucherGiftcardType VoucherGiftcardType
        {
            get;
        }

        VoucherTransactionType VoucherTransactionType
        {
            get;
        }

    	string ChangeReturnCode
    	{
    		get;
			set;
    	}

    	/// <summary>
        /// Gift card/voucher number
        /// </summary>
        string VoucherCode
        {
            get;
        }

        decimal AvailableBalance
        {
            get;
        }

        /// <summary>
        /// This is the amount to be added (if it is not null) when recharge a recharge card
        /// </summary>
        decimal AddAmount
        {
            get;
        }

        /// <summary>
        /// This value shows the sum of all usages of this Voucher
        /// </summary>
        decimal UsedAmount
        {
            get;
        }

        /// <summary>
        /// This value shows the first time the quantity became active and was issued
        /// </summary>
        decimal IssuedAmount
        {
            get;
        }

        /// <summary>
        /// Mewaning that the voucher has been issued at least once 
        /// </summary>
        DateTime IssuedDate
        {
            get;
        }

        /// <summary>
        /// Adds the avtivation time to the voucher validity
        /// </summary>
        DateTime ExpDate
        {
            get;
        }

        /// <summary>
        /// Indicates whether the voucher is in depleted state or not
        /// </summary>
        bool IsRedeemed
        {
            get;
        }
    }
}
