using Newtonsoft.Json;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// General class for TokenResponse representation
    /// </summary>
    public class TokenResponse
    {
        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Unique ID system generated at time of response
        /// </summary>
        [JsonProperty("responseId")]
        public string ResponseId { get; set; }

        /// <summary>
        /// Request identifier
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Expires every 20 minutes
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// Base64 encoded key
        /// </summary>
        [JsonProperty("key")]
        public string Key { get; set; }

        /// <summary>
        /// Format ‘MMM dd, yyyy hh:mm:ss’
        /// </summary>
        [JsonProperty("expiryDate")]
        public string ExpiryDate { get; set; }

        /// <summary>
        /// Any errors were logged in this array
        /// </summary>
        [JsonProperty("errors")]
        public string[] Errors { get; set; }

    }
}
