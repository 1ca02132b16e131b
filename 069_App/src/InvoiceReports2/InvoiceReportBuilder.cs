/*
 * Prepares an invoice report. PrepareInvoiceReport narrows the request's first table to rows that
 * carry an InvoiceDetailID, adds picture, area and barcode-text columns, and fills them. Parameter
 * pictures come from one batched service call keyed by "column-value", and per-row pictures come
 * from GetAccessoryContent. Every picture is re-encoded to GIF bytes by Your_BestConverter. A
 * comma-separated id list is built partway through, and all later queries depend on it. The
 * enriched table and several side tables are then registered as report data sources.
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
using ZalveZa.PageCommon.PageCommonHelper;

namespace InvoiceReports2
{
    internal partial class InvoiceReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void eyv(object instance) { }
        /// <summary>
        /// The text ends inside an open "in (" on purpose. PrepareInvoiceReport appends the id list
        /// and the closing parenthesis. Left joins keep BOM value rows that have no matching code,
        /// item or unit, leaving those columns DBNull. Amount is computed in the query as PureQty
        /// times Price.
        /// </summary>
        private const string MaterialListSql = @"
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
where   d.InvoiceDetailID in (";

        /// <summary>
        /// {0} is filled by string.Format with the id list. Rows are selected through the door's
        /// InvoiceDetailID, not the district's own. isnull turns missing glass and gauze counts
        /// into 0. The area sums in PrepareInvoiceReport read DistrictArea, WPDistrictName and
        /// InvoiceDetailID from this result.
        /// </summary>
        private const string DistrictSql = @"select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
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
do.InvoiceDetailID in ({0})";

        /// <summary>
        /// Uses the same {0} id-list placeholder as DistrictSql. Fan rows reach an invoice detail
        /// through their district and then its door.
        /// </summary>
        private const string FanSql = @"
select df.InvoiceDetailWPDistrictID,df.FanName,
df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen
from SMInvoiceDetailWPDistrictFan df
left join dbo.SMInvoiceDetailWPDistrict d on
  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where
do.InvoiceDetailID in ({0})";

        /// <summary>
        /// 预览条码报表
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PrepareInvoiceReport(object e)
        {
            // The cast throws InvalidCastException unless e is a RequestReportArgs. Handled is set
            // before any work is done, so it is already true if a later step throws.
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // ToTable copies the rows, so columns added later go onto the copy and not onto the
            // request's own table. The second filter on the copy keeps the same rows.
            DataTable sourceTable = args.DataSource.Tables[0];
            DataView selectedView = new DataView(sourceTable);
            selectedView.RowFilter = "InvoiceDetailID is not null";
            DataTable dtMain = selectedView.ToTable();
            dtMain.DefaultView.RowFilter = "InvoiceDetailID is not null";
            dtMain = dtMain.DefaultView.ToTable();

            // With no selected rows, the user must confirm. The default button is No. Declining
            // throws an exception with an empty message, which stops the whole preparation.
            if (dtMain.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                // The fallback uses the source table itself, with rows whose InvoiceDetailID is
                // null. The columns added next therefore land on the request's table, and later
                // loops skip the id-less rows.
                dtMain = sourceTable;
            }

            // Each column is added only if absent. This avoids a DuplicateNameException when the
            // source already has it, which matters most in the fallback case above.
            if (!dtMain.Columns.Contains("WPTotalActivityArea"))
            {
                dtMain.Columns.Add("WPTotalActivityArea", typeof(decimal));
            }
            if (!dtMain.Columns.Contains("WPTotalFixArea"))
            {
                dtMain.Columns.Add("WPTotalFixArea", typeof(decimal));
            }
            if (!dtMain.Columns.Contains("WPTotalArea"))
            {
                dtMain.Columns.Add("WPTotalArea", typeof(decimal));
            }
            if (!dtMain.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                dtMain.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!dtMain.Columns.Contains("InvoiceDetailImage"))
            {
                dtMain.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!dtMain.Columns.Contains("InvoiceItemImage"))
            {
                dtMain.Columns.Add("InvoiceItemImage", typeof(byte[]));
            }

            // imageValues removes duplicate "column-value" pairs. dtParmInfo gets one row per
            // distinct pair and becomes the service request. imageColumns collects the companion
            // picture column names.
            Dictionary<string, string> imageValues = new Dictionary<string, string>();
            DataTable dtParmInfo = new DataTable();
            dtParmInfo.Columns.Add("BOMParmName", typeof(string));
            dtParmInfo.Columns.Add("NCodeName", typeof(string));
            List<string> imageColumns = new List<string>();

            foreach (DataColumn column in dtMain.Columns)
            {
                string columnName = column.ColumnName;
                // Only columns whose names contain "_C_" or "_P_" take part. For example, a column
                // "X_C_1" holding "A", "A " and "B" yields keys "X_C_1-A" and "X_C_1-B" (trailing
                // space trimmed, duplicate dropped), two request rows, and one companion column
                // "X_C_1_图".
                if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                {
                    continue;
                }
                if (!imageColumns.Contains(columnName + "_图"))
                {
                    imageColumns.Add(columnName + "_图");
                }
                foreach (DataRow row in dtMain.Rows)
                {
                    string parmValue = row[columnName].ToString().TrimEnd();
                    if (parmValue == "")
                    {
                        continue;
                    }
                    string key = columnName + "-" + parmValue;
                    if (imageValues.ContainsKey(key))
                    {
                        continue;
                    }
                    imageValues.Add(key, "");
                    DataRow parmRow = dtParmInfo.NewRow();
                    parmRow["BOMParmName"] = columnName;
                    parmRow["NCodeName"] = parmValue;
                    dtParmInfo.Rows.Add(parmRow);
                    dtParmInfo.AcceptChanges();
                }
            }

            // Companion columns are added only after the scan. Adding to dtMain.Columns while the
            // loop above enumerates it would throw InvalidOperationException.
            foreach (string imageColumn in imageColumns)
            {
                if (!dtMain.Columns.Contains(imageColumn))
                {
                    dtMain.Columns.Add(imageColumn, typeof(byte[]));
                }
            }

            // The service is called only when at least one parameter cell has a non-blank value.
            if (dtParmInfo.Rows.Count > 0)
            {
                // The request is a one-row table named "IN" whose DTParmInfo cell holds the whole
                // parameter table.
                DataTable dtRequest = new DataTable();
                dtRequest.Columns.Add("DTParmInfo", typeof(DataTable));
                dtRequest.Columns.Add("ParmImageValue", typeof(object));
                DataRow requestRow = dtRequest.NewRow();
                requestRow["DTParmInfo"] = dtParmInfo;
                dtRequest.Rows.Add(requestRow);
                dtRequest.AcceptChanges();
                dtRequest.TableName = "IN";
                dtRequest.AcceptChanges();

                DataView dvResult = default(DataView);
                DataSet dsResult = default(DataSet);
                int returnCount = default(int);
                enDataProxyError dbReturnError = default(enDataProxyError);
                string dbReturnMsg = default(string);
                int dbReturnValue = default(int);
                // Results come back only through the ref parameters.
                WSSynCaller.Execute(1001712, dtRequest, "", ref dvResult, ref dsResult, ref returnCount, ref dbReturnError, ref dbReturnMsg, ref dbReturnValue);

                string parseMsg = default(string);
                int parseValue;
                WinFunction.ParseDBReturn(returnCount, dbReturnError, dbReturnMsg, dbReturnValue, ref parseMsg, out parseValue);

                // Pictures are applied only when the call reports a zero count, no error, an empty
                // message and at least one result row.
                if (returnCount == 0 && dbReturnError == enDataProxyError.None && dbReturnMsg == "" && dsResult != null
                    && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    // The "@ParmImageValue" cell is cast to a Dictionary<string,string> keyed like
                    // the request, and it replaces the local deduplication dictionary.
                    object parmImageValue = dsResult.Tables[0].Rows[0]["@ParmImageValue"];
                    if (parmImageValue != null)
                    {
                        imageValues = parmImageValue as Dictionary<string, string>;

                        // This second pass rebuilds the same trimmed "column-value" key for each
                        // cell, so lookups match the keys that were sent. Cells without a returned
                        // entry, or whose value gives no image, keep an empty picture column.
                        foreach (DataColumn column in dtMain.Columns)
                        {
                            string columnName = column.ColumnName;
                            if (!columnName.Contains("_C_") && !columnName.Contains("_P_"))
                            {
                                continue;
                            }
                            foreach (DataRow row in dtMain.Rows)
                            {
                                string parmValue = row[columnName].ToString().TrimEnd();
                                if (parmValue == "")
                                {
                                    continue;
                                }
                                string key = columnName + "-" + parmValue;
                                if (!imageValues.ContainsKey(key))
                                {
                                    continue;
                                }
                                Image image = (Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(imageValues[key]);
                                if (image == null)
                                {
                                    continue;
                                }
                                byte[] imageBytes;
                                // Both the decoded image and its Bitmap copy are disposed once the
                                // bytes exist. The copy is what gets encoded.
                                using (image)
                                using (Bitmap bitmap = new Bitmap(image))
                                {
                                    imageBytes = Your_BestConverter(bitmap);
                                }
                                row[columnName + "_图"] = imageBytes;
                            }
                        }
                    }
                }
            }

            // For each row, up to three accessory lookups are made, one per call, so the cost
            // grows with the row count.
            foreach (DataRow row in dtMain.Rows)
            {
                // DetailDescription is trimmed before the id check, so rows without an id are
                // trimmed too.
                row["DetailDescription"] = row["DetailDescription"].ToString().Trim();
                string strDetailID = row["InvoiceDetailID"].ToString().TrimEnd();
                string strItemNCodeID = row["ItemNCodeID"].ToString().TrimEnd();
                if (strDetailID == "")
                {
                    continue;
                }

                // A non-blank id must be numeric text, or Convert.ToInt64 throws FormatException.
                long lDetailID = Convert.ToInt64(strDetailID);
                // A row with a detail id but a blank ItemNCodeID gets no item picture.
                long lItemNCodeID = strItemNCodeID == "" ? 0 : Convert.ToInt64(strItemNCodeID);

                // Accessory "2" is looked up by detail id and fills InvoiceDetailImage.
                Image image = (Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lDetailID, "2"));
                if (image != null)
                {
                    using (image)
                    using (Bitmap bitmap = new Bitmap(image))
                    {
                        row["InvoiceDetailImage"] = Your_BestConverter(bitmap);
                    }
                }

                // Accessory "1" is looked up by item code id and fills InvoiceItemImage. When
                // ItemNCodeID is blank, the lookup is skipped so id 0 is never queried.
                image = strItemNCodeID == "" ? null : (Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lItemNCodeID, "1"));
                if (image != null)
                {
                    using (image)
                    using (Bitmap bitmap = new Bitmap(image))
                    {
                        row["InvoiceItemImage"] = Your_BestConverter(bitmap);
                    }
                }

                // Accessory "3" is looked up by detail id and fills InvoiceDetailGlassStyleImage.
                image = (Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lDetailID, "3"));
                if (image != null)
                {
                    using (image)
                    using (Bitmap bitmap = new Bitmap(image))
                    {
                        row["InvoiceDetailGlassStyleImage"] = Your_BestConverter(bitmap);
                    }
                }
            }

            // Builds a comma-separated list from ids that parse as long. DBNull and non-numeric
            // values are skipped, and duplicates stay. For example, rows holding 15, null, 22 and
            // 15 give "15,22,15".
            string detailIDs = "";
            foreach (DataRow row in dtMain.Rows)
            {
                object detailIDValue = row["InvoiceDetailID"];
                long numericDetailID;
                if (detailIDValue != DBNull.Value && long.TryParse(detailIDValue.ToString(), out numericDetailID))
                {
                    if (detailIDs != "")
                    {
                        detailIDs += ",";
                    }
                    detailIDs += numericDetailID.ToString();
                }
            }
            // "0" keeps "in (0)" a valid clause when there are no ids. detailIDs itself stays
            // empty, so the later checks can still tell that case apart.
            string idList = detailIDs == "" ? "0" : detailIDs;

            // Barcode rows for every selected detail are fetched in one query and filtered per row
            // below.
            DataView dvBarcode = (DataView)ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + idList + ")");

            // The SN text columns exist only when at least one numeric id was found.
            if (detailIDs != "")
            {
                dtMain.Columns.Add("SN_FrameDesc", typeof(string));
                dtMain.Columns.Add("SN_FanDesc", typeof(string));
                dtMain.Columns.Add("SN_GlassDesc", typeof(string));
                dtMain.Columns.Add("SN_WaistDesc", typeof(string));
                dtMain.Columns.Add("SN_BoardDesc", typeof(string));
                dtMain.Columns.Add("SN_FittingsDesc", typeof(string));
                dtMain.Columns.Add("SN_OtherDesc", typeof(string));

                foreach (DataRow row in dtMain.Rows)
                {
                    string InvoiceID = row["InvoiceDetailID"].ToString();
                    if (InvoiceID == "")
                    {
                        continue;
                    }

                    string strFrameDesc = "";
                    string strFanDesc = "";
                    string strGlassDesc = "";
                    string strWaistDesc = "";
                    string strBoardDesc = "";
                    string strFittingsDesc = "";
                    string strClaim = "";

                    // The shared view is re-filtered for each row. The id text goes straight into
                    // the filter expression.
                    dvBarcode.RowFilter = "InvoiceDetailID=" + InvoiceID;

                    if (dvBarcode.Count > 0)
                    {
                        foreach (DataRowView info in dvBarcode)
                        {
                            // SNCodeType 0 to 6 picks the bucket, and any other value is ignored.
                            // Each entry is "SNName-ItemLocationNCodeName", and entries in one
                            // bucket are joined by newlines. For example, two type-2 rows "G1-L1"
                            // and "G2-L2" give SN_GlassDesc "G1-L1\nG2-L2".
                            short codeType = Convert.ToInt16(info["SNCodeType"]);
                            string text = info["SNName"].ToString() + "-" + info["ItemLocationNCodeName"].ToString();
                            switch (codeType)
                            {
                                case 0:
                                    if (strFrameDesc != "")
                                    {
                                        strFrameDesc += "\n";
                                    }
                                    strFrameDesc += text;
                                    break;
                                case 1:
                                    if (strFanDesc != "")
                                    {
                                        strFanDesc += "\n";
                                    }
                                    strFanDesc += text;
                                    break;
                                case 2:
                                    if (strGlassDesc != "")
                                    {
                                        strGlassDesc += "\n";
                                    }
                                    strGlassDesc += text;
                                    break;
                                case 3:
                                    if (strWaistDesc != "")
                                    {
                                        strWaistDesc += "\n";
                                    }
                                    strWaistDesc += text;
                                    break;
                                case 4:
                                    if (strBoardDesc != "")
                                    {
                                        strBoardDesc += "\n";
                                    }
                                    strBoardDesc += text;
                                    break;
                                case 5:
                                    if (strFittingsDesc != "")
                                    {
                                        strFittingsDesc += "\n";
                                    }
                                    strFittingsDesc += text;
                                    break;
                                case 6:
                                    if (strClaim != "")
                                    {
                                        strClaim += "\n";
                                    }
                                    strClaim += text;
                                    break;
                            }
                        }

                        // The SN columns are written only when the row has barcode rows. Otherwise
                        // they stay DBNull.
                        row["SN_FrameDesc"] = strFrameDesc;
                        row["SN_FanDesc"] = strFanDesc;
                        row["SN_GlassDesc"] = strGlassDesc;
                        row["SN_WaistDesc"] = strWaistDesc;
                        row["SN_BoardDesc"] = strBoardDesc;
                        row["SN_FittingsDesc"] = strFittingsDesc;
                        // Type 6 entries go to SN_OtherDesc.
                        row["SN_OtherDesc"] = strClaim;
                    }
                }
            }

            // These helpers receive detailIDs, which may be empty, and not the "0" fallback. Fan
            // sizes are derived from the door-info table, not queried by id.
            DataTable dtDistrict = (DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPDistrict(detailIDs);
            DataTable dtDoorInfo = (DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPDoorInfo(detailIDs);
            DataTable dtFanSize = (DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPFanSize(dtDoorInfo);

            int materialReturnCount = default(int);
            enDataProxyError materialReturnError = default(enDataProxyError);
            string materialReturnMsg = default(string);
            int materialReturnValue = default(int);
            // Closes the open "in (" of MaterialListSql with the id list.
            DataView dvMaterial = WSSynCaller.DirectQuery(MaterialListSql + idList + ")", null,
                ref materialReturnCount, ref materialReturnError, ref materialReturnMsg, ref materialReturnValue);

            int districtReturnCount = default(int);
            enDataProxyError districtReturnError = default(enDataProxyError);
            string districtReturnMsg = default(string);
            int districtReturnValue = default(int);
            DataView dvDistrict = WSSynCaller.DirectQuery(string.Format(DistrictSql, idList), null,
                ref districtReturnCount, ref districtReturnError, ref districtReturnMsg, ref districtReturnValue);

            // Area columns are filled only when the district query returned a view. Otherwise they
            // stay DBNull.
            if (dvDistrict != null)
            {
                foreach (DataRow row in dtMain.Rows)
                {
                    string areaDetailID = row["InvoiceDetailID"].ToString().Trim();
                    if (areaDetailID == "")
                    {
                        continue;
                    }
                    // Sums DistrictArea over this detail's districts whose names start with "F"
                    // (fix) or "A" (activity). For example, F1 = 1.2, F2 = 0.8 and A1 = 1.5 give
                    // 2.0, 1.5 and a total of 3.5. With no "A" rows, the activity sum is DBNull
                    // and the total is 2.0.
                    object fixArea = dvDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + areaDetailID);
                    row["WPTotalFixArea"] = fixArea;
                    object activityArea = dvDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + areaDetailID);
                    row["WPTotalActivityArea"] = activityArea;
                    // Each sum is converted to a decimal before adding, so fractional areas are
                    // kept. A DBNull sum counts as zero.
                    decimal totalArea = Convert.ToDecimal(fixArea == DBNull.Value ? (object)0 : fixArea)
                                     + Convert.ToDecimal(activityArea == DBNull.Value ? (object)0 : activityArea);
                    row["WPTotalArea"] = totalArea;
                }
            }

            int fanReturnCount = default(int);
            enDataProxyError fanReturnError = default(enDataProxyError);
            string fanReturnMsg = default(string);
            int fanReturnValue = default(int);
            WSSynCaller.DirectQuery(string.Format(FanSql, idList), null,
                ref fanReturnCount, ref fanReturnError, ref fanReturnMsg, ref fanReturnValue);

            // dtMain is registered under the report's first data name after the base data sources
            // are built.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dtMain, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, dtMain);

            // The filter left over from the per-row loop is cleared, so the registered view
            // exposes barcodes for all ids.
            if (dvBarcode != null)
            {
                dvBarcode.RowFilter = "";
                args.ReportParms.AddDataSource("条码清单", null, dvBarcode, null);
                // The table is renamed before Copy, so the copy added to args.DataSource carries
                // the new name.
                dvBarcode.Table.TableName = "条码清单";
                args.DataSource.Tables.Add(dvBarcode.Table.Copy());
            }

            if (dtDistrict != null)
            {
                args.ReportParms.AddDataSource("窗型区域信息", null, dtDistrict, null);
            }

            if (dtDoorInfo != null)
            {
                args.ReportParms.AddDataSource("窗型信息", null, dtDoorInfo, null);
            }

            if (dvMaterial != null)
            {
                args.ReportParms.AddDataSource("多选材料清单", null, dvMaterial.Table, null);
                // The table is renamed before ToTable, so the new table, which takes the source
                // table's name, is added under "多选材料清单".
                dvMaterial.Table.TableName = "多选材料清单";
                args.DataSource.Tables.Add(dvMaterial.ToTable());
            }

            if (dtFanSize != null)
            {
                args.ReportParms.AddDataSource("窗扇尺寸", null, dtFanSize, null);
            }
        }

        /// <summary>
        /// Encodes an image as GIF bytes. GIF is palette based with at most 256 colours, so
        /// photographs lose colour detail. ToArray copies the buffer, so the returned bytes stay
        /// valid after the stream is closed in finally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] Your_BestConverter(Image image)
        {
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                image.Save(memoryStream, ImageFormat.Gif);
                return memoryStream.ToArray();
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                memoryStream.Close();
            }
        }

        /// <summary>
        /// Fetches the accessory content stored for a bill id and file name. The query always uses
        /// bill type 0. Single quotes in the name are doubled, so "a'b" becomes 'a''b' and stays
        /// one literal. When nothing matches it returns null, and when several rows match only the
        /// first row's AccessoryContent is used, as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAccessoryContent(long idDetailID, object AccessoryFileName)
        {
            byte AccessoryBillType = 0;
            int returnCount = default(int);
            enDataProxyError dbReturnError = default(enDataProxyError);
            string dbReturnMsg = default(string);

            DataView dvImageData = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + idDetailID + " and AccessoryBillType =" + AccessoryBillType + " and AccessoryFileName = '" + Convert.ToString(AccessoryFileName).Replace("'", "''") + "'",
                ref returnCount, ref dbReturnError, ref dbReturnMsg);
            WinFunction.ParseDBReturn(returnCount, dbReturnError, dbReturnMsg);

            if (dvImageData.Count == 0)
            {
                return null;
            }

            return dvImageData[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Runs InitializeDependencies before the instance hook eyv, so every new instance triggers
        /// the startup initializer again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvoiceReportBuilder()
        {
            InitializeDependencies();
            eyv(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            Startup.ReportInitializer.gpj();
        }
    }
}
