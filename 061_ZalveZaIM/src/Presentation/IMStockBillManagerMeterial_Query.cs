/*
 * Supplies the material stock query screen, building the stored-procedure parameters from its
 * filter properties and post-filtering the rows that come back. MakeListPageBySPParmTable packs
 * the filters into a one-row table, and OnPerformQuery forwards each query request unchanged.
 * OnHandleQueryResult then narrows the returned view by the zero-stock flag and the stock-status
 * code, keeps that view for DTDataSource, and replaces the result with a table holding only the
 * matching rows.
 */
using System;
using System.Data;
using ZalveZa.Presentation;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// Presentation Component - IMStockBillManagerMeterial(公司库存管理(物料))
    /// </summary>
    public partial class IMStockBillManagerMeterial_Query : PresentationQueryPerm
    {
        public IMStockBillManagerMeterial_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 获取数据源引用
        /// </summary>
        public DataView DTDataSource
        {
            // Holds the filtered view from the last OnHandleQueryResult call, so it is null until
            // a result has been handled.
            [System.Diagnostics.DebuggerStepThrough]
            get { return _dTDataSource; }
        }

        /// <summary>
        /// 是否显示零库存
        /// </summary>
        public Boolean DisplayZeroStock
        {
            // Write-only; the value is read only when the next query result is handled.
            [System.Diagnostics.DebuggerStepThrough]
            set { _displayZeroStock = value; }
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The arguments are rebuilt from the same five values, so the base query receives
            // exactly what the caller asked for.
            string fieldsCriteria = (string)(e.FieldsCriteria);
            string gridCriteria = (string)(e.GridCriteria);
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            // The base result must be a DataView, or this cast throws InvalidCastException.
            _dTDataSource = (DataView)(args.ResultData);

            // When true, only rows where either balance is non-zero remain, for example PureQtyBal
            // 0 with SndPureQtyBal 5 passes.
            if (_displayZeroStock)
                _dTDataSource.RowFilter = "PureQtyBal<>0 or SndPureQtyBal<>0";
            else
                _dTDataSource.RowFilter = "";

            // A matching status code replaces the zero-stock filter rather than combining with it.
            // Any other code keeps that filter. Every status test requires the primary and Snd
            // columns to both qualify.
            switch (StockStatusFilter)
            {
                case "4":
                    _dTDataSource.RowFilter = "InTransitQty>0 and SndInTransitQty>0";
                    break;

                case "3":
                    _dTDataSource.RowFilter = "HightStorage<>0 and SndHightStorage<>0 and PureQtyBal>HightStorage and SndPureQtyBal>SndHightStorage";
                    break;

                case "1":
                    _dTDataSource.RowFilter = "SaftyStorage<>0 and SndSaftyStorage<>0 and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage";
                    break;

                case "0":
                    _dTDataSource.RowFilter = "LowStorage<>0 and SndLowStorage<>0 and PureQtyBal<LowStorage and SndPureQtyBal<SndLowStorage";
                    break;

                case "2":
                    // Code "2" keeps rows strictly between low and safety stock, for example low
                    // 10, safety 50, balance 30 passes, while balance 10 fails.
                    _dTDataSource.RowFilter = "LowStorage<>0 and SndLowStorage<>0 and SaftyStorage<>0 and SndSaftyStorage<>0 and PureQtyBal>LowStorage and SndPureQtyBal>SndLowStorage and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage";
                    break;
            }

            // ToTable copies only the rows that pass RowFilter, so consumers get a view with no
            // filter over the reduced set.
            args.ResultData = _dTDataSource.ToTable().DefaultView;
        }

        /// <summary>
        /// Serialization method of the Parameter of type DataTable.
        /// </summary>
        protected override DataTable MakeListPageBySPParmTable()
        {
            // The result is a single-row table named "OUT", with one column per procedure
            // parameter and its type.
            DataTable ResultDbParmsOut = new DataTable("OUT");
            ResultDbParmsOut.Columns.Add("ItemType", typeof(Byte));
            ResultDbParmsOut.Columns.Add("ItemNCodeNameFilter", typeof(string));
            ResultDbParmsOut.Columns.Add("ItemNCodeFilter", typeof(string));
            ResultDbParmsOut.Columns.Add("ItemAttrib1Filter", typeof(decimal));
            ResultDbParmsOut.Columns.Add("ItemAttrib2Filter", typeof(decimal));
            ResultDbParmsOut.Columns.Add("ItemAttrib3Filter", typeof(decimal));
            ResultDbParmsOut.Columns.Add("ItemAttrib4Filter", typeof(string));
            ResultDbParmsOut.Columns.Add("ItemAttrib6Filter", typeof(string));
            ResultDbParmsOut.Columns.Add("ItemModelFilter", typeof(string));
            ResultDbParmsOut.Columns.Add("MeterialSeriesNCodeNameFilter", typeof(string));
            ResultDbParmsOut.Columns.Add("StockStatusFilter", typeof(string));
            ResultDbParmsOut.Columns.Add("WarehouseNCodeID", typeof(Int64));

            DataRow DRowDbParms = ResultDbParmsOut.NewRow();
            // The item type is fixed at 1 for every query from this class.
            DRowDbParms["ItemType"] = 1;
            DRowDbParms["ItemNCodeNameFilter"] = ItemNCodeNameFilter;
            DRowDbParms["ItemNCodeFilter"] = ItemNCodeFilter;
            // An empty filter becomes 0, and non-numeric text makes Convert.ToDecimal throw
            // FormatException.
            DRowDbParms["ItemAttrib1Filter"] = (ItemAttrib1Filter == "") ? 0 : Convert.ToDecimal(ItemAttrib1Filter);
            DRowDbParms["ItemAttrib2Filter"] = (ItemAttrib2Filter == "") ? 0 : Convert.ToDecimal(ItemAttrib2Filter);
            DRowDbParms["ItemAttrib3Filter"] = (ItemAttrib3Filter == "") ? 0 : Convert.ToDecimal(ItemAttrib3Filter);
            DRowDbParms["ItemAttrib4Filter"] = ItemAttrib4Filter;
            DRowDbParms["ItemAttrib6Filter"] = ItemAttrib6Filter;
            DRowDbParms["ItemModelFilter"] = ItemModelFilter;
            DRowDbParms["MeterialSeriesNCodeNameFilter"] = MeterialSeriesNCodeNameFilter;
            DRowDbParms["StockStatusFilter"] = StockStatusFilter;
            // With an empty warehouse filter the column stays DBNull. Inside the check only the
            // Convert.ToInt64 branch can run.
            if (WarehouseNCodeIDFilter != "")
                DRowDbParms["WarehouseNCodeID"] = (WarehouseNCodeIDFilter == "") ? 0 : Convert.ToInt64(WarehouseNCodeIDFilter);
            ResultDbParmsOut.Rows.Add(DRowDbParms);
            // AcceptChanges marks the row Unchanged before the table is returned.
            ResultDbParmsOut.AcceptChanges();

            return ResultDbParmsOut;
        }
    }
}
