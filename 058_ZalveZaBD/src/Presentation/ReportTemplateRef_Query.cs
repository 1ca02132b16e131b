/*
 * Runs the report-template list query for one business object and fills in display columns on the
 * results. OnPerformQuery adds a fixed filter built from PageParms, so BizObjID and IsQueryPage
 * must be present before a query runs. After the base class returns rows, OnHandleQueryResult adds
 * and fills the ReportTemplateTypeName column. It fills it from template types gathered by a
 * raised event, then fills a PrinterName column from one batch printer lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.ConfigData.UCControlConfigData;
using ZalveZa.ConfigData.Function;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.DataBindHelper;
using ZalveZa.PageCommon.HelperFunction;
using ZalveZa.Presentation;
using System.Drawing.Printing;
using ZalveZa.ReportExt;

namespace ZalveZa.BD.Presentation
{
    public class ReportTemplateRef_Query : PresentationQuery
    {
        public ReportTemplateRef_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria = (string)e.FieldsCriteria;
            string strGridCriteria = (string)e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bFirstPage = e.ToFirstPage;
            bool bLastPage = e.ToLastPage;
            // The joining "and" is added only when earlier criteria exist, so an empty grid filter
            // does not start with a dangling "and".
            if (strGridCriteria != "")
            {
                strGridCriteria = strGridCriteria + " and ";
            }

            // With BizObjID 5 and IsQueryPage 1 this appends " BizObjID = 5 and IsQueryPage=1 and
            // ReportInfoID is NULL". The page parameter values go into the text exactly as stored.
            strGridCriteria = strGridCriteria + string.Format(" BizObjID = {0} and IsQueryPage={1} and ReportInfoID is NULL", this.PageParms["BizObjID"], this.PageParms["IsQueryPage"]);

            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria,
                iToPageIndex, bFirstPage, bLastPage));
        }

        /// <summary>
        /// True only when the key exists and its value is exactly "1". A missing key, "0" or any
        /// other value gives false.
        /// </summary>
        protected bool IsQueryPage
        {
            get
            {
                if (this.PageParms.ContainsKey("IsQueryPage") && PageParms["IsQueryPage"] == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base call comes first so that ResultData holds the fetched rows before the extra
            // columns are added.
            base.OnHandleQueryResult(args);

            DataView dv = args.ResultData;
            DataView spOutData_local = args.SPOutData;
            int iToPageIndex = args.ToPageIndex;
            int iPageTotalCount = args.PageTotalCount;

            // The column is added only when absent, so handling a second result on the same table
            // does not fail on a duplicate column name.
            if (!dv.Table.Columns.Contains("ReportTemplateTypeName"))
            {
                dv.Table.Columns.Add("ReportTemplateTypeName", typeof(string));
            }

            // BizObjID is parsed with int.Parse, which throws if the parameter is missing or not
            // numeric. The last argument is the opposite of IsQueryPage.
            ZalveZa.BaseType.RequestReportTemplateTypeArgs argsReportTemplate
                = new ZalveZa.BaseType.RequestReportTemplateTypeArgs(ZalveZa.ReportExt.Helper.SysReportFlag, int.Parse(this.PageParms["BizObjID"]), !IsQueryPage);

            // Handlers of this event are expected to fill ReportTemplateTypes, which the loop
            // below reads by ID.
            ZalveZa.BaseType.RequestReport.RaiseReportTemplateTypeEvent(argsReportTemplate);

            foreach (DataRowView drv in dv)
            {
                // A null or zero type ID gets the fixed label. A nonzero ID with no matching type
                // leaves the name empty.
                int ReportTemplateTypeId = 0;
                if (drv["ReportTemplateTypeID"] != DBNull.Value)
                {
                    ReportTemplateTypeId = int.Parse(drv["ReportTemplateTypeID"].ToString());
                }

                if (ReportTemplateTypeId != 0)
                {
                    ReportTemplateType rtt = argsReportTemplate.ReportTemplateTypes[ReportTemplateTypeId];
                    if (rtt != null)
                    {
                        drv["ReportTemplateTypeName"] = rtt.ReportTemplateTypeName;
                    }
                }
                else
                {
                    drv["ReportTemplateTypeName"] = "默认";
                }
            }

            if (!dv.Table.Columns.Contains("PrinterName"))
            {
                dv.Table.Columns.Add("PrinterName", typeof(string));
            }

            if (dv.Count > 0)
            {
                try
                {
                    List<int> arrTemlateIDs = new List<int>();
                    // This loop reads every row of the underlying table, not only the rows the
                    // view shows.
                    foreach (DataRow drTemplate in dv.Table.Rows)
                    {
                        int ReportTemplateID = int.Parse(drTemplate["ReportTemplateID"].ToString());
                        arrTemlateIDs.Add(ReportTemplateID);
                    }

                    DataTable dt = global::BD.PrinterManager.Select(arrTemlateIDs);
                    // A separate view is filtered so that changing its RowFilter does not alter
                    // the view handed back in args.
                    DataView dv_ptName = new DataView(dv.Table);
                    foreach (DataRow dr in dt.Rows)
                    {
                        int templatid = int.Parse(dr["ReportTemplateID"].ToString());
                        dv_ptName.RowFilter = string.Format("ReportTemplateID={0}", templatid);
                        // Only the first row matching the ID is written. If the filter matches
                        // nothing, indexing throws and the catch below handles it.
                        dv_ptName[0]["PrinterName"] = dr["PrinterName"];
                    }
                }
                catch (Exception ex)
                {
                    // Any failure stops filling printer names partway, but the result is still
                    // passed back below.
                    WinFunction.DealWithError(ex);
                }
            }

            args.ResultData = dv;
            args.SPOutData = spOutData_local;
            args.ToPageIndex = iToPageIndex;
            args.PageTotalCount = iPageTotalCount;
        }
    }
}
