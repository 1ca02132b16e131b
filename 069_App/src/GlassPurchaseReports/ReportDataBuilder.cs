/*
 * Prepares the data for a non-tempered glass purchase order report. BuildGlassPurchaseReport takes
 * the report request and keeps the detail rows that have an InvoiceDetailID, or all rows once the
 * user confirms. It collects their distinct BOMHeaderID values and passes them to Get80210Data to
 * fetch BOM rows, then copies each detail row's column values into the BOM rows for its head. Both
 * tables are registered as report data sources, and a second dataset type is added whose captions
 * come from the field info that Get21341Data returns. GetAccessoryContent separately looks up a
 * stored accessory by bill id and file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Report;
using ZalveZa.Data;
using System.Data;
using ZalveZa.ReportExt;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using CYSAREX.Data.Contants;
using App.TableMapping;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GlassPurchaseReports
{
    /// <summary>
    /// 非钢化玻璃采购单
    /// </summary>
    internal class ReportDataBuilder
    {
        /// <summary>
        /// 报表数据加载事件
        /// </summary>
        /// <param name="e"></param>
        public static void BuildGlassPurchaseReport(object e)
        {
            DataRow thisDrItem;
            DataTable dtSource;
            DataTable m_dtDetail;
            DataTable dtBOM;
            DataView dvFooter;
            DataTable dtFooter = null;
            string strBOMHeadIDs;
            string strBOMHeadID;
            DataView dvFileData;

            RequestReportArgs reportArgs = (RequestReportArgs)e;
            reportArgs.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(reportArgs);

            // Takes the first table of the DataSet as the detail source, so the request's
            // DataSource must be a DataSet with at least one table.
            dtSource = (reportArgs.DataSource as DataSet).Tables[0];

            DataView dv = new DataView(dtSource);
            // ToTable copies the matching rows into a new table, so later edits to m_dtDetail
            // leave dtSource untouched, except in the fallback below.
            dv.RowFilter = "InvoiceDetailID is not null";
            DataTable dtfoot = dv.ToTable();
            m_dtDetail = dtfoot;

            // When no row has an InvoiceDetailID, the user must confirm; answering No aborts the
            // build by throwing, and Yes makes the unfiltered source table the detail table, so
            // later in-place trimming changes dtSource itself.
            if (m_dtDetail.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                m_dtDetail = dtSource;
            }

            dtBOM = new DataTable();
            dtBOM.Columns.Add("BOMParmName", typeof(string));
            dtBOM.Columns.Add("NCodeName", typeof(string));

            // Adds one (column name, trimmed value) row to dtBOM for each non-blank cell in any
            // column whose name contains _C_ or _P_; blank cells are skipped.
            foreach (DataColumn dcDetail in m_dtDetail.Columns)
            {
                string fileName = dcDetail.ColumnName;
                if (fileName.Contains("_C_") || fileName.Contains("_P_"))
                {
                    foreach (DataRow dr in m_dtDetail.Rows)
                    {
                        if (dr[fileName].ToString().TrimEnd() != "")
                        {
                            thisDrItem = dtBOM.NewRow();
                            thisDrItem["BOMParmName"] = fileName;
                            thisDrItem["NCodeName"] = dr[fileName].ToString().TrimEnd();
                            dtBOM.Rows.Add(thisDrItem);
                            dtBOM.AcceptChanges();
                        }
                    }
                }
            }

            //获取要打印的BOM头数据
            strBOMHeadIDs = "";
            // Trims DetailDescription in place and builds a comma list of distinct non-blank
            // BOMHeaderID values in first-seen order, e.g. rows with 12, 12, blank, 7 give "12,7".
            foreach (DataRow dr in m_dtDetail.Rows)
            {
                dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();
                dr["ItemNCodeID"].ToString().TrimEnd();
                strBOMHeadID = dr["BOMHeaderID"].ToString().TrimEnd();
                dr["InvoiceDetailID"].ToString().TrimEnd();

                if (strBOMHeadID == "")
                {
                    continue;
                }
                // Wrapping both sides in commas matches whole ids only, so "1" is not treated as
                // already present in ",12,7,".
                if (("," + strBOMHeadIDs + ",").Contains("," + strBOMHeadID + ","))
                {
                    continue;
                }
                if (strBOMHeadIDs != "")
                {
                    strBOMHeadIDs = strBOMHeadIDs + ",";
                }
                strBOMHeadIDs = strBOMHeadIDs + strBOMHeadID;
            }

            // With no heads the list becomes "0", which keeps the IN clause in Get80210Data valid.
            if (string.IsNullOrWhiteSpace(strBOMHeadIDs))
            {
                strBOMHeadIDs = "0";
            }
            dvFooter = Get80210Data(strBOMHeadIDs);

            if (dvFooter != null)
            {
                dtFooter = dvFooter.Table;
                // Gives the footer table every detail column it lacks, with the same type, so the
                // detail values can be copied in below.
                foreach (DataColumn dc in m_dtDetail.Columns)
                {
                    if (dtFooter.Columns.Contains(dc.ColumnName))
                    {
                        continue;
                    }
                    dtFooter.Columns.Add(dc.ColumnName, dc.DataType);
                }

                //增加表的ChildItemDescription
                if (!dtFooter.Columns.Contains("ChildItemDescription"))
                {
                    dtFooter.Columns.Add("ChildItemDescription", typeof(string));
                }

                // For each detail row with a head, narrows the footer view to that head and copies
                // Description to ChildItemDescription and every shared detail column into each
                // matching BOM row; if two detail rows share a head, the later one's values
                // remain.
                foreach (DataRow drHead in m_dtDetail.Rows)
                {
                    strBOMHeadID = drHead["BOMHeaderID"].ToString().TrimEnd();
                    if (strBOMHeadID != "")
                    {
                        dvFooter.RowFilter = "BOMHeaderID = " + strBOMHeadID;

                        foreach (System.Data.DataRowView rowHeader in dvFooter)
                        {
                            rowHeader["ChildItemDescription"] = rowHeader["Description"];

                            foreach (DataColumn dc in m_dtDetail.Columns)
                            {
                                if (!dtFooter.Columns.Contains(dc.ColumnName))
                                {
                                    continue;
                                }
                                rowHeader[dc.ColumnName] = drHead[dc.ColumnName];
                            }
                        }
                    }
                }
            }

            ReportRdlParms reportParms = (ReportRdlParms)reportArgs.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(reportArgs);
            // The detail table is bound under the report's first data name; the BOM rows follow
            // under a fixed name only when the query returned a view.
            reportArgs.ReportParms.AddDataSource(reportArgs.ReportParms.GetDataName(0), null, m_dtDetail, null);
            TableBizObjMapper.EnsureTableBizObj(e, m_dtDetail);

            if (dvFooter != null)
            {
                reportArgs.ReportParms.AddDataSource(@"DataSet_10028_非钢化玻璃采购单", null, dvFooter, null);
            }
            // Stops when the footer did not bring the source count above one, since the extra
            // dataset type below is only for the footer.
            if (reportParms.ReportDataSources.Count <= 1)
            {
                return;
            }

            // The new dataset type reuses the first dataset's query with a blank name and caption.
            ZalveZa.Report.DataSetType dataSetType = new ZalveZa.Report.DataSetType();
            dataSetType.ChineseName = "";
            dataSetType.Name = "";
            dataSetType.Query = reportParms.DataSetsType[0].Query;

            // Keyed by trimmed FieldName; Add throws if the field info holds the same name twice.
            Dictionary<string, System.Data.DataRowView> dicFiledInfo = new Dictionary<string, System.Data.DataRowView>();
            string strChineseName;
            dvFileData = Get21341Data("10028");
            foreach (System.Data.DataRowView rowView in dvFileData)
            {
                dicFiledInfo.Add(rowView["FieldName"].ToString().TrimEnd(), rowView);
            }

            // Only footer columns known to the new dataset type get a caption, taken from
            // HeaderText, falling back to FieldCaption when that is blank, or else copied from the
            // first dataset type's field.
            foreach (DataColumn dc in dtFooter.Columns)
            {
                string strColumnName = dc.ColumnName;
                if (dataSetType.Fields.GetByName(strColumnName) == null)
                {
                    continue;
                }

                strChineseName = "";
                if (dicFiledInfo.ContainsKey(strColumnName))
                {
                    System.Data.DataRowView rowView = dicFiledInfo[strColumnName];
                    if (rowView["HeaderText"].ToString().TrimEnd() == "")
                    {
                        strChineseName = rowView["FieldCaption"].ToString().TrimEnd();
                    }
                    else
                    {
                        strChineseName = rowView["HeaderText"].ToString().TrimEnd();
                    }
                    dataSetType.Fields.GetByName(strColumnName).ChineseName = strChineseName;
                }
                else if (reportParms.DataSetsType[0].Fields.GetByName(strColumnName) != null)
                {
                    strChineseName = reportParms.DataSetsType[0].Fields.GetByName(strColumnName).ChineseName;
                    dataSetType.Fields.GetByName(strColumnName).ChineseName = strChineseName;
                }
            }

            // Captions are initialised for 10028 over the footer table before the type is appended
            // to the report's dataset types.
            TSCommonData.InitChineseName(10028, dtFooter, ref dataSetType);
            reportParms.DataSetsType.Add(dataSetType);
        }

        /// <summary>
        /// 提取BOMHeadID数据
        /// </summary>
        /// <returns></returns>
        private static DataView Get80210Data(object objBOMHeadIDs)
        {
            int intRecordCount = 0;
            enDataProxyError enDBOptType = default(enDataProxyError);
            string strErr = "";

            // Selects BOM rows whose head is in the comma list and whose ItemAttrib6Value contains
            // the non-tempered text; the list is inserted unquoted, e.g. "BOMHeaderID in( 12,7)".
            string strTempsql = @"BOMHeaderID in( " + objBOMHeadIDs + ") and  ItemAttrib6Value like '%非钢化%'";

            DataView dvFooter = WSSynCaller.GetOnePage(false, 55300, strTempsql,
                ref intRecordCount, ref enDBOptType, ref strErr);

            // Hands the record count, error kind and message from the call to
            // WinFunction.ParseDBReturn before the view is returned.
            WinFunction.ParseDBReturn(intRecordCount, enDBOptType, strErr);
            return dvFooter;
        }

        /// <summary>
        /// 取得字段显示信息
        /// </summary>
        /// <returns></returns>
        private static DataView Get21341Data(object sozID)
        {
            int intRecordCount = 0;
            enDataProxyError enDBOptType = default(enDataProxyError);
            string strErr = "";

            // Builds a filter on BizObjID with the id inserted unquoted, so the caller passes a
            // numeric id such as "10028".
            string strTempsql = @"BizObjID =" + sozID;

            DataView dvReturn = WSSynCaller.GetOnePage(false, 19600, strTempsql,
                ref intRecordCount, ref enDBOptType, ref strErr);

            WinFunction.ParseDBReturn(intRecordCount, enDBOptType, strErr);
            return dvReturn;
        }

        private static byte[] imageToBytes(Image image)
        {
            System.IO.MemoryStream ms = null;

            try
            {
                ms = new System.IO.MemoryStream();
                // Encodes the image as GIF into the memory stream and returns its full contents as
                // a byte array; the finally block closes the stream.
                image.Save(ms, ImageFormat.Gif);
                byte[] byteImage = new byte[ms.Length];
                byteImage = ms.ToArray();
                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                //释放资源  
                ms.Close();
            }
        }

        /// <summary>
        /// 从数据库取得图片信息
        /// </summary>
        /// <returns></returns>
        public static string GetAccessoryContent(Int64 inLogSeq, object strAccessoryFileName)
        {
            int m_iRecordCount = 0;

            enDataProxyError enDBOptType = default(enDataProxyError);
            string strMsg = "";

            // Matches the bill id, accessory type 0 and the exact file name, doubling single
            // quotes so a name like a'b becomes 'a''b' inside the filter.
            DataView dv = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + inLogSeq + " and AccessoryBillType =0"
                        + " and AccessoryFileName = '" + Convert.ToString(strAccessoryFileName).Replace("'", "''") + "'",
                ref m_iRecordCount, ref enDBOptType, ref strMsg);
            WinFunction.ParseDBReturn(m_iRecordCount, enDBOptType, strMsg);
            // No matching row yields null; otherwise the first row's AccessoryContent is returned
            // as a string.
            if (dv.Count == 0)
            {
                return null;
            }

            return dv[0]["AccessoryContent"].ToString();
        }
    }
}
