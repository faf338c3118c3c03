// Stand-in for the MRA e-invoicing service that MRA_ServiceProvider (011, VelveTro.Base) talks to: a token call
// (an RSA-encrypted payload carrying the client's AES key, answered with a token and an AES session key) and an
// invoice transmission call (invoices AES-encrypted with that session key), answered with the shapes 011's
// VelveTro.MRA.Models read (TokenResponse, InvoiceResponse, FiscalisedInvoice). Checks the fields the invoice
// model marks required, gives each accepted invoice an IRN and a QR code, keeps everything in memory on
// 127.0.0.1 and records the requests and the decrypted invoices it received.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MRAServer
{
    /// <summary>One request as the server received it.</summary>
    public class ReceivedRequest
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public Dictionary<string, string> Headers { get; set; }
        public string Body { get; set; }
    }

    public class MRAServer : IDisposable
    {
        public const string TokenPath = "token";
        public const string TransmitPath = "transmit";

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly RSACryptoServiceProvider m_Rsa = new RSACryptoServiceProvider(2048);
        private readonly string m_MraId, m_UserName, m_Password;
        private readonly object m_Lock = new object();
        private readonly List<ReceivedRequest> m_Requests = new List<ReceivedRequest>();
        private readonly List<JObject> m_Invoices = new List<JObject>();
        private readonly Dictionary<string, (byte[] Key, DateTime Expiry, string MraId)> m_Tokens = new Dictionary<string, (byte[], DateTime, string)>();
        private readonly HashSet<string> m_Fiscalised = new HashSet<string>();
        private Thread m_Thread;

        public int Port { get; }
        public string BaseAddress => "http://127.0.0.1:" + Port + "/";
        /// <summary>The public key the clients encrypt their token payload with (RSA key XML, as RSA.ToXmlString gives it).</summary>
        public string PublicKey => m_Rsa.ToXmlString(false);
        /// <summary>How long a token lasts.</summary>
        public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromMinutes(20);

        public MRAServer(int port, string mraId, string userName, string password)
        {
            Port = port;
            m_MraId = mraId;
            m_UserName = userName;
            m_Password = password;
            m_Listener.Prefixes.Add(BaseAddress);
        }

        public void Start()
        {
            m_Listener.Start();
            m_Thread = new Thread(Listen) { IsBackground = true, Name = "MRAServer" };
            m_Thread.Start();
        }

        public void Dispose()
        {
            try { m_Listener.Stop(); m_Listener.Close(); } catch { }
        }

        public List<ReceivedRequest> Requests { get { lock (m_Lock) return m_Requests.ToList(); } }
        /// <summary>Every invoice received, decrypted, with the IRN given to it when it was accepted.</summary>
        public List<JObject> Invoices { get { lock (m_Lock) return m_Invoices.Select(i => (JObject)i.DeepClone()).ToList(); } }

        /// <summary>Ends every token now, as their lifetime running out would.</summary>
        public void ExpireTokens()
        {
            lock (m_Lock) foreach (var k in m_Tokens.Keys.ToList()) m_Tokens[k] = (m_Tokens[k].Key, DateTime.Now.AddSeconds(-1), m_Tokens[k].MraId);
        }

        private void Listen()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_Listener.GetContext(); }
                catch { return; }
                new Thread(() => Handle(ctx)) { IsBackground = true }.Start(); // its own thread: a busy thread pool does not hold up the answer
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            JObject reply;
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                string path = ctx.Request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
                var headers = ctx.Request.Headers.AllKeys.ToDictionary(k => k.ToLowerInvariant(), k => ctx.Request.Headers[k]);
                lock (m_Lock)
                {
                    m_Requests.Add(new ReceivedRequest { Method = ctx.Request.HttpMethod, Path = path, Headers = headers, Body = body });
                    JObject json = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                    if (ctx.Request.HttpMethod == "POST" && path.EndsWith(TokenPath))
                        reply = Token(headers, json, ref status);
                    else if (ctx.Request.HttpMethod == "POST" && path.EndsWith(TransmitPath))
                        reply = Transmit(headers, json, ref status);
                    else
                    {
                        status = 404;
                        reply = Failed(null, "404", "No such call: " + ctx.Request.HttpMethod + " " + path);
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = Failed(null, "500", ex.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        private static string Header(Dictionary<string, string> headers, string name) => headers.TryGetValue(name.ToLowerInvariant(), out var v) ? v : null;
        private static string Now() => DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        private static string NewId() => Guid.NewGuid().ToString("N").ToUpperInvariant();

        private static JObject Failed(string requestId, string code, string description)
        {
            return new JObject
            {
                ["responseId"] = NewId(),
                ["responseDateTime"] = Now(),
                ["requestId"] = requestId,
                ["status"] = "ERROR",
                ["environment"] = "TEST",
                ["errorMessages"] = new JArray(new JObject { ["code"] = code, ["description"] = description }),
            };
        }

        private JObject Token(Dictionary<string, string> headers, JObject request, ref int status)
        {
            string requestId = (string)request["requestId"];
            JObject payload;
            try
            {
                byte[] plain = m_Rsa.Decrypt(Convert.FromBase64String((string)request["payload"] ?? ""), false);
                payload = JObject.Parse(Encoding.UTF8.GetString(plain));
            }
            catch (Exception)
            {
                status = 400;
                return new JObject { ["status"] = "ERROR", ["requestId"] = requestId, ["errors"] = new JArray("Payload cannot be decrypted") };
            }
            if (Header(headers, "ebsMraId") != m_MraId || Header(headers, "username") != m_UserName
                || (string)payload["username"] != m_UserName || (string)payload["password"] != m_Password)
            {
                status = 401;
                return new JObject { ["status"] = "ERROR", ["requestId"] = requestId, ["errors"] = new JArray("Invalid credentials") };
            }
            byte[] clientKey = Convert.FromBase64String((string)payload["encryptKey"]);
            byte[] sessionKey = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(sessionKey);
            string token = NewId() + NewId();
            DateTime expiry = DateTime.Now.Add(TokenLifetime);
            m_Tokens[token] = (sessionKey, expiry, m_MraId);
            return new JObject
            {
                ["status"] = "SUCCESS",
                ["responseId"] = NewId(),
                ["requestId"] = requestId,
                ["token"] = token,
                ["key"] = Convert.ToBase64String(Aes256.Encrypt(sessionKey, clientKey)),
                ["expiryDate"] = expiry.ToString("MMM dd, yyyy HH:mm:ss", CultureInfo.InvariantCulture),
            };
        }

        private JObject Transmit(Dictionary<string, string> headers, JObject request, ref int status)
        {
            string requestId = (string)request["requestId"];
            string token = Header(headers, "token");
            if (token == null || !m_Tokens.TryGetValue(token, out var session) || session.Expiry < DateTime.Now || session.MraId != Header(headers, "ebsMraId"))
            {
                status = 401;
                return Failed(requestId, "401", "Invalid or expired token");
            }
            JArray invoices;
            try
            {
                byte[] plain = Aes256.Decrypt(Convert.FromBase64String((string)request["encryptedInvoice"] ?? ""), session.Key);
                invoices = JArray.Parse(Encoding.UTF8.GetString(plain));
            }
            catch (Exception)
            {
                status = 400;
                return Failed(requestId, "400", "Invoice cannot be decrypted");
            }

            var results = new JArray();
            foreach (JObject invoice in invoices.OfType<JObject>())
            {
                string identifier = (string)invoice["invoiceIdentifier"];
                var errors = Validate(invoice);
                if (identifier != null && m_Fiscalised.Contains(identifier))
                    errors.Add("Invoice " + identifier + " was already fiscalised");
                var result = new JObject { ["invoiceIdentifier"] = identifier };
                if (errors.Count == 0)
                {
                    string irn = NewId();
                    m_Fiscalised.Add(identifier);
                    invoice["irn"] = irn;
                    result["irn"] = irn;
                    result["qrCode"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(BaseAddress + "verify?irn=" + irn + "&invoice=" + Uri.EscapeDataString(identifier) + "&total=" + (string)invoice["invoiceTotal"]));
                    result["status"] = "SUCCESS";
                }
                else
                {
                    result["status"] = "ERROR";
                    result["errorMessages"] = new JArray(errors.Select((e, i) => new JObject { ["code"] = "E" + (i + 1).ToString("00"), ["description"] = e }));
                }
                m_Invoices.Add(invoice);
                results.Add(result);
            }
            return new JObject
            {
                ["responseId"] = NewId(),
                ["responseDateTime"] = Now(),
                ["requestId"] = requestId,
                ["status"] = results.All(r => (string)r["status"] == "SUCCESS") ? "SUCCESS" : "ERROR",
                ["environment"] = "TEST",
                ["fiscalisedInvoices"] = results,
            };
        }

        private static readonly string[] s_InvoiceRequired = { "invoiceIdentifier", "invoiceCounter", "transactionType", "personType", "invoiceTypeDesc", "currency", "previousNoteHash", "totalAmtWoVatCur", "totalAmtPaid", "dateTimeInvoiceIssued", "salesTransactions", "invoiceTotal" };
        private static readonly string[] s_SellerRequired = { "name", "tan", "brn", "businessAddr", "businessPhoneNo" };
        private static readonly string[] s_ItemRequired = { "itemNo", "taxCode", "nature", "itemDesc", "totalPrice" };
        private static readonly Dictionary<string, string[]> s_Codes = new Dictionary<string, string[]>
        {
            ["transactionType"] = new[] { "B2B", "B2G", "B2C" },
            ["personType"] = new[] { "VATR", "NVTR" },
            ["invoiceTypeDesc"] = new[] { "STD", "PRF", "TRN", "CRN", "DRN" },
            ["salesTransactions"] = new[] { "CASH", "BNKTRANSFER", "CHEQUE", "CARD", "CREDIT" },
            ["taxCode"] = new[] { "TC01", "TC02", "TC03" },
            ["nature"] = new[] { "G", "S" },
        };

        private static void Check(JObject o, string[] required, string where, List<string> errors)
        {
            foreach (string name in required)
                if (string.IsNullOrWhiteSpace((string)o?[name]))
                    errors.Add(where + name + " is required");
            foreach (var code in s_Codes)
            {
                string value = (string)o?[code.Key];
                if (!string.IsNullOrWhiteSpace(value) && !code.Value.Contains(value))
                    errors.Add(where + code.Key + " '" + value + "' is not one of " + string.Join(", ", code.Value));
            }
        }

        private static List<string> Validate(JObject invoice)
        {
            var errors = new List<string>();
            Check(invoice, s_InvoiceRequired, "", errors);
            if (invoice["seller"] is JObject seller) Check(seller, s_SellerRequired, "seller.", errors);
            else errors.Add("seller is required");
            var items = invoice["itemList"] as JArray;
            if (items == null || items.Count == 0) errors.Add("itemList is required");
            else foreach (JObject item in items.OfType<JObject>()) Check(item, s_ItemRequired, "item " + (string)item["itemNo"] + ": ", errors);
            if ((string)invoice["invoiceTypeDesc"] == "CRN" && string.IsNullOrWhiteSpace((string)invoice["invoiceRefIdentifier"]))
                errors.Add("invoiceRefIdentifier is required for a credit note");
            return errors;
        }
    }

    /// <summary>AES-256-CBC with PKCS7 padding; the random IV goes before the cipher text.</summary>
    internal static class Aes256
    {
        public static byte[] Encrypt(byte[] plain, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (var enc = aes.CreateEncryptor())
                {
                    byte[] cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                    return aes.IV.Concat(cipher).ToArray();
                }
            }
        }

        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = data.Take(16).ToArray();
                using (var dec = aes.CreateDecryptor())
                    return dec.TransformFinalBlock(data, 16, data.Length - 16);
            }
        }
    }
}
