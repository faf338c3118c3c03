using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// The general class for TokenRequest. 
    /// This is used when sending tokenrequest to the mra token request endpoint
    /// </summary>
    public class TokenRequest
    {
        /// <summary>
        /// unique identifier of request. Must consist of calendar date and time stamp e.g. 26-Sep-2017, 09:50:33
        /// </summary>
        [Required]
        [MaxLength(50), MinLength(0)]
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// base64 encoded encrypted payload
        /// </summary>
        [Required]
        [JsonProperty("payload")]
        public string Payload { get; set; }

    }
}
