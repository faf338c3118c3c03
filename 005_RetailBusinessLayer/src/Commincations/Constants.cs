/*
 * Fixed port numbers; SERVICE_PORT selects the POPs service socket manager.
 */
namespace Retail.BusinessLayer.Commincations
{
    public class Constants
    {
        public const int SERVICE_PORT = 41355;
        public const int WEBAPI_PORT = 41356;
    }
}
