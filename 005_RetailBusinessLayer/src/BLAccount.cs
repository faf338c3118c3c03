/*
 * Wraps DLAccount for account rows and keeps the last loaded set in m_ListAccount. GetData
 * replaces that cache from the data layer, and Insert_Data appends to it after a successful save.
 * Find_List, FindAll_List, Load_GubunData and FindAll_POPayments_List search only the cache, so
 * they return nothing until GetData has run. Update, delete and insert each send the single
 * account to DLAccount.SaveData as a one-element list with its row state set first. SearchData
 * queries the data layer directly and leaves the cache untouched.
 */
using Retail.DataLayer;
using Retail.Object;

using System;
using System.Collections.Generic;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLAccount
    {
         private DLAccount     m_DLAccount;
         private List<Account> m_ListAccount;
         /// <summary>
         /// Holds the last result of Load_GubunData; no other member of the class reads it.
         /// </summary>
         private List<Account> m_ListGubun;

         public BLAccount()
         {
             try
             {
                 m_DLAccount = new DLAccount();
                 m_ListAccount = new List<Account>();
                 m_ListGubun = new List<Account>();
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public List<Account> GetData()
         {
             try
             {
                 // Clear empties the list object handed out by the previous call before the field
                 // points to the new result, so a caller still holding that earlier list sees it
                 // empty.
                 m_ListAccount.Clear();
                 // The cast throws InvalidCastException if the data layer returns anything other
                 // than a List<Account>.
                 m_ListAccount = (List<Account>)m_DLAccount.GetData();
                 return m_ListAccount;
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public List<Account> SearchData(String searchtext)
         {
             try
             {
                return m_DLAccount.SeachData( searchtext );
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public List<Account> Load_GubunData()
         {
             try
             {
                 m_ListGubun.Clear();
                 // Keeps the codes whose characters 1 to 3 are "000"; e.g. from "2000" and "2101"
                 // only "2000" is returned.
                 m_ListGubun = FindAll_List( "000" );
                 return m_ListGubun;
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public void Update_Data(Account account)
         {
             try
             {
                // HideRevertCheck runs before the row state is changed and before the save, so an
                // exception from it leaves the account unsaved with its row state as before.
                if (account.HIDE == "1")
                    LoginSystem.Instance.HideRevertCheck(account, true);

                 account.RowState = E_RowState.Update;

                 List<Account> list = new List<Account>(){ account };

                 m_DLAccount.SaveData( (object)list );
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public void Delete_Data(Account account)
         {
             try
             {
                 account.RowState = E_RowState.Update;

                 List<Account> list = new List<Account>() { account };

                 m_DLAccount.SaveData((object)list);
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public Account Add_Data()
         {
             try
             {
                 return new Account();
             }
             catch (Exception)
             {

                 throw;
             }
         }

         public void Insert_Data(Account account)
         {
             try
             {
                 account.RowState = E_RowState.Insert;

                 List<Account> list = new List<Account>() { account };

                 m_DLAccount.SaveData((object)list);
                 // The cache is appended only after SaveData returns, so a failed save leaves
                 // m_ListAccount unchanged; no duplicate check is made.
                 m_ListAccount.Add(account);
             }
             catch (Exception)
             {

                 throw;
             }
         }

        public Account Find_List(string ACCOUNT_CODE)
        {
            try
            {
                // Searches the cached list only, and returns null when no ACCOUNT_CODE matches
                // exactly.
                return m_ListAccount.Find(a => a.ACCOUNT_CODE == ACCOUNT_CODE);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<Account> FindAll_List(string Gubun_Code, bool onlyInUse = false)
        {
            try
            {
                List<Account> listAccount = new List<Account>();

                // One character keeps codes starting with it, except those with "000" at positions
                // 1 to 3; "000" keeps only those; "" keeps every code without "000"; any other
                // value returns the empty list. onlyInUse also requires USECHK to convert to true.
                // Codes shorter than four characters make Substring throw. Example: with "2000",
                // "2101" and "3101" cached, "2" yields ["2101"].
                if (Gubun_Code.Length == 1)
                {
                    listAccount = m_ListAccount.FindAll(a => a.ACCOUNT_CODE.Substring(0, 1) == Gubun_Code && a.ACCOUNT_CODE.Substring(1, 3) != "000" && (!onlyInUse || ConvertUtil.Instance.ToBoolean(a.USECHK)));
                }
                else if (Gubun_Code == "000")
                {
                    listAccount = m_ListAccount.FindAll(a => a.ACCOUNT_CODE.Substring(1, 3) == "000" && (!onlyInUse || ConvertUtil.Instance.ToBoolean(a.USECHK)));
                }
                else if(Gubun_Code == "")
                {
                    listAccount = m_ListAccount.FindAll(a => a.ACCOUNT_CODE.Substring(1, 3) != "000" && (!onlyInUse || ConvertUtil.Instance.ToBoolean(a.USECHK)));
                }

                return listAccount;
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<Account> FindAll_POPayments_List(bool onlyInUse)
        {
            try
            {
                // Codes under "1" come first, then those under "2". Each FindAll_List call returns
                // a new list, so AddRange does not alter m_ListAccount.
                List<Account> listAccount = FindAll_List("1", onlyInUse);
                listAccount.AddRange(FindAll_List("2", onlyInUse));
                return listAccount;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
