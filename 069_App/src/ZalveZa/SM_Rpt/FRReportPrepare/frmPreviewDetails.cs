/*
 * Builds the data for a detail preview report. When the report is requested, the handler first
 * keeps the source rows that have an InvoiceDetailID, and asks before falling back to every row.
 * It then loads the matching SN codes with SNStatus 4 and counts them by SNCodeType for each
 * CustomerNCodeID in an SNQtyObject. Those totals go into seven added columns on the first row of
 * each CustomerNCodeID. Only those rows are copied into rt_dt, which is handed to the report as
 * its first data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.ReportExt;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Report;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// 预览明细窗体
    /// </summary>
    public partial class frmPreviewDetails : ZalveZa.UIBase.tpBaseForm
    {
        /// <summary>
        /// 窗体构造函数
        /// </summary>
        public frmPreviewDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击表头是打印数据源
        /// </summary>
        /// <param name="e"></param>
        override protected void OnRequestReportHandler(object e)
        {
            RequestReportArgs reqReport = (e as RequestReportArgs);
            string PageTitle = reqReport.PageTitle;

            reqReport.Handled = true;

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((e as RequestReportArgs));

            object dsObject = reqReport.DataSource;

            #region 对数据源进行处理
            // Only the first table of the DataSet is read; any other tables are ignored.
            DataTable dt1 = (dsObject as DataSet).Tables[0];

            //当前窗体中没有选中要预览的明细，暂时全部预览吧。
            DataView dv = new DataView(dt1);
            dv.RowFilter = "InvoiceDetailID is not null";
            // ToTable builds a new table, so the SN columns added below go onto that copy and not
            // onto dt1.
            DataTable tmp_dt = dv.ToTable();
            if (tmp_dt.Rows.Count == 0)
            {
                // Button2 makes No the default answer, and choosing No stops the handler by
                // throwing, so no data source is set.
                if (System.Windows.Forms.DialogResult.No == WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", System.Windows.Forms.MessageBoxDefaultButton.Button2))
                {
                    throw new Exception("");
                }
                // In this fallback tmp_dt is dt1 itself, so the seven SN columns are added to the
                // source table.
                tmp_dt = dt1;
            }


            //增加序号的字段

            tmp_dt.Columns.Add("SN_FrameQty", typeof(int));
            tmp_dt.Columns.Add("SN_FanQty", typeof(int));
            tmp_dt.Columns.Add("SN_GlassQty", typeof(int));
            tmp_dt.Columns.Add("SN_WaistQty", typeof(int));
            tmp_dt.Columns.Add("SN_BoardQty", typeof(int));
            tmp_dt.Columns.Add("SN_FittingsQty", typeof(int));
            tmp_dt.Columns.Add("SN_OtherQty", typeof(int));

            // Clone copies only the schema, including the new SN columns, so rt_dt starts with no
            // rows.
            DataTable rt_dt = tmp_dt.Clone();

            string detaiids = "";
            foreach (DataRow dr in tmp_dt.Rows)
            {
                if (dr["InvoiceDetailID"] == DBNull.Value)
                    continue;
                long invoiceDetailId;
                // Only values that parse as long go into the list, so the IN clause holds nothing
                // but comma-separated numbers; rows that fail to parse are skipped.
                if (!long.TryParse(dr["InvoiceDetailID"].ToString(), out invoiceDetailId))
                    continue;
                if (detaiids != "")
                    detaiids += ",";
                detaiids += invoiceDetailId.ToString();
            }
            // If no ID parsed, this block is skipped and rt_dt reaches the report with its columns
            // but no rows.
            if (detaiids != "")
            {
                string sql = "InvoiceDetailID in (" + detaiids + ") and SNStatus = 4";
                DataView SNView = ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID,SNCodeType", sql);

                // Keyed by CustomerNCodeID rather than by detail ID, so the SN counts of every
                // detail row with the same CustomerNCodeID add into one SNQtyObject.
                Dictionary<long, SNQtyObject> nCodeSNs = new Dictionary<long, SNQtyObject>();

                foreach (DataRow dr in tmp_dt.Rows)
                {
                    string sInvoiceDetailID = dr["InvoiceDetailID"].ToString();
                    if (sInvoiceDetailID != "")
                    {
                        long CustomerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);
                        if (!nCodeSNs.ContainsKey(CustomerNCodeID))
                        {
                            nCodeSNs.Add(CustomerNCodeID, new SNQtyObject());
                        }
                        // The filter is set again for each row, so SNView holds only the SN codes
                        // of the current detail ID.
                        SNView.RowFilter = "InvoiceDetailID=" + sInvoiceDetailID;
                        if (SNView.Count > 0)
                        {
                            foreach (DataRowView item in SNView)
                            {                                
                                short item_SNCodeType = Convert.ToInt16(item["SNCodeType"]);
                                // Each SN code adds one to the counter for its type; a code whose
                                // type matches no case is not counted.
                                switch (item_SNCodeType)
                                {
                                    case (short)SNCodeType.Frame:
                                        nCodeSNs[CustomerNCodeID].SNFrameQty++;
                                        break;
                                    case (short)SNCodeType.Fan:
                                        nCodeSNs[CustomerNCodeID].SNFanQty++;
                                        break;
                                    case (short)SNCodeType.Lens:
                                        nCodeSNs[CustomerNCodeID].SNGlassQty++;
                                        break;
                                    case (short)SNCodeType.Attachment:
                                        nCodeSNs[CustomerNCodeID].SNFittingQty++;
                                        break;
                                    case (short)SNCodeType.Popsign:
                                        nCodeSNs[CustomerNCodeID].SNBoardQty++;
                                        break;
                                    case (short)SNCodeType.Waist:
                                        nCodeSNs[CustomerNCodeID].SNWaistQty++;
                                        break;
                                    case (short)SNCodeType.Other:
                                        nCodeSNs[CustomerNCodeID].SNOtherQty++;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }

                // records holds each CustomerNCodeID already written, so only its first row gets
                // the totals and is imported. For example, two detail rows with CustomerNCodeID 7
                // that each have 2 Frame and 1 Lens codes give that first row SN_FrameQty 4 and
                // SN_GlassQty 2, and the second row is left out.
                List<long> records = new List<long>();
                foreach (DataRow dr in tmp_dt.Rows)
                {
                    if (dr["CustomerNCodeID"] == DBNull.Value)
                        continue;
                    long CustomerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);
                    if (records.Contains(CustomerNCodeID))
                        continue;
                    records.Add(CustomerNCodeID);
                    // Rows whose detail ID was empty never created a dictionary entry, so a
                    // CustomerNCodeID seen only on such rows adds no row to rt_dt.
                    if (nCodeSNs.ContainsKey(CustomerNCodeID))
                    {
                        dr["SN_FrameQty"] = nCodeSNs[CustomerNCodeID].SNFrameQty;
                        dr["SN_FanQty"] = nCodeSNs[CustomerNCodeID].SNFanQty;
                        dr["SN_GlassQty"] = nCodeSNs[CustomerNCodeID].SNGlassQty;
                        dr["SN_FittingsQty"] = nCodeSNs[CustomerNCodeID].SNFittingQty;
                        dr["SN_BoardQty"] = nCodeSNs[CustomerNCodeID].SNBoardQty;
                        dr["SN_WaistQty"] = nCodeSNs[CustomerNCodeID].SNWaistQty;
                        dr["SN_OtherQty"] = nCodeSNs[CustomerNCodeID].SNOtherQty;
                        rt_dt.ImportRow(dr);
                    }
                }                
            }
            #endregion

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((e as RequestReportArgs));

            (e as RequestReportArgs).ReportParms.AddDataSource((e as RequestReportArgs).ReportParms.GetDataName(0), null, rt_dt, null);

            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, rt_dt);
        }
    }
}
