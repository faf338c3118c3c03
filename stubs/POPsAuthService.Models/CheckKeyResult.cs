// Stand-in for the licence service's answer to the check of a product key before registering it (read by
// 006's WPF_REGFORM): Result 0 when the key may be registered, else the failure code, and which fields
// stay editable. Plain members.
namespace POPsAuthService.Models
{
    public class CheckKeyResult
    {
        public int Result { get; set; }
        public int? FailedCode { get; set; }
        public OpenFields openFields { get; set; }
    }
}
