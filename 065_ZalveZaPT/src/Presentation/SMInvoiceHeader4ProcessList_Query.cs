/*
 * Extends a permission-aware query page so that every work procedure gets its own set of grid
 * columns, and edited procedure results can be saved back. The procedure list comes from view
 * query 35100. It is fetched once into dispOperCache, and FillResult4Group gives each caller a
 * sorted copy. OnHandleQueryResult adds ID_, ACTEnd_ and Description_ data columns per procedure,
 * and OnGetResultConfigData adds matching configuration rows, both naming them from the same
 * WorkProcedureNCodeID values. The save action in CustomAction turns those columns back into one
 * row per detail and procedure for stored procedures, then offers a confirmed follow-up call and
 * re-runs the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// 查询描述:制单工序（查询,编辑）
    /// </summary>
    public partial class SMInvoiceHeader4ProcessList_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Result-grid adapter, cast from AdapterResult on the first CustomAction call; the save
        /// action reads the edited rows through it.
        /// </summary>
        private ZalveZa.PT.Adapter.PTInvoiceHeader4ProcessList_Result resultAdapter;
        /// <summary>
        /// Procedure list from view query 35100, loaded on first use and never reset in this class,
        /// so later changes to that data are not picked up by this instance.
        /// </summary>
        private System.Data.DataView dispOperCache;
        private bool GenGridColumns;

        /// <summary>
        /// 查询数据前系统执行
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

            string strFieldsCriteria = e.FieldsCriteria as string;
            string strGridCriteria = e.GridCriteria as string;
            int fromPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // Any field criteria from the user are replaced by 0=1, a condition no row satisfies,
            // while the grid criteria and paging flags pass through unchanged.
            strFieldsCriteria = "0=1";
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, fromPageIndex, toFirstPage, toLastPage));
        }
        /// <summary>
        /// 查询数据后 系统执行
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
            System.Data.DataView dv = (System.Data.DataView)args.ResultData;
            System.Data.DataView dvSPOut = (System.Data.DataView)args.SPOutData;
            int fromPageIndex = args.ToPageIndex;

            //总记录数
            int totalCount = args.PageTotalCount;
            List<DataColumn> AggregateAddColumns = args.AggregateAddColumns;

            //显示的工序
            System.Data.DataView dispOper = FillResult4Group();
            try
            {
                // Orders the copy by DetailIndex so the data columns are appended in procedure
                // display order.
                dispOper.Sort = "DetailIndex asc";
                if (AggregateAddColumns == null) AggregateAddColumns = new List<DataColumn>();

                foreach (DataRowView tmp in dispOper)
                {
                    // TrimEnd with an empty array trims trailing whitespace, so padded IDs still
                    // give clean names; e.g. procedure ID 12 yields ID_12, ACTEnd_12 and
                    // Description_12.
                    string tmpOper = tmp["WorkProcedureNCodeID"].ToString().TrimEnd(new char[] { });
                    string idField = "ID_" + tmpOper;
                    string endField = "ACTEnd_" + tmpOper;
                    string descField = "Description_" + tmpOper;

                    // Each Contains check stops a repeated query from re-adding an existing
                    // column, which DataColumnCollection.Add would reject with a
                    // DuplicateNameException; newly created columns are also recorded in
                    // AggregateAddColumns.
                    if (!dv.Table.Columns.Contains(idField))
                    {
                        AggregateAddColumns.Add(dv.Table.Columns.Add(idField, typeof(string)));
                    }
                    if (!dv.Table.Columns.Contains(endField))
                    {
                        AggregateAddColumns.Add(dv.Table.Columns.Add(endField, typeof(DateTime)));
                    }
                    if (!dv.Table.Columns.Contains(descField))
                    {
                        AggregateAddColumns.Add(dv.Table.Columns.Add(descField, typeof(string)));
                    }
                }
            }
            finally
            {
                if (dispOper != null) dispOper.Dispose();
            }

            // Only dv's table was changed in place; the other values are written back as they were
            // read.
            args.ResultData = dv;
            args.SPOutData = dvSPOut;
            args.ToPageIndex = fromPageIndex;
            args.PageTotalCount = totalCount;
        }

        private System.Data.DataView FillResult4Group()
        {
            //显示的工序
            if (dispOperCache == null)
            {
                dispOperCache = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(35100, "");
                // Procedures are ordered by DetailIndex, with ties broken by WorkProcedureNCodeID.
                dispOperCache.Sort = "DetailIndex asc, WorkProcedureNCodeID asc";
            }

            // ToTable copies the rows in sort order into a new table, so callers can re-sort and
            // dispose the returned view without touching the cache.
            return dispOperCache.ToTable().DefaultView;
        }

        /// <summary>
        /// 行绑定动态列
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            if (GenGridColumns)
            {
                return;
            }
            int count = 0;
            System.Data.DataTable gridCfgTable = (System.Data.DataTable)args.ResultConfigData;
            System.Data.DataRow dr;
            System.Data.DataView dispOper;

            //显示的工序
            dispOper = FillResult4Group();
            try
            {
                // With no procedures, the configuration table is left as the base produced it.
                if (dispOper.Count > 0)
                {
                    System.Data.DataView cfgView = new System.Data.DataView(gridCfgTable);
                    try
                    {
                        // Takes the highest ShowSeq among visible configuration rows as the
                        // starting point, so the new columns display after every existing visible
                        // one.
                        cfgView.RowFilter = "Visible<>0";
                        cfgView.Sort = "ShowSeq desc";
                        count = Convert.ToInt32(cfgView[0]["ShowSeq"]);
                    }
                    finally
                    {
                        if (cfgView != null) cfgView.Dispose();
                    }

                    // Adds three configuration rows per procedure with consecutive ShowSeq values:
                    // end time, ID, description. E.g. with a highest visible ShowSeq of 20 and two
                    // procedures, the first gets 21, 22, 23 and the second 24, 25, 26.
                    foreach (DataRowView tmp in dispOper)
                    {
                        string tmpOper1 = tmp["NCodeName"].ToString().TrimEnd(new char[] { });
                        string tmpOper = tmp["WorkProcedureNCodeID"].ToString().TrimEnd(new char[] { });
                        string idField = "ID_" + tmpOper;
                        string endField = "ACTEnd_" + tmpOper;
                        string descField = "Description_" + tmpOper;

                        count++;
                        dr = gridCfgTable.NewRow();
                        // End time is editable, visible and shown as MM-dd; the procedure name
                        // goes into UpperHeaderText, which all three columns share.
                        dr = FillColumnConfig(dr, endField, tmpOper1, "结束时间", count, "t_DTSmall", "MM-dd", 0, 1, 40);
                        gridCfgTable.Rows.Add(dr);

                        count++;
                        dr = gridCfgTable.NewRow();
                        // The ID column is read-only and hidden; the save action parses the
                        // procedure key back out of its name.
                        dr = FillColumnConfig(dr, idField, tmpOper1, "工序ID", count, "t_BigID", "", 1, 0, 40);
                        gridCfgTable.Rows.Add(dr);

                        count++;
                        dr = gridCfgTable.NewRow();
                        dr = FillColumnConfig(dr, descField, tmpOper1, "备注", count, "t_nDesc", "", 0, 1, 40);
                        gridCfgTable.Rows.Add(dr);
                    }
                }
            }
            finally
            {
                if (dispOper != null) dispOper.Dispose();
            }
        }

        /// <summary>
        /// readOnly sets both ReadOnly and TextBoxReadOnly, and visible sets both Visible and
        /// Visibility; the per-status ReadOnly flags are always 1, while sums, freezing, grouping
        /// and printing are off.
        /// </summary>
        private System.Data.DataRow FillColumnConfig(System.Data.DataRow dr, string fieldName, string upperHeaderText, string fieldCaption, int showSeq, string dataType, string formatString, int readOnly, int visible, int width)
        {
            dr["FieldName"] = fieldName;
            dr["FieldCaption"] = fieldCaption;
            dr["UpperHeaderText"] = upperHeaderText;
            dr["ShowSeq"] = showSeq;
            dr["Width"] = width;
            dr["Visible"] = visible;
            dr["Visibility"] = visible;
            dr["DataType"] = dataType;
            dr["ColumnNeedSum"] = 0;
            dr["Frozen"] = 0;
            dr["CanBeEmpty"] = 1;
            dr["ReadOnly"] = readOnly;
            dr["ReadOnly_VersionDone"] = 1;
            dr["ReadOnly_Approved"] = 1;
            dr["ReadOnly_Completed"] = 1;
            dr["ReadOnly_Canceled"] = 1;
            dr["TextBoxReadOnly"] = readOnly;
            dr["IsAlternatingColumn"] = 0;
            dr["AlternatingSameHide"] = 0;
            dr["PrintDisplay"] = 0;
            dr["IsTotalTextField"] = 0;
            dr["IsGroupField"] = 0;
            dr["HasPrompt"] = 0;
            dr["FormatString"] = formatString;
            return dr;
        }

        /// <summary>
        /// 自定义动作
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            if (resultAdapter == null)
            {
                resultAdapter = this.AdapterResult as ZalveZa.PT.Adapter.PTInvoiceHeader4ProcessList_Result;
            }
            // The base action runs first, for every action string, before the save branch below.
            base.CustomAction(strAction);

            if (strAction == "btnSaveProcess")
            {
                string InvoiceDetailIDStr = "";
                // Long-format input with one row per invoice detail and procedure; ActualBeginDate
                // and ProcedureCurrentQty are declared but not filled here, so they stay DBNull.
                System.Data.DataTable SPInData = new System.Data.DataTable();

                //转换为系统约定格式，SP自动识别所需类型
                SPInData.Columns.Add("InvoiceDetailID", typeof(long));
                SPInData.Columns.Add("ActualBeginDate", typeof(DateTime));
                SPInData.Columns.Add("ActualEndDate", typeof(DateTime));
                SPInData.Columns.Add("WorkProcedureNCodeID", typeof(long));
                SPInData.Columns.Add("ProcedureCurrentQty", typeof(int));
                SPInData.Columns.Add("Description", typeof(string));

                System.Data.DataView difOpers = (System.Data.DataView)resultAdapter.ReadDataSource();

                List<long> lstNCodeIDs = new List<long>();
                // Recovers procedure IDs from the ID_ column names built in OnHandleQueryResult;
                // Convert.ToInt64 throws FormatException if a suffix is not numeric.
                foreach (DataColumn col in difOpers.Table.Columns)
                {
                    if (col.ColumnName.StartsWith("ID_"))
                    {
                        lstNCodeIDs.Add(Convert.ToInt64(col.ColumnName.Replace("ID_", "")));
                    }
                }

                System.Data.DataSet GenInvoiceDeveryNo = null;
                System.Data.DataView dvSPOut = null;
                foreach (System.Data.DataRowView drv in difOpers)
                {
                    // Rows without an InvoiceDetailID add neither input rows nor an entry in
                    // InvoiceDetailIDStr.
                    if (drv["InvoiceDetailID"] == System.DBNull.Value) continue;

                    // Unpivots the wide row; e.g. detail 101 with procedures 12 and 15 gives two
                    // rows, one holding ACTEnd_12 and Description_12, the other ACTEnd_15 and
                    // Description_15.
                    foreach (long tmpOperID in lstNCodeIDs)
                    {
                        DataRow newRow = SPInData.NewRow();
                        newRow["InvoiceDetailID"] = drv["InvoiceDetailID"];
                        newRow["WorkProcedureNCodeID"] = tmpOperID;
                        newRow["ActualEndDate"] = drv["ACTEnd_" + tmpOperID.ToString()];
                        newRow["Description"] = drv["Description_" + tmpOperID.ToString()];
                        //直接加行
                        SPInData.Rows.Add(newRow);
                    }

                    // Joins the detail IDs with commas; e.g. 101 then 102 gives 101,102.
                    if (InvoiceDetailIDStr != "") InvoiceDetailIDStr = InvoiceDetailIDStr + ",";
                    InvoiceDetailIDStr = InvoiceDetailIDStr + drv["InvoiceDetailID"].ToString();
                }

                // Sends all unpivoted rows to stored procedure 1012303 in one call; dvSPOut and
                // the data set are passed by ref and may be replaced.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012303, SPInData, ref dvSPOut, ref GenInvoiceDeveryNo);

                SPInData = new System.Data.DataTable();
                SPInData.Columns.Add("InvoiceDetailIDStr", typeof(string));
                DataRow strRow = SPInData.NewRow();
                strRow["InvoiceDetailIDStr"] = InvoiceDetailIDStr;
                SPInData.Rows.Add(strRow);
                SPInData.AcceptChanges();

                // Second call with a single-row table holding the joined detail IDs; the dvSPOut
                // from this call, not the first, feeds the loop below.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012305, SPInData, ref dvSPOut, ref GenInvoiceDeveryNo);

                StringBuilder strCompleteOperationListWarn = new StringBuilder();
                Dictionary<string, string> lstInvoiceNoStr = new Dictionary<string, string>();
                System.Data.DataTable SPInData_PP = new System.Data.DataTable();
                SPInData_PP.Columns.Add("InvoiceNo", typeof(long));
                SPInData_PP.Columns.Add("InvoiceDetailID", typeof(long));

                //循环完工构架批量入库生产单
                foreach (System.Data.DataRowView drvope in dvSPOut)
                {
                    // Each output row is queued for the follow-up call and also grouped for the
                    // confirmation text.
                    DataRow newRow = SPInData_PP.NewRow();
                    newRow["InvoiceNo"] = drvope["InvoiceNo"];
                    newRow["InvoiceDetailID"] = drvope["InvoiceDetailID"];

                    //直接加行
                    SPInData_PP.Rows.Add(newRow);

                    string strInvoiceNo = drvope["CustomBrand"].ToString().TrimEnd(new char[] { });
                    string strDetailBrand = drvope["WorkProcedureNCodeName"].ToString().TrimEnd(new char[] { });

                    // Groups CustomBrand values by WorkProcedureNCodeName; e.g. brands A then B
                    // under one name yield [A],[B].
                    if (!lstInvoiceNoStr.ContainsKey(strDetailBrand))
                    {
                        lstInvoiceNoStr.Add(strDetailBrand, "[" + strInvoiceNo + "]");
                    }
                    else
                    {
                        if (lstInvoiceNoStr[strDetailBrand] != "") lstInvoiceNoStr[strDetailBrand] = lstInvoiceNoStr[strDetailBrand] + ",";
                        lstInvoiceNoStr[strDetailBrand] = lstInvoiceNoStr[strDetailBrand] + "[" + strInvoiceNo + "]";
                    }
                }

                // The prompt and the follow-up call happen only when the second call returned
                // rows.
                if (lstInvoiceNoStr.Keys.Count > 0)
                {
                    foreach (KeyValuePair<string, string> item in lstInvoiceNoStr)
                    {
                        string tmp = "以下生产单已完成工序[" + item.Key + "],系统将进行自动入库：";

                        strCompleteOperationListWarn.AppendLine(tmp);
                        strCompleteOperationListWarn.AppendLine("     " + item.Value);
                    }
                    strCompleteOperationListWarn.AppendLine("");

                    // Only a Yes answer sends every queued row to 1011806; an exception from that
                    // call is shown as a message instead of propagating.
                    if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(strCompleteOperationListWarn.ToString()) == DialogResult.Yes)
                    {
                        try
                        {
                            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011806, SPInData_PP, ref dvSPOut, ref GenInvoiceDeveryNo);
                        }
                        catch (Exception ex)
                        {
                            ZalveZa.Helper.WinFunction.ShowNormalMessage(ex.Message);
                        }
                    }
                }

                // Re-runs the query whether or not the follow-up ran, so the grid is rebuilt from
                // fresh data.
                this.PerformQuery();
            }
        }
    }
}
