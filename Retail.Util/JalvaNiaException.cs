using System;
using System.Runtime.Serialization;
using Retail.Util.ExceptionCore;

namespace Retail.Object
{
    /// <summary>
    /// The business layer's refusal of an operation, carrying the (localised) message to show;
    /// an empty message means the user was already told.
    /// </summary>
    [Serializable]
    public class JalvaNiaException : RetailException
    {
        public JalvaNiaException(string message) : base(message) { }
        public JalvaNiaException(string message, Exception inner) : base(message, inner) { }
        protected JalvaNiaException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
