using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Tests.MRA;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's start as its splash runs it: the service employee of store 1000 signed in
    /// with its language pack, then the caches loaded (base codes, stores, employees, ...).
    /// </summary>
    internal static class BackOfficeLogin
    {
        private static readonly object Lock = new object();

        internal static IAccessLayer Start()
        {
            lock (Lock)
            {
                VarDataLayer.AccessBackoffice = MRAServiceProviderTests.Database();
                VarDataLayer.BOState = true;
                LoginSystem.Instance.SetConfigFile(Constants.ServerName.BackOffice);
                LoginEmployee.Instance.Store_CODE = "1000";
                LoginEmployee.Instance.Employee_CODE = "SERVICE";
                LoginEmployee.Instance.RoleID = "1";
                LoginEmployee.Instance.UseLanguageField = "English";
                LoginLanguage.Instance.SetLanguageField("English");
                var cm = new CommandParameter("sp_PB_LanguagePack_by_UserSelection");
                cm.AddParameter("@LanguageFieldName", "English");
                LoginLanguage.Instance.Refresh(VarDataLayer.AccessBackoffice.GetProc(ref cm).Tables[0]);
                new BLSplash().Load_InitData();
                return VarDataLayer.AccessBackoffice;
            }
        }

        /// <summary>Runs SQL with parameters given as name, value, ...; the first table, if any.</summary>
        internal static System.Data.DataTable Sql(string sql, params object[] nameValues)
        {
            var cm = new CommandParameter(sql);
            for (int i = 0; i + 1 < nameValues.Length; i += 2) cm.AddParameter((string)nameValues[i], nameValues[i + 1]);
            System.Data.DataSet ds = VarDataLayer.AccessBackoffice.GetSqlParam(ref cm);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }
    }
}
