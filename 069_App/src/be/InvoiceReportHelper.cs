/*
 * Builds the data behind an invoice print request, handled by PopulateReportData. It fills a
 * FastReport parameter list from the master record and writes four numbered summary texts onto the
 * master row. It copies the detail table into a report table and adds images, glass fields, BOM
 * parameter columns and area totals to it. Images are read per detail row as accessory records,
 * decoded, and stored as GIF bytes through ConvertToAndDispose. Further queries, keyed by the
 * comma list of detail IDs in strDoorParm or by the master InvoiceNo, return extra tables that are
 * registered as named report data sources and, for most of them, appended as copies to the
 * request's DataSet.
 */
namespace be {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.SM_Rpt;
    using ZalveZa.SM_Rpt.Function;

    /// <summary>
    /// Holds only static helpers and no state; each call passes its values through arguments and
    /// locals.
    /// </summary>
    internal class InvoiceReportHelper {
        /// <summary>
        /// Entry point for a report request. The sender must be a RequestReportArgs whose
        /// DataSource is a DataSet with the detail rows in Tables[0] and whose MTRecordDR is the
        /// master DataRow. The steps run in a fixed order: master summaries, report table copy,
        /// parameter images, per-row images and glass data, BOM columns, area totals, and finally
        /// registration of the data sources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PopulateReportData(object sender) {
            RequestReportArgs arg = ((RequestReportArgs)sender);
            // Set before any other work, so it is already true when a later step throws, such as
            // the cancel after the confirmation prompt.
            arg.Handled = true;
            List<FastReport.Data.Parameter> parameters;
            // Row parameters from the master record come first and the common ones after; see
            // FillReportParameters.
            FillReportParameters(sender, out parameters);
            ParmDescFunction obj = new ParmDescFunction();
            // Gathers the InvoiceDetailID of every detail row that passes the checks in the image
            // loop, joined with commas, for example "101,102". Each later IN (...) filter uses it.
            string strDoorParm = "";
            DataRow drMaster = (DataRow)arg.MTRecordDR;
            string sDetailDescription = "";
            string sDescriptionAndAddMinusDesc = "";
            string sAddMinusDesc = "";
            string sDetailParmDescription = "";

            #region 汇总明细描述
            // Each summary column is added only when missing, because DataColumnCollection.Add
            // throws on a duplicate name if the same master table is handled again.
            DataColumnCollection masterColumns = drMaster.Table.Columns;
            if (!masterColumns.Contains("DetailDescription_Total"))
                masterColumns.Add("DetailDescription_Total", typeof(string));
            if (!masterColumns.Contains("DoorPriceAddMinusDesc_Total"))
                masterColumns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            if (!masterColumns.Contains("DescriptionAndAddMinusDesc_Total"))
                masterColumns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            if (!masterColumns.Contains("DetailParmDescription_Total"))
                masterColumns.Add("DetailParmDescription_Total", typeof(string));

