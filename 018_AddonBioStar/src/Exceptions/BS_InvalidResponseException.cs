/*
 * Exception that can carry the server's BS_Response behind a failure through a settable Response
 * property, alongside the standard message and inner exception.
 */
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using System;
using System.Runtime.Serialization;

namespace VelveTro.BioStar.Exceptions
{
    public class BS_InvalidResponseException : Exception
    {
        public BS_Response Response { get; set; }

        /// <summary>
        /// No constructor sets Response; it stays null unless assigned after construction.
        /// </summary>
        public BS_InvalidResponseException()
        {
        }

        public BS_InvalidResponseException(string message) : base(message)
        {
        }

        public BS_InvalidResponseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Only base Exception data is read from info here; Response gets no handling in this
        /// constructor.
        /// </summary>
        protected BS_InvalidResponseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
