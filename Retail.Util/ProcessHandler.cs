using System;
using System.Diagnostics;
using System.IO;

namespace Retail.Util
{
    /// <summary>
    /// Makes a program's process for the signed-in user from a service, and starts it when asked (start);
    /// otherwise the caller starts it. Here the program runs in the service's own session; a .NET program
    /// (.exe) is run through mono where the system is not Windows.
    /// </summary>
    public static class ProcessHandler
    {
        public static Process CreateProcessAsUser(string path, string arguments, bool start = false)
        {
            string file = FileUtil.LocalPath(path);
            var info = new ProcessStartInfo
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(file)),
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
            if (start)
            {
                return Process.Start(info);
            }
            return new Process { StartInfo = info };
        }
    }
}
