using System.IO;
using POPsAuthService.Models;

namespace POPs_UpdateMiddleEast.Classes
{
    /// <summary>
    /// Where the updater finds the installed programs and its settings, and where it puts what it
    /// downloads. Everything lies beside the updater, in the product's folder.
    /// </summary>
    public static class PathHelper
    {
        public static string GetPOPsFolder()
        {
            return System.Windows.Forms.Application.StartupPath;
        }

        public static string GetBackOfficeExecutablePath()
        {
            return Path.Combine(GetPOPsFolder(), "Retail.Main.BackOffice.exe");
        }

        public static string GetPOSExecutablePath()
        {
            return Path.Combine(GetPOPsFolder(), "Retail.Main.POS.exe");
        }

        /// <summary>
        /// The update-server account (a serialized App.SysUpdate).
        /// </summary>
        public static string GetDataPath()
        {
            return Path.Combine(GetPOPsFolder(), "Config", "SysUpdate.dat");
        }

        public static string GetUpdateTempPath()
        {
            return Path.Combine(GetPOPsFolder(), "UpdateTemp");
        }

        public static string GetTempPathZip_Files(int version)
        {
            return Path.Combine(GetUpdateTempPath(), "Files" + version + ".zip");
        }

        public static string GetTempPathZip_MEA(int version)
        {
            return Path.Combine(GetUpdateTempPath(), "MEA" + version + ".zip");
        }

        /// <summary>
        /// BOSQL or POSSQL by machine type: the extraction step picks the database updates by
        /// these prefixes.
        /// </summary>
        public static string GetTempPathZip_SQL(int version, MachineTypeEnum machineType)
        {
            return Path.Combine(GetUpdateTempPath(), SqlPrefix(machineType) + version + ".zip");
        }

        public static string GetTempPathZip_MideTor(MachineTypeEnum machineType)
        {
            return Path.Combine(GetUpdateTempPath(), (machineType == MachineTypeEnum.POS ? "POS" : "BackOffice") + ".zip");
        }

        public static string GetPOPsRunnerZip()
        {
            return Path.Combine(GetUpdateTempPath(), "POPsRunner.zip");
        }

        public static string GetPOPsRunner()
        {
            return Path.Combine(GetPOPsFolder(), "POPsRunner.exe");
        }

        internal static string SqlPrefix(MachineTypeEnum machineType)
        {
            return machineType == MachineTypeEnum.POS ? "POSSQL" : "BOSQL";
        }
    }
}
