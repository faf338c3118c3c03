/*
 * Wraps a BSApiService to call a remote user, group, device and fingerprint API over HTTP.
 * GetAsync, PostAsync and PutAsync send the request through that service and pass the reply to
 * DeserializeResponse. When error handling is on, DeserializeResponse can raise
 * BS_InvalidResponseException or an HTTP status error before it turns the JSON body into the
 * requested type. The service methods build endpoint paths and anonymous or ExpandoObject
 * payloads, and most of them report success only when the reply message reads "success". One
 * shared instance comes from Instance and extra ones from the public constructor. LogedIn holds
 * the result of the last login attempt.
 */
using Newtonsoft.Json;
using VelveTro.BioStar.DTOs;
using VelveTro.BioStar.DTOs.RequestResponse;
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using VelveTro.BioStar.Exceptions;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace VelveTro.BioStar.API
{
    /// <summary>
    /// Holds no credentials itself: login ID, password and base address are read through from the
    /// wrapped BSApiService.
    /// </summary>
    public class BioStarService
    {
        /// <summary>
        /// Carries the connection, credentials and address for every request; Config and TestConfig
        /// are forwarded to it.
        /// </summary>
        private readonly BSApiService _apiService;
        /// <summary>
        /// Backing field for Instance, set only by the Instance getter on its first read.
        /// </summary>
        private static BioStarService m_BioStarService;

        /// <summary>
        /// Written by LoginAsync, and so also by LoginIfNotLogedIn and CheckConnection; Config and
        /// TestConfig leave it unchanged.
        /// </summary>
        public bool LogedIn { get; set; } = false;

        public string LoginID { get => _apiService.LoginID; }
        public string Password { get => _apiService.Password; }
        public string BaseAddress { get => _apiService.BaseAddress; }
     
        /// <summary>
        /// Built on first read with the parameterless constructor, so its BSApiService has no
        /// values passed in here; call Config before logging in.
        /// </summary>
        public static BioStarService Instance
        {
            get
            {
                if (m_BioStarService == null)
                {
                    m_BioStarService = new BioStarService();
                }
                return m_BioStarService;
            }
        }

        /// <summary>
        /// Private, so outside callers get a default-configured object only through Instance.
        /// </summary>
        private BioStarService() { _apiService = new BSApiService(); }

        /// <summary>
        /// TimOutSeconds is handed to BSApiService unchanged; its default of 60 is larger than the
        /// 3 used by the login and test methods.
        /// </summary>
        public BioStarService(string LoginID, string pass, string baseAddress, int TimOutSeconds = 60)
        {
            _apiService = new BSApiService(LoginID, pass, baseAddress, TimOutSeconds);
        }

        /// <summary>
        /// Forwards to BSApiService without reading or changing LogedIn, and uses a shorter default
        /// timeout than the constructor.
        /// </summary>
        public async Task<bool> TestConfig(string LoginID, string pass, string baseAddress,
            int timeOutSeconds = 3,
            CancellationToken? cancellationToken = null)
        {
            return await _apiService.TestConfig(LoginID, pass, baseAddress, timeOutSeconds, cancellationToken);
        }

        /// <summary>
        /// LogedIn is not reset here, so after pointing at another server LoginIfNotLogedIn keeps
        /// returning true until LoginAsync runs again.
        /// </summary>
        public void Config(string LoginID, string pass, string baseAddress)
        {
            _apiService.Config(LoginID, pass, baseAddress);
        }

        /// <summary>
        /// Once a login has succeeded this returns true with no network call; while LogedIn is
        /// false each call tries again.
        /// </summary>
        public async Task<bool> LoginIfNotLogedIn(int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            if (LogedIn)
            {
                return true;
            }
            LogedIn = await LoginAsync(TimOutSeconds, cancellationToken);
            return LogedIn;
        }


        #region HTTP Methods

        /// <summary>
        /// Cancellation is checked before and after the body is read, so a token cancelled during
        /// the read throws before any parsing. With handleExeptions false, neither the body checks
        /// nor EnsureSuccessStatusCode run, and an error body is simply deserialized into TResult.
        /// </summary>
        private async Task<TResult> DeserializeResponse<TResult>(HttpResponseMessage response,
            CancellationToken? cancellationToken, bool handleExeptions)
        {
            cancellationToken?.ThrowIfCancellationRequested();
            string contentStringResponse = await response.Content.ReadAsStringAsync();
            cancellationToken?.ThrowIfCancellationRequested();
            if (handleExeptions)
            {
                // The device type is tested first, so a TResult assignable to both bases gets the
                // device checks. A TResult of string matches neither branch but still gets the
                // status check below.
                if (typeof(BS_DeviceresponseBase).IsAssignableFrom(typeof(TResult)))
                {
                    HandleDeviceResponseBase(contentStringResponse, response);
                }
                else if (typeof(BS_ResponseBase).IsAssignableFrom(typeof(TResult)))
                {
                    HandleResponseBase(contentStringResponse, response);
                }

                cancellationToken?.ThrowIfCancellationRequested();
                // Reached only when the handlers above did not throw, so an error status whose
                // body still reads as success throws HttpRequestException here.
                response.EnsureSuccessStatusCode();
            }

            return JsonConvert.DeserializeObject<TResult>(contentStringResponse);
        }

        /// <summary>
        /// Makes two checks in order: first the device result, then the overall Response block.
        /// Only a JsonSerializationException from the parse is caught, and it falls back to the
        /// plain check.
        /// </summary>
        private void HandleDeviceResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                BS_DeviceresponseBase deviceResponseBase = JsonConvert.DeserializeObject<BS_DeviceresponseBase>(contentStringResponse);
                if (deviceResponseBase != null)
                {
                    // A false device result throws even if the overall message says success; a
                    // null DeviceResponse or a true result skips to the general check.
                    if (deviceResponseBase.DeviceResponse?.result == false)
                    {
                        StringBuilder messageError = new StringBuilder();
                        messageError.AppendLine("Invalid Device Response:");
                        foreach (BS_DeviceResponseCode deviceResponseCode in deviceResponseBase.DeviceResponse.rows)
                        {
                            messageError.AppendLine($"ID:" + deviceResponseCode.id + ", Code:" + deviceResponseCode.code);
                        }

                        // The outer exception carries code, message and link, and the inner one
                        // lists each device row's id and code for the failing devices.
                        throw new BS_InvalidResponseException($"Code:" + deviceResponseBase?.Response?.Code + "  " +
                            $"\nMessage:" + deviceResponseBase?.Response?.Message + "  " +
                            $"\nLink:" + deviceResponseBase?.Response?.Link,
                            new BS_InvalidDeviceResponseException(messageError.ToString())
                            {
                                DeviceResponse = deviceResponseBase?.DeviceResponse,
                            })
                        { Response = deviceResponseBase?.Response };
                    }
                }

                // The reply passes if the message equals "success" in any case or the code is "0".
                // For example Code "5" with Message "Success" passes, Code "0" with Message "Busy"
                // passes, and Code "5" with Message "Busy" throws. A null body fails both tests
                // and throws with empty fields.
                if (deviceResponseBase?.Response?.Message?.ToLower() != "success")
                {
                    if (deviceResponseBase?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException($"Code:" + deviceResponseBase?.Response?.Code + "  " +
                            $"\nMessage:" + deviceResponseBase?.Response?.Message + "  " +
                            $"\nLink:" + deviceResponseBase?.Response?.Link)
                        { Response = deviceResponseBase?.Response };
                    }

                }
            }
            catch (JsonSerializationException)
            {
                // Falls back when the body does not fit the device shape, so the general Response
                // check still applies.
                HandleResponseBase(contentStringResponse, response);
            }
        }

        /// <summary>
        /// Uses the same success rule as the device handler. A body that cannot be mapped to
        /// BS_ResponseBase is ignored here, which leaves EnsureSuccessStatusCode in
        /// DeserializeResponse as the only check. Other exception types from the parse reach the
        /// caller.
        /// </summary>
        private void HandleResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                BS_ResponseBase responseBase = JsonConvert.DeserializeObject<BS_ResponseBase>(contentStringResponse);
                if (responseBase?.Response?.Message?.ToLower() != "success")
                {
                    if (responseBase?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException($"Code:" + responseBase?.Response?.Code + "  " +
                            $"\nMessage:" + responseBase?.Response?.Message + "  " +
                            $"\nLink:" + responseBase?.Response?.Link)
                        { Response = responseBase?.Response };
                    }

                }
            }
            catch (JsonSerializationException)
            {
            }
        }



        /// <summary>
        /// Pass handleExeptions false to receive the parsed body of a failed reply instead of an
        /// exception.
        /// </summary>
        public async Task<TResult> GetAsync<TResult>(string endpoint, CancellationToken? cancellationToken = null, bool handleExeptions = true)
        {
            HttpResponseMessage response = await _apiService.GetAsync(endpoint, cancellationToken);
            return await DeserializeResponse<TResult>(response, cancellationToken, handleExeptions);
        }

        public async Task<TResult> PostAsync<TResult>(string endpoint, object data, CancellationToken? cancellationToken = null, bool handleExeptions = true)
        {
            HttpResponseMessage response = await _apiService.PostAsync(endpoint, data, cancellationToken);
            return await DeserializeResponse<TResult>(response, cancellationToken, handleExeptions);
        }

        public async Task<TResult> PutAsync<TResult>(string endpoint, object data, CancellationToken? cancellationToken = null, bool handleExeptions = true)
        {
            HttpResponseMessage response = await _apiService.PutAsync(endpoint, data, cancellationToken);
            return await DeserializeResponse<TResult>(response, cancellationToken, handleExeptions);
        }

        /// <summary>
        /// Reads no body and takes no cancellation token; the result reflects only the HTTP status.
        /// </summary>
        public async Task<bool> DeleteAsync(string endpoint)
        {
            HttpResponseMessage response = await _apiService.DeleteAsync(endpoint);
            return response.IsSuccessStatusCode;
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// Overwrites LogedIn with each result, so a failed attempt marks the service as logged
        /// out.
        /// </summary>
        public async Task<bool> LoginAsync(int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            LogedIn = await _apiService.LoginAsync(TimOutSeconds, cancellationToken);
            return LogedIn;
        }

        /// <summary>
        /// Performs a real login without a cancellation token, so it also changes LogedIn.
        /// </summary>
        public async Task<bool> CheckConnection(int TimOutSeconds = 3)
        {
            return await LoginAsync(TimOutSeconds);
        }


        public async Task<BS_Collection<BS_UG>> ListUGs(CancellationToken? cancellationToken = null)
        {
            // Returns null if the reply body parses to null.
            ListUGResponse listUGResponse = await GetAsync<ListUGResponse>("api/user_groups", cancellationToken);
            return listUGResponse?.UserGroupCollection;
        }

        public async Task<BS_Collection<BS_AG>> ListAGs(CancellationToken? cancellationToken = null)
        {
            ListAGResponse listAGResponse = await GetAsync<ListAGResponse>("api/access_groups", cancellationToken);
            return listAGResponse?.AccessGroupCollection;
        }

        public async Task<BS_User> GetSingleUserAsync(string userId, CancellationToken? cancellationToken = null)
        {
            // userId is appended to the path as given.
            GetSingleUserResponse getSingleUserResponse = await GetAsync<GetSingleUserResponse>("api/users/" + userId, cancellationToken);
            return getSingleUserResponse.User;
        }

        public async Task<ListAllUsersV2Response> GetAllUsersAsync(ListAllUsersV2Request request, CancellationToken? cancellationToken = null)
        {
            return await PostAsync<ListAllUsersV2Response>("api/v2/users/search", request, cancellationToken);
        }

        public async Task<string> FindNextAvailableUserIdAsync()
        {
            // The reply body is deserialized as a JSON string value.
            return await GetAsync<string>("/api/users/next_user_id");
        }

        /// <summary>
        /// Sends keys named as the API fields. Names longer than 45 characters are cut to their
        /// first 45, so a 50-character name loses its last 5, and a null name stays null. Each
        /// template is sent with finger_mask false and isNew true. A null fingerprint list sends
        /// fingerprint_templates as null.
        /// </summary>
        public async Task<bool> CreateNewUser(string ID,
            string name, string phone,
            bool disabled,
            string userGroupID,
            DateTime activeStartDate,
            DateTime activeEndDate,
            List<BS_FingerprintTemplate> fingerprints,
            CancellationToken? cancellationToken = null)
        {
            dynamic dataToSend = new ExpandoObject();
            dataToSend.user_id = ID;
            dataToSend.user_group_id = new { id = userGroupID };
            dataToSend.disabled = disabled;
            dataToSend.start_datetime = activeStartDate;
            dataToSend.expiry_datetime = activeEndDate;

            dataToSend.name = name?.Length > 45 ? name?.Substring(0, 45) : name;
            dataToSend.phone = phone;
            dataToSend.fingerprint_templates = fingerprints?.Select(f => new { template0 = f.template0, template1 = f.template1, finger_mask = false, isNew = true }).ToArray();
            // Because dataToSend is dynamic, this call is bound at run time and matches the
            // two-parameter overload below.
            bool creationWasSuccessful = (await CreateNewUser(dataToSend, cancellationToken: cancellationToken));
            return creationWasSuccessful;
        }



        /// <summary>
        /// Wraps the payload under User and posts it. A reply with code "0" but a message other
        /// than "success" passes the response checks, yet this method still returns false for it.
        /// </summary>
        public async Task<bool> CreateNewUser(dynamic userDynamic, CancellationToken? cancellationToken = null)
        {

            try
            {
                BS_ResponseBase bs_ResponseBase = await PostAsync<BS_ResponseBase>("api/users", new { User = userDynamic }, cancellationToken);
                return bs_ResponseBase?.Response?.Message?.ToLower() == "success";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a PUT to the user's path with the same User wrapper and the same success rule as
        /// creation.
        /// </summary>
        public async Task<bool> UpdateUserDetails(string ID, dynamic userDynamic, CancellationToken? cancellationToken = null)
        {
            try
            {
                BS_ResponseBase bs_ResponseBase = await PutAsync<BS_ResponseBase>("api/users/" + ID, new { User = userDynamic }, cancellationToken);
                return bs_ResponseBase?.Response?.Message?.ToLower() == "success";
            }
            catch
            {
                throw;
            }
        }

		/// <summary>
		/// Sends only user_id and the name, cut to 45 characters like the other user methods.
		/// </summary>
		public async Task<bool> UpdateUserDetail_Name(string ID,
			string name,
			CancellationToken? cancellationToken = null)
		{
			dynamic dataToSend = new ExpandoObject();
			dataToSend.user_id = ID;
			dataToSend.name = name?.Length > 45 ? name?.Substring(0, 45) : name;
			bool updatingWasSuccessful = (await UpdateUserDetails(ID, dataToSend, cancellationToken: cancellationToken));
			return updatingWasSuccessful;
		}

		/// <summary>
		/// Sends the full set of fields with the given templates as the whole list, without reading
		/// the current user first; compare UpdateUserDetails_AppendLists, which merges.
		/// </summary>
		public async Task<bool> UpdateUserDetails_OverriteLists(string ID,
            string name, string phone,
            bool disabled,
            string userGroupID,
            DateTime activeStartDate,
            DateTime activeEndDate,
            List<BS_FingerprintTemplate> overriteFingerPints,
            CancellationToken? cancellationToken = null)
        {
            try
            {
                dynamic dataToSend = new ExpandoObject();
                dataToSend.user_id = ID;
                dataToSend.user_group_id = new { id = userGroupID };
                dataToSend.disabled = disabled;
                dataToSend.start_datetime = activeStartDate;
                dataToSend.expiry_datetime = activeEndDate;
                dataToSend.name = name?.Length > 45 ? name?.Substring(0, 45) : name;
                dataToSend.phone = phone;
                dataToSend.fingerprint_templates = overriteFingerPints?.Select(f => new { template0 = f.template0, template1 = f.template1, finger_mask = false, isNew = true }).ToArray();
                // Holding the payload as object gives the anonymous wrapper a static type, so the
                // PutAsync call below binds at compile time.
                object userData = dataToSend;
                BS_ResponseBase bs_ResponseBase = await PutAsync<BS_ResponseBase>("api/users/" + ID, new { User = userData }, cancellationToken);
                return bs_ResponseBase?.Response?.Message?.ToLower() == "success";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the current user, keeps only the templates not already stored, marks them isNew
        /// and sends them ahead of the stored ones. For example, stored [A, B] and appended [B, C]
        /// send [C, A, B]. Group, disabled flag and dates are not sent.
        /// </summary>
        public async Task<bool> UpdateUserDetails_AppendLists(string ID,
            string name, string phone,
            List<BS_FingerprintTemplate> appendFingerPrints,
            CancellationToken? cancellationToken = null)
        {
            BS_User bS_User = await GetSingleUserAsync(ID, cancellationToken);

            dynamic dataToSend = new ExpandoObject();
            dataToSend.user_id = ID;
            dataToSend.name = name?.Length > 45 ? name?.Substring(0, 45) : name;
            dataToSend.phone = phone;

            // A template counts as already stored only when both template0 and template1 match a
            // stored one.
            List<BS_FingerprintTemplate> newFingerPrints = appendFingerPrints.Where(f=> !bS_User.fingerprint_templates.Any(ff=> ff.template0 == f.template0 && ff.template1 == f.template1)).ToList();
            newFingerPrints.ForEach(f =>
            {
                // Changes the caller's own template objects, not copies.
                f.isNew = true;
            });

            // Concat is lazy, so the merged list is produced when the request body is serialized.
            dataToSend.fingerprint_templates = newFingerPrints.Concat(bS_User.fingerprint_templates);
            bool updatingWasSuccessful = (await UpdateUserDetails(ID, dataToSend, cancellationToken: cancellationToken));
            return updatingWasSuccessful;
        }


        public async Task<BS_Collection<BS_Device>> ListAllAddedDevices(CancellationToken? cancellationToken = null)
        {
            ListAddedDevicesReserposne listAddedDevicesReserposne = await GetAsync<ListAddedDevicesReserposne>("/api/devices", cancellationToken);
            return listAddedDevicesReserposne.DeviceCollection;
        }

        public async Task<BS_FingerprintTemplate> ScanFingerprint(string deviceID, int enroll_quality, bool raw_image, CancellationToken? cancellationToken = null)
        {
            // Options go under ScanFingerprintOption; the scanned template is taken from the
            // reply.
            BS_ScanFingerprintResponse bS_ScanFingerprintResponse = await PostAsync<BS_ScanFingerprintResponse>("/api/devices/" + deviceID + "/scan_fingerprint", new { ScanFingerprintOption = new { enroll_quality = enroll_quality, raw_image = raw_image } }, cancellationToken);
            return bS_ScanFingerprintResponse.FingerprintTemplate;

        }

        public async Task<BS_DeviceresponseBase> VerifyFingerPrint(string deviceID, string finger0x64, string finger1x64, string security_level, CancellationToken? cancellationToken = null)
        {
            // Error handling is off, so a false device result or an error status comes back in the
            // returned object for the caller to inspect instead of being thrown.
            return await PostAsync<BS_DeviceresponseBase>("/api/devices/" + deviceID + "/verify_fingerprint", new { FingerprintTemplate = new { template0 = finger0x64, template1 = finger1x64 }, VerifyFingerprintOption = new { security_level = security_level.ToString() } }, cancellationToken, false);
        }

        public async Task<BS_VerifyDuplicateFingerprintResponse> VerifyDuplicateFingerprint(string finger0x64, CancellationToken? cancellationToken = null)
        {
            // Sends one template for matching on the server side; the reply passes the usual
            // response checks.
            return await PostAsync<BS_VerifyDuplicateFingerprintResponse>("api/server_matching/identify_finger", new { ServerMatching = new { template = finger0x64 } }, cancellationToken);
        }
        #endregion
    }
}
