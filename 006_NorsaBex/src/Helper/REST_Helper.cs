/*
 * Each public method is a single line that passes its action name, taken with nameof, and its
 * request object to Post. Post does the whole exchange synchronously on the calling thread, so
 * callers on a UI thread, such as WPF_EXTEND, run it inside Task.Run.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using POPsAuthService.Models;

namespace NorsaBex.Helper
{
    /// <summary>
    /// The licence service client of the registration windows and ActiviationHelper: each call
    /// posts its request as JSON to the service action of the same name and reads the JSON answer.
    /// A service that cannot be reached throws, and the callers report it.
    /// </summary>
    public static class REST_Helper
    {
        /// <summary>
        /// Each call gives up after 30 seconds, and HttpClient then throws.
        /// </summary>
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        static T Post<T>(string action, object request)
        {
            // A fresh client per call, disposed once the answer has been read.
            using (HttpClient client = new HttpClient() { Timeout = Timeout })
            {
                // Dropping a trailing slash from the service address leaves exactly one slash
                // before the action name.
                string url = RegistrationHelpers.Util.SERVICE_URL.TrimEnd('/') + "/" + action;
                StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                HttpResponseMessage response = client.PostAsync(url, content).GetAwaiter().GetResult();
                // Any status outside 2xx throws HttpRequestException, so only successful answers
                // are deserialized.
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }
        }

        public static POPsPostBack Register(POPsData data) => Post<POPsPostBack>(nameof(Register), data);

        public static POPsPostBack RegisterDemo(POPsData data) => Post<POPsPostBack>(nameof(RegisterDemo), data);

        public static POPsPostBack ExtendLicense(POPsData data) => Post<POPsPostBack>(nameof(ExtendLicense), data);

        public static POPsPostBack DetachLicense(POPsData data) => Post<POPsPostBack>(nameof(DetachLicense), data);

        public static POPsPostBack IsKeyDisabled(POPsData data) => Post<POPsPostBack>(nameof(IsKeyDisabled), data);

        public static POPsPostBack GetDeviceNumberInfo(POPsData data) => Post<POPsPostBack>(nameof(GetDeviceNumberInfo), data);

        /// <summary>
        /// This call and GetInfoByKey send a new POPsData with only ProductKey set.
        /// </summary>
        public static CheckKeyResult CheckBeforeRegister(string productKey) => Post<CheckKeyResult>(nameof(CheckBeforeRegister), new POPsData { ProductKey = productKey });

        public static Registration.Helper.BetaLoginResponse BetaLogin(Registration.Helper.BetaLoginRequest request) => Post<Registration.Helper.BetaLoginResponse>(nameof(BetaLogin), request);

        public static POPsData GetInfoByKey(string productKey) => Post<POPsData>(nameof(GetInfoByKey), new POPsData { ProductKey = productKey });
    }
}
