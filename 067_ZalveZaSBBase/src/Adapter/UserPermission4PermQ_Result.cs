/*
 * Shows the permissions of one operation group and controls whether their PermissionType can be
 * edited. OnGridSetDataSource keeps the bound DataView in mdvPermission, so data must be bound
 * before ChangePermission or SetAllPermission is called. ChangePermission filters that view to the
 * current group. It then either unlocks the PermissionType column or resets the visible rows to 0
 * and locks the column, depending on mbolPermissionType. SetAllPermission sets 1 on every visible
 * row only when editing is allowed. ReadDataSource returns a separate copy of the whole underlying
 * table with its changes accepted.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.SBBase;
#endregion


namespace ZalveZa.SBBase.Adapter
{
    public partial class UserPermission4PermQ_Result : AdapterResultGrid
    {
        #region method

        /// <summary>
        /// 权限显示状态调整
        /// </summary>
        public void ChangePermission()
        {
            // An empty group code applies the filter "1=0", which matches nothing and leaves the
            // grid blank.
            if (mstrOperationGroupCode != "")
            {
                // Single quotes are doubled for the filter syntax: the code O'X becomes
                // ParentOperationGroupCode='O''X'.
                mdvPermission.RowFilter = "ParentOperationGroupCode='" + (mstrOperationGroupCode ?? string.Empty).Replace("'", "''") + "'";
            }
            else
            {
                mdvPermission.RowFilter = "1=0";
            }
            if (mbolPermissionType)
            {
                SetGrdMainReadOnly = false;
            }
            else
            {
                // Only rows passing the current filter are reset to 0; rows of other groups keep
                // their values.
                IEnumerator enumerator = mdvPermission.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DataRowView DRV = (DataRowView)enumerator.Current;
                    DRV["PermissionType"] = 0;
                }
                SetGrdMainReadOnly = true;
            }
            // The grid is refreshed so the changed values and read-only state are redrawn.
            grdMain.Refresh();
        }
        /// <summary>
        /// 全部增加权限
        /// </summary>
        public void SetAllPermission()
        {
            IEnumerator enumerator = mdvPermission.GetEnumerator();
            // When editing is not allowed this method does nothing.
            if (mbolPermissionType)
            {
                int intPermissionType = 1;
                while (enumerator.MoveNext())
                {
                    DataRowView DRV = (DataRowView)enumerator.Current;
                    DRV["PermissionType"] = intPermissionType;
                }
                grdMain.Refresh();
            }
        }
        #endregion
        #region handler
        /// <summary>
        /// 处理DATAGridView结果源
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // The view is stored before the base call so the permission methods work on the same
            // view the grid shows.
            mdvPermission = dvResult;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

        }
        #endregion
        #region field
        #endregion
        #region property
        /// <summary>
        /// 页面的只读属性是通过列“PermissionType”属性体现的
        /// </summary>
        public bool SetGrdMainReadOnly
        {
            set
            {
                // Setter only; writing it changes whether the PermissionType column accepts edits.
                grdMain.Columns["PermissionType"].ReadOnly = value;
            }
        }
        public DataTable ReadDataSource
        {
            get
            {
                DataTable dtReadDataSource = null;
                if (grdMain.DataSource != null)
                {
                    // Clone copies only the schema, so the rows are imported one by one below.
                    dtReadDataSource = ((System.Data.DataView)grdMain.DataSource).Table.Clone();
                }
                // Rows come from the underlying table, not from the view, so rows hidden by
                // RowFilter are included too.
                foreach (DataRow drCopy in ((System.Data.DataView)grdMain.DataSource).Table.Rows)
                {
                    dtReadDataSource.ImportRow(drCopy);
                    if (dtReadDataSource.Rows.Count - 1 >= 0)
                    {
                        // The newly imported row is the last one, and its PermissionType is taken
                        // directly from the source row.
                        dtReadDataSource.Rows[dtReadDataSource.Rows.Count - 1]["PermissionType"] = drCopy["PermissionType"];
                    }
                }
                // Accepting changes marks every copied row as Unchanged, so the copy carries no
                // pending edits.
                dtReadDataSource.AcceptChanges();
                return dtReadDataSource;

            }

        }

        #endregion

    }
}
