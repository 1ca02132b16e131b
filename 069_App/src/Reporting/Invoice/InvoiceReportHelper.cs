/*
 * Prepares the data for a sales-invoice report. BuildInvoiceReport takes the request arguments and
 * writes numbered summary texts onto the master record. It then builds a detail table of invoice
 * lines and adds parameter pictures, attachment pictures, door parameters, child items,
 * window-district areas, glass settings and fan rows to it. Most lookups go through WSSynCaller
 * and return DataViews, whose tables are registered with the report parameters and copied into the
 * request's DataSet. The helper methods below are called from that one method and share no state,
 * and every stored picture passes through ImageToGifBytes, which disposes the image it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;

namespace Reporting.Invoice
{
    /// <summary>
    /// 销售订单打印数据准备
    /// </summary>
    internal static class InvoiceReportHelper
    {
        /// <summary>
        /// District query; {0} must be filled with a non-empty comma-separated list of
        /// InvoiceDetailIDs. The item-base joins are left joins, so a district with no glass or
        /// fitting item still returns with null codes, and isnull turns missing glass and gauze
        /// counts into 0. Because the where clause tests do.InvoiceDetailID, a district without a
        /// matching door row is dropped.
        /// </summary>
        private const string SqlWPDistrict =
            "select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,\r\n" +
            "    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,\r\n" +
            "    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, \r\n" +
            "    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,\r\n" +
            "    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,\r\n" +
            "    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,\r\n" +
            "    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,\r\n" +
            "    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,\r\n" +
            "    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,\r\n" +
            "    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,\r\n" +
            "    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle\r\n" +
            "from dbo.SMInvoiceDetailWPDistrict d\r\n" +
            "left join dbo.SMInvoiceDetailWPDoor do on\r\n" +
            "    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\n" +
            "left join MMItemBase bdi on\r\n" +
            "\td.WPInnerGlassNCodeID = bdi.NCodeItemID\r\n" +
            "left join MMItemBase bdo on\r\n" +
            "\td.WPOuterGlassNCodeID = bdo.NCodeItemID\r\n" +
            "left join MMItemBase bdd on\r\n" +
            "\td.WPDoubleGlassNCodeID = bdd.NCodeItemID\r\n" +
            "left outer join MMItemBase ni on\r\n" +
            "    ni.NCodeItemID = d.FittingItemNCodeID\r\n" +
            "where\r\n" +
            "do.InvoiceDetailID in ({0})";

        /// <summary>
        /// Fan query for the same InvoiceDetailID list. It reaches the invoice line through the
        /// district and door tables, so each fan row carries only its InvoiceDetailWPDistrictID for
        /// linking back to a district.
        /// </summary>
        private const string SqlWPDistrictFan =
            "\r\n" +
            "select df.InvoiceDetailWPDistrictID,df.FanName,\r\n" +
            "df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen\r\n" +
            "from SMInvoiceDetailWPDistrictFan df\r\n" +
            "left join dbo.SMInvoiceDetailWPDistrict d on\r\n" +
            "  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID\r\n" +
            "left join dbo.SMInvoiceDetailWPDoor do on\r\n" +
            "  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\n" +
            "where\r\n" +
            "do.InvoiceDetailID in ({0})";

        /// <summary>
        /// 生成销售订单报表数据
        /// </summary>
        /// <param name="sender"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildInvoiceReport(Object sender)
        {
            // The sender is expected to be a RequestReportArgs; any other type throws an
            // InvalidCastException before any work is done.
            RequestReportArgs args = (RequestReportArgs)sender;
            // Filled in the detail-picture loop with each InvoiceDetailID, e.g. "101,102", and
            // later substituted into both SQL constants.
            string strInvoiceDetailIDs = "";
            ParmDescFunction objParmDescFunction;
            DataRow te_objCurRecord;
            string strDescription, strDescriptionAndAddMinusDesc, strDoorPriceAddMinusDesc, strParmDescription;
            int iIndex;
            DataTable dtSource, dtDetail;
            Dictionary<string, string> dicParmImage;
            DataTable dtNCodeName;
            List<string> lstImageColumn;

            // Marks the request as handled before any data is built, so the flag is already set if
            // a later step throws.
            args.Handled = true;
            objParmDescFunction = new ParmDescFunction();
            te_objCurRecord = args.MTRecordDR;

            strDescription = "";
            strDescriptionAndAddMinusDesc = "";
            strDoorPriceAddMinusDesc = "";
            strParmDescription = "";

            // The four summary columns are added only when missing, so building the same record's
            // report again does not fail on a duplicate column name.
            if (!te_objCurRecord.Table.Columns.Contains("DetailDescription_Total"))
                te_objCurRecord.Table.Columns.Add("DetailDescription_Total", typeof(string));
            if (!te_objCurRecord.Table.Columns.Contains("DoorPriceAddMinusDesc_Total"))
                te_objCurRecord.Table.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            if (!te_objCurRecord.Table.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
                te_objCurRecord.Table.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            if (!te_objCurRecord.Table.Columns.Contains("DetailParmDescription_Total"))
                te_objCurRecord.Table.Columns.Add("DetailParmDescription_Total", typeof(string));

            #region 汇总明细说明
            // Numbering starts at 1 and advances only for rows with an InvoiceDetailID. Two lines
            // with descriptions "A" and "B" give DetailDescription_Total "1、 A\n2、 B", and each
            // joined text gets its newline only from the second entry on.
            iIndex = 1;
            foreach (DataRow row in ((DataSet)args.DataSource).Tables[0].Rows)
            {
                string strCustomBrand = row["CustomBrand"].ToString().TrimEnd();
                string strInvoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string strItemDescription = row["Description"].ToString().TrimEnd();
                // Rows with an empty InvoiceDetailID neither add text nor use up a number.
                if (strInvoiceDetailID == "")
                    continue;

                if (strDescription != "")
                    strDescription += "\n";
                strDescription += iIndex + "、 " + strItemDescription;

                if (strDoorPriceAddMinusDesc != "")
                    strDoorPriceAddMinusDesc += "\n";
                strDoorPriceAddMinusDesc += iIndex + "、 " + row["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (strDescriptionAndAddMinusDesc != "")
                    strDescriptionAndAddMinusDesc += "\n";
                // Each entry puts the price add/minus text first, then a full-width semicolon,
                // then the item description.
                strDescriptionAndAddMinusDesc += iIndex + "、 " + row["DoorPriceAddMinusDesc"].ToString().TrimEnd()
                    + "；" + strItemDescription;

                if (strItemDescription != "" || row["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (strParmDescription != "")
                        strParmDescription += "\n";
                    strParmDescription += iIndex + "、 " + strCustomBrand + "：" + strItemDescription + ";"
                        + row["ParmDescription"].ToString().TrimEnd();
                }
                iIndex++;
            }

            te_objCurRecord["DetailParmDescription_Total"] = strParmDescription;
            te_objCurRecord["DetailDescription_Total"] = strDescription;
            te_objCurRecord["DoorPriceAddMinusDesc_Total"] = strDoorPriceAddMinusDesc;
            te_objCurRecord["DescriptionAndAddMinusDesc_Total"] = strDescriptionAndAddMinusDesc;
            #endregion

            // Runs only after all four summary totals have been written into the master record.
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            dtSource = ((DataSet)args.DataSource).Tables[0];
            DataView dvDetail = new DataView(dtSource);
            // ToTable gives a separate copy holding only rows with an InvoiceDetailID, so columns
            // added to dtDetail later do not change the source table.
            dvDetail.RowFilter = "InvoiceDetailID is not null";
            dtDetail = dvDetail.ToTable();
            // With no detail rows, the user is asked whether to continue with all data, with No as
            // the default button. Answering No throws an exception with an empty message, which
            // ends the whole build.
            if (dtDetail.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                // In this case dtDetail is the source table itself rather than a copy, so every
                // column added below lands on the request's own table.
                dtDetail = dtSource;
            }

            // The picture, glass-style and area columns are created before any loop writes to
            // them. Cells that receive no picture or sum stay DBNull.
            if (!dtDetail.Columns.Contains("InvoiceDetailImage"))
                dtDetail.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!dtDetail.Columns.Contains("InvoiceItemImage"))
                dtDetail.Columns.Add("InvoiceItemImage", typeof(byte[]));
            if (!dtDetail.Columns.Contains("InvoiceItemDrawImage"))
                dtDetail.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            if (!dtDetail.Columns.Contains("InvoiceDetailGlassStyleImage"))
                dtDetail.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!dtDetail.Columns.Contains("GlassStyleDescription"))
                dtDetail.Columns.Add("GlassStyleDescription", typeof(string));
            if (!dtDetail.Columns.Contains("WPTotalActivityArea"))
                dtDetail.Columns.Add("WPTotalActivityArea", typeof(decimal));
            if (!dtDetail.Columns.Contains("WPTotalFixArea"))
                dtDetail.Columns.Add("WPTotalFixArea", typeof(decimal));
            if (!dtDetail.Columns.Contains("WPTotalArea"))
                dtDetail.Columns.Add("WPTotalArea", typeof(decimal));

            TSCommonData.SetSteelImage(dtDetail);

            #region 参数图片
            // dicParmImage first serves only as a set of column-value pairs already seen; its
            // values stay empty until the service fills in real image strings.
            dicParmImage = new Dictionary<string, string>();
            dtNCodeName = new DataTable();
            dtNCodeName.Columns.Add("BOMParmName", typeof(string));
            dtNCodeName.Columns.Add("NCodeName", typeof(string));
            lstImageColumn = new List<string>();

            foreach (DataColumn column in dtDetail.Columns)
            {
                string columnName = column.ColumnName;
                // Only parameter columns whose names contain "_C_" or "_P_" take part in picture
                // lookup.
                if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                    continue;

                // Each such column gets a byte[] sibling column named with the suffix "_图", e.g.
                // "Door_C_Color" gets "Door_C_Color_图".
                if (!lstImageColumn.Contains(columnName + "_图"))
                    lstImageColumn.Add(columnName + "_图");

                foreach (DataRow row in dtDetail.Rows)
                {
                    string strValue = row[columnName].ToString().TrimEnd();
                    // Pairs are keyed as column, "-", then the trimmed value. If two rows both
                    // hold "Red" in "Door_C_Color", only one request row with key
                    // "Door_C_Color-Red" is sent.
                    if (strValue == "" || dicParmImage.ContainsKey(columnName + "-" + strValue))
                        continue;

                    dicParmImage.Add(columnName + "-" + strValue, "");
                    DataRow drNew = dtNCodeName.NewRow();
                    drNew["BOMParmName"] = columnName;
                    drNew["NCodeName"] = strValue;
                    dtNCodeName.Rows.Add(drNew);
                    dtNCodeName.AcceptChanges();
                }
            }

            foreach (string columnName in lstImageColumn)
            {
                if (!dtDetail.Columns.Contains(columnName))
                    dtDetail.Columns.Add(columnName, typeof(byte[]));
            }

            // The image service is called only when at least one non-empty parameter value exists.
            // The IN table has a single row carrying the collected pairs in DTParmInfo.
            if (dtNCodeName.Rows.Count > 0)
            {
                DataTable dtIn = new DataTable();
                dtIn.Columns.Add("DTParmInfo", typeof(DataTable));
                dtIn.Columns.Add("ParmImageValue", typeof(object));
                DataRow drIn = dtIn.NewRow();
                drIn["DTParmInfo"] = dtNCodeName;
                dtIn.Rows.Add(drIn);
                dtIn.AcceptChanges();

                int iReturn = 0;
                enDataProxyError retrunCode = default(enDataProxyError);
                string msgDB = "";
                int MaxResultRecords = 0;
                DataView dvOut = null;
                DataSet dsOut = null;
                string strMessage = "";
                int iMessage = 0;

                dtIn.TableName = "IN";
                dtIn.AcceptChanges();

                // ParseDBReturn receives the raw return values; the check below still decides on
                // its own whether the output is used.
                WSSynCaller.Execute(1001712, dtIn, "", ref dvOut, ref dsOut, ref iReturn, ref retrunCode, ref msgDB, ref MaxResultRecords);
                WinFunction.ParseDBReturn(iReturn, retrunCode, msgDB, MaxResultRecords, ref strMessage, out iMessage);

                // Any error code, database message or empty output leaves every "_图" column empty
                // without throwing, so the report still builds without parameter pictures.
                if (iReturn == 0 && retrunCode == default(enDataProxyError) && msgDB == ""
                    && dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
                {
                    object objParmImage = dsOut.Tables[0].Rows[0]["@ParmImageValue"];
                    if (objParmImage != null)
                    {
                        // The returned dictionary replaces the seen-set. Its keys follow the same
                        // column-value format, so only pairs the service answered for receive a
                        // picture.
                        dicParmImage = objParmImage as Dictionary<string, string>;

                        foreach (DataColumn column in dtDetail.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                                continue;

                            foreach (DataRow row in dtDetail.Rows)
                            {
                                string strValue = row[columnName].ToString().TrimEnd();
                                if (strValue == "" || !dicParmImage.ContainsKey(columnName + "-" + strValue))
                                    continue;

                                // The string value is decoded into an image; a value that yields
                                // no image leaves that cell empty.
                                Image parmImage = (Image)TSCommonData.GetImageFromValue4DBMsg(dicParmImage[columnName + "-" + strValue]);
                                if (parmImage == null)
                                    continue;
                                row[columnName + "_图"] = ImageToGifBytes(parmImage);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 明细图片
            // Collects each distinct BOMHeaderID of the detail rows for the child-item query.
            string strBOMHeaderIDs = "";
            foreach (DataRow row in dtDetail.Rows)
            {
                string strBOMHeaderID = row["BOMHeaderID"].ToString().TrimEnd();
                string strInvoiceDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string strItemNCodeID = row["ItemNCodeID"].ToString().TrimEnd();
                if (strInvoiceDetailID == "")
                    continue;

                // A non-empty InvoiceDetailID must be numeric, since Convert.ToInt64 throws on
                // other text.
                long lInvoiceDetailID = Convert.ToInt64(strInvoiceDetailID);
                string strImageString = "";
                byte[] objImageValue;
                Image theImage;

                // Attachments named "2", "3" and "4" are looked up by the line's InvoiceDetailID.
                // Zipped bytes take precedence; otherwise the content string is decoded, and when
                // neither is present the decoders get an empty string.
                LoadAccessoryFile(lInvoiceDetailID, "2", out strImageString, out objImageValue);
                if (objImageValue != null)
                    theImage = (Image)ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(objImageValue);
                else
                    theImage = (Image)TSCommonData.GetImageFromValue4DBMsg(strImageString);
                if (theImage != null)
                    row["InvoiceDetailImage"] = ImageToGifBytes(theImage);

                LoadAccessoryFile(lInvoiceDetailID, "3", out strImageString, out objImageValue);
                if (objImageValue != null)
                    theImage = (Image)ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(objImageValue);
                else
                    theImage = (Image)TSCommonData.GetImageFromValue4DBMsg(strImageString);
                if (theImage != null)
                    row["InvoiceDetailGlassStyleImage"] = ImageToGifBytes(theImage);

                // When the zipped bytes are present they are used directly. As with the other
                // pictures, a decoded image that is null is skipped.
                LoadAccessoryFile(lInvoiceDetailID, "4", out strImageString, out objImageValue);
                if (objImageValue != null)
                {
                    theImage = (Image)ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(objImageValue);
                    if (theImage != null)
                        row["InvoiceItemDrawImage"] = ImageToGifBytes(theImage);
                }
                else
                {
                    theImage = (Image)TSCommonData.GetImageFromValue4DBMsg(strImageString);
                    if (theImage != null)
                        row["InvoiceItemDrawImage"] = ImageToGifBytes(theImage);
                }

                if (strInvoiceDetailIDs != "")
                    strInvoiceDetailIDs += ",";
                strInvoiceDetailIDs += lInvoiceDetailID;

                // The item picture is the attachment named "1" looked up under the line's
                // ItemNCodeID rather than its InvoiceDetailID, and it is skipped when the line has
                // no item code.
                if (strItemNCodeID != "")
                {
                    strImageString = "";
                    LoadAccessoryFile(Convert.ToInt64(strItemNCodeID), "1", out strImageString, out objImageValue);
                    if (objImageValue != null)
                        theImage = (Image)ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(objImageValue);
                    else
                        theImage = (Image)TSCommonData.GetImageFromValue4DBMsg(strImageString);
                    if (theImage != null)
                        row["InvoiceItemImage"] = ImageToGifBytes(theImage);
                }

                // The list is wrapped in commas before searching, so an ID is matched only as a
                // whole entry. With "12,345", the check for "34" searches ",12,345," for ",34,"
                // and finds nothing, so 34 is added.
                if (strBOMHeaderID != "" && !("," + strBOMHeaderIDs + ",").Contains("," + strBOMHeaderID + ","))
                {
                    if (strBOMHeaderIDs != "")
                        strBOMHeaderIDs += ",";
                    strBOMHeaderIDs += strBOMHeaderID;
                }

                //玻璃款式说明
                DataView dvDoorParm = (DataView)SMCommonFunction.BOMDoorParm();
                dvDoorParm.RowFilter = "ParmCodeContent = 15";
                if (dvDoorParm.Count <= 0)
                    continue;
                string strParmColumn = dvDoorParm[0]["ColumnName"].ToString().TrimEnd();
                if (!dtDetail.Columns.Contains(strParmColumn))
                    continue;
                string strParmValue = row[strParmColumn].ToString().TrimEnd();
                row["GlassStyleDescription"] = objParmDescFunction.GetParmDescription(2017, strParmValue);
            }
            #endregion

            #region 子物料明细
            DataView dvChildItem = null;
            DataTable dtChildItem = null;
            // "0" keeps the IN list syntactically valid when no line has a BOMHeaderID.
            if (string.IsNullOrWhiteSpace(strBOMHeaderIDs))
                strBOMHeaderIDs = "0";
            dvChildItem = GetChildItemView(strBOMHeaderIDs);
            if (dvChildItem != null)
            {
                dtChildItem = dvChildItem.Table;
                // Every detail column is copied into the child table's schema, so the Contains
                // test further down holds for each of them.
                foreach (DataColumn column in dtDetail.Columns)
                {
                    if (!dtChildItem.Columns.Contains(column.ColumnName))
                        dtChildItem.Columns.Add(column.ColumnName, column.DataType);
                }
                if (!dtChildItem.Columns.Contains("ChildItemDescription"))
                    dtChildItem.Columns.Add("ChildItemDescription", typeof(string));
                if (!dtChildItem.Columns.Contains("ChildParmDescription"))
                    dtChildItem.Columns.Add("ChildParmDescription", typeof(string));
                if (!dtChildItem.Columns.Contains("ChildItemSourceInvoiceDetailID"))
                    dtChildItem.Columns.Add("ChildItemSourceInvoiceDetailID", typeof(long));

                // Each child row inherits all column values of the detail row that shares its
                // BOMHeaderID. If two detail rows share one BOMHeaderID, the later row's values
                // overwrite the earlier ones.
                foreach (DataRow row in dtDetail.Rows)
                {
                    string strBOMHeaderID = row["BOMHeaderID"].ToString().TrimEnd();
                    if (strBOMHeaderID == "")
                        continue;

                    dvChildItem.RowFilter = "BOMHeaderID = " + strBOMHeaderID;
                    foreach (DataRowView drvChild in dvChildItem)
                    {
                        // The child's own Description, ParmDescription and SourceInvoiceDetailID
                        // are saved first, because copying the parent's columns next overwrites
                        // any columns with the same names.
                        drvChild["ChildItemDescription"] = drvChild["Description"];
                        drvChild["ChildParmDescription"] = drvChild["ParmDescription"];
                        drvChild["ChildItemSourceInvoiceDetailID"] = drvChild["SourceInvoiceDetailID"];
                        foreach (DataColumn column in dtDetail.Columns)
                        {
                            if (dtChildItem.Columns.Contains(column.ColumnName))
                                drvChild[column.ColumnName] = row[column.ColumnName];
                        }
                    }
                }
            }
            #endregion

            #region 门参数
            // Door parameters are fetched only when the source table has no column starting with
            // "DoorParm_".
            bool bHasDoorParm = false;
            foreach (DataColumn column in dtSource.Columns)
            {
                if (column.ColumnName.StartsWith("DoorParm_"))
                {
                    bHasDoorParm = true;
                    break;
                }
            }

            if (!bHasDoorParm)
            {
                // Null BOMHeaderIDs are left out, while duplicates stay. BuildBomParmTable creates
                // one parameter row per list entry in this same order.
                List<string> lstBOMHeaderID = new List<string>();
                for (int loop = 0; loop < dtDetail.Rows.Count; loop++)
                {
                    if (dtDetail.Rows[loop]["BOMHeaderID"] != DBNull.Value)
                        lstBOMHeaderID.Add(dtDetail.Rows[loop]["BOMHeaderID"].ToString());
                }

                // The returned view keeps the row order of lstBOMHeaderID. An empty view means the
                // service returned nothing, and then no parameter columns are added.
                DataView dvBomParm = GetBomParmValueView(lstBOMHeaderID);
                if (dvBomParm != null && dvBomParm.Count > 0)
                {
                    foreach (DataColumn column in dvBomParm.Table.Columns)
                    {
                        if (!dtDetail.Columns.Contains(column.ColumnName))
                            dtDetail.Columns.Add(column.ColumnName, column.DataType);
                    }

                    // This is a forward-only merge: the cursor into the parameter view moves ahead
                    // until its BOMHeaderID equals the current detail row's. It works because both
                    // sequences are in dtDetail order. For detail IDs 5, 5, 8, the cursor stays on
                    // the first 5 for both rows and then moves to 8.
                    int iParmIndex = 0;
                    int iParmBOMHeaderID = Convert.ToInt32(dvBomParm[iParmIndex]["BOMHeaderID"]);
                    int iParmColumnCount = dvBomParm.Table.Columns.Count;
                    for (int loop = 0; loop < dtDetail.Rows.Count; loop++)
                    {
                        DataRow row = dtDetail.Rows[loop];
                        if (row["BOMHeaderID"] == DBNull.Value)
                            continue;

                        int iRowBOMHeaderID = Convert.ToInt32(row["BOMHeaderID"]);
                        while (iParmBOMHeaderID != iRowBOMHeaderID && iParmIndex + 1 < dvBomParm.Count)
                        {
                            iParmIndex++;
                            iParmBOMHeaderID = Convert.ToInt32(dvBomParm[iParmIndex]["BOMHeaderID"]);
                        }
                        // When the end of the view is reached without a match, the row keeps its
                        // parameter columns empty.
                        if (iRowBOMHeaderID != iParmBOMHeaderID)
                            continue;

                        // Copies every parameter column, BOMHeaderID included, into the matching
                        // detail row.
                        DataRow drParm = dvBomParm[iParmIndex].Row;
                        for (int column = 0; column < iParmColumnCount; column++)
                        {
                            string columnName = dvBomParm.Table.Columns[column].ColumnName;
                            row[columnName] = drParm[columnName];
                        }
                    }
                }
            }
            #endregion

            #region 窗型、玻璃、扇信息
            // Runs with the ID list as collected, before the "0" fallback below is applied.
            DataView dvWPDistrict = ((DataTable)TSCommonData.GetWPDistrict(strInvoiceDetailIDs)).DefaultView;

            if (string.IsNullOrWhiteSpace(strInvoiceDetailIDs))
                strInvoiceDetailIDs = "0";

            int iGlassReturn = 0;
            enDataProxyError glassRetrunCode = default(enDataProxyError);
            string glassMsgDB = "";
            int iGlassRecords = 0;
            // Both queries use the same ID list. The returned error values are not checked here,
            // so a null view simply skips the matching step below.
            DataView dvGlassSetting = WSSynCaller.DirectQuery(string.Format(SqlWPDistrict, strInvoiceDetailIDs), null,
                ref iGlassReturn, ref glassRetrunCode, ref glassMsgDB, ref iGlassRecords);

            int iFanReturn = 0;
            enDataProxyError fanRetrunCode = default(enDataProxyError);
            string fanMsgDB = "";
            int iFanRecords = 0;
            DataView dvWPDistrictFan = WSSynCaller.DirectQuery(string.Format(SqlWPDistrictFan, strInvoiceDetailIDs), null,
                ref iFanReturn, ref fanRetrunCode, ref fanMsgDB, ref iFanRecords);

            // Area totals are computed for each detail line from the glass-setting rows of that
            // line.
            if (dvGlassSetting != null)
            {
                foreach (DataRow row in dtDetail.Rows)
                {
                    string strInvoiceDetailID = row["InvoiceDetailID"].ToString().Trim();
                    if (strInvoiceDetailID == "")
                        continue;

                    // District names starting with F are summed into WPTotalFixArea and those
                    // starting with A into WPTotalActivityArea. A line with no such district gets
                    // DBNull in that column.
                    object objFixArea = dvGlassSetting.Table.Compute("sum(DistrictArea)",
                        "WPDistrictName like 'F%' and InvoiceDetailID=" + strInvoiceDetailID);
                    row["WPTotalFixArea"] = objFixArea;
                    object objActivityArea = dvGlassSetting.Table.Compute("sum(DistrictArea)",
                        "WPDistrictName like 'A%' and InvoiceDetailID=" + strInvoiceDetailID);
                    row["WPTotalActivityArea"] = objActivityArea;

                    // Compute returns DBNull when no district matches, so each part falls back to
                    // 0 before adding. The sums are added as decimals, so a fix total of 1.6 plus
                    // an activity total of 2.3 gives 3.9.
                    decimal dTotalArea = Convert.ToDecimal(objFixArea == DBNull.Value ? (object)0 : objFixArea)
                        + Convert.ToDecimal(objActivityArea == DBNull.Value ? (object)0 : objActivityArea);
                    row["WPTotalArea"] = dTotalArea;
                }
            }
            #endregion

            // Runs only after dtDetail and the extra views have been fully built.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            IReportParms objReportParms = (IReportParms)args.ReportParms;
            // dtDetail is registered under the report's first data name, replacing the DataTable
            // the request arrived with.
            objReportParms.AddDataSource((string)objReportParms.GetDataName(0), null, dtDetail, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(sender, dtDetail);

            // A DataTable can belong to only one DataSet, so copies made with Copy or ToTable are
            // added. Each TableName is set first so that the copy carries the name.
            if (dvChildItem != null)
            {
                objReportParms.AddDataSource("销售订单子物料明细", null, dtChildItem, null);
                dtChildItem.TableName = "DataSet_10027_销售订单子物料明细";
                ((DataSet)args.DataSource).Tables.Add(dtChildItem.Copy());
            }

            if (dvWPDistrict != null)
            {
                objReportParms.AddDataSource("窗型固定活动位尺寸清单", null, dvWPDistrict.Table, null);
                dvWPDistrict.Table.TableName = "窗型固定活动位尺寸清单";
                ((DataSet)args.DataSource).Tables.Add(dvWPDistrict.ToTable());
            }

            if (dvGlassSetting != null)
            {
                objReportParms.AddDataSource("玻璃设置", null, dvGlassSetting.Table, null);
                dvGlassSetting.Table.TableName = "玻璃设置";
                ((DataSet)args.DataSource).Tables.Add(dvGlassSetting.ToTable());
            }

            if (dvWPDistrictFan != null)
            {
                objReportParms.AddDataSource("扇信息", null, dvWPDistrictFan.Table, null);
                dvWPDistrictFan.Table.TableName = "扇主要信息";
                ((DataSet)args.DataSource).Tables.Add(dvWPDistrictFan.ToTable());
            }

            // Without a child-item table there are no supplement rows to load, so the build ends
            // here.
            if (dtChildItem == null)
                return;

            #region 补料引单明细
            // The source IDs are joined, and a child row without a source ID is skipped.
            string strSourceInvoiceDetailIDs = "";
            foreach (DataRow row in dtChildItem.Rows)
            {
                if (row["ChildItemSourceInvoiceDetailID"] == DBNull.Value)
                    continue;
                if (strSourceInvoiceDetailIDs != "")
                    strSourceInvoiceDetailIDs += ",";
                strSourceInvoiceDetailIDs += row["ChildItemSourceInvoiceDetailID"].ToString();
            }

            // The supplement view is always loaded. When no child has a source ID, the filter
            // "InvoiceDetailID = 0 " yields its columns with no matching rows.
            DataView dvSupplement;
            if (strSourceInvoiceDetailIDs != "")
                dvSupplement = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000,
                    "InvoiceDetailID in (" + strSourceInvoiceDetailIDs + ")");
            else
                dvSupplement = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000,
                    "InvoiceDetailID = 0 ");

            // Repeats the parameter-picture steps for the supplement table, starting from a fresh
            // seen-set, pair table and image-column list.
            dicParmImage = new Dictionary<string, string>();
            dtNCodeName = new DataTable();
            dtNCodeName.Columns.Add("BOMParmName", typeof(string));
            dtNCodeName.Columns.Add("NCodeName", typeof(string));
            lstImageColumn = new List<string>();

            foreach (DataColumn column in dvSupplement.Table.Columns)
            {
                string columnName = column.ColumnName;
                if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                    continue;

                if (!lstImageColumn.Contains(columnName + "_图"))
                    lstImageColumn.Add(columnName + "_图");

                foreach (DataRow row in dvSupplement.Table.Rows)
                {
                    string strValue = row[columnName].ToString().TrimEnd();
                    if (strValue == "" || dicParmImage.ContainsKey(columnName + "-" + strValue))
                        continue;

                    dicParmImage.Add(columnName + "-" + strValue, "");
                    DataRow drNew = dtNCodeName.NewRow();
                    drNew["BOMParmName"] = columnName;
                    drNew["NCodeName"] = strValue;
                    dtNCodeName.Rows.Add(drNew);
                    dtNCodeName.AcceptChanges();
                }
            }

            foreach (string columnName in lstImageColumn)
            {
                if (!dvSupplement.Table.Columns.Contains(columnName))
                    dvSupplement.Table.Columns.Add(columnName, typeof(byte[]));
            }

            // As above, a failed service call or empty output leaves the supplement's "_图" columns
            // empty.
            if (dtNCodeName.Rows.Count > 0)
            {
                DataTable dtIn = new DataTable();
                dtIn.Columns.Add("DTParmInfo", typeof(DataTable));
                dtIn.Columns.Add("ParmImageValue", typeof(object));
                DataRow drIn = dtIn.NewRow();
                drIn["DTParmInfo"] = dtNCodeName;
                dtIn.Rows.Add(drIn);
                dtIn.AcceptChanges();

                int iReturn = 0;
                enDataProxyError retrunCode = default(enDataProxyError);
                string msgDB = "";
                int MaxResultRecords = 0;
                DataView dvOut = null;
                DataSet dsOut = null;
                string strMessage = "";
                int iMessage = 0;

                dtIn.TableName = "IN";
                dtIn.AcceptChanges();

                WSSynCaller.Execute(1001712, dtIn, "", ref dvOut, ref dsOut, ref iReturn, ref retrunCode, ref msgDB, ref MaxResultRecords);
                WinFunction.ParseDBReturn(iReturn, retrunCode, msgDB, MaxResultRecords, ref strMessage, out iMessage);

                if (iReturn == 0 && retrunCode == default(enDataProxyError) && msgDB == ""
                    && dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
                {
                    object objParmImage = dsOut.Tables[0].Rows[0]["@ParmImageValue"];
                    if (objParmImage != null)
                    {
                        dicParmImage = objParmImage as Dictionary<string, string>;

                        foreach (DataColumn column in dvSupplement.Table.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                                continue;

                            foreach (DataRow row in dvSupplement.Table.Rows)
                            {
                                string strValue = row[columnName].ToString().TrimEnd();
                                if (strValue == "" || !dicParmImage.ContainsKey(columnName + "-" + strValue))
                                    continue;

                                Image parmImage = (Image)TSCommonData.GetImageFromValue4DBMsg(dicParmImage[columnName + "-" + strValue]);
                                if (parmImage == null)
                                    continue;
                                row[columnName + "_图"] = ImageToGifBytes(parmImage);
                            }
                        }
                    }
                }
            }

            // Registers the supplement table and adds a named copy of it to the request's DataSet.
            if (dvSupplement != null)
            {
                objReportParms.AddDataSource("补料引单明细", null, dvSupplement.Table, null);
                dvSupplement.Table.TableName = "补料引单明细";
                ((DataSet)args.DataSource).Tables.Add(dvSupplement.Table.Copy());
            }
            #endregion
        }

        /// <summary>
        /// 按料单ID取门参数值
        /// </summary>
        /// <param name="lstBOMHeaderID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DataView GetBomParmValueView(List<string> lstBOMHeaderID)
        {
            // Only the parameter table is returned; the per-BOMHeaderID value tables that
            // BuildBomParmTable also builds are discarded.
            DataTable dtParm;
            Dictionary<long, DataTable> dicParmValue;
            BuildBomParmTable(lstBOMHeaderID, out dtParm, out dicParmValue);
            return dtParm.DefaultView;
        }

        /// <summary>
        /// 读取子物料明细
        /// </summary>
        /// <param name="BOMHeaderIDs"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DataView GetChildItemView(object BOMHeaderIDs)
        {
            // Reads one page of child items whose BOMHeaderID is in the given comma-separated
            // list. The record count, code and message are passed to ParseDBReturn, and the view
            // is returned either way.
            int records = 0;
            enDataProxyError retrunCode = default(enDataProxyError);
            string msgDB = "";

            DataView dvResult = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + BOMHeaderIDs + ")",
                ref records, ref retrunCode, ref msgDB);
            WinFunction.ParseDBReturn(records, retrunCode, msgDB);
            return dvResult;
        }

        /// <summary>
        /// 按业务对象ID读取数据
        /// </summary>
        /// <param name="bizObjID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DataView GetBizObjView(object bizObjID)
        {
            // Reads one page of rows filtered by "BizObjID =" followed by the given ID, with the
            // same error handling as GetChildItemView.
            int MaxResultRecords = 0;
            enDataProxyError retrunCode = default(enDataProxyError);
            string msgDB = "";

            DataView dvResult = WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + bizObjID,
                ref MaxResultRecords, ref retrunCode, ref msgDB);
            WinFunction.ParseDBReturn(MaxResultRecords, retrunCode, msgDB);
            return dvResult;
        }

        /// <summary>
        /// 图片转为Gif字节
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] BmpToBytes_Gif(Image image)
        {
            // Encodes the image as GIF into a memory stream and returns the stream's bytes. The
            // finally block closes the stream whether or not Save throws.
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                image.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// Disposes both the given image and its Bitmap copy, so the caller must not use the image
        /// afterwards. Drawing into a new Bitmap gives the GIF encoder a plain bitmap whatever the
        /// source format was.
        /// </summary>
        private static byte[] ImageToGifBytes(Image image)
        {
            using (image)
            using (Bitmap bmp = new Bitmap(image))
                return BmpToBytes_Gif(bmp);
        }

        /// <summary>
        /// 读取附件图片
        /// </summary>
        /// <param name="lngAccessoryBillID"></param>
        /// <param name="accessoryFileName"></param>
        /// <param name="outImageString"></param>
        /// <param name="outImageValue"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadAccessoryFile(long lngAccessoryBillID, object accessoryFileName,
            out string outImageString, out byte[] outImageValue)
        {
            // The outputs start as null bytes and an empty string, so a missing attachment leaves
            // both at those defaults. Callers treat non-null bytes as zipped image data and
            // otherwise decode the string.
            outImageValue = null;
            outImageString = "";
            byte bAccessoryBillType = 0;
            int MaxResultRecords = 0;
            enDataProxyError retrunCode = default(enDataProxyError);
            string msgDB = "";

            // The lookup matches the bill ID, bill type 0 and the exact file name, with single
            // quotes in the name doubled for the filter text. For example, name 3 for bill 101
            // gives "AccessoryFileName = '3'".
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + lngAccessoryBillID + " and AccessoryBillType =" + bAccessoryBillType
                + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'",
                ref MaxResultRecords, ref retrunCode, ref msgDB);
            WinFunction.ParseDBReturn(MaxResultRecords, retrunCode, msgDB);

            // Only the first matching attachment is used.
            if (dvAccessory.Count <= 0)
                return;

            // Binary AccessoryData takes precedence; AccessoryContent is read only when the binary
            // column is DBNull.
            if (dvAccessory[0]["AccessoryData"] != DBNull.Value)
                outImageValue = dvAccessory[0]["AccessoryData"] as byte[];
            else
                outImageString = dvAccessory[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 按料单ID生成门参数表
        /// </summary>
        /// <param name="lstBOMHeaderID"></param>
        /// <param name="dtParm"></param>
        /// <param name="dicParmValue"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildBomParmTable(List<string> lstBOMHeaderID, out DataTable dtParm,
            out Dictionary<long, DataTable> dicParmValue)
        {
            // Both outputs are always created, so an early return still hands back an empty table
            // and an empty dictionary. The ID list is joined with commas, e.g. ["7","9"] gives
            // "7,9".
            dtParm = new DataTable();
            dicParmValue = new Dictionary<long, DataTable>();
            string strBOMHeaderIDs = "";

            for (int loop = 0, count = lstBOMHeaderID.Count; loop < count; loop++)
            {
                if (strBOMHeaderIDs != "")
                    strBOMHeaderIDs += ",";
                strBOMHeaderIDs += lstBOMHeaderID[loop];
            }

            // The service gets the joined IDs in BOMHeaderIDstr and returns all parameter
            // definitions and values in the "@DTAllParm" and "@DTParmValue" output fields.
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            dtIn.Columns.Add("DTAllParm", typeof(DataTable));
            dtIn.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow drIn = dtIn.NewRow();
            drIn["BOMHeaderIDstr"] = strBOMHeaderIDs;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            int iReturn = 0;
            enDataProxyError retrunCode = default(enDataProxyError);
            string msgDB = "";
            int MaxResultRecords = 0;
            DataView dvOut = null;
            DataSet dsOut = null;
            dtIn.TableName = "IN";
            dtIn.AcceptChanges();
            string strMessage = "";
            int iMessage = 0;

            WSSynCaller.Execute(1000113, dtIn, "", ref dvOut, ref dsOut, ref iReturn, ref retrunCode, ref msgDB, ref MaxResultRecords);
            WinFunction.ParseDBReturn(iReturn, retrunCode, msgDB, MaxResultRecords, ref strMessage, out iMessage);
            // Any non-zero return, error code or database message throws with the text
            // ParseDBReturn prepared, which ends the whole report build.
            if (iReturn != 0 || retrunCode != default(enDataProxyError) || msgDB != "")
                throw new Exception(strMessage);

            // Empty output returns before any column exists, so even BOMHeaderID is missing from
            // dtParm.
            if (dsOut == null || dsOut.Tables.Count <= 0 || dsOut.Tables[0].Rows.Count <= 0)
                return;

            DataTable dtAllParm = dsOut.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
            DataView dvParmValue = new DataView(dsOut.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
            // Only parameters with ParamType 0 and a non-zero IsDisplay become columns.
            DataRow[] drDisplayParms = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");

            dtParm.Columns.Add("BOMHeaderID", typeof(long));
            // One row per list entry, so a duplicated BOMHeaderID gives duplicate rows and
            // duplicates in the list stay. The dictionary, by contrast, keeps only the first value
            // table for each ID.
            foreach (string strBOMHeaderID in lstBOMHeaderID)
            {
                DataRow drNew = dtParm.NewRow();
                drNew["BOMHeaderID"] = strBOMHeaderID;
                dtParm.Rows.Add(drNew);

                dvParmValue.RowFilter = "BOMHeaderID = " + strBOMHeaderID;
                if (!dicParmValue.ContainsKey((long)Convert.ToInt32(strBOMHeaderID)))
                    dicParmValue.Add((long)Convert.ToInt32(strBOMHeaderID), dvParmValue.ToTable());
            }
            dtParm.AcceptChanges();

            foreach (DataRow drParm in drDisplayParms)
            {
                string columnName = drParm["ColumnName"].ToString().TrimEnd();
                long lBOMDoorParmID = Convert.ToInt64(drParm["BOMDoorParmID"]);
                // When two displayed parameters share a ColumnName, only the first becomes a
                // column and supplies its values.
                if (dtParm.Columns.Contains(columnName))
                    continue;

                dtParm.Columns.Add(columnName, typeof(string));
                foreach (DataRow row in dtParm.Rows)
                {
                    // Each cell takes the first value row matching both the parameter and the
                    // row's BOMHeaderID; with no match the cell stays DBNull.
                    dvParmValue.RowFilter = "BOMDoorParmID=" + lBOMDoorParmID.ToString()
                        + " and BOMHeaderID=" + row["BOMHeaderID"].ToString();
                    if (dvParmValue.Count > 0)
                        row[columnName] = dvParmValue[0]["BOMDoorParmValue"];
                }
            }
        }
    }
}
