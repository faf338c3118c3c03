// Stand-in for RegistrationHelpers.EncryptDecrypt of the maker's registration library: the encryption of
// product keys, web service tokens and the stored registration. The maker's key is not here, so the
// stand-in refuses: nothing decrypts and nothing is encrypted, and every check resting on it stays in force.
using System.Security.Cryptography;

namespace RegistrationHelpers
{
    public static class EncryptDecrypt
    {
        public static string Encrypt(string text)
        {
            throw new CryptographicException("The registration key is not available: nothing can be encrypted.");
        }

        public static string Decrypt(string text)
        {
            throw new CryptographicException("The registration key is not available: the value cannot be decrypted.");
        }
    }
}
