using System.Collections.Generic;

namespace ZENMETOR.Util.GridHelper
{
    /// <summary>
    /// The saved layout of a grid's columns.
    /// </summary>
    public class GridColumnSettingCollection
    {
        public GridColumnSettingCollection(List<GridColumnSetting> settings)
        {
            GridColumnSettings = settings;
        }

        public List<GridColumnSetting> GridColumnSettings { get; set; }
    }
}
