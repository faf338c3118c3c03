// Stand-in for GlobaleCertify.CertifyKeyHelper of the maker's certification library: makes and checks the
// certify key that binds a product key to a business and a machine. No certification key is here: the
// stand-in makes no certify key, and no certify key validates.
using System;
using POPsAuthService.Models;

namespace GlobaleCertify
{
    public static class CertifyKeyHelper
    {
        public static string ToCertifyKey(string businessName, string businessPhone, string hardwareSerial, string productKey, POPsGenerateKeyData.LicenseForEnum licenseFor, bool flag)
        {
            throw new InvalidOperationException("Certify keys are issued by the licence service only.");
        }

        public static bool IsCertifyKeyValid(string certifyKey, string businessName, string businessPhone, string hardwareSerial, string productKey, POPsGenerateKeyData.LicenseForEnum licenseFor)
        {
            return false;
        }
    }
}
