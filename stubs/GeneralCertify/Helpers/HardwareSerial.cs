// Stand-in for GeneralCertify.Helpers.HardwareSerial of the maker's certification library: the device
// number a licence is bound to, made from this machine's identifiers (the first network card's address,
// the machine name, the processor and the system), hashed and written in groups of four.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace GeneralCertify.Helpers
{
    public class HardwareInfo
    {
        public string DeviceNumber { get; set; }
        public string CpuID { get; set; }
        public string BaseID { get; set; }
        public string BiosID { get; set; }
        public string MacID { get; set; }
        public string HardiskID { get; set; }
    }

    public static class HardwareSerial
    {
        public static string GenerateHardwareSerial()
        {
            return GetDeviceInfo().DeviceNumber;
        }

        public static HardwareInfo GetDeviceInfo()
        {
            var info = new HardwareInfo
            {
                CpuID = (Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "") + "/" + Environment.ProcessorCount,
                BaseID = Environment.MachineName,
                BiosID = Environment.OSVersion.VersionString,
                MacID = NetworkInterface.GetAllNetworkInterfaces()
                            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                            .Select(n => n.GetPhysicalAddress().ToString())
                            .Where(a => a.Length > 0)
                            .OrderBy(a => a)
                            .FirstOrDefault() ?? "",
                HardiskID = Environment.SystemDirectory
            };

            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", info.CpuID, info.BaseID, info.BiosID, info.MacID, info.HardiskID)));
                string hex = string.Concat(hash.Take(10).Select(b => b.ToString("X2")));
                info.DeviceNumber = string.Join("-", Enumerable.Range(0, hex.Length / 4).Select(i => hex.Substring(i * 4, 4)));
            }
            return info;
        }
    }
}
