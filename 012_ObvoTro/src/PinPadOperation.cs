/*
 * Drives one PIN-entry session with a PIN pad over a serial port. It sends framed messages
 * carrying the amount and the card number, waits for the pad's reply, then sends a fixed closing
 * sequence. GetPinNumFromPinPad runs the exchange on the calling thread with fixed sleeps between
 * writes. serialPort_DataReceived runs on the port's event thread and captures the reply into
 * received. The two share status: 2 means waiting, 0 means the reply was taken, and -1 means
 * cancelled or timed out.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

namespace ObvoTro
{
    class PinPadOperation
    {
        int status;
        string received;
        string cardNum;
        string totalAmount;
        SerialPort serialPort;

        /// <summary>
        /// Stores the port without opening it; each method below opens and closes the port itself.
        /// </summary>
        public PinPadOperation(SerialPort serialPort,string cardNum, string totalAmount)
        {
            double iTotalAmount;
            double.TryParse(totalAmount,out iTotalAmount);
            this.cardNum = cardNum;
            // The amount arrives in cents, so 1234 becomes 12.34, formatted with two decimals
            // in the invariant culture. An amount that cannot be parsed shows as zero.
            this.totalAmount = (iTotalAmount / 100).ToString("F2", CultureInfo.InvariantCulture);
            
            this.serialPort = serialPort;
        }


        /// <summary>
        /// Holds the reply captured by serialPort_DataReceived. It is empty after a cancel and null
        /// if the handler never ran.
        /// </summary>
        public string ReceivedFromPinPad
        {
            get { return received; }
            set { received = value; }
        }
        /// <summary>
        /// Opens and immediately closes the port, returning false if Open throws; the finally block
        /// closes the port in both cases.
        /// </summary>
        internal bool CanUsePinPad()
        {
            try
            {
                serialPort.Open();
                return true;
            }
            catch
            {
                return false;
            }
            finally 
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// Returns PortErr if the port will not open, and ConnectionErr if nothing is read 500 ms
        /// after the first message. Write failures after that point are not caught: they pass
        /// through the finally block and leave as exceptions.
        /// </summary>
        internal PinPadErr GetPinNumFromPinPad()
        {
            string strReceived;
            try
            {
                serialPort.Open();
            }
            catch
            {
                return PinPadErr.PortErr;
            }

            try
            {
            serialPort.Write(new byte[] { 0X02 }, 0, 1);    //Z8READY
            serialPort.Write(new byte[] { 0x5A, 0x38, 0X52, 0X45, 0X41, 0X44, 0X59 }, 0, 7);
            serialPort.Write(new byte[] { 0X03 }, 0, 1);
            serialPort.Write(new byte[] { 0X2A }, 0, 1);
            Thread.Sleep(500);
            strReceived = serialPort.ReadExisting();
            if (strReceived == "")
            {
                serialPort.Close();
                return PinPadErr.ConnectionErr;
            }


            byte[] bStx = new byte[] { 0X02, 0X5A, 0X32, 0X1A };
            byte[] bEtx = new byte[] { 0X03 };
            // The frame is the start bytes, the amount text and the end byte. The LRC sent after
            // it is the XOR of every character after the leading 0x02, end byte included. For a
            // body of 0x41, 0x42, 0x03 the LRC is 0x41 ^ 0x42 ^ 0x03 = 0x00.
            string sSend = System.Text.Encoding.ASCII.GetString(bStx, 0, bStx.Length) + totalAmount + System.Text.Encoding.ASCII.GetString(bEtx, 0, bEtx.Length);
            int iCalLRC = 0;
            for (int i = 1; i < sSend.Length; i++ )
            {
                iCalLRC ^= sSend[i];
            }

            serialPort.Write(sSend);
            // Convert.ToByte throws OverflowException if the XOR exceeds 255, which can only
            // happen when the text holds a character above 0xFF.
            serialPort.Write(new byte[] { Convert.ToByte(iCalLRC) }, 0, 1);


            Thread.Sleep(1500);//wait box receive input amount
            serialPort.ReadExisting();
            serialPort.Write(new byte[] { 0X06 }, 0, 1);

            serialPort.Write(new byte[] { 0X02 }, 0, 1);
            serialPort.Write(new byte[] { 0X5A, 0X32, 0X1A, 0X45, 0X4E, 0X54, 0X45, 0X52, 0X20, 0X50, 0X49, 0X4E }, 0, 12);
            serialPort.Write(new byte[] { 0X03 }, 0, 1);
            serialPort.Write(new byte[] { 0X4E }, 0, 1); //LRC = 0X4E


            Thread.Sleep(500);
            serialPort.ReadExisting();

            bStx = new byte[] { 0X02, 0X5A, 0X36, 0X30, 0X2E};
            bEtx = new byte[] { 0X03 };
            sSend = System.Text.Encoding.ASCII.GetString(bStx, 0, bStx.Length) + cardNum + System.Text.Encoding.ASCII.GetString(bEtx, 0, bEtx.Length);;
            iCalLRC = 0;
            for (int i = 1; i < sSend.Length; i++)
            {
                iCalLRC ^= sSend[i];
            }

            serialPort.Write(sSend);
            serialPort.Write(new byte[] { Convert.ToByte(iCalLRC) }, 0, 1);

            Thread.Sleep(500);
            serialPort.ReadExisting();
            // status is cleared before the handler is attached, so an event raised in between
            // fails the status > 0 test. Setting 2 afterwards arms the handler to take the reply.
            status = 0;

            serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serialPort_DataReceived);

            status = 2;
            // Polls every 600 ms for at most 100 rounds, about 60 seconds, until the handler sets
            // 0 or -1. If the last round passes with status still 2, it becomes -1, so a timeout
            // is reported as a cancel.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(600);
                if (status == 0||status == -1)
                {
                    break;
                }
                if (i == 99)
                {
                    status = -1;
                }
            }

            // The closing writes run whatever the outcome, including after a timeout or a cancel.
            serialPort.Write(new byte[] { 0X04 }, 0, 1);
            serialPort.Write(new byte[] { 0X0F, 0X31, 0X31, 0X0E, 0X0E }, 0, 5);
            Thread.Sleep(500);
            serialPort.ReadExisting();
            serialPort.Write(new byte[] { 0X04 }, 0, 1);


            serialPort.Write(new byte[] { 0X02 }, 0, 1);
            serialPort.Write(new byte[] { 0X37, 0X32 }, 0, 2);
            serialPort.Write(new byte[] { 0X03 }, 0, 1);
            serialPort.Write(new byte[] { 0X06 }, 0, 1);


            Thread.Sleep(500);
            serialPort.ReadExisting();


            serialPort.Write(new byte[] { 0X02 }, 0, 1);
            serialPort.Write(new byte[] { 0X5A, 0X38, 0X52, 0X45, 0X41, 0X44, 0X59 }, 0, 7);
            serialPort.Write(new byte[] { 0X03 }, 0, 1);
            serialPort.Write(new byte[] { 0X2A }, 0, 1);
            Thread.Sleep(500);
            serialPort.ReadExisting();
            serialPort.Write(new byte[] { 0X06 }, 0, 1);
            }
            finally
            {
                // Removing a new delegate instance works because delegates for the same method and
                // target compare equal.
                serialPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(serialPort_DataReceived);
                serialPort.Close();
            }
            if (status < 0)
            {
                return PinPadErr.PinPadCancel;
            }
            return PinPadErr.None;
        }

        /// <summary>
        /// Does nothing unless status is positive. Each case ends by setting status to 0 or -1, so
        /// the polling loop exits and any later events are ignored.
        /// </summary>
        private void serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            SerialPort serialPort;
            serialPort = (SerialPort)sender;
            if (status > 0)
            {
                switch (status)
                {
                    case 1:
                        Thread.Sleep(500);
                        received = serialPort.ReadExisting();
                        if (received == "\x02Z43*\x03t")//出现PIN:为取此处结果-"Z4CA"，为取消
                        {
                            status = -1;
                            received = "";
                            break;
                        }

                        serialPort.Write(new byte[] { 0X06 }, 0, 1);
                        serialPort.Write(new byte[] { 0X02 }, 0, 1);
                        serialPort.Write(new byte[] { 0X5A, 0X32, 0X1A, 0X45, 0X4E, 0X54, 0X45, 0X52, 0X20, 0X50, 0X49, 0X4E }, 0, 12);
                        serialPort.Write(new byte[] { 0X03 }, 0, 1);
                        serialPort.Write(new byte[] { 0X4E }, 0, 1); //LRC = 0X4E


                        Thread.Sleep(500);
                        serialPort.ReadExisting();


                        byte[] bStx = new byte[] { 0X02, 0X5A, 0X36, 0X30, 0X2E };
                        byte[] bEtx = new byte[] { 0X03 };
                        string sSend = System.Text.Encoding.ASCII.GetString(bStx, 0, bStx.Length) + cardNum + System.Text.Encoding.ASCII.GetString(bEtx, 0, bEtx.Length); ;
                        int iCalLRC = 0;
                        for (int i = 1; i < sSend.Length; i++)
                        {
                            iCalLRC ^= sSend[i];
                        }
                       

                        serialPort.Write(sSend);
                        serialPort.Write(new byte[] { Convert.ToByte(iCalLRC) }, 0, 1);

                        Thread.Sleep(500);
                        serialPort.ReadExisting();

                        status = 0;

                        break;
                    // Waits 500 ms so the whole reply is buffered, then takes everything read. A
                    // reply of exactly the 0x04 byte is treated as a cancel and cleared; anything
                    // else is kept as the result.
                    case 2:
                        Thread.Sleep(500);
                        received = serialPort.ReadExisting();
                        if (received == "\x04")
                        {
                            status = -1;
                            received = "";
                            break;
                        }
                        status = 0;

                        break;
                }
            }
        }
    }
}
