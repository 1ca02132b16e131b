/*
 * Adapts a result grid for editing piece formula rows. Double-clicking a ParmFormula cell opens a
 * formula editor and writes the edited text back into the cell. Before multi-row input is read,
 * every inserted, updated and deleted row is stamped with the BOMDoorHeaderID page parameter;
 * inserted and updated rows also get fixed type values. Other handlers add prompt parameters for
 * the Description column, and offer a batch Excel paste from the right-click menu only while the
 * grid is editable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMPieceFormula_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        /// <summary>
        /// Adds no setup of its own; the grid is handed to the base adapter.
        /// </summary>
        public SMPieceFormula_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region CellDoubleClick
        private void grdMainCellDblClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // An index of -1 means a header cell was clicked, so those clicks are ignored.
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    string sColName = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (sColName.Equals("ParmFormula"))
                    {
                        // A null cell value makes ToString throw, and the catch below reports it.
                        TSEditFormulaForm tsEditFrom = new TSEditFormulaForm(grdMain[sColName, e.RowIndex].Value.ToString());
                        tsEditFrom.ShowDialog();
                        // After the modal dialog closes, the cell takes whatever the dialog's
                        // Formula property holds.
                        grdMain[sColName, e.RowIndex].Value = tsEditFrom.Formula;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here instead of escaping the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Only forwards to the base implementation.
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            //需先执行扩展。
            base.OnReadMultiInput(args);

            // A change table exists only when that kind of change is present, and indexing a
            // missing table would give null, so each one is checked first.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach (DataRow dr in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    // This ties each new row to the header currently given in the page parameters.
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    dr["BOMFormulaType"] = 0;
                    dr["InputType"] = 0;
                }
            }

            // Updated rows get the header and formula type again, but their InputType is left
            // unchanged.
            if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
            {
                foreach (DataRow dr in args.DSMultiInput.Tables[args.UpdateTableName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    dr["BOMFormulaType"] = 0;
                }
            }

            // Deleted rows get only the header ID.
            if (args.DSMultiInput.Tables.Contains(args.DeleteTableName))
            {
                foreach (DataRow dr in args.DSMultiInput.Tables[args.DeleteTableName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
        }

        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    string name = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Only prompts from the Description column get these extra parameters.
                    if (name.Equals("Description"))
                    {
                        // Each key is replaced if present and added otherwise, so earlier prompts
                        // cannot leave stale values and Add never meets a duplicate key.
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

        private void gridContextMenuImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The paste begins at the selected row, so without a selection the handler shows a
                // message and stops.
                if (grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                    return;
                }

                // PieceFormulaDefine chooses how the pasted Excel columns are read for this grid.
                RequestPage.ShowDialogPage(new BDBatchPasteExcelData(grdMain, PasteExcelObject.PieceFormulaDefine));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMainKSPieceFormula_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // Contains checks keep the import item from being removed when absent or added
                    // twice; a read-only grid never offers it.
                    if (grdMain.ReadOnly == true)
                    {
                        if (grdMain.ContextMenuStrip.Items.Contains(gridContextMenuImport)) grdMain.ContextMenuStrip.Items.Remove(gridContextMenuImport);
                    }
                    else
                    {
                        if (!grdMain.ContextMenuStrip.Items.Contains(gridContextMenuImport)) grdMain.ContextMenuStrip.Items.Add(gridContextMenuImport);

                        // The item's Tag is cleared on every right-click that shows it.
                        gridContextMenuImport.Tag = null;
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
