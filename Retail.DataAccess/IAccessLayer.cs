using System;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataAccess
{
    /// <summary>
    /// A way to the database. "Proc" methods call stored procedures by name, "Sql" methods run
    /// SQL text; both take their parameters from the CommandParameter and write output values
    /// back into it. A list of commands runs in one transaction.
    /// </summary>
    public interface IAccessLayer
    {
        DatabaseInfo DatabaseInfo { get; set; }

        event EventHandler<ProgressEventArgs> OnProgressChanged;

        bool CheckConnection();
        void ChangeDatabase(string database);

        void ExecProc(ref CommandParameter param);
        void ExecProc(ref List<CommandParameter> paramList);
        DataSet GetProc(ref CommandParameter param);
        DataSet GetProc(ref List<CommandParameter> paramList);
        void GetDataSetProc(ref CommandParameter param);
        void GetDataSetProc(ref List<CommandParameter> paramList);

        void ExecSqlParam(ref CommandParameter param);
        void ExecSqlParam(ref List<CommandParameter> paramList);
        DataSet GetSqlParam(ref CommandParameter param);
        DataSet GetSqlParam(ref List<CommandParameter> paramList);
        void GetDataSetSql(ref CommandParameter param);
        void GetDataSetSql(ref List<CommandParameter> paramList);

        void ExecCommand(ref CommandParameter param);
        object ExecuteScalar(string sql);
        object ExecuteScalar(ref CommandParameter param);
        string SelectOneValue(string sql);
    }
}
