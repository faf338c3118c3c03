using System.Drawing.Printing;

namespace Retail.Device
{
    /// <summary>Draws a document for IThermalPrinter.PrintGDI: the printer wires these handlers to its print document.</summary>
    public interface IDocumentPrinterGDIWriter
    {
        PrintPageEventHandler PrintPageEventHandler { get; }
        PrintEventHandler BeginPrintEventHandler { get; }
        /// <summary>Page size in hundredths of an inch; 0 leaves the printer's own.</summary>
        float Width { get; }
        float Height { get; }
    }
}
