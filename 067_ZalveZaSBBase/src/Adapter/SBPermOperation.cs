/*
 * Manages a user's region grants from an editable grid. Each time a data source is set, the user
 * ID is read from the presentation and a copy of the data is kept. Choosing a region in a cell
 * adds a grant through the service proxy, unless the copy already holds that user and region.
 * Deleting a row removes the grant the same way. Both handlers then set _regionPermission.UserID,
 * and errors go to WinFunction.DealWithError.
 */
using System;
using System.Collections.Generic;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.AppShop.CustomerDataPermission;
using System.Data;
using System.Windows.Forms;
using ZalveZa.ApplicationProxy;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 征管单：征管业务人员授权
    /// </summary>
    public partial class SBOperationDetail_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Adds nothing to the base input reading; it only calls the base.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
        }
    }

    /// <summary>
    /// 征管单：征管业务人员授权-区域授权
    /// </summary>
    internal partial class SBPermOperation_RegionManage_Result : AdapterResultGrid
    {
        protected override void OnGridSetDataSource(DataView dataSource, int offset, int maxCount, List<DataColumn> removedKeyColumn)
        {
            if (_permissionPresentation == null)
            {
                // Resolved once and then reused. If Presentation is not a RegionRightQuery,
                // the cast on the next line throws.
                _permissionPresentation = Presentation as CustomerDataPermission.RegionRightQuery;
            }
            // The user ID is read again from the presentation on every data load, so both handlers
            // act for whichever user was loaded last.
            _uid = ((CustomerDataPermission.RegionRightQuery)_permissionPresentation).UserID;
            //设置数据源
            base.OnGridSetDataSource(dataSource, offset, maxCount, removedKeyColumn);
            //取数据
            _dv = new DataView(dataSource.ToTable());
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Header cells have index -1 and are skipped.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    TSDataGridViewTextBoxColumn regionColumn = grdMain.Columns["RegionNCodeID"] as TSDataGridViewTextBoxColumn;
                    // Hides the popup manage button on the region column. This runs again on every
                    // data cell format.
                    regionColumn.PopupManageButtonVisible = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Rows with no region skip the service call and leave e.Cancel as it was.
                if (e.Row.Cells["RegionNCodeID"].Value != DBNull.Value)
                {
                    // With no user ID, the row is still deleted but no grant is removed.
                    if (!string.IsNullOrEmpty(_uid))
                    {
                        // The request is a one-row table with a user, a false all-region flag and
                        // a region ID. The same shape is used when adding a grant.
                        long regionId = Convert.ToInt64(e.Row.Cells["RegionNCodeID"].Value);

                        //构造删除授权数据
                        DataTable table = new DataTable();
                        table.Columns.Add("UserID", typeof(long));
                        table.Columns.Add("HasAllRegionRight", typeof(bool));
                        table.Columns.Add("RegionNCodeID", typeof(long));

                        DataRow row = table.NewRow();
                        row["UserID"] = Convert.ToInt64(_uid);
                        row["HasAllRegionRight"] = false;
                        row["RegionNCodeID"] = regionId;
                        table.Rows.Add(row);
                        table.AcceptChanges();

                        DataView resultView;
                        DataSet resultSet;
                        ServiceProxy.Execute(1028901, table, out resultView, out resultSet);

                        _regionPermission.UserID = Convert.ToInt64(_uid);
                    }
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                // If the removal fails, the row stays in the grid, so the grid does not drift from
                // the stored grants.
                e.Cancel = true;
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (string.IsNullOrEmpty(_uid))
                {
                    return;
                }

                object regionValue = grdMain["RegionNCodeID", e.RowIndex].Value;
                // An empty cell maps to 0, and 0 is treated as no region chosen.
                long regionId = regionValue == DBNull.Value ? 0L : Convert.ToInt64(regionValue);
                if (regionId == 0L)
                {
                    return;
                }

                //检查是否已授权
                _dv.RowFilter = "UserID = " + _uid + " and RegionNCodeID = " + regionId;
                if (_dv.Count == 1)
                {
                    WinFunction.ShowNormalMessage("区域‘" + _dv[0]["RegionNCodeName"].ToString() + "’已授权，不能重复选择！");
                    _regionPermission.UserID = Convert.ToInt64(_uid);
                    return;
                }

                //构造新增授权数据
                DataTable table = new DataTable();
                table.Columns.Add("UserID", typeof(long));
                table.Columns.Add("HasAllRegionRight", typeof(bool));
                table.Columns.Add("RegionNCodeID", typeof(long));

                DataRow row = table.NewRow();
                row["UserID"] = Convert.ToInt64(_uid);
                row["HasAllRegionRight"] = false;
                row["RegionNCodeID"] = regionId;
                table.Rows.Add(row);
                table.AcceptChanges();

                DataView resultView;
                DataSet resultSet;
                // Adds the grant with the same one-row table shape. The grid's own row is left to
                // the grid.
                ServiceProxy.Execute(1028900, table, out resultView, out resultSet);

                // Runs after the call succeeds. An exception skips it and goes to the error
                // handler.
                _regionPermission.UserID = Convert.ToInt64(_uid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
