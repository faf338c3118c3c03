using System;

namespace UChargeLibrary
{
    /// <summary>
    /// Carries only a message. No inner exception is kept.
    /// </summary>
    [Serializable]
    public class TransactionContainerException : Exception
    {
        public TransactionContainerException(string message)
            : base(message) { }
    }
}
