/*
 * Prepares a report data table that adds seven serial-number count columns to invoice detail rows
 * and hands it to the report parameters. BuildSnQtyReport keeps the detail rows that have an
 * InvoiceDetailID (or, after the user confirms, all rows), runs one query for matching serial
 * rows, and tallies them by SNCodeType into an SNQtyObject per CustomerNCodeID. It then copies the
 * first row of each customer, with that customer's totals, into a result table. Last, it registers
 * that table as the first data source and makes sure the first dataset lists the seven count
 * fields with Chinese display names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Report;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt.ReportViewer;
using ZalveZa.ReportExt;
using ZalveZa.GA;
using ZalveZa.SM_Rpt.ReportPrepare;
using App.TableMapping;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;


namespace App.SnQtyReports
{
    internal class SnQtyReportBuilder
    {
        public static void BuildSnQtyReport(object e)
        {
            // e must be a RequestReportArgs whose first data table has InvoiceDetailID and
            // CustomerNCodeID columns; any other type fails at this cast.
            RequestReportArgs args = (RequestReportArgs)e;
            DataTable resultTable;
            DataTable sourceTable;
            string idList;
            string invoiceDetailId;
            // Handled is set before any work, so it is already true if the method leaves through
            // the exception on the user's No.
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);
            DataTable originalTable = args.DataSource.Tables[0];
            DataView notNullView = new DataView(originalTable);
            notNullView.RowFilter = "InvoiceDetailID is not null";
            // ToTable copies the filtered rows into a new table, so in this branch the columns
            // added below do not touch the data source's own table.
            sourceTable = notNullView.ToTable();
            if (sourceTable.Rows.Count == 0)
            {
                // Answering No throws an exception with an empty message, which stops the
                // preparation before any columns are added.
                if (DialogResult.No == WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
                {
                    throw new Exception("");
                }
                // In this fallback sourceTable is the data source's own table, so the count
                // columns are added to it directly and rows with a null InvoiceDetailID stay in
                // it.
                sourceTable = originalTable;
            }
            // These int columns start as DBNull on every row and are filled only on rows copied to
            // the result.
            sourceTable.Columns.Add("SN_FrameQty", typeof(int));
            sourceTable.Columns.Add("SN_FanQty", typeof(int));
            sourceTable.Columns.Add("SN_GlassQty", typeof(int));
            sourceTable.Columns.Add("SN_WaistQty", typeof(int));
            sourceTable.Columns.Add("SN_BoardQty", typeof(int));
            sourceTable.Columns.Add("SN_FittingsQty", typeof(int));
            sourceTable.Columns.Add("SN_OtherQty", typeof(int));
            // Clone copies the schema, including the seven new columns, but no rows.
            resultTable = sourceTable.Clone();
            idList = "";
            // Builds a comma-separated id list from values that parse as long, so rows with 12 and
            // 15 give "12,15"; values that fail to parse are left out.
            foreach (DataRow idRow in sourceTable.Rows)
            {
                if (idRow["InvoiceDetailID"] != DBNull.Value)
                {
                    long detailId;
                    if (long.TryParse(idRow["InvoiceDetailID"].ToString(), out detailId))
                    {
                        if (idList != "")
                        {
                            idList += ",";
                        }
                        idList += detailId.ToString();
                    }
                }
            }
            // If no id parses, no query runs and the result table stays empty but keeps its
            // columns.
            if (idList != "")
            {
                // One query fetches serial rows for all listed details; the view is then narrowed
                // per detail row in memory by changing its RowFilter.
                DataView snView = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + idList + ") and SNStatus = 4");
                // Totals are keyed by customer, not by detail: if two detail rows of customer 7
                // have 3 and 2 serial rows of code type 0, that customer ends with SNFrameQty 5.
                Dictionary<long, SNQtyObject> qtyByCustomer = new Dictionary<long, SNQtyObject>();
                foreach (DataRow detailRow in sourceTable.Rows)
                {
                    invoiceDetailId = detailRow["InvoiceDetailID"].ToString();
                    // A null InvoiceDetailID gives an empty string here and is skipped; a line
                    // with a null CustomerNCodeID is skipped too, as no result row takes it.
                    if (invoiceDetailId != "" && detailRow["CustomerNCodeID"] != DBNull.Value)
                    {
                        long customerCodeId = Convert.ToInt64(detailRow["CustomerNCodeID"]);
                        if (!qtyByCustomer.ContainsKey(customerCodeId))
                        {
                            // The entry is created even when the detail has no serial rows, so
                            // such a customer still gets a result row with all counts zero.
                            qtyByCustomer.Add(customerCodeId, new SNQtyObject());
                        }
                        snView.RowFilter = "InvoiceDetailID=" + invoiceDetailId;
                        if (snView.Count > 0)
                        {
                            foreach (DataRowView snRow in snView)
                            {
                                // Codes 0 to 6 map to the seven counters; any other code is
                                // skipped, and continue there only moves on to the next serial
                                // row.
                                int snCodeType = Convert.ToInt16(snRow["SNCodeType"]);
                                switch (snCodeType)
                                {
                                    case 0:
                                        qtyByCustomer[customerCodeId].SNFrameQty++;
                                        break;
                                    case 1:
                                        qtyByCustomer[customerCodeId].SNFanQty++;
                                        break;
                                    case 2:
                                        qtyByCustomer[customerCodeId].SNGlassQty++;
                                        break;
                                    case 3:
                                        qtyByCustomer[customerCodeId].SNWaistQty++;
                                        break;
                                    case 4:
                                        qtyByCustomer[customerCodeId].SNBoardQty++;
                                        break;
                                    case 5:
                                        qtyByCustomer[customerCodeId].SNFittingQty++;
                                        break;
                                    case 6:
                                        qtyByCustomer[customerCodeId].SNOtherQty++;
                                        break;
                                    default: continue;
                                }
                            }
                        }
                    }
                }
                // Tracks customers already written so only the first row met for each customer is
                // copied, carrying that row's other column values plus the customer's totals.
                List<long> addedCustomers = new List<long>();
                foreach (DataRow customerRow in sourceTable.Rows)
                {
                    if (customerRow["CustomerNCodeID"] == DBNull.Value)
                    {
                        continue;
                    }
                    long customerCodeId = Convert.ToInt64(customerRow["CustomerNCodeID"]);
                    if (addedCustomers.Contains(customerCodeId))
                    {
                        continue;
                    }
                    addedCustomers.Add(customerCodeId);
                    // A customer seen only on rows with a null InvoiceDetailID, possible in the
                    // all-rows fallback, has no totals and gets no result row.
                    if (!qtyByCustomer.ContainsKey(customerCodeId))
                    {
                        continue;
                    }
                    customerRow["SN_FrameQty"] = qtyByCustomer[customerCodeId].SNFrameQty;
                    customerRow["SN_FanQty"] = qtyByCustomer[customerCodeId].SNFanQty;
                    customerRow["SN_GlassQty"] = qtyByCustomer[customerCodeId].SNGlassQty;
                    customerRow["SN_WaistQty"] = qtyByCustomer[customerCodeId].SNWaistQty;
                    customerRow["SN_BoardQty"] = qtyByCustomer[customerCodeId].SNBoardQty;
                    customerRow["SN_FittingsQty"] = qtyByCustomer[customerCodeId].SNFittingQty;
                    customerRow["SN_OtherQty"] = qtyByCustomer[customerCodeId].SNOtherQty;
                    // The counts are written into the source row first because ImportRow copies
                    // the row's current values into the result table.
                    resultTable.ImportRow(customerRow);
                }
            }
            ReportRdlParms rdlParms = (ReportRdlParms)args.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The result table goes in under the first data name only after
            // BuildDataSourceByReportArgs has run, and the same table is then passed to
            // EnsureTableBizObj.
            reportParms.AddDataSource(reportParms.GetDataName(0), null, resultTable, null);
            TableBizObjMapper.EnsureTableBizObj(args, resultTable);
            DataSetType dataSetType = rdlParms.DataSetsType[0];
            // Each count column is added to the first dataset's fields with a Chinese display
            // name, or, if a field of that name exists, only its display name is reset, so the
            // dataset is not given a second field of the same name.
            if (dataSetType.Fields.GetByName("SN_FrameQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_FrameQty"], "门框数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_FrameQty").ChineseName = "门框数";
            }
            if (dataSetType.Fields.GetByName("SN_FanQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_FanQty"], "门扇数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_FanQty").ChineseName = "门扇数";
            }
            if (dataSetType.Fields.GetByName("SN_GlassQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_GlassQty"], "玻璃数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_GlassQty").ChineseName = "玻璃数";
            }
            if (dataSetType.Fields.GetByName("SN_WaistQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_WaistQty"], "腰头数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_WaistQty").ChineseName = "腰头数";
            }
            if (dataSetType.Fields.GetByName("SN_BoardQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_BoardQty"], "板材数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_BoardQty").ChineseName = "板材数";
            }
            if (dataSetType.Fields.GetByName("SN_FittingsQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_FittingsQty"], "配件数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_FittingsQty").ChineseName = "配件数";
            }
            if (dataSetType.Fields.GetByName("SN_OtherQty") == null)
            {
                dataSetType.Fields.Add(new FieldType(resultTable.Columns["SN_OtherQty"], "其他数"));
            }
            else
            {
                dataSetType.Fields.GetByName("SN_OtherQty").ChineseName = "其他数";
            }
            rdlParms.DataSetsType[0] = dataSetType;
        }
    }
}
