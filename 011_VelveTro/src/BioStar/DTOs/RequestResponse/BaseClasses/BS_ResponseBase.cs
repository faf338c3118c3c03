/*
 * Base for the response types, carrying a code, link and message, all held as strings; the nested
 * response stays null until set.
 */
using System.Net.Http.Formatting;

namespace VelveTro.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_ResponseBase
    {
        public BS_Response Response { get; set; }
    
    }

    //Response corresponds to a biostar response
    public class BS_Response
    {
        public string Code { get; set; }
        public string Link { get; set; }
        public string Message { get; set; }
    }
}
