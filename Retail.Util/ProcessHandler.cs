using System;
using System.Diagnostics;
using System.IO;

namespace Retail.Util
{
    /// <summary>
    /// Starts a program for the signed-in user from a service. Here the program is started in the
    /// service's own session; a .NET program (.exe) is started through mono where the system is not Windows.
    /// </summary>
    public static class ProcessHandler
    {
        public static Process CreateProcessAsUser(string path, string arguments, bool visible = false)
        {
            string file = FileUtil.LocalPath(path);
            var info = new ProcessStartInfo
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(file)),
                CreateNoWindow = !visible,
            };
            if (Path.DirectorySeparatorChar != '\\' && file.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                info.FileName = "mono";
                info.Arguments = "\"" + file + "\"" + (string.IsNullOrEmpty(arguments) ? "" : " " + arguments);
            }
            else
            {
                info.FileName = file;
                info.Arguments = arguments ?? string.Empty;
            }
            return Process.Start(info);
        }
    }
}