            // Only rows with a non-empty InvoiceDetailID get a number, because the continue comes
            // before the increment. Detail IDs "5", "" and "7" give the entries "1、 …" and "2、 …".
            int iIndex = 1;
            foreach (DataRow dr in ((DataSet)arg.DataSource).Tables[0].Rows)
            {
                string sCustomBrand = dr["CustomBrand"].ToString().TrimEnd();
                string sInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string sDescription = dr["Description"].ToString().TrimEnd();
                if (sInvoiceDetailID == "")
                    continue;

                // A newline goes only between entries, so the text has no leading or trailing
                // break.
                if (sDetailDescription != "")
                    sDetailDescription = sDetailDescription + "\n";
                sDetailDescription = sDetailDescription + iIndex + "、 " + sDescription;

                if (sAddMinusDesc != "")
                    sAddMinusDesc = sAddMinusDesc + "\n";
                sAddMinusDesc = sAddMinusDesc + iIndex + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (sDescriptionAndAddMinusDesc != "")
                    sDescriptionAndAddMinusDesc = sDescriptionAndAddMinusDesc + "\n";
                // The price add/minus text comes first here, then a full-width semicolon, then the
                // Description.
                sDescriptionAndAddMinusDesc = sDescriptionAndAddMinusDesc + iIndex + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + dr["Description"].ToString().TrimEnd();

                // The row counts toward this summary only when Description or ParmDescription has
                // text. The index still advances for skipped rows, so numbers can jump: if row 2
                // has both empty, the entries read 1 and 3.
                if (sDescription != "" || dr["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (sDetailParmDescription != "")
                        sDetailParmDescription = sDetailParmDescription + "\n";
                    sDetailParmDescription = sDetailParmDescription + iIndex + "、 " + sCustomBrand + "：" + sDescription + ";" + dr["ParmDescription"].ToString().TrimEnd();
                }
                iIndex++;
            }
            // Written after the loop. When no row has a detail ID, all four columns get an empty
            // string.
            drMaster["DetailParmDescription_Total"] = sDetailParmDescription;
            drMaster["DetailDescription_Total"] = sDetailDescription;
            drMaster["DoorPriceAddMinusDesc_Total"] = sAddMinusDesc;
            drMaster["DescriptionAndAddMinusDesc_Total"] = sDescriptionAndAddMinusDesc;
            #endregion

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(arg);

            DataTable sourceTable = ((DataSet)arg.DataSource).Tables[0];
            // Copies the rows the default view shows into a new table, so the columns added below
            // do not touch sourceTable. When the copy is empty, reportTable becomes sourceTable
            // itself, and the columns are then added to the source table.
            DataTable reportTable = new DataView(sourceTable).ToTable();
            if (reportTable.Rows.Count == 0)
            {
                // The second button is the default. Answering No aborts the whole request with an
                // exception that has an empty message.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                reportTable = sourceTable;
            }

            // Output columns for the fill steps below are added only when absent: byte[] for
            // images, string or int for glass data, and decimal for the three area totals filled
            // in the area section.
            if (!reportTable.Columns.Contains("InvoiceDetailImage"))
                reportTable.Columns.Add("InvoiceDetailImage", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("InvoiceDetailGlassStyleImage"))
                reportTable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("GlassStyleDescription"))
                reportTable.Columns.Add("GlassStyleDescription", typeof(System.String));
            if (!reportTable.Columns.Contains("InvoiceItemImage"))
                reportTable.Columns.Add("InvoiceItemImage", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("InvoiceItemDrawImage"))
                reportTable.Columns.Add("InvoiceItemDrawImage", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("WmfWindowPic"))
                reportTable.Columns.Add("WmfWindowPic", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("WmfWindowLockPic"))
                reportTable.Columns.Add("WmfWindowLockPic", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("WmfVerticalViewPic"))
                reportTable.Columns.Add("WmfVerticalViewPic", typeof(System.Byte[]));
            if (!reportTable.Columns.Contains("WPGlassDescription"))
                reportTable.Columns.Add("WPGlassDescription", typeof(System.String));
            if (!reportTable.Columns.Contains("WPGlassInstallType"))
                reportTable.Columns.Add("WPGlassInstallType", typeof(System.Int32));
            if (!reportTable.Columns.Contains("WPOuterGlassNCodeName"))
                reportTable.Columns.Add("WPOuterGlassNCodeName", typeof(System.String));
            if (!reportTable.Columns.Contains("WPInnerGlassNCodeName"))
                reportTable.Columns.Add("WPInnerGlassNCodeName", typeof(System.String));
            if (!reportTable.Columns.Contains("WPGlassSpaceWidth"))
                reportTable.Columns.Add("WPGlassSpaceWidth", typeof(System.String));
            if (!reportTable.Columns.Contains("WPTotalActivityArea"))
                reportTable.Columns.Add("WPTotalActivityArea", typeof(decimal));
            if (!reportTable.Columns.Contains("WPTotalFixArea"))
                reportTable.Columns.Add("WPTotalFixArea", typeof(decimal));
            if (!reportTable.Columns.Contains("WPTotalArea"))
                reportTable.Columns.Add("WPTotalArea", typeof(decimal));

            #region 参数图片
            // dic keeps each distinct "column-value" key once, and dtParmInfo gets one row per key
            // for every column whose name contains "_C_" or "_P_". Column X_C_1 with values A, A,
            // B gives the keys "X_C_1-A" and "X_C_1-B" and two rows.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DataTable dtParmInfo = new DataTable();
            dtParmInfo.Columns.Add("BOMParmName", typeof(System.String));
            dtParmInfo.Columns.Add("NCodeName", typeof(System.String));
            List<string> imageColumnList = new List<string>();
            foreach (DataColumn dc in reportTable.Columns)
            {
                string columnName = dc.ColumnName;
                if (columnName.Contains("_C_") || columnName.Contains("_P_"))
                {
                    // The companion "_图" image columns are only recorded here and created after
                    // the loop, because adding a column while enumerating reportTable.Columns
                    // would make the enumerator throw.
                    if (!imageColumnList.Contains(columnName + "_图"))
                    {
                        imageColumnList.Add(columnName + "_图");
                    }
                    foreach (DataRow dr in reportTable.Rows)
                    {
                        string sValue = dr[columnName].ToString().TrimEnd();
                        if (sValue == "")
                            continue;
                        // Blank values and repeated pairs are skipped, so the server request holds
                        // each pair once.
                        if (dic.ContainsKey(columnName + "-" + sValue))
                            continue;
                        dic.Add(columnName + "-" + sValue, "");
                        DataRow newRow = dtParmInfo.NewRow();
                        newRow["BOMParmName"] = columnName;
                        newRow["NCodeName"] = sValue;
                        dtParmInfo.Rows.Add(newRow);
                        dtParmInfo.AcceptChanges();
                    }
                }
            }
            foreach (string imageColumn in imageColumnList)
            {
                if (!reportTable.Columns.Contains(imageColumn))
                {
                    reportTable.Columns.Add(imageColumn, typeof(System.Byte[]));
                }
            }

