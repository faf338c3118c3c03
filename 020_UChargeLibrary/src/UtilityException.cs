/*
 * Defines a serializable library exception that offers the three standard Exception constructors
 * and adds no members.
 */
using System;

namespace UChargeLibrary
{
    [Serializable]
    public class UtilityException : Exception
    {
        //Create a custom exceptions
        public UtilityException() 
            : base() {}

        public UtilityException(string message) 
            : base(message) {  }

        public UtilityException(string message, Exception innerException)
            : base(message, innerException) { }
    }
   
}
