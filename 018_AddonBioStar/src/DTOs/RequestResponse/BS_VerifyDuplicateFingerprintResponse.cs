/*
 * Extends the device response base with a collection of user rows and their total.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;
using Newtonsoft.Json;

namespace Addon.BioStar.DTOs.RequestResponse
{
    public class BS_VerifyDuplicateFingerprintResponse : BS_DeviceresponseBase
    {
        public BS_Collection<BS_User> UserCollection { get; set; }
    }
}
