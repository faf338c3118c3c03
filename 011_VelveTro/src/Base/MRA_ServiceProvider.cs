using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Retail.DataAccess;
using VelveTro.MRA.Common;
using VelveTro.MRA.Models;

namespace VelveTro.Base
{
    /// <summary>
    /// Sends a point of sale's invoices to the MRA e-invoicing service. Its settings, token and the service's
    /// public key are kept per store and POS in PB_POS_MRA. A token is asked for with a payload encrypted with the
    /// service's RSA public key, carrying a fresh AES key; the service answers with a token and its session key
    /// encrypted with that AES key; invoices go encrypted with the session key.
    /// </summary>
    public class MRA_ServiceProvider : IMRAServiceProvider
    {
        /// <summary>
        /// Relative paths, resolved against a base address that GetServiceURL always ends with "/".
        /// </summary>
        public const string TokenPath = "token";
        public const string TransmitPath = "transmit";
        /// <summary>
        /// Abbreviated month, day, year, and 24-hour time, parsed with the invariant culture.
        /// </summary>
        private const string ExpiryFormat = "MMM dd, yyyy HH:mm:ss";

        private readonly string m_Store_CODE;
        private readonly string m_POS_CODE;
        private readonly IAccessLayer m_AccessLayer;

        public MRA_ServiceProvider(string store_CODE, string pos_CODE, IAccessLayer accessLayer)
        {
            m_Store_CODE = store_CODE;
            m_POS_CODE = pos_CODE;
            m_AccessLayer = accessLayer;
        }

        #region Submission

        public async Task<InvoiceResponse> RepeatSubmission(Invoice invoice, int tries)
        {
            return await RepeatSubmission(new[] { invoice }, tries);
        }

        /// <summary>
        /// Sends the invoices, up to the given number of tries: a refused token is dropped and a new one asked
        /// for, a failed connection is tried again a second later. The last error is thrown when no try got an
        /// answer.
        /// </summary>
        public async Task<InvoiceResponse> RepeatSubmission(Invoice[] invoices, int tries)
        {
            Exception lastError = null;
            InvoiceResponse lastResponse = null;
            // When tries is zero or less, nothing is sent and null is returned.
            for (int i = 0; i < tries; i++)
            {
                try
                {
                    var (status, response) = await Submit(invoices);
                    // Only a 401 is retried. Every other status, errors included, is returned as
                    // it came.
                    if (status != HttpStatusCode.Unauthorized)
                        return response;
                    lastResponse = response;
                    // Clears the stored token so the next try asks for a new one.
                    Reset();
                }
                catch (HttpRequestException ex) { lastError = ex; await Task.Delay(1000); }
                catch (TaskCanceledException ex) { lastError = ex; await Task.Delay(1000); }
            }
            // A 401 answer wins over a later connection error; when every try got a 401, the last
            // answer is returned.
            if (lastResponse == null && lastError != null)
                throw lastError;
            return lastResponse;
        }

