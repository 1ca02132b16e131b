/*
 * Runs a query page over invoice details that are allowed to produce, are not planned and are not
 * closed, and adds per-work-procedure start, end and process-ID columns to each result row.
 * OnGetResultConfigData loads the work procedure list into workProcedureView and appends three
 * grid column definitions for each procedure. OnPerformQuery builds the criteria string, and
 * OnHandleQueryResult fetches process values for the returned detail IDs through a stored
 * procedure, optionally narrows the rows, then adds and fills the matching columns. PerformAction
 * on "btnSave" reads the grid back and flattens those columns into one row per detail and
 * procedure. OnHandleQueryResult sorts and iterates workProcedureView, so the config step has to
 * run first.
 */
namespace ZalveZa.PT.Presentation
{
using System;
using System.Collections;
using ZalveZa.Adapter;
using ZalveZa.PT.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PT.ProductPlan;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using System.Data;
using System.Collections.Generic;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

public partial class PTProductProcessProjectInvoice_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Fixed base filter that every query sent by OnPerformQuery starts from.
        /// </summary>
        private static string Filter4ArrangeBill;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PTProductProcessProjectInvoice_Query()
        {
            // The isnull wrappers treat a NULL IsPlanned or IsClosed flag as 0, so such rows still
            // pass, while IsAllowProduce must be exactly 1.
            Filter4ArrangeBill = "(IsAllowProduce = 1 and isnull(IsPlanned,0) = 0 ) and isnull(IsClosed,0)=0";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldValue = (string)e.FieldsCriteria;
            string text2 = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            // The incoming field criteria are replaced by the fixed filter, so any later clauses
            // are appended to this filter.
            fieldValue = Filter4ArrangeBill;
            // The cast result is cached on first use and stays null if the base adapter is of
            // another type.
            if (this.adapterResult == null)
            {
                this.adapterResult = base.AdapterResult as PTProductProcessProjectInvoice_Result;
            }
            // The allow-produce clause is joined with " and " only when something precedes it, and
            // it is left out entirely when the filter control returns an empty string.
            if (this.ctlFilter.BuildAllowProduceCriteria() != "")
            {
                if (fieldValue != "")
                {
                    fieldValue = fieldValue + " and ";
                }
                fieldValue = fieldValue + this.ctlFilter.BuildAllowProduceCriteria();
            }
            // With no customer chosen (id 0), the filter control starts a background load and no
            // customer clause is added. Otherwise, for example, id 42 appends
            // "CustomerNCodeID=42".
            if (this.customerNCodeId == 0)
            {
                this.ctlFilter.StartBackgroundLoad();
            }
            else
            {
                if (fieldValue != "")
                {
                    fieldValue = fieldValue + " and ";
                }
                fieldValue = fieldValue + "CustomerNCodeID=" + this.customerNCodeId;
            }
            // New arguments carry the built criteria, together with the unchanged grid criteria
            // and paging values, to the base query.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldValue, text2, toPageIndex, toFirstPage, toLastPage));
        }

        /// <summary>
        /// Post-processes one page of results after base handling by joining in process rows per
        /// InvoiceDetailID and copying their plan dates and process IDs into per-procedure columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataTable processValues;
            DataView resultData;
            DataView spOutData;
            int toPageIndex;
            int pageTotalCount;
            List<DataColumn> aggregateAddColumns;
            base.OnHandleQueryResult(args);
            // An empty plan criteria string means the result rows are not narrowed by plan.
            string planCriteria = this.ctlFilter.BuildPlanCriteria();
            resultData = (DataView)args.ResultData;
            spOutData = (DataView)args.SPOutData;
            toPageIndex = args.ToPageIndex;
            pageTotalCount = args.PageTotalCount;
            aggregateAddColumns = args.AggregateAddColumns;
            // The per-detail index is rebuilt for each page, so it only ever holds rows from the
            // latest result.
            this.detailsByInvoiceId.Clear();

