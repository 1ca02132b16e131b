/*
 * Drives a query page for manager approval of invoice headers, built on PresentationQueryPerm
 * hooks. Before a report prints, it narrows the data to the checked rows, pads them to full pages
 * and gathers each page's detail notes onto that page's last row. Queries get a customer list
 * filter ANDed onto the grid criteria, and the overview fields gain CustomerNCodeID. Toolbar
 * actions pick one of two log builders, which copy the checked invoices, one row per invoice
 * number, into a change table and pass it with a bill code to ExecuteProgress.ExecuteNewLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Plugin;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4ManagerApprove_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4ManagerApprove_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Result grid adapter cast from AdapterResult, fetched on first use by OnPerformQuery and
        /// both log builders and then reused; the as cast gives null if the adapter is of another
        /// type.
        /// </summary>
        private SMInvoiceHeader4ManagerApprove_Result _Result;
        private SMInvoiceHeader4ManagerApprove_Criteria _Criteria;
        /// <summary>
        /// Holds the report args last prepared by OnRequestReportArgsReady, stored only after the
        /// base handler has run.
        /// </summary>
        private RequestReportArgs _ReportArgs;
        private string _CustomerCriterial;

        public string CustomerCriterial
        {
            set { _CustomerCriterial = value; }
        }

        /// <summary>
        /// Rewrites table 0 of the report data in place before the base handler sees it, so the
        /// base works on the filtered, padded and annotated rows. When DataSource is null the data
        /// is left alone and only the base call and the store happen.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            DataTable dtBodyTable = null;
            DataTable dtDataTableHeader = null;
            string dtDetailDescription = null;
            int bodyRowsCountAPageMax = 0;
            DataRow drHeader = null;
            int i = 0;
            int rowsCount = 0;
            string strValueTemp = "";

            if (args.DataSource != null)
            {
                dtDataTableHeader = args.DataSource.Tables[0];

                // Rows with Z_Select = 1 are the checked ones; they are copied into a clone that
                // shares the table's schema.
                DataView dvHeader = new DataView(dtDataTableHeader);
                dvHeader.RowFilter = "Z_Select = 1";

                dtBodyTable = args.DataSource.Tables[0].Clone();
                foreach (DataRowView drxEach in dvHeader)
                {
                    dtBodyTable.ImportRow(drxEach.Row);
                }

                // The table is replaced by the checked rows only when at least one is checked;
                // with none checked every row stays in the report.
                if (dtBodyTable.Rows.Count > 0)
                {
                    dtDataTableHeader.Clear();
                    foreach (DataRow drEach in dtBodyTable.Rows)
                    {
                        dtDataTableHeader.ImportRow(drEach);
                    }
                }

                // Both columns are added only if missing, so running this again on the same table
                // does not fail on a duplicate column name.
                if (!dtDataTableHeader.Columns.Contains("DetailDescription_PageTotal"))
                {
                    dtDataTableHeader.Columns.Add("DetailDescription_PageTotal", typeof(string));
                }
                if (!dtDataTableHeader.Columns.Contains("isDisplayInReport"))
                {
                    dtDataTableHeader.Columns.Add("isDisplayInReport", typeof(byte));
                }

                drHeader = args.ReportTemplateConfig;
                // Paging runs only when the template row has a Description column, which holds the
                // rows per page as text, with 23 as the fallback.
                if (drHeader != null && drHeader.Table.Columns.Contains("Description"))
                {
                    bodyRowsCountAPageMax = 23;
                    try
                    {
                        bodyRowsCountAPageMax = Convert.ToInt32(drHeader["Description"].ToString().TrimEnd());
                        // When the row count is an exact multiple of the page size, no blank rows
                        // are added (e.g. 23 rows with size 23 gives 0 blanks). A size of 0 throws
                        // here, the catch sets the size back to 23 and no rows are padded.
                        int emptyRowsCount = (bodyRowsCountAPageMax - dtDataTableHeader.Rows.Count % bodyRowsCountAPageMax) % bodyRowsCountAPageMax;
                        // With 30 rows and size 23 the padding is (23 - 30 % 23) % 23 = 16 blank
                        // rows, giving 46 rows or two full pages. Description text that is not an
                        // integer also lands in the catch, so no padding is done.
                        for (int j = 0; j < emptyRowsCount; j++)
                        {
                            DataRow drEmpty = dtDataTableHeader.NewRow();
                            dtDataTableHeader.Rows.Add(drEmpty);
                        }
                    }
                    catch
                    {
                        bodyRowsCountAPageMax = 23;
                    }

                    // strValueTemp gathers the notes of the current page; numbering uses the row's
                    // position in the whole table, so the second page's notes start at 24, not 1.
                    strValueTemp = "";
                    rowsCount = dtDataTableHeader.Rows.Count;
                    for (i = 0; i < rowsCount; i++)
                    {
                        DataRow drRow = dtDataTableHeader.Rows[i];
                        // A row whose 1-based position is a multiple of the page size closes its
                        // page: its own DetailDescription is added first, then it takes the
                        // gathered notes and is flagged for display. With size 23, rows 23, 46,
                        // ... carry the page totals.
                        {
                            // Padded rows have a DBNull DetailDescription, which ToString turns
                            // into an empty string, so they add no notes.
                            dtDetailDescription = drRow["DetailDescription"].ToString().TrimEnd();
                            if ("" != dtDetailDescription)
                            {
                                if ("" != strValueTemp)
                                {
                                    strValueTemp = strValueTemp + "；";
                                }
                                // Notes are written as position, an ideographic comma, the text
                                // and a space, joined by a full-width semicolon; rows 2 and 5 with
                                // texts a and b give "2、 a ；5、 b ".
                                strValueTemp = strValueTemp + (i + 1) + "、 " + dtDetailDescription + " ";
                            }
                        }
                        if ((i + 1) % bodyRowsCountAPageMax == 0)
                        {
                            dtDataTableHeader.Rows[i]["DetailDescription_PageTotal"] = strValueTemp;
                            dtDataTableHeader.Rows[i]["isDisplayInReport"] = 1;
                            strValueTemp = "";
                        }

                        // Flushes notes left after the last full page, which happens when padding
                        // was skipped: 30 rows with an unreadable size put the notes of rows 24 to
                        // 30 on row 30. A row that just closed a page has already cleared
                        // strValueTemp, so it is not written twice.
                        if (i == dtDataTableHeader.Rows.Count - 1 && "" != strValueTemp)
                        {
                            dtDataTableHeader.Rows[i]["DetailDescription_PageTotal"] = strValueTemp;
                            dtDataTableHeader.Rows[i]["isDisplayInReport"] = 1;
                            strValueTemp = "";
                        }
                    }
                }
            }

            // The base handler receives the rewritten data.
            base.OnRequestReportArgsReady(args);
            _ReportArgs = args;
        }

        /// <summary>
        /// Each config hook lets the base fill the args first and then has DoorParmColumnHelper
        /// adjust them, so the helper works on what the base produced.
        /// </summary>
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

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // Appends CustomerNCodeID with a comma only when the list is not empty: "A" becomes
            // "A,CustomerNCodeID" and "" becomes "CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + ("" == e.OverviewFields ? "" : ",") + "CustomerNCodeID";
        }

        /// <summary>
        /// Rebuilds the query args with the customer filter added to the grid criteria and passes
        /// them to the base; field criteria and paging flags go through unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldscriteria = "";
            string gridcriteria = "";
            int _ToPageIndex = 0;
            bool _ToFirstPage = false;
            bool _ToLastPage = false;

            fieldscriteria = e.FieldsCriteria;
            gridcriteria = e.GridCriteria;
            _ToPageIndex = e.ToPageIndex;
            _ToFirstPage = e.ToFirstPage;
            _ToLastPage = e.ToLastPage;

            if (_Result == null)
            {
                _Result = this.AdapterResult as SMInvoiceHeader4ManagerApprove_Result;
            }
            if (_Criteria == null)
            {
                _Criteria = this.AdapterCriteria as SMInvoiceHeader4ManagerApprove_Criteria;
            }

            // The result grid's own customer filter wins; only a null or empty one falls back to
            // the manager-approve filter of CustomerListViewModel.
            string strCriteria = _Result.CustomerListViewCriteria;
            if (string.IsNullOrEmpty(strCriteria))
            {
                strCriteria = Controls.CustomerListViewModel.QueryFilterString.Filter4ManagerApprove;
            }
            if (""!=strCriteria)
            {
                // " And " is inserted only when grid criteria already exist: "A" plus "B" gives "A
                // And B", while empty grid criteria give just "B".
                gridcriteria = gridcriteria + ("" == gridcriteria ? "" : " And ");
                gridcriteria = gridcriteria + strCriteria;
            }

            base.OnPerformQuery(new PerformQueryEventArgs( 
                fieldscriteria,
                gridcriteria,
                _ToPageIndex,
                _ToFirstPage,
                _ToLastPage
                ));
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
        }

        /// <summary>
        /// The base action runs first for every name; each of the five approval buttons then starts
        /// one log call and returns, and any other name does nothing more here.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // Level-one buttons and btnAppUnApprove2 use the overload that stamps a
            // VersionDoneType (1 for level one, 2 for level two unapprove), approving with
            // operation 1 and unapproving with 0. Level-two approval and final approval use the
            // flag overload and differ only in IsFinalApprove.
            if (strAction == "btnAppApprove1")
            {
                ExecuteNewLog4ManagerApprove(1, 1);
                return;
            }
            if (strAction == "btnAppUnApprove1")
            {
                ExecuteNewLog4ManagerApprove(0, 1);
                return;
            }
            if (strAction == "btnAppApprove2")
            {
                ExecuteNewLog4ManagerApprove(0, false, true, false);
                return;
            }
            if (strAction == "btnAppUnApprove2")
            {
                ExecuteNewLog4ManagerApprove(0, 2);
                return;
            }
            if (strAction == "btnAppApproveFinal")
            {
                ExecuteNewLog4ManagerApprove(0, false, true, true);
                return;
            }
        }

        /// <summary>
        /// A _ModuleLog page parameter overrides the fixed default log action name.
        /// </summary>
        private string GetModuleLogName()
        {
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                return this.PageParms["_ModuleLog"];
            }
            return "订单流程_主管审核";
        }

        /// <summary>
        /// Builds a change table carrying VersionDoneType from the checked grid rows and logs it.
        /// Operation 0 uses bill code 1000016 and sets the operation name; any other value uses
        /// 1000015 and leaves the name empty, so the description is the page title followed by an
        /// underscore.
        /// </summary>
        private void ExecuteNewLog4ManagerApprove(int operationID, int versionDoneType)
        {
            int billCode = 0;
            string opTypeName = "";
            if (_Result == null)
            {
                _Result = this.AdapterResult as SMInvoiceHeader4ManagerApprove_Result;
            }
            // Selection comes from the grid's check boxes; with nothing checked an error message
            // is shown and nothing is logged.
            List<DataRow> selectedRows = ((ZalveZa.Adapter.AdapterResultGrid)(_Result)).ReadSelectedCheckBox();
            if (selectedRows.Count <= 0)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            List<long> autoID = new List<long>();

            switch (operationID)
            {
                case 0:
                    opTypeName = "主管反审";
                    billCode = 1000016;
                    break;
                default:
                    billCode = 1000015;
                    break;
            }


            DataTable _ChangeData = new DataTable();
            _ChangeData.Columns.Add("InvoiceNo", typeof(long));
            _ChangeData.Columns.Add("InvoiceName", typeof(string));
            _ChangeData.Columns.Add("VersionDoneType", typeof(int));
            _ChangeData.Columns.Add("CustomerNCodeName", typeof(string));
            _ChangeData.Columns.Add("BillDate", typeof(DateTime));

            // Rows repeating an InvoiceNo are skipped, keeping the first, so an invoice listed
            // twice is logged once. InvoiceNo must convert to long, since Convert.ToInt64 throws
            // on DBNull.
            foreach (DataRow row in selectedRows)
            {
                long v = Convert.ToInt64(row["InvoiceNo"]);
                if (autoID.Contains(v)) { continue; }
                DataRow dr = _ChangeData.NewRow();
                dr["InvoiceNo"] = row["InvoiceNo"];
                dr["InvoiceName"] = row["InvoiceName"];
                dr["VersionDoneType"] = versionDoneType;
                dr["CustomerNCodeName"] = row["CustomerNCodeName"];
                dr["BillDate"] = row["BillDate"];
                _ChangeData.Rows.Add(dr);
                autoID.Add(v);
            }
            // AcceptChanges puts every row in the Unchanged state instead of Added before the
            // table is handed on.
            _ChangeData.AcceptChanges();

            string logDescription = this.PageTitle + "_" + opTypeName;
            string logActionName = GetModuleLogName();

            DataSet tempDS = null;
            DataView dv = null;
            // The call gets the change table, the bill code, the log name from GetModuleLogName
            // and the description, along with the page's business object, key field name, result
            // config and PKey.
            ExecuteProgress.ExecuteNewLog(this.BizObjID, billCode, _ChangeData, "", "", logActionName, logDescription, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out tempDS, out dv);

        }

        /// <summary>
        /// Flag variant of the logger: every row gets the same three approval flags. Operation 0
        /// uses bill code 1000021 and sets the operation name; other values use 1000022 with an
        /// empty name.
        /// </summary>
        private void ExecuteNewLog4ManagerApprove(int operationID, bool isApprove1, bool isApprove2, bool isFinalApprove)
        {
            int billCode = 0;
            string opTypeName = "";
            switch (operationID)
            {
                case 0:
                    opTypeName = "主管审核";
                    billCode = 1000021;
                    break;
                default:
                    billCode = 1000022;
                    break;
            }

            if (_Result == null)
            {
                _Result = this.AdapterResult as SMInvoiceHeader4ManagerApprove_Result;
            }
            List<DataRow> selectedRows = ((ZalveZa.Adapter.AdapterResultGrid)(_Result)).ReadSelectedCheckBox();
            if (selectedRows.Count <= 0)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            DataTable _ChangeData = new DataTable();
            _ChangeData.Columns.Add("InvoiceNo", typeof(long));
            _ChangeData.Columns.Add("InvoiceName", typeof(string));
            _ChangeData.Columns.Add("IsApprove1", typeof(bool));
            _ChangeData.Columns.Add("IsApprove2", typeof(bool));
            _ChangeData.Columns.Add("IsFinalApprove", typeof(bool));
            _ChangeData.Columns.Add("CustomerNCodeName", typeof(string));
            _ChangeData.Columns.Add("BillDate", typeof(DateTime));

            List<long> autoID = new List<long>();

            // Keeps the first row for each InvoiceNo, as the other overload does, so each invoice
            // appears once in the change table.
            foreach (DataRow row in selectedRows)
            {
                long v = Convert.ToInt64(row["InvoiceNo"]);
                if (autoID.Contains(v)) { continue; }
                autoID.Add(v);
                DataRow dr = _ChangeData.NewRow();
                dr["InvoiceNo"] = row["InvoiceNo"];
                dr["InvoiceName"] = row["InvoiceName"];
                dr["IsApprove1"] = isApprove1;
                dr["IsApprove2"] = isApprove2;
                dr["IsFinalApprove"] = isFinalApprove;
                dr["CustomerNCodeName"] = row["CustomerNCodeName"];
                dr["BillDate"] = row["BillDate"];
                _ChangeData.Rows.Add(dr);
            }
            _ChangeData.AcceptChanges();

            string logDescription = this.PageTitle + "_" + opTypeName;
            string logActionName = GetModuleLogName();

            DataSet tempDS = null;
            DataView dv = null;
            ExecuteProgress.ExecuteNewLog(this.BizObjID, billCode, _ChangeData, "", "", logActionName, logDescription, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out tempDS, out dv);
        }
    }
}
