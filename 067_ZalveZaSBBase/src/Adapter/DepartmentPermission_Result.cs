/*
 * Shows one user's department permissions in a grid and sends a request through ExecuteSP when a
 * department is picked in a cell prompt or a row is deleted. Each data load reads the user id from
 * the owning query presentation into _UserID and keeps a detached copy of the loaded rows in
 * _dataview. A picked department is first looked up in that copy, and only a pair that is not
 * found is sent. Both handlers skip the call while _UserID is null or empty, and both pass
 * exceptions to DealWithError.
 */
using ZalveZa.Adapter;
using ZalveZa.SBBase.DepartmentDataPermission;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// <para>Title:数据授权人员-适配器</para>
    /// <para>Description:用户表格适配器</para>
    /// </summary>
    public partial class DepartmentPermission_Result : AdapterResultGrid
    {
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
           
            // The owner is resolved on the first load and reused on every later load.
            if (_Owner == null)
            {
                _Owner = this.Presentation as ZalveZa.SBBase.Presentation.DepartmentPermission_Query;
            }
            // UserID is read again on every load, so both handlers act for the user of the latest
            // load.
            _UserID = _Owner.UserID;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // ToTable copies the rows after the base call has run, so later RowFilter changes on
            // _dataview never touch the rows shown in the grid.
            _dataview = new System.Data.DataView(dvResult.ToTable());
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        private void grdMain_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
               
                // Header cells report index -1 and are skipped, so the button is hidden again each
                // time any data cell is formatted.
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)
                    { 
                        (grdMain.Columns["DepartmentNCodeID"] as TSDataGridViewTextBoxColumn).PopupManageButtonVisible = false;
                    }
                }
            }

            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
                return;
            }
        }

        //删除行
        private void grdMain_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // A DBNull department sends nothing, and the deletion is not cancelled here.
                if (e.Row.Cells["DepartmentNCodeID"].Value != System.DBNull.Value)
                {
                    long departmentid;

                    if (!string.IsNullOrEmpty(_UserID))
                    {
                        // A non-numeric value here or in _UserID throws, which reaches the catch
                        // and cancels the deletion.
                        departmentid = System.Convert.ToInt64(e.Row.Cells["DepartmentNCodeID"].Value);
                        // The revoke table has the same shape as the grant table. Only the save
                        // code passed to ExecuteSP differs.
                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt.Columns.Add("UserID", typeof(long));
                        dt.Columns.Add("HasAllDepartmentRight", typeof(bool));
                        dt.Columns.Add("DepartmentNCodeID", typeof(long));
                        System.Data.DataRow _temprow = dt.NewRow();
                        _temprow["UserID"] = System.Convert.ToInt64(_UserID);
                        _temprow["HasAllDepartmentRight"] = false;
                        _temprow["DepartmentNCodeID"] = departmentid;
                        dt.Rows.Add(_temprow);
                        // The row is marked Unchanged before the table is handed to ExecuteSP.
                        dt.AcceptChanges();
                        System.Data.DataView dataview = null;
                        System.Data.DataSet dataset = null;
                        // The view and data set returned through ref are not read afterwards.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021701, dt, ref dataview, ref dataset);
                        _Department.UserID = System.Convert.ToInt64(_UserID);
                    }

                    // The row leaves the grid even when _UserID is empty and no revoke was sent.
                    // An exception sets Cancel so the row stays in the grid.
                    e.Cancel = false;
                }
            }
            catch (System.Exception ex)
            {
                // Cancel keeps the row in the grid when building or sending the request failed.
                e.Cancel = true;
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {

            try
            {
                System.Data.DataTable dt;
                System.Data.DataRow _temprow;
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // No user has been loaded yet, so nothing is looked up or sent.
                    if (string.IsNullOrEmpty(_UserID))
                    {
                        return;
                    }
                    //获取选中数据（编码）
                    long departmentid = 0L;
                    // A DBNull cell leaves departmentid at 0, and the check below then sends
                    // nothing.
                    if (grdMain.Rows[e.RowIndex].Cells["DepartmentNCodeID"].Value != System.DBNull.Value)
                    {
                        departmentid = System.Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["DepartmentNCodeID"].Value);
                    }
                    if (departmentid != 0L)
                    {
                        //查找授权数据是否已存在,使用视图来过滤上次的数据。
                        _dataview.RowFilter = "UserID = " + _UserID + " and DepartmentNCodeID = " + departmentid;

                        // Only a count of exactly one counts as already granted, so a count of
                        // zero, or of two or more, goes on to the send below.
                        if (_dataview.Count == 1)
                        {
                            ZalveZa.Helper.WinFunction.ShowNormalMessage("部门‘" + _dataview[0]["DepartmentNCodeName"].ToString() + "’已授权，不能重复选择！");
                            _Department.UserID = System.Convert.ToInt64(_UserID);

                            return;
                        }
                        else
                        {
                            dt = new System.Data.DataTable();
                            dt.Columns.Add("UserID", typeof(long));
                            dt.Columns.Add("HasAllDepartmentRight", typeof(bool));
                            dt.Columns.Add("DepartmentNCodeID", typeof(long));
                            _temprow = dt.NewRow();
                            _temprow["UserID"] = System.Convert.ToInt64(_UserID);
                            _temprow["HasAllDepartmentRight"] = false;
                            _temprow["DepartmentNCodeID"] = departmentid;
                            dt.Rows.Add(_temprow);
                            dt.AcceptChanges();
                        }
                        System.Data.DataView _dataview2 = null;
                        System.Data.DataSet _dataSet = null;
                        // The same one-row table shape as in the delete handler is sent here under
                        // a different code.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021700, dt, ref _dataview2, ref _dataSet);
                        _Department.UserID = System.Convert.ToInt64(_UserID);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
    }
}
