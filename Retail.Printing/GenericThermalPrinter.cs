using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using Retail.Object;

namespace Retail.Device
{
    /// <summary>
    /// An ESC/POS receipt printer. The lines added are kept with the printer's commands and sent
    /// as they are when printed: to a port or file when PrinterName is a path (COM1, LPT1,
    /// /dev/usb/lp0, a file), else to the named printer as plain text through System.Drawing.Printing.
    /// Graphics documents (PrintGDI) go through a PrintDocument; with a path their pages are
    /// drawn into images saved there instead (path, path-2.png, ...).
    /// </summary>
    public class GenericThermalPrinter : IThermalPrinter
    {
        private const char ESC = '\x1b';
        private const char GS = '\x1d';
        private const char FS = '\x1c';
        /// <summary>Pages saved at most for one document written to a file.</summary>
        private const int MAX_SAVED_PAGES = 100;

        private readonly StringBuilder m_Buffer = new StringBuilder();

        public GenericThermalPrinter(string printerName)
        {
            PrinterName = printerName;
        }

        /// <summary>Printer name, or the port or file the commands are written to.</summary>
        public string PrinterName { get; set; }

        /// <summary>The code page text is sent in (commands are single bytes).</summary>
        public Encoding TextEncoding { get; set; } = Encoding.GetEncoding(28591);

        public bool SupportMultiPaging { get; set; }

        /// <summary>Lines fed before the cut, so the last line clears the cutter.</summary>
        public int FeedLinesBeforeCut { get; set; } = 4;

        public string Single => ESC + "!\0";
        public string DoubleHigh => ESC + "!\x10";
        public string DoubleWide => ESC + "!\x20";
        public string DoubleWideHigh => ESC + "!\x30";
        public string Bold => ESC + "E\x01";
        public string Underline => ESC + "-\x01";
        public string ReverseVideo => GS + "B\x01";
        public string Normal => ESC + "!\0" + ESC + "E\0" + ESC + "-\0" + GS + "B\0";
        public string LocationNormal => ESC + "a\0";
        public string LocationCenter => ESC + "a\x01";
        public string LocationRight => ESC + "a\x02";

        /// <summary>The lines added since the last print, with their commands.</summary>
        public string Buffer => m_Buffer.ToString();

        public void Add(ThermalPrinterObject printObject, bool endLine)
        {
            switch (printObject.Type)
            {
                case ThermalPrinterObject.LineType.Normal:
                    m_Buffer.Append(printObject.NormalString);
                    break;
                case ThermalPrinterObject.LineType.BarCode:
                    AddBarcode(printObject);
                    break;
                case ThermalPrinterObject.LineType.Image:
                    m_Buffer.Append(printObject.NormalString);
                    AddImage(printObject.ImageString);
                    m_Buffer.Append(LocationNormal);
                    break;
                case ThermalPrinterObject.LineType.NVImage:
                    m_Buffer.Append(printObject.NormalString).Append(printObject.ImageString).Append(LocationNormal);
                    break;
            }
            if (endLine)
                m_Buffer.Append('\n');
        }

        public void Print(int printCount)
        {
            string receipt = m_Buffer.ToString();
            m_Buffer.Clear();
            string job = ESC + "@" + receipt + new string('\n', FeedLinesBeforeCut) + GS + "V\x01";
            for (int i = 0; i < Math.Max(1, printCount); i++)
            {
                if (IsPath(PrinterName))
                    WriteToPort(TextEncoding.GetBytes(job));
                else
                    PrintText(PlainText(receipt));
            }
        }

        public void PrintGDI(IDocumentPrinterGDIWriter writer, int printCount)
        {
            for (int i = 0; i < Math.Max(1, printCount); i++)
            {
                if (IsPath(PrinterName))
                {
                    SavePages(writer);
                    continue;
                }
                using (PrintDocument document = new PrintDocument())
                {
                    if (writer.Width > 0 && writer.Height > 0)
                        document.DefaultPageSettings.PaperSize = new PaperSize("Receipt", (int)writer.Width, (int)writer.Height);
                    document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                    if (writer.BeginPrintEventHandler != null)
                        document.BeginPrint += writer.BeginPrintEventHandler;
                    document.PrintPage += writer.PrintPageEventHandler;
                    if (!string.IsNullOrEmpty(PrinterName))
                        document.PrinterSettings.PrinterName = PrinterName;
                    document.PrintController = new StandardPrintController();
                    document.Print();
                }
            }
        }

