/*
 * Exception that Utility raises for hex text of odd length or with non-hex characters, with
 * Exception's usual constructors.
 */
using System;

namespace ObvoTro
{
    [Serializable]
    class UtilityException :Exception
    {
        public UtilityException()
        { }
        public UtilityException(string message)
            : base(message)
        { }
        public UtilityException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }

}
