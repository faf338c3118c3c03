namespace ZENMETOR.Util.GridHelper
{
    /// <summary>
    /// One grid column's saved layout: name, caption, width, position and whether it shows.
    /// </summary>
    public class GridColumnSetting
    {
        public string ColumnName { get; set; }

        public string Text { get; set; }

        public int ColumnWidth { get; set; }

        public int ColPosition { get; set; }

        public bool Shown { get; set; }

        public bool NotDisplayable { get; set; }
    }
}
