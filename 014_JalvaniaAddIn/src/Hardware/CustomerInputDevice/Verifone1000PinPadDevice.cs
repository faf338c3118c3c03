/*
 * Declares an internal class with no members; nothing in it runs.
 */
using System.Windows.Forms;


namespace Jalvania.AddIn.Hardware.CustomerInputDevice
{
    class Verifone1000PinPadDevice
    {

    }
}
