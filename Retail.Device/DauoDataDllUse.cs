namespace Retail.Object
{
    /// <summary>
    /// The DAOU card terminal's library as DAUO_Cat calls it: one request message sent on a serial
    /// port, the response written into a buffer. No DAOU terminal can be had here, so the call
    /// reports that nothing was received (0) and leaves the buffer as it was.
    /// </summary>
    public static class DauoDataDllUse
    {
        public static int da_PcPos(int port, string data, byte[] response)
        {
            return 0;
        }
    }
}
