/*
 * Login reply holding the common response status plus a BS_User record.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;
using Newtonsoft.Json;

namespace Addon.BioStar.DTOs.RequestResponse
{
    public class LoginResponse : BS_ResponseBase
    {
        public BS_User User { get; set; }
    }
}
