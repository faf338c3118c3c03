// 013 (Retail.Resource): two of the till's images, a function key's and a popup's, with their sizes.
using System;
using System.Drawing;
using Retail.Resource;

namespace Examples
{
    public static class ResourceExample
    {
        public static void Run()
        {
            Bitmap key = POSFunction._100367, popup = POSPopup.Popup_800;
            Console.WriteLine("POSFunction._100367: " + key.Width + "x" + key.Height);
            Console.WriteLine("POSPopup.Popup_800: " + popup.Width + "x" + popup.Height);
        }
    }
}
