namespace Retail.DataAccess
{
    /// <summary>How a program reaches its database.</summary>
    public class ServiceSetting
    {
        public enum Method
        {
            /// <summary>Directly, through an access layer on the database server.</summary>
            SQL,
            /// <summary>Through the suite's web service (RetailService).</summary>
            WebService,
        }
    }
}
