/*
 * Holds the grid and view that show bill lines, and keeps the item object's selected line in step
 * with the grid's focused row. Both focus changes and explicit row moves raise
 * OnGridViewRowChangePress. SetSortOrder restricts sorting to the SNO column, with the direction
 * taken from basic info.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Retail.Object;
using Retail.Util;
using System;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// POSGridView事件抽象类
    /// </summary>
    public abstract class BLPOSGridViewAbstract : IPOSGridViewBiz
    {
        //禁止调用默认构造函数
        private BLPOSGridViewAbstract() { }
        public BLPOSGridViewAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                this.IPOSMainBiz = iposmainbiz;
            }
            catch { throw; }
        }

        /// <summary>
        /// 事件声明
        /// </summary>
        public void CreateEvents()
        { }

        #region IPOSGridViewBiz
        public IPOSMainBiz IPOSMainBiz { get; set; }
        public virtual GridControl GridControl { get; set; }
        public virtual GridView ViewControl { get; set; }

        /// <summary>
        /// SNO是否降序排序
        /// </summary>
        public virtual bool SortOrderDesc { get; set; }

        /// <summary>
        /// Grid行移动
        /// </summary>
        /// <param name="ChangeKey">变化类型</param>
        public virtual void GridViewRowMove(E_GridViewRowChangeKey ChangeKey)
        {
            try
            {
                // Raised here with the change key, but with null arguments from
                // OnFocusedRowChangedEvent, so subscribers must accept both.
                if (OnGridViewRowChangePress != null)
                    OnGridViewRowChangePress(this, new POSGridViewRowChangeEventArgs(ChangeKey));
            }
            catch { throw; }
        }

        /// <summary>
        /// 设置SNO按降序或升序排序
        /// </summary>
        public virtual void SetSortOrder()
        {
            try
            {
                // Without a view or an SNO column, the current sort settings are left untouched.
                if (ViewControl == null) { return; }
                GridColumn gridColumn = this.ViewControl.Columns.ColumnByFieldName("SNO");
                if (gridColumn == null) { return; }

                //清除所有栏位排序
                for (int i = 0; i < ViewControl.Columns.Count; i++)
                {
                    ViewControl.Columns[i].OptionsColumn.AllowSort = DefaultBoolean.False;
                }

                gridColumn.OptionsColumn.AllowSort = DefaultBoolean.True;  //只允许按SNO排序

                BASD bas = VarObject.g_BasInfo.GetBASD("A0161");
                // A0161 field 1 of "0" gives descending order; a missing entry or any other value
                // gives ascending. For example, "1" sorts SNO 1, 2, 3 from the top.
                SortOrderDesc = ((bas != null) && (bas.Field1 == "0")) ? true : false;  //bas != null and bas.Field1="0"  => 降序
                gridColumn.SortOrder = SortOrderDesc ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            }
            catch { throw; }
        }
        #endregion

        public event EventHandler OnGridViewRowChangePress;
        /// <summary>
        /// 获取当前行的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnFocusedRowChangedEvent(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                GridView gridView = (GridView)sender;
                // A negative handle with rows present moves focus to the first row, so a line is
                // selected whenever the grid has any rows.
                if (e.FocusedRowHandle < 0)
                {
                    if (!gridView.RowCount.Equals(0))
                        gridView.FocusedRowHandle = 0;
                }

                //设置当前选中行
                IPOSMainBiz.IPOSItemBiz.SelectPOSD = (POSD)gridView.GetFocusedRow();

                // Only an empty grid clears the selection; otherwise the selection holds the
                // focused row cast to POSD.
                if (e.FocusedRowHandle < 0)
                {
                    if (gridView.RowCount.Equals(0))    //if the list is empty
                        IPOSMainBiz.IPOSItemBiz.SelectPOSD = null;
                }

                if (OnGridViewRowChangePress != null)
                    OnGridViewRowChangePress(sender, null);
            }
            catch (Exception ex)
            {
                // Errors, including a focused row that is not a POSD, are reported through
                // UMessageBox and not rethrown.
                UMessageBox.NotifyErrorStatus(ex);
            }
        }
    }
}
