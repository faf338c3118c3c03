/*
 * Wraps a BioStar-style REST server behind a session-aware HTTP client. Credentials and base
 * address sit in fields set by the constructor or Config, and LoginAsync posts them to api/login.
 * LoginAsync then keeps the returned bs-session-id header on a long-lived HttpClient. Each
 * GetAsync, PostAsync, PutAsync and DeleteAsync call first runs EnsureSessionAsync, which logs in
 * again when needed. DeserializeResponse reads a body, can turn error payloads into
 * BS_InvalidResponseException through the two handler methods, then deserializes with
 * Newtonsoft.Json. A base address must be set before any request, since login builds a Uri from
 * it.
 */
using Newtonsoft.Json;
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using VelveTro.BioStar.Exceptions;
using System;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace VelveTro.BioStar.API
{
    public class BSApiService
    {
        private string _loginId;
        private string _password;
        private string _BaseAddress;

        /// <summary>
        /// Snapshot of the credentials and address used for the last successful login;
        /// EnsureSessionAsync compares them with the live fields, so a Config call forces a new
        /// login on the next request.
        /// </summary>
        private string _Ensure_loginId;
        private string _Ensure_password;
        private string _Ensure_BaseAddress;

        /// <summary>
        /// Null until the first successful login; it is disposed and rebuilt on every login and
        /// carries the session header for all later requests.
        /// </summary>
        private HttpClient _httpClient;

        private string _sessionId;
        public string LoginID { get { return _loginId; } }
        public string Password { get { return _password; } }
        public string BaseAddress { get { return _BaseAddress; } }
        private DateTime _lastLoginTime = DateTime.MinValue;    //value against DateTime.MinValue to suggest no Sign-In or expired session 
        /// <summary>
        /// Passed to TimeSpan(0, 0, n) as seconds, so the 60 default in the constructor gives a
        /// timeout of a minute.
        /// </summary>
        private int _TimeOUT = 6000;

        /// <summary>
        /// Leaves credentials and address null, so Config has to run before any request.
        /// </summary>
        public BSApiService()
        {

        }

        /// <summary>
        /// TimOutSeconds sets the timeout of the session client built after login, not of the login
        /// request itself, which uses LoginAsync's own argument.
        /// </summary>
        public BSApiService(string LoginID, string pass, string baseAddress, int TimOutSeconds = 60)
        {
            _loginId = LoginID;
            _password = pass;
            _BaseAddress = baseAddress;
            _TimeOUT = TimOutSeconds;
        }

        /// <summary>
        /// Keeps the current timeout; a changed value makes EnsureSessionAsync see a mismatch with
        /// the _Ensure_ fields and log in again.
        /// </summary>
        public void Config(string LoginID, string pass, string baseAddress)
        {
            _loginId = LoginID;
            _password = pass;
            _BaseAddress = baseAddress;
        }

        /// <summary>
        /// Uses a throwaway client and touches no stored field or session; it returns true when the
        /// login reply carries a non-empty bs-session-id header.
        /// </summary>
        public async Task<bool> TestConfig(string LoginID, string pass, string baseAddress, int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            using (var http = new HttpClient { BaseAddress = new Uri(baseAddress), Timeout = new TimeSpan(0, 0, TimOutSeconds)})
            {
                // Makes a POST request for the token
                var response = await http.PostAsJsonAsync("api/login", new { User = new { login_id = LoginID, password = pass } }, cancellationToken ?? CancellationToken.None);

                // With handleExeptions true, an error body or a non-success status throws here
                // before the header is read.
                var tokenResponse = await DeserializeResponse<BS_ResponseBase>(response, cancellationToken, handleExeptions:true); // session cookie always sent in header

                var v = response.Headers.GetValues("bs-session-id").FirstOrDefault();
                return !string.IsNullOrEmpty(v)?true:false;
            }
        }

        public async Task<bool> LoginAsync(int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            // Clearing the session and the old client first means a failed login leaves no usable
            // session, so the next EnsureSessionAsync tries again.
            _sessionId = null;
            _httpClient?.Dispose();
            using (var http = new HttpClient { BaseAddress = new Uri(_BaseAddress), Timeout = new TimeSpan(0, 0, TimOutSeconds) })
            {
                // Makes a POST request for the token
                var response = await http.PostAsJsonAsync("api/login", new { User = new { login_id = _loginId, password = _password }},cancellationToken??CancellationToken.None);

                if (cancellationToken?.IsCancellationRequested??false)
                    throw new TaskCanceledException();

                var tokenResponse = await DeserializeResponse<BS_ResponseBase>(response, cancellationToken, handleExeptions:true);

                var v = response.Headers.GetValues("bs-session-id").FirstOrDefault();
                if (!string.IsNullOrEmpty(v))
                {
                    _sessionId = v;
                    _lastLoginTime = DateTime.Now;
                    // The session client uses _TimeOUT seconds, so the constructor default of 60
                    // gives one minute, while the login above uses the short TimOutSeconds.
                    _httpClient = new HttpClient { BaseAddress = new Uri(_BaseAddress), Timeout = new TimeSpan(0, 0, _TimeOUT)};
                    // As a default header, the session id goes out with every request this client
                    // sends.
                    _httpClient.DefaultRequestHeaders.Add("bs-session-id", _sessionId);

                    _Ensure_loginId = _loginId;
                    _Ensure_password = _password;
                    _Ensure_BaseAddress = _BaseAddress;
                    return true;
                }
                
            }
            return false;
        }

        /// <summary>
        /// Re-login runs when any of these holds. Example: a login at 10:00 and a call at 10:16
        /// gives 10:15 &lt; 10:16, so it logs in again. The time is counted from the last login,
        /// not the last request.
        /// </summary>
        private async Task EnsureSessionAsync(CancellationToken? cancellationToken = null)
        {
            // Session expires after 15 minutes of inactivity on BioStar
            if (_lastLoginTime.AddMinutes(15.00) < DateTime.Now || string.IsNullOrEmpty(_sessionId) || _Ensure_loginId != _loginId || _Ensure_password != _password || _Ensure_BaseAddress != _BaseAddress)
            {
                var success = await LoginAsync(TimOutSeconds: 3, cancellationToken: cancellationToken);
                if (!success)
                {
                    throw new Exception("Failed To Login To Server");
                }
                if (cancellationToken?.IsCancellationRequested ?? false)
                    throw new TaskCanceledException();
            }
        }

        /// <summary>
        /// The body is read once as a string, so it can be checked by the handlers and then
        /// deserialized from that same text.
        /// </summary>
        private async Task<TResult> DeserializeResponse<TResult>(HttpResponseMessage response, CancellationToken? cancellationToken, bool handleExeptions)
        {
            cancellationToken?.ThrowIfCancellationRequested();

            var contentStringResponse = await response.Content.ReadAsStringAsync();

            cancellationToken?.ThrowIfCancellationRequested();

            if (handleExeptions)
            {
                // The device type is tested first, so a type that matches both checks goes only to
                // the device handler.
                if (typeof(BS_DeviceresponseBase).IsAssignableFrom(typeof(TResult)))
                { // if type of current result is BS_DeviceResponseBase OR derived of it
                    HandleDeviceResponseBase(contentStringResponse, response);
                }
                else if (typeof(BS_ResponseBase).IsAssignableFrom(typeof(TResult)))
                { // if type of current result is BS_ResponseBase OR derived of it
                    HandleResponseBase(contentStringResponse, response);
                }

                cancellationToken?.ThrowIfCancellationRequested();

                // The status check runs after the body checks, so an API error message in the body
                // is raised in preference to the plain HTTP status failure.
                response.EnsureSuccessStatusCode();
            }            

            // With handleExeptions false, the body is deserialized whatever the status code.
            return JsonConvert.DeserializeObject<TResult>(contentStringResponse);
        }

        /// <summary>
        /// Raises BS_InvalidResponseException for a failed device result or a non-success response
        /// block; if the body does not fit the device shape, it falls back to the plain check.
        /// </summary>
        private void HandleDeviceResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                var contentAsBsResponse = JsonConvert.DeserializeObject<BS_DeviceresponseBase>(contentStringResponse);
                if (contentAsBsResponse != null)
                {
                    // Only an explicit false counts as a failure; a missing DeviceResponse or a
                    // null result skips this block.
                    if (contentAsBsResponse.DeviceResponse?.result == false)
                    {
                        var deviceErrorsMSG = new StringBuilder();
                        deviceErrorsMSG.AppendLine("Invalid Device Response:");
                        foreach (var deviceResponseCode in contentAsBsResponse.DeviceResponse.rows)
                        {
                            deviceErrorsMSG.AppendLine("ID:" + deviceResponseCode.id + ", Code:" + deviceResponseCode.code);
                        }

                        // The outer exception carries the shared Response block, and the inner one
                        // carries the per-device rows as id and code pairs.
                        throw new BS_InvalidResponseException("Code:" + contentAsBsResponse?.Response?.Code + "  \nMessage:" + contentAsBsResponse?.Response?.Message + "  \nLink:" + contentAsBsResponse?.Response?.Link, new BS_InvalidDeviceResponseException(deviceErrorsMSG.ToString())
                        {
                            DeviceResponse = contentAsBsResponse?.DeviceResponse,
                        })
                        {
                            Response = contentAsBsResponse?.Response,
                        };
                    }
                }

                // Throws only when both tests fail: e.g. Code "0" with Message "ok" passes, and
                // Code "5" with Message "Success" also passes, since the text is lower-cased
                // first.
                if (contentAsBsResponse?.Response?.Message?.ToLower() != "success")
                {
                    if (contentAsBsResponse?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException("Code:" + contentAsBsResponse?.Response?.Code + "  \nMessage:" + contentAsBsResponse?.Response?.Message + "  \nLink:" + contentAsBsResponse?.Response?.Link)
                        {
                            Response = contentAsBsResponse?.Response,
                        };
                    }
                }
            }
            catch (JsonSerializationException)
            {
                // A body that cannot be read as the device shape gets the same success test
                // applied to the plain response wrapper.
                HandleResponseBase(contentStringResponse, response); // try deserializing as BS_ResponseBase
            }
        }

        /// <summary>
        /// Applies the same Message-or-Code success rule as the device handler, and ignores bodies
        /// that do not fit the wrapper shape.
        /// </summary>
        private void HandleResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                var contentAsBsResponse = JsonConvert.DeserializeObject<BS_ResponseBase>(contentStringResponse);
                if (contentAsBsResponse?.Response?.Message?.ToLower() != "success")
                {
                    if (contentAsBsResponse?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException("Code:" + contentAsBsResponse?.Response?.Code + "  \nMessage:" + contentAsBsResponse?.Response?.Message + "  \nLink:" + contentAsBsResponse?.Response?.Link)
                        {
                            Response = contentAsBsResponse?.Response,
                        };
                    }
                }
            }
            catch (JsonSerializationException) // deserializing contentStringResponse to BS_ResponseBase (wrapper for shared response metadata) failed, might be in different format
            { }
        }

        /// <summary>
        /// Returns the raw response; callers deserialize and check it themselves.
        /// </summary>
        public async Task<HttpResponseMessage> GetAsync(string endpoint, CancellationToken? cancellationToken = null)
        {
            await EnsureSessionAsync(cancellationToken);

            return await _httpClient.GetAsync(endpoint, cancellationToken ?? CancellationToken.None);
        }

        public async Task<HttpResponseMessage> PostAsync(string endpoint, object data, CancellationToken? cancellationToken = null)
        {
            await EnsureSessionAsync(cancellationToken);
            // The body is written by Newtonsoft.Json as UTF-8 JSON, unlike the login call, which
            // uses PostAsJsonAsync.
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            return await _httpClient.PostAsync(endpoint, content, cancellationToken ?? CancellationToken.None);
        }

        public async Task<HttpResponseMessage> PutAsync(string endpoint, object data, CancellationToken? cancellationToken = null)
        {
            await EnsureSessionAsync();
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            return await _httpClient.PutAsync(endpoint, content, cancellationToken ?? CancellationToken.None);
        }

        /// <summary>
        /// Takes no cancellation token and sends no body.
        /// </summary>
        public async Task<HttpResponseMessage> DeleteAsync(string endpoint)
        {
            await EnsureSessionAsync();
            return await _httpClient.DeleteAsync(endpoint);
        }

    }
}
