using System;
using System.Runtime.Serialization;

namespace Retail.Util.ExceptionCore
{
    /// <summary>Base of the suite's own exceptions.</summary>
    [Serializable]
    public class RetailException : Exception
    {
        public RetailException() { }
        public RetailException(string message) : base(message) { }
        public RetailException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// With [Serializable] this constructor lets the exception be rebuilt when deserialized.
        /// Subclasses need the same constructor.
        /// </summary>
        protected RetailException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
