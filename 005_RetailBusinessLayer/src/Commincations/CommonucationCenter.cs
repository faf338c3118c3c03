/*
 * Owns the process-wide connections for remote commands: a SignalR client and a TCP socket
 * manager, both of which hand incoming commands to CommandsReceiver. Init stores the port settings
 * and starts the socket setup on a background task without waiting for it. When InitSignalRFlag is
 * set, it also starts the SignalR setup the same way, so the managers stay null until those tasks
 * finish. Other code reaches the connections through the Get methods, which reuse the main socket
 * when its port matches and otherwise build a non-listening one. Disconnect closes both, and
 * SendNotification forwards notifications to ReportsRepository.
 */
using Retail.BusinessLayer.Models;
using Retail.Util;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using POPsServiceClient;

namespace Retail.BusinessLayer.Commincations
{
    public class CommonucationCenter
    {
        private SignalRManager signalManager;
        /// <summary>
        /// Managers are given this receiver when they are built, so SetCommandReceiver must run
        /// before Init for them to use a replacement.
        /// </summary>
        public ICommandReceiver CommandsReceiver { get; private set; } = new CommandsReceiver();
        public bool IsSignalRConnected => signalManager?.Connected ?? false;
        public event Action NetworkChanged;
        public event Action SignalrConnectionLost;
        public bool InitSignalRFlag { get; set; } = true;
        public string SignalRUsername { get; set; }
        private SocketManager mainSocketManager;
        public bool MainSocketCanListen { get; set; }
        public int MainSocketPort { get; set; }
        /// <summary>
        /// True only while InitSocket is looping to start a listener. OnAddrChangedEvent checks it
        /// so it does not rebuild the socket meanwhile.
        /// </summary>
        private volatile bool socketTaskRun = false;
        public static int POPsRestaurant_PORT = 29121;

        /// <summary>
        /// Allows only one InitSignalR to run at a time.
        /// </summary>
        private SemaphoreSlim signalRLock = new SemaphoreSlim(1, 1);
        private ReportsRepository ReportsRepository = new ReportsRepository();
        private static CommonucationCenter _instance;

