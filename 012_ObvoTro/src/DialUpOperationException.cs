/*
 * Exception that DialUpOperation throws for init, connection, send and receive failures, with
 * Exception's three usual constructors.
 */
using System;

namespace ObvoTro
{
    [Serializable]
    class DialUpOperationException : Exception
    {
        public DialUpOperationException()
        { }
        public DialUpOperationException(string message)
            : base(message)
        { }
        public DialUpOperationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }

}
