/*
 * Permission grid for a secondary page that keeps the last bound view so it can filter it by
 * operation group and edit its PermissionType values. The grid data must be bound before
 * ChangePermission or SetAllPermission run. ReadDataSource returns a detached copy of all rows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Adapter;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 二级页面：选择权限
    /// </summary>
    public partial class UserPermissionConfig4PermQ_Result : AdapterResultGrid
    {
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // ChangePermission and SetAllPermission act on this stored view.
            mdvPermission = dvResult;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        public void ChangePermission() {
            if (mstrOperationGroupCode != "")
            {
                mdvPermission.RowFilter = "ParentOperationGroupCode='" + mstrOperationGroupCode + "'";
            }
            else
            {
                // A filter that is never true hides every row when no group is selected.
                mdvPermission.RowFilter = "1=0";
            }
            // Without permission type, each visible row resets to 0 and the column is locked, so
            // SetAllPermission also does nothing.
            if (!mbolPermissionType)
            {
                foreach (DataRowView dr in this.mdvPermission)
                {
                    dr["PermissionType"] = 0;
                }
                this.SetGrdMainReadOnly = true;
            }
            else
            {
                this.SetGrdMainReadOnly = false;
            }
            grdMain.Refresh();
        }

        public void SetAllPermission() {
            if (mbolPermissionType)
            {
                foreach (DataRowView dr in this.mdvPermission) {
                    dr["PermissionType"] = 1;
                }
                grdMain.Refresh();
            }
        }

        public bool SetGrdMainReadOnly
        {
            set { grdMain.Columns["PermissionType"].ReadOnly = value; }
        }

        public DataTable ReadDataSource
        {
            get
            {
                // Copies every row of the underlying table, ignoring the view filter, then
                // AcceptChanges marks all copied rows Unchanged.
                DataTable dt = ((DataTable)((DataView)grdMain.DataSource).Table).Clone();
                foreach (DataRow dr in ((DataView)grdMain.DataSource).Table.Rows)
                {
                    dt.ImportRow(dr);
                    dt.Rows[dt.Rows.Count - 1]["PermissionType"] = dr["PermissionType"];
                }
                dt.AcceptChanges();
                return dt;
            }
        }
    }
}
