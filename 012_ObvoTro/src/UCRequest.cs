/*
 * Holds every field of one request as a string, each behind a property that only reads or writes
 * its backing field, with no validation, parsing or formatting. The property names and their order
 * match the UCRequestField enum in Utility. Flex fields from FlexCardNo through FlexPoint start as
 * String.Empty. All other fields, including the Flex credentials and key, start as null. Callers
 * must therefore treat null and empty alike when reading an unset value.
 */
using System;

namespace ObvoTro
{
    public class UCRequest
    {
        /// <summary>
        /// Credentials travel as plain strings.
        /// </summary>
        public string UCUserId
        {
            get { return pUCUserId; }
            set { pUCUserId = value; }
        }

        public string UCPassword
        {
            get { return pUCPassword; }
            set { pUCPassword = value; }
        }

        /// <summary>
        /// Stored as text, not as the TransactionType enum, so any code value is accepted.
        /// </summary>
        public string TransactionType
        {
            get { return transactionType; }
            set { transactionType = value; }
        }

        /// <summary>
        /// Raw track text; Utility's Extract methods can split card number and expiry from it.
        /// </summary>
        public string TrackData
        {
            get { return trackData; }
            set { trackData = value; }
        }

        /// <summary>
        /// Digits are not checked here; Utility.IsValidCardNumber and ExtractCardIssuer do that.
        /// </summary>
        public string CardNumber
        {
            get { return cardNumber; }
            set { cardNumber = value; }
        }

        public string PinPadNumber
        {
            get { return pinPadNumber; }
            set { pinPadNumber = value; }
        }

        /// <summary>
        /// No format is enforced; Utility's track extractors yield four digits.
        /// </summary>
        public string ExpDate
        {
            get { return expDate; }
            set { expDate = value; }
        }

        public string AvsInfo
        {
            get { return avsInfo; }
            set { avsInfo = value; }
        }

        /// <summary>
        /// Amounts are strings, so no currency or decimal rule is applied.
        /// </summary>
        public string Amount1
        {
            get { return amount1; }
            set { amount1 = value; }
        }

        public string Amount2
        {
            get { return amount2; }
            set { amount2 = value; }
        }

        public string StreetAddress
        {
            get { return streetAddress; }
            set { streetAddress = value; }
        }

        public string CvvData
        {
            get { return cvvData; }
            set { cvvData = value; }
        }

        public string ZipCode
        {
            get { return zipCode; }
            set { zipCode = value; }
        }

        public string CustomerCodeInCommercialCard
        {
            get { return customerCodeInCommercialCard; }
            set { customerCodeInCommercialCard = value; }
        }

        /// <summary>
        /// This and the other yes/no-like fields (AvsOnlyTran, UseOverride, IsCommercialCard,
        /// IsFlexUsed, FlexIsSwiped) are plain strings, not booleans.
        /// </summary>
        public string AllowDupeTran
        {
            get { return allowDupeTran; }
            set { allowDupeTran = value; }
        }

        public string AvsOnlyTran
        {
            get { return avsOnlyTran; }
            set { avsOnlyTran = value; }
        }

        public string UseOverride
        {
            get { return useOverride; }
            set { useOverride = value; }
        }

        public string IsCommercialCard
        {
            get { return isCommercialCard; }
            set { isCommercialCard = value; }
        }

        public string CvvPresence
        {
            get { return cvvPresence; }
            set { cvvPresence = value; }
        }

        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }

        public string ItemNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        public string TranDateTime
        {
            get { return tranDateTime; }
            set { tranDateTime = value; }
        }

        public string ApprovalCode
        {
            get { return approvalCode; }
            set { approvalCode = value; }
        }

        /// <summary>
        /// Meant for CreditReversal; the codes listed beside that enum value apply.
        /// </summary>
        public string ReversalReason
        {
            get { return reversalReason; }
            set { reversalReason = value; }
        }

        public string VoucherNumber
        {
            get { return voucherNumber; }
            set { voucherNumber = value; }
        }

        /// <summary>
        /// Flex fields are carried even when unused; only those from FlexCardNo on default to
        /// empty.
        /// </summary>
        public string IsFlexUsed
        {
            get { return isFlexUsed; }
            set { isFlexUsed = value; }
        }

        public string FlexUserName
        {
            get { return flexUserName; }
            set { flexUserName = value; }
        }

        public string FlexUserPwd
        {
            get { return flexUserPwd; }
            set { flexUserPwd = value; }
        }

        public string FlexCID
        {
            get { return flexCID; }
            set { flexCID = value; }
        }

        public string FlexMID
        {
            get { return flexMID; }
            set { flexMID = value; }
        }

        public string FlexTID
        {
            get { return flexTID; }
            set { flexTID = value; }
        }

        public string FlexKey
        {
            get { return flexKey; }
            set { flexKey = value; }
        }

        public string FlexCardNo
        {
            get { return flexCardNo; }
            set { flexCardNo = value; }
        }

        public string FlexExpDate
        {
            get { return flexExpDate; }
            set { flexExpDate = value; }
        }

        public string FlexMagData
        {
            get { return flexMagData; }
            set { flexMagData = value; }
        }

        public string FlexIsSwiped
        {
            get { return flexIsSwiped; }
            set { flexIsSwiped = value; }
        }

        public string FlexPoint
        {
            get { return flexPoint; }
            set { flexPoint = value; }
        }

        /// <summary>
        /// Last field, matching the last UCRequestField entry.
        /// </summary>
        public string UCRefCode
        {
            get { return ucRefCode; }
            set { ucRefCode = value; }
        }

        private string pUCUserId;
        private string pUCPassword;
        private string transactionType;
        private string trackData;
        private string cardNumber;
        private string pinPadNumber;
        private string expDate;
        private string avsInfo;
        private string amount1;
        private string amount2;
        private string streetAddress;
        private string cvvData;
        private string zipCode;
        private string customerCodeInCommercialCard;
        private string allowDupeTran;
        private string avsOnlyTran;
        private string useOverride;
        private string isCommercialCard;
        private string cvvPresence;
        private string batchNumber;
        private string itemNumber;
        private string tranDateTime;
        private string approvalCode;
        private string reversalReason;
        private string voucherNumber;
        private string isFlexUsed;
        private string flexUserName;
        private string flexUserPwd;
        private string flexCID;
        private string flexMID;
        private string flexTID;
        private string flexKey;
        /// <summary>
        /// These five start empty rather than null, unlike every other field.
        /// </summary>
        private string flexCardNo = String.Empty;
        private string flexExpDate = String.Empty;
        private string flexMagData = String.Empty;
        private string flexIsSwiped = String.Empty;
        private string flexPoint = String.Empty;
        private string ucRefCode;
    };
};
