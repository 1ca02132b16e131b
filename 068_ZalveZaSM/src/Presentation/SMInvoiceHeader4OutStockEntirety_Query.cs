/////////////////////////////////////////////////////////////////////////////////////////////
/*
 * 描述: 受订单管理-新增出货通知单 按整单查询类
 */
/////////////////////////////////////////////////////////////////////////////////////////////
using System;
using System.Data;
using System.Linq;
using System.Text;
using ZalveZa.Data;
using ZalveZa;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;
using System.Runtime.CompilerServices;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// Query page for the whole-order mode: it narrows the user's criteria with a fixed outbound
    /// filter and, when configured, hides order details that already have outbound notice lines.
    /// </summary>
    public class SMInvoiceHeader4OutStockEntirety_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4OutStockEntirety_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The criteria arrive as plain strings, and the page position values are carried
            // unchanged into the new event args built at the end.
            string dicFilter = e.FieldsCriteria as string;
            string dicSortField = e.GridCriteria as string;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // The fixed clause is always appended, so after this step the filter is never empty; "
            // And " is added only when the user gave criteria.
            if (dicFilter != "")
            {
                dicFilter = dicFilter + " And ";
            }
            dicFilter = dicFilter + Controls.CustomerListViewModel.QueryFilterString.Filter4OutStockFinishBill;
            long rowType = 0;
            // rowType starts at 0 and is read by ref from settings; only the value 1 turns on the
            // exclusion below.
            AppConfig.Settings.GetConfigValue("SMInvoiceHeader4OutStockType", ref rowType);

            if (rowType == 1)
            {
                // Example: if GetInvoiceItems returns "7,12", the clause becomes "InvoiceDetailID
                // not in ( 7,12 )"; with no matches it returns "0", giving "not in ( 0 )".
                string manufactureInvoiceSN = GetInvoiceItems(dicFilter, dicSortField);
                string idFilter = "InvoiceDetailID not in ( " + manufactureInvoiceSN + " )";

                // The exclusion clause is joined to the second criteria string, with " and " only
                // when that string already holds text.
                if (dicSortField != "")
                    dicSortField = dicSortField + " and ";
                dicSortField = dicSortField + "(" + idFilter + ")";
            }

            base.OnPerformQuery(new PerformQueryEventArgs(dicFilter, dicSortField, toPageIndex, toFirstPage, toLastPage));
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // Base config data is built first and the helper then works on the same args; the two
            // criteria overrides below follow the same order.
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        /// <summary>
        /// 获取满足过滤条件且已生成出货通知单的订单明细ID；
        /// </summary>
        /// <param name="filter">过滤条件；</param>
        /// <param name="sort">附加条件；</param>
        /// <returns>订单明细ID；</returns>
        /// <remarks>
        /// 用于查询后续步骤。
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetInvoiceItems(string filter, string sort)
        {
            StringBuilder idsSB = new StringBuilder(10000);
            // Filter and sort are merged with " and " as SQL conditions, and an empty side is left
            // out of the join.
            string queryFilter = filter;
            if (sort != "")
                queryFilter = queryFilter + (queryFilter == "" ? "" : " and ") + sort;

            int timeOut = 0;
            CYSAREX.Data.Contants.enDataProxyError error = default(CYSAREX.Data.Contants.enDataProxyError);
            string exceptionMessage = "";
            int serverRowCount = 0;

            // Only the InvoiceDetailID column of each returned row is read, so this first pass
            // yields the candidate detail IDs for the merged condition.
            DataView view3 = WSSynCaller.GetOnePage(false, 1000000, "InvoiceDetailID", queryFilter, ref timeOut, ref error, ref exceptionMessage);
            // The error outputs filled by ref are handed to ParseDBReturn after each call, before
            // the returned view is used.
            WinFunction.ParseDBReturn(timeOut, error, exceptionMessage);

            if (view3 != null)
            {
                foreach (DataRow r in view3.Table.Rows)
                {
                    // Null and blank IDs are skipped, so the comma list never holds empty entries.
                    if (r["InvoiceDetailID"] == DBNull.Value)
                        continue;

                    string ser = r["InvoiceDetailID"].ToString().Trim();
                    if (ser == "")
                        continue;

                    if (idsSB.Length > 0)
                        idsSB.Append(",");
                    idsSB.Append(ser);
                }
            }

            // The second query runs only when there are candidates, since an empty IN list would
            // not be valid SQL.
            if (idsSB.Length > 0)
            {
                // distinct keeps each ID once even when several outbound notice lines point at the
                // same detail.
                DataView view = WSSynCaller.DirectQuery("\r\nselect distinct InvoiceDetailID from SMInvoiceOutStockDetail\r\nwhere InvoiceDetailID in( " + idsSB.ToString() + " ) ", "", ref timeOut, ref error, ref exceptionMessage, ref serverRowCount);
                WinFunction.ParseDBReturn(timeOut, error, exceptionMessage);

                if (view != null)
                {
                    // The builder is cleared so it now holds only candidate IDs found in
                    // SMInvoiceOutStockDetail; for example, candidates 5,7,9 with only 7 present
                    // give "7".
                    idsSB.Length = 0;
                    foreach (DataRow r in view.Table.Rows)
                    {
                        if (r["InvoiceDetailID"] == DBNull.Value)
                            continue;

                        string dic = r["InvoiceDetailID"].ToString().Trim();
                        if (dic == "")
                            continue;

                        if (idsSB.Length > 0)
                            idsSB.Append(",");
                        idsSB.Append(dic);
                    }
                }
            }

            // Returning "0" keeps the caller's NOT IN clause syntactically valid when nothing
            // matched.
            if (idsSB.Length == 0)
                return "0";
            return idsSB.ToString();
        }

    }
}
