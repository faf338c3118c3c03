// Stand-in for POPsAuthService.Models.POPsPostBack of the maker's licence service models: the licence
// service's answer. Plain properties.
namespace POPsAuthService.Models
{
    public class POPsPostBack
    {
        public bool Pass { get; set; }
        public int? FailedCode { get; set; }
        public string Notes { get; set; }
        public string Product_Key { get; set; }
        public string Cerify_Key { get; set; }
        public string DeviceNumber { get; set; }
        public string StartDate { get; set; }
        public string ExpDate { get; set; }
        public POPsGenerateKeyData.LicenseTypeEnum LicenseType { get; set; }
        public string Data { get; set; }
    }
}
