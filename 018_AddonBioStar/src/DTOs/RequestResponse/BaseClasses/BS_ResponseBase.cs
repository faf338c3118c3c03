/*
 * Base for response types, giving each one a nested BS_Response status object.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;
using Newtonsoft.Json;

namespace Addon.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_ResponseBase
    {
        public BS_Response Response { get; set; }
    }
}
