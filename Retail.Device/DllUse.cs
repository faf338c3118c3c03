namespace Retail.Object.Commons
{
    /// <summary>
    /// The KCP card terminal's library as KCP calls it: init a message type, set request fields,
    /// run the transaction, read the response fields, release. No KCP terminal or library can be
    /// had here, so every call reports the library as not there (-1), which KCP treats as failure.
    /// </summary>
    public static class DllUse
    {
        private const int NoLibrary = -1;

        public static int KcpCatInitLibraryW(string tr, string proc)
        {
            return NoLibrary;
        }

        public static int KcpCatReleaseLibraryW()
        {
            return NoLibrary;
        }

        public static int KcpCatSetDataW(byte[] key, byte[] value)
        {
            return NoLibrary;
        }

        public static int KcpCatGetDataW(byte[] key, byte[] value)
        {
            return NoLibrary;
        }

        public static int KcpCatTransW(string mode)
        {
            return NoLibrary;
        }
    }
}