            // The server is called only when at least one pair exists. The request is a one-row
            // "IN" table that carries dtParmInfo as a nested DataTable.
            if (dtParmInfo.Rows.Count > 0)
            {
                DataTable dtIn = new DataTable();
                dtIn.Columns.Add("DTParmInfo", typeof(DataTable));
                dtIn.Columns.Add("ParmImageValue", typeof(object));
                DataRow drIn = dtIn.NewRow();
                drIn["DTParmInfo"] = dtParmInfo;
                dtIn.Rows.Add(drIn);
                dtIn.TableName = "IN";
                dtIn.AcceptChanges();

                int iErrLine = 0;
                enDataProxyError enErrDBConn = 0;
                String sDBMessage = "";
                int iReturnFlag = 0;
                DataView dvResult = null;
                DataSet dsResult = null;
                string sParsedMessage = "";
                int iParsedFlag = 0;
                // Results and error details come back through the ref arguments, and ParseDBReturn
                // then receives those error values.
                WSSynCaller.Execute(1001712, dtIn, "", ref dvResult, ref dsResult, ref iErrLine, ref enErrDBConn, ref sDBMessage, ref iReturnFlag);
                WinFunction.ParseDBReturn(iErrLine, enErrDBConn, sDBMessage, iReturnFlag, ref sParsedMessage, out iParsedFlag);

                // Images are applied only when every error indicator is clear and the result has
                // at least one row.
                if (iErrLine == 0 && enErrDBConn == 0 && sDBMessage == ""
                    && dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    object oParmImageValue = dsResult.Tables[0].Rows[0]["@ParmImageValue"];
                    if (oParmImageValue != null)
                    {
                        // dic is replaced by the returned dictionary, which is looked up with the
                        // same "column-value" key format built above.
                        dic = oParmImageValue as Dictionary<string, string>;
                        foreach (DataColumn dc in reportTable.Columns)
                        {
                            string columnName = dc.ColumnName;
                            if (!(columnName.Contains("_C_") || columnName.Contains("_P_")))
                                continue;
                            foreach (DataRow dr in reportTable.Rows)
                            {
                                string sValue = dr[columnName].ToString().TrimEnd();
                                if (sValue == "")
                                    continue;
                                if (!dic.ContainsKey(columnName + "-" + sValue))
                                    continue;
                                // The stored value is decoded to an Image. A null image leaves the
                                // companion cell DBNull; otherwise the image is saved to GIF bytes
                                // and disposed.
                                Image parmImage = (Image)TSCommonData.GetImageFromValue4DBMsg(dic[columnName + "-" + sValue]);
                                if (parmImage == null)
                                    continue;
                                dr[columnName + "_图"] = ConvertToAndDispose(parmImage);
                            }
                        }
                    }
                }
            }
            #endregion

            TSCommonData.SetSteelImage(reportTable);

