using System;

namespace Retail.DataAccess
{
    /// <summary>Progress of a list of commands run by an access layer: Value of Total done.</summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int value, int total)
        {
            Value = value;
            Total = total;
        }

        public int Value { get; }
        public int Total { get; }
    }
}
