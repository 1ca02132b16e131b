/*
 * Prepares the data for an invoice report when a report request arrives. The static handler keeps
 * the detail rows that have an InvoiceDetailID, or the whole first table if the user agrees, and
 * joins their numeric IDs into a comma-separated list. One view query uses that list, and its rows
 * are grouped by SNCodeType into seven text columns added to the detail table. The table is then
 * registered as the report's first data source, and the seven columns are added to, or renamed in,
 * the first dataset's field list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using App.TableMapping;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Report;
using ZalveZa.Helper;

namespace Reports
{
    #region 报表事件

    internal partial class InvoiceReportBuilder
    {
        /// <summary>
        /// The argument arrives as object and must be a RequestReportArgs; any other type makes the
        /// cast below throw before anything is changed.
        /// </summary>
        public static void PrepareReportData(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            // Marks the request as handled before any work is done, so the flag is already set if
            // the method later throws.
            args.Handled = true;

            string pageTitle = args.PageTitle;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // Reads only the first table of the DataSet; any other tables are ignored.
            DataTable dataSource = (args.DataSource as DataSet).Tables[0];
            DataView validView = new DataView(dataSource);
            validView.RowFilter = "InvoiceDetailID is not null";
            // ToTable copies the filtered rows into a new table, so the columns added later do not
            // touch the source table in this case.
            DataTable dtDetail = validView.ToTable();

            // An empty filtered copy means no row had an ID. The user is then asked whether to use
            // every row of the source table, with No as the default button.
            if (dtDetail.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Answering No aborts preparation with an exception, so no data source is
                    // registered.
                    throw new Exception("");
                }
                // From here on the columns are added to the source table itself, not to a copy.
                dtDetail = dataSource;
            }

            // Builds a list such as "12,40,7". Null or non-numeric IDs are skipped, and the comma
            // is written only between entries, so there is never a leading or trailing comma.
            var strIdArrays = "";
            foreach (DataRow dr in dtDetail.Rows)
            {
                if (dr["InvoiceDetailID"] == DBNull.Value)
                    continue;
                long detailId;
                if (!long.TryParse(dr["InvoiceDetailID"].ToString(), out detailId))
                    continue;
                if (strIdArrays != "")
                {
                    strIdArrays += ",";
                }
                strIdArrays += detailId;
            }

            // If no row yields a numeric ID, no columns are added and the view is not queried, but
            // the field setup below still looks up these seven columns.
            if (strIdArrays != "")
            {
                // 加上存储过程返回的字段
                dtDetail.Columns.Add("SN_FrameDesc", typeof(string));
                dtDetail.Columns.Add("SN_FanDesc", typeof(string));
                dtDetail.Columns.Add("SN_GlassDesc", typeof(string));
                dtDetail.Columns.Add("SN_WaistDesc", typeof(string));
                dtDetail.Columns.Add("SN_BoardDesc", typeof(string));
                dtDetail.Columns.Add("SN_FittingsDesc", typeof(string));
                dtDetail.Columns.Add("SN_OtherDesc", typeof(string));

                // A single query for all listed IDs. Each detail row then narrows the same
                // DataView through RowFilter instead of querying again.
                DataView dv =
                    ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + strIdArrays + ")");

                foreach (DataRow dr in dtDetail.Rows)
                {
                    var invoiceDetailId = dr["InvoiceDetailID"].ToString();
                    // A null ID turns into an empty string through ToString, so those rows are
                    // skipped and their seven columns stay null.
                    if (!Equals(invoiceDetailId, ""))
                    {
                        var strFrameDesc = "";
                        var strFanDesc = "";
                        var strGlassDesc = "";
                        var strWaistDesc = "";
                        var strBoardDesc = "";
                        var strFittingsDesc = "";
                        var strOtherDesc = "";

                        // Changing RowFilter resets the view to this row's matches. A row with no
                        // match keeps null in all seven columns.
                        dv.RowFilter = "InvoiceDetailID=" + invoiceDetailId;
                        if (dv.Count > 0)
                        {
                            foreach (DataRowView dataRowView in dv)
                            {
                                // SNCodeType values 0 to 6 pick one of the seven columns. Any
                                // other value adds nothing. Each match appends
                                // "SNName-ItemLocationNCodeName" followed by a newline.
                                switch (Convert.ToInt16(dataRowView["SNCodeType"]))
                                {
                                    case 0:
                                        strFrameDesc += dataRowView["SNName"] + "-" +
                                                        dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                    case 1:
                                        strFanDesc += dataRowView["SNName"] + "-" +
                                                      dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                    case 2:
                                        strGlassDesc += dataRowView["SNName"] + "-" +
                                                        dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                    case 3:
                                        strWaistDesc += dataRowView["SNName"] + "-" +
                                                        dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                    case 4:
                                        strBoardDesc += dataRowView["SNName"] + "-" +
                                                        dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                    case 5:
                                        strFittingsDesc += dataRowView["SNName"] + "-" +
                                                           dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                    case 6:
                                        strOtherDesc += dataRowView["SNName"] + "-" +
                                                        dataRowView["ItemLocationNCodeName"] + "\n";
                                        break;
                                }
                            }

                            // Removes the final newline. For example, "A-L1\nB-L2\n" becomes
                            // "A-L1\nB-L2", and a single entry "A-L1\n" becomes "A-L1". Empty
                            // strings are left alone, because Substring would throw on a length of
                            // -1.
                            if (!Equals(strFrameDesc, ""))
                            {
                                strFrameDesc = strFrameDesc.Substring(0, strFrameDesc.Length - 1);
                            }

                            if (!Equals(strFanDesc, ""))
                            {
                                strFanDesc = strFanDesc.Substring(0, strFanDesc.Length - 1);
                            }

                            if (!Equals(strGlassDesc, ""))
                            {
                                strGlassDesc = strGlassDesc.Substring(0, strGlassDesc.Length - 1);
                            }

                            if (!Equals(strWaistDesc, ""))
                            {
                                strWaistDesc = strWaistDesc.Substring(0, strWaistDesc.Length - 1);
                            }

                            if (!Equals(strBoardDesc, ""))
                            {
                                strBoardDesc = strBoardDesc.Substring(0, strBoardDesc.Length - 1);
                            }

                            if (!Equals(strFittingsDesc, ""))
                            {
                                strFittingsDesc = strFittingsDesc.Substring(0, strFittingsDesc.Length - 1);
                            }

                            if (!Equals(strOtherDesc, ""))
                            {
                                strOtherDesc = strOtherDesc.Substring(0, strOtherDesc.Length - 1);
                            }

                            // All seven values are written, even empty ones. So a matched row gets
                            // empty strings in unused columns, while an unmatched row keeps nulls.
                            dr["SN_FrameDesc"] = strFrameDesc;
                            dr["SN_FanDesc"] = strFanDesc;
                            dr["SN_GlassDesc"] = strGlassDesc;
                            dr["SN_WaistDesc"] = strWaistDesc;
                            dr["SN_BoardDesc"] = strBoardDesc;
                            dr["SN_FittingsDesc"] = strFittingsDesc;
                            dr["SN_OtherDesc"] = strOtherDesc;
                        }
                    }
                }
            }

            // Holds the report parameters as ReportRdlParms so the first dataset type can be
            // reached below.
            ReportRdlParms reportParms = (ReportRdlParms) args.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            // Adds the enriched table under the report's first data name, after the helper has
            // built the data sources from the arguments.
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dtDetail, null);
            TableBizObjMapper.EnsureTableBizObj(args, dtDetail);
            // The field list of the first dataset is changed here and then stored back at index 0
            // at the end.
            DataSetType dataSetType =  reportParms.DataSetsType[0];

            // A field that is missing is created from the new column with its caption. A field
            // that already exists only gets its caption, ChineseName, replaced. All seven columns
            // follow the same pattern.
            if (dataSetType.Fields.GetByName("SN_FrameDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_FrameDesc"], "门框-位置"));
            else
                dataSetType.Fields.GetByName("SN_FrameDesc").ChineseName = "门框-位置";


            if (dataSetType.Fields.GetByName("SN_FanDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_FanDesc"], "门扇-位置"));
            else
                dataSetType.Fields.GetByName("SN_FanDesc").ChineseName = "门扇-位置";

            if (dataSetType.Fields.GetByName("SN_GlassDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_GlassDesc"], "玻璃-位置"));
            else
                dataSetType.Fields.GetByName("SN_GlassDesc").ChineseName = "玻璃-位置";

            if (dataSetType.Fields.GetByName("SN_WaistDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_WaistDesc"], "腰头-位置"));
            else
                dataSetType.Fields.GetByName("SN_WaistDesc").ChineseName = "腰头-位置";

            if (dataSetType.Fields.GetByName("SN_BoardDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_BoardDesc"], "板材-位置"));
            else
                dataSetType.Fields.GetByName("SN_BoardDesc").ChineseName = "板材-位置";

            if (dataSetType.Fields.GetByName("SN_FittingsDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_FittingsDesc"], "配件-位置"));
            else
                dataSetType.Fields.GetByName("SN_FittingsDesc").ChineseName = "配件-位置";

            if (dataSetType.Fields.GetByName("SN_OtherDesc") == null)
                dataSetType.Fields.Add(new FieldType(dtDetail.Columns["SN_OtherDesc"], "其他-位置"));
            else
                dataSetType.Fields.GetByName("SN_OtherDesc").ChineseName = "其他-位置";
            // Writes the changed dataset type back to index 0 of DataSetsType.
            reportParms.DataSetsType[0] = dataSetType;
        }
    }

    #endregion
}
