/*
 * Saves, reads and shows attachment records through WSSynCaller services. Each record is keyed by
 * a bill id, an attachment type and a file name, and carries a text content plus optional picture
 * bytes. The save methods build a one-row DataTable named "IN" and send it to service 39606 or
 * 49904, depending on whether picture bytes are present. The read methods query service 49802 with
 * a filter string. The supplier logo uses the fixed key bill id 0, type 5, file name "0", and
 * keeps a physical path in AccessoryContent. Service errors are passed to ShowProxyError, and
 * exceptions are shown as messages instead of being thrown, so callers get no failure signal.
 */
using System;
using System.Data;
using System.IO;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Bill;
using ZalveZa.BaseType;
using ZalveZa.Format;
using Frame.Resource.Format;
using ZalveZa.AppConfig;
using System.Drawing;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 窗口控件公用
    /// </summary>
    public partial class CommonHelper
    {
        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="lBillID">附件对应单据ID</param>
        /// <param name="iBillType">附件类型:1=代码、2=单据、3=公司图片、4=用户登录图片、5=供应商图片.6<图片附件></param>
        /// <param name="oFileName">文件名</param>
        /// <param name="oContent">内容</param>
        /// <param name="oData">图片数据</param>
        private static void SaveAccessoryImage(long lBillID, int iBillType, object oFileName, object oContent, object oData)
        {
            // Any exception, including an InvalidCastException when oData is not a byte[], is
            // caught and shown below, and the method then returns normally.
            try
            {
                // SessionID and AccessoryID are declared but never assigned, so the row sends them
                // as DBNull.
                DataTable oDataTable = new DataTable("IN");

                oDataTable.Columns.Add("SessionID", typeof(long));
                oDataTable.Columns.Add("LoginName", typeof(String));
                oDataTable.Columns.Add("AccessoryID", typeof(long));
                oDataTable.Columns.Add("AccessoryBillID", typeof(long));
                oDataTable.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryFileName", typeof(String)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryDesc", typeof(String)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryData", typeof(Byte[])).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryFileSize", typeof(int)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryContent", typeof(String)).AllowDBNull = true;

                DataRow oDataRow;
                oDataRow = oDataTable.NewRow();
                oDataRow["LoginName"] = CommonSessionInfo.LoginName;
                // The id is written as a string and the DataRow converts it into the long column.
                oDataRow["AccessoryBillID"] = lBillID.ToString();
                oDataRow["AccessoryBillType"] = iBillType;
                oDataRow["AccessoryFileName"] = oFileName;
                oDataRow["AccessoryDesc"] = "";
                oDataRow["AccessoryContent"] = oContent;
                oDataRow["AccessoryData"] = oData;
                // Defaults to 0 so a row without picture data still carries a size; it is replaced
                // by the byte count when data is present.
                oDataRow["AccessoryFileSize"] = 0;
                if (oData != null)
                {
                    oDataRow["AccessoryFileSize"] = ((byte[])oData).Length;
                }
                oDataTable.Rows.Add(oDataRow);
                // AcceptChanges marks the row Unchanged before the table is handed to the service.
                oDataTable.AcceptChanges();

                // These output variables are shared by every Execute call below, so a later call
                // starts from the values left by an earlier one.
                int iError = 0;
                enDataProxyError oErrorType = 0;
                string strMsg = "";
                int iCount = 0;
                System.Data.DataView oDataView = null;
                DataSet oDataSet = null;

                //将二进制图片数据加入数据表 
                if ((oData != null) && (((byte[])oData).Length > 0))
                {
                    // With non-empty bytes only service 39606 is called, and the content travels
                    // in the same row.
                    WSSynCaller.Execute(39606, oDataTable, "", ref oDataView, ref oDataSet, ref iError, ref oErrorType, ref strMsg, ref iCount);
                    ShowProxyError(iError, oErrorType, strMsg);
                }
                else
                {
                    // Equals(object, object) compares by string value, so only an exact ""
                    // matches. A null content is not equal to "" and falls to the else branch. For
                    // example, no data with content "" calls 49904 once, while no data with
                    // content "abc" calls 39606 and then 49904.
                    if (Equals(oContent, ""))
                    {
                        WSSynCaller.Execute(49904, oDataTable, "", ref oDataView, ref oDataSet, ref iError, ref oErrorType, ref strMsg, ref iCount);
                        ShowProxyError(iError, oErrorType, strMsg);
                    }
                    else
                    {
                        WSSynCaller.Execute(39606, oDataTable, "", ref oDataView, ref oDataSet, ref iError, ref oErrorType, ref strMsg, ref iCount);
                        ShowProxyError(iError, oErrorType, strMsg);

                        // A copy of the table is sent, so the second call does not receive the
                        // same DataTable instance that the first call used.
                        WSSynCaller.Execute(49904, oDataTable.Copy(), "", ref oDataView, ref oDataSet, ref iError, ref oErrorType, ref strMsg, ref iCount);
                        ShowProxyError(iError, oErrorType, strMsg);
                    }
                }
            }
            catch (Exception aa)
            {
                // The full exception text, including the stack trace, is shown to the user.
                ZalveZa.Helper.WinFunction.ShowErrorMessage(aa.ToString());
            }
            return;
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="lBillID">附件对应单据ID</param>
        /// <param name="iBillType">附件类型</param>
        /// <param name="oFileName">文件名</param>
        /// <param name="oContent">内容</param>
        /// <param name="oData">图片数据</param>
        /// <param name="iNCodeClassID">代码分类ID</param>
        private static void SaveAccessoryImage(long lBillID, int iBillType, object oFileName, object oContent, object oData, int iNCodeClassID)
        {
            try
            {
                // Returns early only when content is exactly "" and the bytes are missing or
                // empty. A null content still goes on to save.
                if (Equals(oContent, "") && ((oData == null) || (((byte[])oData).Length == 0)))
                {
                    return;
                }

                DataTable oDataTable = new DataTable("IN");
                oDataTable.Columns.Add("SessionID", typeof(long));
                oDataTable.Columns.Add("LoginName", typeof(String));
                oDataTable.Columns.Add("AccessoryID", typeof(long));
                oDataTable.Columns.Add("AccessoryBillID", typeof(long));
                oDataTable.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryFileName", typeof(String)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryDesc", typeof(String)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryData", typeof(Byte[])).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryFileSize", typeof(int)).AllowDBNull = true;
                oDataTable.Columns.Add("AccessoryContent", typeof(String)).AllowDBNull = true;
                // This overload adds NCodeClassID to the columns used by the first overload.
                oDataTable.Columns.Add("NCodeClassID", typeof(int)).AllowDBNull = true;

                DataRow oDataRow;
                oDataRow = oDataTable.NewRow();
                oDataRow["LoginName"] = CommonSessionInfo.LoginName;
                oDataRow["AccessoryBillID"] = lBillID.ToString();
                oDataRow["AccessoryBillType"] = iBillType;
                oDataRow["AccessoryFileName"] = oFileName;
                oDataRow["AccessoryDesc"] = "";
                oDataRow["AccessoryContent"] = oContent;
                oDataRow["AccessoryData"] = oData;
                // Unlike the first overload, the size is left as DBNull rather than 0 when there
                // is no data.
                if (oData != null)
                {
                    oDataRow["AccessoryFileSize"] = ((byte[])oData).Length;
                }
                // The class id is written only for attachment type 0. For any other type
                // iNCodeClassID is ignored and the column stays DBNull.
                if (iBillType == 0)
                {
                    oDataRow["NCodeClassID"] = iNCodeClassID;
                }
                oDataTable.Rows.Add(oDataRow);
                oDataTable.AcceptChanges();

                int iError = 0;
                CYSAREX.Data.Contants.enDataProxyError oErrorType = 0;
                string strMsg = "";
                int iCount = 0;
                System.Data.DataView oDataView = null;
                DataSet oDataSet = null;

                // Exactly one service is called: 39606 when bytes exist, otherwise 49904. Unlike
                // the first overload, it never calls both.
                int iServiceNo = 39606;
                if ((oData == null) || (((byte[])oData).Length == 0))
                {
                    iServiceNo = 49904;
                }

                WSSynCaller.Execute(iServiceNo, oDataTable, "", ref oDataView, ref oDataSet, ref iError, ref oErrorType, ref strMsg, ref iCount);
                ShowProxyError(iError, oErrorType, strMsg);
            }
            catch (Exception aa)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage(aa.ToString());
            }
            return;
        }
        /// <summary>
        /// 读取图片
        /// </summary>
        /// <param name="lBillID">附件对应单据ID</param>
        /// <param name="iBillType">附件类型<图片附件></param>
        /// <param name="oFileName">文件名</param>
        /// <param name="strContent">内容</param>
        /// <param name="bData">图片数据</param>
        private static void ReadAccessoryImage(long lBillID, int iBillType, object oFileName, out string strContent, out byte[] bData)
        {
            // Both outputs are set up front so they have defined values on every path, including a
            // failed query.
            strContent = "";
            bData = null;

            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError oErrorType = 0;
            string strMsg = "", strWhere;

            // The filter is built by concatenation. Single quotes in the file name are doubled, so
            // O'Neil becomes 'O''Neil'. A null oFileName becomes "" through Convert.ToString.
            strWhere = "AccessoryBillID= " + lBillID + " and AccessoryBillType =" + iBillType + " and AccessoryFileName = '" + Convert.ToString(oFileName).Replace("'", "''") + "'";

            System.Data.DataView oDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, strWhere, ref iError, ref oErrorType, ref strMsg);
            ShowProxyError(iError, oErrorType, strMsg);

            // A failed query returns no view, which leaves both outputs empty.
            if (oDataView != null && oDataView.Count > 0)
            {
                // Sorting before reading row 0 makes the alphabetically first file name win when
                // several rows match.
                oDataView.Sort = "AccessoryFileName asc";
                strContent = oDataView[0]["AccessoryContent"].ToString();
                // A DBNull picture yields an empty array rather than null, so bData is null only
                // when no row was found.
                bData = (oDataView[0]["AccessoryData"] == System.DBNull.Value) ? new byte[0] : (byte[])oDataView[0]["AccessoryData"];
            }
            return;
        }

        #region
        /// <summary>
        /// 取得项目图片
        /// </summary>
        /// <param name="strItemNCode"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetItemImage(string strItemNCode)
        {
            // Stays null unless the read returns a non-empty byte array that decodes as an image.
            System.Drawing.Image image = null;
            byte[] bData;
            int iSize = 0;
            CYSAREX.Data.Contants.enDataProxyError oErrorType = 0;
            string strMsg = "";
            string sImagePath = "";
            // sImagePath starts empty and is passed by reference for the configuration lookup to
            // fill.
            ZalveZa.AppConfig.Settings.GetConfigValue("TSItemImagePath", ref sImagePath);

            // The size, error type and message outputs are not checked or shown here, unlike the
            // other methods; a failure shows up only as a null or empty result.
            bData = ZalveZa.Data.WSSynCaller.ReadItemImage(strItemNCode, sImagePath, out iSize, out oErrorType, out strMsg);

            if (bData != null)
            {
                if (bData.Length > 0)
                {
                    // The decoded picture is copied into a new bitmap, so the caller's image does
                    // not need the source stream, which is closed here.
                    MemoryStream stream = new MemoryStream(bData);
                    try
                    {
                        // The using block disposes the decoded source image once the Bitmap copy
                        // exists.
                        using (Image oSource = Image.FromStream(stream))
                        {
                            image = new Bitmap(oSource);
                        }
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                }
            }

            return image;
        }

        #region 列表图片显示公共方法

        /// <summary>
        /// 打开图片选择窗口
        /// </summary>
        /// <param name="lNCodeItemID"></param>
        /// <param name="strNCodeName"></param>
        /// <param name="bEditor"></param>
        public static void OpenImagePageByNCode(long lNCodeItemID, string strNCodeName, bool bEditor)
        {
            // Item pictures use the fixed file name "1" and attachment type 0, with the item id as
            // the bill id.
            string sFileName = "1";

            byte bAccessoryBillType = 0;

            CommonHelper.ShowPicAccesssoryForm2(lNCodeItemID, bAccessoryBillType, sFileName, strNCodeName, bEditor);
        }
        #endregion

        #region 供应商附近图片
        /// <summary>
        ///  保存供应商附近图片
        /// </summary>
        /// <param name="strImageValue">物理地址</param>
        /// <param name="bSave">是否保存</param>
        public static void SaveImageByCompanyLogo(string strImageValue, bool bSave)
        {
            // When bSave is false nothing is sent and no error is shown.
            if (!bSave)
            {
                return;
            }
            byte bAccessoryBillType = 5;//供应商图片
            try
            {

                string sImageData = strImageValue; //图片的物理地

                // This table has no AccessoryID, AccessoryData or AccessoryFileSize columns,
                // because only a text value is stored.
                DataTable dtOld = new DataTable("IN");
                dtOld.Columns.Add("SessionID", typeof(long));
                dtOld.Columns.Add("LoginName", typeof(String));
                dtOld.Columns.Add("AccessoryBillID", typeof(long));
                dtOld.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                dtOld.Columns.Add("AccessoryFileName", typeof(String)).AllowDBNull = true;
                dtOld.Columns.Add("AccessoryDesc", typeof(String)).AllowDBNull = true;
                dtOld.Columns.Add("AccessoryContent", typeof(String)).AllowDBNull = true;

                DataRow dr;
                dr = dtOld.NewRow();
                dr["LoginName"] = CommonSessionInfo.LoginName;
                // Bill id 0, type 5 and file name "0" form the fixed key that
                // GetImageByCompanyLogo and OpenImagePageByCompanyLogo also use. Changing one
                // means changing all three.
                dr["AccessoryBillID"] = "0";//供应商图片
                dr["AccessoryBillType"] = bAccessoryBillType;//供应商图片类型 
                dr["AccessoryFileName"] = "0";
                dr["AccessoryDesc"] = "";
                // The content field holds the physical path string rather than picture bytes.
                dr["AccessoryContent"] = sImageData;
                dtOld.Rows.Add(dr);
                dtOld.AcceptChanges();

                int iOldErr = 0;
                enDataProxyError eOldType = 0;
                string sOldMsg = "";
                int iOldCount = 0;
                System.Data.DataView outDW = null;
                DataSet outDS = null;
                // Service 49904 is always used here, since the row carries no binary data.
                WSSynCaller.Execute(49904, dtOld, "", ref outDW, ref outDS, ref iOldErr, ref eOldType, ref sOldMsg, ref iOldCount);
                ShowProxyError(iOldErr, eOldType, sOldMsg);
            }
            catch (Exception aa)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage(aa.ToString());
            }
        }
        /// <summary>
        /// 显示供应商附近图片
        /// </summary>
        /// <param name="bEditor"></param>
        public static void OpenImagePageByCompanyLogo(bool bEditor)
        {
            // Uses the same fixed key as the save and read methods: bill id 0, type 5, file name
            // "0".
            string sFileName = "0";
            string strItemNcode = "0";
            byte bAccessoryBillType = 5;//供应商图片
            CommonHelper.ShowPicAccesssoryForm2(0, bAccessoryBillType, sFileName, strItemNcode, bEditor);
        }
        /// <summary>
        /// 读取供应商附近图片
        /// </summary>
        /// <returns></returns>
        public static string GetImageByCompanyLogo()
        {
            byte bAccessoryBillType = 5;//供应商图片
            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError oErrorType = 0;
            string strMsg = "";
            System.Data.DataView oDataView = null;
            // The literal filter has to match the key written by SaveImageByCompanyLogo, including
            // the quoted file name '0'.
            oDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= 0 and AccessoryBillType =" + bAccessoryBillType + " and AccessoryFileName ='0' ", ref iError, ref oErrorType, ref strMsg);
            ShowProxyError(iError, oErrorType, strMsg);

            string strImage = "";
            if (oDataView != null)
            {
                // Reads row 0 of the view's underlying table rather than the view itself, so any
                // sort or row filter on the view is not applied. An empty string is returned when
                // the query yields no view or no rows.
                if (oDataView.Table.Rows.Count > 0)
                {
                    strImage = oDataView.Table.Rows[0]["AccessoryContent"].ToString().Trim();
                }
            }
            return strImage;
        }

        #endregion
    }
    #endregion
}
