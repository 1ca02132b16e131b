/*
 * Prepares the data behind an invoice report preview. PrepareReportData keeps the source rows that
 * carry an InvoiceDetailID and fills image columns, as GIF bytes, from service lookups. It then
 * loads BOM structure rows, copies invoice values onto them and registers the invoice table as the
 * first report data source. Last, it builds a pivot table with one row per BOM header and one
 * column per NCode item, registers it under a fixed name and adds a copy to the request's DataSet.
 * The query helpers pass each service result through WinFunction.ParseDBReturn, and GetNewProCode
 * loads the static picPath cache on its first use.
 */
using System;
using System.Collections.Generic;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using System.Windows.Forms;
using System.Data;
using System.IO;

using ZalveZa.Data;
using CYSAREX.Data.Contants;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using App.TableMapping;
using Reporting2;

namespace BomReports2
{
    /// <summary>
    /// 销售单打印辅助类
    /// </summary>
    class ReportDataHelper
    {
        /// <summary>
        /// Data sources read by ProcessingEventHandler; each Value must be a DataTable with a
        /// BOMHeaderID column, or the cast yields null or the filter fails.
        /// </summary>
        private static List<Microsoft.Reporting.WinForms.ReportDataSource> _SortDatas;
        /// <summary>
        /// Cache from NCodeName to Description, shared by all calls for the life of the process;
        /// the static constructor creates it and GetNewProCode fills it.
        /// </summary>
        private static Dictionary<string, string> picPath;

