using System;
using System.Collections.Generic;
using System.Linq;

namespace Retail.Object
{
    /// <summary>
    /// PB_BioStarAccess: one grant (OperationType "0") or revoke ("1") of BioStar access groups to a
    /// customer, made by a sale ("0"), a return ("1") or a pause ("2"), run at its scheduled date.
    /// </summary>
    public class BioStarAccess : EntityBase
    {
        public int ID { get; set; }
        public int ParentLogID { get; set; }
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string HDATE { get; set; }
        public string BillType { get; set; }
        public string HNO { get; set; }
        public int SNO { get; set; }
        public string Item_Code { get; set; }
        public string Customer_Code { get; set; }
        public string BillNumber { get; set; }
        public string Pause_Code { get; set; }
        public string GenerationType { get; set; }
        public string OperationType { get; set; }
        public string TransactionType { get; set; }
        public string AccessGroupsIDs_SeparatedComa_ToBeEffacted { get; set; }
        public string Effacted_AccessGroupsIDs_SeparatedComa { get; set; }
        public string OperationScheduledDate { get; set; }
        public bool OperationFinished { get; set; }
        public bool OperationSuccess { get; set; }
        public bool OperationCancelled { get; set; }
        public int FaileCounter { get; set; }
        public string LastFaileDate { get; set; }
        public string LastErrorMessage { get; set; }
        public string OtherNotes { get; set; }
        /// <summary>Quantity of the bill line returned since (read with the log).</summary>
        public string ReturnQuantity { get; set; }
        public string CreationDate { get; set; }

        /// <summary>Worked out while syncing: when the access began and ends.</summary>
        public DateTime GrantAccessDate { get; set; }
        public DateTime RevokeDate { get; set; }

        public List<string> AGs_IDs_ToBeEffacted
        {
            get { return Split(AccessGroupsIDs_SeparatedComa_ToBeEffacted); }
        }

        public List<string> AGs_IDs_Effacted
        {
            get { return Split(Effacted_AccessGroupsIDs_SeparatedComa); }
        }

        private static List<string> Split(string ids)
        {
            return (ids ?? string.Empty).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }
    }

    /// <summary>PB_BioStarUserSync: a customer to create or update as a BioStar user.</summary>
    public class BioStarUserSync : EntityBase
    {
        public int ID { get; set; }
        public string Customer_Code { get; set; }
        public string GenerationType { get; set; }
        public bool OperationFinished { get; set; }
        public bool OperationSuccess { get; set; }
        public bool OperationCancelled { get; set; }
        public int FaileCounter { get; set; }
        public string LastFaileDate { get; set; }
        public string LastErrorMessage { get; set; }
        public string OtherNotes { get; set; }
        public string CreationDate { get; set; }
    }

    /// <summary>PB_Member: a customer as a member, with the fingerprints scanned for them.</summary>
    public partial class Member : EntityBase
    {
        public string Customer_CODE { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }

        public List<FingerPrint> FingerPrintList { get; set; } = new List<FingerPrint>();
    }
}
