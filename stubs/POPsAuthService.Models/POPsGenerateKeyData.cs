// Stand-in for POPsAuthService.Models.POPsGenerateKeyData of the maker's licence service models: only its
// two nested enums are used (what a licence is for, and how it was obtained).
namespace POPsAuthService.Models
{
    public class POPsGenerateKeyData
    {
        public enum LicenseForEnum
        {
            Other = 0,
            GenericAPI = 1
        }

        public enum LicenseTypeEnum
        {
            Purchase = 0,
            Free = 1,
            Beta = 2
        }
    }
}
