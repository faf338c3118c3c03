/*
 * Reads, checks and saves member records through a DLMember data-layer object, and builds new,
 * copied and compact member objects. Searches by text replace the m_MemberList field with the
 * data-layer result, while the procedure-type reads return their results without keeping them. A
 * save is refused unless the login store may administer the member. GetMemberInfoByCode fetches
 * one member through a caller-supplied access layer without touching any instance state.
 */
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataLayer;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLMember
    {
        private DLMember m_DLMember;
        private List<Member> m_MemberList;

        public BLMember()
        {
            try
            {
                m_DLMember = new DLMember();
                m_MemberList = new List<Retail.Object.Member>();
            }
            catch { throw; }
        }

        public object GetData(E_ProcType procType)
        {
            try
            {
                // The member cache is emptied but not refilled here; the result goes straight back
                // to the caller.
                this.m_MemberList.Clear();

                // Type C returns a List<MemberCompact> and every other type returns a
                // List<Member>, so callers must cast according to the type they passed.
                if (procType == E_ProcType.C) return (List<MemberCompact>)m_DLMember.GetData(procType, true);

                return (List<Member>)m_DLMember.GetData(procType, true);
            }
            catch { throw; }
        }

        public object GetData(E_ProcType procType, string memberCode)
        {
            try
            {
                return (Member)m_DLMember.GetData(procType, memberCode);
            }
            catch { throw; }
        }

        public object GetData(string searchText)
        {
            try
            {
                // Clearing empties the previous list instance before the field is pointed at the
                // new search result, so a list returned earlier by this class also becomes empty.
                m_MemberList.Clear();

                m_MemberList = (List<Member>)m_DLMember.GetData(searchText);

                return m_MemberList;
            }
            catch { throw; }
        }

        public object GetData(string searchWhere, string searchText)
        {
            try
            {
                m_MemberList.Clear();

                m_MemberList = (List<Member>)m_DLMember.GetData(searchWhere, searchText);

                return m_MemberList;
            }
            catch { throw; }
        }

        public object SaveData(object obj)
        {
            try
            {
                // A non-Member argument yields null, and reading member.AdminStore below then
                // throws NullReferenceException.
                Retail.Object.Member member = obj as Retail.Object.Member;

                // The save goes ahead when the login store code is "1000" or equals the member's
                // AdminStore; any other store gets a JalvaNiaException whose text comes from
                // LoginLanguage key "2660".
                if (VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000") == false
                    && VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals(member.AdminStore) == false)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("2660"));
                }
                E_RowState rowState = member.RowState;
                // Whatever the data layer returns from the save is passed back unchanged.
                return m_DLMember.SaveData(member);
            }
            catch { throw; }
        }

        public object NewItem()
        {
            try
            {
                // A new member starts with Type "M" and the login store as AdminStore, so the same
                // store passes the check in SaveData.
                Member member = new Retail.Object.Member() { Type = "M", AdminStore = VarObject.g_StoreInfo.m_LoginStore.Store_CODE };

                member.RowState = E_RowState.Insert;
                return member;
            }
            catch { throw; }
        }

        public Member CopyMember(object obj)
        {
            try
            {
                Member copiedData = (Member)ObjectUtil.Instance.CopyObject(obj);

                // The copy keeps every other field of the source. Both codes get the fixed mask
                // string, IDNO, AccountNo and Name are emptied, and the copy ends as Insert so
                // that a save adds a new record.
                copiedData.Customer_CODE = "********";
                copiedData.Member_CODE = "********";
                copiedData.IDNO = "";
                copiedData.AccountNo = "";
                copiedData.Name = "";

                copiedData.RowState = E_RowState.Default;
                copiedData.RowState = E_RowState.Insert;


                return copiedData;
            }
            catch
            {
                throw;
            }
        }

        public static Member GetMemberInfoByCode(IAccessLayer accessLayer, string memberCode)
        {
            try
            {
                string storeCode = string.Empty;
                // If Field1 of basis detail A0114 is "0", or the logged-in employee's store code
                // is "1000", the literal "%" is passed as the store code; otherwise the employee's
                // own store code is passed.
                if (VarObject.g_BasInfo.GetBASD("A0114").Field1.Equals("0") == true || LoginEmployee.Instance.Store_CODE.Equals("1000") == true)
                {
                    storeCode = "%";
                }
                else
                {
                    storeCode = LoginEmployee.Instance.Store_CODE;
                }
                List<CommandParameter> cmdCollection = new List<CommandParameter>();

                DLMember dlmember = new DLMember();
                // One command is built and run through a CDataLayerBase on the given access layer,
                // which takes the list by ref; the command is then found again by its CommandText.
                cmdCollection.Add(dlmember.sp_Member_GetNew(storeCode, memberCode));
                CDataLayerBase cdatalayerbase = new CDataLayerBase(accessLayer);
                cdatalayerbase.GetDataSetProc(ref cmdCollection);
                CommandParameter cmd = cmdCollection.Find(p => p.CommandText == "sp_PB_Member_GetNew");

                // Only the first filled member is returned, and an empty result makes the [0]
                // index throw ArgumentOutOfRangeException.
                return ((List<Member>)dlmember.FillData(cmd))[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both duplicate checks pass straight to the data layer; this class adds no rule of its
        /// own.
        /// </summary>
        public bool CheckDuplicateIDNO(string p)
        {
            try
            {
                return m_DLMember.CheckDuplicateIDNO(p);
            }
            catch
            {
                throw;
            }
        }

        public bool CheckDuplicatePhone(string phone, string code)
        {
            try
            {
                return m_DLMember.CheckDuplicatePhone(phone, code);
            }
            catch
            {
                throw;
            }
        }

        public MemberCompact ShrinkData(Member member)
        {
            try
            {
                // The compact copy carries only six fields, from member code to user group, and is
                // marked Read rather than Insert.
                MemberCompact memberCompact = new MemberCompact()
                {
                    Member_CODE = member.Member_CODE,
                    Name = member.Name,
                    Mobile = member.Mobile,
                    LastVisitDate = member.LastVisitDate,
                    Phone = member.Phone,
                    UserGroup = member.UserGroup
                };
                memberCompact.RowState = E_RowState.Read;

                return memberCompact;
            }
            catch
            {
                throw;
            }
        }
    }
}
