using Newtonsoft.Json;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// General class for a response message
    /// </summary>
    public class Message
    {
        /// <summary>
        /// The error lists only read Description, so Code is never included in them.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
