using VelveTro.BioStar.DTOs;
using VelveTro.BioStar.DTOs.RequestResponse;
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using VelveTro.BioStar.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Addon.BioStar.API
{
    /// <summary> Main BioStar API Service class </summary>
    public class BioStarService
    {
        private readonly BSApiService _apiService;

        /// <summary> Instance of BioStar Service class for easier singleton implimentation </summary>
        private static BioStarService m_BioStarService;

        /// Flags if user is loged in to BioStar Server or not
        public bool LogedIn { get; set; }
        /// <summary> loginID provided to login to BioStar Server </summary>
        public string LoginID { get => _apiService.LoginID; }
        /// <summary> Password provided to login to BioStar Server </summary>
        public string Password { get => _apiService.Password; }
        /// <summary> Base Address to connect to Biostar API </summary>
        public string BaseAddress { get => _apiService.BaseAddress; }
        public static BioStarService Instance
        {
            get
            {
                // The lazy creation has no lock, so two threads that both see null can each build
                // an instance. The instance built here has no credentials, so Config must run
                // before any request.
                if (m_BioStarService == null)
                {
                    m_BioStarService = new BioStarService();
                }
                return m_BioStarService;
            }
        }

        /// <summary> Default Constructor, requires BioStarService to be Configured later before usage </summary>
        private BioStarService()
        {
            _apiService = new BSApiService();
        }

        /// <summary> Creates and initialized application with given base address and login and password </summary>
        /// <param name="LoginID">User name to login to BioStar Server with it</param>
        /// <param name="pass">Password to login to BioStar Server with it</param>
        /// <param name="baseAddress">Base Address of The BioStar server RestFull API</param>
        public BioStarService(string LoginID, string pass, string baseAddress, int TimOutSeconds = 60)
        {
            _apiService = new BSApiService(LoginID, pass, baseAddress, TimOutSeconds);
        }
        /// <summary> Tests the given base address and login and password </summary>
        /// <param name="LoginID">User name to login to BioStar Server with it</param>
        /// <param name="pass">Password to login to BioStar Server with it</param>
        /// <param name="baseAddress">Base Address of The BioStar server RestFull API</param>
        public async Task<bool> TestConfig(string LoginID, string pass, string baseAddress, int timeOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            return await _apiService.TestConfig(LoginID, pass, baseAddress, timeOutSeconds, cancellationToken);
        }

        /// <summary> Configures application with given base address and login and password </summary>
        /// <param name="LoginID">User name to login to BioStar Server with it</param>
        /// <param name="pass">Password to login to BioStar Server with it</param>
        /// <param name="baseAddress">Base Address of The BioStar server RestFull API</param>
        public void Config(string LoginID, string pass, string baseAddress)
        {
            _apiService.Config(LoginID, pass, baseAddress);
        }
        /// <summary> Login To Biostar Server if user is not already loged in </summary>
        /// <param name="TimOutSeconds"> Time Out Waiting for Server seconds</param>
        /// <returns> return if the login attempt is successfull</returns>
        public async Task<bool> LoginIfNotLogedIn(int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            // LogedIn is set only by login calls here and is never cleared on an error response,
            // so a stale session still reports true.
            if (LogedIn)
            {
                return true;
            }
            LogedIn = await LoginAsync(TimOutSeconds, cancellationToken);
            return LogedIn;
        }


        /// <summary> Performs all necessory steps to Deserialize BioStar resonse </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="response">The Response recieved from BioStar API</param>
        /// <param name="cancellationToken"> Token for cancelling underlying HttpTasks</param>
        /// <returns></returns>
        private async Task<TResult> DeserializeResponse<TResult>(HttpResponseMessage response, CancellationToken? cancellationToken, bool handleExeptions)
        {
            // Cancellation is checked before and after reading the body, because ReadAsStringAsync
            // here takes no token and cannot itself be cancelled.
            cancellationToken?.ThrowIfCancellationRequested();
            var contentStringResponse = await response.Content.ReadAsStringAsync();
            cancellationToken?.ThrowIfCancellationRequested();

            // With handleExeptions false, neither the body nor the status code is checked, and
            // error bodies are deserialized like any other body. VerifyFingerPrint relies on this
            // so the caller can read a device result that did not match.
            if (handleExeptions)
            {
                // Device-response types are checked before plain response types because a device
                // response may also derive from BS_ResponseBase; swapping the branches would skip
                // the check on the device rows.
                if (typeof(BS_DeviceresponseBase).IsAssignableFrom((typeof(TResult))))
                {
                    HandleDeviceResponseBase(contentStringResponse, response);
                }
                else if (typeof(BS_ResponseBase).IsAssignableFrom((typeof(TResult))))
                {
                    HandleResponseBase(contentStringResponse, response);
                }

                // The body checks run before the status code check, so a failing body gives the
                // more detailed BS_InvalidResponseException rather than a generic
                // HttpRequestException.
                cancellationToken?.ThrowIfCancellationRequested();
                response.EnsureSuccessStatusCode();
            }


            // The body is deserialized only after every check has passed. An empty body gives
            // null, which is why several callers use null-conditional access on the result.
            return JsonConvert.DeserializeObject<TResult>(contentStringResponse);

        }
        /// <summary> Parses the response as Device Response Base </summary>
        /// <param name="contentStringResponse">contentStringResponse of request to Parse</param>
        /// <param name="response">Original Response Message recieved from http request</param>
        /// <exception cref="BS_InvalidDeviceResponseException">Thrown when request is not valid or successful on device</exception>
        /// <exception cref="BS_InvalidResponseException"> Thrown when response sercer is not successfull</exception>
        private void HandleDeviceResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                BS_DeviceresponseBase responseBase = JsonConvert.DeserializeObject<BS_DeviceresponseBase>(contentStringResponse);

                // Only an explicit false on the device result counts as a device failure; a
                // missing DeviceResponse or a null result falls through to the plain message and
                // code check below.
                if (responseBase != null && responseBase.DeviceResponse?.result == false)
                {
                    var errMessage = new StringBuilder();
                    errMessage.AppendLine("Invalid Device Response:");
                    // Each device row adds one "ID:..., Code:..." line to the inner exception
                    // message. If rows is null, this loop throws NullReferenceException instead of
                    // the intended response exception.
                    foreach (var deviceResponseCode in responseBase.DeviceResponse.rows)
                    {
                        errMessage.AppendLine("ID:" + deviceResponseCode.id + ", Code:" + deviceResponseCode.code);
                    }
                    throw new BS_InvalidResponseException("Code:" + responseBase?.Response?.Code +
                     "  \nMessage:" + responseBase?.Response?.Message +
                     "  \nLink:" + responseBase?.Response?.Link,
                     new BS_InvalidDeviceResponseException(errMessage.ToString()) { DeviceResponse = responseBase?.DeviceResponse })
                    { Response = responseBase?.Response };
                }

                // A body passes if its message reads "success" in any letter case, or, failing
                // that, if its code is exactly "0". A body that deserializes to null, or has no
                // Response part, gives null for both, so it throws.
                if (responseBase?.Response?.Message?.ToLower() != "success")
                {
                    if (responseBase?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException("Code:" + responseBase?.Response?.Code +
                     "  \nMessage:" + responseBase?.Response?.Message +
                     "  \nLink:" + responseBase?.Response?.Link)
                        {
                            Response = responseBase?.Response
                        };
                    }
                }
            }
            // If response contains bad format for device reposne, then try parsing it as a normal reponse
            catch (JsonSerializationException)
            {
                HandleResponseBase(contentStringResponse, response);
            }

        }
        /// <summary> Parses the response as Base BS Response </summary>
        /// <param name="contentStringResponse">contentStringResponse of request to Parse</param>
        /// <param name="response">Original Response Message recieved from http request</param>
        /// <exception cref="BS_InvalidResponseException">Thrown when response code is wrong</exception>
        private void HandleResponseBase(string contentStringResponse, HttpResponseMessage response)
        {
            try
            {
                BS_ResponseBase responseBase = JsonConvert.DeserializeObject<BS_ResponseBase>(contentStringResponse);

                if (responseBase?.Response?.Message?.ToLower() != "success")
                {
                    if (responseBase?.Response?.Code != "0")
                    {
                        throw new BS_InvalidResponseException("Code:" + responseBase?.Response?.Code +
                     "  \nMessage:" + responseBase?.Response?.Message +
                     "  \nLink:" + responseBase?.Response?.Link)
                        {
                            Response = responseBase?.Response
                        };
                    }
                }
            }
            // If response contains bad format for reposne, then discard exception and ignore it
            catch (JsonSerializationException)
            {
            }
        }

        /// <summary> Dry Method to request the given endpoint using Get with proper content for BioStar Server
        /// The URL for the request will be base URL plus provided endpoit</summary>
        /// <typeparam name="TResult"> Result Type to parse the Json response of request</typeparam>
        /// <param name="endpoint">Endpoint of the request to perform</param>
        /// <param name="cancellationToken"> Optional Token for cancelling the request</param>
        /// <returns>Result object request or null </returns>
        public async Task<TResult> GetAsync<TResult>(string endpoint, CancellationToken? cancellationToken = null, bool handleExeptions = true)
        {
            var response = await _apiService.GetAsync(endpoint, cancellationToken);

            return await DeserializeResponse<TResult>(response, cancellationToken, handleExeptions);
        }

        /// <summary> Dry Method to request the given endpoint using POst with proper content for BioStar Server
        /// The URL for the request will be base URL plus provided endpoit</summary>
        /// <typeparam name="TResult">> Result Type to parse the Json response of request</typeparam>
        /// <param name="endpoint">Endpoint of the request to perform</param>
        /// <param name="data">Data To be sent to server as POST Request's Content</param>
        /// <param name="cancellationToken"> Optional Token for cancelling the request</param>
        /// <returns>Result object request or null </returns>
        public async Task<TResult> PostAsync<TResult>(string endpoint, object data, CancellationToken? cancellationToken = null, bool handleExeptions = true)
        {
            var response = await _apiService.PostAsync(endpoint, data, cancellationToken);
            return await DeserializeResponse<TResult>(response, cancellationToken, handleExeptions);
        }

        /// <summary> Dry Method to request the given endpoint using Put with proper content for BioStar Server
        /// The URL for the request will be base URL plus provided endpoit</summary>
        /// <typeparam name="TResult">> Result Type to parse the Json response of request</typeparam>
        /// <param name="endpoint">Endpoint of the request to perform</param>
        /// <param name="data">Data To be sent to server as PUT Request's Content</param>
        /// <param name="cancellationToken"> Optional Token for cancelling the request</param>
        /// <returns>Result object request or null </returns>
        public async Task<TResult> PutAsync<TResult>(string endpoint, object data, CancellationToken? cancellationToken = null, bool handleExeptions = true)
        {
            var response = await _apiService.PutAsync(endpoint, data, cancellationToken);

            return await DeserializeResponse<TResult>(response, cancellationToken, handleExeptions);
        }

        /// <summary> Dry Method to request the given endpoint using Delete</summary>
        /// <param name="endpoint">Endpoint of the request to perform</param>
        public async Task<bool> DeleteAsync(string endpoint)
        {
            // Only the status code is checked here; the body is not read or checked for a BioStar
            // error code.
            var response = await _apiService.DeleteAsync(endpoint);

            return response.IsSuccessStatusCode;
        }



        /// <summary> Logins in to BioStar Server using given API Service Credentials </summary>
        /// <param name="TimOutSeconds"> Time Out Waiting for Server seconds</param>
        /// <returns> Return true if login success </returns>
        public async Task<bool> LoginAsync(int TimOutSeconds = 3, CancellationToken? cancellationToken = null)
        {
            // A failed login sets LogedIn back to false, so a later LoginIfNotLogedIn tries again.
            LogedIn = await _apiService.LoginAsync(TimOutSeconds, cancellationToken);
            return LogedIn;
        }
        /// <summary> Checks connection to BioStar server by loging in </summary>
        /// <param name="TimOutSeconds"> Time Out Waiting for Server seconds</param>
        /// <returns> Returns server login response, True connection is OK otherwise False </returns>
        /// <exception cref="TimeoutException"> When no response is recieved from server </exception>
        /// <exception cref="Exception"> Uncommon errors </exception>
        public async Task<bool> CheckConnection(int TimOutSeconds = 3)
        {
            // Checking the connection performs a real login, so it also changes LogedIn.
            return await LoginAsync(TimOutSeconds);
        }

        /// <summary> Lists User Groups </summary>
        /// <param name="cancellationToken"> Optional Token for cancelling the request</param>
        /// <returns> List containing user Groups in BioStar Server</returns>
        public async Task<BS_Collection<BS_UG>> ListUGs(CancellationToken? cancellationToken = null)
        {
            var response = await GetAsync<ListUGResponse>("api/user_groups", cancellationToken);
            return response?.UserGroupCollection;
        }

        /// <summary> Lists Access Groups </summary>
        /// <param name="cancellationToken"> Optional Token for cancelling the request</param>
        /// <returns> List containing Access Groups in BioStar Server</returns>
        public async Task<BS_Collection<BS_AG>> ListAGs(CancellationToken? cancellationToken = null)
        {
            var response = await GetAsync<ListAGResponse>("api/access_groups", cancellationToken);
            return response?.AccessGroupCollection;
        }

        /// <summary> Gets a single user information from Biostar Server </summary>
        /// <param name="userId">Id of the user to request from Biostar server</param>
        /// <param name="cancellationToken"> Optional Token for cancelling the request</param>
        /// <returns> returns the requested user or null if query failed </returns>
        public async Task<BS_User> GetSingleUserAsync(string userId, CancellationToken? cancellationToken = null)
        {
            var response = await GetAsync<GetSingleUserResponse>("api/users/" + userId, cancellationToken);
            // The result is not null-checked, so an empty body throws NullReferenceException here
            // rather than returning null.
            return response.User;
        }
        /// <summary> Gets all users from Biostar server using provided options</summary>
        /// <param name="request">Request Option to send to the server</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<ListAllUsersV2Response> GetAllUsersAsync(ListAllUsersV2Request request, CancellationToken? cancellationToken = null)
        {
            var response = await PostAsync<ListAllUsersV2Response>("api/v2/users/search", request, cancellationToken);
            return response;
        }
        /// <summary> Gets Next id for a new user from BioStar server </summary>
        public async Task<string> FindNextAvailableUserIdAsync()
        {
            // Unlike the other paths, this endpoint starts with a slash. How it joins the base
            // address depends on BSApiService. The result is deserialized directly as a JSON
            // string.
            return await GetAsync<string>("/api/users/next_user_id");
        }
        /// <summary> Creates new user in BioStar server </summary>
        /// <param name="ID"> User ID default from BioteStar start from 3! </param>
        /// <param name="name">Nick name of user</param>
        /// <param name="phone"> Phone for user</param>
        /// <param name="disabled"> if user is disabled</param>
        /// <param name="userGroupID"> which User group user belongs to</param>
        /// <param name="activeStartDate"> when user should become active</param>
        /// <param name="activeEndDate"> when user should expire to use system</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<bool> CreateNewUser(string ID, string name, string phone, bool disabled, string userGroupID, DateTime activeStartDate, DateTime activeEndDate, List<BS_FingerprintTemplate> fingerprints, CancellationToken? cancellationToken = null)
        {
            dynamic dynamicObject = new ExpandoObject();
            dynamicObject.user_id = ID;
            dynamicObject.user_group_id = new { id = userGroupID };
            dynamicObject.disabled = disabled;
            dynamicObject.start_datetime = activeStartDate;
            dynamicObject.expiry_datetime = activeEndDate;
            // Names are cut to their first 45 characters; for example, a name of 50 characters is
            // sent as its first 45. A null name is sent as null.
            dynamicObject.name = name?.Length > 45 ? name.Substring(0, 45) : name;
            dynamicObject.phone = phone;
            // Each template is sent with isNew false and replaceFinger true. A null fingerprint
            // list leaves the field null rather than sending an empty array.
            dynamicObject.fingerprint_templates = fingerprints?.Select(f => new
            {
                template0 = f.template0,
                template1 = f.template1,
                isNew = false,
                replaceFinger = true
            })?.ToArray();

            // The named argument makes the call bind to the dynamic overload below. Calling a
            // method with a dynamic argument is resolved at run time.
            var response = await CreateNewUser(dynamicObject, cancellationToken: cancellationToken);

            return response;
        }
        /// <summary> Creates new user using provided information</summary>
        /// <param name="userDynamic">A dynamic object containing user infromation required for BioStar Server</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<bool> CreateNewUser(dynamic userDynamic, CancellationToken? cancellationToken = null)
        {
            try
            {
                var response = await PostAsync<BS_ResponseBase>("api/users", new { User = userDynamic }, cancellationToken);
                // True only when the server message is "success" in any letter case. A code-"0"
                // response that passed the checks without that message still returns false.
                return response?.Response?.Message?.ToLower() == "success";
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Updates user's information OverWriting ALL information. This includes overwriting 
        /// User's fingerprints! If you only need to update some information in user profil use UpdateUserDetails method</summary>
        ///  <param name="ID"> ID of user to update</param>
        /// <param name="userDynamic"> Information of the user to be updated </param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        /// <exception cref="BS_InvalidResponseException"></exception>
        public async Task<bool> UpdateUserDetails(string ID, dynamic userDynamic, CancellationToken? cancellationToken = null)
        {
            try
            {
                // PUT replaces the fields it sends. Callers that need to keep existing
                // fingerprints must include them, as UpdateUserDetails_AppendLists does.
                var response = await PutAsync<BS_ResponseBase>("api/users/" + ID, new { User = userDynamic }, cancellationToken);
                return response?.Response?.Message?.ToLower() == "success";
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Updates selected fields in user information. All other sections of the user information that is not selected to update
        /// will stay as they were </summary>
        ///  <param name="ID"> ID of user to update</param>
        /// <param name="name"> Nick name for user </param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<bool> UpdateUserDetail_Name(string ID, string name, CancellationToken? cancellationToken = null)
        {
            dynamic dynamicObject = new ExpandoObject();
            dynamicObject.user_id = ID;
            // Only the user_id and name fields are sent, so the other fields are left for the
            // server to keep.
            dynamicObject.name = name?.Length > 45 ? name.Substring(0, 45) : name;

            return await UpdateUserDetails(ID, dynamicObject, cancellationToken: cancellationToken);
        }

        /// <summary> Overwrites user details with provided values. This includes overwriting all finger prints in user
        /// profile. If you need to only append new finger prints or need to update simple user details like user name and phone,
        /// use UpdateUserDetails or UpdateUserDetails_AppendLists.</summary>
        /// <param name="ID">ID of the user to update</param>
        /// <param name="name">User nick name to update</param>
        /// <param name="phone">User phone to update</param>
        /// <param name="disabled">A flag to disable user,If user has expired use activeEndDate over this field </param>
        /// <param name="userGroupID">User group that should apply to the user</param>
        /// <param name="activeStartDate">User active start date that user becomes effective</param>
        /// <param name="activeEndDate">User active start date that user is valid.Use it if you need to diable user for some periods</param>
        /// <param name="overriteFingerPints">FingerPrintes to overWrite. if null fingers print of user remains the same</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<bool> UpdateUserDetails_OverriteLists(string ID, string name, string phone, bool disabled, string userGroupID, DateTime activeStartDate, DateTime activeEndDate, List<BS_FingerprintTemplate> overriteFingerPints, CancellationToken? cancellationToken = null)
        {
            try
            {
                dynamic dynamicObject = new ExpandoObject();
                dynamicObject.user_id = ID;
                dynamicObject.user_group_id = new { id = userGroupID };
                dynamicObject.disabled = disabled;
                dynamicObject.start_datetime = activeStartDate;
                dynamicObject.expiry_datetime = activeEndDate;
                dynamicObject.name = name?.Length > 45 ? name.Substring(0, 45) : name;
                dynamicObject.phone = phone;
                dynamicObject.fingerprint_templates = overriteFingerPints?.Select(f => new
                {
                    template0 = f.template0,
                    template1 = f.template1,
                    isNew = false,
                    replaceFinger = true
                })?.ToArray();
                // A null fingerprint list is sent as a null field. What the server does with it
                // depends on the server, not on this code.
                var response = await PutAsync<BS_ResponseBase>("api/users/" + ID, new { User = dynamicObject }, cancellationToken);
                return response?.Response?.Message?.ToLower() == "success";
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Appends given lists to the users exsisting details </summary>
        /// <param name="ID">ID of the user to update</param>
        /// <param name="appendFingerPrints">New FingerPrint to append to current list of fingers</param>
        public async Task<bool> UpdateUserDetails_AppendLists(string ID, string name, string phone, List<BS_FingerprintTemplate> appendFingerPrints, CancellationToken? cancellationToken = null)
        {
            // The current user is read first, so that the fingerprints already on the server are
            // sent back with the new ones and are not dropped by the PUT.
            var user = await GetSingleUserAsync(ID, cancellationToken);
            // A template counts as already present only if both template0 and template1 match
            // exactly. appendFingerPrints and the user's template list must not be null, or this
            // throws.
            var newFingerPrints = appendFingerPrints.Where(f => !user.fingerprint_templates.Any(ff => ff.template0 == f.template0 && ff.template1 == f.template1)).ToList();
            // This marks the caller's own objects as new, so it changes the list that was passed
            // in.
            newFingerPrints.ForEach(f => f.isNew = true);

            dynamic dynamicObject = new ExpandoObject();
            dynamicObject.user_id = ID;
            dynamicObject.name = name?.Length > 45 ? name?.Substring(0, 45) : name;
            dynamicObject.phone = phone;
            // New prints come first, followed by all existing prints. The sequence is lazy and is
            // enumerated only when the request is serialized.
            dynamicObject.fingerprint_templates = newFingerPrints.Concat(user.fingerprint_templates);

            var response = await UpdateUserDetails(ID, dynamicObject, cancellationToken: cancellationToken);

            return response;
        }

        /// <summary> Lists all added devices in BioStar server </summary>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<BS_Collection<BS_Device>> ListAllAddedDevices(CancellationToken? cancellationToken = null)
        {
            var response = await GetAsync<ListAddedDevicesReserposne>("/api/devices", cancellationToken);

            // The result is not null-checked; an empty body throws NullReferenceException here.
            return response.DeviceCollection;
        }

        /// <summary> Asks the server to scan a fingerprint on the given scanner device </summary>
        /// <param name="deviceID">Scanner device ID to scan the fingerprint with</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        /// <returns>The scanned fingerprint template</returns>
        public async Task<BS_FingerprintTemplate> ScanFingerprint(string deviceID, int enroll_quality, bool raw_image, CancellationToken? cancellationToken = null)
        {
            var response = await PostAsync<BS_ScanFingerprintResponse>("/api/devices/" + deviceID + "/scan_fingerprint", new
            {
                ScanFingerprintOption = new
                {
                    enroll_quality = enroll_quality,
                    raw_image = raw_image
                }
            }, cancellationToken);

            // The result is not null-checked; an empty body throws NullReferenceException here.
            return response.FingerprintTemplate;
        }

        /// <summary> Asks server if two fingerPrints are matched</summary>
        /// <param name="deviceID">Device to do the matching on</param>
        /// <param name="finger0x64">FingerPrint 1 </param>
        /// <param name="finger1x64">Fingerprint 2</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<BS_DeviceresponseBase> VerifyFingerPrint(string deviceID, string finger0x64, string finger1x64, string security_level, CancellationToken? cancellationToken = null)
        {
            var response = await PostAsync<BS_DeviceresponseBase>("/api/devices/" + deviceID + "/verify_fingerprint", new
            {
                templates = new
                {
                    template0 = finger0x64,
                    template1 = finger1x64
                },
                VerifyFingerprintOption = new
                {
                    security_level = security_level.ToString()
                },
            }, cancellationToken, handleExeptions: false);
            return response;
        }

        /// <summary> Asks the server if given fingerprint is duplicate or not
        /// and what user has the given fingerprint </summary>
        /// <param name="finger0x64">The fingerprint to check for duplication</param>
        /// <param name="cancellationToken">Optional Token for cancelling the request</param>
        public async Task<BS_VerifyDuplicateFingerprintResponse> VerifyDuplicateFingerprint(string finger0x64, CancellationToken? cancellationToken = null)
        {
            // The template is matched on the server, not on a device, so no device ID is needed.
            var response = await PostAsync<BS_VerifyDuplicateFingerprintResponse>("api/server_matching/identify_finger", new
            {
                FingerprintTemplate = new
                {
                    template = finger0x64,
                }
            }, cancellationToken);
            return response;
        }
    }
}
