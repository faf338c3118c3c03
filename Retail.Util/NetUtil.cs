using System;
using System.Net.Sockets;

namespace Retail.Util
{
    /// <summary>Network checks.</summary>
    public class NetUtil
    {
        private static readonly NetUtil instance = new NetUtil();
        public static NetUtil Instance { get { return instance; } }

        /// <summary>True when a TCP connection to host:port opens within 3 seconds.</summary>
        public bool CheckRemotePort(string host, int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(host, port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3))) return false;
                    client.EndConnect(ar);
                    return client.Connected;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
