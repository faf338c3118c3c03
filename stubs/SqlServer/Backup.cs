// Stand-in for SQL Server's BACKUP DATABASE [name] TO DISK = 'file' (options ignored): the
// database is written to the file as SQL by MariaDB's mariadb-dump, run with the connection's
// server, port and user.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServer
{
    internal static class Backup
    {
        private static readonly Regex Statement = new Regex(
            @"^\s*BACKUP\s+DATABASE\s+\[?(?<db>[^\]\s]+)\]?\s+TO\s+DISK\s*=\s*(?:(?<var>@\w+)|N?'(?<file>(?:[^']|'')*)')",
            RegexOptions.IgnoreCase);

        public static bool TryRun(string sql, MySqlCommand command, string connectionString)
        {
            Match m = Statement.Match(sql ?? string.Empty);
            if (!m.Success) return false;
            string file = m.Groups["var"].Success
                ? Convert.ToString(command.Parameters[m.Groups["var"].Value].Value)
                : m.Groups["file"].Value.Replace("''", "'");
            if (Path.DirectorySeparatorChar != '\\') file = file.Replace('\\', '/');
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            // Missing folders are made and the file is written on this machine, whereas SQL Server
            // writes the path on its own server and fails when the folder is missing.
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            var cs = new MySqlConnectionStringBuilder(connectionString);
            var info = new ProcessStartInfo("mariadb-dump",
                string.Format("--no-defaults --host={0} --port={1} --user={2} --single-transaction --routines --result-file=\"{3}\" --databases {4}",
                    cs.Server, cs.Port, cs.UserID, file, m.Groups["db"].Value))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MYSQL_PWD"] = cs.Password;
            using (Process p = Process.Start(info))
            {
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("BACKUP DATABASE failed: " + error.Trim());
            }
            return true;
        }
    }
}
