/*
 * Expands a label report's data source so that each label to print becomes its own row, then hands
 * the result back to the report. BuildLabelReport takes the selected rows and joins their invoice
 * detail and product code IDs into lists. It uses them to fetch per-detail label counts through
 * QueryDetailView and per-product multipliers through a view query. Rows are cloned twice: once
 * per SNQty, with AssignLabelType giving each clone the next label type from shared counters, and
 * again per that type's multiplier. The rows are then sorted by InvoiceDetailID and installed as
 * the report's first data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using App.TableMapping;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace App.LabelReport
{
    internal partial class LabelReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void LoadForm(object instance) { }
        /// <summary>
        /// The argument must be a RequestReportArgs, or the cast throws InvalidCastException before
        /// anything else runs.
        /// </summary>
        public static void BuildLabelReport(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            long lngBuildRule = 0;
            ZalveZa.AppConfig.Settings.GetConfigValue("TSSNBuildRule", ref lngBuildRule);

            ParmDescFunction parmDescFunction = new ParmDescFunction();

            // Each working column is added only when missing, so the assignments below never hit
            // an absent column, and a column that already exists keeps its type.
            DataTable dt = args.DataSource.Tables[0];
            if (!dt.Columns.Contains("SNName")) dt.Columns.Add("SNName", typeof(string));
            if (!dt.Columns.Contains("SNTypeQty")) dt.Columns.Add("SNTypeQty", typeof(int));//标签类型数量
            if (!dt.Columns.Contains("SNTypeName")) dt.Columns.Add("SNTypeName", typeof(string));//标签类型
            if (!dt.Columns.Contains("SNFrameQty")) dt.Columns.Add("SNFrameQty", typeof(int));//门框数量
            if (!dt.Columns.Contains("SNFanQty")) dt.Columns.Add("SNFanQty", typeof(int));//门扇数量
            if (!dt.Columns.Contains("SNWaistQty")) dt.Columns.Add("SNWaistQty", typeof(int));//腰头标签数量
            if (!dt.Columns.Contains("SNBoardQty")) dt.Columns.Add("SNBoardQty", typeof(int));//板材数量
            if (!dt.Columns.Contains("SNFittingQty")) dt.Columns.Add("SNFittingQty", typeof(int));//配件数量
            if (!dt.Columns.Contains("SNOtherQty")) dt.Columns.Add("SNOtherQty", typeof(int));//其他标签数量
            if (!dt.Columns.Contains("SNGlassQty")) dt.Columns.Add("SNGlassQty", typeof(int));//玻璃数量
            if (!dt.Columns.Contains("DetailCodingSNName")) dt.Columns.Add("DetailCodingSNName", typeof(string));
            if (!dt.Columns.Contains("GlassStyleDescription")) dt.Columns.Add("GlassStyleDescription", typeof(string));

            DataView dvTemp = new DataView(dt);
            // Only rows with an InvoiceDetailID count as selected; if none qualify the user is
            // asked, and the whole table, null-ID rows included, is used instead.
            dvTemp.RowFilter = "InvoiceDetailID is not null";
            DataTable dtReport = dvTemp.ToTable();
            if (dtReport.Rows.Count == 0)
            {
                // The No answer is the default button; choosing it aborts the build by throwing,
                // after args.Handled has already been set.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                dtReport = dt;
            }

            string strInvoiceDetailIDs = "";
            string strNcode = "";

            // The first parameter row with ParmCodeContent 15 names a column whose trimmed value
            // is looked up under description 2017 for every row; if that column is missing from
            // the report, GlassStyleDescription stays unset.
            DataView dataView = SMCommonFunction.BOMDoorParm();
            dataView.RowFilter = "ParmCodeContent = 15";

            foreach (DataRow dr in dtReport.Rows)
            {
                if (dr["InvoiceDetailID"] != DBNull.Value)
                {
                    if (strInvoiceDetailIDs != "")
                        strInvoiceDetailIDs = strInvoiceDetailIDs + ",";

                    // IDs are joined with commas and no de-duplication, e.g. rows 7, 9, 7 give
                    // "7,9,7"; with no IDs the string stays empty.
                    strInvoiceDetailIDs = strInvoiceDetailIDs + Convert.ToInt64(dr["InvoiceDetailID"]).ToString();
                }

                if (dr["ItemNCodeID"] != DBNull.Value)
                {
                    if (strNcode != "")
                        strNcode = strNcode + ",";

                    strNcode = strNcode + Convert.ToInt64(dr["ItemNCodeID"]).ToString();
                }

                if (dataView.Count > 0)
                {
                    string columnName = dataView[0]["ColumnName"].ToString().TrimEnd();
                    if (dtReport.Columns.Contains(columnName))
                    {
                        string parmValue = dr[columnName].ToString().TrimEnd();
                        dr["GlassStyleDescription"] = parmDescFunction.GetParmDescription(2017, parmValue);
                    }
                }
            }

            // The returned view is filtered again per row below, so one query serves every invoice
            // detail.
            DataView dvDetail = QueryDetailView(strInvoiceDetailIDs);

            //存放产品编码,存在的数据
            Dictionary<long, DataRow> result = new Dictionary<long, DataRow>();

            //产品属性明细
            using (DataView dv = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, strNcode == "" ? "" : "ItemNCodeID in (" + strNcode + ")"))
            {
                // Only the first view row for each ItemNCodeID is kept; later duplicates are
                // skipped.
                foreach (DataRowView dr1 in dv)
                {
                    long lngItemNCodeID = Convert.ToInt64(dr1["ItemNCodeID"]);
                    if (result.ContainsKey(lngItemNCodeID))
                        continue;

                    result.Add(lngItemNCodeID, dr1.Row);
                }
            }

            // Copies go into a schema-only clone because adding rows to dtReport while its rows
            // are being enumerated would throw; they are imported once the loop ends.
            using (DataTable dtCopies = dtReport.Clone())
            {
                foreach (DataRow dr in dtReport.Rows)
                {
                    string strInvoiceDetailID = dr["InvoiceDetailID"].ToString();
                    if (strInvoiceDetailID == "")
                        continue;

                    // A blank or DBNull SNQty reads as 0; SNQty of 0 or 1 produces no copies.
                    int SNQty = Convert.ToInt32(dr["SNQty"].ToString().TrimEnd() == "" ? "0" : dr["SNQty"]);

                    dvDetail.RowFilter = "InvoiceDetailID=" + strInvoiceDetailID;

                    int SNFrameQty = 0, SNFanQty = 0, SNGlassQty = 0, SNWaistQty = 0, SNBoardQty = 0, SNFittingQty = 0, SNOtherQty = 0;
                    // Only the first matching detail row supplies counts; with no match every
                    // counter stays 0, so AssignLabelType leaves the row's type untouched.
                    if (dvDetail.Count > 0)
                    {
                        DataRowView cursor = dvDetail[0];
                        SNFrameQty = Convert.ToInt32(cursor["FactFramSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactFramSNQty"]);
                        SNFanQty = Convert.ToInt32(cursor["FactFanSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactFanSNQty"]);
                        SNGlassQty = Convert.ToInt32(cursor["FactGlassSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactGlassSNQty"]);
                        SNWaistQty = Convert.ToInt32(cursor["FactWaistSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactWaistSNQty"]);
                        SNBoardQty = Convert.ToInt32(cursor["FactBoardSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactBoardSNQty"]);
                        SNFittingQty = Convert.ToInt32(cursor["FactFittingSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactFittingSNQty"]);
                        SNOtherQty = Convert.ToInt32(cursor["FactOtherSNQty"].ToString().TrimEnd() == "" ? "0" : cursor["FactOtherSNQty"]);

                        dr["SNFrameQty"] = SNFrameQty;
                        dr["SNFanQty"] = SNFanQty;
                        dr["SNGlassQty"] = SNGlassQty;
                        dr["SNWaistQty"] = SNWaistQty;
                        dr["SNBoardQty"] = SNBoardQty;
                        dr["SNFittingQty"] = SNFittingQty;
                        dr["SNOtherQty"] = SNOtherQty;
                    }

                    // The counters are passed by ref and shared with the copy loop, so each label
                    // consumes one unit. With SNQty 3, one frame and two fans: row -1 gets the
                    // frame type, then copies -3 and -2 get the fan type.
                    AssignLabelType(dr, ref SNFrameQty, ref SNFanQty, ref SNGlassQty, ref SNWaistQty, ref SNBoardQty, ref SNFittingQty, ref SNOtherQty);
                    dr["DetailCodingSNName"] = dr["InvoiceDetailID"].ToString().TrimEnd() + "-1";

                    int count = SNQty;
                    while (count > 1)
                    {
                        DataRow dr_1 = dtCopies.NewRow();
                        // The copy takes the original's values after its own assignment, so once
                        // the counters run out a copy keeps the original's type name.
                        dr_1.ItemArray = dr.ItemArray;
                        AssignLabelType(dr_1, ref SNFrameQty, ref SNFanQty, ref SNGlassQty, ref SNWaistQty, ref SNBoardQty, ref SNFittingQty, ref SNOtherQty);
                        // Copies are numbered from SNQty down to 2, the original being suffix -1.
                        dr_1["DetailCodingSNName"] = dr["InvoiceDetailID"].ToString().TrimEnd() + "-" + count;
                        dtCopies.Rows.Add(dr_1);
                        count--;
                    }
                }

                foreach (DataRow dr in dtCopies.Rows)
                {
                    dtReport.ImportRow(dr);
                }
            }

            // Second expansion: every row, copies included, whose product has a multiplier row
            // gets extra duplicates for its label type.
            DataTable dtTemp = dtReport.Clone();
            foreach (DataRow dr in dtReport.Rows)
            {
                if (DBNull.Value == dr["ItemNCodeID"])
                    continue;

                long lngItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                string SNTypeName = dr["SNTypeName"].ToString().TrimEnd();

                if (!result.ContainsKey(lngItemNCodeID))
                    continue;

                int maxNumber = 0;
                DataRow drParm = result[lngItemNCodeID];

                // A null multiplier counts as 1, meaning no extra rows; a type name matching no
                // branch leaves maxNumber at 0, which also adds nothing.
                if (SNTypeName.Contains("门框数"))
                {
                    maxNumber = drParm["FramSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["FramSNMulValue"]);
                }
                else if (SNTypeName.Contains("门扇数"))
                {
                    maxNumber = drParm["FanSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["FanSNMulValue"]);
                }
                else if (SNTypeName.Contains("玻璃数"))
                {
                    maxNumber = drParm["GlassSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["GlassSNMulValue"]);
                }
                else if (SNTypeName.Contains("腰头数"))
                {
                    maxNumber = drParm["WaistSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["WaistSNMulValue"]);
                }
                else if (SNTypeName.Contains("板材数"))
                {
                    maxNumber = drParm["BoardSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["BoardSNMulValue"]);
                }
                else if (SNTypeName.Contains("配件数"))
                {
                    maxNumber = drParm["FittingSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["FittingSNMulValue"]);
                }
                else if (SNTypeName.Contains("其他标签数"))
                {
                    maxNumber = drParm["OtherSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(drParm["OtherSNMulValue"]);
                }

                //生产标签
                while ((--maxNumber) > 0)
                {
                    dtTemp.ImportRow(dr);
                }
            }

            foreach (DataRow dr in dtTemp.Rows)
            {
                dtReport.ImportRow(dr);
            }

            using (DataView dvSort = new DataView(dtReport))
            {
                // Sorting by InvoiceDetailID brings all copies and extras next to their original
                // row.
                dvSort.Sort = "InvoiceDetailID";
                dtReport = dvSort.ToTable();
            }

            // The generated data source is set up first, then data source 0 is replaced by the
            // expanded table.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dtReport, null);
            TableBizObjMapper.EnsureTableBizObj(e, dtReport);
        }

        /// <summary>
        /// Types are chosen in a fixed order: frame, fan, glass, waist, board, fitting, other. Each
        /// call takes one unit from the first nonzero counter and marks the row with quantity 1; if
        /// all counters are 0 the row is left unchanged.
        /// </summary>
        private static void AssignLabelType(DataRow row, ref int SNFrameQty, ref int SNFanQty, ref int SNGlassQty, ref int SNWaistQty, ref int SNBoardQty, ref int SNFittingQty, ref int SNOtherQty)
        {
            if (SNFrameQty > 0)
            {
                row["SNTypeName"] = "门框数";
                row["SNTypeQty"] = 1;
                SNFrameQty = SNFrameQty - 1;
            }
            else if (SNFanQty > 0)
            {
                row["SNTypeName"] = "门扇数";
                row["SNTypeQty"] = 1;
                SNFanQty = SNFanQty - 1;
            }
            else if (SNGlassQty > 0)
            {
                row["SNTypeName"] = "玻璃数";
                row["SNTypeQty"] = 1;
                SNGlassQty = SNGlassQty - 1;
            }
            else if (SNWaistQty > 0)
            {
                row["SNTypeName"] = "腰头数";
                row["SNTypeQty"] = 1;
                SNWaistQty = SNWaistQty - 1;
            }
            else if (SNBoardQty > 0)
            {
                row["SNTypeName"] = "板材数";
                row["SNTypeQty"] = 1;
                SNBoardQty = SNBoardQty - 1;
            }
            else if (SNFittingQty > 0)
            {
                row["SNTypeName"] = "配件数";
                row["SNTypeQty"] = 1;
                SNFittingQty = SNFittingQty - 1;
            }
            else if (SNOtherQty > 0)
            {
                row["SNTypeName"] = "其他标签数";
                row["SNTypeQty"] = 1;
                SNOtherQty = SNOtherQty - 1;
            }
        }

        private static DataView QueryDetailView(string strInvoiceDetailIDs)
        {
            int intReturn = 0;
            enDataProxyError errorCode = default(enDataProxyError);
            string strMessage = "";
            string strFilter = strInvoiceDetailIDs == "" ? "" : "InvoiceDetailID in ( " + strInvoiceDetailIDs + ")";
            // Runs a single query against view 1011800, filtered to the listed invoice details
            // when any exist; the return code, error and message are passed to ParseDBReturn
            // before the view is returned.
            DataView dataView = WSSynCaller.GetOnePage(false, 1011800, strFilter, ref intReturn, ref errorCode, ref strMessage);
            WinFunction.ParseDBReturn(intReturn, errorCode, strMessage);
            return dataView;
        }

        public LabelReportBuilder()
        {
            // Report initialization runs before the LoadForm hook receives the instance.
            Startup.ReportInitializer.Initialize();
            LoadForm(this);
        }
    }
}
