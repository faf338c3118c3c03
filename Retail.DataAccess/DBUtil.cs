using System;
using System.IO;
using System.Linq;

namespace Retail.DataAccess
{
    /// <summary>Database maintenance: scheduled backups.</summary>
    public class DBUtil
    {
        private static readonly DBUtil instance = new DBUtil();
        public static DBUtil Instance { get { return instance; } }

        /// <summary>
        /// Backs up the access layer's database into folder as "{database}_{kind}_{yyyyMMdd_HHmmss}.bak"
        /// (T-SQL BACKUP DATABASE, written by the database server), keeping at most maxFileCount
        /// such files (the oldest go). compress asks the server for a compressed backup; copyOnly
        /// leaves the server's backup chain as it is. Returns the file's path.
        /// </summary>
        public string RunDatabaseBackup(IAccessLayer accessLayer, string folder, int maxFileCount, bool compress, string kind, bool copyOnly)
        {
            string database = accessLayer.DatabaseInfo.Database;
            string name = string.Format("{0}_{1}_{2}.bak", database, kind,
                Retail.Util.DateUtil.Instance.GetFormatString(DateTime.Now, Retail.Util.DateUtil.DateTimeFormat.yyyyMMdd_HHmmss));
            string file = folder.TrimEnd('\\', '/') + (folder.Contains("/") ? "/" : "\\") + name;

            var options = "INIT";
            if (compress) options += ", COMPRESSION";
            if (copyOnly) options += ", COPY_ONLY";
            var cp = new CommandParameter(string.Format("BACKUP DATABASE [{0}] TO DISK = @File WITH {1}", database, options));
            cp.AddParameter("@File", file);
            accessLayer.ExecSqlParam(ref cp);

            if (maxFileCount > 0)
            {
                string local = Retail.Util.FileUtil.LocalPath(folder);
                if (Directory.Exists(local))
                {
                    var old = new DirectoryInfo(local).GetFiles(database + "_" + kind + "_*.bak")
                        .OrderByDescending(f => f.Name).Skip(maxFileCount);
                    foreach (FileInfo f in old)
                    {
                        try { f.Delete(); } catch { }
                    }
                }
            }
            return file;
        }
    }
}