        public static CommonucationCenter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CommonucationCenter();
                }
                return _instance;
            }
        }

        public CommonucationCenter()
        {

        }

        public CommonucationCenter(string signalRUsername)
        {
            SignalRUsername = signalRUsername;
        }

        /// <summary>
        /// Runs Init on the thread pool. Being async void, the caller cannot await it or observe
        /// its errors.
        /// </summary>
        public async void InitAsync(bool canListen, int mainSocketPort)
        {
            await Task.Run(() =>
            {
                Init(canListen, mainSocketPort);
            });
        }

        /// <summary>
        /// Synchronized locks on the instance, so concurrent Init calls on one object run one after
        /// another.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Init(bool canListen, int mainSocketPort)
        {
            mainSocketManager = null;
            signalManager = null;
            MainSocketCanListen = canListen;
            MainSocketPort = mainSocketPort;
            // Not awaited. mainSocketManager is assigned whenever InitSocket returns, which can be
            // after Init has finished.
            Task.Run(() =>
            {
                return mainSocketManager = InitSocket(MainSocketPort, MainSocketCanListen);
            });

            if (InitSignalRFlag)
            {
                Task.Run(async () =>
                {
                    await InitSignalR();
                });
            }

            StartNetworkChangeListener();
        }
        public void Disconnect()
        {
            // Errors during shutdown are ignored, so both closes are always attempted.
            try { signalManager?.CloseAndWait(); } catch { }
            try { mainSocketManager?.SutdownListener(); } catch { }
        }

        private async Task InitSignalR()
        {
            try
            {
                await signalRLock.WaitAsync();
                // An already connected manager is kept. A disconnected one is closed and replaced.
                if (signalManager != null)
                {
                    if (signalManager.Connected)
                    {
                        return;
                    }
                    signalManager.Close();
                }
                var endpoint = REST_Helper.GetSignalREndPoint();
                // Waits without limit, polling every 10 seconds, until an endpoint is available.
                // The lock is held meanwhile, so other callers wait too.
                while (endpoint == null)
                {
                    await Task.Delay(TimeSpan.FromSeconds(10));
                    endpoint = REST_Helper.GetSignalREndPoint();
                }

                signalManager = new SignalRManager(endpoint.Address.ToString(), endpoint.Port, "", SignalRUsername, 30, this.CommandsReceiver);
                signalManager.SetAuthKey("YOUR_SIGNALR_AUTH_KEY");
                signalManager.ReconnectAlways = true;
                // Adds the handlers subscribed to SignalrConnectionLost at this moment. Handlers
                // added afterwards are not attached to this manager.
                signalManager.ConnectionLost += SignalrConnectionLost;
                await signalManager.Connect();
            }
            catch (Exception e)
            {
                // On any failure the field is cleared so that a later InitSignalR starts fresh.
                // The finally block releases the lock even on the early return.
                signalManager = null;
                Log.ErrorLog(e.ToString());
            }
            finally
            {
                signalRLock.Release();
            }
        }

        private SocketManager InitSocket(int port, bool canListen)
        {
            try
            {
                // Only a listening socket gets the receiver. Thirty seconds is passed to the
                // manager as its timeout.
                SocketManager s = new SocketManager(new TimeSpan(0, 0, 30), canListen ? CommandsReceiver : null);
                s.Port = port;
                if (canListen)
                {
                    try
                    {
                        socketTaskRun = true;
                        // Retries StartReceiving every second until IsListening turns true,
                        // blocking this thread the whole time.
                        while (!s.IsListening)
                        {
                            s.StartReceiving();
                            Thread.Sleep(1000);
                        }
                        socketTaskRun = false;
                    }
                    catch (Exception e)
                    {
                        Log.ErrorLog(e.ToString());
                    }
                }
                return s;
            }
            catch (Exception e)
            {
                Log.ErrorLog(e.ToString());
                return null;
            }
        }

        public SignalRManager GetSignalRManager()
        {
            if (!InitSignalRFlag)
            {
                throw new Exception("InitSignalRFlag must be true.");
            }
            return signalManager;
        }

        /// <summary>
        /// Each call made while the main socket uses another port builds a new non-listening
        /// manager.
        /// </summary>
        public SocketManager GetSocketManagerForPOPsService()
        {
            if (mainSocketManager?.Port == Constants.SERVICE_PORT)
            {
                return mainSocketManager;
            }
            return InitSocket(Constants.SERVICE_PORT, false);
        }

        public SocketManager GetSocketManagerForPOPsRestaurant()
        {
            if (mainSocketManager?.Port == POPsRestaurant_PORT)
            {
                return mainSocketManager;
            }
            return InitSocket(POPsRestaurant_PORT, false);
        }

        public void SetCommandReceiver(ICommandReceiver receiver)
        {
            CommandsReceiver = receiver;
        }

        private void StartNetworkChangeListener()
        {
        }

        /// <summary>
        /// Raises NetworkChanged, then rebuilds the main socket with the saved settings unless a
        /// start loop is in progress.
        /// </summary>
        private void OnAddrChangedEvent(object sender, EventArgs e)
        {
            try
            {
                NetworkChanged?.Invoke();
                if (!socketTaskRun)
                {
                    mainSocketManager?.SutdownListener();
                    mainSocketManager = InitSocket(MainSocketPort, MainSocketCanListen);
                }
            }
            catch { }
        }

        /// <summary>
        /// Fire-and-forget: any failure from SendNotify is swallowed.
        /// </summary>
        public async void SendNotification(BusinessLayer.Models.POPsManagemntNotification.POPsManagemntNotificationType notifyType, params object[] parameters)
        {
            try
            {
                await ReportsRepository.SendNotify(notifyType, parameters);
            }
            catch { }
        }

    }
}
