/*
 * Request options: an integer row limit, search text, user group id and ordering.
 */
namespace VelveTro.BioStar.DTOs.RequestResponse
{
    public class ListAllUsersV2Request
    {
        public int Limit { get; set; }
        public string SearchText { get; set; }
        public string UserGroupId { get; set; }
        public string OrderBy { get; set; }
    }
}