            // A null or empty result skips all enrichment, and the arguments are written back as
            // received.
            if ((resultData != null) && (resultData.Count > 0))
            {
                List<string> list = new List<string>();
                int count = resultData.Count;
                // Every non-null InvoiceDetailID goes into the parameter list, including
                // duplicates, while the index gets one empty list per distinct ID.
                for (int i = 0; i < count; i++)
                {
                    if (resultData[i]["InvoiceDetailID"] != DBNull.Value)
                    {
                        list.Add(resultData[i]["InvoiceDetailID"].ToString());
                        if (!this.detailsByInvoiceId.ContainsKey(Convert.ToInt64(resultData[i]["InvoiceDetailID"])))
                        {
                            this.detailsByInvoiceId.Add(Convert.ToInt64(resultData[i]["InvoiceDetailID"]), new List<DataRow>());
                        }
                    }
                }

                // processValues stays null when the stored procedure returns no table or an empty
                // first table.
                this.LoadProcessValues(list, out processValues);

                // For example, if the plan filter matches process rows for details 5 and 9, the
                // result filter becomes "InvoiceDetailID in (5,9)". When nothing matches, "in (0)"
                // is used.
                if (planCriteria != "")
                {
                    DataView planView = new DataView(processValues);
                    planView.RowFilter = planCriteria;
                    string str = "";
                    foreach (DataRowView view in planView)
                    {
                        if (view["InvoiceDetailID"] != DBNull.Value)
                        {
                            if (str != "")
                            {
                                str = str + ",";
                            }
                            str = str + view["InvoiceDetailID"].ToString();
                        }
                    }
                    if (str == "")
                    {
                        str = "0";
                    }
                    resultData.RowFilter = "InvoiceDetailID in (" + str + ")";
                    // ToTable copies only the filtered rows into a new table, so the columns and
                    // values added below go into that copy.
                    resultData = resultData.ToTable().DefaultView;
                }

                // The sort sets the order in which per-procedure columns are added, which is the
                // same order OnGetResultConfigData iterates.
                this.workProcedureView.Sort = "WorkProcedureType asc";
                if (aggregateAddColumns == null)
                {
                    aggregateAddColumns = new List<DataColumn>();
                }
                foreach (DataRowView view2 in this.workProcedureView)
                {
                    // A procedure with code 7 maps to columns ID_7 (string), ACTBegin_7 and
                    // ACTEnd_7 (DateTime). The config rows and PerformAction rely on the same
                    // naming. Each column created here is also recorded in aggregateAddColumns.
                    string str2 = view2["WorkProcedureNCodeID"].ToString().TrimEnd(new char[0]);
                    string idColumn = "ID_" + str2;
                    string beginColumn = "ACTBegin_" + str2;
                    string endColumn = "ACTEnd_" + str2;
                    if (!resultData.Table.Columns.Contains(beginColumn))
                    {
                        aggregateAddColumns.Add(resultData.Table.Columns.Add(idColumn, typeof(string)));
                    }
                    if (!resultData.Table.Columns.Contains(beginColumn))
                    {
                        aggregateAddColumns.Add(resultData.Table.Columns.Add(beginColumn, typeof(DateTime)));
                    }
                    if (!resultData.Table.Columns.Contains(endColumn))
                    {
                        aggregateAddColumns.Add(resultData.Table.Columns.Add(endColumn, typeof(DateTime)));
                    }
                }

                // One view over the process values is reused and refiltered for each result row.
                using (DataView dataView = new DataView(processValues))
                {
                    foreach (DataRowView view3 in resultData)
                    {
                        if (view3["InvoiceDetailID"] != DBNull.Value)
                        {
                            long invoiceDetailId = Convert.ToInt64(view3["InvoiceDetailID"]);
                            // For detail 12 the filter is "InvoiceDetailID = 12", and each
                            // matching process row fills the columns of its own procedure.
                            dataView.RowFilter = "InvoiceDetailID = " + invoiceDetailId;
                            foreach (DataRowView view4 in dataView)
                            {
                                // Matching process rows are appended to the index list for this
                                // detail.
                                if (this.detailsByInvoiceId.ContainsKey(invoiceDetailId))
                                {
                                    this.detailsByInvoiceId[invoiceDetailId].Add(view4.Row);
                                }
                                string str3 = view4["ProductionProcessID"].ToString().TrimEnd(new char[0]);
                                string str4 = view4["WorkProcedureNCodeID"].ToString().TrimEnd(new char[0]);
                                string str9 = view4["PlanBeginDate"].ToString().TrimEnd(new char[0]);
                                string str10 = view4["PlanEndDate"].ToString().TrimEnd(new char[0]);
                                string oldName = "ID_" + str4;
                                string columnName = "ACTBegin_" + str4;
                                string str8 = "ACTEnd_" + str4;
                                // Plan dates are written only when non-empty, and the DateTime
                                // columns convert the text. If several process rows share a
                                // procedure code for one detail, the last row's values remain.
                                if (str9 != "")
                                {
                                    view3[columnName] = str9;
                                }
                                if (str10 != "")
                                {
                                    view3[str8] = str10;
                                }
                                view3[oldName] = str3;
                            }
                        }
                    }
                }
            }

