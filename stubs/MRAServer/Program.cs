// Stand-in for the MRA e-invoicing service: runs MRAServer on 127.0.0.1 until stopped, writing its public key
// (the one MRA_ServiceProvider's certificate setting holds) to a file.
// Usage: MRAServer.exe PORT MRA_ID USERNAME PASSWORD [PUBLIC_KEY_FILE]
using System;
using System.IO;
using System.Threading;

namespace MRAServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 4 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: MRAServer.exe PORT MRA_ID USERNAME PASSWORD [PUBLIC_KEY_FILE]");
                return 2;
            }
            var server = new MRAServer(port, args[1], args[2], args[3]);
            server.Start();
            if (args.Length > 4) File.WriteAllText(args[4], server.PublicKey);
            Console.WriteLine("MRA stand-in listening on " + server.BaseAddress);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Dispose();
            return 0;
        }
    }
}
