/*
 * Backs a result grid of door error records. Double-clicking a ParmFormula cell opens a formula
 * editor and writes its result back into the cell. Before multi-row input is saved, the rows are
 * stamped with the page's BOMDoorHeaderID. Lookup prompts on the Description column get fixed
 * lookup parameters. A right click keeps the paste-from-Excel menu item in step with the grid's
 * read-only state. Each event handler catches exceptions and passes them to
 * WinFunction.DealWithError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Controls;

namespace ZalveZa.CM.ReportExtend
{
    internal partial class DoorError_List_Adapter : AdapterResultGrid
    {
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative row or column index means a header was clicked, so those clicks are
                // ignored.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex > -1)
                    {
                        string tmpColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                        if (tmpColumnName.Equals("ParmFormula"))
                        {
                            // The cell's current value, as text, seeds the editor so the user
                            // edits the existing formula.
                            using (Controls.TSEditFormulaForm editFrm = new Controls.TSEditFormulaForm(this.grdMain[tmpColumnName, e.RowIndex].Value.ToString()))
                            {
                                editFrm.ShowDialog();
                                // The editor's Formula is written back as soon as the dialog
                                // closes, and the dialog result is not checked.
                                this.grdMain[tmpColumnName, e.RowIndex].Value = editFrm.Formula;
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

        protected override void OnGridSetDataSource(DataView e, int cnt, int pageSizeCock, List<DataColumn> colList)
        {
            base.OnGridSetDataSource(e, cnt, pageSizeCock, colList);
        }

        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs e)
        {
            // The base handling runs first. The row tables in DSMultiInput are then changed in
            // place, and any table missing from the set is skipped.
            base.OnReadMultiInput(e);
            string insertTableName = e.InsertTableName;
            string updateTableName = e.UpdateTableName;
            string deleteTableName = e.DeleteTableName;
            // Each of the insert, update and delete tables that is present is stamped in turn.
            if (e.DSMultiInput.Tables.Contains(insertTableName))
            {
                foreach (DataRow myRow in e.DSMultiInput.Tables[insertTableName].Rows)
                {
                    myRow["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    // BOMFormulaType is set to 1 only on inserted rows. Updated rows keep their
                    // stored type.
                    myRow["BOMFormulaType"] = 1;
                }
            }
            if (e.DSMultiInput.Tables.Contains(updateTableName))
            {
                foreach (DataRow myRow in e.DSMultiInput.Tables[updateTableName].Rows)
                {
                    myRow["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
            if (e.DSMultiInput.Tables.Contains(deleteTableName))
            {
                // Rows marked for deletion are stamped too, so every change set carries the same
                // header id.
                foreach (DataRow myRow in e.DSMultiInput.Tables[deleteTableName].Rows)
                {
                    myRow["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
        }

        /// <summary>
        /// The parameters are only touched for the Description column, and other columns leave
        /// PageParms unchanged.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("Description"))
                    {
                        // Each key is added when it is absent and overwritten when it exists, so a
                        // value left over from an earlier prompt is replaced.
                        if (!e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms.Add("NCodeClassID", "1019");
                        }
                        else
                        {
                            e.PageParms["NCodeClassID"] = "1019";
                        }

                        if (!e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms.Add("TreeType", "5");
                        }
                        else
                        {
                            e.PageParms["TreeType"] = "5";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void miPasteExcelData_Click(object sender, EventArgs e)
        {
            try
            {
                // A starting row must be selected, because the batch paste works from the grid's
                // selection. Without one, a message is shown and nothing opens.
                if (this.grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                    return;
                }
                RequestPage.ShowDialogPage(new BDBatchPasteExcelData(this.grdMain, PasteExcelObject.AssClass));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // The menu item is added or removed on every right click, before the menu shows,
                // so it follows the grid's current ReadOnly state.
                if (e.Button == MouseButtons.Right)
                {
                    if (!this.grdMain.ReadOnly)
                    {
                        if (!this.grdMain.ContextMenuStrip.Items.Contains(this.miPasteExcelData))
                        {
                            this.grdMain.ContextMenuStrip.Items.Add(this.miPasteExcelData);
                        }
                        // The Tag is cleared each time the item is offered.
                        this.miPasteExcelData.Tag = null;
                    }
                    else
                    {
                        //如果不允许修改，则从remove掉剪切功能的菜单
                        if (this.grdMain.ContextMenuStrip.Items.Contains(this.miPasteExcelData))
                        {
                            this.grdMain.ContextMenuStrip.Items.Remove(this.miPasteExcelData);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
