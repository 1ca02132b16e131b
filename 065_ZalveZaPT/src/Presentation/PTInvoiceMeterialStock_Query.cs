/*
 * Limits a stock query to rows with a positive SndRealPureQtyBal in one fixed warehouse, or, when
 * HeaderNo is set, swaps in a view query keyed on that header number. OnPerformQuery builds the
 * criteria, then OnHandleQueryResult replaces or adds to the returned data.
 */
using System;
using System.Linq;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using System.Data;

namespace ZalveZa.PT.Presentation
{
    public partial class PTInvoiceMeterialStock_Query : PresentationQueryPerm
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string filter = string.Empty;
            // A set HeaderNo makes the base query match nothing, because the real rows are loaded
            // afterwards in OnHandleQueryResult.
            if (HeaderNo != "")
                filter = "0=1";
            else
            {
                // An empty QueryFilter also yields no rows, and the filter is never empty here, so
                // the stock conditions are always appended.
                filter = QueryFilter == "" ? "0=1" : QueryFilter;
                if (filter != "")
                    filter = "(" + filter + ") and SndRealPureQtyBal > 0 and WarehouseNCodeName = '型材仓'and WarehouseNCode = 'XCC' and WarehouseNCodeClassID = 4";
            }
            e.FieldsCriteria = filter;
            base.OnPerformQuery(e);
        }
        /// <summary>
        /// 处理查询结果
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            if (HeaderNo != "")
            {
                // Single quotes are doubled to keep the header number inside the SQL literal, e.g.
                // A'B becomes A''B.
                DataView view = PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(2007701, "PutMeterialHeaderNo='" + (HeaderNo ?? string.Empty).Replace("'", "''") + "'");
                args.ResultData = view;
            }

            if (!args.ResultData.Table.Columns.Contains("RequireQty"))
                args.ResultData.Table.Columns.Add("RequireQty", typeof(Int32));

            if (!args.ResultData.Table.Columns.Contains("Z_Select"))
                args.ResultData.Table.Columns.Add("Z_Select", typeof(bool));

            // Every row is marked selected, while RequireQty stays empty.
            foreach (System.Data.DataRowView drv in args.ResultData)
            {
                drv["Z_Select"] = 1;
            }
        }


    }
}
