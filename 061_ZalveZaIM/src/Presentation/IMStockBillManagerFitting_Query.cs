/*
 * Filters stock query results for fitting items, and builds the parameters the list query sends to
 * its stored procedure. MakeListPageBySPParmTable packs the page's filter inputs into a one-row
 * table with ItemType fixed at 3. When results come back, OnHandleQueryResult sets a row filter on
 * the returned DataView from the zero-stock flag and the stock status code. It then hands on a
 * filtered copy of the view.
 */
using System;


using TMP  = ZalveZa.Presentation.PresentationQueryPerm;

using System.Data;
using TS.BaseType;
using ZalveZa.IM.Presentation.EntityDataProxy.StoredProcParms.GetEntityInListParms;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 配件库存查询界面
    /// </summary>
    public partial class IMStockBillManagerFitting_Query : TMP
    {
        public IMStockBillManagerFitting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Written only through DisplayZeroStock and read when results arrive, so it must be set
        /// before the query result is handled.
        /// </summary>
        private bool displayZeroStock;

        /// <summary>
        /// 零库存记录显示设定
        /// </summary>
        public bool DisplayZeroStock
        {
            set { displayZeroStock = value; }
        }

        /// <summary>
        /// 查询结果返回事件  --增加查询条件处理
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(ZalveZa.Presentation.HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            // The cast throws InvalidCastException unless the base class left a DataView in
            // ResultData.
            DataView view = (DataView)args.ResultData;

            if (displayZeroStock)      //零库存显示控制
            {
                // When true, only rows with a non-zero main or secondary balance stay. A row with
                // both balances at 0 is removed.
                view.RowFilter = "PureQtyBal<>0 or SndPureQtyBal<>0";
            }
            else
            {
                view.RowFilter = "";
            }

            string stockStatus = this.StockStatusFilter;

            // A non-empty status replaces the filter set above instead of combining with it, so
            // the zero-stock setting then has no effect. Codes other than 0 to 4 keep the earlier
            // filter.
            if (StockStatusFilter != null && StockStatusFilter != "")      //库存状态过滤
            {
                if (stockStatus == "0")   //低于最低库存
                {
                    // Rows with no low limit set in either unit are skipped. For example,
                    // PureQtyBal 5 with LowStorage 10 passes.
                    view.RowFilter = "(LowStorage<>0 or SndLowStorage<>0) and (PureQtyBal<LowStorage or SndPureQtyBal<SndLowStorage)";
                }
                else if (stockStatus == "1")   //缺货
                {
                    view.RowFilter = "(SaftyStorage<>0 or SndSaftyStorage<>0) and (PureQtyBal<SaftyStorage or SndPureQtyBal<SndSaftyStorage)";
                }
                else if (stockStatus == "2")   //库存正常
                {
                    // The comparisons are strict, so a balance exactly equal to LowStorage or
                    // SaftyStorage does not count as normal.
                    view.RowFilter = "(LowStorage<>0 or SndLowStorage<>0) and (SaftyStorage<>0 or SndSaftyStorage<>0) and (PureQtyBal>LowStorage or SndPureQtyBal>SndLowStorage) and (PureQtyBal<SaftyStorage or SndPureQtyBal<SndSaftyStorage)";
                }
                else if (stockStatus == "3")   //库存过高
                {
                    view.RowFilter = "(HightStorage<>0 or SndHightStorage<>0) and (PureQtyBal>HightStorage or SndPureQtyBal>SndHightStorage)";
                }
                else if (stockStatus == "4")   //在途库存
                {
                    view.RowFilter = "(InTransitQty>0 or SndInTransitQty>0)";
                }
            }

            // ToTable copies only the rows that pass the filter. Callers get a fresh unfiltered
            // view over that copy.
            args.ResultData = view.ToTable().DefaultView;
        }

        /// <summary>
        /// 制单据查询用的存储过程参数表
        /// </summary>
        /// <returns></returns>
        protected override System.Data.DataTable MakeListPageBySPParmTable()
        {
            DataTable dataTable = new DataTable("OUT");

            dataTable.Columns.Add("ItemType", typeof(byte));
            dataTable.Columns.Add("ItemNCodeNameFilter", typeof(string));
            dataTable.Columns.Add("ItemNCodeFilter", typeof(string));
            dataTable.Columns.Add("ItemAttrib1Filter", typeof(decimal));
            dataTable.Columns.Add("ItemAttrib2Filter", typeof(decimal));
            dataTable.Columns.Add("ItemAttrib3Filter", typeof(decimal));
            dataTable.Columns.Add("ItemAttrib4Filter", typeof(string));
            dataTable.Columns.Add("ItemAttrib6Filter", typeof(string));
            dataTable.Columns.Add("ItemModelFilter", typeof(string));
            dataTable.Columns.Add("MeterialSeriesNCodeNameFilter", typeof(string));
            dataTable.Columns.Add("StockStatusFilter", typeof(string));

            DataRow dataRow = dataTable.NewRow();

            // ItemType is fixed at 3 for this page.
            dataRow["ItemType"] = 3;
            dataRow["ItemNCodeNameFilter"] = this.ItemNCodeNameFilter;
            dataRow["ItemNCodeFilter"] = this.ItemNCodeFilter;
            // An empty attribute text becomes 0. Null also yields 0, and non-numeric text makes
            // Convert.ToDecimal throw FormatException.
            dataRow["ItemAttrib1Filter"] = this.ItemAttrib1Filter == "" ? 0 : Convert.ToDecimal(this.ItemAttrib1Filter);
            dataRow["ItemAttrib2Filter"] = this.ItemAttrib2Filter == "" ? 0 : Convert.ToDecimal(this.ItemAttrib2Filter);
            dataRow["ItemAttrib3Filter"] = this.ItemAttrib3Filter == "" ? 0 : Convert.ToDecimal(this.ItemAttrib3Filter);
            dataRow["ItemAttrib4Filter"] = this.ItemAttrib4Filter;
            dataRow["ItemAttrib6Filter"] = this.ItemAttrib6Filter;
            dataRow["ItemModelFilter"] = this.ItemModelFilter;
            dataRow["MeterialSeriesNCodeNameFilter"] = this.MeterialSeriesNCodeNameFilter;
            dataRow["StockStatusFilter"] = this.StockStatusFilter;

            dataTable.Rows.Add(dataRow);
            // AcceptChanges marks the single row Unchanged before the table is returned.
            dataTable.AcceptChanges();

            return dataTable;
        }
    }
}
