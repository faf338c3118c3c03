// Stand-in for the BioStar access-control server: runs BioStarServer on 127.0.0.1 until stopped.
// Usage: BioStarServer.exe PORT [LOGIN_ID PASSWORD] [ACCESS_GROUP_ID:NAME ...]
using System;
using System.Threading;

namespace BioStarServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: BioStarServer.exe PORT [LOGIN_ID PASSWORD] [ACCESS_GROUP_ID:NAME ...]");
                return 2;
            }
            var server = new BioStarServer(port, args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
            for (int i = 3; i < args.Length; i++)
            {
                string[] ag = args[i].Split(new[] { ':' }, 2);
                server.AddAccessGroup(ag[0], ag.Length > 1 ? ag[1] : ag[0]);
            }
            server.Start();
            Console.WriteLine("BioStar stand-in listening on " + server.BaseAddress);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            // Waits for Ctrl+C; all users then vanish, whereas the real server keeps them in its
            // database.
            stop.WaitOne();
            server.Dispose();
            return 0;
        }
    }
}
