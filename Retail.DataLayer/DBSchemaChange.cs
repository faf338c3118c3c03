using System;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// The schema version of the programs' databases: PB_POSUnit.DBVersion, which the updater
    /// writes when it has run its schema scripts on the database.
    /// </summary>
    public class DBSchemaChange
    {
        private static readonly DBSchemaChange m_Instance = new DBSchemaChange();
        public static DBSchemaChange Instance { get { return m_Instance; } }

        private DBSchemaChange()
        {
        }

        /// <summary>
        /// Checks that a database is at the schema version the program expects: "P" the till's
        /// (its own unit), otherwise the BackOffice's (unit '00'). A database recorded at an older
        /// version throws, as only the updater brings its schema up; one with no version recorded passes.
        /// </summary>
        public void CheckSchemaVersion(string kind, string version)
        {
            bool pos = kind == "P";
            IAccessLayer access = pos ? VarDataLayer.AccessPOS : VarDataLayer.AccessBackoffice;
            CommandParameter cp = new CommandParameter("SELECT DBVersion FROM PB_POSUnit WHERE Store_CODE = @Store_CODE AND POS_CODE = @POS_CODE");
            cp.AddParameter("@Store_CODE", LoginPOS.Instance.StoreCode);
            cp.AddParameter("@POS_CODE", pos ? LoginPOS.Instance.POSCode : "00");
            DataSet ds = access.GetSqlParam(ref cp);

            Version current, expected;
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0
                || !Version.TryParse(ConvertUtil.Instance.DataRowFieldValue(ds.Tables[0].Rows[0], "DBVersion"), out current)
                || !Version.TryParse(version, out expected))
            {
                return;
            }
            if (current < expected)
            {
                throw new JalvaNiaException(string.Format("The database schema is at version {0}, the program needs {1}: run the updater.", current, expected));
            }
        }
    }
}
