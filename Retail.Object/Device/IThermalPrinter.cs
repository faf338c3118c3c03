namespace Retail.Device
{
    /// <summary>
    /// A receipt printer: lines are added with the printer's own commands (the string properties)
    /// and printed with Print; a graphics document is printed with PrintGDI.
    /// </summary>
    public interface IThermalPrinter
    {
        /// <summary>Commands: font sizes, styles, and the alignment of the line.</summary>
        string Single { get; }
        string DoubleHigh { get; }
        string DoubleWide { get; }
        string DoubleWideHigh { get; }
        string Bold { get; }
        string Underline { get; }
        string ReverseVideo { get; }
        /// <summary>Back to the normal font and style.</summary>
        string Normal { get; }
        string LocationNormal { get; }
        string LocationCenter { get; }
        string LocationRight { get; }

        /// <summary>Prints a graphics document page by page rather than in one page.</summary>
        bool SupportMultiPaging { get; }

        /// <summary>Adds a piece to the current line; endLine ends the line after it.</summary>
        void Add(ThermalPrinterObject printObject, bool endLine);

        /// <summary>Prints the lines added so far printCount times, cuts the paper and starts again empty.</summary>
        void Print(int printCount);

        /// <summary>Prints the writer's graphics document printCount times.</summary>
        void PrintGDI(IDocumentPrinterGDIWriter writer, int printCount);
    }
}
