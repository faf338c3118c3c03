using System.Collections.Generic;

namespace Retail.DataLayer
{
    /// <summary>
    /// Query builder on PB_BASD: SQL text for a value of a base code, as ExecuteScalar takes it.
    /// A select that names no columns reads Field20, the field a single-valued code keeps its
    /// value in (A0197: this installation's customer code).
    /// </summary>
    public class PB_BASD
    {
        public const string TableName = "PB_BASD";
        public const string ValueField = "Field20";

        private readonly string m_Columns;
        private readonly List<string> m_Where = new List<string>();

        private PB_BASD(string columns)
        {
            m_Columns = columns;
        }

        public static PB_BASD SQL_Select(params string[] columns)
        {
            return new PB_BASD(columns == null || columns.Length == 0 ? ValueField : string.Join(", ", columns));
        }

        /// <summary>Only the base code of this code (BAS_CODE).</summary>
        public PB_BASD Command_CODE(string basCode)
        {
            m_Where.Add("BAS_CODE = " + Quote(basCode));
            return this;
        }

        public string GetCommand()
        {
            string sql = "SELECT " + m_Columns + " FROM " + TableName;
            return m_Where.Count == 0 ? sql : sql + " WHERE " + string.Join(" AND ", m_Where);
        }

        private static string Quote(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
