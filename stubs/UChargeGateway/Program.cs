// Stand-in for the UCharge gateway service: runs UChargeGateway on the given address until stopped.
// Usage: UChargeGateway.exe [ADDRESS [USER PASSWORD [LIMIT]]], by default the address, user and password the
// add-in's config (UChargePaymentAddIn.dll.config) names and a limit of 1000.00.
using System;
using System.Globalization;
using System.Threading;

namespace UChargeGateway
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:5072/UChargeTransaction";
            string user = args.Length > 2 ? args[1] : "pos01";
            string password = args.Length > 2 ? args[2] : "pos01";
            decimal limit = args.Length > 3 ? decimal.Parse(args[3], CultureInfo.InvariantCulture) : 1000m;
            using (var gateway = new UChargeGateway(address, user, password, (long)(limit * 100)))
            {
                gateway.Start();
                Console.WriteLine("UCharge gateway stand-in listening on " + address + ", approving up to " + limit.ToString("0.00", CultureInfo.InvariantCulture));
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
