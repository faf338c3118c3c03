// Stand-in for POPsServiceClient (see Commands.cs): the socket side. A listener on 127.0.0.1 at
// Port hands each command line to the receiver and writes back its result.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace POPsServiceClient
{
    public class SocketManager
    {
        private readonly TimeSpan m_Timeout;
        private readonly ICommandReceiver m_Receiver;
        private TcpListener m_Listener;

        public SocketManager(TimeSpan timeout, ICommandReceiver receiver)
        {
            m_Timeout = timeout;
            m_Receiver = receiver;
        }

        public int Port { get; set; }

        public bool IsListening
        {
            get { return m_Listener != null; }
        }

        /// <summary>Starts listening on 127.0.0.1:Port; without a receiver nothing is listened for.</summary>
        public void StartReceiving()
        {
            if (m_Receiver == null)
            {
                throw new InvalidOperationException("A socket without a command receiver cannot listen.");
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            m_Listener = listener;
            Task.Run(() => AcceptLoop(listener));
        }

        public void SutdownListener()
        {
            TcpListener listener = m_Listener;
            m_Listener = null;
            listener?.Stop();
        }

        private async Task AcceptLoop(TcpListener listener)
        {
            while (m_Listener == listener)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch
                {
                    return;
                }
                Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                client.ReceiveTimeout = (int)m_Timeout.TotalMilliseconds;
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
                string remote = client.Client.RemoteEndPoint?.ToString();
                string line;
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        writer.WriteLine(Handle(m_Receiver, line, SenderType.Socket, remote));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        internal static string Handle(ICommandReceiver receiver, string line, SenderType senderType, string sender)
        {
            CommandLine command = JsonConvert.DeserializeObject<CommandLine>(line);
            object result = receiver.CommandReceived(command.Command, command.Data ?? new object[0], command.Tag, senderType, sender);
            return JsonConvert.SerializeObject(new CommandLine { Tag = command.Tag, Result = result });
        }
    }
}
