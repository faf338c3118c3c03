// Stand-in for the BioStar access-control server's REST API, as 011's BioStarService/BSApiService call it:
// login with the bs-session-id header, users (search, get, create, update, delete, next id), user and access
// groups, devices with fingerprint scan/verify, and server matching. Keeps everything in memory on 127.0.0.1
// and records every request it received. Written from the client's paths and JSON shapes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BioStarServer
{
    /// <summary>One request as the server received it.</summary>
    public class ReceivedRequest
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string SessionId { get; set; }
        public string Body { get; set; }
    }

    public class BioStarServer : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly string m_LoginId;
        private readonly string m_Password;
        private readonly object m_Lock = new object();
        private readonly HashSet<string> m_Sessions = new HashSet<string>();
        private readonly List<ReceivedRequest> m_Requests = new List<ReceivedRequest>();
        /// <summary>
        /// Users live only in this dictionary, so they vanish when the process ends, unlike the
        /// real BioStar server, which keeps them in its database.
        /// </summary>
        private readonly Dictionary<string, JObject> m_Users = new Dictionary<string, JObject>();
        private readonly List<JObject> m_AccessGroups = new List<JObject>();
        private readonly List<JObject> m_UserGroups = new List<JObject>();
        private readonly List<JObject> m_Devices = new List<JObject>();
        /// <summary>
        /// This stands in for each device's sensor: PlaceFinger queues templates, and every scan or
        /// verify on that device takes the oldest one, whereas a real BioStar device reads whatever
        /// finger is on it at that moment.
        /// </summary>
        private readonly Dictionary<string, Queue<string>> m_PlacedFingers = new Dictionary<string, Queue<string>>();
        private Thread m_Thread;

        public int Port { get; }
        public string BaseAddress => "http://127.0.0.1:" + Port + "/";

        public BioStarServer(int port, string loginId, string password)
        {
            Port = port;
            m_LoginId = loginId;
            m_Password = password;
            m_UserGroups.Add(new JObject { ["id"] = "1", ["name"] = "All Users" });
            m_Listener.Prefixes.Add(BaseAddress);
        }

        public void Start()
        {
            m_Listener.Start();
            m_Thread = new Thread(Listen) { IsBackground = true, Name = "BioStarServer" };
            m_Thread.Start();
        }

        public void Dispose()
        {
            try { m_Listener.Stop(); m_Listener.Close(); } catch { }
        }

        /// <summary>
        /// This is a copy of every request received, for tests to inspect; the real server offers
        /// no such call.
        /// </summary>
        public List<ReceivedRequest> Requests { get { lock (m_Lock) return m_Requests.ToList(); } }

        public void AddAccessGroup(string id, string name)
        {
            lock (m_Lock) m_AccessGroups.Add(new JObject { ["id"] = id, ["name"] = name, ["description"] = "" });
        }

        public void AddDevice(string id, string name)
        {
            lock (m_Lock) m_Devices.Add(new JObject { ["id"] = id, ["name"] = name, ["status"] = "1" });
        }

        /// <summary>A finger put on a device's sensor: the next scan or verify on that device reads it.</summary>
        public void PlaceFinger(string deviceId, string template)
        {
            lock (m_Lock)
            {
                if (!m_PlacedFingers.ContainsKey(deviceId)) m_PlacedFingers[deviceId] = new Queue<string>();
                m_PlacedFingers[deviceId].Enqueue(template);
            }
        }

        /// <summary>A copy of a stored user as JSON, or null.</summary>
        public JObject GetUser(string userId)
        {
            lock (m_Lock) return m_Users.TryGetValue(userId, out var u) ? (JObject)u.DeepClone() : null;
        }

        public void AddUser(JObject user)
        {
            lock (m_Lock) m_Users[(string)user["user_id"]] = user;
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
            JToken reply;
            string session = null;
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.Trim('/'));
                string method = ctx.Request.HttpMethod.ToUpperInvariant();
                session = ctx.Request.Headers["bs-session-id"];
                lock (m_Lock)
                {
                    m_Requests.Add(new ReceivedRequest { Method = method, Path = path, SessionId = session, Body = body });
                    JObject json = string.IsNullOrWhiteSpace(body) ? new JObject()
                        : JsonConvert.DeserializeObject<JObject>(body, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });

                    if (method == "POST" && path.ToLowerInvariant() == "api/login")
                        reply = Login(json, ctx.Response, ref status);
                    else if (session == null || !m_Sessions.Contains(session))
                        reply = Error(401, "401", "Login required", ref status);
                    else
                        reply = Route(method, path, json, ref status);
                }
            }
            catch (Exception ex)
            {
                reply = Error(500, "500", ex.Message, ref status);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        private static JObject Success(JObject reply = null)
        {
            reply = reply ?? new JObject();
            reply["Response"] = new JObject { ["code"] = "0", ["link"] = "", ["message"] = "Success" };
            return reply;
        }

        private static JObject Error(int httpStatus, string code, string message, ref int status)
        {
            status = httpStatus;
            return new JObject { ["Response"] = new JObject { ["code"] = code, ["link"] = "", ["message"] = message } };
        }

        private static JToken Prop(JObject o, string name) => o?.GetValue(name, StringComparison.OrdinalIgnoreCase);

        private static JObject Collection(IEnumerable<JObject> rows)
        {
            var list = rows.Select(r => r.DeepClone()).ToList();
            return new JObject { ["total"] = list.Count.ToString(), ["rows"] = new JArray(list) };
        }

        private JObject Login(JObject json, HttpListenerResponse response, ref int status)
        {
            var user = Prop(json, "User") as JObject;
            if ((string)Prop(user, "login_id") != m_LoginId || (string)Prop(user, "password") != m_Password)
                return Error(401, "20", "Login failed: wrong login id or password", ref status);
            string session = Guid.NewGuid().ToString("N");
            m_Sessions.Add(session);
            response.Headers.Add("bs-session-id", session);
            return Success(new JObject { ["User"] = new JObject { ["user_id"] = "1", ["name"] = m_LoginId, ["login_id"] = m_LoginId } });
        }

        private JToken Route(string method, string rawPath, JObject json, ref int status)
        {
            string[] parts = rawPath.Split('/');
            string path = rawPath.ToLowerInvariant();
            if (method == "GET" && path == "api/user_groups")
                return Success(new JObject { ["UserGroupCollection"] = Collection(m_UserGroups) });
            if (method == "GET" && path == "api/access_groups")
                return Success(new JObject { ["AccessGroupCollection"] = Collection(m_AccessGroups.Select(WithUserCount)) });
            if (method == "GET" && path == "api/users/next_user_id")
                return new JValue(NextId()); // the client reads this call's body as a bare JSON string
            if (method == "POST" && path == "api/v2/users/search")
                return Success(new JObject { ["UserCollection"] = Collection(Search(json)) });
            if (method == "POST" && path == "api/users")
                return CreateUser(Prop(json, "User") as JObject, ref status);
            if (parts.Length == 3 && path.StartsWith("api/users/"))
            {
                string id = parts[2];
                if (!m_Users.TryGetValue(id, out var user))
                    return Error(404, "404", "User " + id + " not found", ref status);
                if (method == "GET") return Success(new JObject { ["User"] = user.DeepClone() });
                if (method == "PUT") return UpdateUser(user, Prop(json, "User") as JObject, ref status);
                if (method == "DELETE") { m_Users.Remove(id); return Success(); }
            }
            if (method == "GET" && path == "api/devices")
                return Success(new JObject { ["DeviceCollection"] = Collection(m_Devices) });
            if (method == "POST" && parts.Length == 4 && path.StartsWith("api/devices/") && path.EndsWith("/scan_fingerprint"))
                return ScanFingerprint(parts[2], Prop(json, "ScanFingerprintOption") as JObject, ref status);
            if (method == "POST" && parts.Length == 4 && path.StartsWith("api/devices/") && path.EndsWith("/verify_fingerprint"))
                return VerifyFingerprint(parts[2], Prop(json, "FingerprintTemplate") as JObject, ref status);
            if (method == "POST" && path == "api/server_matching/identify_finger")
                return IdentifyFinger((string)Prop(Prop(json, "ServerMatching") as JObject, "template"));
            // Any path not matched above gets a 404 here, though the real server answers many more
            // calls than these.
            return Error(404, "404", "No such call: " + method + " " + path, ref status);
        }

        private JObject WithUserCount(JObject ag)
        {
            var copy = (JObject)ag.DeepClone();
            copy["user_count"] = m_Users.Values.Count(u => (u["access_groups"] as JArray)?.Any(g => (string)g["id"] == (string)ag["id"]) ?? false).ToString();
            return copy;
        }

        private string NextId()
        {
            long max = m_Users.Keys.Select(k => long.TryParse(k, out long n) ? n : 0).DefaultIfEmpty(1).Max();
            return (max + 1).ToString();
        }

        private IEnumerable<JObject> Search(JObject request)
        {
            int limit = (int?)Prop(request, "Limit") ?? 0;
            string text = (string)Prop(request, "SearchText");
            string group = (string)Prop(request, "UserGroupId");
            IEnumerable<JObject> users = m_Users.Values
                .OrderBy(u => long.TryParse((string)u["user_id"], out long n) ? n : long.MaxValue)
                .ThenBy(u => (string)u["user_id"]);
            if (!string.IsNullOrEmpty(text))
                users = users.Where(u => ((string)u["user_id"] ?? "").Contains(text) || ((string)u["name"] ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            if (!string.IsNullOrEmpty(group))
                users = users.Where(u => (string)u["user_group_id"]?["id"] == group);
            if (limit > 0) users = users.Take(limit);
            return users;
        }

        private JObject CreateUser(JObject user, ref int status)
        {
            string id = (string)Prop(user, "user_id");
            if (string.IsNullOrEmpty(id)) return Error(400, "400", "user_id is required", ref status);
            if (m_Users.ContainsKey(id)) return Error(400, "2", "User ID " + id + " already exists", ref status);
            var stored = new JObject
            {
                ["user_id"] = id,
                ["name"] = "",
                ["disabled"] = false,
                ["user_group_id"] = new JObject { ["id"] = "1", ["name"] = "All Users" },
                ["access_groups"] = new JArray(),
                ["fingerprint_templates"] = new JArray(),
            };
            string error = Apply(stored, user);
            if (error != null) return Error(400, "400", error, ref status);
            m_Users[id] = stored;
            return Success();
        }

        private JObject UpdateUser(JObject stored, JObject changes, ref int status)
        {
            if (changes == null) return Error(400, "400", "User is required", ref status);
            var updated = (JObject)stored.DeepClone();
            string error = Apply(updated, changes);
            if (error != null) return Error(400, "400", error, ref status);
            m_Users[(string)stored["user_id"]] = updated;
            return Success();
        }

        /// <summary>Copies the given fields onto the stored user; groups must exist, templates keep their data only.</summary>
        private string Apply(JObject stored, JObject changes)
        {
            foreach (var p in changes.Properties())
            {
                string name = p.Name.ToLowerInvariant();
                if (name == "user_id") continue;
                if (name == "access_groups")
                {
                    var groups = new JArray();
                    foreach (var g in (p.Value as JArray) ?? new JArray())
                    {
                        var ag = m_AccessGroups.FirstOrDefault(a => (string)a["id"] == (string)g["id"]);
                        if (ag == null) return "Access group " + (string)g["id"] + " does not exist";
                        groups.Add(new JObject { ["id"] = ag["id"], ["name"] = ag["name"] });
                    }
                    stored["access_groups"] = groups;
                }
                else if (name == "user_group_id")
                {
                    var ug = m_UserGroups.FirstOrDefault(u => (string)u["id"] == (string)p.Value?["id"]);
                    if (ug == null) return "User group " + (string)p.Value?["id"] + " does not exist";
                    stored["user_group_id"] = ug.DeepClone();
                }
                else if (name == "fingerprint_templates")
                {
                    var templates = new JArray();
                    foreach (JObject t in ((p.Value as JArray) ?? new JArray()).OfType<JObject>())
                    {
                        var kept = (JObject)t.DeepClone();
                        kept.Remove("isNew"); kept.Remove("existingUser"); kept.Remove("useOverwrite");
                        templates.Add(kept);
                    }
                    stored["fingerprint_templates"] = templates;
                }
                else
                    stored[name] = p.Value.DeepClone();
            }
            return null;
        }

        private string TakeFinger(string deviceId)
        {
            return m_PlacedFingers.TryGetValue(deviceId, out var q) && q.Count > 0 ? q.Dequeue() : null;
        }

        private static JObject DeviceReply(string deviceId, bool result, string code)
        {
            return new JObject { ["DeviceResponse"] = new JObject { ["result"] = result, ["rows"] = new JArray(new JObject { ["id"] = deviceId, ["code"] = code }) } };
        }

        private JObject ScanFingerprint(string deviceId, JObject option, ref int status)
        {
            if (!m_Devices.Any(d => (string)d["id"] == deviceId)) return Error(404, "404", "Device " + deviceId + " not found", ref status);
            string finger = TakeFinger(deviceId);
            // With nothing queued, this answers at once with a timeout, where a real device waits
            // for a finger until its own timeout; on success both template0 and template1 are the
            // placed string itself.
            if (finger == null)
            {
                var timeout = DeviceReply(deviceId, false, "-1");
                timeout["Response"] = new JObject { ["code"] = "-1", ["message"] = "Scan timeout: no finger on the sensor" };
                status = 500;
                return timeout;
            }
            var reply = Success(DeviceReply(deviceId, true, "0"));
            reply["FingerprintTemplate"] = new JObject
            {
                ["template0"] = finger,
                ["template1"] = finger,
                ["enroll_quality"] = (string)Prop(option, "enroll_quality") ?? "80",
            };
            return reply;
        }

        private JObject VerifyFingerprint(string deviceId, JObject template, ref int status)
        {
            if (!m_Devices.Any(d => (string)d["id"] == deviceId)) return Error(404, "404", "Device " + deviceId + " not found", ref status);
            string finger = TakeFinger(deviceId);
            // Matching here is plain string equality with either given template, not the biometric
            // comparison a real device makes, so a test must place the very string it enrolled.
            bool match = finger != null && (finger == (string)Prop(template, "template0") || finger == (string)Prop(template, "template1"));
            if (match) return Success(DeviceReply(deviceId, true, "0"));
            var reply = DeviceReply(deviceId, false, finger == null ? "-1" : "1");
            reply["Response"] = new JObject { ["code"] = "1", ["message"] = finger == null ? "Scan timeout" : "Fingerprint does not match" };
            return reply;
        }

        private JObject IdentifyFinger(string template)
        {
            // Identification likewise finds users whose stored template0 or template1 equals the
            // given string exactly, rather than matching biometrically.
            var found = m_Users.Values.Where(u => ((u["fingerprint_templates"] as JArray) ?? new JArray())
                .Any(t => (string)t["template0"] == template || (string)t["template1"] == template));
            return Success(new JObject { ["UserCollection"] = Collection(found) });
        }
    }
}
