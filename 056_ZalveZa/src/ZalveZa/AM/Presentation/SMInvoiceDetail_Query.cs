/*
 * Runs a paged query limited to the invoice detail IDs held by the page, then takes the
 * BOMHeaderID of each row returned. It passes that list to
 * SMCommonFunction.FunctionForGetParmValue, which fills the dictionary of tables that DetailTables
 * exposes. The caller's fields criteria passes through unchanged, but its grid criteria is
 * replaced. Each config hook lets the base fill its args first and then lets DoorParmColumnHelper
 * work on them.
 */
namespace ZalveZa.AM.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using ZalveZa.PageCommon;
    using ZalveZa.Plugin;
    using ZalveZa.Presentation;
    
    public partial class SMInvoiceDetail_Query : PresentationQuery
    {
        public SMInvoiceDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// The dictionary is reassigned only when a result has at least one row, so it holds the
        /// tables from the last non-empty result.
        /// </summary>
        internal Dictionary<long, DataTable> DetailTables
        {
            get { return _dicResultDataTable; }
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsStatement = e.FieldsCriteria;
            string gridStatement;
            if (!string.IsNullOrEmpty(this.InvoiceDetailIDs))
            {
                // The IDs string goes into the IN clause as it stands, so it must already be a
                // comma-separated list, e.g. "3,7" gives "InvoiceDetailID in (3,7)".
                gridStatement = "InvoiceDetailID in (" + this.InvoiceDetailIDs + ")";
            }
            else
            {
                // 1=2 is never true, so with no IDs the query returns no rows instead of every
                // detail row.
                gridStatement = "1=2";
            }
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            // Only the grid criteria differs from the incoming args; the paging values are passed
            // on as received.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsStatement, gridStatement, toPageIndex, toFirstPage, toLastPage));
        }
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
            DataView resultView = args.ResultData;
            DataView spView = args.SPOutData;
            int currentPageIndex = args.ToPageIndex;
            int pageTotalCount = args.PageTotalCount;
            // A null or empty result skips reprocessing, which leaves DetailTables as it was after
            // the previous query.
            if ((resultView != null) && (resultView.Count > 0))
            {
                List<string> lstBOMHeaderIDs = new List<string>();
                int loopObjectCount = resultView.Count;
                for (int loopIndex = 0; (loopIndex < loopObjectCount); loopIndex = (loopIndex + 1))
                {
                    // Rows whose BOMHeaderID is DBNull are skipped and duplicates are kept, so
                    // rows with 5, null and 5 give ["5", "5"].
                    if ((resultView[loopIndex]["BOMHeaderID"] != System.DBNull.Value))
                    {
                        lstBOMHeaderIDs.Add(resultView[loopIndex]["BOMHeaderID"].ToString());
                    }
                }
                this.ReprocessingSPReturnOutParameter(lstBOMHeaderIDs);
            }
            args.ResultData = resultView;
            args.SPOutData = spView;
            args.ToPageIndex = currentPageIndex;
            args.PageTotalCount = pageTotalCount;
        }
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
        private DataView ReprocessingSPReturnOutParameter(List<string> lstBOMHeaderIDs)
        {
            DataTable SPOutData;
            // Both out parameters are assigned by the call, and the second replaces the dictionary
            // field that DetailTables returns.
            CommonFunction.SMCommonFunction.FunctionForGetParmValue(lstBOMHeaderIDs, out SPOutData, out _dicResultDataTable);
            return SPOutData.DefaultView;
        }
    }
}
