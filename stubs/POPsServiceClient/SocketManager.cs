// Stand-in for the maker's POPsServiceClient library: the local socket channel between the
// suite's programs. With a receiver it listens on 127.0.0.1:Port; each connection sends
// commands as JSON objects, one a line:
//   {"CommandName":"get_reports","CommandData":[...],"CommandTag":"1"}
// each is handed to the receiver, and its answer is written back on one line:
//   {"CommandName":"get_reports","CommandTag":"1","Data":<what the receiver returned>}
// A connection idle for longer than the timeout is closed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POPsServiceClient
{
    public class SocketManager
    {
        private readonly TimeSpan timeout;
        private readonly ICommandReceiver receiver;
        private TcpListener listener;

        public SocketManager(TimeSpan timeout, ICommandReceiver receiver)
        {
            this.timeout = timeout;
            this.receiver = receiver;
        }

        public int Port { get; set; }

        public bool IsListening { get; private set; }

        /// <summary>
        /// Starts listening on 127.0.0.1:Port and answering commands in the background. When the
        /// port cannot be taken (or there is no receiver) it returns without listening, and the
        /// caller may try again.
        /// </summary>
        public void StartReceiving()
        {
            if (IsListening || receiver == null)
            {
                return;
            }
            try
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, Port);
                l.Start();
                listener = l;
                IsListening = true;
                new Thread(() => AcceptLoop(l)) { IsBackground = true, Name = "SocketManager:" + Port }.Start();
            }
            catch (SocketException)
            {
                IsListening = false;
            }
        }

        public void SutdownListener()
        {
            IsListening = false;
            TcpListener l = listener;
            listener = null;
            try { l?.Stop(); } catch { }
        }

        private void AcceptLoop(TcpListener l)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch
                {
                    if (listener != l) return;
                    continue;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    string address = client.Client.RemoteEndPoint?.ToString();
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = (int)timeout.TotalMilliseconds;
                    var reader = new StreamReader(stream, new UTF8Encoding(false));
                    var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        JObject answer = new JObject();
                        try
                        {
                            JObject command = JObject.Parse(line);
                            string name = (string)command["CommandName"];
                            string tag = (string)command["CommandTag"];
                            JArray data = command["CommandData"] as JArray;
                            object[] commandData = new object[data?.Count ?? 0];
                            for (int i = 0; i < commandData.Length; i++)
                            {
                                commandData[i] = data[i] is JValue v ? v.Value : data[i];
                            }
                            answer["CommandName"] = name;
                            answer["CommandTag"] = tag;
                            object result = receiver.CommandReceived(name, commandData, tag, SenderType.Socket, address);
                            answer["Data"] = result == null ? JValue.CreateNull() : JToken.FromObject(result);
                        }
                        catch (Exception e)
                        {
                            answer["Error"] = e.Message;
                        }
                        writer.WriteLine(answer.ToString(Formatting.None));
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }
}
