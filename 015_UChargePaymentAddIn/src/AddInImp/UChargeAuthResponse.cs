/*
 * Holds the result of one card authorization behind both card-response interfaces, so one object
 * can answer either interface. The constructor fills most members with empty strings, zero
 * amounts, false and an empty dictionary, so readers of those members don't have to check for
 * null. ActionCode and ApprovedTransDateTime are not set there and stay null, and Swiped stays
 * false.
 */
using System.Collections.Generic;

using UC=Jalvania.AddIn.Tender.CreditCard;

namespace UChargePaymentAddIn.AddInImp
{
	public class UChargeAuthResponse : UC.ICCResponse, UC.IAuthResponse
	{
		public UChargeAuthResponse()
		{
			this.RefNum = "";
			this.AccountData = "";
			this.ApprovalCode = "";
			// Uses the default value of the status type, because no status is known until a
			// response fills it in.
			this.AuthorizationStatus = default(Jalvania.AddIn.Tender.AuthStatus);
			this.AuthorizedAmount = 0m;
			this.AuthrizationResult = false;
			this.AvsResultCode = string.Empty;
			this.CardType = string.Empty;
			this.CardMember = string.Empty;
			this.ExpDate = string.Empty;
			this.CurrencyCode = string.Empty;
			// Each instance gets its own dictionary, so callers can add entries at once without
			// the instances sharing state.
			this.CustomData = new Dictionary<string, object>();
			this.CvvResultCode = string.Empty;
			this.ErrorReason = string.Empty;
			this.RequestMessage = "";
			this.ResponseMessage = "";
			this.SettleAmount = 0;
		}

		#region IAuthResponse Members

		public Jalvania.AddIn.Tender.AuthStatus AuthorizationStatus
		{
			get;
			set;
		}

		public bool AuthrizationResult
		{
			get;
			set;
		}

		public string CardType
		{
			get;
			set;
		}

		public string CardMember
		{
			get;
			set;
		}

		public string ExpDate
		{
			get;
			set;
		}

		public string RefNum
		{
			get;
			set;
		}

		#endregion

		#region ICCResponse Members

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

		public string ApprovalCode
		{
			get;
			set;
		}

		public string ApprovedTransDateTime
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
}
