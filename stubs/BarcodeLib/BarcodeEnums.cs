// Stand-in for the BarcodeLib library (not served by NuGet here): only the three enums the receipt
// writer names. The barcode images themselves are drawn by Retail.Util.BitMapUtil.GetBarcodeLibImage
// (ZXing.Net), which reads these values by name.
namespace BarcodeLib
{
    /// <summary>Barcode symbologies, matched by name to a label's BarcodeType.</summary>
    public enum TYPE
    {
        UNSPECIFIED,
        UPCA,
        UPCE,
        EAN13,
        EAN8,
        JAN13,
        ISBN,
        BOOKLAND,
        Interleaved2of5,
        ITF14,
        CODE39,
        LOGMARS,
        CODE93,
        CODE128,
        CODE128A,
        CODE128B,
        CODE128C,
        UCC128,
        Codabar,
        MSI_Mod10,
        PLESSEY
    }

    /// <summary>Where the bars stand in the image.</summary>
    public enum AlignmentPositions
    {
        CENTER,
        LEFT,
        RIGHT
    }

    /// <summary>Where the code's text stands.</summary>
    public enum LabelPositions
    {
        TOPLEFT,
        TOPCENTER,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMCENTER,
        BOTTOMRIGHT
    }
}
