using System.Net.NetworkInformation;

namespace Utilities
{
    /// <summary>
    /// Check if Internet Connection Available or not
    /// </summary>
    public static class InternetConnection
    {
        /// <summary>
        /// Check Internet Connection to Google
        /// </summary>
        /// <returns>true: if the ping succeeds, false: not</returns>
        public static bool CheckInternetConnection()
        {
            // Name resolution failure and other ping errors throw rather than set a status, so any
            // exception counts as no connection.
            try
            {
                // Waits at most 1000 ms with a 32-byte zeroed payload.
                return (new Ping().Send("google.com", 1000, new byte[32], new PingOptions()).Status == IPStatus.Success);
            }
            catch
            {
                return false;
            }
        }
    }
}