        /// <summary>The receipt's text without the printer's commands.</summary>
        public static string PlainText(string commands)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < commands.Length; i++)
            {
                char c = commands[i];
                if (c == ESC || c == GS || c == FS)
                {
                    i += CommandLength(commands, i) - 1;
                    continue;
                }
                text.Append(c);
            }
            return text.ToString();
        }

        /// <summary>Length of the command starting at index (the commands this printer writes).</summary>
        private static int CommandLength(string s, int index)
        {
            char c = s[index];
            char op = index + 1 < s.Length ? s[index + 1] : '\0';
            if (c == ESC && op == '@') return 2;
            if (c == FS && op == 'p') return 4;
            if (c == GS && op == 'k')
            {
                // GS k m n d1..dn
                int n = index + 3 < s.Length ? s[index + 3] : 0;
                return 4 + n;
            }
            if (c == GS && op == 'v')
            {
                // GS v 0 m xL xH yL yH d1..dk
                if (index + 7 >= s.Length) return s.Length - index;
                int width = s[index + 4] + s[index + 5] * 256;
                int height = s[index + 6] + s[index + 7] * 256;
                return 8 + width * height;
            }
            return 3;
        }

        private void AddBarcode(ThermalPrinterObject printObject)
        {
            string data = printObject.NormalString ?? string.Empty;
            char system = BarcodeSystem(printObject.BarcodeType);
            if (system == 73 && !data.StartsWith("{"))
                data = "{B" + data;
            m_Buffer.Append(ESC).Append("a").Append((char)(int)printObject.Align);
            m_Buffer.Append(GS).Append("h").Append((char)Math.Max(1, Math.Min(255, printObject.Height)));
            m_Buffer.Append(GS).Append("H").Append((char)(int)printObject.Position);
            m_Buffer.Append(GS).Append("k").Append(system).Append((char)data.Length).Append(data);
            m_Buffer.Append(LocationNormal);
        }

        /// <summary>GS k system number of a barcode type name; CODE128 where the name is not known.</summary>
        private static char BarcodeSystem(string barcodeType)
        {
            string n = (barcodeType ?? string.Empty).ToUpperInvariant().Replace("_", "").Replace("-", "");
            if (n == "UPCA") return (char)65;
            if (n == "UPCE") return (char)66;
            if (n == "EAN13" || n == "JAN13") return (char)67;
            if (n == "EAN8") return (char)68;
            if (n.StartsWith("CODE39")) return (char)69;
            if (n.StartsWith("ITF") || n.StartsWith("INTERLEAVED2OF5")) return (char)70;
            if (n == "CODABAR") return (char)71;
            if (n.StartsWith("CODE93")) return (char)72;
            return (char)73;
        }

        /// <summary>The image file as a raster bit image (GS v 0), black where a pixel is dark.</summary>
        private void AddImage(string fileName)
        {
            using (Bitmap image = new Bitmap(fileName))
            {
                int widthBytes = (image.Width + 7) / 8;
                m_Buffer.Append(GS).Append("v0\0")
                        .Append((char)(widthBytes % 256)).Append((char)(widthBytes / 256))
                        .Append((char)(image.Height % 256)).Append((char)(image.Height / 256));
                for (int y = 0; y < image.Height; y++)
                {
                    for (int xb = 0; xb < widthBytes; xb++)
                    {
                        int bits = 0;
                        for (int bit = 0; bit < 8; bit++)
                        {
                            int x = xb * 8 + bit;
                            if (x < image.Width)
                            {
                                Color color = image.GetPixel(x, y);
                                if (color.A > 127 && color.GetBrightness() < 0.5f)
                                    bits |= 0x80 >> bit;
                            }
                        }
                        m_Buffer.Append((char)bits);
                    }
                }
            }
        }

        /// <summary>A port or file rather than a printer name.</summary>
        private static bool IsPath(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            string upper = name.ToUpperInvariant();
            return upper.StartsWith("COM") || upper.StartsWith("LPT") || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0;
        }

        private void WriteToPort(byte[] bytes)
        {
            using (FileStream stream = new FileStream(PrinterName, FileMode.Append, FileAccess.Write))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>Prints plain text lines on the named printer.</summary>
        private void PrintText(string text)
        {
            string[] lines = text.Split('\n');
            int next = 0;
            using (PrintDocument document = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericMonospace, 8f))
            {
                if (!string.IsNullOrEmpty(PrinterName))
                    document.PrinterSettings.PrinterName = PrinterName;
                document.PrintController = new StandardPrintController();
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    float lineHeight = font.GetHeight(e.Graphics);
                    while (next < lines.Length && y + lineHeight <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += lineHeight;
                    }
                    e.HasMorePages = next < lines.Length;
                };
                document.Print();
            }
        }

        /// <summary>
        /// Draws the writer's pages into images saved at PrinterName (PNG), a page of the writer's
        /// size (hundredths of an inch, drawn at 100 dots per inch; 3.15 x 11 inches where none is given).
        /// </summary>
        private void SavePages(IDocumentPrinterGDIWriter writer)
        {
            int width = writer.Width > 0 ? (int)writer.Width : 315;
            int height = writer.Height > 0 ? (int)writer.Height : 1100;
            writer.BeginPrintEventHandler?.Invoke(this, new PrintEventArgs());
            bool morePages = true;
            for (int page = 0; morePages && page < MAX_SAVED_PAGES; page++)
            {
                using (Bitmap image = new Bitmap(width, height))
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                    Rectangle bounds = new Rectangle(0, 0, width, height);
                    PrintPageEventArgs e = new PrintPageEventArgs(graphics, bounds, bounds, null);
                    writer.PrintPageEventHandler(this, e);
                    morePages = e.HasMorePages;
                    string file = page == 0 ? PrinterName : Path.Combine(Path.GetDirectoryName(PrinterName) ?? string.Empty,
                        Path.GetFileNameWithoutExtension(PrinterName) + "-" + (page + 1) + ".png");
                    image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }
    }
}
