using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Retail.Util
{
    /// <summary>
    /// Reversible encryption of short settings (database user and password in DatabaseInfo,
    /// server addresses in settings files): AES with the suite's fixed key, as Base64 text.
    /// </summary>
    public class EncryptUtil
    {
        private static readonly EncryptUtil instance = new EncryptUtil();
        public static EncryptUtil Instance { get { return instance; } }

        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("Retail.Util.EncryptUtil");
        private const string Passphrase = "RetailSuiteSettings";

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes(Passphrase, Salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        /// <summary>The text encrypted, as Base64; null and empty stay as they are.</summary>
        public string EncryptString(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            using (Aes aes = CreateAes())
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>The text EncryptString made, decrypted; null and empty stay as they are.</summary>
        public string DecryptString(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return cipherText;
            using (Aes aes = CreateAes())
            using (ICryptoTransform dec = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
