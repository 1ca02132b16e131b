/*
 * Handles the "btnGenTarget" action by copying the selected result rows into a table named "IN".
 * It tags each row with the current session and login and passes the table to WSSynCaller.Execute
 * with code 1107001. Errors from the call are handed to WinFunction.ParseDBReturn. A success
 * message counting the selected rows follows only when no message came back.
 */
namespace ZalveZa.SM.Presentation
{
    using System;
    using ZalveZa.Helper;
    using ZalveZa.Plugin;
    using ZalveZa.PageCommon;
    using ZalveZa.AppConfig;
    using ZalveZa.IAdapter;
    using ZalveZa.BaseType;
    using ZalveZa.Presentation;
    using ZalveZa.Data;
    using System.Collections.Generic;
    using System.Data;

    internal class SafetyStorageTarget_Query : PresentationQuery
    {
        public SafetyStorageTarget_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void CustomAction(string functionCode)
        {
            // The base action runs for every function code; only "btnGenTarget" adds the
            // generation step afterwards.
            base.CustomAction(functionCode);
            if (functionCode == "btnGenTarget")
            {
                int errcode = 0;
                CYSAREX.Data.Contants.enDataProxyError vErrorInfo = default(CYSAREX.Data.Contants.enDataProxyError);
                string msg = "";
                int returnValue = 0;
                DataView rst = null;
                DataSet OutXML = null;

                // Every column allows DBNull, so null values in the source rows copy across
                // without error.
                DataTable Insertdt = new DataTable("IN");
                Insertdt.Columns.Add("SessionID", typeof(long)).AllowDBNull = true;
                Insertdt.Columns.Add("LoginName", typeof(string)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemNCodeID", typeof(long)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemAttrib1", typeof(decimal)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemAttrib2", typeof(decimal)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemAttrib3", typeof(decimal)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemAttrib4", typeof(string)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemAttrib5", typeof(string)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemAttrib6", typeof(string)).AllowDBNull = true;
                Insertdt.Columns.Add("IsLockRate", typeof(byte)).AllowDBNull = true;
                Insertdt.Columns.Add("SndUOMRate", typeof(decimal)).AllowDBNull = true;
                Insertdt.Columns.Add("SaftyStorage", typeof(decimal)).AllowDBNull = true;
                Insertdt.Columns.Add("SndSaftyStorage", typeof(decimal)).AllowDBNull = true;
                Insertdt.Columns.Add("ItemType", typeof(int)).AllowDBNull = true;

                List<DataRow> selectedRows = null;
                selectedRows = this.AdapterResult.ReadSelectedLine();
                // With nothing selected, an error message is shown and the method returns before
                // any table row is built or any call is made.
                if (selectedRows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效行");
                    return;
                }
                // Each selected row yields one table row. SessionID and LoginName are identical on
                // every row, and the remaining values are copied by column name, so the result
                // grid must expose each of those columns.
                foreach (DataRow srcRow in selectedRows)
                {
                    DataRow targetRow = Insertdt.NewRow();
                    targetRow["SessionID"] = Settings.SessionID;
                    targetRow["LoginName"] = Settings.LoginName;
                    targetRow["ItemType"] = srcRow["ItemType"];
                    targetRow["ItemNCodeID"] = srcRow["ItemNCodeID"];
                    targetRow["ItemAttrib1"] = srcRow["ItemAttrib1"];
                    targetRow["ItemAttrib2"] = srcRow["ItemAttrib2"];
                    targetRow["ItemAttrib3"] = srcRow["ItemAttrib3"];
                    targetRow["ItemAttrib4"] = srcRow["ItemAttrib4"];
                    targetRow["ItemAttrib5"] = srcRow["ItemAttrib5"];
                    targetRow["ItemAttrib6"] = srcRow["ItemAttrib6"];
                    targetRow["SaftyStorage"] = srcRow["SaftyStorage"];
                    targetRow["SndSaftyStorage"] = srcRow["SndSaftyStorage"];
                    targetRow["SndUOMRate"] = srcRow["SndUOMRate"];
                    targetRow["IsLockRate"] = srcRow["IsLockRate"];
                    Insertdt.Rows.Add(targetRow);
                }
                // This moves every added row to the Unchanged state before the table is sent.
                Insertdt.AcceptChanges();
                // The outputs arrive through ref parameters; rst, OutXML and returnValue are not
                // read afterwards.
                WSSynCaller.Execute(1107001, Insertdt, "", ref rst, ref OutXML, ref errcode, ref vErrorInfo, ref msg, ref returnValue);
                WinFunction.ParseDBReturn(errcode, vErrorInfo, msg);
                // Any non-empty message ends the action here, so the success text appears only for
                // a call that returned no message.
                if (msg != "")
                {
                    return;
                }

                // The count is the number of selected rows, not a figure returned by the call; for
                // example, three selected rows give "成功更新3行数据".
                WinFunction.ShowNormalMessage("成功更新" + selectedRows.Count + "行数据");
            }
        }
    }
}
