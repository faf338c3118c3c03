using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// This is the general class used to represent an invoice request
    /// </summary>
    public class InvoiceRequest
    {
        /// <summary>
        /// Unique identifier of request. Must consist of invoice identifier and calendar date separated by comma or space e.g. FY36541, 26-Sep-2017
        /// </summary>
        [Required]
        [MaxLength(50), MinLength(0)]
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Request date and time in the format 26-Sep-2017 10:40:23
        /// </summary>
        [Required]
        [MaxLength(20), MinLength(0)]
        [JsonProperty("requestDateTime")]
        public string RequestedDateTime { get; set; }

        /// <summary>
        /// Encrypted signature using temp certificate
        /// </summary>
        [JsonProperty("signedHash")]
        public string SignedHash { get; set; }

        /// <summary>
        /// list of invoices to be fiscalised
        /// </summary>
        [Required]
        [JsonProperty("encryptedInvoice")]
        public string EncryptedInvoice { get; set; }
    }
}