            // The view written back may be the filtered copy made above rather than the incoming
            // view.
            args.ResultData = resultData;
            args.SPOutData = spOutData;
            args.ToPageIndex = toPageIndex;
            args.PageTotalCount = pageTotalCount;
        }

        /// <summary>
        /// Extends the grid column configuration with three columns per work procedure, grouped
        /// under the procedure's name as the upper header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            int num = 0;
            base.OnGetResultConfigData(args);
            // While a refresh is pending, only the base configuration is applied and no procedure
            // columns are added.
            if (this.pendingRefresh)
            {
                return;
            }
            this.pendingRefresh = false;
            DataTable resultConfigData = (DataTable)args.ResultConfigData;
            // The loaded view is kept in workProcedureView and is used later by
            // OnHandleQueryResult to add and fill columns.
            this.workProcedureView = this.LoadWorkProcedureConfig();
            if (this.workProcedureView.Count > 0)
            {
                DataView view = new DataView(resultConfigData);
                try
                {
                    // The highest ShowSeq among visible columns sets where numbering continues.
                    // For example, with a maximum of 20 the first procedure gets 21, 22 and 23,
                    // and the next gets 24, 25 and 26.
                    view.RowFilter = "Visible<>0";
                    view.Sort = "ShowSeq desc";
                    num = Convert.ToInt32(view[0]["ShowSeq"]);
                }
                finally
                {
                    if (view != null)
                    {
                        view.Dispose();
                    }
                }
                foreach (DataRowView view2 in this.workProcedureView)
                {
                    string textString = view2["NCodeName"].ToString().TrimEnd(new char[0]);
                    string str = view2["WorkProcedureNCodeID"].ToString().TrimEnd(new char[0]);
                    string str5 = "ID_" + str;
                    string str3 = "ACTBegin_" + str;
                    string str4 = "ACTEnd_" + str;
                    num++;
                    DataRow dataRow = resultConfigData.NewRow();
                    // The begin and end columns are editable, visible, 40 wide and formatted
                    // "MM-dd". The ID column that follows is read-only and hidden, and it holds
                    // the process ID used on save.
                    dataRow = this.BuildConfigRow(dataRow, str3, textString, "开始时间", num, "t_DTSmall", "MM-dd", 0, 1, 40);
                    resultConfigData.Rows.Add(dataRow);
                    num++;
                    dataRow = resultConfigData.NewRow();
                    dataRow = this.BuildConfigRow(dataRow, str4, textString, "结束时间", num, "t_DTSmall", "MM-dd", 0, 1, 40);
                    resultConfigData.Rows.Add(dataRow);
                    num++;
                    dataRow = resultConfigData.NewRow();
                    dataRow = this.BuildConfigRow(dataRow, str5, textString, "工序ID", num, "t_BigID", "", 1, 0, 40);
                    resultConfigData.Rows.Add(dataRow);
                }
            }
        }

        /// <summary>
        /// Fills the given row in place and returns it. readOnly drives both ReadOnly and
        /// TextBoxReadOnly, and visible drives both Visible and Visibility. The completed,
        /// approved, canceled and version-done read-only flags are always 1, and sums, grouping,
        /// freezing and printing are always off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataRow BuildConfigRow(DataRow row, string fieldName, string upperHeaderText, string caption, int showSeq, string dataType, string formatString, int readOnly, int visible, int width)
        {
            row["FieldName"] = fieldName;
            row["FieldCaption"] = caption;
            row["DataType"] = dataType;
            row["ShowSeq"] = showSeq;
            row["UpperHeaderText"] = upperHeaderText;
            row["ReadOnly"] = readOnly;
            row["Visible"] = visible;
            row["Visibility"] = visible;
            row["Width"] = width;
            row["ReadOnly_Completed"] = 1;
            row["ReadOnly_Approved"] = 1;
            row["ReadOnly_Canceled"] = 1;
            row["ReadOnly_VersionDone"] = 1;
            row["TextBoxReadOnly"] = readOnly;
            row["ColumnNeedSum"] = 0;
            row["CanBeEmpty"] = 1;
            row["HasPrompt"] = 0;
            row["Frozen"] = 0;
            row["IsTotalTextField"] = 0;
            row["IsGroupField"] = 0;
            row["IsAlternatingColumn"] = 0;
            row["AlternatingSameHide"] = 0;
            row["PrintDisplay"] = 0;
            row["FormatString"] = formatString;
            return row;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadProcessValues(List<string> invoiceDetailIds, out DataTable processValues)
        {
            DataView dataView = null;
            DataSet dataSet = null;
            processValues = null;
            if (invoiceDetailIds.Count > 0)
            {
                DataTable paramTable = new DataTable();
                paramTable.Columns.Add("OBJInvoiceDetailList", typeof(object));
                paramTable.Columns.Add("DTAllWorkProcedure", typeof(DataTable));
                paramTable.Columns.Add("DTProcessValue", typeof(DataTable));
                DataRow row = paramTable.NewRow();
                row["OBJInvoiceDetailList"] = invoiceDetailIds;
                paramTable.Rows.Add(row);
                // AcceptChanges marks the parameter row unchanged before it is passed to the
                // stored procedure call.
                paramTable.AcceptChanges();
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012302, paramTable, ref dataView, ref dataSet);
                if ((dataSet.Tables.Count > 0) && (dataSet.Tables[0].Rows.Count > 0))
                {
                    processValues = dataSet.Tables[0].Rows[0]["@DTProcessValue"] as DataTable;
                }
            }
        }

        /// <summary>
        /// Runs the work-procedure view query with an empty criteria string and casts the result to
        /// a DataView.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataView LoadWorkProcedureConfig()
        {
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(35100, "");
        }

        /// <summary>
        /// Base handling runs first, then only the "btnSave" action is handled here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PerformAction(string strAction)
        {
            DataTable fristProcessWP = null;
            DataView dataView;
            DataView outView = null;
            List<long> list;
            DataSet dataSet = null;
            base.PerformAction(strAction);
            if (this.adapterResult == null)
            {
                this.adapterResult = base.AdapterResult as PTProductProcessProjectInvoice_Result;
            }
            if (strAction == "btnSave")
            {
                // Parameter table shape for saving: one row per detail and procedure, carrying
                // begin and end dates.
                fristProcessWP = new DataTable();
                fristProcessWP.Columns.Add("InvoiceDetailID", typeof(long));
                fristProcessWP.Columns.Add("WorkProcedureNCodeID", typeof(long));
                fristProcessWP.Columns.Add("ACTBegin", typeof(DateTime));
                fristProcessWP.Columns.Add("ACTEnd", typeof(DateTime));
                dataView = (DataView)((AdapterResultGrid)this.adapterResult).ReadDataSource();
                list = new List<long>();
                // Procedure codes are taken from the grid's ID_ column names, so "ID_7" gives 7.
                // Convert.ToInt64 throws if a suffix is not numeric.
                IEnumerator enumerator = dataView.Table.Columns.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        DataColumn column = (DataColumn)enumerator.Current;
                        if (!column.ColumnName.StartsWith("ID_"))
                        {
                            continue;
                        }

                        list.Add(Convert.ToInt64(column.ColumnName.Replace("ID_", "")));
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                // Each detail row is paired with every procedure code. For example, 3 details and
                // 4 procedures give 12 rows, and DBNull dates are copied as they stand.
                enumerator = dataView.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        DataRowView current = (DataRowView)enumerator.Current;
                        if (current["InvoiceDetailID"] != DBNull.Value)
                        {
                            foreach (long num in list)
                            {
                                DataRow item = fristProcessWP.NewRow();
                                item["WorkProcedureNCodeID"] = num;
                                item["InvoiceDetailID"] = current["InvoiceDetailID"];
                                item["ACTBegin"] = current["ACTBegin_" + num.ToString()];
                                item["ACTEnd"] = current["ACTEnd_" + num.ToString()];
                                fristProcessWP.Rows.Add(item);
                            }
                        }
                    }
                }
                finally
                {
                    IDisposable disposable3 = enumerator as IDisposable;
                    if (disposable3 != null)
                    {
                        disposable3.Dispose();
                    }
                }
                // The whole flattened table is sent to the save procedure in a single call.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021102, fristProcessWP, ref outView, ref dataSet);
            }
        }
    }
}
