/*
 * Holds the base address and login credentials as plain settable strings; nothing here checks or
 * fills them, so callers must set all three.
 */
namespace VelveTro.BioStar.API
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.Http.Formatting;
    using Newtonsoft.Json;


    using VelveTro.BioStar.DTOs;
    using VelveTro.BioStar.DTOs.RequestResponse;
    using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
    using System.Security.Cryptography.X509Certificates;
    public class BioStarServerSettings
    {
        public string BaseAddress { get; set; }
        public string LoginID { get; set; }
        public string Password { get; set; }
    }
   
}
