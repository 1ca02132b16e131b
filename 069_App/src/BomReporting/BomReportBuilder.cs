/*
 * Builds the data for a BOM report from the invoice rows passed in the report arguments. It keeps
 * the invoice rows that have a detail ID and collects their distinct numeric BOM header IDs. It
 * fetches the BOM rows for those IDs and expands each BOM row into one row per serial label. It
 * then copies the matching invoice columns onto each BOM row, sorts the result and registers both
 * tables as report data sources.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using App.TableMapping;
using TS.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.ReportExt;
using CYSAREX.Data.Contants;

namespace BomReporting
{
    internal partial class BomReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void Init_Event(object instance) { }
        public BomReportBuilder()
        {
            Init_Event(this);
        }

        #region 事件函数

        /// <summary>
        /// The argument must be a RequestReportArgs whose DataSource is a DataSet holding the
        /// invoice rows in its first table; the cast fails otherwise.
        /// </summary>
        public static void BuildBomReport(object reportArgs)
        {
            RequestReportArgs e = (RequestReportArgs)reportArgs;
            e.Handled = true;
            string m_FProSecInvNO = "";
            DataTable m_oldInvoiceData;
            DataTable m_InvoiceData;
            DataView dv = null;
            DataTable bomTable = null;
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            string pageTitle = e.PageTitle;

            //----------配置FastReport报表参数----------
            Helper.BuildParametersByReportArgs(e);

            //---------第一步：处理明细表-------
            m_oldInvoiceData = ((DataSet)e.DataSource).Tables[0];
            // Only rows with an InvoiceDetailID count as selected; if none are, the user may load
            // every row, and answering No aborts the build with an empty-message exception.
            DataView dvTmp = new DataView(m_oldInvoiceData);
            dvTmp.RowFilter = "InvoiceDetailID is not null";
            m_InvoiceData = dvTmp.ToTable();
            if (m_InvoiceData.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                m_InvoiceData = m_oldInvoiceData;
            }

            // Builds a comma-separated list of distinct header IDs, taking only values that parse
            // as integers because the list is spliced into a query filter. Wrapping both sides in
            // commas stops "12" from matching inside "123", so IDs 12, 123 and 12 give "12,123".
            foreach (DataRow dr in m_InvoiceData.Rows)
            {
                string tmp = dr["BOMHeaderID"].ToString().TrimEnd();
                long number;
                if (tmp != "" && long.TryParse(tmp, out number))
                {
                    if (("," + m_FProSecInvNO + ",").Contains("," + tmp + ","))
                        continue;
                    if (m_FProSecInvNO != "")
                        m_FProSecInvNO += ",";
                    m_FProSecInvNO += tmp;
                }
            }

            // "0" keeps the IN list non-empty when no row has a usable header ID.
            if (string.IsNullOrWhiteSpace(m_FProSecInvNO))
                m_FProSecInvNO = "0";

            dv = GetDoorBOMData(m_FProSecInvNO);
            if (dv != null)
            {
                bomTable = dv.Table;
                if (!bomTable.Columns.Contains("SNName"))
                    bomTable.Columns.Add("SNName", typeof(string));
                if (!bomTable.Columns.Contains("ChildItemDescription"))
                    bomTable.Columns.Add("ChildItemDescription", typeof(string));

                // Extra serial rows are collected in a clone and imported after the loop, so
                // bomTable's rows are not changed while they are being enumerated.
                using (DataTable zwl = bomTable.Clone())
                {
                    foreach (DataRow dr in bomTable.Rows)
                    {
                        // A blank quantity counts as 0.
                        decimal childQty = Convert.ToDecimal(dr["ChildItemQty"].ToString().TrimEnd() == ""
                            ? "0" : dr["ChildItemQty"]);
                        string headerID = dr["BOMHeaderID"].ToString().TrimEnd();
                        decimal invoiceQty = 0m;
                        if (headerID != "")
                        {
                            using (DataView dvInvoice = new DataView(m_InvoiceData))
                            {
                                // Only the first invoice row with the same header supplies
                                // InvoiceQty.
                                dvInvoice.RowFilter = "BOMHeaderID = " + headerID;
                                if (dvInvoice.Count > 0)
                                    invoiceQty = Convert.ToDecimal(dvInvoice[0]["InvoiceQty"].ToString().TrimEnd() == ""
                                        ? "0" : dvInvoice[0]["InvoiceQty"]);
                            }
                        }

                        // With InvoiceQty 2 and ChildItemQty 3, total is 6. The original row
                        // becomes "1-1" and five copies get "2-1", "1-2", "2-2", "1-3" and "2-3".
                        // The serial resets after reaching InvoiceQty, and the group wraps back to
                        // 1 past ChildItemQty. A total of 1 or less leaves only the "1-1" row.
                        int total = Convert.ToInt32(invoiceQty * childQty);
                        int group = 1;
                        int serial = 1;
                        dr["SNName"] = (serial++).ToString() + "-" + group;
                        for (int i = total; i > 1; i--)
                        {
                            if (serial > invoiceQty)
                            {
                                serial = 1;
                                group++;
                            }
                            if (group > childQty)
                                group = 1;
                            DataRow newRow = zwl.NewRow();
                            // The copy takes every value of the source row, and only SNName is
                            // then replaced.
                            newRow.ItemArray = dr.ItemArray;
                            newRow["SNName"] = (serial++).ToString() + "-" + group;
                            zwl.Rows.Add(newRow);
                        }
                    }

                    foreach (DataRow dr in zwl.Rows)
                        bomTable.ImportRow(dr);
                }

                // Invoice columns missing from the BOM table are added so that invoice values can
                // be copied onto BOM rows.
                foreach (DataColumn dc in m_InvoiceData.Columns)
                {
                    if (!bomTable.Columns.Contains(dc.ColumnName))
                        bomTable.Columns.Add(dc.ColumnName, dc.DataType);
                }

                // Each matching BOM row, including the serial copies, receives the invoice row's
                // values. If several invoice rows share a header, the last one wins.
                foreach (DataRow hd in m_InvoiceData.Rows)
                {
                    string headerID = hd["BOMHeaderID"].ToString().TrimEnd();
                    if (headerID != "")
                    {
                        dv.RowFilter = "BOMHeaderID = " + headerID;
                        foreach (DataRowView dr in dv)
                        {
                            // The BOM row's own Description is saved before the invoice columns
                            // are copied, so an invoice column of the same name cannot hide it.
                            dr["ChildItemDescription"] = dr["Description"];//存放子物料名称

                            foreach (DataColumn dc in m_InvoiceData.Columns)
                            {
                                if (bomTable.Columns.Contains(dc.ColumnName))
                                    dr[dc.ColumnName] = hd[dc.ColumnName];
                            }
                        }
                    }
                }

                // ToTable returns a new table in the sorted order, and bomTable now refers to it
                // instead of the view's table.
                dv.RowFilter = "";
                dv.Sort = "CustomBrand asc,BOMHeaderID,BomDetailID";
                bomTable = dv.ToTable();
            }

            //----------配置FastReport报表数据源----------
            Helper.BuildDataSourceByReportArgs(e);
            e.ReportParms.AddDataSource(e.ReportParms.GetDataName(0),
                null, m_InvoiceData, null);
            TableBizObjMapper.EnsureTableBizObj(e, m_InvoiceData);

            if (dv != null)
            {
                // Registered only when BOM data was fetched; with no BOM data the report gets just
                // the invoice source.
                e.ReportParms.AddDataSource("DataSet_10027_销售订单子物料明细",
                    null, bomTable, null);
                // An empty name lets the DataSet give the copy a default name instead of clashing
                // with an existing table name.
                bomTable.TableName = "";
                ((DataSet)e.DataSource).Tables.Add(bomTable.Copy());
            }
        }

        #endregion

        #region 定制函数

        /// <summary>
        /// Requests one page of BOM rows with door formula type 1 for the given comma-separated
        /// header list. ParseDBReturn processes the call's count, error and output parameter before
        /// the view, which may be null, is returned.
        /// </summary>
        private static DataView
            GetDoorBOMData(object BOMHeaderID)
        {
            int outCount = 0;
            enDataProxyError err = default(enDataProxyError);
            string outParam = "";

            DataView tmp = WSSynCaller.GetOnePage(false,
                55300,
                "BOMHeaderID in( " + BOMHeaderID + ") and BOMDoorFormulaType=1",
                ref outCount, ref err, ref outParam);
            WinFunction.ParseDBReturn(outCount, err, outParam);//处理通讯返回值

            return tmp;
        }

        #endregion

    }
}
