/*
 * Subscriber database connection plus the product key tokens are matched against.
 */
using Retail.DataAccess;

namespace Retail.WebService
{
    public class SubscriperInfo : Mssql
    {
        public string ProductKey { get; set; }
    }
}
