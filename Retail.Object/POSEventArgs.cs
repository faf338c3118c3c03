using System;

namespace Retail.Object
{
    /// <summary>A key moved the focused row of the till's bill grid.</summary>
    public class POSGridViewRowChangeEventArgs : EventArgs
    {
        public POSGridViewRowChangeEventArgs(E_GridViewRowChangeKey changeKey)
        {
            ChangeKey = changeKey;
        }

        public E_GridViewRowChangeKey ChangeKey { get; }
    }

    /// <summary>The message line of the till's sale screen changed; an empty message clears it.</summary>
    public class POSMessageEventArgs : EventArgs
    {
        public POSMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
