/*
 * Exception type that PinpadAPI throws for port and PIN pad failures. Its three constructors pass
 * straight through to Exception.
 */
using System;

namespace ObvoTro
{
    [Serializable]
    class PinPadOperationException : Exception
    {
        public PinPadOperationException()
        {
        }

        public PinPadOperationException(string message) : base(message)
        {
        }

        public PinPadOperationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
