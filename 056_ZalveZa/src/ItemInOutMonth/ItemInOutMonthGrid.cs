/*
 * Shows or hides result grid columns to match the choices on the monthly in/out statistics
 * criteria. Once the grid columns are built, it reads the grouping and display flags from the
 * criteria object attached to the presentation. It then sets the visibility of each matching
 * column, and any column not present in the grid is skipped.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Presentation;


namespace ItemInOutMonth
{
    /// <summary>
    /// ResultGrid的界面控制
    /// </summary>
    internal partial class ItemInOutMonthGrid : AdapterResultGrid
    {
        #region 界面控制

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // The flags are read when the columns are built, so a criteria change only shows once
            // the columns are built again.
            ZalveZa.AM.Adapter.ItemInOutMonthStatistics_Criteria ccc = this.Presentation.AdapterCriteria as ZalveZa.AM.Adapter.ItemInOutMonthStatistics_Criteria;

            // 隐藏商品属性(颜色)列
            if (this.grdMain.Columns.Contains("ItemPropertyNCodeName"))
            {
                // The Contains check keeps a layout that lacks this column from failing when
                // Visible is set on the name lookup.
                this.grdMain.Columns["ItemPropertyNCodeName"].Visible = ccc.GroupByProperty;
            }

            // 隐藏商品列
            if (this.grdMain.Columns.Contains("ItemNCodeName"))
            {
                this.grdMain.Columns["ItemNCodeName"].Visible = ccc.GroupByItem;
            }

            // 隐藏数量列
            if (this.grdMain.Columns.Contains("Begin_InvoiceQty"))
            {
                // All four quantity columns (begin, in, out and end) follow the single ShowItemQty
                // flag, so they are shown or hidden together.
                this.grdMain.Columns["Begin_InvoiceQty"].Visible = ccc.ShowItemQty;
            }

            if (this.grdMain.Columns.Contains("In_InvoiceQty"))
            {
                this.grdMain.Columns["In_InvoiceQty"].Visible = ccc.ShowItemQty;
            }

            // 隐藏数量列
            if (this.grdMain.Columns.Contains("Out_InvoiceQty"))
            {
                this.grdMain.Columns["Out_InvoiceQty"].Visible = ccc.ShowItemQty;
            }

            // 隐藏数量列
            if (this.grdMain.Columns.Contains("End_InvoiceQty"))
            {
                this.grdMain.Columns["End_InvoiceQty"].Visible = ccc.ShowItemQty;
            }


            // 隐藏面积列
            if (this.grdMain.Columns.Contains("Begin_DoorComputePriceQty"))
            {
                // Likewise, the four area columns all follow ShowItemArea together.
                this.grdMain.Columns["Begin_DoorComputePriceQty"].Visible = ccc.ShowItemArea;
            }

            if (this.grdMain.Columns.Contains("In_DoorComputePriceQty"))
            {
                this.grdMain.Columns["In_DoorComputePriceQty"].Visible = ccc.ShowItemArea;
            }

            // 隐藏面积列
            if (this.grdMain.Columns.Contains("Out_DoorComputePriceQty"))
            {
                this.grdMain.Columns["Out_DoorComputePriceQty"].Visible = ccc.ShowItemArea;
            }

            // 隐藏面积列
            if (this.grdMain.Columns.Contains("End_DoorComputePriceQty"))
            {
                this.grdMain.Columns["End_DoorComputePriceQty"].Visible = ccc.ShowItemArea;
            }
        }

        #endregion
    }
}
