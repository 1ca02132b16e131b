/*
 * Prepares the data for an invoice report before it is rendered. FillReportParms takes the request
 * argument and marks it handled. It writes numbered summaries of the detail rows onto the master
 * record row. It then enriches the detail table, the first table of the source DataSet, in place
 * with image bytes, glass data, window areas and BOM parameter values. Extra result sets, queried
 * by the collected InvoiceDetailID list or by the invoice number, are registered as named report
 * data sources, and most are also copied into the source DataSet. LoadBomParmTables supplies the
 * parameter values by pivoting a service result into one row per BOM header and one column per
 * displayed parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.PageCommon.PageCommonHelper;

namespace InvoiceReport
{
    internal class InvoiceReportBuilder
    {
        /// <summary>
        /// Expects a RequestReportArgs passed as object; any other type makes the cast throw. Later
        /// steps read columns that earlier steps added to the detail table, so the order of the
        /// regions matters. If the user declines the empty-table confirmation, an Exception with an
        /// empty message ends the method before any data source is added.
        /// </summary>
        public static void FillReportParms(object o)
        {
            RequestReportArgs arg;
            arg = (RequestReportArgs)o;
            //555模板不附加图片
            bool IsAttachImage = true;
            // The flag gates the seven image columns, the parameter image columns, steel images
            // and the accessory image lookups below; the non-image columns are still added either
            // way.
            if (arg.ReportTemplateTypeID == 555)
            {
                IsAttachImage = false;
            }
            // Handled is set before any work, so it stays true even when a later step throws.
            arg.Handled = true;
            // The instance is discarded at once; only the work done by its constructor has any
            // effect.
            new ParmDescFunction();

            #region 汇总单据明细描述
            DataRow rptDR;
            // The master record must be a DataRow. Its four _Total columns are added only when
            // missing, so a table that already has them is reused as is.
            rptDR = (arg.MTRecordDR as DataRow);
            string strDetailDesc = "";
            string strAddMinusDesc = "";
            string strDescAndAddMinusDesc = "";
            string strDetailParmDesc = "";
            if (!rptDR.Table.Columns.Contains("DetailDescription_Total"))
                rptDR.Table.Columns.Add("DetailDescription_Total", typeof(string));
            if (!rptDR.Table.Columns.Contains("DoorPriceAddMinusDesc_Total"))
                rptDR.Table.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            if (!rptDR.Table.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
                rptDR.Table.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            if (!rptDR.Table.Columns.Contains("DetailParmDescription_Total"))
                rptDR.Table.Columns.Add("DetailParmDescription_Total", typeof(string));

            // The DataSource must be a DataSet. Its first table holds the detail rows, which are
            // read here and then modified in place further down.
            DataSet dsSource = (DataSet)arg.DataSource;
            int RowNo = 1;
            // Rows whose trimmed InvoiceDetailID is empty, including DBNull, are skipped and use
            // no number, because RowNo only advances for kept rows. For example, IDs "7", "" and
            // "9" give "1、 descA\n2、 descC".
            foreach (DataRow dr in dsSource.Tables[0].Rows)
            {
                string strCustomBrand = dr["CustomBrand"].ToString().TrimEnd();
                string strInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string strDescription = dr["Description"].ToString().TrimEnd();
                if (strInvoiceDetailID == "")
                    continue;

                // Each summary starts a new line only after it already has text, so no summary
                // ever begins or ends with "\n".
                if (strDetailDesc != "")
                    strDetailDesc = strDetailDesc + "\n";
                strDetailDesc = strDetailDesc + RowNo + "、 " + dr["Description"].ToString().TrimEnd();

                if (strAddMinusDesc != "")
                    strAddMinusDesc = strAddMinusDesc + "\n";
                strAddMinusDesc = strAddMinusDesc + RowNo + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (strDescAndAddMinusDesc != "")
                    strDescAndAddMinusDesc = strDescAndAddMinusDesc + "\n";
                // Each entry is the add/minus text first, then "；", then the description.
                strDescAndAddMinusDesc = strDescAndAddMinusDesc + RowNo + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + dr["Description"].ToString().TrimEnd();

                // This summary takes only rows that have a description or a parameter description,
                // but it still uses the shared RowNo. Numbers can therefore jump: if row 2 has
                // neither, the text reads "1、 …\n3、 …".
                if (strDescription != "" || dr["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (strDetailParmDesc != "")
                        strDetailParmDesc = strDetailParmDesc + "\n";
                    // The entry format is number, brand, "：", description, ";", parameter
                    // description.
                    strDetailParmDesc = strDetailParmDesc + RowNo + "、 " + strCustomBrand + "：" + strDescription + ";" + dr["ParmDescription"].ToString().TrimEnd();
                }
                RowNo++;
            }
            // All four totals are written after the loop, so with no detail rows each is an empty
            // string.
            rptDR["DetailParmDescription_Total"] = strDetailParmDesc;
            rptDR["DetailDescription_Total"] = strDetailDesc;
            rptDR["DoorPriceAddMinusDesc_Total"] = strAddMinusDesc;
            rptDR["DescriptionAndAddMinusDesc_Total"] = strDescAndAddMinusDesc;
            #endregion

            ///附加参数
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(arg);

            #region 组织清单
            DataTable DT;
            DT = dsSource.Tables[0];
            //去掉没有明细的行
            DataRow[] drNoDetail = DT.Select("InvoiceDetailID is null");
            // Select returns a separate array, so removing rows while walking it does not disturb
            // the loop. Only DBNull IDs match "is null".
            for (int i = 0; i < drNoDetail.Length; i++)
            {
                DT.Rows.Remove(drNoDetail[i]);
            }
            // With no detail rows left, the user is asked to confirm, with No as the default
            // button. Answering No throws to abort; answering Yes carries on with the empty table.
            if (DT.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
            }

            //添加模板详情的固定列
            if (IsAttachImage)
            {
                // These byte[] columns stay DBNull unless the accessory lookups further down find
                // a matching image.
                if (!DT.Columns.Contains("InvoiceDetailGlassStyleImage"))
                    DT.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
                if (!DT.Columns.Contains("InvoiceDetailImage"))
                    DT.Columns.Add("InvoiceDetailImage", typeof(byte[]));
                if (!DT.Columns.Contains("InvoiceItemImage"))
                    DT.Columns.Add("InvoiceItemImage", typeof(byte[]));
                if (!DT.Columns.Contains("InvoiceItemDrawImage"))
                    DT.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
                if (!DT.Columns.Contains("WmfWindowPic"))
                    DT.Columns.Add("WmfWindowPic", typeof(byte[]));
                if (!DT.Columns.Contains("WmfWindowLockPic"))
                    DT.Columns.Add("WmfWindowLockPic", typeof(byte[]));
                if (!DT.Columns.Contains("WmfVerticalViewPic"))
                    DT.Columns.Add("WmfVerticalViewPic", typeof(byte[]));
            }
            // These columns are added whether or not images are attached. The WP glass fields are
            // filled from the door info lookup, and the three area columns from the glass setting
            // query.
            if (!DT.Columns.Contains("GlassStyleDescription"))
                DT.Columns.Add("GlassStyleDescription", typeof(string));
            if (!DT.Columns.Contains("InvoiceDetailWPDoorInfoID"))
                DT.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            if (!DT.Columns.Contains("WPGlassDescription"))
                DT.Columns.Add("WPGlassDescription", typeof(string));
            if (!DT.Columns.Contains("WPGlassInstallType"))
                DT.Columns.Add("WPGlassInstallType", typeof(int));
            if (!DT.Columns.Contains("WPOuterGlassNCodeName"))
                DT.Columns.Add("WPOuterGlassNCodeName", typeof(string));
            if (!DT.Columns.Contains("WPInnerGlassNCodeName"))
                DT.Columns.Add("WPInnerGlassNCodeName", typeof(string));
            if (!DT.Columns.Contains("WPGlassSpaceWidth"))
                DT.Columns.Add("WPGlassSpaceWidth", typeof(string));
            if (!DT.Columns.Contains("WPTotalActivityArea"))
                DT.Columns.Add("WPTotalActivityArea", typeof(decimal));
            if (!DT.Columns.Contains("WPTotalFixArea"))
                DT.Columns.Add("WPTotalFixArea", typeof(decimal));
            if (!DT.Columns.Contains("WPTotalArea"))
                DT.Columns.Add("WPTotalArea", typeof(decimal));

            #region 获取window系统中所有的参数值
            //数据源中已有参数列时不再取参数值
            bool IsHaveDoorParm = false;
            // A source that already carries a DoorParm_ column, other than one ending in "_图", is
            // treated as already having its parameters. In that case both the BOM parameter query
            // and the per-row fill are skipped.
            foreach (DataColumn dc in DT.Columns)
            {
                if (dc.ColumnName.StartsWith("DoorParm_") && !dc.ColumnName.EndsWith("_图"))
                {
                    IsHaveDoorParm = true;
                    break;
                }
            }
            DataView dvParm = null;
            if (!IsHaveDoorParm)
            {
                // Only non-null BOMHeaderID values are collected, as text, and duplicates are
                // kept; LoadBomParmTables builds one row for each entry.
                List<string> BOMHeaderIDList = new List<string>();
                for (int i = 0; i < DT.Rows.Count; i++)
                {
                    DataRow dr = DT.Rows[i];
                    if (dr["BOMHeaderID"] != DBNull.Value)
                    {
                        BOMHeaderIDList.Add(dr["BOMHeaderID"].ToString());
                    }
                }
                dvParm = GetBomParmView(BOMHeaderIDList);
                // Parameter columns missing from the detail table are added with the same data
                // type, but only when the parameter view has rows; otherwise the detail table is
                // left unchanged.
                if (dvParm != null && dvParm.Count > 0)
                {
                    for (int i = 0; i < dvParm.Table.Columns.Count; i++)
                    {
                        DataColumn dc = dvParm.Table.Columns[i];
                        if (!DT.Columns.Contains(dc.ColumnName))
                        {
                            DT.Columns.Add(dc.ColumnName, dc.DataType);
                        }
                    }
                }
            }
            #endregion

            // Used only as a set of "column-value" keys (values are empty strings), so each
            // distinct material used by a parameter column lands in dtWPDistrict once.
            Dictionary<string, string> NCodeItemIDdic = new Dictionary<string, string>();
            DataTable dtWPDistrict = new DataTable();
            dtWPDistrict.Columns.Add("BOMParmName", typeof(string));
            dtWPDistrict.Columns.Add("NCodeName", typeof(string));
            List<string> NCodeParmType = new List<string>();
            // The same display parameter view drives both the image parameter columns and the
            // search for the glass style column.
            DataView dtParmValueList = (DataView)SMCommonFunction.GetDisplayParm();
            #region 特殊处理参数值变为图片
            if (IsAttachImage)
            {
                // AddParmImgColumn fills NCodeParmType through ref. When images are off the list
                // stays empty, so the dedup loop below records nothing and DealParmImg is not
                // called.
                SMCommonFunction.AddParmImgColumn(DT, dtParmValueList, ref NCodeParmType);
            }
            #endregion
            //玻璃款式对应的参数列
            string strGlassStyleColumn = "";
            // The first display parameter whose ParmCodeContent is '15' supplies the glass style
            // column name. If none matches, strGlassStyleColumn stays at its initial value.
            DataRow[] drGlassStyle = dtParmValueList.Table.Select("ParmCodeContent='15'");
            if (drGlassStyle.Length > 0)
            {
                strGlassStyleColumn = drGlassStyle[0]["ColumnName"].ToString().Trim();
            }

            string InvoiceDetailIDstr = "";
            string NCodeItemIDstr = "";
            // Builds comma lists for the IN clauses below. An InvoiceDetailID is added only if it
            // parses as a long, while any non-empty ItemNCodeID is added and duplicates are kept.
            // Rows 101 and 102 give "101,102".
            foreach (DataRow dr in DT.Rows)
            {
                string strInvoiceDetailID_SNG = dr["InvoiceDetailID"].ToString();
                string strItemID_SNG = dr["ItemNCodeID"].ToString();
                long lInvoiceDetailID_SNG;

                if (strInvoiceDetailID_SNG != "" && long.TryParse(strInvoiceDetailID_SNG, out lInvoiceDetailID_SNG))
                {
                    InvoiceDetailIDstr = InvoiceDetailIDstr + (InvoiceDetailIDstr == "" ? "" : ",") + strInvoiceDetailID_SNG;
                }

                if (strItemID_SNG != "")
                {
                    NCodeItemIDstr = NCodeItemIDstr + (NCodeItemIDstr == "" ? "" : ",") + strItemID_SNG;
                }

                foreach (string s in NCodeParmType)
                {
                    if (!DT.Columns.Contains(s))
                        continue;
                    string strdtCol = dr[s].ToString().TrimEnd();
                    // The key joins the column name and the trimmed value, for example "ColA-X". A
                    // second row with the same pair is ignored, and empty values are never
                    // recorded.
                    if (strdtCol != "" && NCodeItemIDdic.ContainsKey(s + "-" + strdtCol) == false)
                    {
                        //记录参数用的材料并去重
                        NCodeItemIDdic.Add(s + "-" + strdtCol, "");
                        DataRow newDR = dtWPDistrict.NewRow();
                        newDR["BOMParmName"] = s;
                        newDR["NCodeName"] = strdtCol;
                        dtWPDistrict.Rows.Add(newDR);
                    }
                }
            }
            dtWPDistrict.AcceptChanges();
            // An empty ID list is replaced by "0", so every "in (…)" clause built from it below
            // has at least one value.
            InvoiceDetailIDstr = InvoiceDetailIDstr == "" ? "0" : InvoiceDetailIDstr;
            if (dtWPDistrict.Rows.Count > 0)
            {
                // DealParmImg runs only when at least one column/material pair was recorded.
                TSCommonData.DealParmImg(dtWPDistrict, NCodeParmType, DT);
            }
            if (IsAttachImage)
            {
                TSCommonData.SetSteelImage(DT);
            }

            #region 附件图片与玻璃信息
            // Maps each door info ID to its WindowParmInfo text. The first row seen for an ID
            // wins, and GetWPFanSize turns this map into the fan size table.
            Dictionary<long, string> WPFanSizeDic = new Dictionary<long, string>();
            bool IsHaveGlassStyle = false;
            DataView dvNCode = null;
            // The glass style lookup needs the named column to exist in the detail table; only
            // then is the NCode view loaded and used per row.
            if (DT.Columns.Contains(strGlassStyleColumn))
            {
                IsHaveGlassStyle = true;
                dvNCode = SMCommonFunction.GetNCodeView() as DataView;
            }
            DataTable dtWPDoorAccessories;
            // Door info for every listed detail ID is fetched once, and each row then picks its
            // own entry with Select.
            dtWPDoorAccessories = SMCommonFunction.GetInvoiceDetailWPDoorInfo(InvoiceDetailIDstr);
            DataTable dtDoorAccessories = null;
            DataTable dtItemAccessories = null;
            // Two accessory tables are loaded: one keyed by InvoiceDetailID and one keyed by
            // ItemNCodeID. Both are read through AccessoryBillID below.
            if (IsAttachImage)
            {
                //通过InvoiceDetailID的值来设置附件图片
                dtDoorAccessories = TSCommonData.GetDetailImg(InvoiceDetailIDstr, "", "", "");
                //通过ItemNCodeID的值来设置附件图片
                dtItemAccessories = TSCommonData.GetDetailImg("", NCodeItemIDstr, "", "");
            }
            // Rows without a detail ID or an item ID are skipped entirely. Such rows get no
            // images, glass data or BOM parameter values.
            foreach (DataRow dr in DT.Rows)
            {
                string strInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string strItemID = dr["ItemNCodeID"].ToString().TrimEnd();
                if (string.IsNullOrWhiteSpace(strInvoiceDetailID))
                    continue;
                if (string.IsNullOrWhiteSpace(strItemID))
                    continue;
                // Convert.ToInt64 throws on text that is not an integer.
                long AccessoryBillID = Convert.ToInt64(strInvoiceDetailID);
                long ItemNCodeID = Convert.ToInt64(strItemID);
                DataRow[] drImg = null;
                if (IsAttachImage)
                {
                    // AccessoryFileName codes pick the target column. Codes '2', '3', '4', '10',
                    // '11' and '12' come from the detail accessory table, and '1' from the item
                    // table using ItemNCodeID. When several images match, the first one is used.
                    drImg = dtDoorAccessories.Select("AccessoryBillID=" + AccessoryBillID + " and AccessoryFileName='2'");
                    if (drImg.Length > 0) dr["InvoiceDetailImage"] = drImg[0]["ImageByte"];
                    drImg = dtDoorAccessories.Select("AccessoryBillID=" + AccessoryBillID + " and AccessoryFileName='3'");
                    if (drImg.Length > 0) dr["InvoiceDetailGlassStyleImage"] = drImg[0]["ImageByte"];
                    drImg = dtDoorAccessories.Select("AccessoryBillID=" + AccessoryBillID + " and AccessoryFileName='4'");
                    if (drImg.Length > 0) dr["InvoiceItemDrawImage"] = drImg[0]["ImageByte"];
                    drImg = dtItemAccessories.Select("AccessoryBillID=" + ItemNCodeID + " and AccessoryFileName='1'");
                    if (drImg.Length > 0) dr["InvoiceItemImage"] = drImg[0]["ImageByte"];
                    drImg = dtDoorAccessories.Select("AccessoryBillID=" + AccessoryBillID + " and AccessoryFileName='10'");
                    if (drImg.Length > 0) dr["WmfWindowPic"] = drImg[0]["ImageByte"];
                    drImg = dtDoorAccessories.Select("AccessoryBillID=" + AccessoryBillID + " and AccessoryFileName='11'");
                    if (drImg.Length > 0) dr["WmfWindowLockPic"] = drImg[0]["ImageByte"];
                    drImg = dtDoorAccessories.Select("AccessoryBillID=" + AccessoryBillID + " and AccessoryFileName='12'");
                    if (drImg.Length > 0) dr["WmfVerticalViewPic"] = drImg[0]["ImageByte"];
                }
                //玻璃款式描述
                if (IsHaveGlassStyle)
                {
                    string strGlassStyle = dr[strGlassStyleColumn].ToString().TrimEnd();
                    if (strGlassStyle != "")
                    {
                        // The first NCode row whose NCodeName equals the style value supplies the
                        // description. With no match the column gets an empty string; with an
                        // empty style value it is left untouched.
                        drImg = dvNCode.Table.Select("NCodeName='" + strGlassStyle + "'");
                        string strGlassStyleDescription = drImg.Length > 0 ? drImg[0]["Description"].ToString().Trim() : "";
                        dr["GlassStyleDescription"] = strGlassStyleDescription;
                    }
                }
                //取玻璃信息
                DataRow[] drWinDoor = dtWPDoorAccessories.Select("InvoiceDetailID=" + AccessoryBillID);
                if (drWinDoor.Length > 0)
                {
                    DataRow drWinDoor0 = drWinDoor[0];
                    dr["WPGlassDescription"] = drWinDoor0["GlassDescription"].ToString().Trim();
                    dr["WPGlassInstallType"] = drWinDoor0["GlassInstallType"];
                    dr["WPOuterGlassNCodeName"] = drWinDoor0["WPOuterGlassNCodeName"].ToString();
                    dr["WPInnerGlassNCodeName"] = drWinDoor0["WPInnerGlassNCodeName"].ToString();
                    dr["WPGlassSpaceWidth"] = drWinDoor0["GlassSpaceWidth"].ToString();
                    long lInvoice = 0;
                    // TryParse leaves 0 when the ID is not numeric. A 0 is still written to the
                    // row but never added to WPFanSizeDic.
                    long.TryParse(drWinDoor0["InvoiceDetailWPDoorInfoID"].ToString(), out lInvoice);
                    dr["InvoiceDetailWPDoorInfoID"] = lInvoice;
                    if (lInvoice > 0 && !WPFanSizeDic.ContainsKey(lInvoice))
                    {
                        WPFanSizeDic.Add(lInvoice, drWinDoor0["WindowParmInfo"].ToString().TrimEnd());
                    }
                }
                // Both continue statements only skip the parameter fill; the images and glass data
                // above are already set for this row.
                if (dr["BOMHeaderID"] == DBNull.Value)
                    continue;
                if (IsHaveDoorParm)
                    continue;
                //填入参数值
                int BOMHeaderID = Convert.ToInt32(dr["BOMHeaderID"]);
                DataRow[] drParm = dvParm.Table.Select("BOMHeaderID = " + BOMHeaderID);
                if (drParm.Length == 0)
                    continue;
                DataRow drParm0 = drParm[0];
                // Every column of the parameter table, including BOMHeaderID, is copied from its
                // first matching row. Each of these columns was added to the detail table earlier.
                for (int k = 0; k < dvParm.Table.Columns.Count; k++)
                {
                    string strColName = dvParm.Table.Columns[k].ColumnName;
                    dr[strColName] = drParm0[strColName];
                }
            }
            #endregion

            DataTable dtWPFanSize = TSCommonData.GetWPFanSize(WPFanSizeDic);
            #endregion

            #region 获取窗型固定活动价格表
            // The filter reuses the ID list; the null check before registration decides whether
            // this table is added.
            DataView dvWPPrice = (DataView)ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID in (" + InvoiceDetailIDstr + ")");
            #endregion

            #region 获取玻璃设置并计算面积
            int intErrorData = 0;
            enDataProxyError intErrorType = enDataProxyError.None;
            string strErrorMsg = "";
            int intDataProxyMsgCode = 0;
            DataView dvWPDistrict = null;
            // Pulls glass settings per district, joined to its door and to the inner, outer,
            // double-glass and fitting items, for every listed detail ID. A null result skips the
            // area calculation and the "玻璃设置" data source.
            dvWPDistrict = WSSynCaller.DirectQuery(string.Format(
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
                "do.InvoiceDetailID in ({0})", InvoiceDetailIDstr), null, ref intErrorData, ref intErrorType, ref strErrorMsg, ref intDataProxyMsgCode);
            if (dvWPDistrict != null)
            {
                foreach (DataRow dr in DT.Rows)
                {
                    string strInvoiceDetailID = dr["InvoiceDetailID"].ToString().Trim();
                    if (strInvoiceDetailID == "")
                        continue;
                    // The fixed area sums DistrictArea over names starting with F, and the
                    // activity area over names starting with A. A sum with no match is DBNull and
                    // is stored as is, but counts as 0 in the total. For example, F rows of 1.2
                    // and 0.8 and no A rows give a fix area of 2.0, an activity area of DBNull and
                    // a total of 2.0.
                    object objFixArea = dvWPDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + strInvoiceDetailID);
                    dr["WPTotalFixArea"] = objFixArea;
                    object objActivityArea = dvWPDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + strInvoiceDetailID);
                    dr["WPTotalActivityArea"] = objActivityArea;
                    decimal WPTotalArea = Convert.ToDecimal(objFixArea == DBNull.Value ? (object)0 : objFixArea) + Convert.ToDecimal(objActivityArea == DBNull.Value ? (object)0 : objActivityArea);
                    dr["WPTotalArea"] = WPTotalArea;
                }
            }
            #endregion

            #region 获取扇信息
            int intErrorData2 = 0;
            enDataProxyError intErrorType2 = enDataProxyError.None;
            string strErrorMsg2 = "";
            int intDataProxyMsgCode2 = 0;
            DataView dvWindow2 = null;
            // Fan rows are reached through district and door, so only fans of districts belonging
            // to the listed details are returned.
            dvWindow2 = WSSynCaller.DirectQuery(string.Format(
                "\r\nselect df.InvoiceDetailWPDistrictID,df.FanName,\r\n" +
                "df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen\r\n" +
                "from SMInvoiceDetailWPDistrictFan df\r\n" +
                "left join dbo.SMInvoiceDetailWPDistrict d on\r\n" +
                "  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID\r\n" +
                "left join dbo.SMInvoiceDetailWPDoor do on\r\n" +
                "  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\n" +
                "where\r\n" +
                "do.InvoiceDetailID in ({0})", InvoiceDetailIDstr), null, ref intErrorData2, ref intErrorType2, ref strErrorMsg2, ref intDataProxyMsgCode2);
            #endregion

            #region 获取自动计价项目表
            DataView dvSMWPDetailBomHVL = (DataView)ClientExcuteSQL.ExecuteViewQuery(1107100, "InvoiceDetailID in (" + InvoiceDetailIDstr + ")");
            #endregion

            // One set of error variables is shared by the two invoice-number queries below, so the
            // second call overwrites what the first one left.
            int intErrorData3 = 0;
            enDataProxyError intErrorType3 = enDataProxyError.None;
            string strErrorMsg3 = "";
            int intDataProxyMsgCode3 = 0;

            #region 获取窗型固定活动位尺寸清单
            DataView dvWPDistrictSize = null;
            dvWPDistrictSize = TSCommonData.GetWPDistrict(InvoiceDetailIDstr).DefaultView;
            #endregion

            #region 获取模板组合单窗系列清单
            DataView dvSMGroupWindowCFS = null;
            // Unlike the other queries, this one and the next filter by the master row's
            // InvoiceNo. ToSqlString quotes that value before it is concatenated.
            dvSMGroupWindowCFS = WSSynCaller.DirectQuery(
                "\r\nselect b.*,n.NCodeName as ItemNCodeName\r\n" +
                "from dbo.SMInvoiceDetailWPDoor b\r\n" +
                "\tinner join dbo.SMInvoiceDetail sd on\r\n" +
                "\t\tsd.InvoiceDetailID = b.InvoiceDetailID\r\n" +
                "    inner join dbo.BDNCode n on\r\n" +
                "        n.NCodeItemID  = b.ItemNCodeID\r\n" +
                "where sd.InvoiceNo=\r\n\r\n" + ToSqlString(rptDR["InvoiceNo"].ToString()), null, ref intErrorData3, ref intErrorType3, ref strErrorMsg3, ref intDataProxyMsgCode3);
            #endregion

            #region 获取多选材料清单
            DataView dvParmValueList = null;
            // Each row is a multi-select material of the invoice's BOM headers, with Amount
            // computed as PureQty times Price. The item name columns are filled only when the
            // joined code meets the class, leaf and forbidden conditions.
            dvParmValueList = WSSynCaller.DirectQuery(string.Format(
                "\r\nselect  p.NCodeItemID, p.NCode, p.NCodeName, v.PureQty, v.Price, u.UOM, v.PureQty* v.Price as Amount,\r\n" +
                "        v.Description, \r\n" +
                "        v.ItemAttrib1, v.ItemAttrib2, v.ItemAttrib3, v.ItemAttrib4, v.ItemAttrib5, v.ItemAttrib6,\r\n" +
                "        v.SndPureQty, u2.UOM as SndUOM,n.NCodeName as BOMDoorStructNCodeName,d.InvoiceDetailID\r\n" +
                "from MMBOMHeaderParmValueList v\r\n" +
                "    inner join dbo.SMInvoiceDetail d on\r\n" +
                "        d.BOMHeaderID = v.BOMHeaderID\r\n" +
                "    left outer join dbo.BDNCode p on\r\n" +
                "\t\tp.NCodeItemID = v.NCodeItemID and\r\n" +
                "        p.NCodeClassID = 3 and \r\n" +
                "        p.NCodeIsLeaf = 1 and \r\n" +
                "        p.NCodeForbidden= 0\r\n" +
                "    left outer join dbo.MMItemBase i on\r\n" +
                "        v.NCodeItemID = i.NCodeItemID\r\n" +
                "\tleft outer join dbo.MMUOMGroup g on\r\n" +
                "\t\ti.UOMGroupID = g.UOMGroupID\r\n" +
                "    left outer join dbo.MMUOM u on\r\n" +
                "        g.UOMGroupBaseUOMID = u.UOMID\r\n" +
                "    left outer join dbo.MMUOM u2 on\r\n" +
                "        i.SndUOMID = u2.UOMID\r\n" +
                "    left outer join dbo.BDNCode n on\r\n" +
                "        n.NCodeItemID = v.BOMDoorStructID\r\n" +
                "where   d.InvoiceNo= {0}\r\n", ToSqlString(rptDR["InvoiceNo"].ToString())), null, ref intErrorData3, ref intErrorType3, ref strErrorMsg3, ref intDataProxyMsgCode3);
            #endregion

            #region 附加数据源
            ///附加数据源
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(arg);
            ((IReportParms)arg.ReportParms).AddDataSource(((IReportParms)arg.ReportParms).GetDataName(0), null, DT, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(arg, DT);
            // Each optional table is registered under a report name and renamed before ToTable, so
            // the copy appended to dsSource carries the same name.
            if (dvWPPrice != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("窗型固定活动价格表", null, dvWPPrice.Table, null);
                dvWPPrice.Table.TableName = "窗型固定活动价格表";
                dsSource.Tables.Add(dvWPPrice.ToTable());
            }
            if (dvSMWPDetailBomHVL != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("自动计价项目表", null, dvSMWPDetailBomHVL.Table, null);
                dvSMWPDetailBomHVL.Table.TableName = "自动计价项目表";
                dsSource.Tables.Add(dvSMWPDetailBomHVL.ToTable());
            }
            if (dvWPDistrictSize != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("窗型固定活动位尺寸清单", null, dvWPDistrictSize.Table, null);
                dvWPDistrictSize.Table.TableName = "窗型固定活动位尺寸清单";
                dsSource.Tables.Add(dvWPDistrictSize.ToTable());
            }
            // This table is only registered with the report; no copy is appended to dsSource.
            if (dvSMGroupWindowCFS != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("组合单窗系列清单", null, dvSMGroupWindowCFS.Table, null);
                dvSMGroupWindowCFS.Table.TableName = "组合单窗系列清单";
            }
            if (dvParmValueList != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("多选材料清单", null, dvParmValueList.Table, null);
                dvParmValueList.Table.TableName = "多选材料清单";
                dsSource.Tables.Add(dvParmValueList.ToTable());
            }
            // The fan size table is registered directly, with no rename and no copy into dsSource.
            if (dtWPFanSize != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("窗扇尺寸", null, dtWPFanSize, null);
            }
            if (dvWPDistrict != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("玻璃设置", null, dvWPDistrict.Table, null);
                dvWPDistrict.Table.TableName = "玻璃设置";
                dsSource.Tables.Add(dvWPDistrict.ToTable());
            }
            // The report data source is named "扇信息", but the table is renamed "扇主要信息", so the copy
            // in dsSource carries the second name.
            if (dvWindow2 != null)
            {
                ((IReportParms)arg.ReportParms).AddDataSource("扇信息", null, dvWindow2.Table, null);
                dvWindow2.Table.TableName = "扇主要信息";
                dsSource.Tables.Add(dvWindow2.ToTable());
            }
            #endregion
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles any embedded quote, so O'Neil becomes
        /// 'O''Neil'.
        /// </summary>
        private static string ToSqlString(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Uses only the pivot table and drops the per-header value dictionary. When the service
        /// returns nothing, the table has no columns, so the view's Count is 0 and the caller adds
        /// nothing.
        /// </summary>
        private static DataView GetBomParmView(List<string> BOMHeaderIDList)
        {
            DataTable DT;
            Dictionary<long, DataTable> ParmValueDic;
            LoadBomParmTables(BOMHeaderIDList, out DT, out ParmValueDic);
            return DT.DefaultView;
        }

        /// <summary>
        /// Always returns non-null outputs. DT gets one row per listed ID and one string column per
        /// displayed parameter; ParmValueDic maps each header ID to a copy of its raw value rows.
        /// Throws with the parsed message when the service call reports an error.
        /// </summary>
        public static void LoadBomParmTables(List<string> BOMHeaderIDList, out DataTable DT, out Dictionary<long, DataTable> ParmValueDic)
        {
            DT = new DataTable();
            ParmValueDic = new Dictionary<long, DataTable>();
            string BOMHeaderIDstr = "";
            // Joins the IDs with commas, so ["5","8"] becomes "5,8" and an empty list gives an
            // empty string.
            for (int i = 0, count = BOMHeaderIDList.Count; i < count; i++)
            {
                if (BOMHeaderIDstr != "")
                {
                    BOMHeaderIDstr += ",";
                }
                BOMHeaderIDstr += BOMHeaderIDList[i];
            }

            #region 获取Invoice单据明细数据
            DataSet dsRslt = null;
            int intErrorData;
            enDataProxyError intErrorType;
            string strDescription;
            int intDataProxyMsgCode;
            string strErrorMsg;
            int intMsgCode;
            int intRequestType = 1000113;
            // The request table has one row in which only BOMHeaderIDstr is set; the other columns
            // stay DBNull.
            DataTable saveData = new DataTable("IN");
            saveData.Columns.Add("SessionID", typeof(long));
            saveData.Columns.Add("LoginName", typeof(string));
            saveData.Columns.Add("BOMHeaderIDstr", typeof(string));
            saveData.Columns.Add("DTAllParm", typeof(DataTable));
            saveData.Columns.Add("DTParmValue", typeof(DataTable));
            var workSpace = saveData.NewRow();
            workSpace["BOMHeaderIDstr"] = BOMHeaderIDstr;
            saveData.Rows.Add(workSpace);
            saveData.AcceptChanges();
            intErrorData = 0;
            intErrorType = enDataProxyError.None;
            strDescription = "";
            intDataProxyMsgCode = 0;
            DataView dvRslt = null;
            saveData.TableName = "IN";
            saveData.AcceptChanges();
            strErrorMsg = "";
            intErrorData = 0;
            intErrorType = enDataProxyError.None;
            strDescription = "";
            // The result comes back through the ref parameters; only dsRslt is read below.
            WSSynCaller.Execute(intRequestType, saveData, "", ref dvRslt, ref dsRslt, ref intErrorData, ref intErrorType, ref strDescription, ref intDataProxyMsgCode);

            // ParseDBReturn builds strErrorMsg. A non-zero error, any error type or a non-empty
            // description throws with that message.
            WinFunction.ParseDBReturn(intErrorData, intErrorType, strDescription, intDataProxyMsgCode, ref strErrorMsg, out intMsgCode);
            if (intErrorData != 0 || intErrorType != enDataProxyError.None || strDescription != "")
            {
                throw new Exception(strErrorMsg);
            }

            // The service is expected to return both tables inside the first row of its first
            // table, under "@DTAllParm" and "@DTParmValue".
            if (dsRslt != null && dsRslt.Tables.Count > 0 && dsRslt.Tables[0].Rows.Count > 0)
            {
                //所有参数字段
                DataTable AllParm = dsRslt.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                //所有参数值
                DataView DTParmValue = new DataView(dsRslt.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                // Only parameters with ParamType 0 and a non-zero IsDisplay become columns.
                DataRow[] drc = AllParm.Select("ParamType = 0 and IsDisplay <> 0");
                DT.Columns.Add("BOMHeaderID", typeof(long));
                // Duplicate IDs produce duplicate pivot rows, while ContainsKey keeps one
                // dictionary entry per ID. The key goes through Convert.ToInt32 before widening,
                // so "42" becomes 42L.
                foreach (string strBOMHeaderID in BOMHeaderIDList)
                {
                    DataRow dtr = DT.NewRow();
                    dtr["BOMHeaderID"] = strBOMHeaderID;
                    DT.Rows.Add(dtr);
                    // The view's RowFilter is reset before each use, so ToTable copies only the
                    // current header's values.
                    DTParmValue.RowFilter = "BOMHeaderID = " + strBOMHeaderID;
                    if (!ParmValueDic.ContainsKey((long)Convert.ToInt32(strBOMHeaderID)))
                    {
                        ParmValueDic.Add((long)Convert.ToInt32(strBOMHeaderID), DTParmValue.ToTable());
                    }
                }
                DT.AcceptChanges();
                foreach (DataRow dr in drc)
                {
                    string strParmName = dr["ColumnName"].ToString().TrimEnd();
                    long BOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                    // When two parameters share a column name, only the first one fills the
                    // column.
                    if (!DT.Columns.Contains(strParmName))
                    {
                        DT.Columns.Add(strParmName, typeof(string));
                        foreach (DataRow dtr in DT.Rows)
                        {
                            // Each row takes the first matching value; rows with no value for the
                            // parameter stay DBNull.
                            DTParmValue.RowFilter = "BOMDoorParmID=" + BOMDoorParmID.ToString() + " and BOMHeaderID=" + dtr["BOMHeaderID"].ToString();
                            if (DTParmValue.Count > 0)
                            {
                                dtr[strParmName] = DTParmValue[0]["BOMDoorParmValue"];
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
