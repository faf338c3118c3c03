// Stand-in for EncryptionUtil.Encryption of the maker's activation library: encrypts the activation record
// (022's RegistryManager) and decrypts it for the activation checks (007's Interop). The activation key is
// not here: SoftActKey is empty, nothing is encrypted (the call throws) and nothing decrypts (the result is
// empty, which the callers read as "invalid activation").
using System.Security.Cryptography;

namespace EncryptionUtil
{
    public static class Encryption
    {
        public static string SoftActKey
        {
            get { return string.Empty; }
        }

        public static string EncryptRandomVector(string text, string key, ref string iv)
        {
            throw new CryptographicException("The activation key is not available: nothing can be encrypted.");
        }

        public static string Decrypt(string text, string key)
        {
            return string.Empty;
        }
    }
}
