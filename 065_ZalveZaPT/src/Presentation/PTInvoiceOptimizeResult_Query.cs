/*
 * Builds query criteria from HeaderNo or STheaderNo, and when both are set replaces the base
 * result with a view query keyed on HeaderNo.
 */
using System;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using System.Data;

namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// 工程材料领料单的查询控件
    /// </summary>
    public partial class PTInvoiceOptimizeResult_Query : PresentationQueryPerm
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string filter = string.Empty;
            if (HeaderNo.ToString() != "")
            {
                // HeaderNo takes priority over STheaderNo, and only OrgCode 10249 filters by it,
                // while other organisations get no rows.
                if (OrgCode == "10249")
                    filter = "PutMeterialHeaderNo='" + HeaderNo.Replace("'", "''") + "'";
                else
                    filter = "0=1";
            }
            else if (string.IsNullOrWhiteSpace(STheaderNo) == false)
                filter = string.Format("({0})", STheaderNo);
            else { filter = "0=1 and SndRealPureQtyBal>0"; }
            // The chosen filter is ANDed onto any existing criteria, e.g. "A=1" plus "0=1" gives
            // "A=1 and 0=1"; STheaderNo is inserted as written.
            e.FieldsCriteria = (e.FieldsCriteria + (string.IsNullOrWhiteSpace(e.FieldsCriteria) ? "" : " and ") + filter);
            base.OnPerformQuery(e);
        }
        /// <summary>
        /// 获取工程领料单明细信息
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
            // This runs only when both values are set, so the result of the HeaderNo branch above
            // is discarded here.
            if (string.IsNullOrWhiteSpace(STheaderNo) == false && HeaderNo.ToString() != "")
            {
                DataView dv = PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(2007702, "PutMeterialHeaderNo='" + HeaderNo.Replace("'", "''") + "'") as System.Data.DataView;
                args.ResultData = dv;
            }
        }
    }
}
