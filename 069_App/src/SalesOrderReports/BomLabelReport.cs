/*
 * Builds the data for the sales order child-item detail report. BuildReport takes the selected
 * invoice rows from the request (or all rows if the user agrees), adds a glass style description
 * to each, and collects their BOM header IDs. It fetches the matching BOM child lines with
 * GetBomLabelPage. SetSNName splits each child line into one label row per unit, and the order
 * row's columns are then copied onto every matching child row. Both the order rows and the sorted
 * child rows are registered as report data sources.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using ZalveZa.ReportExt;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.SM_Rpt.Function;
using CYSAREX.Data.Contants;
using App.TableMapping;

namespace SalesOrderReports
{
    /// <summary>
    /// 《销售订单子物料明细》取数程序
    /// </summary>
    internal class BomLabelReport
    {
        public static void BuildReport(object e)
        {
            // Marking the request handled comes before any prompt or fetch, so an early exception
            // still leaves it handled.
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            Helper.BuildParametersByReportArgs(args);

            DataTable table_ = args.DataSource.Tables[0];
            DataView dv = new DataView(table_);
            // Only rows with an invoice detail count as selected; the filtered copy leaves the
            // original table untouched.
            dv.RowFilter = "InvoiceDetailID is not null";
            DataTable dt_ = dv.ToTable();
            if (dt_.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Declining aborts the build with an empty-message exception.
                    throw new Exception("");
                }
                dt_ = table_;
            }

            ParmDescFunction parmDesc_ = new ParmDescFunction();
            if (!dt_.Columns.Contains("GlassStyleDescription"))
            {
                dt_.Columns.Add("GlassStyleDescription", typeof(string));
            }

            string bomheaderid_ = "";
            foreach (DataRow item in dt_.Rows)
            {
                // TrimEnd with an empty array trims trailing white space.
                string BOMHeaderID = item["BOMHeaderID"].ToString().TrimEnd(new char[] { });
                // Wrapping both sides in commas makes the duplicate check match whole IDs only, so
                // "12" is not treated as present in "112,5". Only integer text enters the list,
                // because it is spliced into an IN clause.
                if (BOMHeaderID != "" && IsNumericId(BOMHeaderID) && !("," + bomheaderid_ + ",").Contains("," + BOMHeaderID + ","))
                {
                    if (bomheaderid_ != "")
                    {
                        bomheaderid_ += ",";
                    }
                    bomheaderid_ += BOMHeaderID;
                }
                // The door parameter view is filtered to one entry whose ColumnName names the
                // column in dt_ holding the glass style number.
                var prmsList_ = SMCommonFunction.BOMDoorParm();
                prmsList_.RowFilter = "ParmCodeContent = 15";
                if (prmsList_.Count > 0 && dt_.Columns.Contains(prmsList_[0]["ColumnName"].ToString().TrimEnd(new char[] { })))
                {
                    string GlassStyleNo = item[prmsList_[0]["ColumnName"].ToString().TrimEnd(new char[] { })].ToString().TrimEnd(new char[] { });
                    item["GlassStyleDescription"] = parmDesc_.GetParmDescription(2017, GlassStyleNo);
                }
            }

            if (string.IsNullOrWhiteSpace(bomheaderid_))
            {
                // An empty list would leave "in( )" without values, so "0" keeps the IN clause
                // well formed.
                bomheaderid_ = "0";
            }
            DataView info_ = GetBomLabelPage(bomheaderid_);
            DataTable source = null;
            if (info_ != null)
            {
                source = info_.Table;
                if (!source.Columns.Contains("SNName"))
                {
                    source.Columns.Add("SNName", typeof(string));
                }
                if (!source.Columns.Contains("ChildItemDescription"))
                {
                    source.Columns.Add("ChildItemDescription", typeof(string));
                }
                if (!source.Columns.Contains("ChildUOM"))
                {
                    source.Columns.Add("ChildUOM", typeof(string));
                }
                // This must run before the copy loop below, because that loop reaches the split
                // rows through info_ and fills them too.
                SetSNName(dt_, source);

                foreach (DataColumn column in dt_.Columns)
                {
                    if (!source.Columns.Contains(column.ColumnName))
                    {
                        source.Columns.Add(column.ColumnName, column.DataType);
                    }
                }

                foreach (DataRow item in dt_.Rows)
                {
                    string bomheaderid = item["BOMHeaderID"].ToString().TrimEnd(new char[] { });
                    if (bomheaderid != "")
                    {
                        // A view filter also sees the split rows imported into source. If several
                        // order rows share a header, the last one's values win.
                        info_.RowFilter = "BOMHeaderID = " + bomheaderid;
                        foreach (DataRowView info in info_)
                        {
                            info["ChildItemDescription"] = info["Description"];
                            foreach (DataColumn column in dt_.Columns)
                            {
                                if (!source.Columns.Contains(column.ColumnName))
                                {
                                    continue;
                                }
                                info[column.ColumnName] = item[column.ColumnName];
                            }
                        }
                    }
                }
            }

            info_.RowFilter = "";
            // Each split row keeps its parent's BOMDetailID, so this sort groups it by header and
            // detail.
            info_.Sort = "BOMHeaderID,BomDetailID";
            source = info_.ToTable();
            Helper.BuildDataSourceByReportArgs(args);
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dt_, null);
            TableBizObjMapper.EnsureTableBizObj(args, dt_);
            if (info_ != null)
            {
                args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, source, null);
                // An empty name lets the DataSet give the copy a generated name instead of the
                // source's.
                source.TableName = "";
                args.DataSource.Tables.Add(source.Copy());
            }
        }

        private static bool IsNumericId(string value)
        {
            long id;
            // The Integer style accepts surrounding white space and a leading sign, so " -7"
            // passes but "7.0" and "" fail.
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
        }

        private static DataView GetBomLabelPage(string bomHeaderIds)
        {
            int returnCode = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            DataView view = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + bomHeaderIds + ") and isnull(IsForbidLabel,0) <> 1", ref returnCode, ref error, ref message);
            WinFunction.ParseDBReturn(returnCode, error, message);
            return view;
        }

        private static void SetSNName(DataTable dt_, DataTable dt_source)
        {
            // Split rows are gathered in a schema clone and imported afterward, so dt_source.Rows
            // is not changed while it is enumerated.
            using (DataTable dt_ExplodedList = dt_source.Clone())// 拆键后明细列表
            {
                foreach (DataRow dr1 in dt_source.Rows)
                {
                    dr1["ChildUOM"] = dr1["UOM"];
                    #region 拆键
                    decimal ChildItemQty = Convert.ToDecimal(dr1["ChildItemQty"].ToString().TrimEnd(new char[] { }) == "" ? "0" : dr1["ChildItemQty"]);
                    string bomheaderid = dr1["BOMHeaderID"].ToString().TrimEnd(new char[] { });
                    decimal InvoiceQty = 0;
                    if (bomheaderid != "")
                    {
                        using (DataView InvoiceQtyDV = new DataView(dt_))
                        {
                            InvoiceQtyDV.RowFilter = "BOMHeaderID = " + bomheaderid;
                            if (InvoiceQtyDV.Count > 0)
                            {
                                // The invoice quantity comes from the first order row with the
                                // same header; empty text counts as zero.
                                InvoiceQty = Convert.ToDecimal(InvoiceQtyDV[0]["InvoiceQty"].ToString().TrimEnd(new char[] { }) == "" ? "0" : InvoiceQtyDV[0]["InvoiceQty"]);
                            }
                        }
                    }
                    // Convert.ToInt32 rounds the product to the nearest integer, with halves going
                    // to the even number. If the result is 1 or less, the row only gets "1-1".
                    int iPkgs = Convert.ToInt32(InvoiceQty * ChildItemQty);
                    int i = 1;//明细行数 拆键一行一行拆
                    int tempi_ = 1;
                    // The label is unit number, then child item number. The original row is always
                    // "1-1", and the loop adds iPkgs - 1 copies.
                    dr1["SNName"] = tempi_++ + "-" + i;
                    for (int k = iPkgs; k > 1; k--)
                    {
                        // For example, InvoiceQty 2 and ChildItemQty 3 give 6 labels: 1-1, 2-1,
                        // 1-2, 2-2, 1-3, 2-3. The unit counter restarts once it exceeds
                        // InvoiceQty, and then the item number advances.
                        if (tempi_ > InvoiceQty)
                        {
                            tempi_ = 1;
                            i++;
                        }
                        if (i > ChildItemQty)//当拆键数大于料号数量，行数归1
                        {
                            i = 1;
                        }
                        DataRow rowExplodedList = dt_ExplodedList.NewRow();
                        // ItemArray is copied after ChildUOM is set, so copies carry it too.
                        rowExplodedList.ItemArray = dr1.ItemArray;
                        rowExplodedList["SNName"] = tempi_++ + "-" + i;
                        dt_ExplodedList.Rows.Add(rowExplodedList);
                    }
                    #endregion
                }

                foreach (DataRow dr1 in dt_ExplodedList.Rows)
                {
                    dt_source.ImportRow(dr1);
                }
            }
        }
    }
}
