/*
 * Builds the two data sources for a delivery report from the caller's DataSet. It takes the
 * selected detail rows, collects their distinct BOMHeaderID values, fetches the matching BOM rows
 * through WSSynCaller.GetOnePage, and copies each detail row's values onto its BOM rows. It then
 * gathers the A and B material IDs from those rows, fetches the matching item records, and expands
 * each BOM row into one row per found material. The detail table and the expanded table are then
 * registered with the report parameters. FindItemRowByKey, GetBomView and GetItemView support that
 * path, and GetAccessoryContent is a separate lookup.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using Reporting2;
using App.TableMapping;

namespace BomReports3
{
    class ReportDataLoader
    {
        #region 作业交货单
        /// <summary>
        /// The argument must be a RequestReportArgs, or the cast below throws; Handled is set
        /// before any data work.
        /// </summary>
        public static void LoadReportData(Object to)
        {
            RequestReportArgs args = (RequestReportArgs)to;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // Assumes DataSource is a DataSet whose first table holds the detail rows.
            DataSet ds = (DataSet)args.DataSource;
            DataTable tempOrigPartMaterialDT = ds.Tables[0];
            DataView dv = new DataView(tempOrigPartMaterialDT);
            dv.RowFilter = "InvoiceDetailID is not null";
            DataTable tempPartMaterialDT = dv.ToTable();
            // When no row has an InvoiceDetailID, the user is asked whether to continue; No throws
            // an exception with an empty message, and Yes falls back to the whole unfiltered
            // table.
            if (tempPartMaterialDT.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                // From here the trimming below writes into the original table's rows, not into a
                // filtered copy.
                tempPartMaterialDT = tempOrigPartMaterialDT;
            }

            new ZalveZa.SM_Rpt.Function.ParmDescFunction();

            string BOMHeaderIDs = "";
            foreach (DataRow row in tempPartMaterialDT.Rows)
            {
                row["DetailDescription"] = row["DetailDescription"].ToString().Trim();
                // Wrapping both the list and the candidate in commas makes the duplicate check
                // match whole IDs only: with list "112,5", candidate "12" is looked up as ",12,"
                // in ",112,5," and is not found, so it is added.
                string BOMHeaderID = row["BOMHeaderID"].ToString().TrimEnd(new char[] { });
                if (BOMHeaderID != "" && !("," + BOMHeaderIDs + ",").Contains("," + BOMHeaderID + ","))
                {
                    if (BOMHeaderIDs != "") BOMHeaderIDs = BOMHeaderIDs + ",";
                    BOMHeaderIDs = BOMHeaderIDs + BOMHeaderID;
                }
            }

            DataTable partMaterialDT = null;
            if (string.IsNullOrWhiteSpace(BOMHeaderIDs))
            {
                // Using "0" keeps the IN clause well formed when no detail row has a BOMHeaderID.
                BOMHeaderIDs = "0";
            }
            DataView dv_bom = GetBomView(BOMHeaderIDs);
            // This sort order decides the ChildItemIndex numbering given below.
            dv_bom.Sort = "BOMDoorFormulaType asc";
            if (dv_bom != null)
            {
                DataTable bomDT = dv_bom.Table;
                // An empty BOM result is filled with simulated rows only when there is no template
                // config and BizObjID is 99999.
                if (bomDT.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                {
                    SimulatedDataFiller.FillFromSimulation(2, ref bomDT);
                }

                //对齐所有列
                foreach (DataColumn column in tempPartMaterialDT.Columns)
                {
                    if (!bomDT.Columns.Contains(column.ColumnName))
                    {
                        bomDT.Columns.Add(column.ColumnName, column.DataType);
                    }
                }
                if (!bomDT.Columns.Contains("ChildItemDescription"))
                {
                    bomDT.Columns.Add("ChildItemDescription", typeof(string));
                }
                if (!bomDT.Columns.Contains("ChildItemIndex"))
                {
                    bomDT.Columns.Add("ChildItemIndex", typeof(Int32));
                }
                if (!bomDT.Columns.Contains("IsPartMaterial"))
                {
                    bomDT.Columns.Add("IsPartMaterial", typeof(Int32));
                }
                // Clone copies the aligned schema without rows, so the ItemArray copies below line
                // up column by column.
                partMaterialDT = bomDT.Clone();

                string NCodeIDs = "";
                foreach (DataRow row in tempPartMaterialDT.Rows)
                {
                    string BOMHeaderID = row["BOMHeaderID"].ToString().TrimEnd(new char[] { });
                    if (BOMHeaderID != "")
                    {
                        // If several detail rows share a BOMHeaderID, each later one overwrites
                        // the copied values and restarts the numbering, and its material IDs are
                        // appended again.
                        dv_bom.RowFilter = "BOMHeaderID = " + BOMHeaderID;
                        int childItemIndex = 1;
                        foreach (DataRowView rowView in dv_bom)
                        {
                            // Child items are numbered 1, 2, 3 within each header in the view's
                            // sort order.
                            rowView["ChildItemIndex"] = childItemIndex;
                            childItemIndex++;
                            rowView["ChildItemDescription"] = rowView["Description"];
                            foreach (DataColumn column in tempPartMaterialDT.Columns)
                            {
                                if (bomDT.Columns.Contains(column.ColumnName))
                                {
                                    // Writing through the view changes the rows of bomDT itself.
                                    rowView[column.ColumnName] = row[column.ColumnName];
                                }
                            }

                            //拼原材信息参数,准备查询属性打印用
                            long NCodeID1 = (rowView["ChildAItemNCodeID"] == DBNull.Value) ? 0 : Convert.ToInt64(rowView["ChildAItemNCodeID"]);
                            long NCodeID2 = (rowView["ChildBItemNCodeID"] == DBNull.Value) ? 0 : Convert.ToInt64(rowView["ChildBItemNCodeID"]);
                            //取A,B原材

                            if (NCodeID1 > 0)
                            {
                                if (NCodeIDs != "") NCodeIDs = NCodeIDs + ",";
                                NCodeIDs = NCodeIDs + NCodeID1.ToString();
                            }
                            if (NCodeID2 > 0)
                            {
                                if (NCodeIDs != "") NCodeIDs = NCodeIDs + ",";
                                NCodeIDs = NCodeIDs + NCodeID2.ToString();
                            }
                        }
                    }
                }

                // dv2 stays null when no material ID was gathered; FindItemRowByKey then returns
                // null, so only rows without materials reach the output.
                DataView dv2 = null;
                if (NCodeIDs != "")
                {
                    dv2 = GetItemView(NCodeIDs);
                }

                // The view still carries the RowFilter last set in the loop above, so only the
                // rows matching that filter are walked here.
                foreach (DataRowView rowView in dv_bom)
                {
                    long ChildAItemNCodeID = (rowView["ChildAItemNCodeID"] == DBNull.Value) ? 0 : Convert.ToInt64(rowView["ChildAItemNCodeID"]);
                    long ChildBItemNCodeID = (rowView["ChildBItemNCodeID"] == DBNull.Value) ? 0 : Convert.ToInt64(rowView["ChildBItemNCodeID"]);

                    // A row with neither material is imported unchanged, leaving IsPartMaterial
                    // null.
                    if (ChildAItemNCodeID <= 0 && ChildBItemNCodeID <= 0)
                    {
                        partMaterialDT.ImportRow(rowView.Row);
                        continue;
                    }

                    if (ChildAItemNCodeID > 0)
                    {
                        // A row with both materials yields two output rows, and an ID with no item
                        // record yields none; for example, A found and B not found gives one row.
                        DataRow nCodeRowA = FindItemRowByKey(ChildAItemNCodeID, dv2);
                        if (nCodeRowA != null)
                        {
                            DataRow rowA = partMaterialDT.NewRow();
                            //拷贝
                            rowA.ItemArray = rowView.Row.ItemArray;
                            rowA["ChildItemNCodeID"] = ChildAItemNCodeID;
                            rowA["ChildItemNCode"] = nCodeRowA["NCode"];
                            rowA["ChildItemNCodeName"] = nCodeRowA["NCodeName"];
                            // Each output row takes the colour of its own side, A or B, as
                            // ItemAttrib4Value.
                            rowA["ItemAttrib4Value"] = rowA["ChildAItemColor"];
                            rowA["IsPartMaterial"] = 1;
                            partMaterialDT.Rows.Add(rowA);
                        }
                    }

                    if (ChildBItemNCodeID > 0)
                    {
                        DataRow nCodeRowB = FindItemRowByKey(ChildBItemNCodeID, dv2);
                        if (nCodeRowB != null)
                        {
                            DataRow rowB = partMaterialDT.NewRow();
                            //拷贝
                            rowB.ItemArray = rowView.Row.ItemArray;
                            rowB["ChildItemNCodeID"] = ChildBItemNCodeID;
                            rowB["ChildItemNCode"] = nCodeRowB["NCode"];
                            rowB["ChildItemNCodeName"] = nCodeRowB["NCodeName"];
                            rowB["ItemAttrib4Value"] = rowB["ChildBItemColor"];
                            rowB["IsPartMaterial"] = 1;
                            partMaterialDT.Rows.Add(rowB);
                        }
                    }
                }
            }

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The detail table is registered under the report's first data name whether or not BOM
            // data was built.
            reportParms.AddDataSource((string)reportParms.GetDataName(0), (string)null, tempPartMaterialDT, (Dictionary<string, string>)null);
            TableBizObjMapper.EnsureTableBizObj(to, tempPartMaterialDT);
            // partMaterialDT is null only when GetBomView returned null, so then only the detail
            // source is registered.
            if (partMaterialDT == null)
            {
                return;
            }
            reportParms.AddDataSource("算料结果清单", (string)null, partMaterialDT, (Dictionary<string, string>)null);
            // Clearing the name lets the DataSet give the added copy a default table name.
            partMaterialDT.TableName = "";
            ds.Tables.Add(partMaterialDT.Copy());
        }
        #endregion

        /// <summary>
        /// Sets the RowFilter on the shared view on every call and returns the first match, or null
        /// when the view is null or nothing matches.
        /// </summary>
        private static DataRow FindItemRowByKey(long NCodeItemID, DataView dv)
        {
            DataRow row = null;
            if (dv == null)
            {
                return row;
            }
            dv.RowFilter = "NCodeItemID=" + NCodeItemID;
            if (dv.Count > 0)
            {
                row = dv[0].Row;
            }
            return row;
        }

        private static DataView GetBomView(string BOMHeaderIDs)
        {
            int count = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            // BOMHeaderIDs is placed directly into the IN clause, so it must be a comma-separated
            // list of numbers.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + BOMHeaderIDs + ")", ref count, ref error, ref message);
            // The count, error and message from the call are passed to ParseDBReturn before the
            // view is returned.
            WinFunction.ParseDBReturn(count, error, message);
            return dv;
        }

        private static DataView GetItemView(string NCodeIDs)
        {
            int count = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            // Only item records with ItemType=1 are fetched for the given IDs.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30800, "NCodeItemID in( " + NCodeIDs + ") and ItemType=1", ref count, ref error, ref message);
            WinFunction.ParseDBReturn(count, error, message);
            return dv;
        }

        public static string GetAccessoryContent(long AccessoryBillID, object AccessoryFileName)
        {
            byte AccessoryBillType = 0;
            int count = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            // Single quotes are doubled so the name fits in the quoted filter; for example, a'b
            // becomes a''b.
            string fileName = Convert.ToString(AccessoryFileName).Replace("'", "''");
            // The bill type is fixed at 0, so only accessories of that type are matched.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + AccessoryBillID + " and AccessoryBillType =" + AccessoryBillType + " and AccessoryFileName = '" + fileName + "'", ref count, ref error, ref message);
            WinFunction.ParseDBReturn(count, error, message);
            // Returns null when nothing matches; otherwise returns the AccessoryContent of the
            // first row as text.
            if (dv.Count == 0)
            {
                return null;
            }
            return dv[0]["AccessoryContent"].ToString();
        }
    }
}
