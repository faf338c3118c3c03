// Stand-in for POPsAuthService.Models.DeviceInfo of the maker's licence service models: the hardware
// identifiers sent with a registration. Plain properties.
namespace POPsAuthService.Models
{
    public class DeviceInfo
    {
        public string DeviceNumber { get; set; }
        public string CpuID { get; set; }
        public string MotherBoardID { get; set; }
        public string BiosID { get; set; }
        public string MacAddress { get; set; }
        public string HardiskID { get; set; }
        public bool Active { get; set; }
    }
}
