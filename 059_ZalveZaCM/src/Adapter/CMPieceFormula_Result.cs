/*
 * Adds the event handlers and overrides for a result grid of formula rows. A right-click adds or
 * removes the formula function menu item depending on whether the grid is read-only. A
 * double-click on a ParmFormula cell edits it in a dialog and writes the result back. Rows in a
 * multi-table save are stamped with the page's BOMDoorHeaderID. Paste opens a batch-paste page.
 * Prompts on the Description column get fixed lookup parameters. The event handlers catch
 * exceptions and pass them to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.CM.Controls;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.Presentation;

namespace ZalveZa.CM.Adapter
{
    /// <summary>
    /// 配料模块计算公式列表的Adapter
    /// </summary>
    public partial class CMPieceFormula_Result : AdapterResultGrid
    {

        #region
        /// <summary>
        /// 右键菜单处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only the right button changes the menu, and the check repeats on every
                // right-button press, so the menu follows the grid's current ReadOnly state.
                if (e.Button == MouseButtons.Right)
                {
                    if (this.grdMain.ReadOnly)
                    {
                        // The Contains checks keep the formula function item in the menu at most
                        // once, however many times the user right-clicks.
                        if (this.grdMain.ContextMenuStrip.Items.Contains(this.contextMenuFormulaFunction))
                        {
                            this.grdMain.ContextMenuStrip.Items.Remove(this.contextMenuFormulaFunction);
                        }
                    }
                    else
                    {
                        if (this.grdMain.ContextMenuStrip.Items.Contains(this.contextMenuFormulaFunction) == false)
                        {
                            this.grdMain.ContextMenuStrip.Items.Add(this.contextMenuFormulaFunction);
                        }
                        // Tag is reset on each right-click over an editable grid, so no value from
                        // an earlier click stays on the item.
                        this.contextMenuFormulaFunction.Tag = null;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region

        /// <summary>
        /// 配料公式单元格对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row and column headers report an index of -1, so clicks on them open nothing.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex > -1)
                    {
                        string dataPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                        // The column is matched by its bound DataPropertyName, not by its Name,
                        // and the match is exact and case-sensitive.
                        if (dataPropertyName.Equals("ParmFormula"))
                        {
                            // The dialog starts with the cell's current text, and the using block
                            // disposes the form after its Formula has been read.
                            using (TSEditFormulaForm tSEditFormulaForm = new TSEditFormulaForm(this.grdMain[dataPropertyName, e.RowIndex].Value.ToString()))
                            {
                                tSEditFormulaForm.ShowDialog();
                                // The ShowDialog result isn't checked, so the cell takes whatever
                                // Formula holds when the dialog closes.
                                this.grdMain[dataPropertyName, e.RowIndex].Value = tSEditFormulaForm.Formula;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region
        /// <summary>
        /// 重构绑定数据源
        /// </summary>
        /// <param name="dvResult"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
        {
            // Only calls the base method and adds no behaviour of its own.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        #endregion

        #region
        /// <summary>
        /// 重构读取多表输入
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base handling runs first, so the header ID written below is the value the rows
            // hold afterwards.
            base.OnReadMultiInput(args);
            // The table names come from args. A name with no matching table in DSMultiInput is
            // skipped by the Contains checks.
            string insertTableName = args.InsertTableName;
            string updateTableName = args.UpdateTableName;
            string deleteTableName = args.DeleteTableName;
            // Each table found gets the header ID: insert, update and delete.
            // A batch carrying several of these tables stamps every one of them.
            if (args.DSMultiInput.Tables.Contains(insertTableName))
            {
                foreach (DataRow dr in args.DSMultiInput.Tables[insertTableName].Rows)
                {
                    // Each row is overwritten with the same page value. For example, if
                    // PageParms["BOMDoorHeaderID"] is 42, three inserted rows all end up with 42.
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(updateTableName))
            {
                foreach (DataRow dr in args.DSMultiInput.Tables[updateTableName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(deleteTableName))
            {
                foreach (DataRow dr in args.DSMultiInput.Tables[deleteTableName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemPasteData_Click(object sender, EventArgs e)
        {
            try
            {
                // Pasting needs a starting row. With no row selected, only a message is shown and
                // no page opens.
                if (this.grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                }
                else
                {
                    // The paste page gets the grid itself and the BD_MaterialType paste object.
                    RequestPage.ShowDialogPage(new BDBatchPasteExcelData(this.grdMain, PasteExcelObject.BD_MaterialType));
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region
        /// <summary>
        /// 单元格提示参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    // Only cells in real rows of the column bound to Description get these
                    // parameters. All other cells keep their prompt parameters unchanged.
                    if (e.RowIndex > -1 && this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("Description"))
                    {
                        // Each key is either overwritten or added, so after this step NCodeClassID
                        // and TreeType hold these fixed strings whatever the caller passed in.
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "1019";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "1019");
                        }

                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "5";
                        }
                        else
                        {
                            e.PageParms.Add("TreeType", "5");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

    }
}
