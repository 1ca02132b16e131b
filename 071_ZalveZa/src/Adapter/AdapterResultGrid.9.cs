/*
 * Wires the main grid's quick filter and quick sort, supplies column values for header filter
 * popups, gathers values from newly added rows, and detaches or reattaches the cell double-click
 * handler. When scroll paging is on, ApplyFilter hands the row filter to the presentation for a
 * data refresh; otherwise it replaces the filter so that rows carrying an aggregate-type value are
 * hidden. CancelGridEvent and RestoreGridEvent share the knm counter and the knn flag to track
 * whether the double-click handler is detached.
 */
using System;

using System.Linq;
using System.Xml.Serialization;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Data;

using ZalveZa.UIBase;

using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZalveZa.ConstantsStyle;
using ZalveZa.UIControl;
using ZalveZa.ConstantsPrompt;
using ZalveZa.AppConfig;

namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid : IAdapterResult
    {

        #region 初始化部分

        void ApplyFilter(object sender, ZalveZa.UIControl.ApplyFilterEventArgs e)
        {

            if (Presentation != null && Presentation.ScrolPagingMode)
            {
                // In paging mode a sort-only action returns here without refreshing. A filter
                // action goes to Presentation.RefreshData with knl true only for that call, and
                // finally resets knl even if the refresh throws.
                if (e.NewSort != ZalveZa.UIControl.TSDataGridView.enQuickFilterSortActionType.NoSort)
                {
                    return;
                }

                // å®žé™…æ‰§è¡Œè¿‡æ»¤
                try
                {
                    knl = true;
                    Presentation.RefreshData(e.RowFilter, "");
                }
                finally
                {
                    knl = false;
                }
                return;
            }

            // Outside paging mode the user's filter text is discarded: it is emptied when kne is
            // false, when there is no data source, or when the table lacks the aggregate-type
            // column.
            if (kne == false || grdMain.DataSource == null) { e.RowFilter = String.Empty; return; }

            if (grdMain.DataSource.Table.Columns.Contains(WinFunction.AggregateRowTypeFieldName) == false)
            {
                e.RowFilter = String.Empty;
                return;
            }

            // Otherwise only rows whose aggregate-type column is null stay visible.
            e.RowFilter = WinFunction.AggregateRowTypeFieldName + " is null";

        }

        void SetQuickFilter(Boolean allowQuickFilter)
        {

            grdMain.SetQuickFilter(allowQuickFilter);
        }

        void ClearQuickFilter()
        {
            grdMain.ClearQuickFilter();
        }

        bool UpdateQuickSort(bool allowQuickSort)
        {
            bool quickSortEnabled = false;
            // Quick sort is turned on only when the caller allows it and _args has column quick
            // filtering enabled; the result tells the caller which state was applied.
            if (allowQuickSort && _args.DGColumnQuickFilterEnabled)
            {
                quickSortEnabled = true;
            }
            SetQuickSort(quickSortEnabled);
            return quickSortEnabled;
        }

        void SetQuickSort(bool allowQuickSort)
        {
            Boolean isForbidQuickFilterSort = false;
            // The local false is passed by ref as the starting value, and a true setting overrides
            // the caller and keeps quick sort off.
            Settings.GetConfigValue("TSForbidQuickFilterSort", ref isForbidQuickFilterSort);
            grdMain.SetQuickSort(allowQuickSort && (isForbidQuickFilterSort == false));
        }


        void grdMain_BeforeColumnHeaderFilterSortShow(object sender, TSBeforeColumnHeaderFilterSortShowArgs e)
        {

            if (Presentation == null) { return; }
            Boolean isTervinalValue = false;
            // Presentation builds the popup's value table from the column name and its current
            // filter. The terminal flag and the table are both handed back through the event args.
            DataTable dt = Presentation.GetColumnValuesFromGridProvider(e.ColumnName, e.ColumnFilter, out isTervinalValue);
            e.IsTermianlValue = isTervinalValue;
            e.ColumnTable = dt;
        }
        #endregion

        #region 多行选择部分

        /// <summary>
        /// 获取新增行的SourceDetailColumnName指定列的值
        /// </summary>
        /// <param name="SourceDetailColumnName"></param>
        /// <returns></returns>
        ///增加连接符 逗号（因为调用方有些未处理）
        ///如果值为空 不添加。
        public string GetRefSourceDetailIDValue(string SourceDetailColumnName)
        {


            string sourceDetailIDValue = "";

            DataTable dt = grdMain.DataSource.Table;

            if (dt == null) { return ""; }
            if (dt.Columns.Contains(SourceDetailColumnName) == false) { return ""; }

            foreach (DataRow row in dt.Rows)
            {
                // Only rows in Added state count, and blank values are skipped. Three added rows
                // holding "5", " " and "7" give "5,7", and no qualifying rows give "".
                if (row.RowState != DataRowState.Added) { continue; }
                if (row[SourceDetailColumnName].ToString().Trim() == "") { continue; }

                sourceDetailIDValue = sourceDetailIDValue + (sourceDetailIDValue == "" ? "" : ",") + (row[SourceDetailColumnName].ToString().Trim());
            }


            return sourceDetailIDValue;

        }

        #endregion

        #region 内部枚举/方法

        void CancelGridEvent()
        {
            // Below 1 the handler is still attached. Setting knm to 1 rather than incrementing
            // means repeated calls detach it only once.
            if (knm < 1)
            {
                grdMain.CellDoubleClick -= new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
                knm = 1;
                knn = true;
            }
        }

        void RestoreGridEvent()
        {
            // Reattaches unconditionally and decrements knm, so one Cancel and Restore pair brings
            // knm back to 0 and lets the next Cancel detach again.
            grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
            knm--;
            knn = false;
        }

       
        #endregion

    }
}
