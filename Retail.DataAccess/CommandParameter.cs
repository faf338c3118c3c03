using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataAccess
{
    /// <summary>One parameter of a command: name ("@x"), value, direction, type and size.</summary>
    [Serializable]
    public class ParameterItem
    {
        public string Name { get; set; }
        /// <summary>The parameter's name, as the callers that look parameters up by key read it.</summary>
        public string Key { get { return Name; } }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        /// <summary>The SQL Server type, when the caller gives one; null lets the value decide.</summary>
        public SqlDbType? DbType { get; set; }
        public int Size { get; set; }
    }

    /// <summary>
    /// A command for an access layer: a stored procedure name or SQL text, its parameters, and
    /// after the call the values of its output parameters and the DataSet it returned.
    /// Serializable, as the web service and its clients pass it compressed (ObjectUtil).
    /// </summary>
    [Serializable]
    public class CommandParameter
    {
        public CommandParameter()
        {
        }

        public CommandParameter(string commandText)
        {
            CommandText = commandText;
        }

        /// <summary>The stored procedure's name (ExecProc, GetProc, ...) or the SQL text (ExecSqlParam, GetSqlParam, ...).</summary>
        public string CommandText { get; set; }

        public List<ParameterItem> Parameters { get; set; } = new List<ParameterItem>();

        /// <summary>The parameters, as the callers reading them by key name them.</summary>
        public List<ParameterItem> SqlParamList { get { return Parameters; } }

        /// <summary>What GetDataSetProc / GetDataSetSql returned (GetProc / GetSqlParam set it too).</summary>
        public DataSet DataSet { get; set; }

        /// <summary>Rows changed by the last ExecProc / ExecSqlParam / ExecCommand (-1 when unknown).</summary>
        public int RecordsAffected { get; set; } = -1;

        public ParameterItem AddParameter(string name, object value)
        {
            return AddParameter(name, value, ParameterDirection.Input, null, 0);
        }

        public ParameterItem AddParameter(string name, object value, ParameterDirection direction, SqlDbType dbType)
        {
            return AddParameter(name, value, direction, (SqlDbType?)dbType, 0);
        }

        public ParameterItem AddParameter(string name, object value, ParameterDirection direction, SqlDbType dbType, int size)
        {
            return AddParameter(name, value, direction, (SqlDbType?)dbType, size);
        }

        private ParameterItem AddParameter(string name, object value, ParameterDirection direction, SqlDbType? dbType, int size)
        {
            var item = new ParameterItem
            {
                Name = name,
                Value = value ?? DBNull.Value,
                Direction = direction,
                DbType = dbType,
                Size = size,
            };
            Parameters.Add(item);
            return item;
        }

        /// <summary>The parameter of that name ("@x" or "x", any case); null when there is none.</summary>
        public ParameterItem GetParameter(string name)
        {
            string n = Normalize(name);
            return Parameters.Find(p => string.Equals(Normalize(p.Name), n, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The value of a parameter (after the call: an output value); null when there is none.</summary>
        public object this[string name]
        {
            get { return GetParameter(name)?.Value; }
            set
            {
                ParameterItem p = GetParameter(name);
                if (p == null) AddParameter(name, value);
                else p.Value = value ?? DBNull.Value;
            }
        }

        internal static string Normalize(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            return name.TrimStart('@', '?', ':');
        }
    }
}
