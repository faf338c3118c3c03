/*
 * Carries a collection of users alongside the shared code, link and message.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs.RequestResponse
{
    public class ListAllUsersV2Response: BS_ResponseBase
    {
        public BS_Collection<BS_User> UserCollection { get; set; }
    }
}
