/*
 * Runs one request and reply exchange with a remote host through a dial-up modem on a serial port.
 * Each data unit is framed as STX, payload and ETX, followed by an XOR check byte. PreDial can
 * open, initialise and dial the primary number ahead of time. DoDialUpTran reuses that open port
 * or opens and dials by itself, then calls VerifyConn to wait and handshake with ENQ, expecting
 * "UCINIT". It then sends the request, reads the reply up to ETX with up to two NAK retries,
 * answers ACK, unwraps the payload and hangs up. receivePacket reports a timeout by returning text
 * that starts with "Timeout", and every caller tests for that word.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;

namespace ObvoTro
{
    class DialUpOperation
    {
        /// <summary>
        /// Frame and control bytes; FS stays as hex text because GetSendPacket joins the fields as
        /// hex before turning the whole string into bytes.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ENQ = 0x05;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const string FS = "1C";

        /// <summary>
        /// Payload between STX and ETX of the reply; it is reset to null at the start of each
        /// DoDialUpTran.
        /// </summary>
        private string responseMessages;

        private DialupSettings settings;
        /// <summary>
        /// Shared by all methods: null or closed means DoDialUpTran must open and dial again, while
        /// a port that PreDial left open is reused as it is.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Milliseconds tick recorded at the end of PreDial, used by VerifyConn's initTimeout
        /// deadline; only PreDial sets it, so without that call the deadline is measured from tick
        /// 0.
        /// </summary>
        private int inItTickCount;
        private int initTimeout  = 10000;
        
        public DialUpOperation(DialupSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Opens the port at 2400 baud 8N1 with DTR on, sends the init string and waits 1 s for
        /// "OK". On timeout it hangs up with ATH0 and nulls the port, so DoDialUpTran redoes the
        /// init. Otherwise it tone-dials the primary number and returns without waiting for a
        /// connection.
        /// </summary>
        public void PreDial()
        {
            serialPort = new SerialPort();

            serialPort.PortName = settings.ModemPortName.ToString();  //COM3

            serialPort.BaudRate = 2400;

            serialPort.NewLine = "\r\n";

            serialPort.Parity = Parity.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;

            serialPort.DtrEnable = true;
            serialPort.WriteBufferSize = 1024;

            serialPort.Open();

            serialPort.WriteLine(settings.ModemInitString); // "AT&F&K3&D2&C1S11=50"
            serialPort.BaseStream.Flush();
            String response = this.receivePacket(serialPort, new string[] { "OK" }, 1000);
            serialPort.BaseStream.Flush();

            if (response.Contains("Timeout"))
            {
                serialPort.WriteLine("ATH0");
                serialPort.Close();
                serialPort = null;
            }
            else
            {
                // Gives the modem 200 ms after its OK before the dial command.
                Thread.Sleep(200);

                serialPort.WriteLine("ATDT" + settings.PrimaryDialNumber);

                serialPort.BaseStream.Flush();
            }

            // Set on both branches, so VerifyConn's 10 s window starts here even when init failed.
            this.inItTickCount = Environment.TickCount;
        }

        /// <summary>
        /// Busy-waits without reading until 10 s after PreDial or 10 s after entry, whichever comes
        /// first; for example, if PreDial ran 7 s ago the loop ends after about 3 s. It then sends
        /// ENQ and returns false unless "UCINIT" arrives within 1 s.
        /// </summary>
        private bool VerifyConn()
        {
            bool bTimeOutFlag = false;
            int verifyTickCount = System.Environment.TickCount;
            int verifyTimeOut = 10;
            do
            {
                if ((System.Environment.TickCount - inItTickCount) >= initTimeout)
                {
                    bTimeOutFlag = true;
                }
                else if ((System.Environment.TickCount - verifyTickCount) > verifyTimeOut * 1000)
                {
                    //Tiomeout 10 sec
                    bTimeOutFlag = true;
                }
            }
            while (!bTimeOutFlag);

            byte[] sendPacket = null;
            // ENQ frame is 02 05 03 06, since 0x05 ^ 0x03 = 0x06.
            sendPacket = GetSendPacket(ENQ);
            serialPort.BaseStream.Flush();
            serialPort.Write(sendPacket, 0, sendPacket.Length);
            serialPort.BaseStream.Flush();
            string receiveUCINItPacket = receivePacket(serialPort, new string[] { "UCINIT" }, 1000);
            serialPort.BaseStream.Flush();

            if (receiveUCINItPacket.Contains("Timeout"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// isFirst selects the primary number; a failed init or handshake recurses once with false
        /// to use the secondary number, and the false path never recurses again. It returns the
        /// reply payload or throws DialUpOperationException.
        /// </summary>
        public String DoDialUpTran(bool isFirst, List<string> requestMessages)
        {
            byte[] sendPacket = null;
            // Built before any port work, so an empty request list throws before the modem is
            // touched.
            sendPacket = GetSendPacket(requestMessages);
            responseMessages = null;
            string receiveCONNECTPacket = null;

            // Runs only when there is no open port: PreDial was not called, its init failed, or an
            // earlier call closed the port.
            if ((null == serialPort) || (!serialPort.IsOpen))
            {
                # region Init
                serialPort = new SerialPort();

                serialPort.PortName = settings.ModemPortName.ToString();  //COM3

                serialPort.BaudRate = 2400;

                serialPort.NewLine = "\r\n";

                serialPort.Parity = Parity.None;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;

                serialPort.DtrEnable = true;
                serialPort.WriteBufferSize = 1024;

                serialPort.Open();

                serialPort.WriteLine(settings.ModemInitString); // "AT&F&K3&D2&C1S11=50"
                serialPort.BaseStream.Flush();
                receiveCONNECTPacket = receivePacket(serialPort, new string[] { "OK" }, 1000);
                serialPort.BaseStream.Flush();

                if (receiveCONNECTPacket.Contains("Timeout"))
                {
                    serialPort.WriteLine("ATH0");
                    serialPort.Close();

                    if (isFirst)
                    {
                        serialPort = null;

                        if (!String.IsNullOrEmpty(settings.SecondaryDialNumber))
                            return DoDialUpTran(false, requestMessages);
                        else
                            throw new DialUpOperationException(String.Concat("Init request error, No secondary dial number to try"));
                    }
                    else
                        throw new DialUpOperationException(String.Concat("Init request error"));
                }

                Thread.Sleep(200);

                if (isFirst)
                    serialPort.WriteLine("ATDT" + settings.PrimaryDialNumber);
                else
                    serialPort.WriteLine("ATDT" + settings.SecondaryDialNumber);

                serialPort.BaseStream.Flush();

                // Fixed 10 s for dialling and carrier; no modem result text is read here.
                Thread.Sleep(10000);

                #endregion
            }

            // On handshake failure the port is nulled so the secondary attempt reopens and
            // re-inits it, after a 5 s pause.
            if (!this.VerifyConn())
            {
                serialPort.WriteLine("ATH0");
                serialPort.Close();
                serialPort = null;

                if (isFirst)
                {
                    if (!String.IsNullOrEmpty(settings.SecondaryDialNumber))
                    {
                        System.Threading.Thread.Sleep(5000);
                        return DoDialUpTran(false, requestMessages);
                    }
                    else
                        throw new DialUpOperationException("Not connected to server, No secondary dial number to try");
                }
                else
                    throw new DialUpOperationException("Not connected to server - dialup");
            }           

            try
            {
                // Two NAKs at most, so the reply wait is at most three reads of 10 s each.
                int iRetryTimes = 2;
                int indexSTX = 0;
                int indexETX = 0;
                int receiveLength = 0;
                bool isRetry;
                string receiveUCINItPacket;
                
                serialPort.BaseStream.Flush();
                serialPort.Write(sendPacket, 0, sendPacket.Length);
                serialPort.BaseStream.Flush();

                do
                {
                    isRetry = false;
                    // Stops as soon as the ETX character appears; the check byte after it is not
                    // waited for.
                    receiveUCINItPacket = receivePacket(serialPort, new string[] { "\x0003" }, 10000);
                    serialPort.BaseStream.Flush();

                    // NAK frame 02 15 03 16 asks the host to resend, then the read repeats.
                    if (receiveUCINItPacket.Contains("Timeout") && iRetryTimes >0)
                    {
                        byte[] NAK_message = null;
                        NAK_message = GetSendPacket(NAK);
                        serialPort.BaseStream.Flush();
                        serialPort.Write(NAK_message, 0, NAK_message.Length);
                        serialPort.BaseStream.Flush();
                        iRetryTimes--;
                        isRetry = true;
                    }
                    else if (receiveUCINItPacket.Contains("Timeout") && iRetryTimes<=0)
                    {
                        serialPort.WriteLine("ATH0");
                        serialPort.Close();
                        isRetry = false;
                        // Thrown inside the try, so the catch below rewraps it as "Dial-Up
                        // Send/Receive Error. Dial-up receive: Time out".
                        throw new DialUpOperationException("Dial-up receive: Time out");
                    }
                }
                while (isRetry);

                //Received Packet
                iRetryTimes = 2;
                isRetry = false;

                byte[] ACKPacket = null;
                // ACK frame is 02 06 03 05, sent once a reply ends.
                ACKPacket = GetSendPacket(ACK);
                serialPort.BaseStream.Flush();
                serialPort.Write(ACKPacket, 0, ACKPacket.Length);
                serialPort.BaseStream.Flush();

                // For "\x02ABC\x03" indexSTX is 1, indexETX 4 and the length 3, giving "ABC"; with
                // no STX, IndexOf gives -1, so the payload starts at 0.
                indexSTX = receiveUCINItPacket.IndexOf((char)STX) + 1;
                indexETX = receiveUCINItPacket.IndexOf((char)ETX);
                receiveLength = indexETX - indexSTX;

                responseMessages = receiveUCINItPacket.Substring(indexSTX, receiveLength);
                
                // The port object is kept but closed, so the next call sees !IsOpen and re-inits.
                serialPort.WriteLine("ATH0");
                serialPort.Close();
            }
            catch (Exception ex)
            {
                // Every failure in the exchange, including the DialUpOperationException thrown
                // above, ends here: hang up if still open, null the port and wrap the message.
                if (serialPort.IsOpen)
                {
                    try { serialPort.WriteLine("ATH0"); } catch (Exception) { }
                    serialPort.Close();
                }
                serialPort = null;
                throw new DialUpOperationException(String.Concat("Dial-Up Send/Receive Error. ", ex.Message));
            }
            return responseMessages;
        }

        /// <summary>
        /// Polls ReadExisting with no pause and accumulates the text. The deadline is tested before
        /// the end markers, so data that arrives after timeOut ms still counts as a timeout. On
        /// success the text is returned whole, including the marker and anything after it.
        /// </summary>
        private String receivePacket(SerialPort serialPort, String[] endString, int timeOut)
        {
            int beginTickCount = Environment.TickCount;
            string receiveString = "";
            bool stopFlag = false;

            do
            {
                receiveString += serialPort.ReadExisting();

                if (Environment.TickCount - beginTickCount > timeOut)
                {
                    // Received "AB" gives "Timeout: [AB] Bit: [41-42]".
                    string receivevBitString =
                    BitConverter.ToString(Encoding.Default.GetBytes(receiveString));
                    return String.Concat("Timeout: [", receiveString, "] Bit: [", receivevBitString, "]");
                }

                for (int i = 0; i < endString.Length; i++)
                {
                    if (receiveString.Contains(endString[i]))
                    {
                        stopFlag = true;
                        break;
                    }
                }
            }
            while (!stopFlag);

            return receiveString;
        }

        /// <summary>
        /// Each field becomes ASCII hex plus "1C". For example, ["A","BC"] gives "411C42431C" and
        /// then the bytes 02 41 1C 42 43 1C 03, followed by the check byte.
        /// </summary>
        private byte[] GetSendPacket(List<string> listReq)
        {
            string strRequest = null;
            List<byte> sendPacket = new List<byte>();


            foreach (String sReq in listReq)
            {
                strRequest += Utility.ConvertStringToHexString(sReq);
                strRequest += FS;
            }

            if (!String.IsNullOrEmpty(strRequest))
            {
                sendPacket.Add(STX);
                sendPacket.AddRange(Utility.ConvertHexStringToHexByteArray(strRequest));
                sendPacket.Add(ETX);
            }
            else
                throw new DialUpOperationException("Request message is null or empty.");

            // The XOR skips STX and includes ETX; for the example, 41^1C^42^43^1C^03 = 43 is
            // appended.
            int iXOR = 0;
            for (int index = 1; index < sendPacket.Count; index++)
            {
                iXOR = Convert.ToInt32(sendPacket[index]) ^ iXOR;
            }
            sendPacket.Add((Convert.ToByte(iXOR)));

            return sendPacket.ToArray();
        }

        /// <summary>
        /// Frames one control byte as STX, byte, ETX and XOR of byte and ETX.
        /// </summary>
        private byte[] GetSendPacket(byte bReq)
        {
            List<byte> sendPacket = new List<byte>();

            sendPacket.Add(STX);

            sendPacket.Add(bReq);

            sendPacket.Add(ETX);

            int iXOR = 0;
            for (int index = 1; index < sendPacket.Count; index++)
            {
                iXOR = Convert.ToInt32(sendPacket[index]) ^ iXOR;
            }
            sendPacket.Add((Convert.ToByte(iXOR)));

            return sendPacket.ToArray();
        }
    }
}
