/*
 * Adapts a result grid of formula constants for editing. Double-clicking a ParmFormula cell opens
 * a formula editor dialog and writes its result back, and prompting from a Description cell gets
 * fixed NCodeClassID and TreeType parameters. Before input is gathered for saving, the multi-input
 * hook copies the page's BOMDoorHeaderID onto every insert, update and delete row. A menu click
 * opens a batch Excel paste dialog that needs a selected starting row, and a right mouse press
 * adds or removes the delete-rows item depending on whether the grid is read-only. Each handler
 * hands any exception to WinFunction.DealWithError instead of letting it propagate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.BLSteel;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;
using ZalveZa.AppShop;

namespace ZalveZa.SM.Adapter
{
    public partial class SMPieceFormulaConstant_Result : AdapterResultGrid
    {
        /// <summary>
        /// Passes the grid straight to the base adapter; no state of its own is set up here.
        /// </summary>
        public SMPieceFormulaConstant_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region GridEvents

        void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // An index of -1 means a header was double-clicked, so only real data cells reach
                // the formula editor.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex > -1)
                    {
                        String strPraDataPropertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                        if (strPraDataPropertyName.Equals("ParmFormula"))
                        {
                            // The cell's current text seeds the editor, and whatever the dialog's
                            // Formula holds after ShowDialog returns is written back without
                            // checking how the dialog was closed.
                            string formula = grdMain[strPraDataPropertyName, e.RowIndex].Value.ToString();
                            TSEditFormulaForm tsedit = new TSEditFormulaForm(formula);
                            tsedit.ShowDialog();
                            grdMain[strPraDataPropertyName, e.RowIndex].Value = tsedit.Formula;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only defers to the base implementation and adds no behavior of its own.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);

            // Each of the insert, update and delete tables present gets BOMDoorHeaderID here.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach (DataRow drFor in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    // The header ID is read from PageParms for each row, so all rows in one save
                    // share the same header.
                    drFor["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    // Only inserted rows are marked with BOMFormulaType 1; update and delete rows
                    // keep whatever type they already carry.
                    drFor["BOMFormulaType"] = 1;
                }
            }
            if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
            {
                foreach (DataRow drFor in args.DSMultiInput.Tables[args.UpdateTableName].Rows)
                {
                    drFor["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(args.DeleteTableName))
            {
                foreach (DataRow drFor in args.DSMultiInput.Tables[args.DeleteTableName].Rows)
                {
                    drFor["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
        }

        void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)//针对于断面码类选择
                    {
                        //判定断面要码采用的数据类型
                        if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("Description"))
                        {
                            // Overwriting when the key exists and adding it otherwise leaves
                            // exactly one NCodeClassID entry, even across repeated prompts.
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "1019";
                            }
                            else { e.PageParms.Add("NCodeClassID", "1019"); }
                            // TreeType is set the same way, and both parameters change only for
                            // the Description column.
                            if (e.PageParms.ContainsKey("TreeType"))
                            {
                                e.PageParms["TreeType"] = "5";
                            }
                            else//这里偷个懒，告诉数据查询，是按照1019的编码查询出来的结果
                            { e.PageParms.Add("TreeType", "5"); }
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

        #region ClickEvent

        void cmsExcelData_Click(object sender, EventArgs e)
        {
            try
            {
                // The paste dialog starts from the grid's selection, so with no selected row the
                // user is asked to choose a starting row and nothing opens.
                if (grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                    return;
                }

                BDBatchPasteExcelData bdbBuilder = new BDBatchPasteExcelData(grdMain, PasteExcelObject.OtherSetXmlData);

                RequestPage.ShowDialogPage(bdbBuilder);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        void grdMain_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenuStrip tsCms = grdMain.ContextMenuStrip;
                    // A read-only grid loses the delete item, while an editable grid gets it back
                    // if an earlier right-click removed it.
                    if (grdMain.ReadOnly)
                    {
                        if (tsCms.Items.Contains(cmsDeleteRows))
                        {
                            tsCms.Items.Remove(cmsDeleteRows);
                        }
                    }
                    else
                    {
                        if (!tsCms.Items.Contains(cmsDeleteRows))
                        {
                            tsCms.Items.Add(cmsDeleteRows);
                        }
                        // Tag is cleared on each right-click in an editable grid, so no value from
                        // an earlier click stays on the item.
                        cmsDeleteRows.Tag = null;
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
