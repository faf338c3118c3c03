// The delegates and event-argument classes of the UCTransaction web service proxy, which the generated proxy names but
// this part does not hold: each carries the results of one asynchronous call.
using System;
using System.ComponentModel;

namespace UChargeLibrary.UChargeServer
{
    /// <summary>
    /// Handler type for the end of an asynchronous CreditPurchase call. The sender is the proxy
    /// that raised it.
    /// </summary>
    public delegate void CreditPurchaseCompletedEventHandler(object sender, CreditPurchaseCompletedEventArgs e);

    /// <summary>
    /// The error, the cancel flag and the caller's state go to AsyncCompletedEventArgs. The reply
    /// array stays in results.
    /// </summary>
    public class CreditPurchaseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        /// <summary>
        /// Internal, so only code in this assembly, such as the proxy, can build these arguments.
        /// </summary>
        internal CreditPurchaseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            // Keeps the array the proxy passes, not a copy.
            this.results = results;
        }
    }

    /// <summary>
    /// Raised when an asynchronous CreditVoid call ends, carrying its reply, error or cancellation.
    /// </summary>
    public delegate void CreditVoidCompletedEventHandler(object sender, CreditVoidCompletedEventArgs e);

    public class CreditVoidCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditVoidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// Raised when an asynchronous CreditReturn call ends. The arguments follow the CreditPurchase
    /// layout.
    /// </summary>
    public delegate void CreditReturnCompletedEventHandler(object sender, CreditReturnCompletedEventArgs e);

    public class CreditReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous CreditAdjustment call. The arguments have the same layout as every
    /// other pair in this file.
    /// </summary>
    public delegate void CreditAdjustmentCompletedEventHandler(object sender, CreditAdjustmentCompletedEventArgs e);

    public class CreditAdjustmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditAdjustmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous DebitPurchase call, with the reply kept as the object array.
    /// </summary>
    public delegate void DebitPurchaseCompletedEventHandler(object sender, DebitPurchaseCompletedEventArgs e);

    public class DebitPurchaseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DebitPurchaseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous DebitReturn call. The error and cancel flag come from the base class.
    /// </summary>
    public delegate void DebitReturnCompletedEventHandler(object sender, DebitReturnCompletedEventArgs e);

    public class DebitReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DebitReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous DebitPurchaseWithCashBack call, with the same argument layout.
    /// </summary>
    public delegate void DebitPurchaseWithCashBackCompletedEventHandler(object sender, DebitPurchaseWithCashBackCompletedEventArgs e);

    public class DebitPurchaseWithCashBackCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DebitPurchaseWithCashBackCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous CreditPreAuthorization call.
    /// </summary>
    public delegate void CreditPreAuthorizationCompletedEventHandler(object sender, CreditPreAuthorizationCompletedEventArgs e);

    public class CreditPreAuthorizationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditPreAuthorizationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous CreditPreAuthorizationCompletion call. Its name differs from the one
    /// above only by the Completion suffix.
    /// </summary>
    public delegate void CreditPreAuthorizationCompletionCompletedEventHandler(object sender, CreditPreAuthorizationCompletionCompletedEventArgs e);

    public class CreditPreAuthorizationCompletionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditPreAuthorizationCompletionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous CreditForce call, with the reply kept unchanged.
    /// </summary>
    public delegate void CreditForceCompletedEventHandler(object sender, CreditForceCompletedEventArgs e);

    public class CreditForceCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditForceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous CreditReversal call.
    /// </summary>
    public delegate void CreditReversalCompletedEventHandler(object sender, CreditReversalCompletedEventArgs e);

    public class CreditReversalCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreditReversalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous SettlementTerminal call.
    /// </summary>
    public delegate void SettlementTerminalCompletedEventHandler(object sender, SettlementTerminalCompletedEventArgs e);

    public class SettlementTerminalCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SettlementTerminalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous SettlementHost call.
    /// </summary>
    public delegate void SettlementHostCompletedEventHandler(object sender, SettlementHostCompletedEventArgs e);

    public class SettlementHostCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SettlementHostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous Settlement call. It is a separate type from the terminal and host
    /// settlement pairs.
    /// </summary>
    public delegate void SettlementCompletedEventHandler(object sender, SettlementCompletedEventArgs e);

    public class SettlementCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SettlementCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtFoodStampPurchase call.
    /// </summary>
    public delegate void EbtFoodStampPurchaseCompletedEventHandler(object sender, EbtFoodStampPurchaseCompletedEventArgs e);

    public class EbtFoodStampPurchaseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtFoodStampPurchaseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtCashBenefitPurchase call.
    /// </summary>
    public delegate void EbtCashBenefitPurchaseCompletedEventHandler(object sender, EbtCashBenefitPurchaseCompletedEventArgs e);

    public class EbtCashBenefitPurchaseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtCashBenefitPurchaseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtCashBenefitPurchaseWithCashBack call.
    /// </summary>
    public delegate void EbtCashBenefitPurchaseWithCashBackCompletedEventHandler(object sender, EbtCashBenefitPurchaseWithCashBackCompletedEventArgs e);

    public class EbtCashBenefitPurchaseWithCashBackCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtCashBenefitPurchaseWithCashBackCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtFoodStampReturn call.
    /// </summary>
    public delegate void EbtFoodStampReturnCompletedEventHandler(object sender, EbtFoodStampReturnCompletedEventArgs e);

    public class EbtFoodStampReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtFoodStampReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtFoodStampBalanceInquiry call.
    /// </summary>
    public delegate void EbtFoodStampBalanceInquiryCompletedEventHandler(object sender, EbtFoodStampBalanceInquiryCompletedEventArgs e);

    public class EbtFoodStampBalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtFoodStampBalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtCashBenefitBalanceInquiry call.
    /// </summary>
    public delegate void EbtCashBenefitBalanceInquiryCompletedEventHandler(object sender, EbtCashBenefitBalanceInquiryCompletedEventArgs e);

    public class EbtCashBenefitBalanceInquiryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtCashBenefitBalanceInquiryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous EbtFoodStampVoucherClear call.
    /// </summary>
    public delegate void EbtFoodStampVoucherClearCompletedEventHandler(object sender, EbtFoodStampVoucherClearCompletedEventArgs e);

    public class EbtFoodStampVoucherClearCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EbtFoodStampVoucherClearCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidAmexCard call. Like the other IsValid pairs below, it keeps
    /// the reply only as the object array.
    /// </summary>
    public delegate void IsValidAmexCardCompletedEventHandler(object sender, IsValidAmexCardCompletedEventArgs e);

    public class IsValidAmexCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidAmexCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidMasterCard call.
    /// </summary>
    public delegate void IsValidMasterCardCompletedEventHandler(object sender, IsValidMasterCardCompletedEventArgs e);

    public class IsValidMasterCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidMasterCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidVisaCard call.
    /// </summary>
    public delegate void IsValidVisaCardCompletedEventHandler(object sender, IsValidVisaCardCompletedEventArgs e);

    public class IsValidVisaCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidVisaCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidDinersClubCard call.
    /// </summary>
    public delegate void IsValidDinersClubCardCompletedEventHandler(object sender, IsValidDinersClubCardCompletedEventArgs e);

    public class IsValidDinersClubCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidDinersClubCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidDiscoverCard call.
    /// </summary>
    public delegate void IsValidDiscoverCardCompletedEventHandler(object sender, IsValidDiscoverCardCompletedEventArgs e);

    public class IsValidDiscoverCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidDiscoverCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidJcbCard call.
    /// </summary>
    public delegate void IsValidJcbCardCompletedEventHandler(object sender, IsValidJcbCardCompletedEventArgs e);

    public class IsValidJcbCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidJcbCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous IsValidCupCard call.
    /// </summary>
    public delegate void IsValidCupCardCompletedEventHandler(object sender, IsValidCupCardCompletedEventArgs e);

    public class IsValidCupCardCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal IsValidCupCardCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

    /// <summary>
    /// End of an asynchronous DialTransaction call. Its constructor is internal, like every other
    /// one here.
    /// </summary>
    public delegate void DialTransactionCompletedEventHandler(object sender, DialTransactionCompletedEventArgs e);

    public class DialTransactionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DialTransactionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }

}
