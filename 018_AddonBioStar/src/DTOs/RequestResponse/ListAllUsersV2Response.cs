/*
 * Pairs a user listing request, holding a limit, search text, user group id and sort field, with
 * its response holding a user collection.
 */
using Addon.BioStar.DTOs.RequestResponse.BaseClasses;

namespace Addon.BioStar.DTOs.RequestResponse
{
    public class ListAllUsersV2Request
    {
        /// <summary>
        /// Limit is an int; the other criteria are strings.
        /// </summary>
        public int Limit { get; set; }
        public string SearchText { get; set; }
        public string UserGroupId { get; set; }
        public string OrderBy { get; set; }
    }

    public class ListAllUsersV2Response : BS_ResponseBase
    {
        public BS_Collection<BS_User> UserCollection { get; set; }
    }
}
