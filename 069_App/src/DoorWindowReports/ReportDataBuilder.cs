/*
 * Builds the data behind a door-and-window order report from a RequestReportArgs request.
 * BuildReport first collects report parameters and writes four numbered summary texts onto the
 * master record. It then copies the detail table, adds image, glass and area columns, and fills
 * them line by line through per-line server queries while it gathers the line IDs. The finished ID
 * list drives bulk price, glass, add/minus, district and material queries, and BuildParmTable
 * pivots BOM door parameters into one row per BOM header. Each result is registered as a named
 * data source on the report and, except the fan sizes, copied into args.DataSource.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using FastReport.Data;

using ZalveZa.BaseType;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;

namespace DoorWindowReports
{
    internal partial class ReportDataBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void RegisterReport(object instance) { }
        /// <summary>
        /// Runs the startup initializer before handing the new instance to RegisterReport, so any
        /// hook there sees an initialized environment.
        /// </summary>
        public ReportDataBuilder()
        {
            Startup.ReportInitializer.Initialize();
            RegisterReport(this);
        }

        /// <summary>
        /// 生成订单报表数据
        /// </summary>
        /// <param name="reportArgs">报表请求参数</param>
        public static void BuildReport(object reportArgs)
        {
            // The argument arrives as object and is cast directly, so passing anything other than
            // a RequestReportArgs throws InvalidCastException here.
            RequestReportArgs args = (RequestReportArgs)reportArgs;
            args.Handled = true;
            List<Parameter> imgList;
            // The parameter list is filled from the master record and the defaults; BuildReport
            // keeps it only as a local.
            CollectParameters(args, out imgList);
            ParmDescFunction parmDesc = new ParmDescFunction();
            DataRow drRecord = args.MTRecordDR;

            string sDescription = "";
            string sAddMinusDesc = "";
            string sDescriptionAndAddMinus = "";
            string sParmDescription = "";

            // The four summary columns are added to the master record's table only when absent, so
            // the writes below cannot fail on a missing column and repeated calls reuse the same
            // columns.
            DataColumnCollection recordCols = drRecord.Table.Columns;
            if (recordCols.Contains("DetailDescription_Total") == false)
                recordCols.Add("DetailDescription_Total", typeof(string));
            if (recordCols.Contains("DoorPriceAddMinusDesc_Total") == false)
                recordCols.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            if (recordCols.Contains("DescriptionAndAddMinusDesc_Total") == false)
                recordCols.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            if (recordCols.Contains("DetailParmDescription_Total") == false)
                recordCols.Add("DetailParmDescription_Total", typeof(string));

            // The counter advances only for detail rows that have an InvoiceDetailID, so the
            // numbering skips blank rows. For example, rows with descriptions "A", "", "C" and IDs
            // 11, 12, 13 give a description total of "1、 A\n2、 \n3、 C".
            int iIndex = 1;
            foreach (DataRow dr in args.DataSource.Tables[0].Rows)
            {
                string sCustomBrand = dr["CustomBrand"].ToString().TrimEnd();
                string sInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string sDesc = dr["Description"].ToString().TrimEnd();
                // Rows without an InvoiceDetailID are left out of every summary and do not consume
                // a number.
                if (sInvoiceDetailID == "")
                    continue;

                // A newline is put in front of each entry except the first, so the joined text has
                // no leading or trailing blank line.
                if (sDescription != "")
                    sDescription += "\n";
                sDescription += iIndex + "、 " + sDesc;

                if (sAddMinusDesc != "")
                    sAddMinusDesc += "\n";
                sAddMinusDesc += iIndex + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (sDescriptionAndAddMinus != "")
                    sDescriptionAndAddMinus += "\n";
                // This combined text puts the add/minus description before the line description,
                // separated by a full-width semicolon.
                sDescriptionAndAddMinus += iIndex + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + sDesc;

                string sParmDesc = dr["ParmDescription"].ToString().TrimEnd();
                // The parameter summary skips lines whose description and parameter text are both
                // empty, but the counter still advances, so numbers in this text can have gaps,
                // for example "1、 …\n3、 …".
                if (sDesc != "" || sParmDesc != "")
                {
                    if (sParmDescription != "")
                        sParmDescription += "\n";
                    sParmDescription += iIndex + "、 " + sCustomBrand + "：" + sDesc + ";" + sParmDesc;
                }
                iIndex++;
            }
            drRecord["DetailParmDescription_Total"] = sParmDescription;
            drRecord["DetailDescription_Total"] = sDescription;
            drRecord["DoorPriceAddMinusDesc_Total"] = sAddMinusDesc;
            drRecord["DescriptionAndAddMinusDesc_Total"] = sDescriptionAndAddMinus;

            // Runs after the totals are written to drRecord, so report parameters built from the
            // request can pick up the new summary columns.
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable dtSource = args.DataSource.Tables[0];
            // Copies the detail rows into a separate table so the columns added below normally
            // land on the copy rather than on the caller's table.
            DataTable dtReport = new DataView(dtSource).ToTable();
            if (dtReport.Rows.Count == 0)
            {
                // When the copy has no rows the user is asked to confirm. Answering No aborts the
                // whole build with an exception whose message is empty; otherwise the source table
                // itself is used, and later column additions then change the source.
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                dtReport = dtSource;
            }

            // Each extra column is added only if missing, so the per-row assignments further down
            // can never hit an unknown column, whether or not the source already carried them.
            if (dtReport.Columns.Contains("InvoiceDetailImage") == false)
                dtReport.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (dtReport.Columns.Contains("InvoiceDetailGlassStyleImage") == false)
                dtReport.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (dtReport.Columns.Contains("GlassStyleDescription") == false)
                dtReport.Columns.Add("GlassStyleDescription", typeof(string));
            if (dtReport.Columns.Contains("WPGlassDescription") == false)
                dtReport.Columns.Add("WPGlassDescription", typeof(string));
            if (dtReport.Columns.Contains("WPGlassInstallType") == false)
                dtReport.Columns.Add("WPGlassInstallType", typeof(int));
            if (dtReport.Columns.Contains("WPOuterGlassNCodeName") == false)
                dtReport.Columns.Add("WPOuterGlassNCodeName", typeof(string));
            if (dtReport.Columns.Contains("WPInnerGlassNCodeName") == false)
                dtReport.Columns.Add("WPInnerGlassNCodeName", typeof(string));
            if (dtReport.Columns.Contains("WPGlassSpaceWidth") == false)
                dtReport.Columns.Add("WPGlassSpaceWidth", typeof(string));
            if (dtReport.Columns.Contains("WPTotalActivityArea") == false)
                dtReport.Columns.Add("WPTotalActivityArea", typeof(decimal));
            if (dtReport.Columns.Contains("WPTotalFixArea") == false)
                dtReport.Columns.Add("WPTotalFixArea", typeof(decimal));
            if (dtReport.Columns.Contains("WPTotalArea") == false)
                dtReport.Columns.Add("WPTotalArea", typeof(decimal));

            TSCommonData.SetSteelImage(dtReport);

            // These status variables are shared by reference across every DirectQuery and are
            // overwritten on each call. Only the glass query's status is handed to ParseDBReturn
            // below.
            int iReturn = default(int);
            CYSAREX.Data.Contants.enDataProxyError iDBReturn = default(CYSAREX.Data.Contants.enDataProxyError);
            string sDBErrMessage = default(string);
            int iPageTotalCounts = default(int);

            string sInvoiceDetailIDs = "";
            // Maps each distinct door info ID to its window parameter text. The first line that
            // reports a given ID wins, and later duplicates are ignored.
            Dictionary<long, string> dicWindowParm = new Dictionary<long, string>();
            foreach (DataRow dr in dtReport.Rows)
            {
                string sInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                if (sInvoiceDetailID == "")
                    continue;
                // Convert.ToInt64 throws on a non-numeric ID, which stops the whole build.
                long lInvoiceDetailID = Convert.ToInt64(sInvoiceDetailID);

                // The accessory stored under file name "2" becomes the line image and the one
                // under "3" becomes the glass-style image. When no accessory exists the lookup
                // returns null and the column stays DBNull.
                Image img = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lInvoiceDetailID, "2"));
                byte[] imgBytes = null;
                if (img != null)
                {
                    // A Bitmap copy of the loaded image is encoded to GIF bytes, so the report
                    // column holds plain byte arrays rather than Image objects.
                    imgBytes = ImageToBytes(new Bitmap(img));
                    dr["InvoiceDetailImage"] = imgBytes;
                }
                img = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lInvoiceDetailID, "3"));
                imgBytes = null;
                if (img != null)
                {
                    imgBytes = ImageToBytes(new Bitmap(img));
                    dr["InvoiceDetailGlassStyleImage"] = imgBytes;
                }

                // Builds a comma-separated ID list such as "101,102", used later in the SQL "in
                // (...)" filters. Only rows with a numeric InvoiceDetailID reach this point.
                if (sInvoiceDetailIDs != "")
                    sInvoiceDetailIDs += ",";
                sInvoiceDetailIDs += lInvoiceDetailID;

                // Fetches the door info linked to this detail line together with the names of the
                // outer and inner glass items. The numeric ID is appended directly, so the WHERE
                // clause ends with a number.
                string sDoorInfoSql = "\r\nselect sdw.GlassDescription, sdw.GlassInstallType, sdw.GlassSpaceWidth, sdw.InvoiceDetailWPDoorInfoID, sdw.WindowParmInfo,\r\n(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,\r\n(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName\r\n from SMInvoiceDetailWPDoorInfo sdw\r\ninner join SMInvoiceDetail sd on \r\n    sdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID\r\nwhere sd.InvoiceDetailID=\r\n" + lInvoiceDetailID;
                DataView dvDoorInfo = ZalveZa.Data.WSSynCaller.DirectQuery(sDoorInfoSql, null, ref iReturn, ref iDBReturn, ref sDBErrMessage, ref iPageTotalCounts);
                // Only the first returned row is used, and lines without door info keep DBNull in
                // the WP glass columns.
                if (dvDoorInfo != null && dvDoorInfo.Count > 0)
                {
                    dr["WPGlassDescription"] = dvDoorInfo[0]["GlassDescription"].ToString();
                    dr["WPGlassInstallType"] = dvDoorInfo[0]["GlassInstallType"];
                    dr["WPOuterGlassNCodeName"] = dvDoorInfo[0]["WPOuterGlassNCodeName"].ToString();
                    dr["WPInnerGlassNCodeName"] = dvDoorInfo[0]["WPInnerGlassNCodeName"].ToString();
                    dr["WPGlassSpaceWidth"] = dvDoorInfo[0]["GlassSpaceWidth"].ToString();
                    long lDoorInfoID = 0;
                    long.TryParse(dvDoorInfo[0]["InvoiceDetailWPDoorInfoID"].ToString(), out lDoorInfoID);
                    // Window parameter text is recorded only when the query returns that column,
                    // the parsed door info ID is positive and the ID is not already in the
                    // dictionary.
                    if (dvDoorInfo.Table.Columns.Contains("WindowParmInfo") && lDoorInfoID > 0 && dicWindowParm.ContainsKey(lDoorInfoID) == false)
                        dicWindowParm.Add(lDoorInfoID, dvDoorInfo[0]["WindowParmInfo"].ToString().TrimEnd());
                }

                // Looks up which report column holds the glass-style parameter by filtering the
                // BOM door parameter list with the fixed code shown. This lookup runs once per
                // detail line.
                DataView dvGlassStyleParm = (DataView)SMCommonFunction.BOMDoorParm("ParmCodeContent = 15", "ColumnName");
                if (dvGlassStyleParm.Count > 0)
                {
                    string sColumnName = dvGlassStyleParm[0]["ColumnName"].ToString().TrimEnd();
                    // When the configured column is absent from the report table,
                    // GlassStyleDescription stays unset for that line.
                    if (dtReport.Columns.Contains(sColumnName))
                    {
                        string sParmValue = dr[sColumnName].ToString().TrimEnd();
                        dr["GlassStyleDescription"] = parmDesc.GetParmDescription(2017, sParmValue);
                    }
                }
            }
            // Runs once after the loop, so fan sizes cover every door info ID gathered from all
            // lines.
            DataTable dtFanSize = TSCommonData.GetWPFanSize(dicWindowParm);

            bool bHasDoorParm = false;
            // If the source already has any column starting with "DoorParm_", the BOM parameter
            // pivot below is skipped entirely.
            foreach (DataColumn col in dtSource.Columns)
            {
                if (col.ColumnName.StartsWith("DoorParm_"))
                {
                    bHasDoorParm = true;
                    break;
                }
            }

            if (bHasDoorParm == false)
            {
                // The header list keeps report row order and can contain duplicates, which
                // BuildParmTable turns into duplicate rows in the same order.
                List<string> listBOMHeaderID = new List<string>();
                foreach (DataRow dr in dtReport.Rows)
                {
                    if (dr["BOMHeaderID"] != DBNull.Value)
                        listBOMHeaderID.Add(dr["BOMHeaderID"].ToString());
                }
                DataView dvParmList = GetDataBOMDoorParmList(listBOMHeaderID);
                if (dvParmList != null && dvParmList.Count > 0)
                {
                    foreach (DataColumn col in dvParmList.Table.Columns)
                    {
                        // Every pivoted parameter column, including BOMHeaderID, is added to the
                        // report table if missing, keeping the type from the pivot result.
                        if (dtReport.Columns.Contains(col.ColumnName) == false)
                            dtReport.Columns.Add(col.ColumnName, col.DataType);
                    }

                    // A forward-only merge: the parameter cursor never moves back, so rows are
                    // matched only while both sequences share the same BOMHeaderID order. For
                    // example, report IDs 5,5,7 against parameter rows 5,5,7 match at 0, 0 and
                    // then 2, because an equal ID stops the cursor from advancing.
                    int iParmIndex = 0;
                    int iParmBOMHeaderID = Convert.ToInt32(dvParmList[iParmIndex]["BOMHeaderID"]);
                    foreach (DataRow dr in dtReport.Rows)
                    {
                        if (dr["BOMHeaderID"] == DBNull.Value)
                            continue;
                        int iBOMHeaderID = Convert.ToInt32(dr["BOMHeaderID"]);
                        // Advances the cursor until the IDs match or the last parameter row is
                        // reached. The loop stops at the end rather than wrapping around.
                        while (iParmBOMHeaderID != iBOMHeaderID && iParmIndex + 1 < dvParmList.Count)
                        {
                            iParmIndex++;
                            iParmBOMHeaderID = Convert.ToInt32(dvParmList[iParmIndex]["BOMHeaderID"]);
                        }
                        // When the end is reached without a match, the row keeps its existing
                        // values and the cursor stays at the end for the rows after it.
                        if (iBOMHeaderID != iParmBOMHeaderID)
                            continue;
                        DataRow drParm = dvParmList[iParmIndex].Row;
                        // Copies every pivoted column into the report row, so BOMHeaderID is
                        // written again with its own value.
                        foreach (DataColumn col in dvParmList.Table.Columns)
                            dr[col.ColumnName] = drParm[col.ColumnName];
                    }
                }
            }

            // With no valid detail lines, "0" keeps the "in (...)" filters syntactically valid
            // while matching no real line.
            if (sInvoiceDetailIDs == "")
                sInvoiceDetailIDs = "0";
            // Fetches price rows for all collected lines through a numbered view query, using the
            // ID list as its filter.
            DataView dvPrice = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID in (" + sInvoiceDetailIDs + ")");

            // Fetches the district rows of every collected line, joined to the door record and to
            // the item names of the inner, outer and double glass and the fitting. Counts default
            // to 0 through isnull, and the {0} placeholder receives the ID list.
            string sGlassSql = "select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,\r\n    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,\r\n    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, \r\n    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,\r\n    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,\r\n    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,\r\n    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,\r\n    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,\r\n    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,\r\n    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,\r\n    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle\r\nfrom dbo.SMInvoiceDetailWPDistrict d\r\nleft join dbo.SMInvoiceDetailWPDoor do on\r\n    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\nleft join MMItemBase bdi on\r\n\td.WPInnerGlassNCodeID = bdi.NCodeItemID\r\nleft join MMItemBase bdo on\r\n\td.WPOuterGlassNCodeID = bdo.NCodeItemID\r\nleft join MMItemBase bdd on\r\n\td.WPDoubleGlassNCodeID = bdd.NCodeItemID\r\nleft outer join MMItemBase ni on\r\n    ni.NCodeItemID = d.FittingItemNCodeID\r\nwhere\r\ndo.InvoiceDetailID in ({0})";
            DataView dvGlass = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(sGlassSql, sInvoiceDetailIDs), null, ref iReturn, ref iDBReturn, ref sDBErrMessage, ref iPageTotalCounts);
            // Checks the status left by the glass query and passes it to the shared handler.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, iDBReturn, sDBErrMessage);
            if (dvGlass != null)
            {
                foreach (DataRow dr in dtReport.Rows)
                {
                    string sInvoiceDetailID = dr["InvoiceDetailID"].ToString().Trim();
                    if (sInvoiceDetailID == "")
                        continue;
                    // District names starting with F are summed as fixed area and those starting
                    // with A as activity area, per detail line. Compute returns DBNull when no
                    // district matches, and that DBNull is stored as it is.
                    object oFixArea = dvGlass.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + sInvoiceDetailID);
                    dr["WPTotalFixArea"] = oFixArea;
                    object oActivityArea = dvGlass.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + sInvoiceDetailID);
                    dr["WPTotalActivityArea"] = oActivityArea;
                    // DBNull is treated as 0 only for the total. For example, F areas 2.0 and 1.0
                    // with no A districts give WPTotalFixArea 3.0, WPTotalActivityArea DBNull and
                    // WPTotalArea 3.0.
                    decimal dTotalArea = Convert.ToDecimal(oFixArea == DBNull.Value ? 0 : oFixArea)
                                         + Convert.ToDecimal(oActivityArea == DBNull.Value ? 0 : oActivityArea);
                    dr["WPTotalArea"] = dTotalArea;
                }
            }

            DataView dvAddMinus = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1107100, "InvoiceDetailID in (" + sInvoiceDetailIDs + ")");
            // The district list comes from the shared helper, and its DefaultView is registered
            // further down as a data source.
            DataView dvDistrict = TSCommonData.GetWPDistrict(sInvoiceDetailIDs).DefaultView;

            // Selects BOM parameter-value materials for every line of the invoice, with item code,
            // base and second unit, and quantity times price as Amount. It filters by invoice
            // number rather than by the collected line IDs.
            string sMaterialSql = "\r\nselect  p.NCodeItemID, p.NCode, p.NCodeName, v.PureQty, v.Price, u.UOM, v.PureQty* v.Price as Amount,\r\n        v.Description, \r\n        v.ItemAttrib1, v.ItemAttrib2, v.ItemAttrib3, v.ItemAttrib4, v.ItemAttrib5, v.ItemAttrib6,\r\n        v.SndPureQty, u2.UOM as SndUOM,n.NCodeName as BOMDoorStructNCodeName,d.InvoiceDetailID\r\nfrom MMBOMHeaderParmValueList v\r\n    inner join dbo.SMInvoiceDetail d on\r\n        d.BOMHeaderID = v.BOMHeaderID\r\n    left outer join dbo.BDNCode p on\r\n\t\tp.NCodeItemID = v.NCodeItemID and\r\n        p.NCodeClassID = 3 and \r\n        p.NCodeIsLeaf = 1 and \r\n        p.NCodeForbidden= 0\r\n    left outer join dbo.MMItemBase i on\r\n        v.NCodeItemID = i.NCodeItemID\r\n\tleft outer join dbo.MMUOMGroup g on\r\n\t\ti.UOMGroupID = g.UOMGroupID\r\n    left outer join dbo.MMUOM u on\r\n        g.UOMGroupBaseUOMID = u.UOMID\r\n    left outer join dbo.MMUOM u2 on\r\n        i.SndUOMID = u2.UOMID\r\n    left outer join dbo.BDNCode n on\r\n        n.NCodeItemID = v.BOMDoorStructID\r\nwhere   d.InvoiceNo= N'{0}'\r\n";
            // Single quotes in the invoice number are doubled before they go into the N'...'
            // literal.
            DataView dvMaterial = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(sMaterialSql, drRecord["InvoiceNo"].ToString().Replace("'", "''")), null, ref iReturn, ref iDBReturn, ref sDBErrMessage, ref iPageTotalCounts);

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The report table is registered under the report's first data name, so the report's
            // main band reads the enriched copy built above.
            reportParms.AddDataSource(reportParms.GetDataName(0), null, dtReport, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, dtReport);

            // Each optional result is registered only when its query returned a view. It is added
            // to the report parameters, renamed, and then a copy is appended to args.DataSource so
            // that dataset holds it under the new name.
            if (dvPrice != null)
            {
                reportParms.AddDataSource("窗型固定活动价格表", null, dvPrice.Table, null);
                dvPrice.Table.TableName = "窗型固定活动价格表";
                args.DataSource.Tables.Add(dvPrice.ToTable());
            }
            if (dvAddMinus != null)
            {
                reportParms.AddDataSource("订单加减价说明表", null, dvAddMinus.Table, null);
                dvAddMinus.Table.TableName = "订单加减价说明表";
                args.DataSource.Tables.Add(dvAddMinus.ToTable());
            }
            if (dvDistrict != null)
            {
                reportParms.AddDataSource("窗型固定活动位尺寸清单", null, dvDistrict.Table, null);
                dvDistrict.Table.TableName = "窗型固定活动位尺寸清单";
                args.DataSource.Tables.Add(dvDistrict.ToTable());
            }
            if (dvMaterial != null)
            {
                reportParms.AddDataSource("多选材料清单", null, dvMaterial.Table, null);
                dvMaterial.Table.TableName = "多选材料清单";
                args.DataSource.Tables.Add(dvMaterial.ToTable());
            }
            // Fan sizes go to the report parameters only and are not copied into args.DataSource.
            if (dtFanSize != null)
            {
                reportParms.AddDataSource("窗扇尺寸", null, dtFanSize, null);
            }
            if (dvGlass != null)
            {
                reportParms.AddDataSource("玻璃设置", null, dvGlass.Table, null);
                dvGlass.Table.TableName = "玻璃设置";
                args.DataSource.Tables.Add(dvGlass.ToTable());
            }
        }

        /// <summary>
        ///  根据BOM表头ID 取得材料清单
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static DataView GetDataBOMDoorParmList(List<string> list)
        {
            // The material dictionary that BuildParmTable fills is discarded here, and only the
            // pivot table's default view is returned.
            DataTable dt;
            Dictionary<long, DataTable> dicMaterialList;
            BuildParmTable(list, out dt, out dicMaterialList);
            return dt.DefaultView;
        }

        /// <summary>
        /// Encodes the image as GIF and returns the stream's bytes. The stream is closed in
        /// finally, so it is released even when Save throws.
        /// </summary>
        private static byte[] ImageToBytes(Image image)
        {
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
        /// 取得异地单图片
        /// </summary>
        /// <param name="id">图片数据库表ID</param>
        /// <param name="forType">图片数据库标志ID</param>
        /// <returns></returns>
        public static string GetAccessoryContent(long id, object forType)
        {
            // The bill type is fixed at 0, so only accessories of that type are searched.
            byte iType = 0;

            int iReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError iDBReturn = CYSAREX.Data.Contants.enDataProxyError.None;
            string sDBErrMessage = "";
            // Queries one page of the accessory view, filtered by bill ID, type and file name. The
            // file name's single quotes are doubled so they stay inside the quoted literal.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + id + " and AccessoryBillType =" + iType +
                                     " and AccessoryFileName = '" + Convert.ToString(forType).Replace("'", "''") + "'",
                ref iReturn, ref iDBReturn, ref sDBErrMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, iDBReturn, sDBErrMessage);
            // Returns null when no accessory matches; otherwise the first row's content is
            // returned as a string for the caller to turn into an image.
            if (dv == null || dv.Count == 0)
                return null;
            return dv[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 根据所有主表表头ID取得所有物料
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dt"></param>
        /// <param name="dicMaterial"></param>
        /// <returns></returns>
        public static void BuildParmTable(List<string> list, out DataTable dt, out Dictionary<long, DataTable> dicMaterial)
        {
            // Both outputs are created before any query, so callers get an empty table and an
            // empty dictionary when the server returns nothing.
            dt = new DataTable();
            dicMaterial = new Dictionary<long, DataTable>();
            string s = "";
            // Joins the header IDs with commas. An empty list gives an empty string, which is sent
            // to the server function as it stands.
            foreach (var str in list)
            {
                if (s != "")
                    s += ",";
                s += str;
            }
            DataTable dtIn = null;
            DataSet dsReturned = null;
            DataRow drIn = null;
            int funcNum = 1000113;
            {
                // Builds the single input row the server function expects. Only BOMHeaderIDstr is
                // filled, and the session, login and table columns are left DBNull.
                dtIn = new DataTable("IN");
                dtIn.Columns.Add("SessionID", typeof(long));
                dtIn.Columns.Add("LoginName", typeof(string));
                dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
                dtIn.Columns.Add("DTAllParm", typeof(DataTable));
                dtIn.Columns.Add("DTParmValue", typeof(DataTable));


                drIn = dtIn.NewRow();
                drIn["BOMHeaderIDstr"] = s;
                dtIn.Rows.Add(drIn);
                dtIn.AcceptChanges();

                int iReturn = 0;
                CYSAREX.Data.Contants.enDataProxyError iDBReturn = CYSAREX.Data.Contants.enDataProxyError.None;
                string sDBErrMessage = "";
                int iPageTotalCounts = 0;
                DataView dvPage = null;
                dtIn.TableName = "IN";
                dtIn.AcceptChanges();
                string s1 = "";
                int iErrorCode;
                iReturn = 0;
                iDBReturn = CYSAREX.Data.Contants.enDataProxyError.None;
                sDBErrMessage = "";
                // Calls the server function by number, and the result arrives in dsReturned, whose
                // first row carries the parameter tables.
                ZalveZa.Data.WSSynCaller.Execute(funcNum, dtIn, "", ref dvPage, ref dsReturned, ref iReturn, ref iDBReturn, ref sDBErrMessage, ref iPageTotalCounts);
                ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, iDBReturn, sDBErrMessage, iPageTotalCounts, ref s1, out iErrorCode);
                // Any non-zero return code, data proxy error or error message raises an exception
                // carrying the text that ParseDBReturn formatted into s1.
                if ((iReturn != 0 || iDBReturn != CYSAREX.Data.Contants.enDataProxyError.None || sDBErrMessage != ""))
                    throw new Exception(s1);
                if (dsReturned != null && dsReturned.Tables.Count > 0 && dsReturned.Tables[0].Rows.Count > 0)
                {
                    // The first returned row carries two nested tables: the parameter definitions
                    // and the parameter values of every requested header.
                    DataTable dtAllParm = dsReturned.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                    DataView dvParmValue = new DataView(dsReturned.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                    // Only parameters with ParamType 0 and a non-zero IsDisplay become columns of
                    // the pivot table.
                    DataRow[] rowAllParms = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");
                    dt.Columns.Add("BOMHeaderID", typeof(long));
                    // One pivot row is added per list entry in list order, and each header's value
                    // rows are stored once in the dictionary, keyed by the header ID.
                    foreach (string s2 in list)
                    {
                        DataRow r = dt.NewRow();
                        r["BOMHeaderID"] = s2;
                        dt.Rows.Add(r);
                        dvParmValue.RowFilter = "BOMHeaderID = " + s2;
                        if (dicMaterial.ContainsKey(Convert.ToInt32(s2)) == false)
                            dicMaterial.Add(Convert.ToInt32(s2), dvParmValue.ToTable());
                    }
                    dt.AcceptChanges();
                    foreach (var row in rowAllParms)
                    {
                        string s4 = row["ColumnName"].ToString().TrimEnd();
                        long lBOMDoorParmID = Convert.ToInt64(row["BOMDoorParmID"]);
                        // A column is built only the first time its name appears, so a second
                        // parameter that maps to the same column name is ignored.
                        if (dt.Columns.Contains(s4) == false)
                        {
                            dt.Columns.Add(s4, typeof(string));
                            foreach (DataRow dataRow in dt.Rows)
                            {
                                // Fills each row's cell with the first value found for that
                                // parameter and header. Rows without a value keep DBNull.
                                dvParmValue.RowFilter = "BOMDoorParmID=" + lBOMDoorParmID + " and BOMHeaderID=" + dataRow["BOMHeaderID"];
                                if (dvParmValue.Count > 0)
                                    dataRow[s4] = dvParmValue[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
        }

        internal static void CollectParameters(object reportArgs, out List<Parameter> imgList)
        {
            RequestReportArgs args = (RequestReportArgs)reportArgs;
            imgList = new List<Parameter>();

            // Column parameters are added only when the report is opened from an edit page that
            // has a master record; the defaults are added in every case.
            if (args.ReportIsFromEditPage && args.MTRecordDR != null)
                AddColumnParameters(args.MTRecordDR, args.DTFieldConfig, imgList);

            AddDefaultParameter(args, imgList);
        }

        internal static void AddColumnParameters(object record, object dt, List<Parameter> imgList)
        {
            DataRow dr = (DataRow)record;
            DataColumnCollection cols = dr.Table.Columns;

            foreach (DataColumn col in cols)
            {
                // Columns whose names start with an underscore are skipped and never become
                // parameters.
                if (col.ColumnName.StartsWith("_") == false)
                {
                    string sName = "";
                    // Looks up the column's caption in the field configuration by FieldName, and
                    // an empty or missing caption falls back to the column name.
                    DataRow[] rows = (dt as DataTable).Select("FieldName='" + col.ColumnName + "'");
                    if (rows.Length > 0)
                        sName = rows[0]["FieldCaption"].ToString().Trim();
                    if (sName == "")
                        sName = col.ColumnName;
                    // On a name clash the column name is appended in parentheses. For example, a
                    // second "Price" caption on column UnitPrice becomes "Price(UnitPrice)".
                    if (FindName(imgList, sName))
                    {
                        string sTmp = sName + "(" + col.ColumnName + ")";
                        int i = 1;
                        while (FindName(imgList, sTmp))
                            sTmp = sName + i.ToString() + "(" + col.ColumnName + ")";
                        sName = sTmp;
                    }

                    // Each parameter takes the column's type and the record's current value, and
                    // the raw column name is kept in Description.
                    var param = new Parameter(sName);
                    param.DataType = col.DataType;
                    param.Value = dr[col];
                    param.Description = col.ColumnName;
                    imgList.Add(param);

                }
            }
        }

        private static bool FindName(List<Parameter> imgList, object p)
        {
            foreach (Parameter im in imgList)
            {
                // Names compare case-insensitively under the current culture, so "Total" and
                // "total" count as the same parameter.
                if (im.Name.Equals((string)p, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        private static void AddDefaultParameter(RequestReportArgs args, List<Parameter> imgList)
        {
            // Each default parameter is added only if no parameter of that name exists yet, so a
            // record column whose caption uses the same name keeps its own value.
            string s = "公司名称（本公司）";

            if (!FindName(imgList, s))
            {
                Parameter paramCompanyName = new Parameter(s);
                paramCompanyName.DataType = typeof(string);
                paramCompanyName.Value = args.CompanyName;
                imgList.Add(paramCompanyName);
            }

            s = "登录名";
            if (!FindName(imgList, s))
            {
                Parameter paramCompanyName = new Parameter(s);
                paramCompanyName.DataType = typeof(string);
                paramCompanyName.Value = ZalveZa.AppConfig.Settings.LoginName;
                imgList.Add(paramCompanyName);
            }

            s = "登录职员名";
            if (!FindName(imgList, s))
            {
                Parameter paramCompanyName = new Parameter(s);
                paramCompanyName.DataType = typeof(string);
                paramCompanyName.Value = ZalveZa.AppConfig.Settings.LoginEmployeeName;
                imgList.Add(paramCompanyName);
            }
        }
    }
}
