/*
 * Builds the data sources for a BOM report from the report request's first table. It takes the
 * invoice-detail rows, collects their distinct BOM header IDs, and uses them to fetch
 * child-material rows. Child quantities are scaled by each BOM's invoice quantity, and the child
 * rows go to the cutting optimizer to get three part-list tables. The child rows are also stamped
 * with the values of their parent invoice row. All these tables are then registered on the report
 * parameters. The data-fetching helpers share one call-then-ParseDBReturn pattern against the data
 * service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon.MTOptimize;

namespace BomReporting2 {

    class BomReportBuilder {

        /// <summary>
        /// Entry point for a report request; e must be a RequestReportArgs whose DataSource is a
        /// DataSet. Setting Handled before any work means the request counts as handled even if a
        /// later step throws.
        /// </summary>
        public static void BuildBomReport( object e ) {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            #region 领料清单处理
            DataTable deTable = (DataTable)(((DataSet)args.DataSource).Tables[0]);
            // Only rows with an InvoiceDetailID are kept; ToTable copies them, so edits below do
            // not reach the source table unless the fallback path is taken.
            DataView selectedView = new DataView(deTable);
            selectedView.RowFilter = "InvoiceDetailID is not null";
            DataTable InvoiceDetailPartsMaterialTable = (DataTable)selectedView.ToTable();
            if (InvoiceDetailPartsMaterialTable.Rows.Count == 0) {
                // An empty filter result means nothing was selected, so the user must confirm a
                // full-table preview. Answering No aborts by throwing an exception with an empty
                // message.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                // The fallback uses the source table itself, not a copy, so the trims and added
                // column below then change the caller's data.
                InvoiceDetailPartsMaterialTable = deTable;
            }
            if (!InvoiceDetailPartsMaterialTable.Columns.Contains("GlassStyleDescription"))
                InvoiceDetailPartsMaterialTable.Columns.Add("GlassStyleDescription", typeof(String));

            string BOMHeaderIDS = "";
            // Maps each BOM header ID to the InvoiceQty of the first row that carries it. Later
            // rows with the same ID do not change the stored quantity.
            Dictionary<long, int> DImap = new Dictionary<long, int>();
            foreach (DataRow dr in InvoiceDetailPartsMaterialTable.Rows) {
                dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();
                string bomid = dr["BOMHeaderID"].ToString().TrimEnd();
                // Empty or whitespace-only BOMHeaderID values are skipped. A value that is not
                // numeric makes Convert.ToInt64 throw.
                if (bomid != "") {
                    int qty = Convert.ToInt32(dr["InvoiceQty"]);
                    if (!DImap.ContainsKey(Convert.ToInt64(bomid)))
                        DImap.Add(Convert.ToInt64(bomid), qty);
                    // Both sides are wrapped in commas so that only whole IDs match, and "5" is
                    // not found inside "15". IDs 5, 12, 5 give the list "5,12".
                    if (!("," + BOMHeaderIDS + ",").Contains("," + bomid + ",")) {
                        if (BOMHeaderIDS != "")
                            BOMHeaderIDS += ",";
                        BOMHeaderIDS += bomid;
                    }
                }
            }
            #endregion

            #region 子物料及切割优化
            DataView dv = null;
            DataTable childTable = null;
            DataTable partListTable = null;
            DataTable partListWithInvoiceTable = null;
            DataTable partListWithCuttingTable = null;
            // Child-material and cutting work runs only when at least one BOM ID was found;
            // otherwise dv stays null and only the main table is published.
            if (BOMHeaderIDS != "") {
                dv = GetBomDivideInfo(BOMHeaderIDS);
                dv.RowFilter = "BOMDoorFormulaType=0 and ChildItemNCodeID is not null";
                dv.Sort = "BOMDoorFormulaType asc";
                // The loop runs over rows of the filtered view and multiplies each child quantity
                // by its BOM's invoice quantity. A ChildItemQty of 2.5 on a BOM with InvoiceQty 4
                // becomes 10.
                foreach (DataRowView r in dv) {
                    long k = Convert.ToInt64(r["BOMHeaderID"]);
                    if (DImap.ContainsKey(k))
                        r["ChildItemQty"] = Convert.ToDecimal(r["ChildItemQty"]) * DImap[k];
                }
                // The rename applies to the underlying table, so both copies made below carry
                // ParentItemNCodeName. The optimizer's own renames then act on its separate
                // ToTable copy.
                dv.Table.Columns["ItemNCodeName"].ColumnName = "ParentItemNCodeName";
                OptimizeCutting(dv.ToTable(), out partListWithInvoiceTable, out partListTable, out partListWithCuttingTable);

                if (dv != null) {
                    // childTable is a fresh copy of the filtered, quantity-scaled rows, and dv is
                    // rebuilt over it so later RowFilter changes act on this copy.
                    childTable = dv.ToTable();
                    dv = new DataView(childTable);
                    // Every invoice-detail column missing from the child table is added with the
                    // same type, so the value copy below always has a target column.
                    foreach (DataColumn column in InvoiceDetailPartsMaterialTable.Columns)
                        if (!childTable.Columns.Contains(column.ColumnName))
                            childTable.Columns.Add(column.ColumnName, column.DataType);
                    if (!childTable.Columns.Contains("ChildItemDescription"))
                        childTable.Columns.Add("ChildItemDescription", typeof(String));
                    if (!childTable.Columns.Contains("ChildItemIndex"))
                        childTable.Columns.Add("ChildItemIndex", typeof(int));

                    //按产品表里面的数据填充按子件表相应的数据
                    foreach (DataRow materialsRow in InvoiceDetailPartsMaterialTable.Rows) {
                        string bomid = materialsRow["BOMHeaderID"].ToString().TrimEnd();
                        if (bomid != "") {
                            // The ID was already parsed as Int64 in the first loop, so it can be
                            // used unquoted in the filter expression.
                            dv.RowFilter = "BOMHeaderID = " + bomid;
                            int k = 1;
                            // Child rows of each BOM are numbered from 1 in view order. When two
                            // invoice rows share a BOM ID, the later one restarts the numbering
                            // and overwrites the copied values.
                            foreach (DataRowView r in dv) {
                                r["ChildItemIndex"] = k;
                                k++;
                                // Description is saved first because the column copy below would
                                // overwrite it if the invoice table also has a Description column.
                                r["ChildItemDescription"] = r["Description"];
                                foreach (DataColumn column in InvoiceDetailPartsMaterialTable.Columns) {
                                    if (childTable.Columns.Contains(column.ColumnName))
                                        r[column.ColumnName] = materialsRow[column.ColumnName];
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // The main table is registered under the report's first data name after the helper has
            // built the default data sources.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            reportParms.AddDataSource(reportParms.GetDataName(0), (string)null, InvoiceDetailPartsMaterialTable, (Dictionary<string, string>)null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, InvoiceDetailPartsMaterialTable);
            if (dv == null)
                return;
            // The four extra sources are added only when child rows were processed; their tables
            // come from the child copy and the optimizer outputs.
            reportParms.AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, childTable, (Dictionary<string, string>)null);
            reportParms.AddDataSource("DataSet_10027_领料清单", (string)null, partListTable, (Dictionary<string, string>)null);
            reportParms.AddDataSource("DataSet_10027_领料清单(含生产号)", (string)null, partListWithInvoiceTable, (Dictionary<string, string>)null);
            reportParms.AddDataSource("DataSet_10027_领料清单(含切割和生产单号)", (string)null, partListWithCuttingTable, (Dictionary<string, string>)null);
        }


        #region 辅助方法
        /// <summary>
        /// bomHeaderIds must be a comma-separated string of numeric IDs; it is cast to string and
        /// placed inside an IN clause. ParseDBReturn receives the record count, error code and
        /// where text from the call.
        /// </summary>
        private static DataView GetBomDivideInfo(object bomHeaderIds) {
            int TotalRecordNum = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string StrWhere = "";
            DataView result = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + (string)bomHeaderIds + ")", ref TotalRecordNum, ref enDataProxyError, ref StrWhere);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalRecordNum, enDataProxyError, StrWhere);
            return result;
        }

        /// <summary>
        /// Same fetch pattern against another data source ID, filtered on a single BizObjID value
        /// cast to string.
        /// </summary>
        private static DataView GetBomDivideInfo1(object bizObjId) {
            int TotalRecordNum = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string StrWhere = "";
            DataView result = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + (string)bizObjId, ref TotalRecordNum, ref enDataProxyError, ref StrWhere);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalRecordNum, enDataProxyError, StrWhere);
            return result;
        }
        /// <summary>
        /// 取配件内容
        /// </summary>
        public static string GetAccessoryContent(long ID, object FileName) {
            byte AccessoryType = 0;
            int TotalRecordNum = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string StrWhere = "";
            // Single quotes are doubled so the file name stays one string literal in the filter.
            string safeFileName = Convert.ToString(FileName).Replace("'", "''");
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + ID + " and AccessoryBillType =" + AccessoryType + " and AccessoryFileName = '" + safeFileName + "'", ref TotalRecordNum, ref enDataProxyError, ref StrWhere);
            ZalveZa.Helper.WinFunction.ParseDBReturn(TotalRecordNum, enDataProxyError, StrWhere);
            //取出第一条数据。
            if (dv.Count == 0) { return null; }
            else { return dv[0]["AccessoryContent"].ToString(); }
        }
        #region 生成切割优化
        //生成切割优化
        public static void OptimizeCutting(object e, out DataTable partListWithInvoice, out DataTable partList, out DataTable partListWithCutting) {
            // The out tables start as null, so they stay null if an exception is thrown before the
            // optimizer assigns them.
            partListWithInvoice = null;
            partList = null;
            partListWithCutting = null;
            try {
                long sew = 0; string gry = null; long rejlen = 0; long regular = 0;
                bool ConsiderLenStep = false;
                bool ConsiderStock = false;
                // The six optimizer settings are read from system values and then written back.
                // The long values are cast to int, and the flags are saved as 1 or 0.
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSCuttingSew", out sew);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSOptimizeRange", out gry);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRejectLenght", out rejlen);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSRegularRuler", out regular);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderLenStep", out ConsiderLenStep);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("TSConsiderStock", out ConsiderStock);
                OptimizeSet optimizeset = new OptimizeSet();
                optimizeset.CuttingSew = (int)sew;
                optimizeset.ConsiderLenStep = ConsiderLenStep;
                optimizeset.OptimizeRange = gry;
                optimizeset.RejectLenght = (int)rejlen;
                optimizeset.RegularRuler = (int)regular;
                optimizeset.ConsiderStock = ConsiderStock;
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSCuttingSew", optimizeset.CuttingSew);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSConsiderLenStep", optimizeset.ConsiderLenStep ? 1 : 0);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSOptimizeRange", optimizeset.OptimizeRange);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSRejectLenght", optimizeset.RejectLenght);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSRegularRuler", optimizeset.RegularRuler);
                ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Save("TSConsiderStock", optimizeset.ConsiderStock ? 1 : 0);
                DataView SplitInfo = new DataView();
                DataTable dataTable = (DataTable)e;
                // These renames change the passed table in place to the column names the optimizer
                // reads. Each listed column must exist or the rename throws.
                dataTable.Columns["ChildItemNCodeID"].ColumnName = "ItemNCodeID";
                dataTable.Columns["ChildItemNCode"].ColumnName = "ItemNCode";
                dataTable.Columns["ChildItemNCodeName"].ColumnName = "ItemNCodeName";
                dataTable.Columns["ItemAttrib1Value"].ColumnName = "ItemAttrib1";
                dataTable.Columns["ItemAttrib4Value"].ColumnName = "ItemAttrib4";
                dataTable.Columns["ChildItemQty"].ColumnName = "ItemQty";
                bool block = false;
                // An empty input gets one placeholder row so the optimizer still runs and returns
                // its tables. block records that its output must be discarded.
                if (dataTable.Rows.Count == 0) {
                    block = true;
                    DataRow r = dataTable.NewRow();
                    r["ItemNCodeID"] = 0;
                    r["ItemNCode"] = 0;
                    r["ItemNCodeName"] = 0;
                    r["ItemAttrib1"] = 100;
                    r["ItemQty"] = 1;
                    dataTable.Rows.Add(r);
                }
                PerformOptimize.TSPerformOptimize(optimizeset, dataTable.DefaultView, SplitInfo, out partList, out partListWithInvoice, out partListWithCutting, "CustomBrand");
                // The optimizer's output tables and the source table are emptied here, so nothing
                // produced from the placeholder row remains.
                if (block) {
                    partListWithInvoice.Rows.Clear();
                    partList.Rows.Clear();
                    partListWithCutting.Rows.Clear();
                    dataTable.Rows.Clear();
                }
                // Each optimizer output row gets the BOMHeaderID of the first input row. After the
                // placeholder case the outputs are empty, so Rows[0] is never read there.
                partListWithInvoice.Columns.Add("BOMHeaderID", typeof(Int64));
                foreach (DataRow row in partListWithInvoice.Rows) {
                    row["BOMHeaderID"] = dataTable.Rows[0]["BOMHeaderID"];
                }
            } catch (Exception ex) {
                // Errors are handed to DealWithError and not rethrown, so the caller continues
                // with whatever out tables were assigned.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #endregion
    }
}
