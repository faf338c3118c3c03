using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// Class representing the Payload used to get a token
    /// </summary>
    public class Payload
    {
        /// <summary>
        /// To be provided by MRA
        /// </summary>
        [Required]
        [JsonProperty("username")]
        public string Username { get; set; }

        /// <summary>
        /// The attribute still applies, so validation rejects a missing password. All four payload
        /// fields are Required, which means a refresh token must be supplied even for the first
        /// token request.
        /// </summary>
        [Required]
        /// <summary>
        /// To be provided by MRA
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// base64 encoded encrypted key
        /// </summary>
        [Required]
        [JsonProperty("encryptKey")]
        public string EncryptedKey { get; set; }

        /// <summary>
        /// Refresh token received in the previous response
        /// </summary>
        [Required]
        [JsonProperty("refreshToken")]
        public string RefreshToken { get; set; }

    }
}
