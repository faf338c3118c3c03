/*
 * Sends one customer from the user-sync queue to the BioStar server, either as a new user or as
 * additions to the existing user. Both paths first read the member and its fingerprints from the
 * back-office database in one transaction, then pass the customer code, the optional name and
 * phone and the fingerprint templates to the API. Name and phone go through the A0221 settings:
 * each is sent only when it is enabled and has its configured characters replaced, and null is
 * passed otherwise. The static CustomersSyncOptions must be loaded before either call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using VelveTro.BioStar.DTOs;

namespace Retail.DataLayer
{
    /// <summary>
    /// The user sync's calls: a customer of the user-sync queue sent to the BioStar server as a new user, or its
    /// name, phone and new fingerprints added to the user the server has.
    /// </summary>
    public partial class LoginBioStarServer
    {
        public async Task<bool> CreateUser(BioStarUserSync log)
        {
            Member member = GetMemberWithFingerPrints(log.Customer_Code);
            // The new user is active from now for ActiveDates days, so 30 gives an end date 30
            // days ahead and 0 gives an end date of now.
            return await API.CreateNewUser(log.Customer_Code, Name(member), Phone(member), disabled: false, userGroupID: "1",
                activeStartDate: DateTime.Now, activeEndDate: DateTime.Now.AddDays(CustomersSyncOptions.ActiveDates), fingerprints: Templates(member));
        }

        public async Task<bool> UpdateUserDetails_AppendLists(BioStarUserSync log)
        {
            Member member = GetMemberWithFingerPrints(log.Customer_Code);
            return await API.UpdateUserDetails_AppendLists(log.Customer_Code, Name(member), Phone(member), Templates(member));
        }

        private static string Name(Member member) => CustomersSyncOptions.ChkName ? ReplacingC.ReplaceCharacters(member.Name, CustomersSyncOptions.ReplacingNameChars) : null;

        private static string Phone(Member member) => CustomersSyncOptions.ChkPhone ? ReplacingC.ReplaceCharacters(member.Phone, CustomersSyncOptions.ReplacingPhoneChars) : null;

        /// <summary>
        /// Only the two template fields of each fingerprint are passed on; an empty FingerPrintList
        /// gives an empty list.
        /// </summary>
        private static List<BS_FingerprintTemplate> Templates(Member member) =>
            member.FingerPrintList.Select(f => new BS_FingerprintTemplate { template0 = f.template0, template1 = f.template1 }).ToList();

        /// <summary>The member and its fingerprints, read as the sales sync reads them (BLBioStarAccess.UploadNewUserToServer).</summary>
        private static Member GetMemberWithFingerPrints(string customer_code)
        {
            List<CommandParameter> paramList = new List<CommandParameter>();
            DLMember dLMember = new DLMember();
            DLFingerPrint dLFingerPrint = new DLFingerPrint();
            paramList.Add(dLMember.sp_Member_GetList(Store_Code: LoginEmployee.Instance.Store_CODE, conditions: $" AND A.Member_CODE LIKE '{customer_code?.Replace("'", "''")}' ", orderby: string.Empty));
            // A template type of "%" matches every type, so all of the member's fingerprints are
            // read.
            paramList.Add(dLFingerPrint.sp_FingerPrint_GetWithNoImages(Member_Code: customer_code, Template_Type: "%"));

            CDataLayerBase cDataLayerBase = new CDataLayerBase(VarDataLayer.AccessBackoffice);
            // Both procedures run on one connection in one transaction, and each CommandParameter
            // receives its own DataSet.
            cDataLayerBase.GetDataSetProc(ref paramList);

            // Results are found by procedure name, not by position. First throws
            // InvalidOperationException when no member matched the code.
            Member member = ((List<Member>)dLMember.FillData(paramList.Find(p => p.CommandText == "sp_PB_Member_GetList"))).First();
            dLFingerPrint.Merge(member, (List<FingerPrint>)dLFingerPrint.FillData(paramList.Find(p => p.CommandText == "sp_PB_FingerPrint_GetWithNoImages")));
            return member;
        }
    }
}
