/*
 * Response carrying a collection of BS_AG rows and total, plus the common response status.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;
using Newtonsoft.Json;

namespace Addon.BioStar.DTOs.RequestResponse
{
    public class ListAGResponse : BS_ResponseBase
    {
        public BS_Collection<BS_AG> AccessGroupCollection { get; set; }
    }
}
