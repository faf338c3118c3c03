// Stand-in for POPsAuthService.Models.POPsData of the maker's licence service models: the registration
// data sent to the licence service. Plain properties.
namespace POPsAuthService.Models
{
    public class POPsData
    {
        public string ProductKey { get; set; }
        public string DeviceNumber { get; set; }
        public string ReleaseReason { get; set; }
        public string CurrentVersion { get; set; }
        public string CertifyCode { get; set; }
        public POPsGenerateKeyData.LicenseForEnum? popsKeyType { get; set; }
        public POPsGenerateKeyData.LicenseTypeEnum LicenseType { get; set; }
        public MachineTypeEnum machineType { get; set; }
        public DeviceInfo deviceInfo { get; set; }

        public string BusinessName { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessType { get; set; }
        public string TaxID { get; set; }
        public string OwnerName { get; set; }
        public string OwnerFirstName { get; set; }
        public string OwnerMiddleName { get; set; }
        public string OwnerLastName { get; set; }

        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string ContactPhone { get; set; }
        public string Email { get; set; }

        public string AgentReseller { get; set; }
        public string AgentName { get; set; }
        public string AgentPhone { get; set; }
        public string AgentEmail { get; set; }
    }
}
