/*
 * Response carrying one BS_User alongside the common response status.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;

namespace Addon.BioStar.DTOs.RequestResponse
{
    public class GetSingleUserResponse : BS_ResponseBase
    {
        public BS_User User { get; set; }
    }
}
