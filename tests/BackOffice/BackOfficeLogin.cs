using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's start as its splash runs it: the service employee of store 1000 signed in
    /// (BLBaseCodeTests.SignIn) with its language pack, then the caches loaded (base codes, stores,
    /// employees, ...) that the screens' business classes read.
    /// </summary>
    internal static class BackOfficeLogin
    {
        internal static IAccessLayer Start()
        {
            IAccessLayer db = BLBaseCodeTests.SignIn();
            VarDataLayer.BOState = true;
            LoginLanguage.Instance.SetLanguageField("English");
            var cm = new CommandParameter("sp_PB_LanguagePack_by_UserSelection");
            cm.AddParameter("@LanguageFieldName", "English");
            LoginLanguage.Instance.Refresh(db.GetProc(ref cm).Tables[0]);
            new BLSplash().Load_InitData();
            return db;
        }

        /// <summary>Runs SQL with parameters given as name, value, ... (a test's own rows).</summary>
        internal static void Sql(string sql, params object[] nameValues)
        {
            BLBaseCodeTests.Sql(VarDataLayer.AccessBackoffice, sql, nameValues);
        }
    }
}
