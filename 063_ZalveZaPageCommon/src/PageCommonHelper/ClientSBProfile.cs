/*
 * Reads and writes profile settings grouped by a category ID through WSSynCaller. Each method
 * builds a one-row table named IN with SessionID and LoginName columns plus its own fields. It
 * sends the table with a command number and hands the returned status, provider error and message
 * to WinFunction.ParseDBReturn. GetSBProfile returns the DataView that Execute gives back, while
 * SaveSBProfile discards it.
 */
using System;
using System.Data;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using System.Windows.Forms;


namespace ZalveZa.PageCommon.PageCommonHelper
{
    public class ClientSBProfile
    {
        public static DataView GetSBProfile( long lProfileCategoryID )
        {
            // These status slots are passed by reference to Execute and read afterwards by
            // ParseDBReturn.
            int lReturn = 0;
            enDataProxyError iReturn = enDataProxyError.None;
            string strErrorMessage = "";
            int iPlan = 0;
            DataView dvOut = null;
            DataSet dsIn = null;

            // The command number is passed as the first argument to Execute; Get and Save differ
            // in this number and in the columns of IN.
            int iCommand = 121;

            DataTable dtIn = new DataTable("IN");
            //定義Columns
            dtIn.Columns.Add("SessionID", typeof(Int64));
            // SessionID and LoginName are declared but never set here, so the row carries DBNull
            // in both.
            dtIn.Columns.Add("LoginName", typeof(string));
            //**规划设置Begin**
            dtIn.Columns.Add("ProfileCategoryID", typeof(int));
            //**规划设置End**

            DataRow drRow = dtIn.NewRow();
            //**规划设置Begin**
            drRow["ProfileCategoryID"] = lProfileCategoryID;
            //**规划设置End**
            dtIn.Rows.Add(drRow);
            // Marks the new row Unchanged rather than Added before the table is sent.
            dtIn.AcceptChanges();

            // The view returned by Execute, not dvOut, is what this method gives back.
            DataView dv = WSSynCaller.Execute(iCommand, dtIn, "", ref dvOut, ref dsIn, ref lReturn, ref iReturn, ref strErrorMessage, ref iPlan);
            // Runs after Execute so it sees the status values written into the ref variables.
            WinFunction.ParseDBReturn(lReturn, iReturn, strErrorMessage);

            return dv;

        }

        /// <summary>
        /// Writes one key/value pair. lProfileCategoryID is put into the row, so the save
        /// carries its category.
        /// </summary>
        public static void SaveSBProfile( long lProfileCategoryID, string ProfileKey, string ProfileValue )
        {
            int lReturn = 0;
            enDataProxyError iReturn = enDataProxyError.None;
            string strErrorMessage = "";
            int iPlan = 0;
            DataView dvOut = null;

            DataSet dsIn = null;

            int iCommand = 114;
            DataTable dtIn = new DataTable("IN");
            //定義Columns
            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            //**规划设置Begin**
            dtIn.Columns.Add("ProfileCategoryID", typeof(int));
            // Same IN layout as GetSBProfile plus ProfileKey and ProfileValue; the long category
            // ID is converted to the int column type when assigned to the row.
            dtIn.Columns.Add("ProfileKey", typeof(string));
            dtIn.Columns.Add("ProfileValue", typeof(string));
            //**规划设置End**

            DataRow drRow = dtIn.NewRow();
            //**规划设置Begin**
            drRow["ProfileCategoryID"] = lProfileCategoryID;
            drRow["ProfileKey"] = ProfileKey;
            drRow["ProfileValue"] = ProfileValue;
            //**规划设置End**
            dtIn.Rows.Add(drRow);
            dtIn.AcceptChanges();

            // The returned view is not used; only the status check below follows the call.
            DataView dv = WSSynCaller.Execute(iCommand, dtIn, "", ref dvOut, ref dsIn, ref lReturn, ref iReturn, ref strErrorMessage, ref iPlan);
            WinFunction.ParseDBReturn(lReturn, iReturn, strErrorMessage);
        }
    }
}
