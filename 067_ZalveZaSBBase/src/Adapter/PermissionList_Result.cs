/*
 * Adjusts the permission list grid before it shows data. After the columns are built, it sets
 * which name columns are visible from the query presentation's BrowseMode. Before the data source
 * is bound, it blanks each cell that repeats the value tracked from the row above, so each run of
 * equal values shows once. The blanking writes into the underlying DataTable, not just the view.
 * It works in table row order, so only runs that are adjacent in that order are merged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionList_Result : AdapterResultGrid
    {
        private PermissionList_Query PList;

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            #region { 按 BrowseMode 显示不同字段 }

            if (PList == null)
            {
                // The presentation is looked up once and cached in PList for later column builds.
                PList = this.Presentation as PermissionList_Query;
            }

            // Mode 1 hides the user name column and mode 2 shows it. Any other mode shows both the
            // system and user name columns; columns not named here keep whatever visibility the
            // base class gave them.
            if (PList.BrowseMode == 1)
            {
                grdMain.Columns["ListUserName"].Visible = false;
            }
            else if (PList.BrowseMode == 2)
            {
                grdMain.Columns["ListUserName"].Visible = true;
            }
            else
            {
                grdMain.Columns["ListSystemName"].Visible = true;

                grdMain.Columns["ListUserName"].Visible = true;
            }

            #endregion
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            #region { 去掉重复显示的数据 }

            DataTable dtResult = dvResult.Table;
            String strSystemName = "";//系统名称
            String strOperationName = "";//业务操作
            String strPermissionType = "";//权限
            String strPermissionName = "";//权限范围

            // Each field keeps its own last-seen value, and a cell is blanked when it equals that
            // value. E.g. rows (A, Op1), (A, Op1), (B, Op1) show A and Op1 on row 1 and both blank
            // on row 2. Row 3 shows B, and shows Op1 again because of the reset.
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                String strCurrentSystemName = Convert.ToString(dtResult.Rows[i]["ListSystemName"]);
                String strCurrentOperationName = Convert.ToString(dtResult.Rows[i]["ListOperationName"]);
                String strCurrentPermissionType = Convert.ToString(dtResult.Rows[i]["ListPermissionType"]);
                String strCurrentPermissionName = Convert.ToString(dtResult.Rows[i]["ListPermissionID"]);
                String strCurrentPermissionRightName = Convert.ToString(dtResult.Rows[i]["ListPermissionName"]);


                // A change of system name restarts the operation name run, so the first row of each
                // system group keeps its operation name.
                if (strSystemName != strCurrentSystemName)//子系统名称不相等时
                {
                    strSystemName = strCurrentSystemName;
                    strOperationName = null;
                }
                else
                {

                    dtResult.Rows[i]["ListSystemName"] = "";
                }
                if (strOperationName != strCurrentOperationName)//业务操作名称不相等时
                {
                    strOperationName = strCurrentOperationName;
                }
                else
                {
                    dtResult.Rows[i]["ListOperationName"] = "";
                }
                // Permission type is not reset on a system change, so it stays blank on the first
                // row of a new system when the type repeats.
                if (strPermissionType != strCurrentPermissionType)//权限类别不相等时
                {
                    strPermissionType = strCurrentPermissionType;
                }
                else
                {
                    dtResult.Rows[i]["ListPermissionType"] = "";
                }
                // The run is tracked by ListPermissionID, but the cell blanked is
                // ListPermissionName, so consecutive rows with the same ID show the name once even
                // when their names differ.
                if (strPermissionName != strCurrentPermissionName)//权限范围类别不相等时
                {
                    strPermissionName = strCurrentPermissionName;
                }
                else
                {
                    dtResult.Rows[i]["ListPermissionName"] = "";
                }
            }

            #endregion

            // The base call comes last so the grid binds to the already-blanked rows.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
}
