/*
 * Exception that can carry the device response behind a failure through a settable DeviceResponse
 * property, alongside the standard message and inner exception.
 */
using VelveTro.BioStar.DTOs;
using VelveTro.BioStar.DTOs.RequestResponse.BaseClasses;
using System;
using System.Runtime.Serialization;

namespace VelveTro.BioStar.Exceptions
{
    public class BS_InvalidDeviceResponseException : Exception
    {
        public BS_DeviceResponse DeviceResponse { get; set; }

        /// <summary>
        /// No constructor sets DeviceResponse; it stays null unless assigned after construction.
        /// </summary>
        public BS_InvalidDeviceResponseException()
        {
        }

        public BS_InvalidDeviceResponseException(string message) : base(message)
        {
        }

        public BS_InvalidDeviceResponseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Only base Exception data is read from info here; DeviceResponse gets no handling in this
        /// constructor.
        /// </summary>
        protected BS_InvalidDeviceResponseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
