/*
 * Builds the data sources for an invoice report from the first table of the request arguments. It
 * keeps the rows that carry an InvoiceDetailID, or all rows if the user confirms, and adds image
 * and description columns to them. It then fills those columns from parameter images, accessory
 * files and barcodes, one row at a time. While walking the rows it builds comma-separated lists of
 * detail IDs and distinct BOM header IDs, and the later child-item, price, glass and fan queries
 * depend on those lists, so that loop must run first. LoadAccessoryFile and GetAccessoryContent
 * read accessory rows by bill ID and file name, and ImageToBytesAndDispose turns every loaded
 * image into GIF bytes for the report's byte[] columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using App.TableMapping;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace InvoiceReports8
{
    /// <summary>
    /// Holds no fields and only static methods, so calls share no state beyond the tables passed
    /// in.
    /// </summary>
    internal class InvoiceReportBuilder
    {
        #region 组装发货单报表数据源
        /// <summary>
        /// 组装发货单报表数据源
        /// </summary>
        /// <param name="e">参数信息</param>
        public static void BuildInvoiceReport(Object e)
        {
            // The argument must be a RequestReportArgs whose ReportParms is an IReportParms;
            // otherwise these casts throw InvalidCastException.
            RequestReportArgs args = (RequestReportArgs)e;
            IReportParms reportParms = (IReportParms)args.ReportParms;

            // Set before any work, so Handled stays true even when the method throws later, for
            // example when the user declines the prompt below.
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // ToTable returns a new table, so the columns added below change only that copy; in
            // the fallback case temp is the source table itself, and the columns are added to it.
            DataTable dtSnCode = args.DataSource.Tables[0];
            DataView dvSelected = new DataView(dtSnCode);
            dvSelected.RowFilter = "InvoiceDetailID is not null";
            DataTable temp = dvSelected.ToTable();

            // An empty filtered table means no row has a detail ID; the prompt defaults to the
            // second button, and answering No aborts the whole build by throwing an exception with
            // an empty message.
            if (temp.Rows.Count == 0)
            {
                if (System.Windows.Forms.DialogResult.No == WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", System.Windows.Forms.MessageBoxDefaultButton.Button2))
                    throw new Exception("");
                temp = dtSnCode;
            }

            #region 添加图片列
            // Each column is added only when missing, because adding a name that already exists
            // throws DuplicateNameException.
            if (!temp.Columns.Contains("InvoiceDetailGlassStyleImage"))
                temp.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            if (!temp.Columns.Contains("InvoiceDetailImage"))
                temp.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            if (!temp.Columns.Contains("InvoiceItemImage"))
                temp.Columns.Add("InvoiceItemImage", typeof(byte[]));
            if (!temp.Columns.Contains("GlassStyleDescription"))
                temp.Columns.Add("GlassStyleDescription", typeof(string));
            if (!temp.Columns.Contains("InvoiceItemDrawImage"))
                temp.Columns.Add("InvoiceItemDrawImage", typeof(byte[]));
            #endregion

            #region 添加新增属性列
            // Used at first as a set of "column-value" keys so that each distinct pair is sent
            // only once; it is replaced later by the dictionary the service returns.
            Dictionary<string, string> dicParmImage = new Dictionary<string, string>();
            // One row per distinct parameter column and trimmed value, sent as the request to the
            // service.
            DataTable tempNCoe = new DataTable();
            tempNCoe.Columns.Add("BOMParmName", typeof(string));
            tempNCoe.Columns.Add("NCodeName", typeof(string));
            // Names of the image columns to add, one per parameter column, formed as the column
            // name plus "_图".
            List<String> lstTitle = new List<string>();

            // Example: a column X_C_1 whose rows hold "12 ", "12" and "" gives a single key
            // "X_C_1-12" and a single tempNCoe row; the empty value is skipped.
            foreach (DataColumn dc in temp.Columns)
            {
                string m = dc.ColumnName;
                if (m.Contains("_C_") || m.Contains("_P_"))
                {
                    if (!lstTitle.Contains(m + "_图"))
                        lstTitle.Add(m + "_图");

                    foreach (DataRow dr in temp.Rows)
                    {
                        string strValue = dr[m].ToString().TrimEnd();
                        if (strValue == "")
                            continue;
                        if (dicParmImage.ContainsKey(m + "-" + strValue))
                            continue;

                        dicParmImage.Add(m + "-" + strValue, "");
                        DataRow drNCoe = tempNCoe.NewRow();
                        drNCoe["BOMParmName"] = m;
                        drNCoe["NCodeName"] = strValue;
                        tempNCoe.Rows.Add(drNCoe);
                        tempNCoe.AcceptChanges();
                    }
                }
            }

            // The columns are added after the loop because changing temp.Columns while enumerating
            // it would throw InvalidOperationException.
            foreach (string strTitle in lstTitle)
            {
                if (!temp.Columns.Contains(strTitle))
                    temp.Columns.Add(strTitle, typeof(Byte[]));
            }
            #endregion

            #region 属性图片
            // The service call is skipped when no parameter column has a non-empty value.
            if (tempNCoe.Rows.Count > 0)
            {
                // The request is a one-row table named "IN" that carries the pair table in
                // DTParmInfo and leaves ParmImageValue empty.
                DataTable dt = new DataTable();
                dt.Columns.Add("DTParmInfo", typeof(DataTable));
                dt.Columns.Add("ParmImageValue", typeof(Object));
                DataRow drParm = dt.NewRow();
                drParm["DTParmInfo"] = tempNCoe;
                dt.Rows.Add(drParm);
                dt.AcceptChanges();
                dt.TableName = "IN";
                dt.AcceptChanges();

                DataView dvOut = default(DataView);
                DataSet dvini = default(DataSet);
                int iResult = default(int);
                enDataProxyError ideno = default(enDataProxyError);
                string sqlerrtest = default(string);
                int affrowstest = default(int);
                string strMessage = default(string);
                int iMessage;
                WSSynCaller.Execute(1001712, dt, "", ref dvOut, ref dvini, ref iResult, ref ideno, ref sqlerrtest, ref affrowstest);
                WinFunction.ParseDBReturn(iResult, ideno, sqlerrtest, affrowstest, ref strMessage, out iMessage);

                // Images are applied only when the call reports no result code, no proxy error and
                // no SQL error text, and returns at least one row.
                if (iResult == 0 && ideno == default(enDataProxyError) && sqlerrtest == ""
                    && dvini != null && dvini.Tables.Count > 0 && dvini.Tables[0].Rows.Count > 0)
                {
                    // Expected to hold a dictionary keyed by the same "column-value" format built
                    // above, which maps to the stored image value.
                    object objImage = dvini.Tables[0].Rows[0]["@ParmImageValue"];
                    if (objImage != null)
                    {
                        dicParmImage = objImage as Dictionary<string, string>;

                        // This second pass writes into the m + "_图" columns that lstTitle created;
                        // rows whose value has no key, or whose value decodes to null, keep
                        // DBNull.
                        foreach (DataColumn dc in temp.Columns)
                        {
                            string m = dc.ColumnName;
                            if (!m.Contains("_C_") && !m.Contains("_P_"))
                                continue;

                            foreach (DataRow dr in temp.Rows)
                            {
                                string strValue = dr[m].ToString().TrimEnd();
                                if (strValue == "")
                                    continue;
                                if (!dicParmImage.ContainsKey(m + "-" + strValue))
                                    continue;

                                Image imgParm = (Image)TSCommonData.GetImageFromValue4DBMsg(dicParmImage[m + "-" + strValue]);
                                if (imgParm == null)
                                    continue;

                                // The decoded image is disposed inside ImageToBytesAndDispose, so
                                // it is not used after this line.
                                dr[m + "_图"] = ImageToBytesAndDispose(imgParm);
                            }
                        }
                    }
                }
            }
            #endregion

            TSCommonData.SetSteelImage(temp);

            ParmDescFunction parmDescFun = new ParmDescFunction();
            // Comma-separated list of distinct BOM header IDs, built during the row loop for the
            // child-item query.
            string strBOMHeaderID = "";

            if (!temp.Columns.Contains("InvoiceSNCodeByte"))
                temp.Columns.Add("InvoiceSNCodeByte", typeof(byte[]));

            #region 出图
            // Comma-separated list of every processed detail ID, duplicates included, used in the
            // IN clauses of the later queries.
            string strInvoiceDetailID = "";
            foreach (DataRow dr in temp.Rows)
            {
                // Every row must have DetailDescription, BOMHeaderID, InvoiceDetailID, ItemNCodeID
                // and InvoiceSNCode columns, or these lookups throw ArgumentException.
                dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();
                string currentBOMHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                string currentInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string currentItemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();
                string currentInvDetailScode = dr["InvoiceSNCode"].ToString().TrimEnd();

                // A row without a detail ID or item ID gets no images and no barcode, and is left
                // out of both ID lists; non-numeric IDs make Convert.ToInt64 throw
                // FormatException.
                if (String.IsNullOrWhiteSpace(currentInvoiceDetailID))
                    continue;
                if (String.IsNullOrWhiteSpace(currentItemNCodeID))
                    continue;

                long lInvoiceDetailID = Convert.ToInt64(currentInvoiceDetailID);
                long lItemNCodeID = Convert.ToInt64(currentItemNCodeID);

                // Accessory files "2", "3" and "4" are looked up by the detail ID, and file "1" by
                // the item ID; GetAccessoryContent returns null when no row exists.
                Image imgDetail = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lInvoiceDetailID, "2"));
                if (imgDetail != null)
                    dr["InvoiceDetailImage"] = ImageToBytesAndDispose(imgDetail);

                Image imgItem = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lItemNCodeID, "1"));
                if (imgItem != null)
                    dr["InvoiceItemImage"] = ImageToBytesAndDispose(imgItem);

                string strDrawContent;
                byte[] byteDrawData;
                // A drawing may be stored either as zipped bytes or as text content; the bytes
                // take precedence, and the text is decoded only when no bytes came back.
                LoadAccessoryFile(lInvoiceDetailID, "4", out strDrawContent, out byteDrawData);
                Image imgDraw;
                if (byteDrawData != null)
                    imgDraw = (Image)CommonFuntion.GetImageFromZippedBytes(byteDrawData);
                else
                    imgDraw = (Image)TSCommonData.GetImageFromValue4DBMsg(strDrawContent);
                if (imgDraw != null)
                    dr["InvoiceItemDrawImage"] = ImageToBytesAndDispose(imgDraw);

                Image imgGlassStyle = (Image)TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(lInvoiceDetailID, "3"));
                if (imgGlassStyle != null)
                    dr["InvoiceDetailGlassStyleImage"] = ImageToBytesAndDispose(imgGlassStyle);

                #region 玻璃样式说明
                // Looked up again for every row; the parameter row found by the filter names the
                // column whose value is passed with 2017 to get the description, and nothing is
                // written when that column is missing from temp.
                DataView dvDoorParm = (DataView)SMCommonFunction.BOMDoorParm();
                dvDoorParm.RowFilter = "ParmCodeContent = 15";
                if (dvDoorParm.Count > 0)
                {
                    string strParmColumn = dvDoorParm[0]["ColumnName"].ToString().TrimEnd();
                    if (temp.Columns.Contains(strParmColumn))
                    {
                        string strParmValue = dr[strParmColumn].ToString().TrimEnd();
                        dr["GlassStyleDescription"] = parmDescFun.GetParmDescription(2017, strParmValue);
                    }
                }
                #endregion

                // A barcode image is generated only for a non-empty serial code; otherwise the
                // column stays DBNull.
                if (currentInvDetailScode != "")
                    dr["InvoiceSNCodeByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(currentInvDetailScode);

                // Example: detail IDs 5 and then 7 give "5,7".
                if (strInvoiceDetailID != "")
                    strInvoiceDetailID = strInvoiceDetailID + ",";
                strInvoiceDetailID = strInvoiceDetailID + lInvoiceDetailID;

                if (currentBOMHeaderID == "")
                    continue;
                long lBOMHeaderID;
                if (!long.TryParse(currentBOMHeaderID, out lBOMHeaderID))
                    continue;
                // Wrapping the list in commas matches whole IDs only: with the list "12,3",
                // checking 2 tests ",12,3," for ",2," and finds nothing, so 2 is added.
                if (("," + strBOMHeaderID + ",").Contains("," + lBOMHeaderID + ","))
                    continue;
                if (strBOMHeaderID != "")
                    strBOMHeaderID = strBOMHeaderID + ",";
                strBOMHeaderID = strBOMHeaderID + lBOMHeaderID;
            }
            #endregion

            #region 子物料明细
            DataView dvBOMParm = null;
            DataTable dtBOMParm = null;
            // The child-item table is built only when at least one row has a numeric BOM header
            // ID.
            if (strBOMHeaderID != "")
            {
                dvBOMParm = QueryBomParmsView(strBOMHeaderID);
                if (dvBOMParm != null)
                {
                    dtBOMParm = dvBOMParm.Table;

                    // Every column of temp is added to the child table so that each child row can
                    // carry its parent invoice row's values; a column both tables already share
                    // keeps the child table's type.
                    foreach (DataColumn dc in temp.Columns)
                    {
                        if (dtBOMParm.Columns.Contains(dc.ColumnName))
                            continue;
                        dtBOMParm.Columns.Add(dc.ColumnName, dc.DataType);
                    }
                    if (!dtBOMParm.Columns.Contains("ChildItemDescription"))
                        dtBOMParm.Columns.Add("ChildItemDescription", typeof(string));
                    if (!dtBOMParm.Columns.Contains("ChildItemImage"))
                        dtBOMParm.Columns.Add("ChildItemImage", typeof(byte[]));

                    // Child rows are matched to each invoice row by BOM header; when several
                    // invoice rows share a header, the child rows end up holding the values of the
                    // last of them.
                    foreach (DataRow dr in temp.Rows)
                    {
                        string strBomHeaderId = dr["BOMHeaderID"].ToString().TrimEnd();
                        if (strBomHeaderId != "")
                        {
                            dvBOMParm.RowFilter = "BOMHeaderID = " + strBomHeaderId;

                            foreach (DataRowView drv in dvBOMParm)
                            {
                                // Copied before the parent columns overwrite the child rows, so
                                // ChildItemDescription keeps the child's own Description even if
                                // temp also has a Description column.
                                drv["ChildItemDescription"] = drv["Description"];
                                foreach (DataColumn dc in temp.Columns)
                                {
                                    if (!dtBOMParm.Columns.Contains(dc.ColumnName))
                                        continue;
                                    drv[dc.ColumnName] = dr[dc.ColumnName];
                                }
                            }
                        }
                    }

                    #region  图片处理
                    // Only rows with a non-zero ChildItemNCodeID get an image, and a DBNull ID
                    // counts as 0.
                    foreach (DataRow dr in dtBOMParm.Rows)
                    {
                        long lAccesoryBillID = dr["ChildItemNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dr["ChildItemNCodeID"]);
                        if (lAccesoryBillID != 0)
                        {
                            try
                            {
                                // A null image or a failed load or conversion throws here; the
                                // exception is swallowed and that row's ChildItemImage stays
                                // DBNull.
                                byte[] byteImg = ImageToBytesAndDispose((Image)CommonHelper.GetImgFromAccessory(lAccesoryBillID, eAccessoryBillType.NCodeImg, ""));
                                dr["ChildItemImage"] = byteImg;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion

            // The "0" keeps the IN clauses below from becoming "in ()" when no row was processed.
            if (strInvoiceDetailID == "")
                strInvoiceDetailID = "0";

            #region 窗型固定活动价格表
            DataView dvPrice = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1026200, "InvoiceDetailID in (" + strInvoiceDetailID + ")");
            #endregion

            #region 玻璃属性表
            int iGlassResult = 0;
            enDataProxyError iGlassError = default(enDataProxyError);
            string strGlassError = "";
            int iGlassRows = 0;
            // ActivityGlassCount and ActivityGauzeCount default to 0; because the WHERE clause
            // filters on the door table, districts without a matching door row are dropped despite
            // the left join.
            DataView dvImageInvDetail = WSSynCaller.DirectQuery(String.Format(@"
select d.*,
    do.WPDoorName,  
    bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
    bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,  
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,
    isnull(d.ActivityGlassCount,0) as ActivityGlassCount,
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
do.InvoiceDetailID in ({0})", strInvoiceDetailID), null, ref iGlassResult, ref iGlassError, ref strGlassError, ref iGlassRows);
            #endregion

            #region 扇信息
            int iFanResult = 0;
            enDataProxyError iFanError = default(enDataProxyError);
            string strFanError = "";
            int iFanRows = 0;
            // Returns only fans whose district's door belongs to one of the listed invoice
            // details.
            DataView dvInVoiceDistrictFan = WSSynCaller.DirectQuery(String.Format(@"
select df.InvoiceDetailWPDistrictID,df.FanName,
df.FanType,df.FanWidth,df.FanHeight,df.FanLeafType,df.FanOpen
from SMInvoiceDetailWPDistrictFan df
left join dbo.SMInvoiceDetailWPDistrict d on
  d.InvoiceDetailWPDistrictID = df.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
  d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where
do.InvoiceDetailID in ({0})", strInvoiceDetailID), null, ref iFanResult, ref iFanError, ref strFanError, ref iFanRows);
            #endregion

            // The main table is registered under the name of the first data source, after the
            // report's own data sources are built from the arguments.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            reportParms.AddDataSource((string)reportParms.GetDataName(0), null, temp, null);
            TableBizObjMapper.EnsureTableBizObj(e, temp);

            // Each extra table is added to the report parameters and, as a ToTable copy, to
            // args.DataSource; the rename comes before ToTable because the copy takes the view
            // table's name.
            if (dvPrice != null)
            {
                reportParms.AddDataSource("窗型固定活动价格表", null, dvPrice.Table, null);
                dvPrice.Table.TableName = "窗型固定活动价格表";
                args.DataSource.Tables.Add(dvPrice.ToTable());
            }

            // The child-item table is given to the report parameters only, not added to
            // args.DataSource.
            if (dvBOMParm != null)
            {
                reportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, dtBOMParm, null);
            }

            if (dvImageInvDetail != null)
            {
                reportParms.AddDataSource("玻璃设置", null, dvImageInvDetail.Table, null);
                dvImageInvDetail.Table.TableName = "玻璃设置";
                args.DataSource.Tables.Add(dvImageInvDetail.ToTable());
            }

            if (dvInVoiceDistrictFan != null)
            {
                // The report data source is named "扇信息" while the table is renamed "扇主要信息", so the
                // copy in args.DataSource carries the second name.
                reportParms.AddDataSource("扇信息", null, dvInVoiceDistrictFan.Table, null);
                dvInVoiceDistrictFan.Table.TableName = "扇主要信息";
                args.DataSource.Tables.Add(dvInVoiceDistrictFan.ToTable());
            }
        }
        #endregion

        #region 读取附件
        /// <summary>
        /// 读取附件内容或附件数据
        /// </summary>
        /// <param name="lAccessoryBillID">附件单据ID</param>
        /// <param name="fileName">附件文件名</param>
        /// <param name="strContent">附件内容</param>
        /// <param name="byteData">附件数据</param>
        public static void LoadAccessoryFile(long lAccessoryBillID, object fileName, out string strContent, out byte[] byteData)
        {
            // The out values are set first, so a missing accessory leaves byteData null and
            // strContent empty.
            byteData = null;
            strContent = "";
            byte accessoryBillType = 0;
            int iResult = 0;
            enDataProxyError iDataProxyError = default(enDataProxyError);
            string strError = "";

            // Single quotes in the file name are doubled before it goes into the filter text; the
            // bill type in the filter is always 0.
            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'", ref iResult, ref iDataProxyError, ref strError);
            WinFunction.ParseDBReturn(iResult, iDataProxyError, strError);

            if (dvAccessory.Count <= 0)
                return;

            // AccessoryData wins over AccessoryContent; a non-null value that is not a byte[]
            // yields null bytes and leaves the content empty.
            if (dvAccessory[0]["AccessoryData"] != System.DBNull.Value)
                byteData = dvAccessory[0]["AccessoryData"] as byte[];
            else
                strContent = dvAccessory[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 读取附件内容
        /// </summary>
        /// <param name="lAccessoryBillID">附件单据ID</param>
        /// <param name="fileName">附件文件名</param>
        /// <returns>附件内容，没有附件时为空</returns>
        public static string GetAccessoryContent(long lAccessoryBillID, object fileName)
        {
            // Uses the same filter as LoadAccessoryFile but returns null, not an empty string,
            // when no accessory row matches.
            byte accessoryBillType = 0;
            int iResult = 0;
            enDataProxyError iDataProxyError = default(enDataProxyError);
            string strError = "";

            DataView dvAccessory = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'", ref iResult, ref iDataProxyError, ref strError);
            WinFunction.ParseDBReturn(iResult, iDataProxyError, strError);

            if (dvAccessory.Count == 0)
                return null;

            // Only the text column is read, so an accessory stored only in AccessoryData gives an
            // empty or DBNull-derived string here.
            return dvAccessory[0]["AccessoryContent"].ToString();
        }
        #endregion

        #region 子物料查询
        /// <summary>
        /// Takes the comma-separated BOM header list built in BuildInvoiceReport and puts it
        /// directly into an IN filter.
        /// </summary>
        private static DataView QueryBomParmsView(string strBOMHeaderID)
        {
            int tempt = 0;
            enDataProxyError iDataProxyError = default(enDataProxyError);
            string strError = "";
            DataView dvImageBOMHeader = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + strBOMHeaderID + ")", ref tempt, ref iDataProxyError, ref strError);
            WinFunction.ParseDBReturn(tempt, iDataProxyError, strError);
            return dvImageBOMHeader;
        }
        #endregion

        #region 图片转换
        /// <summary>
        /// Encodes the image as GIF; ToArray copies the buffer, so the bytes stay valid after the
        /// stream is disposed.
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
        /// Saves a new Bitmap copy rather than the passed image; both are disposed on return or on
        /// an exception, so callers must not use the image afterwards.
        /// </summary>
        private static byte[] ImageToBytesAndDispose(Image image)
        {
            using (image)
            using (Bitmap bitmap = new Bitmap(image))
            {
                return ImageToBytes(bitmap);
            }
        }
        #endregion
    }
}
