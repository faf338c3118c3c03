// 022 (Utilities): the Entity Framework connection string of a database given by its server, name and login.
using System;
using Utilities;

namespace Examples
{
    public static class UtilitiesExample
    {
        public static void Run()
        {
            Console.WriteLine(ConnectionString.GetConnectionString("127.0.0.1", "retail", "retail", "retail"));
        }
    }
}
