// Stand-in for the async event type of the Datawire secure-transport SOAP service, which 007's
// rcTransactionCompletedEventHandler names.
using System;
using System.ComponentModel;

namespace Firstdata.RapidConnect.Datawire.Soap
{
    public class rcTransactionCompletedEventArgs : AsyncCompletedEventArgs
    {
        public rcTransactionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
