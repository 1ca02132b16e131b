/*
 * Builds a grid of parameter editors on the panel from a DataView of parameter rows, then reacts
 * to edits, drags and limit requests on those editors. BuildParamEditors sorts the rows by
 * EditorRow and EditorColumn and sizes the panel from the highest row. For each distinct
 * BOMParmCode it makes an editor through vgx, wraps it in a TSParmEditor, wires its events and
 * places it in vfs at its row, column and width. The event handlers then open a parameter dialog
 * and copy the result back, move a dragged control to the drop target's cell, or open a
 * value-limit dialog. Both methods that change the layout start with vfs.PreDrawControl and, in
 * finally, reset Stopped and call WaitAllDone even when an exception was reported.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 生成界面
        /// </summary>
        /// <param name="dvParamDetail">参数表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildParamEditors(DataView dvParamDetail)
        {
            try
            {
                this.vfs.PreDrawControl();
                this.vex.Clear();
                // Ascending order puts the row with the largest EditorRow last, which the row
                // count below depends on.
                dvParamDetail.Sort = "EditorRow ASC,EditorColumn ASC";
                int editorRow = 0;
                int editorColumn = 0;
                int editorWidth = 2;
                int rowCount = 0;
                if (dvParamDetail.Count > 0)
                {
                    // Rows are zero-based, so the count is the last EditorRow plus one; for
                    // example, a last EditorRow of 3 gives 4 rows. A null there counts as one row,
                    // and an empty view leaves 0.
                    if (dvParamDetail[dvParamDetail.Count - 1]["EditorRow"] != DBNull.Value)
                        rowCount = Convert.ToInt32(dvParamDetail[dvParamDetail.Count - 1]["EditorRow"]) + 1;
                    else
                        rowCount = 1;
                }
                // Each grid row is 36 pixels high, so 4 rows make the panel 144 high.
                base.Height = rowCount * 36;
                this.vfs.Controls.Clear();
                this.vfs.CurrCount = rowCount;
                foreach (DataRowView drvParam in dvParamDetail)
                {
                    string bomParmCode = drvParam["BOMParmCode"].ToString().Trim();
                    string parmCode = "ParmCode" + bomParmCode;
                    // A missing position falls back to row 0, column 0 and width 2.
                    editorRow = drvParam["EditorRow"] != DBNull.Value ? Convert.ToInt32(drvParam["EditorRow"]) : 0;
                    editorColumn = drvParam["EditorColumn"] != DBNull.Value ? Convert.ToInt32(drvParam["EditorColumn"]) : 0;
                    editorWidth = drvParam["EditorWidth"] != DBNull.Value ? Convert.ToInt32(drvParam["EditorWidth"]) : 2;
                    string canEdit = drvParam["CaculateCanEdit"].ToString();
                    // vex is keyed by the prefixed code, so only the first row for a given
                    // BOMParmCode is built and later duplicates are skipped.
                    if (this.vex.ContainsKey(parmCode))
                        continue;
                    ITSEditor editor = this.vgx(drvParam.Row);
                    this.vex.Add(parmCode, editor);
                    TSParmEditor parmEditor = null;
                    // Only these three editor kinds get a wrapper; any other editor stays
                    // registered in vex but is never placed in the grid.
                    if (editor is ITSEditorNew)
                    {
                        // A changed value is shown in red from the start.
                        parmEditor = new TSParmEditor((ITSEditorNew)editor, ZalveZa.PageBase.EditorMode.Edit);
                        ((ITSEditorNew)editor).IsRedFont = ((ITSEditorNew)editor).IsChanged;
                    }
                    else if (editor is TSTextBox)
                    {
                        parmEditor = new TSParmEditor((TSTextBox)editor, ZalveZa.PageBase.EditorMode.Edit);
                    }
                    else if (editor is TSCheckBox)
                    {
                        parmEditor = new TSParmEditor((TSCheckBox)editor, ZalveZa.PageBase.EditorMode.Edit);
                    }
                    // Only the exact text "0" makes the editor read-only; any other value,
                    // including empty, leaves it editable.
                    if (canEdit == "0")
                    {
                        if (editor is TSCheckBox)
                            ((TSCheckBox)editor).ReadOnly = true;
                        else
                            ((ZalveZa.Controls.TSEditor)editor).ReadOnly = true;
                    }
                    if (parmEditor == null)
                        continue;
                    parmEditor.EndDragDrop += new EndDragDropHandle(this.ParmEditor_EndDragDrop);
                    parmEditor.Click += new EventHandler(this.via);
                    parmEditor.EditParam += new TSParmEditor.EditParamEventHandler(this.ParmEditor_EditParam);
                    parmEditor.EditParamLimit += new TSParmEditor.EditParamEventHandler(this.ParmEditor_EditParamLimit);
                    // The wrapper, not the inner editor, is what vfs lays out and tracks.
                    this.vfs.Add(parmEditor, editorRow, editorColumn, editorWidth);
                }
                if (this.veu)
                {
                    this.vie();
                }
                this.vib();
                // The product of vfc and the row count is passed to HiddenEmptyRows.
                this.vfs.HiddenEmptyRows(this.vfc * rowCount);
                this.vfs.PostDrawControl();
                // Editors are built in Edit mode and switched to Common only after the whole
                // layout is drawn.
                this.ChangeEditorMode(ZalveZa.PageBase.EditorMode.Common);
                return;
            }
            catch (Exception ex)
            {
                // Any failure while building is reported, leaving whatever editors were already
                // added.
                this.vjc(ex);
                return;
            }
            finally
            {
                // This runs whether building succeeded or failed.
                this.vfs.Stopped = false;
                this.vfs.WaitAllDone();
            }
        }

        /// <summary>
        /// 修改参数方法
        /// </summary>
        /// <param name="sender">参数编辑器</param>
        /// <param name="e">参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParmEditor_EditParam(object sender, ParamEventArgs e)
        {
            try
            {
                // The dialog gets the default-value set and the parameter row from the event.
                SMItemParam_d itemParamForm = new SMItemParam_d(e.dsDefValue, e.drParam);
                itemParamForm.ShowAsDialog();
                // A cancelled dialog returns early and skips the vib call at the end.
                if (!itemParamForm.IsOK)
                    return;
                if (itemParamForm.ResultRow != null)
                {
                    // A fresh editor is built from the dialog's result row and is used only as the
                    // source of the new value.
                    ITSEditor editor = this.vgx(itemParamForm.ResultRow);
                    if (editor != null)
                    {
                        TSParmEditor parmEditor = sender as TSParmEditor;
                        // The red colour is applied only when the sender is one of the controls
                        // placed in vfs.
                        if (this.vfs.DictControlRect.ContainsKey((Control)parmEditor))
                        {
                            if (editor is ITSEditorNew)
                            {
                                ITSEditorNew editorNew = (ITSEditorNew)this.vgx(itemParamForm.ResultRow);
                                if (editorNew.IsChanged)
                                    editorNew.ForeColor = Color.Red;
                            }
                            else if (editor is TSCheckBox)
                            {
                                TSCheckBox checkBox = (TSCheckBox)this.vgx(itemParamForm.ResultRow);
                            }
                        }
                        // The sender's value is replaced from the newly built editor.
                        parmEditor.SetValue((Control)editor);
                    }
                }
                // This runs after any confirmed dialog, even when it returned no result row.
                this.vib();
            }
            catch (Exception ex)
            {
                this.vjc(ex);
            }
        }

        /// <summary>
        /// 拖拽方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParmEditor_EndDragDrop(object sender, EndDragDropArgs e)
        {
            try
            {
                this.vfs.PreDrawControl();
                TOLeftOrRight toLeftOrRight = e.eTOLeftOrRight;
                MoveForward moveForward = MoveForward.Left;
                // Any direction other than Left is treated as Right.
                if (toLeftOrRight == TOLeftOrRight.Left)
                {
                    moveForward = MoveForward.Left;
                }
                else
                {
                    moveForward = MoveForward.Right;
                }
                Control controlFrom = e.CTL_From;
                Control controlTo = e.CTL_To;
                // A drop onto a control that is not in the layout moves nothing, but the lines
                // after this block still run.
                if (this.vfs.DictControlRect.ContainsKey(controlTo))
                {
                    MyRectangle targetRect = this.vfs.DictControlRect[controlTo];
                    // The dragged control takes the target's cell, and the direction tells MoveTo
                    // which way to shift the others.
                    this.vfs.MoveTo(controlFrom, targetRect.Row, targetRect.Column, moveForward);
                }
                // After any drag that did not throw, vft and vfo are shown and vfd is set, even if
                // nothing moved.
                this.vft.Visible = true;
                this.vfo.Visible = true;
                this.vfd = true;
                return;
            }
            catch (Exception ex)
            {
                this.vjc(ex);
                return;
            }
            finally
            {
                this.vfs.Stopped = false;
                this.vfs.WaitAllDone();
            }
        }

        /// <summary>
        /// 设置参数取值限制
        /// </summary>
        /// <param name="sender">参数编辑器</param>
        /// <param name="e">参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParmEditor_EditParamLimit(object sender, ParamEventArgs e)
        {
            try
            {
                int parmCodeContent = 0;
                // If ParmCodeContent is empty or not a number, TryParse fails and the value stays
                // 0.
                int.TryParse(e.drParmDetail["ParmCodeContent"].ToString(), out parmCodeContent);
                // The limit dialog gets the parameter row, default values, value table and the
                // parsed content number.
                new frmParmValueLimit(e.drParam, e.dsDefValue, e.dtParmValue, parmCodeContent).ShowAsDialog();
            }
            catch (Exception ex)
            {
                // Errors from parsing or from the dialog are passed to vjc rather than thrown.
                this.vjc(ex);
            }
        }
    }
}
