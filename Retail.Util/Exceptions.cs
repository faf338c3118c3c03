using System;
using System.Runtime.Serialization;
using Retail.Util.ExceptionCore;

namespace Retail.Util
{
    /// <summary>The web service was called without a token or with one it cannot read.</summary>
    [Serializable]
    public class InvalidTokenException : RetailException
    {
        public InvalidTokenException() : base("Connection Fail! Invalid Token!") { }
        public InvalidTokenException(string message) : base(message) { }
        protected InvalidTokenException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The caller's product key has no current web service subscription.</summary>
    [Serializable]
    public class NotSubscribedException : RetailException
    {
        public NotSubscribedException() : base("You are not subscribed in Web Service Or your subscription is expired") { }
        public NotSubscribedException(string message) : base(message) { }
        protected NotSubscribedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