            #region 明细图片及玻璃信息
            string sBOMHeaderIDs = "";
            // Maps a door info ID to its WindowParmInfo text, keeping only the first one seen.
            // After the loop it is passed to GetWPFanSize.
            Dictionary<long, string> dicSys = new Dictionary<long, string>();
            foreach (DataRow dr in reportTable.Rows)
            {
                string sInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string sItemNCodeID = dr["ItemNCodeID"] == System.DBNull.Value ? "" : dr["ItemNCodeID"].ToString();
                string sBOMHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                // Rows without a detail ID or an item code are skipped entirely. They get no
                // images, no glass fields and no GlassStyleDescription, and their ID is left out
                // of strDoorParm.
                if (string.IsNullOrWhiteSpace(sInvoiceDetailID))
                    continue;
                if (string.IsNullOrWhiteSpace(sItemNCodeID))
                    continue;
                // Convert.ToInt64 throws a FormatException when the item code is not numeric,
                // which ends the whole request.
                long lItemNCodeID = Convert.ToInt64(sItemNCodeID);

                // Always true here, since blank IDs were skipped above and the value is only
                // trimmed at the end.
                if (sInvoiceDetailID != "")
                {
                    long lInvoiceDetailID = Convert.ToInt64(sInvoiceDetailID);
                    string sContent;
                    byte[] imageData;
                    Image image;

                    // Accessories "2" and "3" are looked up by detail ID and read only as text
                    // content.
                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lInvoiceDetailID, "2"));
                    if (image != null)
                        dr["InvoiceDetailImage"] = ConvertToAndDispose(image);

                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lInvoiceDetailID, "3"));
                    if (image != null)
                        dr["InvoiceDetailGlassStyleImage"] = ConvertToAndDispose(image);

                    // The item image is looked up by the item code ID, not the detail ID. When the
                    // accessory holds binary data, that data is unzipped into the image; otherwise
                    // the text content is decoded.
                    GetAccessoryData(lItemNCodeID, "1", out sContent, out imageData);
                    if (imageData != null)
                        image = (Image)ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(imageData);
                    else
                        image = (Image)TSCommonData.GetImageFromValue4DBMsg(sContent);
                    if (image != null)
                        dr["InvoiceItemImage"] = ConvertToAndDispose(image);

                    GetAccessoryData(lInvoiceDetailID, "4", out sContent, out imageData);
                    if (imageData != null)
                        image = (Image)ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(imageData);
                    else
                        image = (Image)TSCommonData.GetImageFromValue4DBMsg(sContent);
                    if (image != null)
                        dr["InvoiceItemDrawImage"] = ConvertToAndDispose(image);

                    // For accessories "10", "11" and "12" only the text content is decoded. Binary
                    // data returned for them is not used.
                    GetAccessoryData(lInvoiceDetailID, "10", out sContent, out imageData);
                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(sContent);
                    if (image != null)
                        dr["WmfWindowPic"] = ConvertToAndDispose(image);

                    GetAccessoryData(lInvoiceDetailID, "11", out sContent, out imageData);
                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(sContent);
                    if (image != null)
                        dr["WmfWindowLockPic"] = ConvertToAndDispose(image);

                    GetAccessoryData(lInvoiceDetailID, "12", out sContent, out imageData);
                    image = (Image)TSCommonData.GetImageFromValue4DBMsg(sContent);
                    if (image != null)
                        dr["WmfVerticalViewPic"] = ConvertToAndDispose(image);

                    if (strDoorParm != "")
                        strDoorParm = strDoorParm + ",";
                    // A detail ID that appears on several rows is added again; the duplicate does
                    // no harm inside the IN lists below.
                    strDoorParm += lInvoiceDetailID;
                }

                if (sBOMHeaderID != "" && !sBOMHeaderIDs.Contains(sBOMHeaderID))
                {
                    if (sBOMHeaderIDs != "")
                        sBOMHeaderIDs = sBOMHeaderIDs + ",";
                    sBOMHeaderIDs += sBOMHeaderID;
                }

                int iErrLine = 0;
                enDataProxyError enErrDBConn = 0;
                String sDBMessage = "";
                int iReturnFlag = 0;
                // One query per row fetches the door info joined to this detail, plus the outer
                // and inner glass names. Only the first returned row is used, and a row with no
                // match keeps DBNull in the WP* glass columns.
                DataView dvDoorInfo = WSSynCaller.DirectQuery(@"
select sdw.*,(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,
(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName
 from SMInvoiceDetailWPDoorInfo sdw
inner join SMInvoiceDetail sd on 
sdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID
where sd.InvoiceDetailID=
" + dr["InvoiceDetailID"].ToString(), null, ref iErrLine, ref enErrDBConn, ref sDBMessage, ref iReturnFlag);
                if (dvDoorInfo.Count > 0)
                {
                    dr["WPGlassDescription"] = dvDoorInfo[0]["GlassDescription"].ToString();
                    dr["WPGlassInstallType"] = dvDoorInfo[0]["GlassInstallType"];
                    dr["WPOuterGlassNCodeName"] = dvDoorInfo[0]["WPOuterGlassNCodeName"].ToString();
                    dr["WPInnerGlassNCodeName"] = dvDoorInfo[0]["WPInnerGlassNCodeName"].ToString();
                    dr["WPGlassSpaceWidth"] = dvDoorInfo[0]["GlassSpaceWidth"].ToString();
                    long lDoorInfoID = 0;
                    // TryParse leaves 0 when parsing fails, and the check below excludes 0, so
                    // such rows add nothing to dicSys.
                    long.TryParse(dvDoorInfo[0]["InvoiceDetailWPDoorInfoID"].ToString(), out lDoorInfoID);
                    // WindowParmInfo is read only when the query returned that column.
                    if (dvDoorInfo.Table.Columns.Contains("WindowParmInfo") && lDoorInfoID > 0 && !dicSys.ContainsKey(lDoorInfoID))
                    {
                        dicSys.Add(lDoorInfoID, dvDoorInfo[0]["WindowParmInfo"].ToString().TrimEnd());
                    }
                }

                // The BOM door parameter list is fetched again on every row and filtered to the
                // entry with ParmCodeContent 15. Its ColumnName names the reportTable column that
                // holds the glass style value.
                DataView dvBOMDoorParm = (DataView)SMCommonFunction.BOMDoorParm();
                dvBOMDoorParm.RowFilter = "ParmCodeContent = 15";
                // Both continue statements here only end the current row, because this is the last
                // step of the loop.
                if (dvBOMDoorParm.Count <= 0)
                    continue;
                string sGlassColumnName = dvBOMDoorParm[0]["ColumnName"].ToString().TrimEnd();
                if (!reportTable.Columns.Contains(sGlassColumnName))
                    continue;
                string sParmValue = dr[sGlassColumnName].ToString().TrimEnd();
                // The parameter description is looked up from this row's value and stored in
                // GlassStyleDescription.
                dr["GlassStyleDescription"] = obj.GetParmDescription(2017, sParmValue);
            }
            // Built once, from the door info IDs collected over all rows.
            DataTable dtFanSize = TSCommonData.GetWPFanSize(dicSys);
            #endregion

            #region BOM参数
            // BOM parameter columns are loaded only when the source table has no column starting
            // with "DoorParm_".
            bool isExist = false;
            foreach (DataColumn dc in sourceTable.Columns)
            {
                if (dc.ColumnName.StartsWith("DoorParm_"))
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                // Every non-null BOMHeaderID is listed in row order, duplicates included.
                // LoadBomParmTables builds one result row per entry, in that same order.
                List<string> bomHeaderIDList = new List<string>();
                int iMaxRows = reportTable.Rows.Count;
                for (int i = 0; i < iMaxRows; i++)
                {
                    DataRow dr = reportTable.Rows[i];
                    if (dr["BOMHeaderID"] != System.DBNull.Value)
                    {
                        bomHeaderIDList.Add(dr["BOMHeaderID"].ToString());
                    }
                }
                DataView dvBOMParm = GetBomParmView(bomHeaderIDList);
                if (dvBOMParm != null && dvBOMParm.Count > 0)
                {
                    // Every pivot column, BOMHeaderID included, is added with its own type when
                    // reportTable lacks it.
                    foreach (DataColumn dc in dvBOMParm.Table.Columns)
                    {
                        if (!reportTable.Columns.Contains(dc.ColumnName))
                        {
                            reportTable.Columns.Add(dc.ColumnName, dc.DataType);
                        }
                    }

                    // The merge moves a cursor through dvBOMParm only forward. It works because
                    // the pivot rows follow the same order as the report rows, with null IDs left
                    // out. Report rows with IDs 7, null and 9 give pivot rows 7 and 9; the first
                    // row matches at cursor 0, and the third moves the cursor to 1. A repeated ID
                    // such as 7, 7 matches at the same cursor without moving it.
                    int iCurRow = 0;
                    int iBOMHeaderID = Convert.ToInt32(dvBOMParm[iCurRow]["BOMHeaderID"]);
                    for (int j = 0; j < iMaxRows; j++)
                    {
                        DataRow dr = reportTable.Rows[j];
                        if (dr["BOMHeaderID"] == System.DBNull.Value)
                            continue;
                        int iRowBOMHeaderID = Convert.ToInt32(dr["BOMHeaderID"]);
                        while (iBOMHeaderID != iRowBOMHeaderID && iCurRow + 1 < dvBOMParm.Count)
                        {
                            iCurRow++;
                            iBOMHeaderID = Convert.ToInt32(dvBOMParm[iCurRow]["BOMHeaderID"]);
                        }
                        // When the cursor reaches the last pivot row without a match, the report
                        // row is left unchanged.
                        if (iRowBOMHeaderID != iBOMHeaderID)
                            continue;
                        DataRow drBOMParm = dvBOMParm[iCurRow].Row;
                        for (int k = 0; k < dvBOMParm.Table.Columns.Count; k++)
                        {
                            string columnName = dvBOMParm.Table.Columns[k].ColumnName;
                            // Copies every pivot column, so the row's BOMHeaderID is written back
                            // with the pivot's long value.
                            dr[columnName] = drBOMParm[columnName];
                        }
                    }
                }
            }
            #endregion

            // "0" keeps the IN (...) lists below non-empty when no detail row qualified, since "IN
            // ()" is not valid SQL.
            if (strDoorParm == "")
                strDoorParm = "0";

            DataView dvPrice = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID in (" + strDoorParm + ")");

            int iErrLine1 = 0;
            enDataProxyError enErrDBConn1 = 0;
            String sDBMessage1 = "";
            int iReturnFlag1 = 0;
            // Fetches the district rows of every door that belongs to the listed details, with the
            // glass and fitting names resolved by joins. These rows feed the area totals and the
            // "玻璃设置" data source.
            DataView WPDistrict = WSSynCaller.DirectQuery(String.Format(@"select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,
    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, 
    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,
    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,
    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,
    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle
from dbo.SMInvoiceDetailWPDistrict d
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
left join MMItemBase bdi on
	d.WPInnerGlassNCodeID = bdi.NCodeItemID
left join MMItemBase bdo on
	d.WPOuterGlassNCodeID = bdo.NCodeItemID
left join MMItemBase bdd on
	d.WPDoubleGlassNCodeID = bdd.NCodeItemID
left outer join MMItemBase ni on
    ni.NCodeItemID = d.FittingItemNCodeID
where
do.InvoiceDetailID in ({0})", strDoorParm), null, ref iErrLine1, ref enErrDBConn1, ref sDBMessage1, ref iReturnFlag1);

            #region 面积汇总
            if (WPDistrict != null)
            {
                foreach (DataRow dr in reportTable.Rows)
                {
                    string sDetailID = dr["InvoiceDetailID"].ToString().Trim();
                    if (sDetailID == "")
                        continue;
                    // DataTable.Compute sums DistrictArea for one detail. Names starting with F
                    // count as fixed, and names starting with A count as activity. When no row
                    // matches, the sum is DBNull and is stored as DBNull.
                    object oFixArea = WPDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + sDetailID);
                    dr["WPTotalFixArea"] = oFixArea;
                    object oActivityArea = WPDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + sDetailID);
                    dr["WPTotalActivityArea"] = oActivityArea;
                    // DBNull counts as 0 only in the total. F1 = 1.2, F2 = 0.8 and A1 = 1.5 give a
                    // fixed area of 2.0, an activity area of 1.5 and a total of 3.5; with no A
                    // rows, WPTotalActivityArea stays DBNull and the total is 2.0.
                    decimal dTotalArea = Convert.ToDecimal(oFixArea == System.DBNull.Value ? (object)0 : oFixArea)
                        + Convert.ToDecimal(oActivityArea == System.DBNull.Value ? (object)0 : oActivityArea);
                    dr["WPTotalArea"] = dTotalArea;
                }
            }
            #endregion

            DataView dvAutoPrice = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1107100, "InvoiceDetailID in (" + strDoorParm + ")");

            int iErrLine2 = 0;
            enDataProxyError enErrDBConn2 = 0;
            String sDBMessage2 = "";
            int iReturnFlag2 = 0;
            // District sizes for the same list of detail IDs, used through the table's default
            // view.
            DataView dvDistrictSize = ((DataTable)TSCommonData.GetWPDistrict(strDoorParm)).DefaultView;

            // Fetches door rows with item names for the whole invoice. The invoice number is
            // quoted by QuoteSqlValue.
            DataView WPINGLASS = WSSynCaller.DirectQuery(@"
select b.*,n.NCodeName as ItemNCodeName
from dbo.SMInvoiceDetailWPDoor b
	inner join dbo.SMInvoiceDetail sd on
		sd.InvoiceDetailID = b.InvoiceDetailID
    inner join dbo.BDNCode n on
        n.NCodeItemID  = b.ItemNCodeID
where sd.InvoiceNo=

" + QuoteSqlValue(drMaster["InvoiceNo"]), null, ref iErrLine2, ref enErrDBConn2, ref sDBMessage2, ref iReturnFlag2);

            // Lists the BOM parameter materials of every detail in the invoice, with Amount
            // computed as PureQty times Price and names, units and the door structure name
            // resolved by left joins.
            DataView dvMaterial = WSSynCaller.DirectQuery(String.Format(@"
select  p.NCodeItemID, p.NCode, p.NCodeName, v.PureQty, v.Price, u.UOM, v.PureQty* v.Price as Amount,
        v.Description, 
        v.ItemAttrib1, v.ItemAttrib2, v.ItemAttrib3, v.ItemAttrib4, v.ItemAttrib5, v.ItemAttrib6,
        v.SndPureQty, u2.UOM as SndUOM,n.NCodeName as BOMDoorStructNCodeName,d.InvoiceDetailID
from MMBOMHeaderParmValueList v
    inner join dbo.SMInvoiceDetail d on
        d.BOMHeaderID = v.BOMHeaderID
    left outer join dbo.BDNCode p on
		p.NCodeItemID = v.NCodeItemID and
        p.NCodeClassID = 3 and 
        p.NCodeIsLeaf = 1 and 
        p.NCodeForbidden= 0
    left outer join dbo.MMItemBase i on
        v.NCodeItemID = i.NCodeItemID
	left outer join dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
    left outer join dbo.MMUOM u on
        g.UOMGroupBaseUOMID = u.UOMID
    left outer join dbo.MMUOM u2 on
        i.SndUOMID = u2.UOMID
    left outer join dbo.BDNCode n on
        n.NCodeItemID = v.BOMDoorStructID
where   d.InvoiceNo= {0}
", QuoteSqlValue(drMaster["InvoiceNo"])), null, ref iErrLine2, ref enErrDBConn2, ref sDBMessage2, ref iReturnFlag2);

            int iErrLine3 = 0;
            enDataProxyError enErrDBConn3 = 0;
            String sDBMessage3 = "";
            int iReturnFlag3 = 0;
            // Fetches the fan rows of every district under the listed details.
            DataView dvFan = WSSynCaller.DirectQuery(String.Format(@"
select df.InvoiceDetailWPDistrictID,df.FanName,
df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen
from SMInvoiceDetailWPDistrictFan df
left join dbo.SMInvoiceDetailWPDistrict d on
  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where
do.InvoiceDetailID in ({0})", strDoorParm), null, ref iErrLine3, ref enErrDBConn3, ref sDBMessage3, ref iReturnFlag3);

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(arg);
            IReportParms reportParms = (IReportParms)arg.ReportParms;
            // reportTable is registered under the first data name that reportParms reports.
            reportParms.AddDataSource((string)reportParms.GetDataName(0), null, reportTable, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(sender, reportTable);

            // Each extra table is registered under a fixed name. Its TableName is then set, and a
            // ToTable copy is added to the DataSet. The rename must come first, because ToTable()
            // takes the current TableName, so the copy in the DataSet carries the new name.
            if (dvPrice != null)
            {
                reportParms.AddDataSource("窗型固定活动价格表", null, dvPrice.Table, null);
                dvPrice.Table.TableName = "窗型固定活动价格表";
                ((DataSet)arg.DataSource).Tables.Add(dvPrice.ToTable());
            }
            if (dvAutoPrice != null)
            {
                reportParms.AddDataSource("自动计价项目表", null, dvAutoPrice.Table, null);
                dvAutoPrice.Table.TableName = "自动计价项目表";
                ((DataSet)arg.DataSource).Tables.Add(dvAutoPrice.ToTable());
            }
            if (dvDistrictSize != null)
            {
                reportParms.AddDataSource("窗型固定活动位尺寸清单", null, dvDistrictSize.Table, null);
                dvDistrictSize.Table.TableName = "窗型固定活动位尺寸清单";
                ((DataSet)arg.DataSource).Tables.Add(dvDistrictSize.ToTable());
            }
            // This table is registered but not added to the DataSet.
            if (WPINGLASS != null)
            {
                reportParms.AddDataSource("组合单窗系列清单", null, WPINGLASS.Table, null);
                WPINGLASS.Table.TableName = "组合单窗系列清单";
            }
            if (dvMaterial != null)
            {
                reportParms.AddDataSource("多选材料清单", null, dvMaterial.Table, null);
                dvMaterial.Table.TableName = "多选材料清单";
                ((DataSet)arg.DataSource).Tables.Add(dvMaterial.ToTable());
            }
            // The fan size table is registered only, and its TableName stays unchanged.
            if (dtFanSize != null)
            {
                reportParms.AddDataSource("窗扇尺寸", null, dtFanSize, null);
            }
            if (WPDistrict != null)
            {
                reportParms.AddDataSource("玻璃设置", null, WPDistrict.Table, null);
                WPDistrict.Table.TableName = "玻璃设置";
                ((DataSet)arg.DataSource).Tables.Add(WPDistrict.ToTable());
            }
            if (dvFan != null)
            {
                // Registered as "扇信息", while its table, and therefore the copy in the DataSet, is
                // named "扇主要信息".
                reportParms.AddDataSource("扇信息", null, dvFan.Table, null);
                dvFan.Table.TableName = "扇主要信息";
                ((DataSet)arg.DataSource).Tables.Add(dvFan.ToTable());
            }
        }

        /// <summary>
        /// Returns the default view of the pivoted BOM parameter table. The per-header dictionary
        /// from LoadBomParmTables is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataView GetBomParmView(List<string> bomHeaderIDList)
        {
            DataTable dtBOMParm;
            Dictionary<long, DataTable> dicBOMParm;
            LoadBomParmTables(bomHeaderIDList, out dtBOMParm, out dicBOMParm);
            return dtBOMParm.DefaultView;
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles each quote inside it, so A'B becomes
        /// 'A''B'. Null and DBNull turn into an empty string and give ''.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string QuoteSqlValue(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Saves the image into a memory stream in GIF format and returns the stream's bytes. The
        /// stream is closed in the finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ConvertTo(Image image)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                image.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
            catch (ArgumentNullException e)
            {
                throw e;
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// Encodes a new Bitmap copy of the image and disposes both the copy and the passed image
        /// on return, so a caller must not use the image afterwards.
        /// </summary>
        private static byte[] ConvertToAndDispose(Image image)
        {
            using (image)
            using (Bitmap bitmap = new Bitmap(image))
            {
                return ConvertTo(bitmap);
            }
        }

        /// <summary>
        /// Reads query 49802, filtered by bill ID, bill type 0 and file name, with quotes in the
        /// name doubled. It returns the AccessoryContent text of the first matching row, or null
        /// when nothing matches. Callers pass the result to GetImageFromValue4DBMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAccessoryContent(long billID, object fieldName)
        {
            int errLine_Dummy = 0;
            enDataProxyError dpeError_Dummy = 0;
            String resultMsg_Dummy = "";
            byte temptype = 0;
            DataView dvTemp = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + billID + " and AccessoryBillType =" + temptype + " and AccessoryFileName = '" + Convert.ToString(fieldName).Replace("'", "''") + "'", ref errLine_Dummy, ref dpeError_Dummy, ref resultMsg_Dummy);
            WinFunction.ParseDBReturn(errLine_Dummy, dpeError_Dummy, resultMsg_Dummy);
            if (dvTemp.Count == 0)
            {
                return null;
            }

            return dvTemp[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Runs the same accessory lookup as GetAccessoryContent. The outputs default to "" and
        /// null, and when a row exists only one of them changes: the text when AccessoryData is
        /// DBNull, otherwise the bytes. Callers check the bytes first and fall back to the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAccessoryData(long billID, object fieldName, out string accessoryContent, out byte[] accessoryData)
        {
            accessoryData = null;
            accessoryContent = "";
            long sourceBillID = billID;
            byte temptype = 0;
            int dummy = 0;
            enDataProxyError dummy1 = 0;
            String bResultMsg = "";
            DataView dvTemp = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + sourceBillID + " and AccessoryBillType =" + temptype + " and AccessoryFileName = '" + Convert.ToString(fieldName).Replace("'", "''") + "'", ref dummy, ref dummy1, ref bResultMsg);
            WinFunction.ParseDBReturn(dummy, dummy1, bResultMsg);
            if (dvTemp.Count > 0)
            {
                if (dvTemp[0]["AccessoryData"] == System.DBNull.Value)
                {
                    accessoryContent = dvTemp[0]["AccessoryContent"].ToString();
                }
                else
                {
                    accessoryData = dvTemp[0]["AccessoryData"] as byte[];
                }
            }
        }

        /// <summary>
        /// Joins the IDs with commas and sends them to server procedure 1000113. When any error
        /// indicator is set, it throws with the parsed message. dtBOMParm gets one row per list
        /// entry, in list order, plus one string column for each displayed parameter. dicBOMParm
        /// maps each header ID to all of its value rows, keeping the first entry for a repeated ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadBomParmTables(List<string> bomHeaderIDList, out DataTable dtBOMParm, out Dictionary<long, DataTable> dicBOMParm)
        {
            dtBOMParm = new DataTable();
            dicBOMParm = new Dictionary<long, DataTable>();
            string sBOMHeaderIDs = "";
            for (int i = 0, count = bomHeaderIDList.Count; i < count; i++)
            {
                if (sBOMHeaderIDs != "")
                {
                    sBOMHeaderIDs += ",";
                }
                sBOMHeaderIDs += bomHeaderIDList[i];
            }

            // Only BOMHeaderIDstr is filled in the request row. The result's "@DTAllParm" and
            // "@DTParmValue" cells are read below.
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            dtIn.Columns.Add("DTAllParm", typeof(DataTable));
            dtIn.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow drIn = dtIn.NewRow();
            drIn["BOMHeaderIDstr"] = sBOMHeaderIDs;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            int iErrLine = 0;
            enDataProxyError enErrDBConn = 0;
            string sDBMessage = "";
            int iReturnFlag = 0;
            DataView dvResult = null;
            DataSet dsResult = null;
            string sParsedMessage = "";
            int iParsedFlag = 0;
            WSSynCaller.Execute(1000113, dtIn, "", ref dvResult, ref dsResult, ref iErrLine, ref enErrDBConn, ref sDBMessage, ref iReturnFlag);
            WinFunction.ParseDBReturn(iErrLine, enErrDBConn, sDBMessage, iReturnFlag, ref sParsedMessage, out iParsedFlag);
            if (iErrLine != 0 || enErrDBConn != 0 || sDBMessage != "")
            {
                throw new Exception(sParsedMessage);
            }

            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                DataTable dtAllParm = dsResult.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvAllParm = new DataView(dsResult.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                // Only parameters with ParamType 0 and a non-zero IsDisplay become columns.
                DataRow[] drAllParm = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");
                //BOM配件信息
                dtBOMParm.Columns.Add("BOMHeaderID", typeof(long));
                foreach (string item in bomHeaderIDList)
                {
                    DataRow BOMHeaderIDRow = dtBOMParm.NewRow();
                    // The ID string is stored into a long column, so a non-numeric ID throws here.
                    BOMHeaderIDRow["BOMHeaderID"] = item;
                    dtBOMParm.Rows.Add(BOMHeaderIDRow);
                    // The shared view is refiltered for each header before ToTable copies that
                    // header's value rows into the dictionary.
                    dvAllParm.RowFilter = "BOMHeaderID = " + item;
                    if (!dicBOMParm.ContainsKey(Convert.ToInt32(item)))
                    {
                        dicBOMParm.Add(Convert.ToInt32(item), dvAllParm.ToTable());
                    }
                }
                dtBOMParm.AcceptChanges();
                foreach (DataRow row in drAllParm)
                {
                    string columnName = row["ColumnName"].ToString().TrimEnd();
                    long bomDoorParmID = Convert.ToInt64(row["BOMDoorParmID"]);
                    // Only the first parameter row for a given ColumnName creates and fills that
                    // column. Later rows that reuse the name are ignored.
                    if (!dtBOMParm.Columns.Contains(columnName))
                    {
                        dtBOMParm.Columns.Add(columnName, typeof(String));
                        foreach (DataRow dr in dtBOMParm.Rows)
                        {
                            // Each BOM row gets the first value that matches both the parameter
                            // and its header. With no match, the cell stays DBNull.
                            dvAllParm.RowFilter = "BOMDoorParmID=" + bomDoorParmID.ToString() + " and BOMHeaderID=" + dr["BOMHeaderID"].ToString();
                            if (dvAllParm.Count > 0)
                            {
                                dr[columnName] = dvAllParm[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Row parameters are added only when the report comes from an edit page and a master row
        /// exists. Common parameters are always added, and added last, so a row parameter that
        /// already took one of their names is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillReportParameters(object sender, out List<FastReport.Data.Parameter> parameters)
        {
            RequestReportArgs arg = (RequestReportArgs)sender;
            parameters = new List<FastReport.Data.Parameter>();
            if (arg.ReportIsFromEditPage && arg.MTRecordDR != null)
            {
                AddRowParameters(arg.MTRecordDR, arg.DTFieldConfig, parameters);
            }
            AddCommonParameters(sender, parameters);
        }

        /// <summary>
        /// Every column whose name does not start with "_" becomes one parameter. Its name is the
        /// trimmed FieldCaption of the first config row matching the column, or the column name
        /// when the caption is empty. The value and type come from the row, and Description holds
        /// the column name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRowParameters(object recordRow, object fieldConfig, List<FastReport.Data.Parameter> parameters)
        {
            DataRow dr = (DataRow)recordRow;
            DataTable dtFieldConfig = (DataTable)fieldConfig;
            foreach (DataColumn dc in dr.Table.Columns)
            {
                if (dc.ColumnName.StartsWith("_"))
                    continue;
                string sCaption = "";
                DataRow[] drConfig = dtFieldConfig.Select("FieldName='" + dc.ColumnName + "'");
                if (drConfig.Length != 0)
                {
                    sCaption = drConfig[0]["FieldCaption"].ToString().Trim();
                }
                if (sCaption == "")
                {
                    sCaption = dc.ColumnName;
                }
                // Name clashes are settled case-insensitively. If columns A and B are both
                // captioned Qty, B becomes "Qty(B)"; if that name is taken too, it becomes
                // "Qty1(B)", then "Qty2(B)", and so on.
                if (ParameterExists(parameters, sCaption))
                {
                    string sName = sCaption + "(" + dc.ColumnName + ")";
                    int iIndex = 1;
                    while (ParameterExists(parameters, sName))
                    {
                        sName = sCaption + iIndex.ToString() + "(" + dc.ColumnName + ")";
                        iIndex++;
                    }
                    sCaption = sName;
                }
                FastReport.Data.Parameter parameter = new FastReport.Data.Parameter(sCaption);
                parameter.DataType = dc.DataType;
                parameter.Value = dr[dc];
                parameter.Description = dc.ColumnName;
                parameters.Add(parameter);
            }
        }

        /// <summary>
        /// A linear scan that compares names case-insensitively under the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParameterExists(List<FastReport.Data.Parameter> parameters, object name)
        {
            foreach (FastReport.Data.Parameter parameter in parameters)
            {
                if (parameter.Name.Equals((string)name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds three string parameters in turn: the company name from the request, then the login
        /// name and the login employee name from the settings. Each is skipped when its name is
        /// already used, so an earlier row parameter with the same caption keeps its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddCommonParameters(object sender, List<FastReport.Data.Parameter> parameters)
        {
            string sName = "公司名称（本公司）";
            if (!ParameterExists(parameters, sName))
            {
                FastReport.Data.Parameter parameter = new FastReport.Data.Parameter(sName);
                parameter.DataType = typeof(string);
                parameter.Value = ((RequestReportArgs)sender).CompanyName;
                parameters.Add(parameter);
            }
            sName = "登录名";
            if (!ParameterExists(parameters, sName))
            {
                FastReport.Data.Parameter parameter = new FastReport.Data.Parameter(sName);
                parameter.DataType = typeof(string);
                parameter.Value = ZalveZa.AppConfig.Settings.LoginName;
                parameters.Add(parameter);
            }
            sName = "登录职员名";
            if (!ParameterExists(parameters, sName))
            {
                FastReport.Data.Parameter parameter = new FastReport.Data.Parameter(sName);
                parameter.DataType = typeof(string);
                parameter.Value = ZalveZa.AppConfig.Settings.LoginEmployeeName;
                parameters.Add(parameter);
            }
        }
    }
}
