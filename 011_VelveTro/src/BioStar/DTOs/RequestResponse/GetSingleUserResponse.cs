/*
 * Pairs one user with the shared code, link and message.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs.RequestResponse
{
    public class GetSingleUserResponse:BS_ResponseBase
    {
        public BS_User User { get; set; }
    }
   
}
