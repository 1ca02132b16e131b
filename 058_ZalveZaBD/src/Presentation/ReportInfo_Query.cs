/*
 * Narrows a report list query and adds display columns to its results. OnPerformQuery appends
 * business-object and page-type conditions from the page parameters to the grid criteria, then
 * hands a new argument object to the base query. After the base result handling runs,
 * OnHandleQueryResult adds ReportTemplateTypeName and PrinterName columns if they are missing. It
 * fills the first from a template-type lookup raised through RequestReport and the second from one
 * batch printer lookup keyed by ReportTemplateID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.ReportExt;
using ZalveZa.Presentation;
using ZalveZa.ReportExt.Implement;
using ZalveZa.Helper;

namespace ZalveZa.BD.Presentation
{
    /// <summary>
    /// 报表
    /// </summary>
    public class ReportInfo_Query : PresentationQuery
    {
        public ReportInfo_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // The joining "and" is added only when other criteria exist, so an empty criteria
            // string does not start with "and".
            if (gridCriteria != "")
            {
                gridCriteria += " and ";
            }
            // Page parameter values are inserted as they stand, so "Name='x'" with BizObjID 5 and
            // IsQueryPage 1 becomes "Name='x' and  BizObjID = 5 and IsQueryPage=1 and ReportInfoID
            // is not NULL".
            gridCriteria += string.Format(" BizObjID = {0} and IsQueryPage={1} and ReportInfoID is not NULL", PageParms["BizObjID"], PageParms["IsQueryPage"]);
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            DataView resultData = args.ResultData;
            DataView spOutData = args.SPOutData;
            int toPageIndex = args.ToPageIndex;
            int pageTotalCount = args.PageTotalCount;

            //处理打印模板
            if (!resultData.Table.Columns.Contains("ReportTemplateTypeName"))
            {
                resultData.Table.Columns.Add("ReportTemplateTypeName", typeof(string));
            }

            # region //将打印模板名称修改为默认值
            // The third argument is true when this is not a query page, as read by the IsQueryPage
            // property.
            RequestReportTemplateTypeArgs reportTemplateTypeArgs = new RequestReportTemplateTypeArgs(ZalveZa.ReportExt.Helper.SysReportFlag, 99999, this.IsQueryPage == false);
            RequestReport.RaiseReportTemplateTypeEvent(reportTemplateTypeArgs);
            foreach (System.Data.DataRowView row in resultData)
            {
                int reportTemplateTypeID = 0;
                if (row["ReportTemplateTypeID"] != DBNull.Value)
                {
                    reportTemplateTypeID = int.Parse(row["ReportTemplateTypeID"].ToString());
                }

                // A null or zero type ID shows "默认". A nonzero ID with no matching type leaves the
                // name cell unset.
                if (reportTemplateTypeID != 0)
                {
                    ReportTemplateType reportTemplateType = reportTemplateTypeArgs.ReportTemplateTypes[reportTemplateTypeID];
                    if (reportTemplateType != null)
                    {
                        row["ReportTemplateTypeName"] = reportTemplateType.ReportTemplateTypeName;
                    }
                }
                else
                {
                    row["ReportTemplateTypeName"] = "默认";
                }
            }
            # endregion

            if (!resultData.Table.Columns.Contains("PrinterName"))
            {
                resultData.Table.Columns.Add("PrinterName", typeof(string));
            }

            if (resultData.Count > 0)
            {
                try
                {
                    //批量查询此次UI查询出的报表模板
                    List<int> reportTemplateIDs = new List<int>();
                    // This loop reads every row of the underlying table rather than the view. A
                    // null ReportTemplateID makes int.Parse throw, which is caught and reported
                    // below.
                    foreach (DataRow rowView in resultData.Table.Rows)
                    {
                        int reportTemplateID = int.Parse(rowView["ReportTemplateID"].ToString());
                        reportTemplateIDs.Add(reportTemplateID);
                    }
                    DataTable reportTemplates = global::BD.PrinterManager.Select(reportTemplateIDs);

                    // A separate view is used so that changing its RowFilter does not alter the
                    // filtering of the view handed back in args.
                    DataView dv = new DataView(resultData.Table);

                    foreach (DataRow rowView in reportTemplates.Rows)
                    {
                        int reportTemplateID = int.Parse(rowView["ReportTemplateID"].ToString());

                        dv.RowFilter = string.Format("ReportTemplateID={0}", reportTemplateID);
                        // Only the first row with a matching ReportTemplateID gets the printer
                        // name.
                        dv[0]["PrinterName"] = rowView["PrinterName"];

                    }
                }
                catch (Exception ex)
                {
                    // After an error, printer names assigned before the failure stay in the table.
                    WinFunction.DealWithError(ex);
                }
            }

            // resultData is the same view that was modified in place, and the other values are
            // written back unchanged.
            args.ResultData = resultData;
            args.SPOutData = spOutData;
            args.ToPageIndex = toPageIndex;
            args.PageTotalCount = pageTotalCount;
        }

        protected bool IsQueryPage
        {
            get
            {
                // A missing key or any value other than "1", such as "0", gives false.
                if (this.PageParms.ContainsKey("IsQueryPage") && this.PageParms["IsQueryPage"] == "1")
                    return true;
                return false;
            }
        }
    }
}
