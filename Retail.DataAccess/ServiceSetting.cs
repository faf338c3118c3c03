using System.Collections.Generic;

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

        /// <summary>A web service the program reaches its database through, with its access token.</summary>
        public class WebServiceSetting
        {
            public string Token { get; set; }
        }

        public Method ConnectMethod { get; set; }
        public List<WebServiceSetting> WebServiceInfo { get; set; } = new List<WebServiceSetting>();
    }
}
