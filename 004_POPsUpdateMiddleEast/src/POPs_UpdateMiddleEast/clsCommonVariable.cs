using System.Globalization;

namespace POPs_UpdateMiddleEast
{
    /// <summary>
    /// Values the updater shares: the culture it works in, whatever the machine's settings.
    /// </summary>
    static class clsCommonVariable
    {
        public static readonly CultureInfo ci = new CultureInfo("en-US");
    }
}
