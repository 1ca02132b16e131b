/*
 * Builds the data for a serial-number label report from the selected invoice detail rows,
 * registering the tables with the report through the request args. The method first enriches the
 * invoice rows with door and glass fields, then fetches their serial numbers, swapping serials
 * that belong to a combined label for the label's own serial. Each serial is merged onto its
 * invoice row and duplicated to its per-type multiple from the door BOM header, and barcode and
 * accessory images are attached. Child material rows and sash sizes are loaded from the same ID
 * lists and added as extra data sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace App.Reporting6
{
    internal class InvoiceReportBuilder
    {
        public static void PrepareInvoiceReport(object e)
        {
            ZalveZa.BaseType.RequestReportArgs args = (ZalveZa.BaseType.RequestReportArgs)e;
            // Marks the request as handled by this method, then builds parameters from the args
            // before anything is read from the data source.
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);
            DataTable dtbase = args.DataSource.Tables[0];

            DataView dvbase = new DataView(dtbase);
            // Only rows with an InvoiceDetailID count as selected; DataView.ToTable makes a
            // separate copy, so later column and value changes do not touch the source table.
            dvbase.RowFilter = "InvoiceDetailID is not null";
            DataTable dt = dvbase.ToTable();
            // When nothing is selected the user confirms; answering No throws to abort the
            // preview. Otherwise dt becomes the source table itself, so every column and value
            // added below is written into args.DataSource.Tables[0] directly.
            if (dt.Rows.Count == 0)
            {
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                dt = dtbase;
            }

            #region 采集特殊列

            // These columns are created up front so the writes below and the report's fields
            // always find them. Only the WP columns are filled in this loop and InvoiceDetailImage
            // on the print table; the rest stay empty in this method.
            if (!dt.Columns.Contains("InvoiceDetailImage"))
                dt.Columns.Add("InvoiceDetailImage", typeof(byte[]));

            if (!dt.Columns.Contains("InvoiceDetailGlassStyleImage"))
                dt.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));

            if (!dt.Columns.Contains("GlassStyleDescription"))
                dt.Columns.Add("GlassStyleDescription", typeof(string));

            if (!dt.Columns.Contains("InvoiceItemImage"))
                dt.Columns.Add("InvoiceItemImage", typeof(byte[]));

            if (!dt.Columns.Contains("InvoiceItemDrawImage"))
                dt.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));

            if (!dt.Columns.Contains("WmfWindowPic"))
                dt.Columns.Add("WmfWindowPic", typeof(byte[]));

            if (!dt.Columns.Contains("WmfWindowLockPic"))
                dt.Columns.Add("WmfWindowLockPic", typeof(byte[]));

            if (!dt.Columns.Contains("WmfVerticalViewPic"))
                dt.Columns.Add("WmfVerticalViewPic", typeof(byte[]));

            if (!dt.Columns.Contains("WPGlassDescription"))
                dt.Columns.Add("WPGlassDescription", typeof(string));

            if (!dt.Columns.Contains("WPGlassInstallType"))
                dt.Columns.Add("WPGlassInstallType", typeof(int));

            if (!dt.Columns.Contains("WPOuterGlassNCodeName"))
                dt.Columns.Add("WPOuterGlassNCodeName", typeof(string));

            if (!dt.Columns.Contains("WPInnerGlassNCodeName"))
                dt.Columns.Add("WPInnerGlassNCodeName", typeof(string));

            if (!dt.Columns.Contains("WPGlassSpaceWidth"))
                dt.Columns.Add("WPGlassSpaceWidth", typeof(string));

            #endregion

            #region 采集主键与门窗信息

            // Comma-separated ID lists for later IN (...) filters. Null IDs are skipped and
            // duplicates are kept, so rows with IDs 5, 5 and 7 give "5,5,7".
            string InvoiceDetailIDString = "";
            string BOMDoorHeaderIDString = "";
            string BOMHeaderIDString = "";
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["InvoiceDetailID"] != DBNull.Value)
                {
                    if (InvoiceDetailIDString != "")
                        InvoiceDetailIDString += ",";
                    InvoiceDetailIDString += dr["InvoiceDetailID"].ToString();
                }

                if (dr["BOMDoorHeaderID"] != DBNull.Value)
                {
                    if (BOMDoorHeaderIDString != "")
                        BOMDoorHeaderIDString += ",";
                    BOMDoorHeaderIDString += dr["BOMDoorHeaderID"].ToString();
                }

                if (dr["BOMHeaderID"] != DBNull.Value)
                {
                    if (BOMHeaderIDString != "")
                        BOMHeaderIDString += ",";
                    BOMHeaderIDString += dr["BOMHeaderID"].ToString();
                }

                //加载门窗玻璃信息
                int returnCode = 0;
                CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                string errInfo = "";
                int pageCount = 0;
                // One query per row, joining the row's door info and looking up the outer and
                // inner glass names. Only the first result row is used.
                DataView dvDoorInfo = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select sdw.*,(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,
(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName
 from SMInvoiceDetailWPDoorInfo sdw
inner join SMInvoiceDetail sd on 
sdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID
where sd.InvoiceDetailID=
" + dr["InvoiceDetailID"].ToString(), null, ref returnCode, ref proxyError, ref errInfo, ref pageCount);
                // With no result the row's WP columns stay DBNull.
                if (dvDoorInfo == null)
                    continue;
                if (dvDoorInfo.Count <= 0)
                    continue;

                string glassDescription = dvDoorInfo[0]["GlassDescription"].ToString();
                dr["WPGlassDescription"] = glassDescription;
                dr["WPGlassInstallType"] = dvDoorInfo[0]["GlassInstallType"];
                dr["WPOuterGlassNCodeName"] = dvDoorInfo[0]["WPOuterGlassNCodeName"].ToString();
                dr["WPInnerGlassNCodeName"] = dvDoorInfo[0]["WPInnerGlassNCodeName"].ToString();
                dr["WPGlassSpaceWidth"] = dvDoorInfo[0]["GlassSpaceWidth"].ToString();
            }
            // "0" keeps the IN list non-empty for the serial, accessory and door-info queries that
            // follow.
            if (string.IsNullOrWhiteSpace(InvoiceDetailIDString))
                InvoiceDetailIDString = "0";

            #endregion

            #region 采集条码

            DataView snView;
            // When the record's ReportPrintType field holds the literal text "ReportPrintType",
            // serials are taken from the record's SNID list instead of the invoice IDs, and a
            // blank SNID stops the report. Both branches drop serials whose SNCode already appears
            // as a CLableID in IMSN.
            if (args.MTRecordDR != null && args.MTRecordDR["ReportPrintType"].ToString() == "ReportPrintType")
            {
                string snid = args.MTRecordDR["SNID"].ToString();
                if (string.IsNullOrWhiteSpace(snid))
                    throw new Exception("条码ID无效,请确定条码资料是否正确。");
                snView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, InvoiceDetailIDString != "" ? "SNCode not in (select distinct isnull(CLableID,'') from IMSN) and  SNID in (" + snid + ")" : "1<>1");
            }
            else
            {
                snView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, InvoiceDetailIDString != "" ? "InvoiceDetailID in (" + InvoiceDetailIDString + ") and  SNCode not in (select distinct isnull(CLableID,'') from IMSN)" : "1<>1");
            }

            //有组合标签的条码
            DataTable labelTable = snView.ToTable().Clone();
            labelTable.Clear();
            // Maps each combined-label code to the InvoiceDetailID of the first serial seen with
            // it; later serials with the same label keep that first ID.
            Dictionary<string, long> labelInvoiceDetailIDs = new Dictionary<string, long>();
            // First pass covers only serials that belong to a combined label. They are collected
            // unchanged into labelTable, and their label codes build the quoted list for the next
            // query.
            snView.RowFilter = "isnull(CLableID,'')<>''";
            string CLableIDString = "";
            foreach (DataRowView drv in snView)
            {
                if (CLableIDString != "")
                    CLableIDString += ",";
                // Apostrophes are doubled for the SQL literal, so label A'1 becomes 'A''1'.
                CLableIDString += "'" + drv["CLableID"].ToString().Replace("'", "''") + "'";
                if (!labelInvoiceDetailIDs.ContainsKey(drv["CLableID"].ToString()))
                    labelInvoiceDetailIDs.Add(drv["CLableID"].ToString(), Convert.ToInt64(drv["InvoiceDetailID"]));
                labelTable.Rows.Add(drv.Row.ItemArray);
            }
            // With an empty name the DataSet gives the table a default name when it is added, so
            // it cannot clash with an existing table name.
            labelTable.TableName = "";
            args.DataSource.Tables.Add(labelTable.Copy());

            // Second pass keeps only serials without a label; the label serials fetched below are
            // added to this same table.
            snView.RowFilter = "isnull(CLableID,'')=''";
            DataTable snTable = snView.ToTable();
            if (CLableIDString != "")
            {
                // Looks up the serial records whose SNCode equals one of the label codes. A match
                // takes the InvoiceDetailID of its member serials, so it merges onto the right
                // invoice row below.
                DataView dvLabelSN = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "SNCode in (" + CLableIDString + ")");
                foreach (DataRowView drv in dvLabelSN)
                {
                    string snCode = drv["SNCode"].ToString();
                    if (labelInvoiceDetailIDs.ContainsKey(snCode))
                        drv.Row["InvoiceDetailID"] = labelInvoiceDetailIDs[snCode];
                    snTable.ImportRow(drv.Row);
                }
            }
            // From here snView covers unlabelled serials plus the label serials, with no row
            // filter.
            snView = snTable.DefaultView;

            #endregion

            #region 门物清表头

            // Door BOM headers keyed by BOMDoorHeaderID, first row per ID kept, used later to read
            // the copy multiples.
            Dictionary<long, DataRow> doorHeaders = new Dictionary<long, DataRow>();
            using (DataView dvDoorHeader = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, BOMDoorHeaderIDString != "" ? "BOMDoorHeaderID in (" + BOMDoorHeaderIDString + ")" : "1<>1"))
            {
                foreach (DataRowView drv in dvDoorHeader)
                {
                    long doorHeaderID = Convert.ToInt64(drv["BOMDoorHeaderID"]);
                    if (doorHeaders.ContainsKey(doorHeaderID))
                        continue;
                    doorHeaders.Add(doorHeaderID, drv.Row);
                }
            }

            #endregion

            // With no serials, no template config and BizObjID 99999, simulated rows fill snTable.
            // snView is snTable's DefaultView, so they flow into the merge.
            if (snTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                global::Reporting2.SimulatedDataFiller.FillFromSimulation(3, ref snTable);

            #region 合并打印数据

            // Serial columns are added to dt before cloning so printTable has both the invoice and
            // the serial columns.
            foreach (DataColumn dc in snView.Table.Columns)
            {
                if (!dt.Columns.Contains(dc.ColumnName))
                    dt.Columns.Add(dc.ColumnName, dc.DataType);
            }

            DataTable printTable = dt.Clone();
            // Each serial produces one print row: a copy of the first invoice row with the same
            // InvoiceDetailID, overlaid with the serial's non-empty values. Serials with no
            // matching invoice row are dropped.
            foreach (DataRowView drv in snView)
            {
                string invoiceDetailID = drv["InvoiceDetailID"].ToString();
                DataRow[] drs = dt.Select("InvoiceDetailID=" + invoiceDetailID);
                if (drs.Length == 0)
                    continue;
                printTable.ImportRow(drs[0]);
                DataRow drPrint = printTable.Rows[printTable.Rows.Count - 1];
                foreach (DataColumn dc in snView.Table.Columns)
                {
                    // Empty serial values are skipped so they do not blank out the invoice value
                    // in a same-named column.
                    if (drv[dc.ColumnName].ToString() == "")
                        continue;
                    drPrint[dc.ColumnName] = drv[dc.ColumnName];
                }
            }

            #endregion

            #region 按倍数补齐标签

            // Extra copies go into a separate table first, so the loop over printTable never sees
            // rows added during it.
            DataTable copyTable = printTable.Clone();
            foreach (DataRow dr in printTable.Rows)
            {
                long doorHeaderID = dr["BOMDoorHeaderID"] == DBNull.Value ? 0L : Convert.ToInt64(dr["BOMDoorHeaderID"]);
                // SNCodeType must be non-null here, because Convert.ToInt32 throws on DBNull.
                int snCodeType = Convert.ToInt32(dr["SNCodeType"]);
                if (!doorHeaders.ContainsKey(doorHeaderID))
                    continue;
                DataRow drDoor = doorHeaders[doorHeaderID];

                string mulColumn;
                switch (snCodeType)
                {
                    case 0: mulColumn = "FramSNMulValue"; break;
                    case 1: mulColumn = "FanSNMulValue"; break;
                    case 2: mulColumn = "GlassSNMulValue"; break;
                    case 3: mulColumn = "WaistSNMulValue"; break;
                    case 4: mulColumn = "BoardSNMulValue"; break;
                    case 5: mulColumn = "FittingSNMulValue"; break;
                    case 6: mulColumn = "OtherSNMulValue"; break;
                    default: mulColumn = null; break;
                }

                // copies starts as the multiple, with DBNull read as 1, and is reduced by one
                // because the original row already counts. A multiple of 3 adds two rows. Types
                // outside 0–6 end at -1 and add none.
                int copies = 0;
                if (mulColumn != null)
                    copies = drDoor[mulColumn] == DBNull.Value ? 1 : Convert.ToInt32(drDoor[mulColumn]);
                copies--;
                while (copies > 0)
                {
                    copyTable.ImportRow(dr);
                    copies--;
                }
            }
            foreach (DataRow dr in copyTable.Rows)
            {
                printTable.ImportRow(dr);
            }

            #endregion

            #region 条码图片

            // Each print row gets a barcode image made from its SNCode with trailing whitespace
            // trimmed.
            printTable.Columns.Add("TSSNCodeImageByte", typeof(byte[]));
            foreach (DataRow dr in printTable.Rows)
            {
                string snCode = dr["SNCode"].ToString().TrimEnd();
                dr["TSSNCodeImageByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(snCode);
            }

            if (!printTable.Columns.Contains("InvoiceDetailImage"))
                printTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));

            // Loads accessories with file name "2" for all invoice IDs. Each print row takes the
            // content of the first accessory whose AccessoryBillID matches its InvoiceDetailID;
            // rows without a decodable image keep DBNull.
            DataTable dtAccessory = GetAccessoryFileTable(InvoiceDetailIDString, "2");
            foreach (DataRow dr in printTable.Rows)
            {
                long invoiceDetailID = dr["InvoiceDetailID"] != DBNull.Value ? Convert.ToInt64(dr["InvoiceDetailID"]) : 0L;
                dtAccessory.DefaultView.RowFilter = "AccessoryBillID=" + invoiceDetailID;
                if (dtAccessory.DefaultView.Count <= 0)
                    continue;
                Image img = ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(dtAccessory.DefaultView[0]["AccessoryContent"].ToString());
                if (img == null)
                    continue;
                dr["InvoiceDetailImage"] = ImageToBytes(new Bitmap(img));
            }

            #endregion

            //窗扇尺寸
            DataTable dtFanSize = (DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPFanSize((DataTable)ZalveZa.SM_Rpt.TSCommonData.GetWPDoorInfo(InvoiceDetailIDString));

            #region 子物料明细

            // "0" keeps the BOMHeaderID IN list non-empty when no row had a BOM header.
            if (string.IsNullOrWhiteSpace(BOMHeaderIDString))
                BOMHeaderIDString = "0";
            DataView dvBOMItem = GetDoorHeaderViewData(BOMHeaderIDString);
            DataTable dtBOMItem = null;
            if (dvBOMItem != null)
            {
                dtBOMItem = dvBOMItem.Table;
                if (dtBOMItem.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                    global::Reporting2.SimulatedDataFiller.FillFromSimulation(2, ref dtBOMItem);

                // The BOM table receives every invoice column so the child-material report can
                // show invoice fields next to each child row.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (!dtBOMItem.Columns.Contains(dc.ColumnName))
                        dtBOMItem.Columns.Add(dc.ColumnName, dc.DataType);
                }
                if (!dtBOMItem.Columns.Contains("ChildItemDescription"))
                    dtBOMItem.Columns.Add("ChildItemDescription", typeof(string));
                if (!dtBOMItem.Columns.Contains("ChildItemImage"))
                    dtBOMItem.Columns.Add("ChildItemImage", typeof(byte[]));
                if (!dtBOMItem.Columns.Contains("ChildUOM"))
                    dtBOMItem.Columns.Add("ChildUOM", typeof(string));

                // For each invoice row with a BOMHeaderID, fills its child rows. UOM and
                // Description are copied into the Child columns first, because the next loop
                // overwrites any same-named column with the invoice row's value. If two invoice
                // rows share a BOMHeaderID, the later one's values remain.
                foreach (DataRow dritem in dt.Rows)
                {
                    string key = dritem["BOMHeaderID"].ToString().TrimEnd();
                    if (key == "")
                        continue;
                    dvBOMItem.RowFilter = "BOMHeaderID = " + key;
                    //补充标签上需要但还没有的数据
                    foreach (DataRowView dvBom in dvBOMItem)
                    {
                        dvBom["ChildUOM"] = dvBom["UOM"];
                        dvBom["ChildItemDescription"] = dvBom["Description"];
                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (!dtBOMItem.Columns.Contains(dc.ColumnName))
                                continue;
                            dvBom[dc.ColumnName] = dritem[dc.ColumnName];
                        }
                    }
                }

                // Child rows without an item ID get no image. Any failure while loading or
                // converting an image leaves ChildItemImage empty and moves on to the next row.
                foreach (DataRow dr in dtBOMItem.Rows)
                {
                    long childItemNCodeID = dr["ChildItemNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(dr["ChildItemNCodeID"]);
                    if (childItemNCodeID == 0L)
                        continue;
                    try
                    {
                        Image childImage = ZalveZa.PageCommon.CommonHelper.GetImgFromAccessory(childItemNCodeID, default(ZalveZa.PageCommon.eAccessoryBillType), "");
                        dr["ChildItemImage"] = ImageToBytes(new Bitmap(childImage));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            #endregion

            // Sorting by InvoiceDetailID and then SNCodeType moves the copies appended above next
            // to their originals. ToTable materialises that order into a new table.
            printTable.DefaultView.Sort = "InvoiceDetailID asc,SNCodeType asc";
            printTable = printTable.DefaultView.ToTable();

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            // The print table is registered under the report's first data name.
            args.ReportParms.AddDataSource((string)args.ReportParms.GetDataName(0), (string)null, printTable, (Dictionary<string, string>)null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, printTable);

            if (dvBOMItem != null)
            {
                // The report gets the BOM table itself; the DataSet gets an unnamed copy so it
                // takes a default name.
                args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, dtBOMItem, (Dictionary<string, string>)null);
                dtBOMItem.TableName = "";
                args.DataSource.Tables.Add(dtBOMItem.Copy());
            }

            if (dtFanSize != null)
            {
                args.ReportParms.AddDataSource("窗扇尺寸", (string)null, dtFanSize, (Dictionary<string, string>)null);
            }
        }

        /// <summary>
        /// billIDs is inserted as-is, so it must already be a comma-separated list. fileName is
        /// quoted with apostrophes doubled, and only accessories of bill type 0 are returned. The
        /// call's return code, proxy error and error text go to ParseDBReturn before the table is
        /// returned.
        /// </summary>
        public static DataTable GetAccessoryFileTable(object billIDs, object fileName)
        {
            byte accessoryBillType = 0;
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string errInfo = "";
            DataView dvAccessory = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID,AccessoryContent",
                "AccessoryBillID in ( " + billIDs + ") and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'",
                ref returnCode, ref proxyError, ref errInfo);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnCode, proxyError, errInfo);
            return dvAccessory.Table;
        }

        /// <summary>
        /// Returns rows from data source 55300 whose BOMHeaderID is in the given comma list, after
        /// passing the call's status to ParseDBReturn. The caller changes the returned view's
        /// RowFilter.
        /// </summary>
        private static DataView GetDoorHeaderViewData(object bomHeaderIDs)
        {
            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string errInfo = "";
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + bomHeaderIDs + ")", ref returnCode, ref proxyError, ref errInfo);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnCode, proxyError, errInfo);
            return dv;
        }

        /// <summary>
        /// Encodes the image as GIF into memory and returns the bytes, which reduces it to a
        /// palette of at most 256 colours. Callers pass a new Bitmap wrapping the loaded image.
        /// </summary>
        private static byte[] ImageToBytes(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
        }
    }
}
