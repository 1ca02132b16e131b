/*
 * Stores and reads image attachments as accessory rows through ZalveZa.Data.WSSynCaller. Each save
 * method builds a one-row DataTable named "IN" and passes it to Execute: code 49904 for text
 * content in AccessoryContent, or code 39606 for raw bytes in AccessoryData. Each read method
 * calls GetOnePage with code 49802 and a filter on AccessoryBillID and AccessoryBillType. Text
 * lookups also filter on AccessoryFileName. Saves and reads pair up by bill type: 10 for the
 * configuration methods, 0 for NCode images, 20 for NCode thumbnails and 3 for BOM headers. The
 * only other state they share is DBConnectionOption.LoginName.
 */
using System;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.Reflection;
using ZalveZa.Data;
using System.Runtime.CompilerServices;
using CYSAREX.Data.Contants;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZalveZa.PERef.BaseInfoDataGridView;
using ZalveZa.UIBase.LocalUI;
using ZalveZa.PageCommon.CommonQueryForm;
using ZalveZa.BaseType;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        /// <summary>
        /// Does nothing when bSave is false. Otherwise it writes one type-10 row that
        /// OpenImageByConfigurationStruct can later find by the same header ID and key. The error
        /// code and message filled in by Execute are not read here, so only a thrown exception
        /// reaches the caller, and that is shown in a message box rather than rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveImageByConfigurationStruct(long lConfigurationHeaderID, string strImageValue, string strImageKey, bool bSave)
        {
            try
            {
                if (bSave)
                {
                    // This value must stay equal to the bill type used by
                    // OpenImageByConfigurationStruct and OpenImagePageByConfigurationStruct, or
                    // the saved row will not match their filters.
                    byte iHeaderType = 10;

                    string strAccessoryFileName = strImageKey;

                    CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                    string strDataProxyErrorMessage = "";
                    int iMessageFlag = 0;
                    DataView dvOut = null;
                    DataSet dsOut = null;
                    int iChanceCheck = 0;

                    DataTable dtIN = new DataTable("IN");
                    // SessionID is declared but never assigned below, so it is sent as DBNull.
                    CYSAREX.ColumnOp.dp.Add(dtIN, "SessionID", typeof(long));
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillID", typeof(long));
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillType", typeof(int)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryFileName", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryContent", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryDesc", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "LoginName", typeof(string)).AllowNull = true;

                    DataRow myRow = dtIN.NewRow();
                    myRow["AccessoryBillID"] = lConfigurationHeaderID;
                    myRow["AccessoryBillType"] = iHeaderType;
                    myRow["AccessoryFileName"] = strAccessoryFileName;
                    myRow["AccessoryContent"] = strImageValue;
                    // AccessoryDesc is sent as an empty string rather than null.
                    myRow["AccessoryDesc"] = "";
                    myRow["LoginName"] = DBConnectionOption.LoginName;

                    dtIN.Rows.Add(myRow);

                    // The out views, message flag and chance-check value returned by Execute are
                    // not used after this call.
                    ZalveZa.Data.WSSynCaller.Execute(49904, dtIN, "", ref dvOut, ref dsOut, ref iMessageFlag, ref enDataProxyError, ref strDataProxyErrorMessage, ref iChanceCheck);

                    return;
                }
                return;
            }
            catch (Exception myEx)
            {
                CYSAREX.TSMessageBox.Show(myEx.ToString(), CYSAREX.TSMessageBox.enTSMessageBoxStyle.GeneralExceptionReport, 0);
            }
        }

        /// <summary>
        /// Passes bill type 10 and a fixed file name to frmDrawingZoomPreview. The new form
        /// instance is neither kept nor shown by this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenImagePageByConfigurationStruct(long lConfigurationHeaderID, string strDirectTempletCode, bool bEditor)
        {
            // The file name is always "1" here, not a caller-supplied key, so only the row saved
            // under key "1" is addressed.
            string strAccessoryFileName = "1";
            byte iHeaderType = 10;

            new ZalveZa.Accessory.frmDrawingZoomPreview(lConfigurationHeaderID, iHeaderType, strAccessoryFileName, strDirectTempletCode, bEditor);
        }

        /// <summary>
        /// Returns the trimmed AccessoryContent of the first row matching the header ID, type 10
        /// and key. It returns "" when the view is null or empty. For example, ID 5 and key a'b
        /// produce the filter AccessoryBillID= 5 and AccessoryBillType =10 and AccessoryFileName =
        /// 'a''b'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string OpenImageByConfigurationStruct(long lConfigurationHeaderID, string strImageKey)
        {
            string strAccessoryFileName;
            byte iHeaderType = 10;
            int iPageIndex;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;

            string strDataProxyErrorMessage = "";
            DataView myDataView;
            string strAccessoryContent = "";

            strAccessoryFileName = strImageKey;

            iPageIndex = 0;
            enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);

            strDataProxyErrorMessage = "";
            // Single quotes in the key are doubled so the filter string stays well formed, and a
            // null key becomes an empty name. A page index of 0 asks for the first page.
            myDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lConfigurationHeaderID + " and AccessoryBillType =" + iHeaderType + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref iPageIndex, ref enDataProxyError, ref strDataProxyErrorMessage);

            if (myDataView != null)
                if (myDataView.Table.Rows.Count > 0)
                {
                    // Converting DBNull with ToString yields "", so a row with no content also
                    // returns an empty string.
                    strAccessoryContent = myDataView.Table.Rows[0]["AccessoryContent"].ToString().Trim();
                }

            return strAccessoryContent;
        }

        /// <summary>
        /// Same flow as SaveImageByConfigurationStruct, except that it keys the row on an NCode
        /// item ID with bill type 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveImageByNCodeID(long lNCodeItemID, string strImageValue, string strImageKey, bool bSave)
        {
            try
            {
                if (bSave)
                {
                    // Bill type 0 is shared with the byte-array overload, so text and binary NCode
                    // rows share one type and differ by column and Execute code.
                    byte iHeaderType = 0;

                    string strAccessoryFileName = strImageKey;

                    CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                    string strDataProxyErrorMessage = "";
                    int iMessageFlag = 0;
                    DataView dvOut = null;
                    DataSet dsOut = null;
                    int iChanceCheck = 0;

                    DataTable dtIN = new DataTable("IN");
                    CYSAREX.ColumnOp.dp.Add(dtIN, "SessionID", typeof(long));
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillID", typeof(long));
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillType", typeof(int)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryFileName", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryContent", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryDesc", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "LoginName", typeof(string)).AllowNull = true;

                    DataRow myRow = dtIN.NewRow();
                    myRow["AccessoryBillID"] = lNCodeItemID;
                    myRow["AccessoryBillType"] = iHeaderType;
                    myRow["AccessoryFileName"] = strAccessoryFileName;
                    myRow["AccessoryContent"] = strImageValue;
                    myRow["AccessoryDesc"] = "";
                    myRow["LoginName"] = DBConnectionOption.LoginName;

                    dtIN.Rows.Add(myRow);

                    // Sends the row with the same Execute code as the configuration save, so only
                    // the bill ID and type set the two apart.
                    ZalveZa.Data.WSSynCaller.Execute(49904, dtIN, "", ref dvOut, ref dsOut, ref iMessageFlag, ref enDataProxyError, ref strDataProxyErrorMessage, ref iChanceCheck);

                    return;
                }
                return;
            }
            catch (Exception myEx)
            {
                CYSAREX.TSMessageBox.Show(myEx.ToString(), CYSAREX.TSMessageBox.enTSMessageBoxStyle.GeneralExceptionReport, 0);
            }
        }

        /// <summary>
        /// 保存有后缀的图片
        /// </summary>
        /// <param name="strImageData">文件的二进制流</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveImageByNCodeID(long lNCodeItemID, Byte[] strImageData, string strImageKey, bool bSave)
        {
            // A null strImageData throws at the Length read below, and the catch block reports it
            // instead of passing it to the caller.
            try
            {
                if (bSave)
                {
                    byte iHeaderType = 0;

                    string strAccessoryFileName = strImageKey;

                    CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
                    string strDataProxyErrorMessage;
                    int iMessageFlag = 0;
                    DataView dvOut = null;
                    DataSet dsOut = null;

                    int iChanceCheck = 0;

                    DataTable dtIN = new DataTable("IN");
                    CYSAREX.ColumnOp.dp.Add(dtIN, "SessionID", typeof(long));
                    // AccessoryID and SessionID are declared but never set, so both go out as
                    // DBNull.
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryID", typeof(long));
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillID", typeof(long));
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillType", typeof(int)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryFileName", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryFileSize", typeof(long)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryDesc", typeof(string)).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryData", typeof(System.Byte[])).AllowNull = true;
                    CYSAREX.ColumnOp.dp.Add(dtIN, "LoginName", typeof(string)).AllowNull = true;

                    DataRow myRow = dtIN.NewRow();
                    myRow["AccessoryBillID"] = lNCodeItemID;
                    myRow["AccessoryBillType"] = iHeaderType;
                    myRow["AccessoryFileName"] = strAccessoryFileName;
                    // The file size is the array length in bytes. For example, a 2048-byte image
                    // stores 2048.
                    myRow["AccessoryFileSize"] = strImageData.Length;
                    myRow["AccessoryDesc"] = "";
                    // The bytes go into AccessoryData, not AccessoryContent, which is why this
                    // overload uses a different column set from the string version.
                    myRow["AccessoryData"] = strImageData;
                    myRow["LoginName"] = DBConnectionOption.LoginName;

                    dtIN.Rows.Add(myRow);


                    // These locals are assigned just before the call because C# requires ref
                    // arguments to be definitely assigned.
                    enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                    strDataProxyErrorMessage = "";
                    // Binary rows use Execute code 39606 instead of the 49904 used for text
                    // content.
                    ZalveZa.Data.WSSynCaller.Execute(39606, dtIN, "", ref dvOut, ref dsOut, ref iMessageFlag, ref enDataProxyError, ref strDataProxyErrorMessage, ref iChanceCheck);

                    return;
                }
                return;
            }
            catch (Exception myEx)
            {
                CYSAREX.TSMessageBox.Show(myEx.ToString(), CYSAREX.TSMessageBox.enTSMessageBoxStyle.GeneralExceptionReport, 0);
            }

        }

        /// <summary>
        /// Unlike the other savers, it takes no bSave flag and always sends the row. It stores bill
        /// type 20 with an empty file name, and GetMiniImageByNCodeID reads the row back by ID and
        /// type alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveMiniImageByNCodeID(long lNCodeItemID, Byte[] strImageData)
        {
            try
            {
                // Type 20 must match iAccessoryBillType in GetMiniImageByNCodeID.
                byte iHeaderType = 20;
                CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                string strDataProxyErrorMessage = "";
                int iMessageFlag = 0;
                DataView dvOut = null;
                DataSet dsOut = null;

                int iChanceCheck = 0;

                DataTable dtIN = new DataTable("IN");
                CYSAREX.ColumnOp.dp.Add(dtIN, "SessionID", typeof(long));
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryID", typeof(long));
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillID", typeof(long));
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryBillType", typeof(int)).AllowNull = true;
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryFileName", typeof(string)).AllowNull = true;
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryFileSize", typeof(long)).AllowNull = true;
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryDesc", typeof(string)).AllowNull = true;
                CYSAREX.ColumnOp.dp.Add(dtIN, "AccessoryData", typeof(System.Byte[])).AllowNull = true;
                CYSAREX.ColumnOp.dp.Add(dtIN, "LoginName", typeof(string)).AllowNull = true;

                DataRow myRow = dtIN.NewRow();
                myRow["AccessoryBillID"] = lNCodeItemID;
                myRow["AccessoryBillType"] = iHeaderType;
                myRow["AccessoryFileName"] = "";
                // A null array throws here and is reported through the message box.
                myRow["AccessoryFileSize"] = strImageData.Length;
                myRow["AccessoryDesc"] = "";
                myRow["AccessoryData"] = strImageData;
                myRow["LoginName"] = DBConnectionOption.LoginName;

                dtIN.Rows.Add(myRow);

                ZalveZa.Data.WSSynCaller.Execute(39606, dtIN, "", ref dvOut, ref dsOut, ref iMessageFlag, ref enDataProxyError, ref strDataProxyErrorMessage, ref iChanceCheck);

                return;

            }
            catch (Exception myEx)
            {
                CYSAREX.TSMessageBox.Show(myEx.ToString(), CYSAREX.TSMessageBox.enTSMessageBoxStyle.GeneralExceptionReport, 0);
            }

        }

        /// <summary>
        /// Fetches the type-20 row for the given ID and decodes its AccessoryData into an Image.
        /// The filter has no file name, so if several type-20 rows exist for one ID, the first row
        /// of the returned view is used. Exceptions are not caught here: bytes that are not a valid
        /// image make Image.FromStream throw to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetMiniImageByNCodeID(long lAccessoryBillID)
        {
            int iPageIndex = 0;
            string strDataProxyErrorMessage = "";
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            byte iAccessoryBillType = 20;

            // A page index of 0 requests the first page. The bill ID is a long, so it is
            // concatenated without quoting.
            DataView myDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + iAccessoryBillType, ref iPageIndex, ref enDataProxyError, ref strDataProxyErrorMessage);

            if (myDataView != null)
                if (myDataView.Table.Rows.Count > 0)
                {
                    byte[] geConfigurationPicture;
                    // The DBNull check must come before the byte[] cast, which would otherwise
                    // throw InvalidCastException.
                    if (myDataView[0]["AccessoryData"] != System.DBNull.Value)
                    {
                        geConfigurationPicture = (byte[])myDataView[0]["AccessoryData"];
                    }
                    else
                    {
                        return null;
                    }
                    // A thumbnail row whose AccessoryData is DBNull returns null, as does the case
                    // where no row matches.
                    return System.Drawing.Image.FromStream(new MemoryStream(geConfigurationPicture));
                }

            // Reached when GetOnePage returns null or a view with no rows.
            return null;
        }

        /// <summary>
        /// 打开附件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetImageByBOMHeaderID(long lBOMHeaderID, string strImageKey)
        {
            string strAccessoryFileName;
            // Bill type 3 is the only value this file uses for BOM headers, so rows for this
            // lookup must have been saved elsewhere with type 3.
            byte iHeaderType = 3;
            int iPageIndex;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;

            string strDataProxyErrorMessage = "";
            DataView myDataView;
            string strAccessoryContent = "";

            strAccessoryFileName = strImageKey;

            iPageIndex = 0;
            enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);

            strDataProxyErrorMessage = "";
            // Builds the same filter as OpenImageByConfigurationStruct with bill type 3, including
            // the doubling of quotes in the key.
            myDataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lBOMHeaderID + " and AccessoryBillType =" + iHeaderType + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref iPageIndex, ref enDataProxyError, ref strDataProxyErrorMessage);

            if (myDataView != null)
                if (myDataView.Table.Rows.Count > 0)
                {
                    strAccessoryContent = myDataView.Table.Rows[0]["AccessoryContent"].ToString().Trim();
                }

            // Returns "" when nothing matches, so callers cannot tell a missing row apart from one
            // whose content is empty.
            return strAccessoryContent;
        }

       
    }
}
