using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs.RequestResponse
{
    /// <summary>
    /// In the case a 'match' is found between the finger scanned & one of the users in the system, we'll have the involved user/s return here.
    /// </summary>
    public class BS_VerifyDuplicateFingerprintResponse:BS_DeviceresponseBase
    {
        /// <summary>
        /// Holds the users whose enrolled finger matched the scan; an empty collection means no
        /// match.
        /// </summary>
        public BS_Collection<BS_User> UserCollection { get; set; }
    }

  
}
