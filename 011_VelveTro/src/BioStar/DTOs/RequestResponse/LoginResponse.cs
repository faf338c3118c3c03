/*
 * Pairs a user record with the shared response fields.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs.RequestResponse
{
   public class LoginResponse: BS_ResponseBase
    {
        public BS_User User { get; set; }
    }
}
