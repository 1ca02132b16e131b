/*
 * Sets which result columns of the item statistics grid are visible from the grouping and display
 * flags of the current ItemStatistics_Criteria. It does this each time the grid finishes building
 * its columns, so the visibility always follows the criteria used for that build.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AM.Adapter;

namespace ItemStatisticsView
{
    internal partial class ItemStatisticsResultGrid : AdapterResultGrid
    {
        #region 重载

        protected override void OnGridColumnBuilt()
        {
            // The base class builds the columns first, so they exist before any visibility is set.
            base.OnGridColumnBuilt();

            ItemStatistics_Criteria criteria = this.Presentation.AdapterCriteria as ItemStatistics_Criteria;

            // Each column is changed only when the grid has a column of that name, so a layout
            // without one of these columns is left as it is.
            if (this.grdMain.Columns.Contains("ItemColor"))
            {
                this.grdMain.Columns["ItemColor"].Visible = criteria.GroupByItemColor;
            }
            if (this.grdMain.Columns.Contains("ItemPropertyNCodeName"))
            {
                this.grdMain.Columns["ItemPropertyNCodeName"].Visible = criteria.GroupByProperty;
            }
            if (this.grdMain.Columns.Contains("ItemNCodeName"))
            {
                this.grdMain.Columns["ItemNCodeName"].Visible = criteria.GroupByItem;
            }
            if (this.grdMain.Columns.Contains("RegionNCodeName"))
            {
                this.grdMain.Columns["RegionNCodeName"].Visible = criteria.GroupByRegion;
            }
            // These last three columns follow the show flags (area, quantity, amount) rather than
            // the grouping flags.
            if (this.grdMain.Columns.Contains("DoorComputePriceQty"))
            {
                this.grdMain.Columns["DoorComputePriceQty"].Visible = criteria.ShowItemArea;
            }
            if (this.grdMain.Columns.Contains("InvoiceQty"))
            {
                this.grdMain.Columns["InvoiceQty"].Visible = criteria.ShowItemQty;
            }
            if (this.grdMain.Columns.Contains("TotalAmountReal"))
            {
                this.grdMain.Columns["TotalAmountReal"].Visible = criteria.ShowItemAmount;
            }
        }

        #endregion
    }
}
