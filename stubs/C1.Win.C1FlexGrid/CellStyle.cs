// Stands in for ComponentOne's C1FlexGrid: named cell styles and the grid's style collection.
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public class CellStyle
    {
        /// <summary>
        /// The base style's colours, font and word wrap are copied once here, so later changes to
        /// the base never reach this style, unlike C1FlexGrid, where a style takes any element it
        /// does not define from its parent style.
        /// </summary>
        internal CellStyle(string name, CellStyle basedOn)
        {
            Name = name;
            if (basedOn != null)
            {
                BackColor = basedOn.BackColor;
                ForeColor = basedOn.ForeColor;
                Font = basedOn.Font;
                WordWrap = basedOn.WordWrap;
            }
        }

        public string Name { get; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color ForeColor { get; set; } = Color.Empty;

        public Font Font { get; set; }

        public bool WordWrap { get; set; }
    }

    public class CellStyleCollection
    {
        private readonly List<CellStyle> styles = new List<CellStyle>();

        internal CellStyleCollection()
        {
            foreach (CellStyleEnum name in System.Enum.GetValues(typeof(CellStyleEnum)))
                styles.Add(new CellStyle(name.ToString(), null));
            Normal.BackColor = SystemColors.Window;
            Normal.ForeColor = SystemColors.WindowText;
            Fixed.BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
            Focus.BackColor = SystemColors.Highlight;
            Focus.ForeColor = SystemColors.HighlightText;
        }

        public CellStyle this[string name] => styles.Find(s => s.Name == name);

        public CellStyle this[CellStyleEnum name] => this[name.ToString()];

        public CellStyle Normal => this[CellStyleEnum.Normal];

        public CellStyle Fixed => this[CellStyleEnum.Fixed];

        public CellStyle Focus => this[CellStyleEnum.Focus];

        public CellStyle Frozen => this[CellStyleEnum.Frozen];

        /// <summary>Adds a style under the name, replacing one of that name.</summary>
        public CellStyle Add(string name) => Add(name, null);

        public CellStyle Add(string name, CellStyle basedOn)
        {
            var style = new CellStyle(name, basedOn);
            int at = styles.FindIndex(s => s.Name == name);
            if (at >= 0) styles[at] = style; else styles.Add(style);
            return style;
        }

        public int IndexOf(CellStyle style) => styles.IndexOf(style);
    }
}
