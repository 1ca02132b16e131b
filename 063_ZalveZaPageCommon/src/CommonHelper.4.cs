/*
 * Reads, writes and opens image accessory records. Each record is keyed by a bill ID, a numeric
 * AccessoryBillType and an AccessoryFileName, which is the image key. The Get/OpenImageBy...ID
 * lookups query data source 49802 with a filter built from those three values and return the
 * trimmed AccessoryContent of the first row, or an empty string. The SaveImage... methods build a
 * one-row "IN" table and pass it to WSSynCaller.Execute with 49904, doing nothing when bSave is
 * false. The OpenImagePage... methods choose a bill type and the key "1", then go through the
 * private overload to CommonHelper.OpenOCX. Failures are shown in message boxes and never reach
 * the caller.
 */
using System;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using CYSAREX.Data;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 通用助手
    /// </summary>
    public partial class CommonHelper
    {
        /// <summary>
        /// 通用获得图片
        /// </summary>
        /// <param name="lItemNCodeID">ItemNCodeID</param>
        /// <param name="strImageKey">ImageKey</param>
        public static string GetImageByItemNCodeID(long lItemNCodeID, string strImageKey)
        {
            // Bill type 0 is part of the lookup key, so the same ID stored under type 4, 9 or 19
            // by the other methods here is a different record and is not found by this lookup.
            byte bAccessoryBillType = 0;
            string strAccessoryFileName = strImageKey;
            int iAffectedRows = 0;
            enDataProxyError eErrorNumber = enDataProxyError.None;
            string strErrorText = "";
            // The filter is plain text. A null key becomes "" and single quotes are doubled, so
            // the key a'b is matched as 'a''b'. For ID 15 and key "1" the text is
            // "AccessoryBillID= 15 and AccessoryBillType =0 and AccessoryFileName = '1'".
            DataView dataViewResult = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lItemNCodeID + " and AccessoryBillType =" + bAccessoryBillType 
                + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref iAffectedRows, ref eErrorNumber, ref strErrorText);

            string strImagePath = "";

            // A reported error only shows a modal box. Execution continues, so the caller still
            // receives "" or whatever row came back and cannot tell an error from a missing image.
            if (eErrorNumber != enDataProxyError.None)
            {
                System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // Reads the view's underlying Table, so when several rows match only the first is
            // used. A DBNull AccessoryContent becomes "" through ToString, and a null view or an
            // empty table also returns "".
            if (dataViewResult != null)
                if (dataViewResult.Table.Rows.Count > 0)
                    strImagePath = dataViewResult.Table.Rows[0]["AccessoryContent"].ToString().Trim();

            return strImagePath;
        }

        /// <summary>
        /// Same lookup as GetImageByItemNCodeID but with bill type 4, which is the type
        /// SaveImageBySalesOrderDetailID writes. Despite its name it opens no window and only
        /// returns the stored content.
        /// </summary>
        public static string OpenImageBySalesOrderDetailID(long lSalesOrderDetailID, string strImageKey)
        {
            byte bAccessoryBillType = 4;
            string strAccessoryFileName = strImageKey;
            int iAffectedRows = 0;
            enDataProxyError eErrorNumber = enDataProxyError.None;
            string strErrorText = "";
             // Filter is built and escaped exactly as in GetImageByItemNCodeID; only the ID and
             // the type 4 differ.
             DataView dataViewResult = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lSalesOrderDetailID + " and AccessoryBillType =" + bAccessoryBillType 
                + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref iAffectedRows, ref eErrorNumber, ref strErrorText);

             string strImagePath = "";

             // Errors are displayed but not returned; the empty-string default below still
             // applies.
             if (eErrorNumber != enDataProxyError.None)
             {
                 System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
             }
             if (dataViewResult != null)
                 if (dataViewResult.Table.Rows.Count > 0)
                     strImagePath = dataViewResult.Table.Rows[0]["AccessoryContent"].ToString().Trim();

             return strImagePath;
        }

        /// <summary>
        /// 打开门BOM的额外图层窗口
        /// </summary>
        /// <param name="lBOMDoorHeaderID"></param>
        public static void OpenImagePageByBOMDoorHeaderID(long lBOMDoorHeaderID, string strItemNCodeName, bool bEditor)
        {
             // Passes bill type 2 with the fixed key "1" to the private overload. strItemNCodeName
             // is sent as ImageDefaultName and bEditor as the Editor flag.
             string strKey ;
             byte bComponent;
              strKey = "1";
               bComponent = 2;
            OpenImagePageByBOMDoorHeaderID(lBOMDoorHeaderID, bComponent, strKey, strItemNCodeName, bEditor);
        }

        /// <summary>
        /// 保存门BOM的额外图层
        /// </summary>
        /// <param name="lBOMHeaderID"></param>
        /// <param name="strImageValue"></param>
        public static void SaveImagePageByBOMHeaderID(long lBOMHeaderID, string strImageValue, string strImageKey, bool bSave)
        {
            // Type 3 is set before the bSave check. When bSave is false the method returns before
            // any table is built or any call is made.
            byte bAccessoryBillType = 3; // 门BOM的额外图层
            if (bSave == false) return;
            try
            {
                string strAccessoryFileName = strImageKey;
                int iDataProxyAffectedRows = 0;
                enDataProxyError eErrorNumber = enDataProxyError.None;
                string strErrorText = "";
                int iErrorLevel = 0;
                DataView dataViewReturn = null;
                DataSet dataSetReturn = null;
                // The table name "IN" and its seven columns form the shape handed to Execute. The
                // savers below build the identical table and differ only in the ID and bill type.
                DataTable tableSet = new DataTable("IN");
                tableSet.Columns.Add("SessionID", typeof(long));
                tableSet.Columns.Add("LoginName", typeof(string));
                tableSet.Columns.Add("AccessoryBillID", typeof(long));
                tableSet.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryDesc", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryContent", typeof(string)).AllowDBNull = true;
                // SessionID is declared but never assigned, so it stays DBNull in the row sent.
                DataRow rowNew = (DataRow)tableSet.NewRow();
                rowNew["LoginName"] = CommonHelper.GetLogin();
                // The ID is assigned as a string; the long column converts it back on assignment,
                // so the stored value is numeric.
                rowNew["AccessoryBillID"] = lBOMHeaderID.ToString();
                rowNew["AccessoryBillType"] = bAccessoryBillType;
                rowNew["AccessoryFileName"] = strAccessoryFileName;
                rowNew["AccessoryDesc"] = "";
                // strImageValue is stored as-is in the string column; the lookups later return it
                // trimmed.
                rowNew["AccessoryContent"] = strImageValue;
                tableSet.Rows.Add(rowNew);
                // AcceptChanges runs after the row is added, so the row's state is Unchanged
                // rather than Added when the table is handed over.
                tableSet.AcceptChanges();
                // Only the error outputs are examined afterwards; dataViewReturn, dataSetReturn,
                // the affected-row count and iErrorLevel are ignored.
                WSSynCaller.Execute(49904, tableSet, (string)"", ref dataViewReturn, ref dataSetReturn
                                      , ref iDataProxyAffectedRows, ref eErrorNumber, ref strErrorText, ref iErrorLevel);
                if (eErrorNumber != enDataProxyError.None)
                {
                    System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception eSave)
            {
                System.Windows.Forms.MessageBox.Show(eSave.ToString());
            }
        }

        /// <summary>
        /// 保存销售订单的额外图层
        /// </summary>
        /// <param name="lSalesOrderDetailID"></param>
        /// <param name="strImageValue"></param>
        /// <param name="strImageKey"></param>
        /// <param name="bSave"></param>
        public static void SaveImageBySalesOrderDetailID(long lSalesOrderDetailID, string strImageValue, string strImageKey, bool bSave)
        {
            // Type 4 pairs this save with the lookup in OpenImageBySalesOrderDetailID, provided
            // the same ID and strImageKey are used.
            byte bAccessoryBillType = 4;
            if (bSave == false) return;

            try
            {
                string strAccessoryFileName = strImageKey;
                int iDataProxyAffectedRows = 0;
                enDataProxyError eErrorNumber = enDataProxyError.None;
                string strErrorText = "";
                int iErrorLevel = 0;
                DataView dataViewReturn = null;
                DataSet dataSetReturn = null;
                // Same "IN" table layout as SaveImagePageByBOMHeaderID; SessionID is again left
                // DBNull.
                DataTable tableSet = new DataTable("IN");
                tableSet.Columns.Add("SessionID", typeof(long));
                tableSet.Columns.Add("LoginName", typeof(string));
                tableSet.Columns.Add("AccessoryBillID", typeof(long));
                tableSet.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryDesc", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryContent", typeof(string)).AllowDBNull = true;
                DataRow rowNew = (DataRow)tableSet.NewRow();
                rowNew["LoginName"] = CommonHelper.GetLogin();
                rowNew["AccessoryBillID"] = lSalesOrderDetailID.ToString();
                rowNew["AccessoryBillType"] = bAccessoryBillType;
                rowNew["AccessoryFileName"] = strAccessoryFileName;
                rowNew["AccessoryDesc"] = "";
                rowNew["AccessoryContent"] = strImageValue;
                tableSet.Rows.Add(rowNew);
                tableSet.AcceptChanges();
                // Same Execute call with 49904; only the error code and text are read back.
                WSSynCaller.Execute(49904, tableSet, (string)"", ref dataViewReturn, ref dataSetReturn
                                      , ref iDataProxyAffectedRows, ref eErrorNumber, ref strErrorText, ref iErrorLevel);
                if (eErrorNumber != enDataProxyError.None)
                {
                    System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception eSave)
            {
                System.Windows.Forms.MessageBox.Show(eSave.ToString());
            }
        }

        /// <summary>
        /// 打开指定直接材料模板的额外图层窗口
        /// </summary>
        /// <param name="lDirectTempletID"></param>
        public static void OpenImagePageByDirectTemplet(long lDirectTempletID, string strDirectTempletCode, bool bEditor)
        {
            // Bill type 9 with key "1", matching what SaveImageByDirectTemplet writes and
            // GetImageByDirectTempletID reads. strDirectTempletCode becomes the default image
            // name.
            string strKey = "1";
            byte bComponent = 9;
            OpenImagePageByBOMDoorHeaderID(lDirectTempletID, bComponent, strKey, strDirectTempletCode, bEditor);
        }

        /// <summary>
        /// 保存直接材料模板的额外图层
        /// </summary>
        /// <param name="lDirectTempletID"></param>
        /// <param name="strImageValue"></param>
        public static void SaveImageByDirectTemplet(long lDirectTempletID, string strImageValue, string strImageKey, bool bSave)
        {
            // Type 9 is the key shared with GetImageByDirectTempletID; with bSave false nothing
            // happens.
            byte bAccessoryBillType = 9; // 直接材料模板额外图层
            if (bSave == false) return;
            try
            {
                string strAccessoryFileName = strImageKey;
                int iDataProxyAffectedRows = 0;
                enDataProxyError eErrorNumber = enDataProxyError.None;
                string strErrorText = "";
                int iErrorLevel = 0;
                DataView dataViewReturn = null;
                DataSet dataSetReturn = null;
                DataTable tableSet = new DataTable("IN");
                tableSet.Columns.Add("SessionID", typeof(long));
                tableSet.Columns.Add("LoginName", typeof(string));
                tableSet.Columns.Add("AccessoryBillID", typeof(long));
                tableSet.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryDesc", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryContent", typeof(string)).AllowDBNull = true;
                // Row values are filled the same way as in the other savers, except that the ID
                // comes from lDirectTempletID.
                DataRow rowNew = (DataRow)tableSet.NewRow();
                rowNew["LoginName"] = CommonHelper.GetLogin();
                rowNew["AccessoryBillID"] = lDirectTempletID.ToString();
                rowNew["AccessoryBillType"] = bAccessoryBillType;
                rowNew["AccessoryFileName"] = strAccessoryFileName;
                rowNew["AccessoryDesc"] = "";
                rowNew["AccessoryContent"] = strImageValue;
                tableSet.Rows.Add(rowNew);
                tableSet.AcceptChanges();
                WSSynCaller.Execute(49904, tableSet, (string)"", ref dataViewReturn, ref dataSetReturn
                                      , ref iDataProxyAffectedRows, ref eErrorNumber, ref strErrorText, ref iErrorLevel);
                if (eErrorNumber != enDataProxyError.None)
                {
                    System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception eSave)
            {
                System.Windows.Forms.MessageBox.Show(eSave.ToString());
            }
        }

        /// <summary>
        /// 通用获得图片
        /// </summary>
        /// <param name="lDirectTempletID">DirectTempletID</param>
        /// <param name="strImageKey">ImageKey</param>
        public static string GetImageByDirectTempletID(long lDirectTempletID, string strImageKey)
        {
            // Type 9 lookup. A row saved by SaveImageByDirectTemplet under the same ID and key is
            // what this returns.
            byte bAccessoryBillType = 9;
            string strAccessoryFileName = strImageKey;
            int iAffectedRows = 0;
            enDataProxyError eErrorNumber = enDataProxyError.None;
            string strErrorText = "";
            // Same filter construction and quote doubling as the other lookups, with type 9.
            DataView dataViewResult = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lDirectTempletID + " and AccessoryBillType =" + bAccessoryBillType 
                + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref iAffectedRows, ref eErrorNumber, ref strErrorText);

            string strImagePath = "";
            if (eErrorNumber != enDataProxyError.None)
            {
                System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // Only the first row of the result is read, and a missing row yields "".
            if (dataViewResult != null)
                if (dataViewResult.Table.Rows.Count > 0)
                    strImagePath = dataViewResult.Table.Rows[0]["AccessoryContent"].ToString().Trim();

            return strImagePath;
        }

        /// <summary>
        /// 绘制门高级规则图片
        /// </summary>
        /// <param name="lBOMDoorParmID"></param>
        public static void OpenImagePageByBOMDoorParmID(long lBOMDoorParmID, string strBOMParmName, bool bEditor)
        {
             // Bill type 19 with key "1", matching SaveImageByBOMDoorParmID. strBOMParmName is
             // passed as the default image name.
             string strKey ;
             byte bComponent;
              strKey = "1";
               bComponent = 19;
            OpenImagePageByBOMDoorHeaderID(lBOMDoorParmID, bComponent, strKey, strBOMParmName, bEditor);
        }

        /// <summary>
        /// 保存门高级规则图片
        /// </summary>
        /// <param name="lBOMDoorParmID"></param>
        public static void SaveImageByBOMDoorParmID(long lBOMDoorParmID, string strImageValue, string strImageKey, bool bSave)
        {
            // Type 19 record; with bSave false the method exits before anything is built.
            byte bAccessoryBillType = 19;
            if (bSave == false) return;
            try
            {
                string strAccessoryFileName = strImageKey;
                int iDataProxyAffectedRows = 0;
                enDataProxyError eErrorNumber = enDataProxyError.None;
                string strErrorText = "";
                int iErrorLevel = 0;
                DataView dataViewReturn = null;
                DataSet dataSetReturn = null;
                DataTable tableSet = new DataTable("IN");
                tableSet.Columns.Add("SessionID", typeof(long));
                tableSet.Columns.Add("LoginName", typeof(string));
                tableSet.Columns.Add("AccessoryBillID", typeof(long));
                tableSet.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryDesc", typeof(string)).AllowDBNull = true;
                tableSet.Columns.Add("AccessoryContent", typeof(string)).AllowDBNull = true;
                // The ID comes from lBOMDoorParmID; the other fields are filled as in the other
                // savers.
                DataRow rowNew = (DataRow)tableSet.NewRow();
                rowNew["LoginName"] = CommonHelper.GetLogin();
                rowNew["AccessoryBillID"] = lBOMDoorParmID.ToString();
                rowNew["AccessoryBillType"] = bAccessoryBillType;
                rowNew["AccessoryFileName"] = strAccessoryFileName;
                rowNew["AccessoryDesc"] = "";
                rowNew["AccessoryContent"] = strImageValue;
                tableSet.Rows.Add(rowNew);
                tableSet.AcceptChanges();
                // Sends the one-row table with 49904; no return data is used apart from the error
                // fields.
                WSSynCaller.Execute(49904, tableSet, (string)"", ref dataViewReturn, ref dataSetReturn
                                      , ref iDataProxyAffectedRows, ref eErrorNumber, ref strErrorText, ref iErrorLevel);
                if (eErrorNumber != enDataProxyError.None)
                {
                    System.Windows.Forms.MessageBox.Show(strErrorText, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception eSave)
            {
                System.Windows.Forms.MessageBox.Show(eSave.ToString());
            }
        }

        /// <summary>
        /// Private overload shared by every OpenImagePage... method. It differs from the public
        /// three-argument version by taking the bill type and file name explicitly.
        /// </summary>
        private static void OpenImagePageByBOMDoorHeaderID(long lAccessoryBillID, byte bAccessoryBillType, string strAccessoryFileName
                                                         , string strImageDefaultName, bool bEditor)
        {
            // All arguments reach OpenOCX as strings in name/value pairs after the first value
            // 304. The bool becomes "True" or "False", and a type such as 19 becomes "19".
            CommonHelper.OpenOCX(304.ToString(), "AccessoryBillID", lAccessoryBillID.ToString(), "AccessoryBillType", bAccessoryBillType.ToString()
                                   , "AccessoryFileName",  strAccessoryFileName, "ImageDefaultName", strImageDefaultName
                                   , "Editor", bEditor.ToString());
        }
    }
}
