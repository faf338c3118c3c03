using Newtonsoft.Json;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// Buyer block of an invoice; left empty for the general member.
    /// </summary>
    public class Buyer
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("tan")]
        public string TAN { get; set; }

        [JsonProperty("businessAddr")]
        public string BusinessAddress { get; set; }
    }
}
