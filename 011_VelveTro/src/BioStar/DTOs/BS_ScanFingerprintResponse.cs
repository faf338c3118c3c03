/*
 * Adds a fingerprint template to the shared response and device-response fields.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs
{
    public class BS_ScanFingerprintResponse:BS_DeviceresponseBase
    {
      public BS_FingerprintTemplate FingerprintTemplate { get; set; }

    }

  
}
