/*
 * Extends the common response base with a device-level result: an overall result flag plus rows of
 * per-device id and code pairs.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;
using System.Collections.Generic;

namespace Addon.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_DeviceresponseBase : BS_ResponseBase
    {
        public BS_DeviceResponse DeviceResponse { get; set; }
    }

    public class BS_DeviceResponse
    {
        public List<BS_DeviceResponseCode> rows { get; set; }
        /// <summary>
        /// result is a bool, while each row's code stays a string.
        /// </summary>
        public bool result { get; set; }
    }

    public class BS_DeviceResponseCode
    {
        public string id { get; set; }
        public string code { get; set; }
    }
}
