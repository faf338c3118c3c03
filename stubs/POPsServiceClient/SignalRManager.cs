// Stand-in for POPsServiceClient (see Commands.cs): the hub side. Connects to the hub at
// host:port (a setting names it), signs in with the user name and auth key, then serves the
// command lines the hub sends, as the socket side does.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace POPsServiceClient
{
    public class SignalRManager
    {
        private readonly string m_Host;
        private readonly int m_Port;
        private readonly string m_HubName;
        private readonly string m_UserName;
        private readonly TimeSpan m_Timeout;
        private readonly ICommandReceiver m_Receiver;
        private string m_AuthKey;
        private TcpClient m_Client;
        private Task m_ReadTask;
        private volatile bool m_Closing;

        public SignalRManager(string host, int port, string hubName, string userName, int timeoutSeconds, ICommandReceiver receiver)
        {
            m_Host = host;
            m_Port = port;
            m_HubName = hubName;
            m_UserName = userName;
            m_Timeout = TimeSpan.FromSeconds(timeoutSeconds);
            m_Receiver = receiver;
        }

        /// <summary>Connect again when the connection drops.</summary>
        public bool ReconnectAlways { get; set; }

        public bool Connected
        {
            get { return m_Client?.Connected ?? false; }
        }

        public event Action ConnectionLost;

        public void SetAuthKey(string authKey)
        {
            m_AuthKey = authKey;
        }

        public async Task Connect()
        {
            m_Closing = false;
            TcpClient client = new TcpClient();
            Task connect = client.ConnectAsync(m_Host, m_Port);
            if (await Task.WhenAny(connect, Task.Delay(m_Timeout)) != connect)
            {
                client.Close();
                throw new TimeoutException($"The hub at {m_Host}:{m_Port} did not answer.");
            }
            await connect;
            StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            await writer.WriteLineAsync(JsonConvert.SerializeObject(new { Hub = m_HubName, User = m_UserName, AuthKey = m_AuthKey }));
            m_Client = client;
            m_ReadTask = Task.Run(() => Serve(client, writer));
        }

        private async Task Serve(TcpClient client, StreamWriter writer)
        {
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            try
            {
                string line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    await writer.WriteLineAsync(SocketManager.Handle(m_Receiver, line, SenderType.SignalR, $"{m_Host}:{m_Port}"));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            client.Close();
            if (m_Closing)
            {
                return;
            }
            ConnectionLost?.Invoke();
            while (ReconnectAlways && !m_Closing)
            {
                try
                {
                    await Connect();
                    return;
                }
                catch
                {
                    await Task.Delay(m_Timeout);
                }
            }
        }

        public void Close()
        {
            m_Closing = true;
            m_Client?.Close();
        }

        public void CloseAndWait()
        {
            Close();
            m_ReadTask?.Wait(m_Timeout);
        }
    }
}
