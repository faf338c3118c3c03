// Stand-in for the BackOffice program: a program file of that name, so the suite's programs find
// it beside them; it holds the report forms the auto mail sender loads.
using System;

namespace Retail.Main.BackOffice
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Console.WriteLine("Retail.Main.BackOffice stand-in: holds report forms for the auto mail sender.");
        }
    }
}
