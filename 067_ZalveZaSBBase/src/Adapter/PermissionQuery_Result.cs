/*
 * Drives the authorization grid for one user or user group. The select-all and clear-all handlers
 * set every row's PermissionType to 1 or 0 and mark the rows modified. The authorize handler
 * collects the modified rows and sends each one to the server in its own call. Pending changes are
 * tracked only through DataRow states: GetAuthorizeOperations filters the grid's table to Modified
 * rows, and SetDataGridState accepts changes afterwards so those rows drop out of the next pending
 * set. The target user or group comes from the SelectedObject and SelectedObjectID page
 * parameters.
 */
using System;
using ZalveZa.Adapter;
using System.Data;
using System.Collections.Generic;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionQuery_Result : AdapterResultGrid
    {
        /// <summary>
        /// Only passes through to the base class; no rows are changed here.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        private void btnAuthorize_Click(object sender, EventArgs e)
        {
            try
            {
                //从父窗口调用传来的参数 标识是给用户(user)还是角色(usergroup)授权
                string strAuthorizeType = PageParms["SelectedObject"].ToString().TrimEnd(new char[] { });
                int iUserUserGroupID = Convert.ToInt32(PageParms["SelectedObjectID"]);
                int iUserGroupID = 0;
                int iUserID = 0;

                if (strAuthorizeType.ToLower() == "user")
                {
                    iUserID = iUserUserGroupID;
                }
                else if (strAuthorizeType.ToLower() == "usergroup")
                {
                    iUserGroupID = iUserUserGroupID;
                }

                DataView dvAuthorizeOperations = this.GetAuthorizeOperations();

                // With no modified rows nothing is sent and the button stays enabled.
                if (dvAuthorizeOperations.Count > 0)
                {
                    // 返回值
                    int iReturn = 0;
                    // 返回码
                    enDataProxyError DataProxyError = default(enDataProxyError);
                    // 返回信息
                    String strReturnMessage = "";
                    int iExtraReturn = 0;
                    DataView tbOUT = null;
                    //OUT表
                    DataSet dsOUT = null;
                    // IN表
                    DataTable tbIN = new DataTable("IN");
                    tbIN.Columns.Add("SessionID", typeof(Int64));
                    tbIN.Columns.Add("LoginName", typeof(String));
                    tbIN.Columns.Add("PermissionID", typeof(Int64));
                    tbIN.Columns.Add("UserGroupID", typeof(int));
                    tbIN.Columns.Add("UserID", typeof(int));
                    tbIN.Columns.Add("OperationBizObjID", typeof(int));
                    tbIN.Columns.Add("NCodeClassID", typeof(int));
                    tbIN.Columns.Add("OperationType", typeof(int));
                    //给操作内容增加名称，在服务端插入权限时 添加权限信息时用到
                    tbIN.Columns.Add("OperationContent", typeof(String));
                    tbIN.Columns.Add("PermissionType", typeof(int));

                    //把所有更改过的授权操作逐条提交
                    for (int j = 0; j < dvAuthorizeOperations.Count; j++)
                    {
                        DataRowView drv = (DataRowView)dvAuthorizeOperations[j];
                        // Rows without OperationContent send nothing, yet SetDataGridState later
                        // accepts them along with the rest.
                        if (drv["OperationContent"] == DBNull.Value)
                        {
                            continue;
                        }

                        // The IN table is emptied and detached from any DataSet on every pass, so
                        // each call carries exactly one row and starts with fresh output
                        // references.
                        tbIN.Clear();
                        if (tbIN.DataSet != null)
                        {
                            tbIN.DataSet.Tables.Clear();
                        }
                        tbOUT = null;
                        dsOUT = null;

                        DataRow drIn;
                        drIn = tbIN.NewRow();
                        if (iUserGroupID != 0)
                        {
                            drIn["UserGroupID"] = iUserGroupID;
                        }
                        else
                        {
                            drIn["UserGroupID"] = DBNull.Value;
                        }
                        if (iUserID != 0)
                        {
                            drIn["UserID"] = iUserID;
                        }
                        else
                        {
                            drIn["UserID"] = DBNull.Value;
                        }
                        drIn["PermissionID"] = drv["PermissionID"];
                        drIn["OperationBizObjID"] = drv["OperationBizObjID"];
                        drIn["NCodeClassID"] = drv["NCodeClassID"];
                        drIn["OperationType"] = drv["OperationType"];
                        drIn["OperationContent"] = drv["OperationContent"];
                        drIn["PermissionType"] = drv["PermissionType"];
                        tbIN.Rows.Add(drIn);

                        // One server call per changed row; ParseDBReturn checks its result
                        // straight away, before the next row is sent.
                        ZalveZa.Data.WSSynCaller.Execute(1301, tbIN, "", ref tbOUT, ref dsOUT, ref iReturn, ref DataProxyError, ref strReturnMessage, ref iExtraReturn);
                        WinFunction.ParseDBReturn(iReturn, DataProxyError, strReturnMessage);
                    }

                    // If an exception reaches the catch, this step is skipped, so the rows stay
                    // Modified and the next GetAuthorizeOperations picks them up again.
                    SetDataGridState();
                    btnAuthorize.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //点击全部选择按钮		
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            //全部授权
            AllRowsOperation(1);
            // Every row is now marked modified, so there is something to submit.
            btnAuthorize.Enabled = true;
        }
        //点击全部清除按钮	
        private void btnAllClear_Click(object sender, EventArgs e)
        {
            //全部清除
            AllRowsOperation(0);
            btnAuthorize.Enabled = true;
        }

        /// <summary>
        /// 所有行权限操作（授权 撤销）
        /// </summary>
        /// <param name="bytOperationMode">授权模式 1:授权 0:撤销授权</param>
        public void AllRowsOperation(byte bytOperationMode)
        {
            // Only rows visible through the grid's current view are changed. Any mode other than 1
            // counts as revoke.
            DataView dtAuthorize = (DataView)grdMain.DataSource;

            if (bytOperationMode == 1)
            {
                for (int iNumber = 0; iNumber < dtAuthorize.Count; iNumber++)
                {
                    // 1：已授权
                    dtAuthorize[iNumber]["PermissionType"] = 1;
                    // SetModified is only allowed on an Unchanged row, so AcceptChanges comes
                    // first. Together they leave each row Modified even when PermissionType
                    // already held the new value, so every row is submitted.
                    dtAuthorize[iNumber].Row.AcceptChanges();
                    dtAuthorize[iNumber].Row.SetModified();
                }
            }
            else
            {
                for (int iNumber = 0; iNumber < dtAuthorize.Count; iNumber++)
                {
                    // 0：未授权
                    dtAuthorize[iNumber]["PermissionType"] = 0;
                    dtAuthorize[iNumber].Row.AcceptChanges();
                    dtAuthorize[iNumber].Row.SetModified();
                }
            }
        }

        /// <summary>
        /// 获得所有更改过权限了的数据 提供给外部调用 进行授权
        /// </summary>
        /// <returns>返回修改过权限的DataView</returns>
        public DataView GetAuthorizeOperations()
        {
            //获取主表的数据
            DataView AutorizeOperations = new DataView(((DataView)grdMain.DataSource).Table);

            //筛选出所有改变了的行
            AutorizeOperations.RowStateFilter = DataViewRowState.ModifiedCurrent;

            return AutorizeOperations;
        }

        public void SetDataGridState()
        {
            //可以影响DataGridView的显示，需在获取DataViewRowState.ModifiedCurrent之后执行
            ((DataTable)this.GetAuthorizeOperations().Table).AcceptChanges();
        }
    }
}
