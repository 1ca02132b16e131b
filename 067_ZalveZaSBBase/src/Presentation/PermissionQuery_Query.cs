/*
 * Drives a permission grid for one user or user group. OnPerformQuery assembles the criteria
 * filter from the query fields and the grid. MakeListPageBySPParmTable adds a clause to that
 * filter and packs it, with the selected ID, into a one-row parameter table. Custom buttons select
 * or clear every row through the result adapter and enable btnAuthorize, whose Enabled state acts
 * as the unsaved-changes flag. Authorizing sends each changed operation to the service one row at
 * a time, then resets the grid state and disables the button, and closing offers to save first
 * while that flag is set.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.SBBase.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Constant;
using ZalveZa.UIBase.Forms;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 权限查询定制了查询的数据流程
    /// 
    /// 本类的最终做用是为 SuperGrid 控件准备数据
    /// 
    /// 查询按钮被单击时，查询执行流程转入此类
    /// 
    /// 刷新表格显示内容
    /// </summary>
    public partial class PermissionQuery_Query : PresentationQuery
    {
        /// <summary>
        /// Result adapter, cast lazily from AdapterResult; it supplies the changed operations and
        /// applies select-all, clear-all and grid-state resets.
        /// </summary>
        private PermissionQuery_Result permOperateRst;
        private PermissionQuery_Button adapterButton;

        #region 用户授权
        /// <summary>
        /// 处理自定义按钮操作
        /// </summary>
        /// <param name="strAction">自定义按钮函数名</param>
        protected override void CustomAction(string strAction)
        {
            if (adapterButton == null)
            {
                adapterButton = AdapterButton as PermissionQuery_Button;
            }

            // The cast is done before the base handler and the branches below run, so those
            // branches can reach the result adapter.
            if (permOperateRst == null)
            {
                permOperateRst = AdapterResult as PermissionQuery_Result;
            }

            base.CustomAction(strAction);

            if (strAction == "btnAllSelect")
            {
                // 1 marks every row and 0 clears every row; either way the grid now differs from
                // the saved permissions, so btnAuthorize is enabled to flag pending changes.
                permOperateRst.AllRowsOperation(1);
                AdapterButton.GetButtonInAll("btnAuthorize").Enabled = true;
            }

            if (strAction == "btnAllClear")
            {
                permOperateRst.AllRowsOperation(0);
                AdapterButton.GetButtonInAll("btnAuthorize").Enabled = true;
            }

            if (strAction == "btnAuthorize")
            {
                //新授权
                ReadData();
            }

            if (strAction == "btnClose")
            {
                // An enabled btnAuthorize means there are edits since the last save; answering Yes
                // runs the save through the button's click, and the page closes whatever the
                // answer.
                if (AdapterButton.GetButtonInAll("btnAuthorize").Enabled)
                {
                    if (MessageBox.Show("你已更改了权限设置,是否保存修改?",
                        "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        AdapterButton.GetButtonInAll("btnAuthorize").PerformClick();
                    }
                }
                ((PresentationEdit)ParentPresentation).CloseUIPage();
            }
        }

        /// <summary>
        /// 逐条保存授权设置
        /// </summary>
        void ReadData()
        {
            try
            {
                // TrimEnd with an empty array strips trailing white space, so a padded value such
                // as "User  " still matches, and the comparison below ignores case.
                string strSelObj = PageParms["SelectedObject"].ToString().TrimEnd(new char[0]);

                int lngSelectedObjectID = Convert.ToInt32(PageParms["SelectedObjectID"]);

                // At most one of the two IDs is set; if SelectedObject is neither user nor
                // usergroup, both stay 0 and both columns are sent as DBNull.
                int UserGroupID = 0;
                int UserID = 0;

                if (strSelObj.ToLower().Equals("user"))
                {
                    UserID = lngSelectedObjectID;
                }
                else if (strSelObj.ToLower().Equals("usergroup"))
                {
                    UserGroupID = lngSelectedObjectID;
                }

                DataView dvOperations = permOperateRst.GetAuthorizeOperations();

                // When nothing has changed, the method returns without calling the service,
                // leaving the grid state and btnAuthorize untouched.
                if (dvOperations.Count <= 0)
                {
                    return;
                }

                int intReturnValue = 0;
                enDataProxyError enError = default(enDataProxyError);
                string strErrMsg = "";
                int intRecordCount = 0;
                DataView dvOut = null;
                DataSet dsOut = null;

                // SessionID and LoginName are declared in the input table but are not filled here.
                DataTable dtblIn = new DataTable("IN");
                dtblIn.Columns.Add("SessionID", typeof(long));
                dtblIn.Columns.Add("LoginName", typeof(string));
                dtblIn.Columns.Add("PermissionID", typeof(long));
                dtblIn.Columns.Add("UserGroupID", typeof(int));
                dtblIn.Columns.Add("UserID", typeof(int));
                dtblIn.Columns.Add("OperationBizObjID", typeof(int));
                dtblIn.Columns.Add("NCodeClassID", typeof(int));
                dtblIn.Columns.Add("OperationType", typeof(int));
                dtblIn.Columns.Add("OperationContent", typeof(string));
                dtblIn.Columns.Add("PermissionType", typeof(int));

                int i1 = 0;

                for (i1 = 0; i1 < dvOperations.Count; i1++)
                {
                    DataRowView perm = dvOperations[i1];

                    // The same table is reused for every operation: it is cleared and removed from
                    // any DataSet it belongs to, so each call carries exactly one row.
                    dtblIn.Clear();
                    if (dtblIn.DataSet != null)
                    {
                        dtblIn.DataSet.Tables.Clear();
                    }
                    dvOut = null;
                    dsOut = null;

                    DataRow row = dtblIn.NewRow();

                    // An ID of 0 means the object was not selected, and it is sent as DBNull
                    // rather than as 0.
                    if (UserGroupID != 0)
                    {
                        row["UserGroupID"] = UserGroupID;
                    }
                    else
                    {
                        row["UserGroupID"] = DBNull.Value;
                    }

                    if (UserID != 0)
                    {
                        row["UserID"] = UserID;
                    }
                    else
                    {
                        row["UserID"] = DBNull.Value;
                    }

                    row["PermissionID"] = perm["PermissionID"];
                    row["OperationBizObjID"] = perm["OperationBizObjID"];
                    row["NCodeClassID"] = perm["NCodeClassID"];
                    row["OperationType"] = perm["OperationType"];
                    row["OperationContent"] = perm["OperationContent"];
                    row["PermissionType"] = perm["PermissionType"];

                    dtblIn.Rows.Add(row);

                    // Each changed operation gets one synchronous call with command 1301; the
                    // return code, error kind and message from that call go to ParseDBReturn
                    // straight after.
                    WSSynCaller.Execute(1301, dtblIn, "", ref dvOut, ref dsOut, ref intReturnValue, ref enError, ref strErrMsg, ref intRecordCount);
                    WinFunction.ParseDBReturn(intReturnValue, enError, strErrMsg);
                }

                permOperateRst.SetDataGridState();
                AdapterButton.GetButtonInAll("btnAuthorize").Enabled = false;
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        #endregion

        #region SuperGrid

        protected override DataTable MakeListPageBySPParmTable()
        {
            bool bShowAll = Convert.ToBoolean(AdapterCriteria.GetEditorValue("IsShowAll"));

            int lngUserID = 0;
            int lngUserGroupID = 0;
            // After trimming, this test is case-sensitive: only "User" sets UserID, and every
            // other value, including "user", fills UserGroupID.
            if (PageParms["SelectedObject"].ToString().TrimEnd(new char[0]) == "User")
            {
                lngUserID = Convert.ToInt32(PageParms["SelectedObjectID"].ToString());
            }
            else
            {
                lngUserGroupID = Convert.ToInt32(PageParms["SelectedObjectID"].ToString());
            }

            string rowFilter = "";

            // Internal permission groups, whose codes start with "T_", are always hidden. Note
            // that in a LIKE pattern "_" matches any one character, so it is escaped with "!".
            // The condition is appended to the filter built in OnPerformQuery.
            if (mstrCriteriaFilter != "") mstrCriteriaFilter += " and ";
            mstrCriteriaFilter += " OperationGroupCode not like 'T!_%' escape '!'";

            // The ID that was not chosen above is sent as 0, not DBNull, and SessionID, LoginName
            // and LockerID are left unset.
            DataTable dtbSPParmList = new DataTable("IN");
            dtbSPParmList.Columns.Add("SessionID", typeof(long));
            dtbSPParmList.Columns.Add("LoginName", typeof(string));
            dtbSPParmList.Columns.Add("LockerID", typeof(long));
            dtbSPParmList.Columns.Add("UserGroupID", typeof(int));
            dtbSPParmList.Columns.Add("UserID", typeof(int));
            dtbSPParmList.Columns.Add("RowFilter", typeof(string));
            dtbSPParmList.Columns.Add("CriteriaFilter", typeof(string));

            DataRow rowParm = dtbSPParmList.NewRow();
            rowParm["UserGroupID"] = lngUserGroupID;
            rowParm["UserID"] = lngUserID;
            rowParm["RowFilter"] = (bShowAll) ? "" : rowFilter;
            rowParm["CriteriaFilter"] = mstrCriteriaFilter;

            dtbSPParmList.Rows.Add(rowParm);
            // AcceptChanges marks the row as unchanged before the table is handed back.
            dtbSPParmList.AcceptChanges();
            return dtbSPParmList;
        }

        /// <summary>
        /// 关闭界面前提示保存未保存的授权修改
        /// </summary>
        protected override void OnUIClose()
        {
            // The result adapter is fetched here as well, because the page can close before any
            // custom button has run.
            if (permOperateRst == null)
            {
                permOperateRst = AdapterResult as PermissionQuery_Result;
            }

            // This is the same unsaved-changes prompt as btnClose; the base close runs whatever
            // the answer.
            if (AdapterButton.GetButtonInAll("btnAuthorize").Enabled)
            {
                if (MessageBox.Show("你已更改了权限设置,是否保存修改?",
                    "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    AdapterButton.GetButtonInAll("btnAuthorize").PerformClick();
                }
            }
            base.OnUIClose();
        }

        /// <summary>
        /// 拼装查询过滤条件
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The filter is rebuilt from scratch on each query, so the "T!_%" clause appended later
            // does not pile up across queries.
            mstrCriteriaFilter = e.FieldsCriteria;

            // For example, field criteria "A=1" and grid criteria "B=2" give "A=1 and B=2"; with
            // no field criteria, the grid clause stands alone.
            if (e.GridCriteria != "")
            {
                if (mstrCriteriaFilter != "") mstrCriteriaFilter += " and ";
                mstrCriteriaFilter += e.GridCriteria;
            }

            // The filter must be fully assembled before the base query runs.
            base.OnPerformQuery(e);
        }
        #endregion
    }
}
