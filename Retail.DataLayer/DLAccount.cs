using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The chart of accounts (PB_Account).</summary>
    public class DLAccount : DLBase<Account>
    {
        public object GetData()
        {
            return GetList("sp_PB_Account_Get", "@SearchText", "%");
        }

        /// <summary>The accounts whose code or name holds the text.</summary>
        public List<Account> SeachData(string searchtext)
        {
            return GetList("sp_PB_Account_Get", "@SearchText", searchtext);
        }

        /// <summary>A list of accounts, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "Account");
        }
    }

    /// <summary>The account amounts of the tills' days (PB_POSAcount) and the customers they name.</summary>
    public class DLPOSAccount : DLBase<POSAcount>
    {
        /// <summary>The customers with account amounts of the payment kind from the start date on.</summary>
        public object GetData(string customercode, string customerpaymentgubun, string startdate, string storeCode)
        {
            return FillList<Customer>(GetDataTableProc(NewCommand("sp_PB_POSAcount_GetCustomer",
                "@Customer_CODE", customercode, "@PaymentGubun", customerpaymentgubun, "@StartDate", startdate, "@Store_CODE", storeCode)));
        }

        /// <summary>
        /// A till's account amounts between two dates as three tables: every account with its
        /// amount ("POSAcountAll"), the amounts entered ("POSAcount") and their customers ("Customer").
        /// </summary>
        public Dictionary<string, object> GetData(string storecode, string poscode, string startdate, string enddate, string hno)
        {
            CommandParameter cm = NewCommand("sp_PB_POSAcount_Get", "@Store_CODE", storecode, "@POS_CODE", poscode, "@StartDate", startdate, "@EndDate", enddate, "@HNO", hno);
            DataSet ds = GetDataSetProc(ref cm);
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict["POSAcountAll"] = FillData(ds.Tables.Count > 0 ? ds.Tables[0] : null);
            dict["POSAcount"] = FillData(ds.Tables.Count > 1 ? ds.Tables[1] : null);
            dict["Customer"] = FillList<Customer>(ds.Tables.Count > 2 ? ds.Tables[2] : null);
            return dict;
        }

        public void SaveData(List<POSAcount> posAcountList)
        {
            SaveEntities(posAcountList, "POSAcount");
        }
    }

    /// <summary>Customers (PB_Customer).</summary>
    public class DLCustomer : DLBase<Customer>
    {
    }
}
