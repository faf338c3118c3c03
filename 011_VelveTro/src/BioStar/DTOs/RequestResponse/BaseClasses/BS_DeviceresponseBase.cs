/*
 * Adds device-level results to the shared response: an overall boolean result plus a list of rows,
 * each pairing an id with a code string.
 */
using System.Collections.Generic;

namespace VelveTro.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_DeviceresponseBase:BS_ResponseBase
    {
        public BS_DeviceResponse DeviceResponse { get; set; }
    }
    public class BS_DeviceResponse
    {
        public List<BS_DeviceResponseCode> rows { get; set; }
        public bool result { get; set; }

    }
    public class BS_DeviceResponseCode
    {
        public string id { get; set; }
        public string code { get; set; }
    }
}
