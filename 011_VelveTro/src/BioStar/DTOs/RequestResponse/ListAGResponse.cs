/*
 * Wraps an access group collection whose entries hold id, name, description and user count, all as
 * strings including the count.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;

namespace VelveTro.BioStar.DTOs.RequestResponse
{
    public class ListAGResponse:BS_ResponseBase
    {
        public BS_Collection<BS_AG> AccessGroupCollection { get; set; }
    }

    public class BS_AG
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string user_count { get; set; }
    }
}