        /// <summary>
        /// 销售订单数据打印
        /// </summary>
        /// <param name="e">预览参数对象</param>
        public static void PrepareReportData(object e)
        {
            ((RequestReportArgs)e).Handled = true;
            // The argument is cast to RequestReportArgs at every use, so any other type throws
            // InvalidCastException; parameters are built before any data is reshaped.
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((RequestReportArgs)e);

            // DataSource must be a DataSet: otherwise the as-cast gives null and reading Tables on
            // the next line throws.
            DataSet ds = ((RequestReportArgs)e).DataSource as DataSet;
            DataTable dtSource = ds.Tables[0];

            //只取有明细的数据
            System.Data.DataView view = new System.Data.DataView(dtSource);
            // ToTable copies the filtered rows, so the columns added below go onto the copy and
            // leave the source table as it is.
            view.RowFilter = "InvoiceDetailID is not null";
            DataTable dtInvoice = view.ToTable();
            if (dtInvoice.Rows.Count == 0)
            {
                // The second button is the default, so pressing Enter takes the No answer;
                // declining throws to stop the preview, and the caller must handle that exception.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                // In this fallback dtInvoice is the source table itself, so every column added
                // below also changes the table inside the request's DataSet.
                dtInvoice = dtSource;
            }

            #region 业务逻辑
            // The image columns hold byte arrays for the report to render. Adding them up front
            // means the later assignments never hit a missing column.
            if (!dtInvoice.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                dtInvoice.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!dtInvoice.Columns.Contains("InvoiceDetailImage"))
            {
                dtInvoice.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!dtInvoice.Columns.Contains("玻璃款式备注"))
            {
                dtInvoice.Columns.Add("玻璃款式备注", typeof(string));
            }

            //收集配件参数列的取值
            Dictionary<string, string> imageKeys = new Dictionary<string, string>();
            // dtParm gathers each distinct pair of accessory column and trimmed value, with
            // imageKeys keyed "column-value" to drop duplicates. For example, values "A ", "A" and
            // "" in column X_C_1 give one row (X_C_1, A); the blank is skipped.
            DataTable dtParm = new DataTable();
            dtParm.Columns.Add("BOMParmName", typeof(string));
            dtParm.Columns.Add("NCodeName", typeof(string));
            List<string> sortColumns = new List<string>();
            foreach (DataColumn dc in dtInvoice.Columns)
            {
                string columnName = dc.ColumnName;
                if (columnName.Contains("_C_") || columnName.Contains("_P_"))
                {
                    if (!sortColumns.Contains((columnName + "")))
                    {
                        sortColumns.Add((columnName + ""));
                    }
                    foreach (DataRow drParm in dtInvoice.Rows)
                    {
                        string strValue = drParm[columnName].ToString().TrimEnd();
                        if (strValue == "" || imageKeys.ContainsKey(columnName + "-" + strValue))
                        {
                            continue;
                        }
                        imageKeys.Add(columnName + "-" + strValue, "");
                        DataRow row = dtParm.NewRow();
                        row["BOMParmName"] = columnName;
                        row["NCodeName"] = strValue;
                        dtParm.Rows.Add(row);
                        dtParm.AcceptChanges();
                    }
                }
            }
            var strcol = sortColumns.GetEnumerator();
            while (strcol.MoveNext())
            {
                string item = strcol.Current;
                if (!dtInvoice.Columns.Contains(item))
                {
                    dtInvoice.Columns.Add(item, typeof(byte[]));
                }
            }

            #region 套打配件图片
            // The service is called only when at least one pair was found. The pairs travel as a
            // DataTable inside a single row, in column DTParmInfo, and ParmImageValue is left
            // empty there.
            if (dtParm.Rows.Count > 0)
            {
                DataTable dtParmInfo = new DataTable();
                dtParmInfo.Columns.Add("DTParmInfo", typeof(DataTable));
                dtParmInfo.Columns.Add("ParmImageValue", typeof(object));
                DataRow drParmInfo = dtParmInfo.NewRow();
                drParmInfo["DTParmInfo"] = dtParm;
                dtParmInfo.Rows.Add(drParmInfo);
                dtParmInfo.AcceptChanges();
                dtParmInfo.TableName = "";
                dtParmInfo.AcceptChanges();

                int totalCount = 0;
                CYSAREX.Data.Contants.enDataProxyError error = 0;
                string errorInfo = "";
                int pageCount = 0;
                DataView resultView = null;
                DataSet resultSet = default(DataSet);
                string message = default(string);
                int messageType;
                // The call is synchronous, and its results come back through the ref arguments.
                WSSynCaller.Execute(1001712, dtParmInfo, "", ref resultView, ref resultSet, ref totalCount, ref error, ref errorInfo, ref pageCount);
                WinFunction.ParseDBReturn(totalCount, error, errorInfo, pageCount, ref message, out messageType);

                // The call counts as a success only when totalCount is 0, the error is the default
                // value, errorInfo is empty and the result has at least one row. The returned
                // object is expected to be a dictionary keyed in the same "column-value" form as
                // above.
                if (totalCount == 0 && error == default(CYSAREX.Data.Contants.enDataProxyError) && errorInfo == ""
                    && resultSet != null && resultSet.Tables.Count > 0 && resultSet.Tables[0].Rows.Count > 0)
                {
                    object parmImageValue = resultSet.Tables[0].Rows[0]["@ParmImageValue"];
                    if (parmImageValue != null)
                    {
                        imageKeys = parmImageValue as Dictionary<string, string>;
                        // The second pass writes image bytes into the same accessory cells. Cells
                        // whose key has no match keep their original value.
                        foreach (DataColumn dc in dtInvoice.Columns)
                        {
                            string columnName = dc.ColumnName;
                            if (columnName.Contains("_C_") || columnName.Contains("_P_"))
                            {
                                foreach (DataRow drParm in dtInvoice.Rows)
                                {
                                    string strValue = drParm[columnName].ToString().TrimEnd();
                                    if (strValue == "" || !imageKeys.ContainsKey(columnName + "-" + strValue))
                                    {
                                        continue;
                                    }
                                    System.Drawing.Image image = TSCommonData.GetImageFromValue4DBMsg(imageKeys[columnName + "-" + strValue]);
                                    if (image != null)
                                    {
                                        // The image is copied into a Bitmap and then saved as GIF
                                        // by ImageToBtye.
                                        drParm[columnName + ""] = ImageToBtye(new System.Drawing.Bitmap(image));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            //明细图片、玻璃款式及BOM汇总
            string strBOMs = "";
            // For each row this loop sets the glass style remark, trims the description, loads two
            // attachment images and collects the BOM header ids.
            foreach (DataRow dr in dtInvoice.Rows)
            {
                // The parameter list is filtered to ParmCodeContent 15, and its first row's
                // ColumnName tells which invoice column holds the code passed to GetNewProCode.
                // The step is skipped when the invoice table has no such column.
                DataView dvParm = SMCommonFunction.BOMDoorParm();
                dvParm.RowFilter = "ParmCodeContent = 15";
                if (dvParm.Count > 0 && dtInvoice.Columns.Contains(dvParm[0]["ColumnName"].ToString().TrimEnd()))
                {
                    dr["玻璃款式备注"] = GetNewProCode(dr[dvParm[0]["ColumnName"].ToString().TrimEnd()].ToString().TrimEnd());
                }
                // The DetailDescription column must exist in the source, and it is trimmed at both
                // ends.
                dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();

                string strBOM = dr["BOMHeaderID"].ToString().TrimEnd();
                string strDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string strItemID = dr["ItemNCodeID"].ToString().TrimEnd();
                // Rows with no InvoiceDetailID, which can appear after the fallback above, get no
                // attachment images. Attachment file name "2" fills InvoiceDetailImage and "3"
                // fills InvoiceDetailGlassStyleImage.
                if (strDetailID != "")
                {
                    // Convert.ToInt64 throws FormatException when the trimmed ID is not numeric.
                    long detailID = Convert.ToInt64(strDetailID);
                    Convert.ToInt64(strItemID);
                    System.Drawing.Image image = TSCommonData.GetImageFromValue4DBMsg(FetchAccessoryContent(detailID, "2"));
                    if (image != null)
                    {
                        dr["InvoiceDetailImage"] = ImageToBtye(new System.Drawing.Bitmap(image));
                    }
                    image = TSCommonData.GetImageFromValue4DBMsg(FetchAccessoryContent(detailID, "3"));
                    if (image != null)
                    {
                        dr["InvoiceDetailGlassStyleImage"] = ImageToBtye(new System.Drawing.Bitmap(image));
                    }
                }

                if (strBOM != "" && !strBOMs.Contains(strBOM))
                {
                    if (strBOMs != "")
                    {
                        strBOMs = string.Concat(strBOMs, "");
                    }
                    strBOMs = string.Concat(strBOMs, strBOM);
                }
            }

            //通过BOM查询门结构明细
            DataTable dtDetail = null;
            // An empty list becomes "0", so the query clause reads "BOMHeaderID in( 0)" and stays
            // valid.
            if (string.IsNullOrWhiteSpace(strBOMs))
            {
                strBOMs = "0";
            }
            DataView dvDetail = GetBOMDetailViewEntityList(strBOMs);
            if (dvDetail != null)
            {
                dtDetail = dvDetail.Table;
                // Simulated data set 2 is used only when the query returns no rows, the args have
                // no template config and BizObjID equals 99999.
                if (dtDetail.Rows.Count == 0
                    && ((RequestReportArgs)e).ReportTemplateConfig == null
                    && ((RequestReportArgs)e).BizObjID == 99999)
                {
                    SimulatedDataFiller.FillFromSimulation(2, ref dtDetail);
                }

                // Every invoice column missing from the detail table is added with the same data
                // type, so the copy below can assign values without conversion errors.
                foreach (DataColumn dc in dtInvoice.Columns)
                {
                    if (!dtDetail.Columns.Contains(dc.ColumnName))
                    {
                        dtDetail.Columns.Add(dc.ColumnName, dc.DataType);
                    }
                }
                if (!dtDetail.Columns.Contains("ChildItemDescription"))
                {
                    dtDetail.Columns.Add("ChildItemDescription", typeof(string));
                }

                // For each invoice row with a BOM id, each detail row visible through dvDetail
                // gets Description copied into ChildItemDescription and every invoice column value
                // copied across.
                foreach (DataRow dr in dtInvoice.Rows)
                {
                    string strBOM = dr["BOMHeaderID"].ToString().TrimEnd();
                    if (strBOM != "")
                    {
                        dvDetail.RowFilter = "" + strBOM;
                        foreach (DataRowView drv in dvDetail)
                        {
                            drv["ChildItemDescription"] = drv["Description"];
                            foreach (DataColumn dc in dtInvoice.Columns)
                            {
                                if (dtDetail.Columns.Contains(dc.ColumnName))
                                {
                                    drv[dc.ColumnName] = dr[dc.ColumnName];
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            //向报表添加数据源内容、数据源名称、参数信息
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((RequestReportArgs)e);
            ((IReportParms)((RequestReportArgs)e).ReportParms).AddDataSource(((IReportParms)((RequestReportArgs)e).ReportParms).GetDataName(0), null, dtInvoice, null);
            // This runs once dtInvoice, with its image columns, is complete and registered under
            // GetDataName(0).
            TableBizObjMapper.EnsureTableBizObj(e, dtInvoice);

            //纵向数据源：每个BOM一行，门结构作为列
            DataTable dtDoor = new DataTable();
            // These are the fixed columns. The dynamic columns added next are named
            // "<NCodeItemID>_<NCodeName>", for example ID 12 and name Frame give "12_Frame"; a
            // repeated name makes Columns.Add throw DuplicateNameException.
            dtDoor.Columns.Add("BOMHeaderID", typeof(long));
            dtDoor.Columns.Add("ItemNCodeID", typeof(long));
            dtDoor.Columns.Add("ItemNCodeName", typeof(string));
            dtDoor.Columns.Add("CustomBrand", typeof(string));
            dtDoor.Columns.Add("DoorParm_颜色", typeof(string));

            DataView dvNCode = GetNCodeItemViewEntityList();
            foreach (DataRowView drv in dvNCode)
            {
                long ncodeItemID = Convert.ToInt64(drv["NCodeItemID"].ToString());
                string ncodeName = drv["NCodeName"].ToString().TrimEnd();
                dtDoor.Columns.Add(ncodeItemID.ToString() + "_" + ncodeName, typeof(string));
            }

            // bomIDs keeps the BOMs in first-seen order and bomRows groups the detail rows by BOM.
            // The item, brand and color of a pivot row come from the first detail row of its BOM.
            List<long> bomIDs = new List<long>();
            Dictionary<long, List<DataRow>> bomRows = new Dictionary<long, List<DataRow>>();
            // This reads every row of the underlying table, whatever RowFilter is set on the view.
            foreach (DataRow drDetail in dvDetail.Table.Rows)
            {
                long bomID = Convert.ToInt64(drDetail["BOMHeaderID"]);
                long itemID = Convert.ToInt64(drDetail["ItemNCodeID"]);
                string customBrand = drDetail["CustomBrand"].ToString().TrimEnd();
                string itemName = drDetail["ItemNCodeName"].ToString().TrimEnd();
                string color = "";
                // The color column is the ColumnName of the first parameter row with
                // ParmCodeContent 3; if the detail table lacks that column, the color stays empty.
                DataView dvParm = SMCommonFunction.BOMDoorParm();
                dvParm.RowFilter = "ParmCodeContent = 3";
                if (dvParm.Count > 0 && dvDetail.Table.Columns.Contains(dvParm[0]["ColumnName"].ToString().TrimEnd()))
                {
                    color = drDetail[dvParm[0]["ColumnName"].ToString().TrimEnd()].ToString().TrimEnd();
                }

                if (!bomIDs.Contains(bomID))
                {
                    DataRow row = dtDoor.NewRow();
                    row["BOMHeaderID"] = bomID;
                    row["ItemNCodeID"] = itemID;
                    row["CustomBrand"] = customBrand;
                    row["ItemNCodeName"] = itemName;
                    row["DoorParm_颜色"] = color;
                    dtDoor.Rows.Add(row);
                    bomIDs.Add(bomID);
                }

                if (bomRows.ContainsKey(bomID))
                {
                    bomRows[bomID].Add(drDetail);
                }
                else
                {
                    List<DataRow> rows = new List<DataRow>();
                    rows.Add(drDetail);
                    bomRows.Add(bomID, rows);
                }
            }

            // Each pivot row is filled from its BOM's detail rows. A pivot row with no grouped
            // details keeps empty structure cells.
            foreach (DataRow drDoor in dtDoor.Rows)
            {
                long bomID = Convert.ToInt64(drDoor["BOMHeaderID"]);
                if (!bomRows.ContainsKey(bomID))
                {
                    continue;
                }
                foreach (DataRow drDetail in bomRows[bomID])
                {
                    long structID = Convert.ToInt64(drDetail["BOMDoorStructID"].ToString());
                    string structName = drDetail["BOMDoorStructNCodeName"].ToString().TrimEnd();
                    // The name must match a column added from the NCode list, because the DataRow
                    // indexer throws ArgumentException for an unknown column.
                    string columnName = structID.ToString() + "_" + structName;

                    // Each number is rounded to a whole value by ToString("0"), for example 2100.4
                    // gives "2100", and DBNull becomes "0".
                    string attribValue = drDetail["ItemAttrib1Value"] == DBNull.Value
                        ? "0"
                        : Convert.ToDecimal(drDetail["ItemAttrib1Value"].ToString().TrimEnd()).ToString("0");
                    string childQty = drDetail["ChildItemQty"] == DBNull.Value
                        ? "0"
                        : Convert.ToDecimal(drDetail["ChildItemQty"].ToString().TrimEnd()).ToString("0");
                    string invoiceQty = drDetail["InvoiceQty"] == DBNull.Value
                        ? "0"
                        : Convert.ToDecimal(drDetail["InvoiceQty"].ToString().TrimEnd()).ToString("0");

                    // The cell holds the attribute, then "=", then child quantity times invoice
                    // quantity. For example, attribute 2100, child 2 and invoice 3 give "2100=6".
                    // A later detail row for the same structure column overwrites the earlier one,
                    // and a quantity beyond the Int32 range throws OverflowException.
                    drDoor[columnName] = attribValue + "=" + (Convert.ToInt32(childQty) * Convert.ToInt32(invoiceQty));
                }
            }

            // ToTable builds a new table in this order, color first and then item name, so the
            // registered rows follow that sort.
            dtDoor.DefaultView.Sort = "DoorParm_颜色 asc,ItemNCodeName asc";
            dtDoor = dtDoor.DefaultView.ToTable();
            ((IReportParms)((RequestReportArgs)e).ReportParms).AddDataSource("DataSet_10027_纵向数据源", null, dtDoor, null);
            // The name is set after registration and copied into ds. A second run on the same
            // DataSet would add a table with a name that is already there, and Tables.Add throws
            // DuplicateNameException.
            dtDoor.TableName = "DataSet_10027_纵向数据源";
            ds.Tables.Add(dtDoor.Copy());
        }

        /// <summary>
        /// 获取门结构子报表数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ProcessingEventHandler(object sender, SubreportProcessingEventArgs e)
        {
            // For each stored source, the rows are filtered to the first value of the BOMHeaderID
            // subreport parameter and added as a data source named 结构描述明细数据源. When the parameter
            // has no values, the filter is empty and all rows pass.
            foreach (Microsoft.Reporting.WinForms.ReportDataSource reportData in _SortDatas)
            {
                DataTable dt1 = reportData.Value as DataTable;

                //按BOM筛选明细数据
                DataView dv = dt1.DefaultView;
                string sqlwhere = "";
                if (e.Parameters["BOMHeaderID"].Values.Count > 0)
                {
                    sqlwhere = "BOMHeaderID = " + e.Parameters["BOMHeaderID"].Values[0].ToString();
                }
                dv.RowFilter = sqlwhere;
                dt1 = dv.ToTable();

                Microsoft.Reporting.WinForms.ReportDataSource ds = new Microsoft.Reporting.WinForms.ReportDataSource("结构描述明细数据源", dt1);
                e.DataSources.Add(ds);
            }
        }

        //按BOM查询门结构明细
        private static DataView GetBOMDetailViewEntityList(string strID)
        {
            #region 分页参数
            int totalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError error = 0;
            string errorInfo = "";
            #endregion
            // strID is placed inside the IN list as it is, so it must be a list of ids, or "0" as
            // PrepareReportData passes when none were found.
            DataView view = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + strID + ")", ref totalCount, ref error, ref errorInfo);
            WinFunction.ParseDBReturn(totalCount, error, errorInfo);
            return view;
        }

        /// <summary>
        /// 获取NCode类型子项集合
        /// </summary>
        /// <returns></returns>
        private static DataView GetNCodeItemViewEntityList()
        {
            #region 分页参数
            int totalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError error = 0;
            string errorInfo = "";
            #endregion
            // The rows of NCode class 1025 become the dynamic columns of the pivot table in
            // PrepareReportData.
            DataView view = WSSynCaller.GetOnePage(false, 30300, "NCodeClassID = 1025", ref totalCount, ref error, ref errorInfo);
            WinFunction.ParseDBReturn(totalCount, error, errorInfo);
            return view;
        }

        //按条件查询数据
        private static DataView GetViewEntityList(string strWhere)
        {
            #region 分页参数
            int totalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError error = 0;
            string errorInfo = "";
            #endregion
            // The caller's where clause is sent unchanged to query 19600.
            DataView view = WSSynCaller.GetOnePage(false, 19600, "" + strWhere, ref totalCount, ref error, ref errorInfo);
            WinFunction.ParseDBReturn(totalCount, error, errorInfo);
            return view;
        }

        /// <summary>
        /// 将图片转为BYTE数组
        /// </summary>
        /// <param name="Image">Image</param>
        /// <returns>byte[]</returns>
        private static byte[] ImageToBtye(System.Drawing.Image Image)
        {
            // The image is saved as GIF, a format limited to a 256-color palette, and the bytes
            // are returned. The finally block closes the stream on both the success and the
            // exception path.
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                Image.Save(ms, ImageFormat.Gif);
                return (byte[])ms.ToArray();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                ms.Close();
            }
        }

        //用于订单打印时查找附件内容
        public static string FetchAccessoryContent(long accessoryBillID, object accessoryFileName)
        {
            #region 分页参数
            byte accessoryBillType = 0;
            int totalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError error = 0;
            string errorInfo = "";
            #endregion
            #region 获取附件

            // Attachments are matched on bill ID, bill type 0 and file name. Single quotes in the
            // name are doubled so it stays inside the literal, for example a'b becomes 'a''b'.
            DataView imageDataView = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'", ref totalCount, ref error, ref errorInfo);
            WinFunction.ParseDBReturn(totalCount, error, errorInfo);
            // With no matching attachment the method returns null; otherwise it returns the first
            // row's AccessoryContent as a string.
            if (imageDataView.Count == 0)
            {
                return null;
            }
            #endregion
            return imageDataView[0]["AccessoryContent"].ToString();
        }

        //项目编码名称对应的描述
        private static string GetNewProCode(string strCode)
        {
            // The cache loads only while it is empty. If the query returns no rows it stays empty,
            // and the next call queries again.
            if (picPath.Count == 0)
            {
                int totalCount = 0;
                CYSAREX.Data.Contants.enDataProxyError error = 0;
                string errorInfo = "";
                DataView RequeryView = WSSynCaller.GetOnePage(false, 30300, "NCodeClassID = 2017", ref totalCount, ref error, ref errorInfo);
                WinFunction.ParseDBReturn(totalCount, error, errorInfo);

                foreach (DataRowView cv in RequeryView)
                {
                    string strKey = cv["NCodeName"].ToString().TrimEnd();
                    string strValue;
                    {
                        strValue = cv["Description"].ToString().TrimEnd();

                    }
                    // Empty names are skipped, and for a repeated name the first description is
                    // kept.
                    if (strKey != "" && !picPath.ContainsKey(strKey))
                    {
                        picPath.Add(strKey, strValue);
                    }

                }
            }
            // A code not found in the cache yields an empty string rather than null.
            if (picPath.ContainsKey(strCode))
            {
                return picPath[strCode];
            }

            return "";
        }
        /// <summary>
        /// An instance holds no state, because every member of the class is static.
        /// </summary>
        public ReportDataHelper()
        {
        }

        /// <summary>
        /// The static constructor runs before first use of the class, so picPath is never null when
        /// GetNewProCode reads it.
        /// </summary>
        static ReportDataHelper()
        {
            picPath = new Dictionary<string, string>();
        }
    }
}
