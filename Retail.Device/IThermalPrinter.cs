namespace Retail.Device
{
    /// <summary>The till's receipt printer (its members come with the printing layer's callers).</summary>
    public interface IThermalPrinter
    {
    }
}
