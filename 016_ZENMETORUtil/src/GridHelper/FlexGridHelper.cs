/*
 * Saves and restores C1FlexGrid column layout (visibility, width, caption and order) through a
 * GridColumnSettingCollection whose entries are matched to columns by name. CreateGridSettingList
 * takes a first snapshot of a grid. UpdateColumnSetting writes the grid's current state back into
 * an existing collection and drops entries for columns the grid no longer has. ReloadColumnSetting
 * applies a stored collection to a grid.
 */
namespace ZENMETOR.Util.GridHelper
{
    using System;
    using System.Collections.Generic;
    using C1.Win.C1FlexGrid;

    public static class FlexGridHelper
    {

        public static void ReloadColumnSetting(C1FlexGrid grid, GridColumnSettingCollection coll)
        {
            if (coll == null) return;
            // A setting whose column name is not in the grid gets -1 from IndexOf and is skipped.
            foreach (GridColumnSetting setting in coll.GridColumnSettings)
            {
                int colIndex = grid.Cols.IndexOf(setting.ColumnName);
                if (colIndex >= 0)
                {
                   // A NotDisplayable setting can only keep a column hidden. If the grid already
                   // shows the column, it stays shown and Shown is not consulted.
                   if (grid.Cols[colIndex].Visible && setting.NotDisplayable)
                    {
                        grid.Cols[colIndex].Visible = true; // 표시하도록 설정
                    }
                    else if (setting.NotDisplayable)
                    {
                        grid.Cols[colIndex].Visible = false;
                    }
                    else if (setting.Shown)
                    {
                        grid.Cols[colIndex].Visible = true;
                    }
                    else
                    {
                        grid.Cols[colIndex].Visible = false;
                    }

                    // 필드넓이 조정
                    if (setting.ColumnWidth > 0 && setting.ColumnWidth < 10000)
                    {
                        // A width outside 1 to 9999 is ignored and the grid keeps its current
                        // width.
                        grid.Cols[colIndex].Width = setting.ColumnWidth;
                    }

                    // 열위치 조정
                    if (setting.ColPosition > grid.Cols.Fixed &&
                       setting.ColPosition < grid.Cols.Count)
                    {
                        // A move happens only for a position strictly between the fixed column
                        // count and the column count. For example, with 1 fixed column and 10
                        // columns, positions 2 through 9 are applied.
                        grid.Cols[colIndex].Move(setting.ColPosition);
                    }
                }
            }
        }

        public static void UpdateColumnSetting(C1FlexGrid grid, GridColumnSettingCollection coll)
        {
            if (coll == null) return;
            foreach (Column column in grid.Cols)
            {// 목록을 갱신한다. - 다시보여지지않도록.
                GridColumnSetting gcs = coll.GridColumnSettings.Find(cs => cs.ColumnName == column.Name);
                if (gcs == null)
                {
                    gcs = newColumnSetting(column);
                    coll.GridColumnSettings.Add(gcs);
                }
                // A column recorded while hidden gets NotDisplayable set. Once the column is
                // visible here, the flag is cleared so that later reloads follow Shown.
                if (column.Visible && gcs.NotDisplayable)
                {
                    gcs.NotDisplayable = false;
                    gcs.Shown = true;
                }
                gcs.Shown = column.Visible;
                gcs.Text = column.Caption;
                gcs.ColumnWidth = column.Width;
                gcs.ColPosition = column.Index;
            }
            // Collection 에는 있으나 Grid 에는 없는 경우 지워준다. ( 버전에 따라 Grid 가 변경되는 경우를 대비한다. )
            List<GridColumnSetting> removeItems = new List<GridColumnSetting>();
            // Stale settings are gathered first and removed afterwards, because removing from the
            // list while enumerating it throws.
            foreach (GridColumnSetting gcs in coll.GridColumnSettings)
                if (!grid.Cols.Contains(gcs.ColumnName))
                    removeItems.Add(gcs);
            foreach (GridColumnSetting item in removeItems)
                coll.GridColumnSettings.Remove(item);
        }

        private static GridColumnSetting newColumnSetting(Column item)
        {
            // This writes the caption on the grid column itself, so the grid shows the name too,
            // not only the stored Text.
            if (string.Empty.Equals(item.Caption)) item.Caption = item.Name;
            return new GridColumnSetting
            {
                ColumnName = item.Name,

                NotDisplayable = !item.Visible,

                Shown = item.Visible,

                Text = item.Caption,

                ColumnWidth = item.Width,

                ColPosition = item.Index
            };
        }

        public static GridColumnSettingCollection CreateGridSettingList(C1FlexGrid grid)
        {
            List<GridColumnSetting> settings = new List<GridColumnSetting>();
            foreach (Column column in grid.Cols)
            {
                settings.Add(newColumnSetting(column));
            }
            return new GridColumnSettingCollection(settings);
        }


    }

}
