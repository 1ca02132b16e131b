// Lost pieces of 063 CommonHelper that its other pieces call: the login name the records are written
// under, and opening a page (by code and name/value parameters) as a dialog; the permission record the door
// flags are read from (set by whoever reads it from the server: nothing sets it here) and its null-safe reads;
// the attachment table (view 49802, saved through 49904 as CommonHelper.4 does), text attachments being
// Base64 images as ImgStringzp writes them.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        public static string GetLogin()
        {
            return ZalveZa.AppConfig.Settings.LoginName;
        }

        public static void OpenOCX(params string[] strURLParams)
        {
            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(strURLParams));
        }
            /// <summary>The permission record the door-design flags are read from.</summary>
        public static DataRow CommmonPermidDataTable;

        private static bool GetDBNullToFalse(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        /// <summary>A flag read by key: false when the record has no such column.</summary>
        private static bool ReadMsgValue(DataRow dr, string strKey)
        {
            return dr.Table.Columns.Contains(strKey) && GetDBNullToFalse(dr[strKey]);
        }

        private static DataView QueryData(int iViewType, string strFilter)
        {
            return QueryData(iViewType, "", strFilter);
        }

        private static DataView QueryData(int iViewType, string strSelectFields, string strFilter)
        {
            int iErrorDataBase = 0;
            enDataProxyError eError = enDataProxyError.None;
            string strError = "";
            DataView dv = WSSynCaller.GetOnePage(false, iViewType, strSelectFields, strFilter, ref iErrorDataBase, ref eError, ref strError);
            WSSynCaller.ShowProxyError(iErrorDataBase, eError, strError);
            return dv;
        }

        private static DataTable ToDataTable(DataView dv)
        {
            return dv == null ? new DataTable() : dv.ToTable();
        }

        private static class TsHelper
        {
            public static long GetLongByObj(object value)
            {
                return value == null || value == DBNull.Value || Convert.ToString(value) == "" ? 0L : Convert.ToInt64(value);
            }
        }

        private static byte[] GetBytesFromString(string strValue)
        {
            return Convert.FromBase64String(strValue);
        }

        private static Image GetImageFromString(string strValue)
        {
            return GetImageFromBytes(GetBytesFromString(strValue));
        }

        /// <summary>The first attachment of the bill, type and file name: its text and its bytes (null when none).</summary>
        public static void GetImgFromAccessory(long lAccessoryBillID, int iAccessoryBillType, string strAccessoryFileName,
            out string strAccessoryContent, out byte[] bAccessoryData)
        {
            strAccessoryContent = "";
            bAccessoryData = null;
            DataView dv = QueryData(49802, "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + iAccessoryBillType
                + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'");
            if (dv != null && dv.Count > 0)
            {
                strAccessoryContent = dv[0]["AccessoryContent"].ToString();
                if (dv.Table.Columns.Contains("AccessoryData"))
                    bAccessoryData = dv[0]["AccessoryData"] as byte[];
            }
        }

        public static void SaveFileAccessory(long lAccessoryBillID, int iAccessoryBillType, string strAccessoryFileName,
            string strAccessoryContent, byte[] bAccessoryData)
        {
            SaveFileAccessory(lAccessoryBillID, iAccessoryBillType, strAccessoryFileName, strAccessoryContent, bAccessoryData, 0);
        }

        /// <summary>Saves one attachment (text and/or bytes) of a bill through the attachment command.</summary>
        public static void SaveFileAccessory(long lAccessoryBillID, int iAccessoryBillType, string strAccessoryFileName,
            string strAccessoryContent, byte[] bAccessoryData, int iNCodeClassID)
        {
            DataTable tableSet = new DataTable("IN");
            tableSet.Columns.Add("LoginName", typeof(string));
            tableSet.Columns.Add("AccessoryBillID", typeof(long));
            tableSet.Columns.Add("AccessoryBillType", typeof(int));
            tableSet.Columns.Add("AccessoryFileName", typeof(string));
            tableSet.Columns.Add("AccessoryDesc", typeof(string));
            tableSet.Columns.Add("AccessoryContent", typeof(string));
            tableSet.Columns.Add("AccessoryData", typeof(byte[]));
            tableSet.Columns.Add("NCodeClassID", typeof(int));
            tableSet.Rows.Add(GetLogin(), lAccessoryBillID, iAccessoryBillType, strAccessoryFileName, "",
                strAccessoryContent ?? "", (object)bAccessoryData ?? DBNull.Value, iNCodeClassID);
            tableSet.AcceptChanges();
            DataView dvReturn = null;
            DataSet dsReturn = null;
            int iErrorDataBase = 0, iErrorLevel = 0;
            enDataProxyError eError = enDataProxyError.None;
            string strError = "";
            WSSynCaller.Execute(49904, tableSet, "", ref dvReturn, ref dsReturn, ref iErrorDataBase, ref eError, ref strError, ref iErrorLevel);
            WSSynCaller.ShowProxyError(iErrorDataBase, eError, strError);
        }
    }
}
