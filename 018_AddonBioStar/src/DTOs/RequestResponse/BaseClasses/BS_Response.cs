/*
 * Holds a response's status code, link and message, all as strings.
 */
using Newtonsoft.Json;

namespace Addon.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_Response
    {
        public string Code { get; set; }
        public string Link { get; set; }
        public string Message { get; set; }
    }
}
