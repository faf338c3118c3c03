/*
 * Wraps the BioStar REST API behind a login session. A login POST to api/login returns a
 * bs-session-id header, which is stored and set as a default header on a long-lived HttpClient
 * used by the GET, POST, PUT and DELETE helpers. Before each request the helpers check the session
 * and log in again when it is missing, older than 15 minutes, or the credentials or base address
 * have changed through Config. Login replies are checked through their JSON result code and
 * message, and a BS_InvalidResponseException is thrown before the HTTP status is tested.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using VelveTro.BioStar.Exceptions;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Addon.BioStar.API
{
    public class BSApiService
    {
        private string _loginId;
        private string _password;
        private string _BaseAddress;
        public string LoginID { get => _loginId; }
        public string Password { get => _password; }
        public string BaseAddress { get => _BaseAddress; }
        /// <summary>
        /// Copy of the credentials and base address from the last successful login;
        /// EnsureSessionAsync compares these with the current values, so a Config call forces a
        /// fresh login on the next request.
        /// </summary>
        private string _Ensure_loginId;
        private string _Ensure_password;
        private string _Ensure_BaseAddress;
        private HttpClient _httpClient;
        private string _sessionId;
        /// <summary>
        /// MinValue makes the 15-minute age check true, so the first request always logs in.
        /// </summary>
        private DateTime _lastLoginTime = DateTime.MinValue;
        /// <summary>
        /// Read as seconds when LoginAsync builds the session client; the four-argument constructor
        /// overwrites it with TimOutSeconds.
        /// </summary>
        private int _TimeOUT = 6000;
        public BSApiService() { }
        public BSApiService(string LoginID, string pass, string baseAddress, int TimOutSeconds = 60)
        {
            _loginId = LoginID;
            _password = pass;
            _BaseAddress = baseAddress;
            _TimeOUT = TimOutSeconds;
        }
        /// <summary>
        /// Only replaces the stored values and sends no request; the mismatch with the _Ensure_
        /// copies triggers a login on the next request.
        /// </summary>
        public void Config(string LoginID, string pass, string baseAddress)
        {
            _loginId = LoginID;
            _password = pass;
            _BaseAddress = baseAddress;
        }
        public async Task<bool> TestConfig(string LoginID, string pass, string baseAddress, int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {

            // Uses its own short-lived client and the values passed in, so _sessionId, _httpClient
            // and the stored credentials are left untouched.
            using (var http = new HttpClient() { BaseAddress = new Uri(baseAddress), Timeout = new TimeSpan(0, 0, TimOutSeconds) })
            {
                var loginData = new
                {
                    User = new
                    {
                        login_id = LoginID,
                        password = pass
                    }
                };

                var response = await http.PostAsJsonAsync("api/login", loginData, cancellationToken ?? CancellationToken.None);
                // With handleExeptions true, an error body throws BS_InvalidResponseException and
                // a non-success status throws HttpRequestException, so rejected credentials
                // surface as an exception rather than false.
                await this.DeserializeResponse<BS_ResponseBase>(response, cancellationToken,true);
                string wehale = response.Headers.GetValues("bs-session-id").FirstOrDefault();
                if (!String.IsNullOrEmpty(wehale))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        /// <summary>
        /// Logs in to the BioStar API and sets up the HTTP client.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="TaskCanceledException"></exception>
        public async Task<bool> LoginAsync(int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            // The old session is cleared and its client disposed first, so a failed or cancelled
            // login leaves _sessionId empty and the next EnsureSessionAsync tries again.
            _sessionId = null;
            _httpClient?.Dispose();
            using (var http = new HttpClient() { BaseAddress = new Uri(_BaseAddress), Timeout = new TimeSpan(0, 0, TimOutSeconds) })
            {
                var loginData = new
                {
                    User = new
                    {
                        login_id = _loginId,
                        password = _password
                    }
                };

                var response = await http.PostAsJsonAsync("api/login", loginData, cancellationToken ?? CancellationToken.None);
                // A cancellation that arrives after the POST completes is still honoured before
                // the reply is parsed.
                if (cancellationToken?.IsCancellationRequested == true)
                    throw new TaskCanceledException();
                await this.DeserializeResponse<BS_ResponseBase>(response, cancellationToken, true);
                string wehale = response.Headers.GetValues("bs-session-id").FirstOrDefault();
                if (!String.IsNullOrEmpty(wehale))
                {
                    _sessionId = wehale;
                    _lastLoginTime = DateTime.Now;
                    // The session client uses _TimeOUT rather than the login timeout, and the
                    // header added below goes out on every request made through it.
                    _httpClient = new HttpClient() { BaseAddress = new Uri(_BaseAddress), Timeout = new TimeSpan(0, 0, _TimeOUT) };
                    _httpClient.DefaultRequestHeaders.Add("bs-session-id", _sessionId);
                    // Recorded only after a session id is obtained, so a failed login keeps the
                    // mismatch and retries next time.
                    _Ensure_loginId = _loginId;
                    _Ensure_password = _password;
                    _Ensure_BaseAddress = _BaseAddress;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        private async Task EnsureSessionAsync(CancellationToken? cancellationToken = null)
        {
            // With a login at minute 0, a request at minute 14 reuses the session and one at
            // minute 16 logs in again. A missing session or any changed credential also forces a
            // login, which runs with LoginAsync's default 3-second timeout.
            if (_lastLoginTime.AddMinutes(15) < DateTime.Now || string.IsNullOrEmpty(_sessionId) || _Ensure_loginId != _loginId || _Ensure_password != _password || _Ensure_BaseAddress != _BaseAddress)
            {
                if (!await LoginAsync(cancellationToken: cancellationToken))
                {
                    // Reached when the login reply passed the checks but carried an empty session
                    // id.
                    throw new Exception("Failed To Login To Server");
                }
                else
                {
                    if (cancellationToken?.IsCancellationRequested == true)
                        throw new TaskCanceledException();
                }
            }
        }
        /// <summary>
        /// Reads the body once as text, optionally checks it for a BioStar error result, and then
        /// deserializes the same text into TResult.
        /// </summary>
        private async Task<TResult> DeserializeResponse<TResult>(HttpResponseMessage response, CancellationToken? cancellationToken, bool handleExeptions)
        {
            cancellationToken?.ThrowIfCancellationRequested();
            var contentStringResponse = await response.Content.ReadAsStringAsync();
            cancellationToken?.ThrowIfCancellationRequested();
            if (handleExeptions)
            {
                
                // Tested first so a result type assignable to both base types gets the per-device
                // checks.
                if (typeof(BS_DeviceresponseBase).IsAssignableFrom(typeof(TResult)))
                {
                    HandleDeviceResponseBase(contentStringResponse, response);
                }
                else if (typeof(BS_ResponseBase).IsAssignableFrom(typeof(TResult)))
                {
                    HandleResponseBase(contentStringResponse, response);
                }
                cancellationToken?.ThrowIfCancellationRequested();
                // Runs after the body checks, so a BioStar error message is preferred over a
                // generic HTTP status error.
                response.EnsureSuccessStatusCode();
            }
            
            
            return JsonConvert.DeserializeObject<TResult>(contentStringResponse);
        }
        /// <summary>
        /// Throws when the device list reports failure or the top-level result is not a success;
        /// body text that does not fit this shape falls back to the plain response check.
        /// </summary>
        private void HandleDeviceResponseBase(string contentStringResponse,HttpResponseMessage response)
        {
            try
            {
                var baseValue = JsonConvert.DeserializeObject<BS_DeviceresponseBase>(contentStringResponse);
                if (baseValue != null)
                {
                    if (baseValue.DeviceResponse?.result == false)
                    {
                        StringBuilder SB = new StringBuilder();

                        SB.AppendLine("Invalid Device Response:");
                        // Each failing row adds a line with its id and code, for example "ID:5,
                        // Code:12".
                        foreach (var device in baseValue.DeviceResponse.rows)
                        {


                            SB.AppendLine("ID:" + device.id + ", Code:" + device.code);

                        }
                        // The outer exception carries the top-level Response, and the inner one
                        // carries the per-device rows.
                        throw new BS_InvalidResponseException("Code:" + baseValue?.Response?.Code + "  \nMessage:" + baseValue?.Response?.Message + "  \nLink:" + baseValue?.Response?.Link, new BS_InvalidDeviceResponseException(SB.ToString())
                        {
                            DeviceResponse = baseValue?.DeviceResponse
                        })
                        { Response = baseValue?.Response };
                    }
                }
                // Both tests must fail to throw: Code "0" with Message "Fail" passes, and so does
                // Message "SUCCESS". A body that parses to null leaves Code null and therefore
                // throws.
                if (baseValue?.Response?.Message?.ToLower() != "success")
                {
                    if (baseValue?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException("Code:" + baseValue?.Response?.Code + "  \nMessage:" + baseValue?.Response?.Message + "  \nLink:" + baseValue?.Response?.Link)
                        {
                            Response = baseValue?.Response
                        };
                    }
                }
            }
            catch (JsonSerializationException)
            {
                // Only serialization errors are redirected; other exceptions, including the ones
                // thrown above, propagate to the caller.
                this.HandleResponseBase(contentStringResponse, response);
            }
        }
        /// <summary>
        /// Throws unless the message is "success" (any case) or the code is "0"; a
        /// JsonSerializationException skips the check entirely.
        /// </summary>
        private void HandleResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                var baseValue = JsonConvert.DeserializeObject<BS_ResponseBase>(contentStringResponse);
                if (baseValue?.Response?.Message?.ToLower() != "success")
                {
                    if (baseValue?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException("Code:" + baseValue?.Response?.Code + "  \nMessage:" + baseValue?.Response?.Message + "  \nLink:" + baseValue?.Response?.Link)
                        {
                            Response = baseValue?.Response
                        };
                    }
                }
            }
            catch (JsonSerializationException)
            {
            }
        }
        /// <summary>
        /// Used to make a GET call
        /// </summary>
        /// <param name="endpoint"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> GetAsync(string endpoint, CancellationToken? cancellationToken = null)
        {
            await EnsureSessionAsync(cancellationToken);
            // The response is returned without any BioStar result or status check, so callers must
            // inspect it themselves.
            return await _httpClient.GetAsync(endpoint, cancellationToken ?? CancellationToken.None);
        }
        /// <summary>
        /// Used to make a POST call
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> PostAsync(string endpoint, object data, CancellationToken? cancellationToken = null)
        {
            await EnsureSessionAsync(cancellationToken);
            // Serialized with Newtonsoft as UTF-8 JSON, the same serializer DeserializeResponse
            // uses for replies.
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            return await _httpClient.PostAsync(endpoint, content, cancellationToken ?? CancellationToken.None);
        }
        /// <summary>
        /// Used to Make a PUT call
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> PutAsync(string endpoint, object data, CancellationToken? cancellationToken = null)
        {
            await EnsureSessionAsync();
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            return await _httpClient.PutAsync(endpoint, content, cancellationToken ?? CancellationToken.None);
        }
        /// <summary>
        /// Used to Make a Delete Call
        /// </summary>
        /// <param name="endpoint"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> DeleteAsync(string endpoint)
        {
            // Takes no cancellation token, so only the session client's timeout limits how long
            // the request runs.
            await EnsureSessionAsync();
            return await _httpClient.DeleteAsync(endpoint);
        }
    }
}
