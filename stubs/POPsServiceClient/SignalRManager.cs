// Stand-in for the maker's POPsServiceClient library: the client of the maker's cloud SignalR hub.
// That hub cannot be had here: Connect does not connect, so the manager stays disconnected and
// no command arrives through it.
using System;
using System.Threading.Tasks;

namespace POPsServiceClient
{
    public class SignalRManager
    {
        private readonly ICommandReceiver receiver;

        public SignalRManager(string address, int port, string hubPath, string username, int timeoutSeconds, ICommandReceiver receiver)
        {
            Address = address;
            Port = port;
            Username = username;
            this.receiver = receiver;
        }

        public string Address { get; }
        public int Port { get; }
        public string Username { get; }
        public bool Connected { get; private set; }
        public bool ReconnectAlways { get; set; }

        public event Action ConnectionLost;

        public void SetAuthKey(string authKey)
        {
        }

        /// <summary>The hub is not here: the manager stays disconnected.</summary>
        public Task Connect()
        {
            Connected = false;
            return Task.CompletedTask;
        }

        public void Close()
        {
            if (Connected)
            {
                Connected = false;
                ConnectionLost?.Invoke();
            }
        }

        public void CloseAndWait()
        {
            Close();
        }
    }
}
