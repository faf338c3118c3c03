using System.Collections.Generic;
using Retail.Device;

namespace Retail.Object
{
    /// <summary>
    /// The till's other devices: its settings (PB_POSDevice), the customer's second screen and
    /// line display, the cash drawer and the speech of messages. A device is null while the till
    /// has none.
    /// </summary>
    public partial class LoginDevice
    {
        public List<POSDevice> POSDeviceList { get; set; } = new List<POSDevice>();

        public ISecondDisplay SecondDisplay { get; set; }
        public ILineDisplay LineDisplay { get; set; }
        public ICashDrawer CashDrawer { get; set; }
        /// <summary>The speech device (RenraVelSpeech.SpeechService) that reads the till's messages aloud.</summary>
        public object Speech { get; set; }

        /// <summary>Whether messages are spoken: a speech device is set up. The level is the state asked for.</summary>
        public bool CheckSpeechState(int level)
        {
            return Speech != null;
        }

        /// <summary>Shows the price of the line just sold and the bill's total on the line display.</summary>
        public void LineDisplayAddItem(decimal price, decimal total)
        {
            if (LineDisplay != null) LineDisplay.DisplayItem(price, total);
        }

        /// <summary>Shows the line display's resting text.</summary>
        public void LineDisplayDefault()
        {
            if (LineDisplay != null) LineDisplay.DisplayDefault();
        }

        /// <summary>Shows the bill's total and the change on the line display.</summary>
        public void LineDisplayPayment(decimal total, decimal change)
        {
            if (LineDisplay != null) LineDisplay.DisplayPayment(total, change);
        }

        public void CashDrawerOpen()
        {
            if (CashDrawer != null) CashDrawer.Open();
        }

        /// <summary>Lets go of the till's devices (they are opened again from POSDeviceList).</summary>
        public void ReleaseDevice()
        {
            SecondDisplay = null;
            LineDisplay = null;
            CashDrawer = null;
            Speech = null;
        }
    }
}

namespace Retail.Device
{
    /// <summary>The customer's second screen: the bill as it is being made.</summary>
    public interface ISecondDisplay
    {
        /// <summary>Gives the bill half of the screen (the other half shows the store's pictures).</summary>
        void ShowHalfDisplay();

        void DisplayData(Retail.Object.POSH posh);
    }

    /// <summary>The customer's line display (pole display).</summary>
    public interface ILineDisplay
    {
        void DisplayItem(decimal price, decimal total);

        void DisplayDefault();

        void DisplayPayment(decimal total, decimal change);
    }

    /// <summary>The cash drawer.</summary>
    public interface ICashDrawer
    {
        void Open();
    }
}
