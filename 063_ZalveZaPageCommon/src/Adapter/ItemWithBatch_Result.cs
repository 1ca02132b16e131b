/*
 * Ties a grid row's ItemBatch value to its item code, on top of the multi-unit result adapter.
 * When an ItemNCode cell finishes editing, the row's batch is cleared unless its BatchManage flag
 * is true. An edit of ItemBatch is cancelled unless that flag is true. When a multi-select prompt
 * returns for the ItemNCode column, ItemBatch is added to the not-copy fields before the base
 * class handles the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.UIControl;
using CYSAREX.Domain.UnitCommon;
using System.Data;
using ZENROVIO.StanSet;
using ZalveZa.Helper;
using CYSAREX.Domain.Auth;
using CYSAREX.Domain.UnitCommon.Po;
using ZalveZa.BaseType;
using ZalveZa.Constants;

namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 单品编码自动回车跳转控件
    /// </summary>
    public class ItemWithBatch_Result : ItemWithMultiUOMPage_Result
    {
        public ItemWithBatch_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// 清空货品批号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the column bound to ItemNCode matters here; edits of other columns change
                // nothing.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {
                    DataRowView drv = null;
                    // If reading the bound item throws, the handler returns quietly and also skips
                    // the refresh below.
                    try
                    {
                        drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                    }
                    catch
                    {
                        return;
                    }
                    if (drv != null && drv.DataView.Table.Columns.Contains("ItemBatch"))
                    {
                        // 要排除入库单批次已存在的情形
                        if (drv.DataView.Table.Columns.Contains("BatchManage"))
                        {
                            // For example, a row with BatchManage true keeps its batch after an
                            // item code edit, while a null or false flag clears it.
                            if (drv["BatchManage"] == DBNull.Value || Convert.ToBoolean(drv["BatchManage"]) == false)
                            {
                                drv["ItemBatch"] = "";
                            }
                        }
                        else
                        {
                            // Without a BatchManage column, every item code edit clears the batch.
                            drv["ItemBatch"] = "";
                        }
                    }
                    // Redraws so a cleared batch shows at once; this runs even when drv is null.
                    grdMain.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Failures such as a BatchManage value that Convert.ToBoolean cannot read go to
                // the shared error handler rather than out of the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 不能手动输入货品批号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemBatch"))
                {
                    DataRowView drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                    // A null BatchManage value blocks editing, the same as false. A missing
                    // BatchManage column also blocks editing.
                    if (drv == null || !drv.DataView.Table.Columns.Contains("BatchManage") || drv["BatchManage"] == DBNull.Value || Convert.ToBoolean(drv["BatchManage"]) == false)
                    {
                        // Rows whose flag is true edit the batch normally.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridMultiSelectPromptReturn(AdapterResultPromptReturnArgs args)
        {
            // A prompt argument of another type throws InvalidCastException here.
            CellPromptReturnArgs cArgs = (CellPromptReturnArgs)args.CellPromptReturnArgs;
            List<string> notCopyList = args.NotCopyFields;
            // For an item code prompt, ItemBatch is added to the not-copy fields before the base
            // handling runs.
            if (grdMain.Columns[cArgs.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                notCopyList.Add("ItemBatch");
            base.OnGridMultiSelectPromptReturn(args);
        }
    }
}
