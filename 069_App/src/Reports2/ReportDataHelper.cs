/*
 * Builds the data sources for a report request. It keeps the incoming rows that have an invoice
 * detail and collects their distinct BOM header IDs. It then fetches the matching BOM lines whose
 * ItemAttrib6Value contains 强化 and copies each source row's values onto those lines. Both tables
 * are registered with the report parameters. When more than one data source exists, a new dataset
 * type gets captions from field metadata. The private loaders run paged WSSynCaller queries and
 * pass each result to WinFunction.ParseDBReturn before returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.TableMapping;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Report;
using System.Data;
using ZalveZa.ReportExt;
using ZalveZa.SM_Rpt;

namespace Reports2
{
    internal class ReportDataHelper
    {
		/// <summary>
		/// The sender must be a RequestReportArgs, and Handled is set before the parameters are
		/// built from it.
		/// </summary>
		public static void BuildReportDataSources(object sender)
		{
			RequestReportArgs raArg = (RequestReportArgs)sender;
			raArg.Handled = true; 
			Helper.BuildParametersByReportArgs(raArg);
            DataTable tableT = raArg.DataSource.Tables[0];
            DataTable tableHeader = null;
            DataView dvbom = null;

            DataView dv = new DataView(tableT);
            // DataView.ToTable copies the rows that have an InvoiceDetailID into a new table, so
            // later edits such as trimming DetailDescription change the copy and not tableT.
            dv.RowFilter = "InvoiceDetailID is not null";
            DataTable tableQd = dv.ToTable(); ;

            if (tableQd.Rows.Count == 0)
            {
                // When no row qualifies, the user is asked whether to preview all data, with No as
                // the default button. No aborts by throwing an exception with an empty message;
                // otherwise the original table is used and edited directly.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                tableQd = tableT;
            }

            // Gets one row for each non-blank value in any column whose name contains _C_ or _P_,
            // pairing the column name with the trimmed value. For example, X_C_1 values "A " and
            // "" give one row (X_C_1, A).
            DataTable tablechangprint = new DataTable();
            tablechangprint.Columns.Add("BOMParmName", typeof(string));
            tablechangprint.Columns.Add("NCodeName", typeof(string));
            foreach (DataColumn item in tableQd.Columns)
            {
                string s = item.ColumnName;
                if (s.Contains("_C_") || s.Contains("_P_"))
                {
                    foreach (DataRow dr in tableQd.Rows)
                    {
                        if (dr[s].ToString().TrimEnd() != "")
                        {
                            DataRow drow = tablechangprint.NewRow();
                            drow["BOMParmName"] = s;
                            drow["NCodeName"] = dr[s].ToString().TrimEnd();
                            tablechangprint.Rows.Add(drow);
                            tablechangprint.AcceptChanges();
                        }
                    }
                }
            }

            // Builds a comma-separated list of distinct numeric BOMHeaderIDs for an IN clause. For
            // example, rows 12, 12, abc, 7 give "12,7". Wrapping both sides in commas stops 2 from
            // matching inside 12.
            string condition = "";
            decimal parsedId;
            foreach (DataRow header in tableQd.Rows)
            {
                header["DetailDescription"] = header["DetailDescription"].ToString().Trim();//去除量尺格式描述中的空格
                string bomheaderid = header["BOMHeaderID"].ToString().TrimEnd();
                if (bomheaderid != ""
                    && decimal.TryParse(bomheaderid, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out parsedId)
                    && !("," + condition + ",").Contains("," + bomheaderid + ","))
                {
                    if (condition != "")
                    {
                        condition = condition + ",";
                    }
                    condition = condition + bomheaderid;
                }
            }
            // Using "0" when no ID qualified keeps the IN clause valid.
            if (string.IsNullOrWhiteSpace(condition))
            {
                condition = "0";
            }
            dvbom = LoadTemperedGlassView(condition);

            if (dvbom != null)
            {
                // The BOM table gets every tableQd column it lacks, with the same type, plus
                // ChildItemDescription, so source values can be copied onto its rows.
                tableHeader = dvbom.Table;
                foreach (DataColumn column in tableQd.Columns)
                {
                    if (tableHeader.Columns.Contains(column.ColumnName))
                    {
                        continue;
                    }
                    tableHeader.Columns.Add(column.ColumnName, column.DataType);
                }
                if (!tableHeader.Columns.Contains("ChildItemDescription"))
                {
                    tableHeader.Columns.Add("ChildItemDescription", typeof(string));
                }
                foreach (DataRow header in tableQd.Rows)
                {
                    string bomheaderid = header["BOMHeaderID"].ToString().TrimEnd();
                    if (bomheaderid != "")
                    {
                        // Narrows the view to this source row's BOM lines. ChildItemDescription is
                        // taken from Description before the shared columns are copied, because a
                        // Description column in tableQd would overwrite it. If several source rows
                        // share an ID, the last one's values remain.
                        dvbom.RowFilter = "BOMHeaderID = " + bomheaderid;
                        foreach (DataRowView dr in dvbom)
                        {
                            dr["ChildItemDescription"] = dr["Description"];
                            foreach (DataColumn item in tableQd.Columns)
                            {
                                if (!tableHeader.Columns.Contains(item.ColumnName))
                                {
                                    continue;
                                }
                                dr[item.ColumnName] = header[item.ColumnName];
                            }
                        }
                    }
                }
            }

            // The cast requires ReportParms to be a ReportRdlParms.
            ReportRdlParms rdlParms = (ReportRdlParms)raArg.ReportParms;
            Helper.BuildDataSourceByReportArgs(raArg);
            // The filtered table is registered under the first data name, and the BOM table under
            // a fixed dataset name only when the BOM query returned a view.
            raArg.ReportParms.AddDataSource(raArg.ReportParms.GetDataName(0), null, tableQd, null);
            TableBizObjMapper.EnsureTableBizObj(raArg, tableQd);
            if (dvbom != null)
            {
                raArg.ReportParms.AddDataSource("DataSet_10030_强化化玻璃采购单", null, tableHeader, null);
            }
            // With one data source or fewer, no caption metadata is built for a second dataset.
            if (rdlParms.ReportDataSources.Count <= 1)
            {
                return;
            }

            Dictionary<string, string> dicLable = new Dictionary<string, string>();
            // The new dataset type starts with blank names and reuses the first dataset type's
            // query.
            DataSetType dsType = new DataSetType();
            dsType.ChineseName = "";
            dsType.Name = "";
            dsType.Query = rdlParms.DataSetsType[0].Query;

            DataView dvData = GetBizObjView("10030");
            Dictionary<string, DataRowView> dicField = new Dictionary<string, DataRowView>();
            // Keys field metadata by trimmed FieldName. Dictionary.Add throws if two rows share a
            // name.
            foreach (DataRowView part in dvData)
            {
                dicField.Add(part["FieldName"].ToString().TrimEnd(), part);
            }

            // For each BOM column that dsType knows, the caption is HeaderText, or FieldCaption
            // when HeaderText is blank. Columns without metadata take the first dataset type's
            // ChineseName. dicLable keeps the first caption seen per column.
            foreach (DataColumn column in tableHeader.Columns)
            {
                if (dsType.Fields.GetByName(column.ColumnName) == null)
                {
                    continue;
                }
                string caption = "";
                if (dicField.ContainsKey(column.ColumnName))
                {
                    DataRowView drField = dicField[column.ColumnName];
                    string headerText = drField["HeaderText"].ToString().TrimEnd();
                    caption = headerText == "" ? drField["FieldCaption"].ToString().TrimEnd() : headerText;
                    dsType.Fields.GetByName(column.ColumnName).ChineseName = caption;
                }
                else if (rdlParms.DataSetsType[0].Fields.GetByName(column.ColumnName) != null)
                {
                    caption = rdlParms.DataSetsType[0].Fields.GetByName(column.ColumnName).ChineseName;
                    dsType.Fields.GetByName(column.ColumnName).ChineseName = caption;
                }
                if (!dicLable.ContainsKey(column.ColumnName))
                {
                    dicLable.Add(column.ColumnName, caption);
                }
            }

            // dsType is passed by ref, so the instance added afterwards may be the one
            // InitChineseName returns.
            TSCommonData.InitChineseName(10030, tableHeader, ref dsType);
            rdlParms.DataSetsType.Add(dsType);
        }
        /// <summary>
        /// Inserts id verbatim into the IN clause of query 55300 and returns the page of lines
        /// whose ItemAttrib6Value contains 强化.
        /// </summary>
        private static DataView LoadTemperedGlassView(object id)
        {
            int TotalCount = default(int);
            enDataProxyError errorCode = default(enDataProxyError);
            string requestFailedMsg = "";
            DataView dv;
            dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 
                55300, "BOMHeaderID in( "
                + id + ") and ItemAttrib6Value like '%强化%'", 
                ref TotalCount, ref errorCode, ref requestFailedMsg);
            WinFunction.ParseDBReturn(TotalCount, errorCode, requestFailedMsg);
            return dv;
        }
        /// <summary>
        /// Returns query 19600 filtered by BizObjID; the caller reads FieldName, HeaderText and
        /// FieldCaption from it.
        /// </summary>
        private static DataView GetBizObjView(object id)
        {
            int TotalCount = default(int);
            enDataProxyError errorCode = default(enDataProxyError);
            string requestFailedMsg = "";
            DataView dv;
            dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + id, ref TotalCount, ref errorCode, ref requestFailedMsg);
            WinFunction.ParseDBReturn(TotalCount, errorCode, requestFailedMsg);
            return dv;
        }
        #region 图片处理Picture

        /// <summary>
        /// Encodes the image as GIF bytes in memory, and the finally block closes the stream on
        /// both success and failure.
        /// </summary>
        static byte[] GetPhotoBinaryArray(System.Drawing.Image photo)
        {
            MemoryStream photoStream = null;
            try
            {
                photoStream = new MemoryStream();
                photo.Save(photoStream, ImageFormat.Gif);
                return (byte[])(photoStream.ToArray());
            }
            catch (ArgumentNullException e)
            {
                throw e;
            }
            finally
            {
                photoStream.Close();
            }
        }
        /// <summary>
        /// Looks up an attachment of bill type 0 by bill ID and exact file name. Single quotes are
        /// doubled so names with apostrophes stay inside the literal.
        /// </summary>
        public static string GetAccessoryContent(long id, object fileName)
        {
            byte accessoryBillType = 0;
            int TotalCount = default(int);
            enDataProxyError errorCode = default(enDataProxyError);
            string requestFailedMsg = "";
            DataView dvAtt = ZalveZa.Data.WSSynCaller.GetOnePage(
                false, 49802
                , "AccessoryBillID= " + id + " and AccessoryBillType =" + accessoryBillType +
                " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'", ref TotalCount, ref errorCode, ref requestFailedMsg);
            WinFunction.ParseDBReturn(TotalCount, errorCode, requestFailedMsg);
            // Returns AccessoryContent of the first matching row as a string, or null when nothing
            // matched.
            if (dvAtt.Count > 0)
            {
                return dvAtt[0]["AccessoryContent"].ToString();
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
