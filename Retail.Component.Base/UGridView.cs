/*
 * Turns the rows bound to a grid into CSV, tab-separated or HTML text. The text is either returned
 * as a UTF-8 mail attachment or shown in a modal read-only preview. GetDataTable finds the rows no
 * matter what the grid has drawn, and BuildPreviewDialog picks the format and the file name.
 * Export or ExportHtml then write a header and the rows through Cells, which formats each value
 * with the current culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Addon.SendMail;

namespace Retail.Component.Base
{
    /// <summary>
    /// The programs' grid. Its print preview exports the rows of its data source in the format the
    /// export options name (CSV, HTML, TXT): to a mail attachment for the auto mail, or shown.
    /// </summary>
    public class UGridView : DataGridView
    {
        /// <summary>The rows of the data source, also when the grid was never shown.</summary>
        public DataTable GetDataTable()
        {
            // A BindingSource is unwrapped first. A DataSet gives its first table when DataMember
            // is empty and the table of that name otherwise. A DataView is copied with ToTable,
            // and any other source, such as a list, gives null.
            object source = DataSource is BindingSource bs ? bs.DataSource : DataSource;
            if (source is DataSet ds)
            {
                return string.IsNullOrEmpty(DataMember) ? ds.Tables[0] : ds.Tables[DataMember];
            }
            if (source is DataView dv)
            {
                return dv.ToTable();
            }
            return source as DataTable;
        }

        /// <summary>
        /// Exports the grid as the export options ask; with toAttachment the export is returned as
        /// an attachment named after the form, otherwise it is shown in a preview and null returned.
        /// </summary>
        public UEmailAttachment BuildPreviewDialog(bool toAttachment, string exportOptions)
        {
            // A null table becomes an empty one, so the export is just an empty header line.
            DataTable table = GetDataTable() ?? new DataTable();
            // Blank options default to CSV. Other options are trimmed and upper-cased, so " html "
            // selects HTML, and an unknown name throws NotSupportedException.
            string format = string.IsNullOrWhiteSpace(exportOptions) ? "CSV" : exportOptions.Trim().ToUpperInvariant();
            string text;
            string mediaType;
            switch (format)
            {
                case "CSV":
                    text = Export(table, ",", Csv);
                    mediaType = "text/csv";
                    break;
                case "TXT":
                    // Tabs inside values become spaces so they cannot shift columns; line breaks
                    // are kept.
                    text = Export(table, "\t", v => v.Replace('\t', ' '));
                    mediaType = "text/plain";
                    break;
                case "HTML":
                    text = ExportHtml(table);
                    mediaType = "text/html";
                    break;
                default:
                    throw new NotSupportedException("Export format " + exportOptions);
            }

            string title = FindForm()?.Text;
            // Characters not allowed in file names are cut out, so a form titled "Sales: 1/5"
            // gives the attachment "Sales 15.csv". A form with no title falls back to the grid's
            // Name.
            string name = string.Concat((string.IsNullOrWhiteSpace(title) ? Name : title).Split(Path.GetInvalidFileNameChars()));
            if (!toAttachment)
            {
                using (Form preview = new Form { Text = name, Width = 800, Height = 600 })
                {
                    preview.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text });
                    preview.ShowDialog(FindForm());
                }
                return null;
            }
            // The attachment bytes are UTF-8 without a byte order mark.
            return new UEmailAttachment(name + "." + format.ToLowerInvariant(), new UTF8Encoding(false).GetBytes(text), mediaType);
        }

        private static string Csv(string value)
        {
            // A value is quoted only when it holds a comma, a quote or a line break, and quotes
            // inside it are doubled, so say "hi" becomes "say ""hi""".
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private static IEnumerable<string> Cells(DataRow row)
        {
            // DBNull becomes an empty string, and numbers and dates follow the machine's culture.
            return row.Table.Columns.Cast<DataColumn>().Select(c => Convert.ToString(row[c], System.Globalization.CultureInfo.CurrentCulture));
        }

        private static string Export(DataTable table, string separator, Func<string, string> escape)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Join(separator, table.Columns.Cast<DataColumn>().Select(c => escape(c.Caption)))).Append("\r\n");
            foreach (DataRow row in table.Rows)
            {
                sb.Append(string.Join(separator, Cells(row).Select(escape))).Append("\r\n");
            }
            return sb.ToString();
        }

        private static string ExportHtml(DataTable table)
        {
            StringBuilder sb = new StringBuilder("<html><body><table border=\"1\">\r\n<tr>");
            foreach (DataColumn c in table.Columns)
            {
                // Captions and cells are HTML-encoded, so a < or & in the data shows as text.
                sb.Append("<th>").Append(WebUtility.HtmlEncode(c.Caption)).Append("</th>");
            }
            sb.Append("</tr>\r\n");
            foreach (DataRow row in table.Rows)
            {
                sb.Append("<tr>");
                foreach (string cell in Cells(row))
                {
                    sb.Append("<td>").Append(WebUtility.HtmlEncode(cell)).Append("</td>");
                }
                sb.Append("</tr>\r\n");
            }
            return sb.Append("</table></body></html>\r\n").ToString();
        }
    }
}
