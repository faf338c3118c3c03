/*
 * Runs one PIN pad session for a card number and amount and returns the pad's reply, throwing
 * PinPadOperationException on each failure it detects. It builds the serial port, checks that it
 * opens, runs GetPinNumFromPinPad, and maps the returned PinPadErr to a message.
 */
using System;
using System.IO.Ports;

namespace ObvoTro
{
    public static class PinpadAPI
    {
        public static string getPinPadData(string serialPortName, string cardNumber, string amount1)
        {
            string recevedFromPord;

            SerialPort comPort = null;
            try
            {
                // Constructing a SerialPort does not open it, so an unreachable port is reported
                // by the CanUsePinPad check below rather than by this catch.
                comPort = new SerialPort(serialPortName, 1200, System.IO.Ports.Parity.Even, 7, StopBits.One);
            }
            catch (Exception ex)
            {
                //If a port can't be opened, throw an exception with the port name and nested exception.
                throw new PinPadOperationException("Cannot open serial port " + serialPortName, ex);
            }

            PinPadOperation pinPad = new PinPadOperation(comPort, cardNumber, amount1);

            if (pinPad.CanUsePinPad() == false)
            {
                throw new PinPadOperationException("Communicating with PIN pad failed. Please check the device or its configuration");
            }

            PinPadErr pinPadCommStatus = pinPad.GetPinNumFromPinPad();

            if (pinPadCommStatus != PinPadErr.None)
            {
                if (pinPadCommStatus == PinPadErr.PinPadCancel)
                {
                    throw new PinPadOperationException("PIN Pad Canceled");
                }
                else if (pinPadCommStatus == PinPadErr.ConnectionErr)
                {
                    throw new PinPadOperationException("PIN Pad Connection Error");
                }
                else
                {
                    // PortErr lands here, as does any PinPadErr value other than None,
                    // PinPadCancel and ConnectionErr.
                    throw new PinPadOperationException("System Error in pin pad communication");
                }
            }

            recevedFromPord = pinPad.ReceivedFromPinPad;
            // A reply shorter than 36 characters yields null rather than an exception.
            if (String.IsNullOrEmpty(recevedFromPord) || recevedFromPord.Length < 36)
            {
                return null;
            }

            // Each 0x02 or 0x03 byte in the reply becomes '!', so a reply framed by those bytes is
            // returned starting and ending with '!'.
            recevedFromPord = recevedFromPord.Replace((char)0x02, '!');
            recevedFromPord = recevedFromPord.Replace((char)0x03, '!');
            return recevedFromPord;
        }
    }
}
