using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Retail.Printing
{
    /// <summary>
    /// A printed report of the programs: its data by data-set name (an entity or a list of them)
    /// and its parameters, shown in a print preview from which it is printed. The report layouts
    /// that ReportEmbeddedResource names (RDLC files) are not among the sources, so the page lists
    /// the parameters, then each data set: a single entity as "name: value" lines, a list as a
    /// table of its columns.
    /// </summary>
    public class PrintBase
    {
        private readonly List<KeyValuePair<string, object>> m_DataSources = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, string>> m_Parameters = new List<KeyValuePair<string, string>>();

        /// <summary>The report layout's resource name (Retail.Printing.rdlc.X.rdlc).</summary>
        public string ReportEmbeddedResource { get; set; }

        /// <summary>Adds a data set under its name (the entity's type name).</summary>
        public void Load(string dataSourceName, object data)
        {
            m_DataSources.Add(new KeyValuePair<string, object>(dataSourceName, data));
        }

        public void LoadParameters(string name, string value)
        {
            m_Parameters.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>Shows the report in a print preview titled title.</summary>
        public DialogResult ShowDialog(string title)
        {
            List<string> lines = MakeLines();
            int next = 0;
            using (PrintDocument document = new PrintDocument() { DocumentName = title })
            using (Font font = new Font(FontFamily.GenericMonospace, 8f))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold))
            using (PrintPreviewDialog preview = new PrintPreviewDialog() { Document = document, Text = title })
            {
                document.BeginPrint += (sender, e) => next = 0;
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    if (next == 0)
                    {
                        e.Graphics.DrawString(title, titleFont, Brushes.Black, e.MarginBounds.Left, y);
                        y += titleFont.GetHeight(e.Graphics) * 2;
                    }
                    float lineHeight = font.GetHeight(e.Graphics);
                    while (next < lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += lineHeight;
                    }
                    e.HasMorePages = next < lines.Count;
                };
                return preview.ShowDialog();
            }
        }

        private List<string> MakeLines()
        {
            List<string> lines = m_Parameters.Select(p => p.Key + ": " + p.Value).ToList();
            foreach (KeyValuePair<string, object> source in m_DataSources)
            {
                lines.Add(string.Empty);
                lines.Add(source.Key.Substring(source.Key.LastIndexOf('.') + 1));
                if (source.Value is IEnumerable rows && !(source.Value is string))
                {
                    List<object> list = rows.Cast<object>().ToList();
                    if (list.Count == 0) continue;
                    PropertyInfo[] columns = Columns(list[0]);
                    lines.Add(string.Join(" | ", columns.Select(c => c.Name)));
                    lines.AddRange(list.Select(row => string.Join(" | ", columns.Select(c => Value(c, row)))));
                }
                else if (source.Value != null)
                {
                    lines.AddRange(Columns(source.Value).Select(c => c.Name + ": " + Value(c, source.Value)));
                }
            }
            return lines;
        }

        /// <summary>The entity's readable value columns (text, numbers, dates), not its child lists.</summary>
        private static PropertyInfo[] Columns(object entity)
        {
            return entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType == typeof(decimal) || p.PropertyType == typeof(System.DateTime)))
                .ToArray();
        }

        private static string Value(PropertyInfo column, object entity)
        {
            object value = column.GetValue(entity, null);
            return value == null ? string.Empty : value.ToString();
        }
    }
}
