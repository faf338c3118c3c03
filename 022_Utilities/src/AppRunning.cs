using System.Diagnostics;

namespace Utilities
{
    /// <summary>
    /// Used to Check that another application is already running or not
    /// </summary>
    public static class AppRunning
    {
        /// <summary>
        /// Check Application Running
        /// </summary>
        /// <param name="strProcessName">Process name to check</param>
        /// <returns>true: if process already running, false: not</returns>
        public static bool CheckAppRunning(string strProcessName)
        {
            // The count includes the calling process, so a single running copy gives 1 and only a
            // second copy makes this true. The name must be given without the ".exe" extension.
            return (Process.GetProcessesByName(strProcessName).Length > 1);
        }
    }
}
