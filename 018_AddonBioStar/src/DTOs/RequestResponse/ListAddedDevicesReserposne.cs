/*
 * Response carrying a collection of BS_Device rows and total, plus the common response status.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;
using Newtonsoft.Json;

namespace Addon.BioStar.DTOs.RequestResponse
{
    public class ListAddedDevicesReserposne : BS_ResponseBase
    {
        public BS_Collection<BS_Device> DeviceCollection { get; set; }
    }
}
