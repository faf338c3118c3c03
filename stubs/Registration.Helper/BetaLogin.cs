// Stand-in for the beta tester login request and answer of the maker's Registration.Helper library
// (ActiviationHelper.BetaLogin sends the request to the licence service). Plain properties.
using POPsAuthService.Models;

namespace Registration.Helper
{
    public class BetaLoginRequest
    {
        public int CurrentVersion { get; set; }
        public POPsGenerateKeyData.LicenseForEnum AppType { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string TesterName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
    }

    public class BetaLoginResponse
    {
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }
        public int RemainningDays { get; set; }
        public bool IsUseTheLastVersion { get; set; }
        public int LogRecordID { get; set; }
    }
}
