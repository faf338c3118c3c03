/*
 * Holds the server's base address plus a login ID and password as plain settable strings.
 */
namespace Addon.BioStar.API
{
    public class BioStarServerSettings
    {
        public string BaseAddress { get; set; }
        public string LoginID { get; set; }
        public string Password { get; set; }
    }
}
