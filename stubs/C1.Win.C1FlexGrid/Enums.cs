// Stands in for ComponentOne's C1FlexGrid: the setting enums its callers name.
using System;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Only some of C1FlexGrid's members are declared in these enums.
    /// </summary>
    public enum AllowDraggingEnum { None, Both }

    public enum AllowResizingEnum { None, Both }

    public enum AllowSortingEnum { None, SingleColumn }

    public enum FocusRectEnum { None }

    public enum KeyActionEnum { None, MoveDown, MoveAcross }

    public enum SelectionModeEnum { Default, Row, RowRange }

    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }

    public enum VisualStyle { Custom, Office2007Silver }

    public enum CellStyleEnum { Normal, Fixed, Focus, Frozen, GrandTotal, Subtotal0, Subtotal1, Subtotal2 }

    public enum NodeTypeEnum { Parent }

    public enum EditFlags { None }

    [Flags]
    public enum FileFlags
    {
        None = 0,
        IncludeFixedCells = 1,
        VisibleOnly = 2,
        SaveMergedRanges = 4
    }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { XpThemes }
}
