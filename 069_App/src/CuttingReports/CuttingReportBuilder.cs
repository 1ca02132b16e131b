/*
 * Builds a cutting report by asking the user to pick a put-material header in a prompt dialog,
 * then loading the invoice rows linked to that header, the BOM detail rows for their BOM headers
 * and the optimize result rows, and registering each as a report data source. The chosen header
 * number is held in a static field that the prompt callback sets, and BuildCuttingReport reads it
 * right after ShowDialogPage returns. ID lists are comma-separated strings of values that parse as
 * long, and they are spliced straight into query filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.TableMapping;
using Reporting2;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace CuttingReports
{
    internal class CuttingReportBuilder
    {
        /// <summary>
        /// Written only by OnPromptReturn and read by BuildCuttingReport and
        /// CollectInvoiceDetailIds; zero means no header has been chosen, and being static it keeps
        /// its value between calls.
        /// </summary>
        private static long putMeterialHeaderNo;

        public static void BuildCuttingReport(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            object page = RequestPage.GetPageByURL("100?_BizObjID=20079&_PromptMode=1&_MultiPromptMode=0");
            ((ITSPromptForm)page).PromptReturn += new PromptReturnEventHandler(OnPromptReturn);
            RequestPage.ShowDialogPage((IPageApp)page);

            // A zero here means no selected row set the header number, so report building stops
            // with an exception.
            if (putMeterialHeaderNo == 0L)
            {
                throw new Exception("");
            }

            string invoiceDetailIds = CollectInvoiceDetailIds();
            // With no invoice detail IDs, parameters are built but no data sources are added.
            if (invoiceDetailIds == "")
            {
                return;
            }

            DataTable invoiceTable = ((DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceDetailID in (" + invoiceDetailIds + ")")).ToTable();

            // Collects distinct BOM header IDs; for instance, row values "12", "12", "x", "7" give
            // "12,7".
            string bomHeaderIds = "";
            foreach (DataRow invoiceRow in invoiceTable.Rows)
            {
                string bomHeaderId = invoiceRow["BOMHeaderID"].ToString().TrimEnd();
                if (bomHeaderId == "" || !IsNumericId(bomHeaderId) || ContainsId(bomHeaderIds, bomHeaderId))
                {
                    continue;
                }
                if (bomHeaderIds != "")
                {
                    bomHeaderIds += ",";
                }
                bomHeaderIds += bomHeaderId;
            }

            DataView bomView = null;
            DataTable bomTable = null;
            DataTable summaryTable = null;
            if (bomHeaderIds != "")
            {
                bomView = QueryBomDetailView(bomHeaderIds);
                if (bomView != null)
                {
                    bomTable = bomView.Table;
                    // Simulated rows are filled only when the query returned nothing, no template
                    // config is set and BizObjID is 99999.
                    if (bomTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                    {
                        SimulatedDataFiller.FillFromSimulation(2, ref bomTable);
                    }

                    // Clone copies only the schema, so the summary starts with no rows.
                    summaryTable = bomTable.Clone();
                    Dictionary<string, DataRow> summaryRows = new Dictionary<string, DataRow>();
                    for (int i = 0; i < bomTable.Rows.Count; i++)
                    {
                        DataRow row = bomTable.Rows[i];
                        // Only rows whose formula type is "0" take part in the summary.
                        if (row["BOMDoorFormulaType"].ToString().Trim() != "0")
                        {
                            continue;
                        }

                        string childItemId = row["ChildItemNCodeID"].ToString().Trim();
                        string attrib1 = row["ItemAttrib1Value"].ToString().Trim();
                        string attrib4 = row["ItemAttrib4Value"].ToString().Trim();
                        string direction = row["InStallDirection"].ToString().Trim();
                        // Rows are grouped by item, attribute 4, install direction and attribute
                        // 1; for instance, "501_A_L_6000".
                        string key = string.Concat(new string[] { childItemId, "_", attrib4, "_", direction, "_", attrib1 });

                        // A blank quantity counts as zero, while non-numeric text makes
                        // Convert.ToDecimal throw.
                        decimal childQty = row["ChildItemQty"].ToString().Trim() == "" ? decimal.Zero : Convert.ToDecimal(row["ChildItemQty"].ToString().Trim());
                        decimal invoiceQty = row["InvoiceQty"].ToString().Trim() == "" ? decimal.Zero : Convert.ToDecimal(row["InvoiceQty"].ToString().Trim());

                        if (summaryRows.ContainsKey(key))
                        {
                            // Each group's quantity is the sum of invoiceQty times childQty; for
                            // instance, rows 3×2 and 1×4 give 10.
                            summaryRows[key]["ChildItemQty"] = Convert.ToDecimal(summaryRows[key]["ChildItemQty"]) + invoiceQty * childQty;
                        }
                        else
                        {
                            DataRow summaryRow = summaryTable.NewRow();
                            // The first row of a group supplies every other column value of the
                            // summary row.
                            summaryRow.ItemArray = row.ItemArray;
                            summaryRow["ChildItemQty"] = invoiceQty * childQty;
                            summaryTable.Rows.Add(summaryRow);
                            summaryRows.Add(key, summaryRow);
                        }
                    }
                }
            }

            DataTable optimizeTable = ((DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(245200, "ItemNCodeID,ItemNCode,ItemNCodeName,ItemAttrib1,ItemAttrib4,CuttingProgram,SndPutMeterialQty,MeterialLeftLength,OptimizeItemType,BillCustomBrand,CuttingHeight", "PutMeterialHeaderNo = " + putMeterialHeaderNo)).ToTable();

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, invoiceTable, null);
            TableBizObjMapper.EnsureTableBizObj(args, invoiceTable);

            if (bomView != null)
            {
                args.ReportParms.AddDataSource("销售订单子物料明细", null, bomTable, null);
                // A table with an empty name gets a default name when added to a DataSet, which
                // avoids name clashes; the BOM table is added as a copy because a DataTable can
                // belong to only one DataSet, while the fresh summary clone is added as is.
                bomTable.TableName = "";
                args.DataSource.Tables.Add(bomTable.Copy());
            }

            if (summaryTable != null)
            {
                args.ReportParms.AddDataSource("型材子物料汇总", null, summaryTable, null);
                summaryTable.TableName = "";
                args.DataSource.Tables.Add(summaryTable);
            }

            if (optimizeTable != null)
            {
                args.ReportParms.AddDataSource("优化结果", null, optimizeTable, null);
                args.DataSource.Tables.Add(optimizeTable.Copy());
            }
        }

        /// <summary>
        /// Stores the selected row's header number; a null selection leaves the field unchanged,
        /// and conversion errors go to DealWithError instead of propagating.
        /// </summary>
        private static void OnPromptReturn(object sender, object args)
        {
            try
            {
                DataRow selectedRow = (DataRow)((PromptReturnArgs)args).SelectedDataRow;
                if (selectedRow != null)
                {
                    putMeterialHeaderNo = Convert.ToInt64(selectedRow["PutMeterialHeaderNo"]);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Returns the header's invoice detail IDs as a comma list, skipping DBNull, blank and
        /// non-long values; duplicates are kept, and it returns "" when nothing qualifies.
        /// </summary>
        public static string CollectInvoiceDetailIds()
        {
            int result = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            int count = 0;
            DataView view = WSSynCaller.DirectQuery("select InvoiceDetailID FROM PTPutMeterialInvoice WHERE PutMeterialHeaderNo = " + putMeterialHeaderNo, null, ref result, ref error, ref message, ref count);
            ZalveZa.Helper.WinFunction.ParseDBReturn(result, error, message);

            string ids = "";
            if (view != null && view.Table.Rows.Count > 0)
            {
                foreach (DataRow row in view.Table.Rows)
                {
                    if (row["InvoiceDetailID"] == DBNull.Value)
                    {
                        continue;
                    }
                    string id = row["InvoiceDetailID"].ToString().Trim();
                    if (id == "" || !IsNumericId(id))
                    {
                        continue;
                    }
                    if (ids != "")
                    {
                        ids += ",";
                    }
                    ids += id;
                }
            }
            return ids;
        }

        /// <summary>
        /// Fetches BOM detail rows from view 55300 for the given comma list of header IDs.
        /// </summary>
        private static DataView QueryBomDetailView(string bomHeaderIds)
        {
            int result = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            DataView view = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + bomHeaderIds + ")", ref result, ref error, ref message);
            ZalveZa.Helper.WinFunction.ParseDBReturn(result, error, message);
            return view;
        }

        private static bool ContainsId(string idList, string id)
        {
            // Wrapping both sides in commas matches whole entries only, so "1" is not found in
            // "12,7" but "7" is.
            return ("," + idList + ",").Contains("," + id + ",");
        }

        private static bool IsNumericId(string value)
        {
            long number;
            // Accepts only text that parses as a long, which rejects values such as "12a" or "1.5"
            // before they reach a filter.
            return long.TryParse(value, out number);
        }
    }
}
