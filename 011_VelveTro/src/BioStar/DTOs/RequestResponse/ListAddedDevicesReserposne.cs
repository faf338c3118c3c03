/*
 * Carries a device collection alongside the shared code, link and message fields.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs.RequestResponse
{
    public class ListAddedDevicesReserposne:BS_ResponseBase
    {
        public BS_Collection<BS_Device> DeviceCollection { get; set; }
    }

}
