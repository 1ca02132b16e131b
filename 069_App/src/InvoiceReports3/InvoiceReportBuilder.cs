/*
 * Prepares invoice print data for a report request: it builds report parameters, then widens the
 * first table of the request's data set with summary text, image, glass and door parameter columns
 * before handing the table to the report. BuildInvoiceReport drives the whole path. It first calls
 * BuildReportParameters, then fills the columns row by row, using GetAccessoryContent and
 * GetAccessoryData for stored pictures and GetBomParmView with QueryBomParmTables for door
 * parameters. ImageToBytes turns every picture into GIF bytes. Each column is created before any
 * value is written to it, and the table is registered as a data source only after all the filling
 * is done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using FastReport.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;

namespace InvoiceReports3
{
    /// <summary>
    /// 公共打印接口
    /// </summary>
    class InvoiceReportBuilder
    {
        /// <summary>
        /// 打印公共任务处理
        /// </summary>
        /// <param name="pArg"></param>
        public static void BuildInvoiceReport(object pArg)
        {
            RequestReportArgs args = pArg as RequestReportArgs;
            args.Handled = true;

            // 显示公司名称，登录人
            List<Parameter> pa = null;
            // The list starts empty. It gets the master record fields when the report comes from
            // an edit page, and then the company, login and employee names.
            BuildReportParameters(args, out pa);

            ParmDescFunction pdf = new ParmDescFunction();

            // The first table holds the invoice lines. Every column added below goes into it, so
            // the report reads everything from this one table.
            DataSet ds = args.DataSource as DataSet;
            DataTable InvoiceTable = ds.Tables[0];

            // Each accumulator becomes a newline-separated, numbered list over all detail rows.
            // The list is then copied into every row, so any report band can print the whole
            // summary.
            string detailDescription = "";
            string descAndAddMinusDesc = "";
            string addMinusDesc = "";
            string detailParmDescription = "";

            // Columns are added only when missing, so a data set that already carries them keeps
            // its schema and just gets new values.
            if (!InvoiceTable.Columns.Contains("DetailDescription_Total"))
                InvoiceTable.Columns.Add("DetailDescription_Total", typeof(string));
            if (!InvoiceTable.Columns.Contains("DoorPriceAddMinusDesc_Total"))
                InvoiceTable.Columns.Add("DoorPriceAddMinusDesc_Total", typeof(string));
            if (!InvoiceTable.Columns.Contains("DescriptionAndAddMinusDesc_Total"))
                InvoiceTable.Columns.Add("DescriptionAndAddMinusDesc_Total", typeof(string));
            if (!InvoiceTable.Columns.Contains("DetailParmDescription_Total"))
                InvoiceTable.Columns.Add("DetailParmDescription_Total", typeof(string));

            // 汇总明细描述、加减价描述及参数描述
            int seqNo = 1;
            // seqNo counts only rows with a non-blank InvoiceDetailID. For example, rows with IDs
            // A, blank, B give entries numbered 1 and 2, because the blank row is skipped before
            // the counter moves.
            foreach (DataRow dr in InvoiceTable.Rows)
            {
                string customBrand = dr["CustomBrand"].ToString().TrimEnd();
                string detailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string description = dr["Description"].ToString().TrimEnd();
                if (detailID == "")
                    continue;

                // The separator goes only before the second and later entries, so no list starts
                // with an empty line.
                if (detailDescription != "")
                    detailDescription += "\n";
                detailDescription = detailDescription + seqNo + "、 " + dr["Description"].ToString().TrimEnd();

                if (addMinusDesc != "")
                    addMinusDesc += "\n";
                addMinusDesc = addMinusDesc + seqNo + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd();

                if (descAndAddMinusDesc != "")
                    descAndAddMinusDesc += "\n";
                // Each combined entry puts the price add/minus text first and the description
                // second, joined by a full-width semicolon.
                descAndAddMinusDesc = descAndAddMinusDesc + seqNo + "、 " + dr["DoorPriceAddMinusDesc"].ToString().TrimEnd() + "；" + dr["Description"].ToString().TrimEnd();

                // A parameter entry is written only when the description or ParmDescription has
                // text, but seqNo still advances. If row 2 has neither, this list reads 1, 3 while
                // the other lists read 1, 2, 3.
                if (description != "" || dr["ParmDescription"].ToString().TrimEnd() != "")
                {
                    if (detailParmDescription != "")
                        detailParmDescription += "\n";
                    detailParmDescription = detailParmDescription + seqNo + "、 " + customBrand + "：" + description + ";" + dr["ParmDescription"].ToString().TrimEnd();
                }
                seqNo++;
            }

            // A second pass writes the finished totals into every row, including rows whose detail
            // ID was blank.
            foreach (DataRow dr in InvoiceTable.Rows)
            {
                dr["DetailParmDescription_Total"] = detailParmDescription;
                dr["DetailDescription_Total"] = detailDescription;
                dr["DoorPriceAddMinusDesc_Total"] = addMinusDesc;
                dr["DescriptionAndAddMinusDesc_Total"] = descAndAddMinusDesc;
            }
            // The report parameters are built from the args only after the total columns hold
            // their final text.
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            if (InvoiceTable.Rows.Count == 0)
            {
                // Button2 is the default answer. Answering No throws an exception with an empty
                // message, which stops the build before any images or queries run.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
            }

            // Picture columns are typed byte[] to hold the GIF bytes from ImageToBytes.
            // WPGlassInstallType is int and the other glass fields are strings.
            if (!InvoiceTable.Columns.Contains("InvoiceDetailImage"))
                InvoiceTable.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("InvoiceDetailGlassStyleImage"))
                InvoiceTable.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("GlassStyleDescription"))
                InvoiceTable.Columns.Add("GlassStyleDescription", typeof(string));
            if (!InvoiceTable.Columns.Contains("InvoiceItemImage"))
                InvoiceTable.Columns.Add("InvoiceItemImage", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("InvoiceItemDrawImage"))
                InvoiceTable.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("WmfWindowPic"))
                InvoiceTable.Columns.Add("WmfWindowPic", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("WmfWindowLockPic"))
                InvoiceTable.Columns.Add("WmfWindowLockPic", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("WmfVerticalViewPic"))
                InvoiceTable.Columns.Add("WmfVerticalViewPic", typeof(byte[]));
            if (!InvoiceTable.Columns.Contains("WPGlassDescription"))
                InvoiceTable.Columns.Add("WPGlassDescription", typeof(string));
            if (!InvoiceTable.Columns.Contains("WPGlassInstallType"))
                InvoiceTable.Columns.Add("WPGlassInstallType", typeof(int));
            if (!InvoiceTable.Columns.Contains("WPOuterGlassNCodeName"))
                InvoiceTable.Columns.Add("WPOuterGlassNCodeName", typeof(string));
            if (!InvoiceTable.Columns.Contains("WPInnerGlassNCodeName"))
                InvoiceTable.Columns.Add("WPInnerGlassNCodeName", typeof(string));
            if (!InvoiceTable.Columns.Contains("WPGlassSpaceWidth"))
                InvoiceTable.Columns.Add("WPGlassSpaceWidth", typeof(string));

            // 收集编码类参数的值，用于获取参数图片
            Dictionary<string, string> dicParmImage = new Dictionary<string, string>();
            DataTable dtParmCode = new DataTable();
            dtParmCode.Columns.Add("BOMParmName", typeof(string));
            dtParmCode.Columns.Add("NCodeName", typeof(string));
            List<string> lstImageColumn = new List<string>();
            foreach (DataColumn dc in InvoiceTable.Columns)
            {
                string colName = dc.ColumnName;
                // Columns whose names contain _C_ or _P_ are treated as code parameters. Each one
                // gets a companion column with the suffix "_图" to hold its picture.
                if (colName.Contains("_C_") || colName.Contains("_P_"))
                {
                    if (!lstImageColumn.Contains(colName + "_图"))
                        lstImageColumn.Add(colName + "_图");

                    foreach (DataRow dr in InvoiceTable.Rows)
                    {
                        string value = dr[colName].ToString().TrimEnd();
                        if (value == "")
                            continue;
                        string key = colName + "-" + value;
                        if (dicParmImage.ContainsKey(key))
                            continue;
                        dicParmImage.Add(key, "");
                        DataRow drCode = dtParmCode.NewRow();
                        drCode["BOMParmName"] = colName;
                        drCode["NCodeName"] = value;
                        dtParmCode.Rows.Add(drCode);
                        dtParmCode.AcceptChanges();
                    }
                }
            }
            // The companion columns are added after the loop because adding to
            // InvoiceTable.Columns while a foreach runs over it would fail on the next step of the
            // enumeration.
            foreach (string imageColumn in lstImageColumn)
            {
                if (!InvoiceTable.Columns.Contains(imageColumn))
                    InvoiceTable.Columns.Add(imageColumn, typeof(byte[]));
            }

            // The service is called only when at least one non-blank code value was found.
            if (dtParmCode.Rows.Count > 0)
            {
                DataTable inTable = new DataTable();
                inTable.Columns.Add("DTParmInfo", typeof(DataTable));
                inTable.Columns.Add("ParmImageValue", typeof(object));
                DataRow inRow = inTable.NewRow();
                inRow["DTParmInfo"] = dtParmCode;
                inTable.Rows.Add(inRow);
                inTable.AcceptChanges();

                int iErrorCode = 0;
                enDataProxyError eError = default(enDataProxyError);
                string strErrorMessage = "";
                int iErrorLevel = 0;
                DataView dvResult = null;
                DataSet ResultDs = null;
                inTable.TableName = "IN";
                inTable.AcceptChanges();
                string strMessage = "";
                int iMessageResult = 0;
                // The single IN row carries dtParmCode. The first result row's "@ParmImageValue"
                // is read as a dictionary that uses the same "column-value" keys as above.
                WSSynCaller.Execute(1001712, inTable, "", ref dvResult, ref ResultDs, ref iErrorCode, ref eError, ref strErrorMessage, ref iErrorLevel);
                WinFunction.ParseDBReturn(iErrorCode, eError, strErrorMessage, iErrorLevel, ref strMessage, out iMessageResult);

                // Pictures are filled only when the call reports no error and returns a row.
                // Otherwise the "_图" columns stay empty and the build goes on.
                if (iErrorCode == 0 && eError == default(enDataProxyError) && strErrorMessage == ""
                    && ResultDs != null && ResultDs.Tables.Count > 0 && ResultDs.Tables[0].Rows.Count > 0)
                {
                    object parmImageValue = ResultDs.Tables[0].Rows[0]["@ParmImageValue"];
                    if (parmImageValue != null)
                    {
                        dicParmImage = parmImageValue as Dictionary<string, string>;
                        foreach (DataColumn dc in InvoiceTable.Columns)
                        {
                            string colName = dc.ColumnName;
                            if (colName.Contains("_C_") || colName.Contains("_P_"))
                            {
                                foreach (DataRow dr in InvoiceTable.Rows)
                                {
                                    string value = dr[colName].ToString().TrimEnd();
                                    if (value == "")
                                        continue;
                                    string key = colName + "-" + value;
                                    if (!dicParmImage.ContainsKey(key))
                                        continue;
                                    // The decoded image is copied into a new Bitmap before
                                    // encoding. Both are disposed once the bytes are stored.
                                    Image image = TSCommonData.GetImageFromValue4DBMsg(dicParmImage[key]);
                                    if (image == null)
                                        continue;
                                    using (image)
                                    using (Bitmap bmp = new Bitmap(image))
                                        dr[colName + "_图"] = ImageToBytes(bmp);
                                }
                            }
                        }
                    }
                }
            }

            TSCommonData.SetSteelImage(InvoiceTable);

            // Each row gets its stored pictures, its door glass data and its glass style
            // description, in that order.
            foreach (DataRow dr1 in InvoiceTable.Rows)
            {
                string id = dr1["InvoiceDetailID"].ToString().TrimEnd();
                // A null ItemNCodeID becomes 0, and that 0 is then used as the bill ID for the
                // item picture lookup.
                long NCodeitemid = dr1["ItemNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(dr1["ItemNCodeID"]);
                if (id != "")
                {
                    // The detail ID doubles as the accessory bill ID. Convert.ToInt64 throws if
                    // the ID text is not numeric.
                    long BomstructLineHeaderID = Convert.ToInt64(id);
                    //门结构视图
                    string picPath = GetAccessoryContent(BomstructLineHeaderID, "2");
                    Image image = TSCommonData.GetImageFromValue4DBMsg(picPath);
                    if (image != null)
                    {
                        using (image)
                        using (Bitmap bmp = new Bitmap(image))
                            dr1["InvoiceDetailImage"] = ImageToBytes(bmp);
                    }

                    //玻璃样式图
                    picPath = GetAccessoryContent(BomstructLineHeaderID, "3");
                    image = TSCommonData.GetImageFromValue4DBMsg(picPath);
                    if (image != null)
                    {
                        using (image)
                        using (Bitmap bmp = new Bitmap(image))
                            dr1["InvoiceDetailGlassStyleImage"] = ImageToBytes(bmp);
                    }

                    string savePicPath;
                    byte[] obj;
                    Get_ItemImage:
                    GetAccessoryData(NCodeitemid, "1", out savePicPath, out obj);
                    if (obj == null)
                        image = TSCommonData.GetImageFromValue4DBMsg(savePicPath);
                    else
                        image = CommonFuntion.GetImageFromZippedBytes(obj);
                    if (image != null)
                    {
                        using (image)
                        using (Bitmap bmp = new Bitmap(image))
                            dr1["InvoiceItemImage"] = ImageToBytes(bmp);
                    }

                    GetAccessoryData(BomstructLineHeaderID, "4", out savePicPath, out obj);
                    if (obj == null)
                        image = TSCommonData.GetImageFromValue4DBMsg(savePicPath);
                    else
                        image = CommonFuntion.GetImageFromZippedBytes(obj);
                    if (image != null)
                    {
                        using (image)
                        using (Bitmap bmp = new Bitmap(image))
                            dr1["InvoiceItemDrawImage"] = ImageToBytes(bmp);
                    }
                }

                // 获取门的玻璃信息
                int iQueryErrorCode = 0;
                enDataProxyError eQueryError = default(enDataProxyError);
                string strQueryErrorMessage = "";
                int iQueryErrorLevel = 0;
                long invoiceDetailID;
                long.TryParse(dr1["InvoiceDetailID"].ToString(), out invoiceDetailID);
                // Only the text of a parsed long is appended to the SQL, so the filter value is
                // always numeric.
                string strSql = "\r\nselect sdw.*,(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,\r\n(select b.NCodeName from MMItemBase b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName\r\n from SMInvoiceDetailWPDoorInfo sdw\r\ninner join SMInvoiceDetail sd on \r\nsdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID\r\nwhere sd.InvoiceDetailID=\r\n" + invoiceDetailID.ToString();
                DataView resultParmValue = WSSynCaller.DirectQuery(strSql, null, ref iQueryErrorCode, ref eQueryError, ref strQueryErrorMessage, ref iQueryErrorLevel);
                WinFunction.ParseDBReturn(iQueryErrorCode, eQueryError, strQueryErrorMessage);
                // Only the first result row is used. A null GlassInstallType stays DBNull, and any
                // other value is assigned as a string that the int column must convert.
                if (resultParmValue != null && resultParmValue.Count > 0)
                {
                    dr1["WPGlassDescription"] = resultParmValue[0]["GlassDescription"].ToString();
                    dr1["WPGlassInstallType"] = resultParmValue[0]["GlassInstallType"] == DBNull.Value ? (object)DBNull.Value : resultParmValue[0]["GlassInstallType"].ToString();
                    dr1["WPOuterGlassNCodeName"] = resultParmValue[0]["WPOuterGlassNCodeName"].ToString();
                    dr1["WPInnerGlassNCodeName"] = resultParmValue[0]["WPInnerGlassNCodeName"].ToString();
                    dr1["WPGlassSpaceWidth"] = resultParmValue[0]["GlassSpaceWidth"].ToString();
                }

                // 玻璃样式描述
                DataView dvDoorParm = SMCommonFunction.BOMDoorParm() as DataView;
                dvDoorParm.RowFilter = "ParmCodeContent = 15";
                // continue here only skips the glass style description for this row, since this is
                // the last step of the loop body.
                if (dvDoorParm.Count <= 0)
                    continue;
                string glassColName = dvDoorParm[0]["ColumnName"].ToString().TrimEnd();
                if (!InvoiceTable.Columns.Contains(glassColName))
                    continue;
                string glassStyleValue = dr1[glassColName].ToString().TrimEnd();
                dr1["GlassStyleDescription"] = pdf.GetParmDescription(2017, glassStyleValue);
            }

            // 数据源中没有门参数列时，获取门所有参数信息及参数显示值
            bool hasDoorParm = false;
            foreach (DataColumn dc in InvoiceTable.Columns)
            {
                if (dc.ColumnName.StartsWith("DoorParm_"))
                {
                    hasDoorParm = true;
                    break;
                }
            }
            if (!hasDoorParm)
            {
                // Header IDs are collected in table row order, skipping nulls and keeping
                // duplicates. That keeps the view rows in the same order as these table rows.
                List<string> lstHeaderID = new List<string>();
                int rowCount = InvoiceTable.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow dr = InvoiceTable.Rows[i];
                    if (dr["BOMHeaderID"] == DBNull.Value)
                        continue;
                    lstHeaderID.Add(dr["BOMHeaderID"].ToString());
                }

                DataView dvParm = GetBomParmView(lstHeaderID);
                if (dvParm != null && dvParm.Count > 0)
                {
                    for (int i = 0; i < dvParm.Table.Columns.Count; i++)
                    {
                        DataColumn dc = dvParm.Table.Columns[i];
                        if (!InvoiceTable.Columns.Contains(dc.ColumnName))
                            InvoiceTable.Columns.Add(dc.ColumnName, dc.DataType);
                    }

                    // The merge walks the view with one forward-only index. It relies on the view
                    // rows following the table order, which holds because GetBomParmView builds
                    // one row per collected ID in that order. For headers 5, 7, 5 the index steps
                    // 0, 1, 2.
                    int viewIndex = 0;
                    int viewHeaderID = Convert.ToInt32(dvParm[viewIndex]["BOMHeaderID"]);
                    for (int i = 0; i < InvoiceTable.Rows.Count; i++)
                    {
                        DataRow dr = InvoiceTable.Rows[i];
                        if (dr["BOMHeaderID"] == DBNull.Value)
                            continue;
                        int rowHeaderID = Convert.ToInt32(dr["BOMHeaderID"]);
                        while (viewHeaderID != rowHeaderID && viewIndex + 1 < dvParm.Count)
                        {
                            viewIndex++;
                            viewHeaderID = Convert.ToInt32(dvParm[viewIndex]["BOMHeaderID"]);
                        }
                        // If no matching view row lies ahead, the row is left without parameters.
                        // The index then stays on the last view row, so later rows can only match
                        // that row.
                        if (rowHeaderID != viewHeaderID)
                            continue;

                        DataRow drParm = dvParm[viewIndex].Row;
                        // Every view column is copied, including BOMHeaderID itself.
                        for (int j = 0; j < dvParm.Table.Columns.Count; j++)
                        {
                            string colName = dvParm.Table.Columns[j].ColumnName;
                            dr[colName] = drParm[colName];
                        }
                    }
                }
            }

            // The data source is built from the args first. Then this filled table is added under
            // the report's first data name, and its business object mapping is ensured.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, InvoiceTable, null);
            TableBizObjMapper.EnsureTableBizObj(args, InvoiceTable);
        }

        #region 工具方法列表区
        /// <summary>
        /// 获取门参数值视图
        /// </summary>
        private static DataView GetBomParmView(List<string> lstHeaderID)
        {
            // Only the display table is returned as its default view. The per-header value tables
            // are built but not passed on.
            DataTable dtAllDisplay;
            Dictionary<long, DataTable> dicParmValue;
            QueryBomParmTables(lstHeaderID, out dtAllDisplay, out dicParmValue);
            return dtAllDisplay.DefaultView;
        }

        /// <summary>
        /// 图片转换为字节数组
        /// </summary>
        private static byte[] ImageToBytes(object image)
        {
            // The object must be an Image. It is always encoded as GIF, and the stream is closed
            // even when Save throws.
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                ((Image)image).Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// 获取附件保存的内容
        /// </summary>
        /// <param name="billID">单据ID</param>
        /// <param name="fileName">附件文件名</param>
        /// <returns></returns>
        public static string GetAccessoryContent(long billID, object fileName)
        {
            // Attachments are queried with bill type 0 and an exact file name, with single quotes
            // in the name doubled. The first match's AccessoryContent is returned, or null when
            // nothing matches.
            byte billType = 0;
            int iErrorCode = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strErrorMessage = "";
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + billID + " and AccessoryBillType =" + billType + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'",
                ref iErrorCode, ref eError, ref strErrorMessage);
            WinFunction.ParseDBReturn(iErrorCode, eError, strErrorMessage);
            if (dvAccessory.Count == 0)
                return null;
            return dvAccessory[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 获取附件数据
        /// </summary>
        /// <param name="billID">单据ID</param>
        /// <param name="fileName">附件文件名</param>
        /// <param name="savePath">保存的内容</param>
        /// <param name="info">附件</param>
        public static void GetAccessoryData(long billID, object fileName, out string savePath, out byte[] info)
        {
            // The outputs start as null and "", so a missing attachment returns both empty. When
            // AccessoryData is present only info is set, and savePath stays "".
            info = null;
            savePath = "";
            byte billType = 0;
            int iErrorCode = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strErrorMessage = "";
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + billID + " and AccessoryBillType =" + billType + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'",
                ref iErrorCode, ref eError, ref strErrorMessage);
            WinFunction.ParseDBReturn(iErrorCode, eError, strErrorMessage);
            if (dvAccessory.Count <= 0)
                return;
            if (dvAccessory[0]["AccessoryData"] != DBNull.Value)
            {
                info = dvAccessory[0]["AccessoryData"] as byte[];
            }
            else
            {
                savePath = dvAccessory[0]["AccessoryContent"].ToString();
            }
        }

        /// <summary>
        /// 获取门所有参数信息及参数显示值
        /// </summary>
        public static void QueryBomParmTables(List<string> lstHeaderID, out DataTable dtAllDisplay, out Dictionary<long, DataTable> dicParmValue)
        {
            // The outputs are created empty up front, so an empty service result still returns an
            // empty table and dictionary.
            dtAllDisplay = new DataTable();
            dicParmValue = new Dictionary<long, DataTable>();
            string headerIDs = "";
            // IDs are joined with commas, for example ["5","7"] becomes "5,7".
            for (int i = 0; i < lstHeaderID.Count; i++)
            {
                if (headerIDs != "")
                    headerIDs += ",";
                headerIDs += lstHeaderID[i];
            }

            DataTable inTable = new DataTable("IN");
            inTable.Columns.Add("SessionID", typeof(long));
            inTable.Columns.Add("LoginName", typeof(string));
            inTable.Columns.Add("BOMHeaderIDstr", typeof(string));
            inTable.Columns.Add("DTAllParm", typeof(DataTable));
            inTable.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow inRow = inTable.NewRow();
            // Only BOMHeaderIDstr is set in the request row. The other request columns are left
            // null.
            inRow["BOMHeaderIDstr"] = headerIDs;
            inTable.Rows.Add(inRow);
            inTable.AcceptChanges();

            int iErrorCode = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strErrorMessage = "";
            int iErrorLevel = 0;
            DataView dvResult = null;
            DataSet toReturnDS = null;
            string strMessage = "";
            int iMessageResult = 0;
            WSSynCaller.Execute(1000113, inTable, "", ref dvResult, ref toReturnDS, ref iErrorCode, ref eError, ref strErrorMessage, ref iErrorLevel);
            WinFunction.ParseDBReturn(iErrorCode, eError, strErrorMessage, iErrorLevel, ref strMessage, out iMessageResult);
            // Unlike the parameter image call, any error here throws with the parsed message. That
            // aborts the whole report build.
            if (iErrorCode != 0 || eError != default(enDataProxyError) || strErrorMessage != "")
                throw new Exception(strMessage);

            if (toReturnDS != null && toReturnDS.Tables.Count > 0 && toReturnDS.Tables[0].Rows.Count > 0)
            {
                DataTable dtAllParm = toReturnDS.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvValue = new DataView(toReturnDS.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                // Only parameters with ParamType 0 and a non-zero IsDisplay become display
                // columns.
                DataRow[] parmRows = dtAllParm.Select("ParamType = 0 and IsDisplay <> 0");
                dtAllDisplay.Columns.Add("BOMHeaderID", typeof(long));
                // One display row is added per listed ID, duplicates included. The value table for
                // an ID is stored only the first time that ID is seen.
                foreach (string sheaderID in lstHeaderID)
                {
                    //添加新结果集
                    DataRow drDisplay = dtAllDisplay.NewRow();
                    drDisplay["BOMHeaderID"] = sheaderID;
                    dtAllDisplay.Rows.Add(drDisplay);
                    dvValue.RowFilter = "BOMHeaderID = " + sheaderID;
                    if (!dicParmValue.ContainsKey(Convert.ToInt32(sheaderID)))
                        dicParmValue.Add(Convert.ToInt32(sheaderID), dvValue.ToTable());
                }
                dtAllDisplay.AcceptChanges();

                foreach (DataRow prow in parmRows)
                {
                    string colName = prow["ColumnName"].ToString().TrimEnd();
                    Int64 doorParmID = Convert.ToInt64(prow["BOMDoorParmID"]);
                    //添加新结果集各类型值
                    if (!dtAllDisplay.Columns.Contains(colName))
                    {
                        dtAllDisplay.Columns.Add(colName, typeof(string));
                        foreach (DataRow drItem in dtAllDisplay.Rows)
                        {
                            // Each cell takes the first value row matching both the parameter and
                            // the header. With no match the cell stays DBNull.
                            dvValue.RowFilter = "BOMDoorParmID=" + doorParmID.ToString() + " and BOMHeaderID=" + drItem["BOMHeaderID"].ToString();
                            if (dvValue.Count > 0)
                                drItem[colName] = dvValue[0]["BOMDoorParmValue"];
                        }
                    }
                }
            }
        }

        internal static void BuildReportParameters(object pArg, out List<Parameter> paList)
        {
            RequestReportArgs args = pArg as RequestReportArgs;
            paList = new List<Parameter>();

            // Master fields are added only for reports opened from an edit page that have a master
            // row. The fixed parameters are always added afterward.
            if (args.ReportIsFromEditPage && args.MTRecordDR != null)
            {
                AddDataRowParameters(args.MTRecordDR, args.DTFieldConfig, paList);
            }
            GenerateParameters(args, paList);
        }

        internal static void AddDataRowParameters(object mtRecord, object fieldConfig, List<Parameter> paList)
        {
            DataRow drMT = mtRecord as DataRow;
            DataTable dtField = fieldConfig as DataTable;
            // Each master column becomes one parameter, except names starting with "_". The
            // caption from the field config is used when one exists, otherwise the column name.
            DataColumnCollection drcMT = drMT.Table.Columns;
            foreach (DataColumn dc in drcMT)
            {
                if (dc.ColumnName.StartsWith("_"))
                    continue;
                //从DataTable中找出适当的ChineseName
                string name = "";
                // The column name is placed inside quotes in a DataTable filter expression to find
                // its caption.
                DataRow[] dr1 = dtField.Select("FieldName='" + dc.ColumnName + "'");
                if (dr1.Length > 0)
                {
                    name = dr1[0]["FieldCaption"].ToString().Trim();
                }
                if (name == "")
                    name = dc.ColumnName;
                //假如已经有了，那就反复试，直到没有为止
                if (IsExist(paList, name))
                {
                    string tempName = name + "(" + dc.ColumnName + ")";
                    int index = 1;
                    while (IsExist(paList, tempName))
                    {
                        tempName = name + index.ToString() + "(" + dc.ColumnName + ")";
                        index++;
                    }
                    name = tempName;

                }
                Parameter p = new Parameter(name);
                p.DataType = dc.DataType;
                p.Value = drMT[dc];
                // Description keeps the raw column name, since the displayed name may be a caption
                // or a renamed variant.
                p.Description = dc.ColumnName;

                paList.Add(p);
            }
        }

        /// <summary>
        /// 判断条件是否已存在
        /// </summary>
        /// <param name="paraList"></param>
        /// <param name="paraName"></param>
        /// <returns></returns>
        private static bool IsExist(List<Parameter> paraList, object paraName)
        {
            // Names are compared ignoring case under the current culture, scanning the whole list.
            foreach (Parameter p in paraList)
            {
                if (p.Name.Equals((string)paraName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;

        }

        private static void GenerateParameters(object pArg, List<Parameter> paList)
        {
            RequestReportArgs args = pArg as RequestReportArgs;
            string name = "公司名称（本公司）";

            // Each fixed parameter is added only if its name is free. Master fields are added
            // first, so a field whose caption equals one of these names keeps that name, and the
            // fixed value is not added.
            if (!IsExist(paList, name))
            {
                Parameter p = new Parameter(name);
                p.DataType = typeof(System.String);
                p.Value = args.CompanyName;

                paList.Add(p);


            }

            name = "登录名";
            if (!IsExist(paList, name))
            {
                Parameter p = new Parameter(name);
                p.DataType = typeof(System.String);
                p.Value = ZalveZa.AppConfig.Settings.LoginName;

                paList.Add(p);

            }

            name = "登录职员名";

            if (!IsExist(paList, name))
            {
                Parameter p = new Parameter(name);
                p.DataType = typeof(System.String);
                p.Value = ZalveZa.AppConfig.Settings.LoginEmployeeName;

                paList.Add(p);


            }

        }
        #endregion
    }
}
