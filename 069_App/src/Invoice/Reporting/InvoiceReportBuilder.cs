/*
 * Builds the data for an invoice-detail report from a report request. It takes the first table of
 * the request's data set and keeps the rows that carry an InvoiceDetailID, or every row if the
 * user agrees. It queries a view for those IDs and merges the view's columns onto the matching
 * source rows. It then adds a barcode image to each row and registers the result as the report's
 * first named data source.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.ReportExt;

namespace Invoice.Reporting
{
    internal class InvoiceReportBuilder
    {
        /// <summary>
        /// 发票明细报表：按发票明细ID取视图数据并合并，生成工序条码图片后绑定报表数据源。
        /// </summary>
        /// <param name="e"></param>
        public static void PrepareInvoiceReport(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            // Handled is set first, so it stays set even if a later step throws.
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable dtResult = ((DataSet)args.DataSource).Tables[0];

            DataView dvFilter = new DataView(dtResult);
            dvFilter.RowFilter = "InvoiceDetailID is not null";
            DataTable dtInvoiceDetail = dvFilter.ToTable();

            // When no row carries an ID, the user is asked whether to go on with every row.
            // Answering No throws to stop preparation; otherwise the unfiltered table is used.
            if (dtInvoiceDetail.Rows.Count == 0)
            {
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                dtInvoiceDetail = dtResult;
            }

            string strIDs = "";
            // Null IDs are skipped here because the fallback table may contain them.
            foreach (DataRow row in dtInvoiceDetail.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                {
                    continue;
                }
                if (strIDs != "")
                {
                    strIDs += ",";
                }
                strIDs += row["InvoiceDetailID"].ToString();
            }

            // The IDs are joined as raw numbers, e.g. 12,15,20 gives "InvoiceDetailID in
            // (12,15,20)"; an empty list yields "in (NULL)", which matches no row.
            DataView dvDetail = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026500,
                "InvoiceDetailID in (" + (strIDs == "" ? "NULL" : strIDs) + ")");
            DataTable dtDetail = dvDetail.Table;

            if (dtDetail.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
            {
                Reporting2.SimulatedDataFiller.FillFromSimulation(3, ref dtDetail);
            }

            // The view's missing columns are added before Clone, so dtReport gets every column
            // from both sources.
            foreach (DataColumn column in dvDetail.Table.Columns)
            {
                if (!dtInvoiceDetail.Columns.Contains(column.ColumnName))
                {
                    dtInvoiceDetail.Columns.Add(column.ColumnName, column.DataType);
                }
            }

            DataTable dtReport = dtInvoiceDetail.Clone();

            // Rows follow the view's order. For each view row, only the first source row with the
            // same ID is imported, and then every view column overwrites it, so view values win on
            // shared column names. Source rows with no view match are dropped.
            foreach (DataRowView rowView in dvDetail)
            {
                string strID = rowView["InvoiceDetailID"].ToString();
                DataRow[] rows = dtInvoiceDetail.Select("InvoiceDetailID=" + strID);
                if (rows.Length != 0)
                {
                    dtReport.ImportRow(rows[0]);
                    DataRow newRow = dtReport.Rows[dtReport.Rows.Count - 1];
                    foreach (DataColumn column in dvDetail.Table.Columns)
                    {
                        newRow[column.ColumnName] = rowView[column.ColumnName];
                    }
                }
            }

            dtReport.Columns.Add("TSProcessSNCodeImageByte", typeof(byte[]));

            // Each row gets the barcode bytes generated from its ProcessSNCode, with trailing
            // spaces trimmed.
            for (int j = 0; j < dtReport.Rows.Count; j++)
            {
                string processcode = dtReport.Rows[j]["ProcessSNCode"].ToString().TrimEnd();
                dtReport.Rows[j]["TSProcessSNCodeImageByte"] =
                    ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(processcode);
            }

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            // The merged table is added under the report parameters' first data name, after the
            // helper has built the data source.
            ZalveZa.BaseType.IReportParms reportParms = args.ReportParms;
            reportParms.AddDataSource((string)(reportParms.GetDataName(0)), null, dtReport, null);

            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, dtReport);
        }
    }
}
