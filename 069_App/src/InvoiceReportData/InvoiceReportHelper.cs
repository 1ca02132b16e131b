/*
 * Builds the data behind a door and window quotation report when a RequestReportArgs arrives.
 * BuildInvoiceReport removes rows without a detail ID from the first table of the request's
 * DataSet and adds the columns the report reads. It then fills those columns: parameter images
 * come from one batched server call, and pictures, glass data and door info come from per-row
 * lookups through LoadAccessoryFile, LoadAccessoryContent and direct queries. During that per-row
 * loop it builds comma-separated lists of detail IDs and BOM header IDs. Those lists drive the
 * later set-based queries for child materials, prices, sub-windows, glass districts and fans,
 * whose tables are registered with the report parameters. Every picture is stored as GIF bytes
 * produced by ImageToBytes.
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
using ZalveZa.PageCommon;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;
using Reporting2;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace InvoiceReportData
{
    /// <summary>
    /// Stateless helper: every member is static and all working data lives in locals or in the
    /// request's DataSet, so calls share nothing between report requests.
    /// </summary>
    internal class InvoiceReportHelper
    {
        /// <summary>
        /// 加载门窗报价单数据
        /// </summary>
        /// <param name="sender"></param>
        public static void BuildInvoiceReport(object sender)
        {
            // The sender must be a RequestReportArgs or the cast throws. Setting Handled claims
            // the request, so this method supplies the data itself.
            RequestReportArgs args = (RequestReportArgs)sender;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // Only the first table is shaped here; the extra tables built later are appended to
            // this same DataSet at the end.
            DataTable MainData = ((DataSet)args.DataSource).Tables[0];
            // Rows without an InvoiceDetailID are dropped up front, so every later per-row step
            // works only on detail rows. Removal goes through the array returned by Select, so the
            // Rows collection is not changed while it is being enumerated.
            DataRow[] parentDrs = MainData.Select("InvoiceDetailID is null");
            for (int i = 0; i < parentDrs.Length; i++)
            {
                MainData.Rows.Remove(parentDrs[i]);
            }
            // When no rows remain, the user is asked to continue. Answering No throws an exception
            // with an empty message, which ends the build before any column is added.
            if (MainData.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
            }

            #region 报表用到的列
            // Each report column is added only when missing. This lets the DataSet arrive with
            // some of these columns already filled, and it keeps a second pass from failing on a
            // duplicate column name.
            if (!MainData.Columns.Contains("InvoiceDetailGlassStyleImage"))
            {
                MainData.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("InvoiceDetailImage"))
            {
                MainData.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("InvoiceItemImage"))
            {
                MainData.Columns.Add("InvoiceItemImage", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("GlassStyleDescription"))
            {
                MainData.Columns.Add("GlassStyleDescription", typeof(string));
            }
            if (!MainData.Columns.Contains("InvoiceItemDrawImage"))
            {
                MainData.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("InvoiceDetailWPDoorInfoID"))
            {
                MainData.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            }
            if (!MainData.Columns.Contains("WmfWindowPic"))
            {
                MainData.Columns.Add("WmfWindowPic", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("WmfWindowLockPic"))
            {
                MainData.Columns.Add("WmfWindowLockPic", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("WmfVerticalViewPic"))
            {
                MainData.Columns.Add("WmfVerticalViewPic", typeof(byte[]));
            }
            if (!MainData.Columns.Contains("WPGlassDescription"))
            {
                MainData.Columns.Add("WPGlassDescription", typeof(string));
            }
            if (!MainData.Columns.Contains("WPGlassInstallType"))
            {
                MainData.Columns.Add("WPGlassInstallType", typeof(int));
            }
            if (!MainData.Columns.Contains("WPOuterGlassNCodeName"))
            {
                MainData.Columns.Add("WPOuterGlassNCodeName", typeof(string));
            }
            if (!MainData.Columns.Contains("WPInnerGlassNCodeName"))
            {
                MainData.Columns.Add("WPInnerGlassNCodeName", typeof(string));
            }
            if (!MainData.Columns.Contains("WPGlassSpaceWidth"))
            {
                MainData.Columns.Add("WPGlassSpaceWidth", typeof(string));
            }
            if (!MainData.Columns.Contains("WPTotalActivityArea"))
            {
                MainData.Columns.Add("WPTotalActivityArea", typeof(decimal));
            }
            if (!MainData.Columns.Contains("WPTotalFixArea"))
            {
                MainData.Columns.Add("WPTotalFixArea", typeof(decimal));
            }
            if (!MainData.Columns.Contains("WPTotalArea"))
            {
                MainData.Columns.Add("WPTotalArea", typeof(decimal));
            }
            #endregion

            #region 参数图片
            // Collects every distinct non-blank value of the parameter columns (names containing
            // "_C_" or "_P_") so their images can be fetched in one request. For example, column
            // "A_C_B" holding "X " yields key "A_C_B-X" and one dtParmInfo row (A_C_B, X). A
            // repeat of that pair in any row is skipped through the dictionary.
            Dictionary<string, string> dicParmImage = new Dictionary<string, string>();
            DataTable dtParmInfo = new DataTable();
            dtParmInfo.Columns.Add("BOMParmName", typeof(string));
            dtParmInfo.Columns.Add("NCodeName", typeof(string));
            List<string> lstImageColumns = new List<string>();
            foreach (DataColumn dc in MainData.Columns)
            {
                string sColumnName = dc.ColumnName;
                if (!sColumnName.Contains("_C_") && !sColumnName.Contains("_P_"))
                {
                    continue;
                }
                // Each parameter column gets a companion byte[] column named with the "_图" suffix.
                // The names are collected first and added after the loop, because adding columns
                // to MainData.Columns while enumerating it would throw.
                if (!lstImageColumns.Contains(sColumnName + "_图"))
                {
                    lstImageColumns.Add(sColumnName + "_图");
                }
                foreach (DataRow dr in MainData.Rows)
                {
                    // Values are right-trimmed before keying, so trailing padding does not create
                    // a second key for the same value.
                    string sValue = dr[sColumnName].ToString().TrimEnd();
                    if (sValue == "")
                    {
                        continue;
                    }
                    string sKey = sColumnName + "-" + sValue;
                    if (dicParmImage.ContainsKey(sKey))
                    {
                        continue;
                    }
                    dicParmImage.Add(sKey, "");
                    DataRow drParm = dtParmInfo.NewRow();
                    drParm["BOMParmName"] = sColumnName;
                    drParm["NCodeName"] = sValue;
                    dtParmInfo.Rows.Add(drParm);
                    dtParmInfo.AcceptChanges();
                }
            }
            foreach (string sImageColumn in lstImageColumns)
            {
                if (!MainData.Columns.Contains(sImageColumn))
                {
                    MainData.Columns.Add(sImageColumn, typeof(byte[]));
                }
            }

            // The server call only happens when at least one parameter value was found. The
            // request is a one-row table carrying dtParmInfo plus an empty ParmImageValue slot for
            // the reply.
            if (dtParmInfo.Rows.Count > 0)
            {
                DataTable dtParmRequest = new DataTable();
                dtParmRequest.Columns.Add("DTParmInfo", typeof(DataTable));
                dtParmRequest.Columns.Add("ParmImageValue", typeof(object));
                DataRow drParmRequest = dtParmRequest.NewRow();
                drParmRequest["DTParmInfo"] = dtParmInfo;
                dtParmRequest.Rows.Add(drParmRequest);
                dtParmRequest.AcceptChanges();
                dtParmRequest.TableName = "";
                dtParmRequest.AcceptChanges();

                DataView dvResult = default(DataView);
                DataSet dsResult = default(DataSet);
                int err = default(int);
                enDataProxyError rt = default(enDataProxyError);
                string dsp = default(string);
                int rc = default(int);
                // The ref outputs report the call status. ParseDBReturn turns them into a message,
                // but only the explicit check below decides whether the reply is used.
                WSSynCaller.Execute(1001712, dtParmRequest, "", ref dvResult, ref dsResult, ref err, ref rt, ref dsp, ref rc);
                string sMsg = default(string);
                int iReturnValue;
                WinFunction.ParseDBReturn(err, rt, dsp, rc, ref sMsg, out iReturnValue);

                // The reply is used only when err is zero, rt is the default enum value, dsp is
                // empty, and at least one result row exists. Otherwise the "_图" columns stay
                // empty.
                if (err == 0 && rt == default(enDataProxyError) && dsp == "" && dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    object oParmImageValue = dsResult.Tables[0].Rows[0]["@ParmImageValue"];
                    if (oParmImageValue != null)
                    {
                        // The reply replaces the local dictionary, which was used above only for
                        // de-duplication. Its keys follow the same column-dash-value format built
                        // in the first pass.
                        dicParmImage = oParmImageValue as Dictionary<string, string>;
                        foreach (DataColumn dc in MainData.Columns)
                        {
                            string sColumnName = dc.ColumnName;
                            if (!sColumnName.Contains("_C_") && !sColumnName.Contains("_P_"))
                            {
                                continue;
                            }
                            // The second pass rebuilds each key exactly as the first pass did and
                            // writes the decoded image into that row's "_图" column. Values without
                            // a key, or whose text does not decode to an image, leave the cell
                            // unset.
                            foreach (DataRow dr in MainData.Rows)
                            {
                                string sValue = dr[sColumnName].ToString().TrimEnd();
                                if (sValue == "")
                                {
                                    continue;
                                }
                                string sKey = sColumnName + "-" + sValue;
                                if (!dicParmImage.ContainsKey(sKey))
                                {
                                    continue;
                                }
                                Image parmImage = TSCommonData.GetImageFromValue4DBMsg(dicParmImage[sKey]);
                                if (parmImage == null)
                                {
                                    continue;
                                }
                                dr[sColumnName + "_图"] = ImageToBytes(new Bitmap(parmImage));
                            }
                        }
                    }
                }
            }
            #endregion

            // Runs on the pruned and widened table before the per-row loop, so MainData already
            // holds every added column at this point.
            TSCommonData.SetSteelImage(MainData);

            #region 明细图片及门窗信息
            ParmDescFunction tmpParmDescFunction = new ParmDescFunction();
            // Comma-separated ID lists filled by the loop below, such as "101,102". They feed the
            // IN clauses of the later set queries.
            string sBOMHeaderIDs = "";
            string sInvoiceDetailIDs = "";
            // Maps each door info ID to its WindowParmInfo text, keeping the first entry per ID.
            // It is passed to GetWPFanSize once the loop ends.
            Dictionary<long, string> dicDoorInfo = new Dictionary<long, string>();
            int iErr = default(int);
            enDataProxyError eRt = default(enDataProxyError);
            string sDsp = default(string);
            int iRc = default(int);
            string sAccessoryContent;
            byte[] accessoryData;
            Image image;
            foreach (DataRow drWindow in MainData.Rows)
            {
                drWindow["DetailDescription"] = drWindow["DetailDescription"].ToString().Trim();
                string sBOMHeaderID = drWindow["BOMHeaderID"].ToString().TrimEnd();
                string sInvoiceDetailID = drWindow["InvoiceDetailID"].ToString().TrimEnd();
                string sItemNCodeID = drWindow["ItemNCodeID"].ToString().TrimEnd();
                // Rows lacking a detail ID or an item code ID get none of the per-row data. They
                // also stay out of both ID lists, so the later set queries ignore them.
                if (string.IsNullOrWhiteSpace(sInvoiceDetailID))
                {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(sItemNCodeID))
                {
                    continue;
                }
                // Both IDs must be integer text, or Convert.ToInt64 throws and the build stops.
                long lInvoiceDetailID = Convert.ToInt64(sInvoiceDetailID);
                long lItemNCodeID = Convert.ToInt64(sItemNCodeID);

                //明细图片
                image = TSCommonData.GetImageFromValue4DBMsg(LoadAccessoryContent(lInvoiceDetailID, "2"));
                if (image != null)
                {
                    drWindow["InvoiceDetailImage"] = ImageToBytes(new Bitmap(image));
                }

                //物料图片
                LoadAccessoryFile(lItemNCodeID, "1", out sAccessoryContent, out accessoryData);
                if (accessoryData != null)
                {
                    image = CommonFuntion.GetImageFromZippedBytes(accessoryData);
                }
                else
                {
                    image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                }
                if (image != null)
                {
                    drWindow["InvoiceItemImage"] = ImageToBytes(new Bitmap(image));
                }

                //设计图
                LoadAccessoryFile(lInvoiceDetailID, "4", out sAccessoryContent, out accessoryData);
                if (accessoryData != null)
                {
                    image = CommonFuntion.GetImageFromZippedBytes(accessoryData);
                }
                else
                {
                    image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                }
                if (image != null)
                {
                    drWindow["InvoiceItemDrawImage"] = ImageToBytes(new Bitmap(image));
                }

                //玻璃式样图
                image = TSCommonData.GetImageFromValue4DBMsg(LoadAccessoryContent(lInvoiceDetailID, "3"));
                if (image != null)
                {
                    drWindow["InvoiceDetailGlassStyleImage"] = ImageToBytes(new Bitmap(image));
                }

                // The door parameter view is fetched for every row. Its first row matching the
                // filter names the MainData column that holds the glass style code, whose
                // description is then looked up.
                DataView dvDoorParm = SMCommonFunction.BOMDoorParm();
                dvDoorParm.RowFilter = "ParmCodeContent = 15";
                if (dvDoorParm.Count > 0)
                {
                    string sGlassColumnName = dvDoorParm[0]["ColumnName"].ToString().TrimEnd();
                    if (MainData.Columns.Contains(sGlassColumnName))
                    {
                        string sGlassStyle = drWindow[sGlassColumnName].ToString().TrimEnd();
                        drWindow["GlassStyleDescription"] = tmpParmDescFunction.GetParmDescription(2017, sGlassStyle);
                    }
                }

                // GlassStyleImage, OpenModeImage and PutModeImage are added only when their ID
                // column exists. The Contains check means each column is added once, on the first
                // row. IDs that are blank or "0" load nothing.
                if (MainData.Columns.Contains("GlassStyleID"))
                {
                    if (!MainData.Columns.Contains("GlassStyleImage"))
                    {
                        MainData.Columns.Add("GlassStyleImage", typeof(byte[]));
                    }
                    string sGlassStyleID = drWindow["GlassStyleID"].ToString().TrimEnd();
                    if (sGlassStyleID != "" && sGlassStyleID != "0")
                    {
                        LoadAccessoryFile(Convert.ToInt64(sGlassStyleID), "1", out sAccessoryContent, out accessoryData);
                        if (accessoryData != null)
                        {
                            image = CommonFuntion.GetImageFromZippedBytes(accessoryData);
                        }
                        else
                        {
                            image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                        }
                        if (image != null)
                        {
                            drWindow["GlassStyleImage"] = ImageToBytes(new Bitmap(image));
                        }
                    }
                }

                if (MainData.Columns.Contains("OpenModeID"))
                {
                    if (!MainData.Columns.Contains("OpenModeImage"))
                    {
                        MainData.Columns.Add("OpenModeImage", typeof(byte[]));
                    }
                    string sOpenModeID = drWindow["OpenModeID"].ToString().TrimEnd();
                    if (sOpenModeID != "" && sOpenModeID != "0")
                    {
                        LoadAccessoryFile(Convert.ToInt64(sOpenModeID), "1", out sAccessoryContent, out accessoryData);
                        if (accessoryData != null)
                        {
                            image = CommonFuntion.GetImageFromZippedBytes(accessoryData);
                        }
                        else
                        {
                            image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                        }
                        if (image != null)
                        {
                            drWindow["OpenModeImage"] = ImageToBytes(new Bitmap(image));
                        }
                    }
                }

                if (MainData.Columns.Contains("PutModeID"))
                {
                    if (!MainData.Columns.Contains("PutModeImage"))
                    {
                        MainData.Columns.Add("PutModeImage", typeof(byte[]));
                    }
                    string sPutModeID = drWindow["PutModeID"].ToString().TrimEnd();
                    if (sPutModeID != "" && sPutModeID != "0")
                    {
                        LoadAccessoryFile(Convert.ToInt64(sPutModeID), "1", out sAccessoryContent, out accessoryData);
                        if (accessoryData != null)
                        {
                            image = CommonFuntion.GetImageFromZippedBytes(accessoryData);
                        }
                        else
                        {
                            image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                        }
                        if (image != null)
                        {
                            drWindow["PutModeImage"] = ImageToBytes(new Bitmap(image));
                        }
                    }
                }

                //门窗玻璃信息
                DataView dvDoorInfo = WSSynCaller.DirectQuery("\r\nselect sdw.*,(select b.NCodeName from BDNCode b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,\r\n(select b.NCodeName from BDNCode b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName\r\n from SMInvoiceDetailWPDoorInfo sdw\r\ninner join SMInvoiceDetail sd on \r\nsdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID\r\nwhere sd.InvoiceDetailID=" + lInvoiceDetailID, null, ref iErr, ref eRt, ref sDsp, ref iRc);
                if (dvDoorInfo.Count > 0)
                {
                    drWindow["WPGlassDescription"] = dvDoorInfo[0]["GlassDescription"].ToString();
                    drWindow["WPGlassInstallType"] = dvDoorInfo[0]["GlassInstallType"];
                    drWindow["WPOuterGlassNCodeName"] = dvDoorInfo[0]["WPOuterGlassNCodeName"].ToString();
                    drWindow["WPInnerGlassNCodeName"] = dvDoorInfo[0]["WPInnerGlassNCodeName"].ToString();
                    drWindow["WPGlassSpaceWidth"] = dvDoorInfo[0]["GlassSpaceWidth"].ToString();
                    long lDoorInfoID = 0L;
                    // A missing or unparsable door info ID stays 0. That stores 0 in the row and
                    // keeps the entry out of dicDoorInfo, which requires a positive ID.
                    long.TryParse(dvDoorInfo[0]["InvoiceDetailWPDoorInfoID"].ToString(), out lDoorInfoID);
                    drWindow["InvoiceDetailWPDoorInfoID"] = lDoorInfoID;
                    if (dvDoorInfo.Table.Columns.Contains("WindowParmInfo") && lDoorInfoID > 0L && !dicDoorInfo.ContainsKey(lDoorInfoID))
                    {
                        dicDoorInfo.Add(lDoorInfoID, dvDoorInfo[0]["WindowParmInfo"].ToString().TrimEnd());
                    }
                }

                //窗型图
                LoadAccessoryFile(lInvoiceDetailID, "10", out sAccessoryContent, out accessoryData);
                // These three pictures come from the accessory's text content only. A picture that
                // does not decode leaves its column unset.
                image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                if (image != null)
                {
                    drWindow["WmfWindowPic"] = ImageToBytes(new Bitmap(image));
                }
                LoadAccessoryFile(lInvoiceDetailID, "11", out sAccessoryContent, out accessoryData);
                image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                if (image != null)
                {
                    drWindow["WmfWindowLockPic"] = ImageToBytes(new Bitmap(image));
                }
                LoadAccessoryFile(lInvoiceDetailID, "12", out sAccessoryContent, out accessoryData);
                image = TSCommonData.GetImageFromValue4DBMsg(sAccessoryContent);
                if (image != null)
                {
                    drWindow["WmfVerticalViewPic"] = ImageToBytes(new Bitmap(image));
                }

                // A detail ID is appended only after its row has passed both ID checks, so the
                // list holds one entry per processed row.
                if (sInvoiceDetailIDs != "")
                {
                    sInvoiceDetailIDs = sInvoiceDetailIDs + ",";
                }
                sInvoiceDetailIDs = sInvoiceDetailIDs + lInvoiceDetailID;

                if (sBOMHeaderID == "")
                {
                    continue;
                }
                long lBOMHeaderID;
                // De-duplicates by wrapping both the list and the candidate in commas. With list
                // "5,12", checking 2 tests ",5,12," for ",2,", which is false, so a plain
                // substring match cannot mistake 2 for part of 12.
                if (!long.TryParse(sBOMHeaderID, out lBOMHeaderID) || ("," + sBOMHeaderIDs + ",").Contains("," + lBOMHeaderID + ","))
                {
                    continue;
                }
                if (sBOMHeaderIDs != "")
                {
                    sBOMHeaderIDs = sBOMHeaderIDs + ",";
                }
                sBOMHeaderIDs = sBOMHeaderIDs + lBOMHeaderID;
            }
            #endregion

            DataTable dtFanSize = TSCommonData.GetWPFanSize(dicDoorInfo);

            #region 子物料明细
            DataView dvBOMParm = null;
            DataTable dtBOMParm = null;
            // An empty list becomes "0" so the IN clause in QueryBomParms is never empty.
            if (string.IsNullOrWhiteSpace(sBOMHeaderIDs))
            {
                sBOMHeaderIDs = "0";
            }
            dvBOMParm = QueryBomParms(sBOMHeaderIDs);
            if (dvBOMParm != null)
            {
                dtBOMParm = dvBOMParm.Table;
                // When the query returns no rows, and the request has no template config and
                // BizObjID is 99999, simulated rows are filled in instead.
                if (dtBOMParm.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                {
                    SimulatedDataFiller.FillFromSimulation(2, ref dtBOMParm);
                }
                // Every MainData column is copied into the child table's schema, so each child row
                // can carry its parent window's values into the report.
                foreach (DataColumn dc in MainData.Columns)
                {
                    if (!dtBOMParm.Columns.Contains(dc.ColumnName))
                    {
                        dtBOMParm.Columns.Add(dc.ColumnName, dc.DataType);
                    }
                }
                if (!dtBOMParm.Columns.Contains("ChildItemDescription"))
                {
                    dtBOMParm.Columns.Add("ChildItemDescription", typeof(string));
                }
                if (!dtBOMParm.Columns.Contains("ChildItemImage"))
                {
                    dtBOMParm.Columns.Add("ChildItemImage", typeof(byte[]));
                }
                if (!dtBOMParm.Columns.Contains("ChildUOM"))
                {
                    dtBOMParm.Columns.Add("ChildUOM", typeof(string));
                }
                foreach (DataRow drWindow in MainData.Rows)
                {
                    string sBOMHeaderID = drWindow["BOMHeaderID"].ToString().TrimEnd();
                    if (sBOMHeaderID == "")
                    {
                        continue;
                    }
                    // Filters the children to this window's BOM header and copies the parent's
                    // values onto them. If two windows share a BOM header, the child rows end up
                    // with the values of the last one processed.
                    dvBOMParm.RowFilter = "BOMHeaderID = " + sBOMHeaderID;
                    foreach (DataRowView drvChild in dvBOMParm)
                    {
                        drvChild["ChildUOM"] = drvChild["UOM"];
                        drvChild["ChildItemDescription"] = drvChild["Description"];
                        foreach (DataColumn dc in MainData.Columns)
                        {
                            if (dtBOMParm.Columns.Contains(dc.ColumnName))
                            {
                                drvChild[dc.ColumnName] = drWindow[dc.ColumnName];
                            }
                        }
                    }
                }
                // Child item images are loaded one row at a time. Any exception is swallowed, so a
                // missing or unreadable image leaves ChildItemImage null instead of stopping the
                // report.
                foreach (DataRow drChild in dtBOMParm.Rows)
                {
                    long lChildItemNCodeID = drChild["ChildItemNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(drChild["ChildItemNCodeID"]);
                    if (lChildItemNCodeID != 0L)
                    {
                        try
                        {
                            byte[] childImage = ImageToBytes(new Bitmap(CommonHelper.GetImgFromAccessory(lChildItemNCodeID, default(eAccessoryBillType), "")));
                            drChild["ChildItemImage"] = childImage;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            #endregion

            // An empty detail list becomes "0" so the price, sub-window, district and fan queries
            // still get a non-empty IN list.
            if (sInvoiceDetailIDs == "")
            {
                sInvoiceDetailIDs = "0";
            }
            DataView dvPrice = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID in (" + sInvoiceDetailIDs + ")");
            DataView dvSubWindow = WSSynCaller.DirectQuery("\r\nselect wd.WPDoorName,wd.InvoiceDetailID,nc.NCodeName \r\nfrom SMInvoiceDetailWPDoor wd\r\n\tinner join BDNCode nc on\r\n\t\tnc.NCodeItemID=wd.ItemNCodeID\r\nwhere wd.InvoiceDetailID in (" + sInvoiceDetailIDs + ")", null, ref iErr, ref eRt, ref sDsp, ref iRc);

            #region 玻璃设置及面积
            // One query loads every glass district for all listed details, filtered through the
            // door table. The area totals below are computed locally from this single result.
            DataView dvDistrict = WSSynCaller.DirectQuery(string.Format("select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,\r\n    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,\r\n    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, \r\n    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,\r\n    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,\r\n    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,\r\n    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,\r\n    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,\r\n    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,\r\n    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,\r\n    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle\r\nfrom dbo.SMInvoiceDetailWPDistrict d\r\nleft join dbo.SMInvoiceDetailWPDoor do on\r\n    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\nleft join MMItemBase bdi on\r\n\td.WPInnerGlassNCodeID = bdi.NCodeItemID\r\nleft join MMItemBase bdo on\r\n\td.WPOuterGlassNCodeID = bdo.NCodeItemID\r\nleft join MMItemBase bdd on\r\n\td.WPDoubleGlassNCodeID = bdd.NCodeItemID\r\nleft outer join MMItemBase ni on\r\n    ni.NCodeItemID = d.FittingItemNCodeID\r\nwhere\r\ndo.InvoiceDetailID in ({0})", sInvoiceDetailIDs), null, ref iErr, ref eRt, ref sDsp, ref iRc);
            if (dvDistrict != null)
            {
                foreach (DataRow drWindow in MainData.Rows)
                {
                    string sDetailID = drWindow["InvoiceDetailID"].ToString().Trim();
                    if (sDetailID == "")
                    {
                        continue;
                    }
                    // Sums district areas by name prefix: names starting with F count toward
                    // WPTotalFixArea and names starting with A toward WPTotalActivityArea. For
                    // example, F1 = 1.2, F2 = 0.8 and A1 = 0.5 give fix 2.0, activity 0.5 and
                    // total 2.5. With no match, Compute returns DBNull, which is stored as is but
                    // counts as 0 in the total.
                    object oFixArea = dvDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + sDetailID);
                    drWindow["WPTotalFixArea"] = oFixArea;
                    object oActivityArea = dvDistrict.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + sDetailID);
                    drWindow["WPTotalActivityArea"] = oActivityArea;
                    decimal dTotalArea = Convert.ToDecimal(oFixArea == DBNull.Value ? 0 : oFixArea) + Convert.ToDecimal(oActivityArea == DBNull.Value ? 0 : oActivityArea);
                    drWindow["WPTotalArea"] = dTotalArea;
                }
            }
            #endregion

            DataView dvFan = WSSynCaller.DirectQuery(string.Format("\r\nselect df.InvoiceDetailWPDistrictID,df.FanName,\r\ndf.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen\r\nfrom SMInvoiceDetailWPDistrictFan df\r\nleft join dbo.SMInvoiceDetailWPDistrict d on\r\n  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID\r\nleft join dbo.SMInvoiceDetailWPDoor do on\r\n  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID\r\nwhere\r\ndo.InvoiceDetailID in ({0})", sInvoiceDetailIDs), null, ref iErr, ref eRt, ref sDsp, ref iRc);

            // Runs only after MainData has been fully filled and before the extra tables are
            // attached to args.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            #region 报表数据源
            // Each non-null extra result is registered as a named report data source. Some are
            // also appended to the request's DataSet. Setting TableName before ToTable gives the
            // copy that name, while the BOM copy has a blank name and so receives a default one
            // from the DataSet. The fan size and sub-window tables are only registered.
            IReportParms reportParms = (IReportParms)args.ReportParms;
            DataSet dsReport = (DataSet)args.DataSource;
            if (dvPrice != null)
            {
                reportParms.AddDataSource("窗型固定活动价格表", null, dvPrice.Table, null);
                dvPrice.Table.TableName = "窗型固定活动价格表";
                dsReport.Tables.Add(dvPrice.ToTable());
            }
            if (dvBOMParm != null)
            {
                reportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, dtBOMParm, null);
                dtBOMParm.TableName = "";
                dsReport.Tables.Add(dtBOMParm.Copy());
            }
            if (dtFanSize != null)
            {
                reportParms.AddDataSource("窗扇尺寸", null, dtFanSize, null);
            }
            if (dvSubWindow != null)
            {
                reportParms.AddDataSource("子窗物料名", null, dvSubWindow.ToTable(), null);
            }
            if (dvDistrict != null)
            {
                reportParms.AddDataSource("玻璃设置", null, dvDistrict.Table, null);
                dvDistrict.Table.TableName = "玻璃设置";
                dsReport.Tables.Add(dvDistrict.ToTable());
            }
            if (dvFan != null)
            {
                reportParms.AddDataSource("扇信息", null, dvFan.Table, null);
                dvFan.Table.TableName = "扇主要信息";
                dsReport.Tables.Add(dvFan.ToTable());
            }
            #endregion
        }

        /// <summary>
        /// Fetches the child material rows for a comma-separated list of BOM header IDs through the
        /// paged query. The call status is passed to ParseDBReturn, and the view is returned
        /// whatever the status.
        /// </summary>
        private static DataView QueryBomParms(string sBOMHeaderIDs)
        {
            int err = default(int);
            enDataProxyError rt = default(enDataProxyError);
            string dsp = default(string);
            DataView dvBOMParm = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + sBOMHeaderIDs + ")", ref err, ref rt, ref dsp);
            WinFunction.ParseDBReturn(err, rt, dsp);
            return dvBOMParm;
        }

        /// <summary>
        /// Encodes the image as GIF into memory and returns the bytes, which is the format every
        /// picture column in the report receives.
        /// </summary>
        private static byte[] ImageToBytes(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Gif);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Looks up the first accessory with bill type 0, this bill ID and this file name, which is
        /// converted to a string with single quotes doubled. With no match, accessoryData is null
        /// and accessoryContent is empty. Otherwise only one output is filled: the binary
        /// AccessoryData when it is not DBNull, else the AccessoryContent text.
        /// </summary>
        public static void LoadAccessoryFile(long accessoryBillID, object accessoryFileName, out string accessoryContent, out byte[] accessoryData)
        {
            accessoryData = null;
            accessoryContent = "";
            byte accessoryBillType = 0;
            int err = default(int);
            enDataProxyError rt = default(enDataProxyError);
            string dsp = default(string);
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'", ref err, ref rt, ref dsp);
            WinFunction.ParseDBReturn(err, rt, dsp);
            if (dvAccessory.Count <= 0)
            {
                return;
            }
            if (dvAccessory[0]["AccessoryData"] != DBNull.Value)
            {
                accessoryData = dvAccessory[0]["AccessoryData"] as byte[];
                return;
            }
            accessoryContent = dvAccessory[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Same lookup as LoadAccessoryFile, but it returns only the AccessoryContent text, or null
        /// when no accessory matches.
        /// </summary>
        public static string LoadAccessoryContent(long accessoryBillID, object accessoryFileName)
        {
            byte accessoryBillType = 0;
            int err = default(int);
            enDataProxyError rt = default(enDataProxyError);
            string dsp = default(string);
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + accessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'", ref err, ref rt, ref dsp);
            WinFunction.ParseDBReturn(err, rt, dsp);
            if (dvAccessory.Count == 0)
            {
                return null;
            }
            return dvAccessory[0]["AccessoryContent"].ToString();
        }
    }
}
