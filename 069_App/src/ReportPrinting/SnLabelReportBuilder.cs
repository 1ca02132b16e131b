/*
 * Expands a report's source rows into one row per serial-number label before preview. Each invoice
 * detail row is multiplied by its SNQty, and each copy is tagged with a label category taken from
 * counts queried for that detail. The rows are then duplicated again by multipliers stored for
 * each item. PrepareSnLabelData drives the whole path. AssignSnType hands out categories by
 * decrementing the caller's counters through ref parameters, and QueryDetailView fetches the
 * per-detail counts. The finished table is registered as the report's first data source, and the
 * field list gets display names for the two label columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Report;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.BaseType;
using ZalveZa.ReportExt;
using ZalveZa.Data;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using App.TableMapping;

namespace ReportPrinting
{
    /// <summary>
    /// Holds only static helpers; the constructor does nothing.
    /// </summary>
    internal class SnLabelReportBuilder
    {
        public SnLabelReportBuilder()
        {

        }

        #region 生产条码确认表、配件确认表
        /// <summary>
        /// Expects a RequestReportArgs whose DataSource is a DataSet; only its first table is read
        /// and expanded.
        /// </summary>
        public static void PrepareSnLabelData(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            // Handled is set before any work, so it stays set even when the user cancels below and
            // the method throws.
            args.Handled = true;

            Helper.BuildParametersByReportArgs(args);
            ParmDescFunction o = new ParmDescFunction();

            DataTable sourceTable = ((DataSet)args.DataSource).Tables[0];

            #region 计算确认表类型总数
            // Each column is added only when absent, so running again on the same DataSet does not
            // fail on a duplicate name. They are added before filtering so the filtered copy and
            // every later clone carry them.
            if (!sourceTable.Columns.Contains("SNName"))
            {
                sourceTable.Columns.Add("SNName", typeof(string));
            }
            if (!sourceTable.Columns.Contains("SNTypeQty"))
            {
                sourceTable.Columns.Add("SNTypeQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNTypeName"))
            {
                sourceTable.Columns.Add("SNTypeName", typeof(string));
            }
            if (!sourceTable.Columns.Contains("SNFrameQty"))
            {
                sourceTable.Columns.Add("SNFrameQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNFanQty"))
            {
                sourceTable.Columns.Add("SNFanQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNWaistQty"))
            {
                sourceTable.Columns.Add("SNWaistQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNBoardQty"))
            {
                sourceTable.Columns.Add("SNBoardQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNFittingQty"))
            {
                sourceTable.Columns.Add("SNFittingQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNOtherQty"))
            {
                sourceTable.Columns.Add("SNOtherQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("SNGlassQty"))
            {
                sourceTable.Columns.Add("SNGlassQty", typeof(int));
            }
            if (!sourceTable.Columns.Contains("DetailCodingSNName"))
            {
                sourceTable.Columns.Add("DetailCodingSNName", typeof(string));
            }
            if (!sourceTable.Columns.Contains("GlassStyleDescription"))
            {
                sourceTable.Columns.Add("GlassStyleDescription", typeof(string));
            }
            #endregion

            DataView dw = new DataView(sourceTable);
            // Only rows with an InvoiceDetailID are kept, and ToTable returns a separate table, so
            // in this branch later edits do not touch the source table.
            dw.RowFilter = (@"InvoiceDetailID is not null");
            DataTable matchTable = dw.ToTable();
            if (matchTable.Rows.Count == 0)
            {
                // Answering No throws, which ends the preview. Answering Yes uses the source table
                // itself rather than a copy, so later column writes and imported rows then land in
                // the DataSet's own table.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                matchTable = sourceTable;
            }

            // These comma lists feed the two IN filters below. Rows with a null value are left out
            // of each list, and repeated IDs are written again.
            string invoiceDetailIds = "";
            string documentContents = "";
            foreach (DataRow dr in matchTable.Rows)
            {
                if (dr["InvoiceDetailID"] != System.DBNull.Value)
                {
                    if (invoiceDetailIds != "")
                    {
                        invoiceDetailIds = invoiceDetailIds + ",";
                    }
                    invoiceDetailIds = invoiceDetailIds + dr["InvoiceDetailID"].ToString();
                }
                if (dr["ItemNCodeID"] != System.DBNull.Value)
                {
                    if (documentContents != "")
                    {
                        documentContents = documentContents + ",";
                    }
                    documentContents = documentContents + dr["ItemNCodeID"].ToString();
                }

                // The parameter view is fetched and refiltered on every row. Its first matching
                // entry names the column whose value is described into GlassStyleDescription, and
                // the step is skipped when matchTable lacks that column.
                DataView dvParm = (DataView)SMCommonFunction.BOMDoorParm();
                dvParm.RowFilter = "ParmCodeContent = 15";
                if (dvParm.Count > 0)
                {
                    if (matchTable.Columns.Contains(dvParm[0]["ColumnName"].ToString().TrimEnd()))
                    {
                        string parmValue = dr[dvParm[0]["ColumnName"].ToString().TrimEnd()].ToString().TrimEnd();
                        string Description = (string)o.GetParmDescription(2017, parmValue);
                        dr["GlassStyleDescription"] = Description;
                    }
                }
            }

            // Holds one count row per detail for each label category; the next loop filters it for
            // each row.
            DataView dvDoortype = QueryDetailView(invoiceDetailIds);
            Dictionary<long, DataRow> parmRows = new Dictionary<long, DataRow>();
            // Only the first row returned for each ItemNCodeID is kept, and later rows with the
            // same ID are ignored. These rows supply the category multipliers used in the
            // accessory step.
            using (DataView dvItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, "ItemNCodeID in (" + documentContents + ")"))
            {
                foreach (DataRowView drvItem in dvItem)
                {
                    long itemNCodeID = Convert.ToInt64(drvItem["ItemNCodeID"]);
                    if (!parmRows.ContainsKey(itemNCodeID))
                    {
                        parmRows.Add(itemNCodeID, drvItem.Row);
                    }
                }
            }

            // Copies are built in a clone with the same columns and imported only after the loop,
            // so matchTable's rows are not changed while they are being enumerated.
            using (DataTable ConfirmTable = matchTable.Clone())
            {
                foreach (DataRow dr in matchTable.Rows)
                {
                    int qty;
                    string invoiceDetailID = dr["InvoiceDetailID"].ToString();
                    // A blank SNQty means zero labels; a non-numeric value makes Convert.ToInt32
                    // throw.
                    if (dr["SNQty"].ToString().TrimEnd() == "")
                    {
                        qty = 0;
                    }
                    else
                    {
                        qty = Convert.ToInt32(dr["SNQty"]);
                    }

                    #region 抽取确认句柄
                    // The counters start at zero for every row, so a detail with no count row gets
                    // no category. When a count row exists, the seven counts are also written to
                    // the row's SN*Qty columns before they are consumed below.
                    dvDoortype.RowFilter = "InvoiceDetailID=" + invoiceDetailID;
                    int sqlFormtQty = 0, sqlFanQty = 0, sqlGlassQty = 0, sqlWaistQty = 0, sqlBoardQty = 0, sqlFittingQty = 0, sqlOtherQty = 0;
                    if (dvDoortype.Count > 0)
                    {
                        DataRowView drvDoortype = dvDoortype[0];
                        if (drvDoortype["FactFramSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlFormtQty = Convert.ToInt32(drvDoortype["FactFramSNQty"]);
                        }
                        else
                        {
                            sqlFormtQty = 0;
                        }
                        if (drvDoortype["FactFanSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlFanQty = Convert.ToInt32(drvDoortype["FactFanSNQty"]);
                        }
                        else
                        {
                            sqlFanQty = 0;
                        }
                        if (drvDoortype["FactGlassSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlGlassQty = Convert.ToInt32(drvDoortype["FactGlassSNQty"]);
                        }
                        else
                        {
                            sqlGlassQty = 0;
                        }
                        if (drvDoortype["FactWaistSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlWaistQty = Convert.ToInt32(drvDoortype["FactWaistSNQty"]);
                        }
                        else
                        {
                            sqlWaistQty = 0;
                        }
                        if (drvDoortype["FactBoardSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlBoardQty = Convert.ToInt32(drvDoortype["FactBoardSNQty"]);
                        }
                        else
                        {
                            sqlBoardQty = 0;
                        }
                        if (drvDoortype["FactFittingSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlFittingQty = Convert.ToInt32(drvDoortype["FactFittingSNQty"]);
                        }
                        else
                        {
                            sqlFittingQty = 0;
                        }
                        if (drvDoortype["FactOtherSNQty"].ToString().TrimEnd() != "")
                        {
                            sqlOtherQty = Convert.ToInt32(drvDoortype["FactOtherSNQty"]);
                        }
                        else
                        {
                            sqlOtherQty = 0;
                        }

                        dr["SNFrameQty"] = sqlFormtQty;
                        dr["SNFanQty"] = sqlFanQty;
                        dr["SNGlassQty"] = sqlGlassQty;
                        dr["SNWaistQty"] = sqlWaistQty;
                        dr["SNBoardQty"] = sqlBoardQty;
                        dr["SNFittingQty"] = sqlFittingQty;
                        dr["SNOtherQty"] = sqlOtherQty;
                    }
                    #endregion

                    // The original row takes label 1 and the first category with a count left.
                    // Example: SNQty 3 with frame 1 and fan 2 gives the original row 门框数 as ID-1,
                    // then copies ID-3 and ID-2 as 门扇数.
                    AssignSnType(dr, ref sqlFormtQty, ref sqlFanQty, ref sqlGlassQty, ref sqlWaistQty, ref sqlBoardQty, ref sqlFittingQty, ref sqlOtherQty);
                    dr["DetailCodingSNName"] = dr["InvoiceDetailID"].ToString().TrimEnd() + "-1";

                    // The loop runs from qty down to 2, so an SNQty of 0 or 1 adds no copies. Each
                    // copy starts from the original's values. Once every counter is zero,
                    // AssignSnType leaves the copy alone, and it keeps the original's SNTypeName.
                    for (int i = qty; i > 1; i--)
                    {
                        DataRow drNew = ConfirmTable.NewRow();
                        drNew.ItemArray = dr.ItemArray;
                        AssignSnType(drNew, ref sqlFormtQty, ref sqlFanQty, ref sqlGlassQty, ref sqlWaistQty, ref sqlBoardQty, ref sqlFittingQty, ref sqlOtherQty);
                        drNew["DetailCodingSNName"] = dr["InvoiceDetailID"].ToString().TrimEnd() + "-" + i;
                        ConfirmTable.Rows.Add(drNew);
                    }
                }

                // Copies are appended after all original rows; the sort at the end regroups them
                // by InvoiceDetailID.
                foreach (DataRow dr in ConfirmTable.Rows)
                {
                    matchTable.ImportRow(dr);
                }

                #region 抽取配件确认表
                // matchTable now includes the label copies, so each copy is multiplied again
                // according to its own category.
                DataTable allTable = matchTable.Clone();
                foreach (DataRow dr in matchTable.Rows)
                {
                    if (dr["ItemNCodeID"] == System.DBNull.Value)
                    {
                        continue;
                    }
                    long itemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                    string snTypeName = dr["SNTypeName"].ToString().TrimEnd();
                    // Rows whose item returned no parameter row are not multiplied.
                    if (!parmRows.ContainsKey(itemNCodeID))
                    {
                        continue;
                    }

                    // The multiplier comes from the item's column for the row's category, and a
                    // null value counts as 1. A category matching none of the labels leaves 0,
                    // which adds nothing. A multiplier of 3 imports 2 extra copies, giving 3 rows
                    // with the same DetailCodingSNName.
                    int matchqty = 0;
                    DataRow parmRow = parmRows[itemNCodeID];
                    if (snTypeName.Contains("门框数"))
                    {
                        if (parmRow["FramSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["FramSNMulValue"]);
                        }
                    }
                    else if (snTypeName.Contains("门扇数"))
                    {
                        if (parmRow["FanSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["FanSNMulValue"]);
                        }
                    }
                    else if (snTypeName.Contains("玻璃数"))
                    {
                        if (parmRow["GlassSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["GlassSNMulValue"]);
                        }
                    }
                    else if (snTypeName.Contains("腰头数"))
                    {
                        if (parmRow["WaistSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["WaistSNMulValue"]);
                        }
                    }
                    else if (snTypeName.Contains("板材数"))
                    {
                        if (parmRow["BoardSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["BoardSNMulValue"]);
                        }
                    }
                    else if (snTypeName.Contains("配件数"))
                    {
                        if (parmRow["FittingSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["FittingSNMulValue"]);
                        }
                    }
                    else if (snTypeName.Contains("其他标签数"))
                    {
                        if (parmRow["OtherSNMulValue"] == System.DBNull.Value)
                        {
                            matchqty = 1;
                        }
                        else
                        {
                            matchqty = Convert.ToInt32(parmRow["OtherSNMulValue"]);
                        }
                    }

                    for (int i = 1; i < matchqty; i++)
                    {
                        allTable.ImportRow(dr);
                    }
                }

                // Extra copies are gathered in allTable and imported afterwards, for the same
                // reason as ConfirmTable above.
                foreach (DataRow dr in allTable.Rows)
                {
                    matchTable.ImportRow(dr);
                }
                #endregion

                using (DataView dvw = new DataView(matchTable))
                {
                    // ToTable on the sorted view produces a new table ordered by InvoiceDetailID,
                    // which replaces matchTable from here on.
                    dvw.Sort = ("InvoiceDetailID");
                    matchTable = dvw.ToTable();
                }
            }

            // The RDL parameters are captured for the field edits below. The expanded table is
            // then added under the first data name so the report reads it instead of the original
            // data.
            ReportRdlParms reportParms = ((ReportRdlParms)(args.ReportParms));
            Helper.BuildDataSourceByReportArgs(args);
            IReportParms currentParms = (IReportParms)args.ReportParms;
            currentParms.AddDataSource((string)currentParms.GetDataName(0), null, matchTable, null);
            TableBizObjMapper.EnsureTableBizObj(args, matchTable);

            List<DataSetType> dataSetsType = (List<DataSetType>)(reportParms.DataSetsType);
            // If the first dataset already lists SNName, only the display names are set, and
            // DetailCodingSNName is expected to be listed too. Otherwise both fields are appended
            // from the expanded table's columns.
            if (((FieldsType)dataSetsType[0].Fields).GetByName("SNName") != null)
            {
                ((FieldType)((FieldsType)dataSetsType[0].Fields).GetByName("SNName")).
                    ChineseName = "条码名称";
                ((FieldType)((FieldsType)dataSetsType[0].Fields).GetByName("DetailCodingSNName")).
                    ChineseName = "条码标记";
            }
            else
            {
                ((List<FieldType>)dataSetsType[0].Fields).
                            Add(new FieldType(matchTable.Columns["SNName"], "条码名称"));
                ((List<FieldType>)dataSetsType[0].Fields).
                    Add(new FieldType(matchTable.Columns["DetailCodingSNName"], "条码标记"));
            }

            // A list element cannot be passed by ref, so the entry is copied to a local and
            // written back after the call, in case the call replaced it.
            DataSetType old_DataSetType = dataSetsType[0];
            TSCommonData.InitChineseName(10000, matchTable, ref old_DataSetType);
            dataSetsType[0] = old_DataSetType;
        }

        #endregion

        #region 获取确认表类型方式
        /// <summary>
        /// Gives the row one label of the first category with a count left, in the order frame,
        /// fan, glass, waist, board, fitting, other. It then decrements that counter in the caller
        /// through ref. SNTypeQty is set to 1 whenever a category is set. With every counter at
        /// zero, the row is left unchanged.
        /// </summary>
        private static void AssignSnType(DataRow row, ref int frameQty, ref int fanQty, ref int glassQty, ref int waistQty, ref int boardQty, ref int fittingQty, ref int otherQty)
        {
            if (frameQty > 0)
            {
                row["SNTypeName"] = "门框数";
                row["SNTypeQty"] = 1;
                frameQty = frameQty - 1;
            }
            else if (fanQty > 0)
            {
                row["SNTypeName"] = "门扇数";
                row["SNTypeQty"] = 1;
                fanQty = fanQty - 1;
            }
            else if (glassQty > 0)
            {
                row["SNTypeName"] = "玻璃数";
                row["SNTypeQty"] = 1;
                glassQty = glassQty - 1;
            }
            else if (waistQty > 0)
            {
                row["SNTypeName"] = "腰头数";
                row["SNTypeQty"] = 1;
                waistQty = waistQty - 1;
            }
            else if (boardQty > 0)
            {
                row["SNTypeName"] = "板材数";
                row["SNTypeQty"] = 1;
                boardQty = boardQty - 1;
            }
            else if (fittingQty > 0)
            {
                row["SNTypeName"] = "配件数";
                row["SNTypeQty"] = 1;
                fittingQty = fittingQty - 1;
            }
            else if (otherQty > 0)
            {
                row["SNTypeName"] = "其他标签数";
                row["SNTypeQty"] = 1;
                otherQty = otherQty - 1;
            }
        }
        #endregion

        /// <summary>
        /// Fetches the per-detail count view for the given comma-separated IDs. It then passes the
        /// returned result, error and message to ParseDBReturn before returning the view.
        /// </summary>
        private static DataView QueryDetailView(string invoiceDetailIds)
        {
            int result = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            DataView dv = WSSynCaller.GetOnePage(false, 1011800, "InvoiceDetailID in ( " + invoiceDetailIds + ")", ref result, ref error, ref message);
            WinFunction.ParseDBReturn(result, error, message);
            return dv;
        }
    }
}