        private async Task<(HttpStatusCode, InvoiceResponse)> Submit(Invoice[] invoices)
        {
            // Indices: 0 MRA ID, 1 user name, 2 password, 3 area code.
            string[] mra = GetMRADetails();
            using (var http = new HttpClient { BaseAddress = new Uri(GetServiceURL()), Timeout = TimeSpan.FromSeconds(60) })
            {
                var (token, key) = await GetToken(http, mra);
                DateTime now = DateTime.Now;
                var request = new InvoiceRequest
                {
                    RequestId = invoices.FirstOrDefault()?.InvoiceIdentifier + ", " + now.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture),
                    RequestedDateTime = now.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                    EncryptedInvoice = Convert.ToBase64String(AesEncrypt(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(invoices)), key)),
                };
                var message = new HttpRequestMessage(HttpMethod.Post, TransmitPath)
                {
                    Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"),
                };
                message.Headers.Add("username", mra[1]);
                message.Headers.Add("ebsMraId", mra[0]);
                message.Headers.Add("areaCode", mra[3]);
                message.Headers.Add("token", token);
                HttpResponseMessage response = await http.SendAsync(message);
                string body = await response.Content.ReadAsStringAsync();
                // The body is deserialized whatever the status, and can be null for an empty body.
                return (response.StatusCode, JsonConvert.DeserializeObject<InvoiceResponse>(body));
            }
        }

        /// <summary>The stored token while it has more than a minute left, else a new one from the service.</summary>
        private async Task<(string, byte[])> GetToken(HttpClient http, string[] mra)
        {
            string[] stored = GetTokenDetails();
            // Reused only when the token and key are present, the expiry parses, and more than a
            // minute is left. GetTokenDetails writes the expiry in the invariant format this parse
            // reads.
            if (!string.IsNullOrEmpty(stored[0]) && !string.IsNullOrEmpty(stored[2])
                && DateTime.TryParse(stored[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime expiry) && expiry > DateTime.Now.AddMinutes(1))
                return (stored[0], Convert.FromBase64String(stored[2]));

            // 32 bytes is an AES-256 key, made fresh for each token request.
            byte[] aesKey = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(aesKey);
            var payload = new Payload
            {
                Username = mra[1],
                Password = mra[2],
                EncryptedKey = Convert.ToBase64String(aesKey),
                RefreshToken = (string.IsNullOrEmpty(stored[0]) ? MRA.Models.Enums.RefreshToken.FALSE : MRA.Models.Enums.RefreshToken.TRUE).ToString(),
            };
            byte[] encryptedPayload;
            using (var rsa = new RSACryptoServiceProvider())
            {
                // The public key is stored as an RSA XML key string.
                rsa.FromXmlString(GetCertificateDetails().PublicKey);
                // The false argument selects PKCS#1 v1.5 padding, so the JSON must fit the key
                // size less 11 bytes. A 2048-bit key allows 245 bytes, and longer credentials make
                // Encrypt throw.
                encryptedPayload = rsa.Encrypt(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payload)), false);
            }
            var request = new TokenRequest
            {
                RequestId = DateTime.Now.ToString("dd-MMM-yyyy, HH:mm:ss", CultureInfo.InvariantCulture),
                Payload = Convert.ToBase64String(encryptedPayload),
            };
            var message = new HttpRequestMessage(HttpMethod.Post, TokenPath)
            {
                Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"),
            };
            message.Headers.Add("username", mra[1]);
            message.Headers.Add("ebsMraId", mra[0]);
            HttpResponseMessage response = await http.SendAsync(message);
            var tokenResponse = JsonConvert.DeserializeObject<TokenResponse>(await response.Content.ReadAsStringAsync());
            // Matched case-insensitively. A missing body or missing error list falls back to the
            // HTTP reason phrase.
            if (!string.Equals(tokenResponse?.Status, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("MRA refused the token request: " + string.Join(", ", tokenResponse?.Errors ?? new[] { response.ReasonPhrase }));

            // The service's key arrives encrypted with our AES key, its IV in the first 16 bytes.
            byte[] sessionKey = AesDecrypt(Convert.FromBase64String(tokenResponse.Key), aesKey);
            // An expiry in another format is stored as null, so the stored token never passes the
            // reuse check and each submission asks for a new one.
            DateTime? tokenExpiry = DateTime.TryParseExact(tokenResponse.ExpiryDate, ExpiryFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime e) ? e : (DateTime?)null;
            SaveAuthenticationDetails(tokenResponse.Token, tokenExpiry, Convert.ToBase64String(sessionKey));
            return (tokenResponse.Token, sessionKey);
        }

        /// <summary>AES-256-CBC, PKCS7 padding, the random IV before the cipher text.</summary>
        private static byte[] AesEncrypt(byte[] plain, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                // A fresh IV per call, placed before the cipher text: 20 plain bytes give 16 + 32
                // = 48 bytes.
                aes.GenerateIV();
                using (var enc = aes.CreateEncryptor())
                    return aes.IV.Concat(enc.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
            }
        }

        private static byte[] AesDecrypt(byte[] data, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                // Input shorter than 16 bytes makes the count negative and the call throw.
                aes.IV = data.Take(16).ToArray();
                using (var dec = aes.CreateDecryptor())
                    return dec.TransformFinalBlock(data, 16, data.Length - 16);
            }
        }

        #endregion

        #region Settings (PB_POS_MRA)

        /// <summary>
        /// Every statement is scoped to this store and POS by parameters.
        /// </summary>
        private CommandParameter Command(string sql)
        {
            var param = new CommandParameter(sql);
            param.AddParameter("@Store_CODE", m_Store_CODE);
            param.AddParameter("@POS_CODE", m_POS_CODE);
            return param;
        }

        private DataRow GetRow()
        {
            CommandParameter param = Command("SELECT MRA_URL, MRA_ID, UserName, Password, AreaCode, PublicKey, Token, TokenExpiryDate, MRAKey FROM PB_POS_MRA WHERE Store_CODE = @Store_CODE AND POS_CODE = @POS_CODE");
            DataSet ds = m_AccessLayer.GetSqlParam(ref param);
            // A missing row throws. Save does not read the row, so settings can be written before
            // one exists.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                throw new InvalidOperationException("No MRA settings for store " + m_Store_CODE + ", POS " + m_POS_CODE);
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// DBNull becomes null.
        /// </summary>
        private static string Text(DataRow row, string column) => row[column] == DBNull.Value ? null : row[column].ToString();

        /// <summary>Updates this POS's row, adding it first when there is none.</summary>
        private void Save(string setClause, params (string Name, object Value)[] values)
        {
            CommandParameter count = Command("SELECT COUNT(*) FROM PB_POS_MRA WHERE Store_CODE = @Store_CODE AND POS_CODE = @POS_CODE");
            if (Convert.ToInt32(m_AccessLayer.ExecuteScalar(ref count)) == 0)
            {
                CommandParameter insert = Command("INSERT INTO PB_POS_MRA (Store_CODE, POS_CODE) VALUES (@Store_CODE, @POS_CODE)");
                m_AccessLayer.ExecSqlParam(ref insert);
            }
            // setClause is inserted as SQL text, so values must go through the parameter list.
            CommandParameter update = Command("UPDATE PB_POS_MRA SET " + setClause + " WHERE Store_CODE = @Store_CODE AND POS_CODE = @POS_CODE");
            foreach (var v in values) update.AddParameter(v.Name, v.Value);
            m_AccessLayer.ExecSqlParam(ref update);
        }

        private string GetServiceURL()
        {
            string url = Text(GetRow(), "MRA_URL");
            if (string.IsNullOrWhiteSpace(url))
                throw new InvalidOperationException("No MRA service address set for store " + m_Store_CODE + ", POS " + m_POS_CODE);
            return url.EndsWith("/") ? url : url + "/";
        }

        public void Reset()
        {
            // Clears only the token fields; the credentials and public key stay.
            Save("Token = NULL, TokenExpiryDate = NULL, MRAKey = NULL");
        }

        /// <summary>Token, its expiry (yyyy-MM-dd HH:mm:ss) and the session key (base64).</summary>
        public string[] GetTokenDetails()
        {
            DataRow row = GetRow();
            object expiry = row["TokenExpiryDate"];
            // Formatted with the invariant culture so GetToken's invariant parse reads it back.
            return new[] { Text(row, "Token"), expiry == DBNull.Value ? null : Convert.ToDateTime(expiry).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), Text(row, "MRAKey") };
        }

        public CertificateDetails GetCertificateDetails()
        {
            return new CertificateDetails { PublicKey = Text(GetRow(), "PublicKey") };
        }

        /// <summary>MRA ID, user name, password and area code.</summary>
        public string[] GetMRADetails()
        {
            DataRow row = GetRow();
            return new[] { Text(row, "MRA_ID"), Text(row, "UserName"), Text(row, "Password"), Text(row, "AreaCode") };
        }

        public void SaveMRADetails(string mraId, string username, string password, string areaCode)
        {
            Save("MRA_ID = @MRA_ID, UserName = @UserName, Password = @Password, AreaCode = @AreaCode",
                ("@MRA_ID", mraId), ("@UserName", username), ("@Password", password), ("@AreaCode", areaCode));
        }

        public void SaveAuthenticationDetails(string token, DateTime? tokenExpiryDate, string mraKey)
        {
            Save("Token = @Token, TokenExpiryDate = @TokenExpiryDate, MRAKey = @MRAKey",
                ("@Token", token), ("@TokenExpiryDate", tokenExpiryDate), ("@MRAKey", mraKey));
        }

        public void SaveCertificateDetails(CertificateDetails certDetails)
        {
            Save("PublicKey = @PublicKey", ("@PublicKey", certDetails?.PublicKey));
        }

        #endregion
    }
}
