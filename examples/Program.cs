// Runs one example, named by the first argument, from bin/: `mono Examples.exe NAME [ARGS]`.
using System;

namespace Examples
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no argument the empty string is switched on, which matches no case and falls
            // through to the usage message.
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "gateway": GatewayExample.Run(); return 0;
                // Expects the BioStar URL as the second argument; Wait blocks until the async run
                // ends.
                case "biostar": BioStarExample.Run(args[1]).Wait(); return 0;
                case "resource": ResourceExample.Run(); return 0;
                case "utilities": UtilitiesExample.Run(); return 0;
                case "wrappers": WrappersExample.Run(); return 0;
                case "daemon": DaemonExample.Run(); return 0;
                case "till": TillExample.Run(); return 0;
                case "card": CardAddInExample.Run(); return 0;
            }
            // An unknown or missing name prints the usage to standard error and exits with 2; each
            // example that runs returns 0.
            Console.Error.WriteLine("Usage: Examples.exe gateway | biostar BIOSTAR_URL | resource | utilities | wrappers | daemon | till | card");
            return 2;
        }
    }
}
