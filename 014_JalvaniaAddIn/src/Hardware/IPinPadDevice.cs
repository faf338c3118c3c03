/*
 * A class, despite its interface-style name, that implements IPOSDevice explicitly, with every
 * member throwing NotSupportedException. Because the implementation is explicit, these members are
 * reachable only through an IPOSDevice reference. ICreditCardProcessor uses this class as the type
 * of its PinPadDevice property.
 */
using System;

namespace Jalvania.AddIn.Hardware
{
    public class IPinPadDevice : IPOSDevice
    {
        #region IPOSDevice Members

        string IPOSDevice.Description
        {
            // Even reading Description or DeviceName throws, so code that lists devices by name
            // must skip this type.
            get { throw new NotSupportedException(); }
        }

        string IPOSDevice.DeviceName
        {
            get { throw new NotSupportedException(); }
        }

        void IPOSDevice.Open()
        {
            throw new NotSupportedException();
        }

        void IPOSDevice.Close()
        {
            throw new NotSupportedException();
        }

        void IPOSDevice.DisplayMessage(string message)
        {
            throw new NotSupportedException();
        }

        void IPOSDevice.ClearMessage()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
