using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.BaseType;
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        #region 获取数据

        /// <summary>
        /// 获取门参数的数据
        /// <para>Create:    2011年5月11日 15:37:42</para>
        /// </summary>
        /// <param name="longBOMDoorHeaderID">门主表ID</param>
        /// <returns>数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetBOMHeaderParm(long longBOMDoorHeaderID)
        {
            DataView dvBOMHeader = null;
            DataSet ds = null;
            DataTable dtBOM = new DataTable();
            dtBOM.Columns.Add("BOMHeaderID", typeof(long));
            dtBOM.Columns.Add("BOMDoorHeaderID", typeof(long));
            DataRow dr = dtBOM.NewRow();
            // BOMHeaderID is set only when the page carries a non-empty, non-zero value. Otherwise
            // the column stays DBNull, and the procedure gets only the door header ID.
            if (mPageParam.ContainsKey("BOMHeaderID") && mPageParam["BOMHeaderID"] != "" && mPageParam["BOMHeaderID"] != "0")
            {
                dr["BOMHeaderID"] = mPageParam["BOMHeaderID"];
            }
            dr["BOMDoorHeaderID"] = longBOMDoorHeaderID;
            dtBOM.Rows.Add(dr);
            dtBOM.AcceptChanges();
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dtBOM, ref dvBOMHeader, ref ds);
            return dvBOMHeader;
        }

        /// <summary>
        /// 获取门参数项的数据
        /// </summary>
        /// <param name="longBOMDoorParmID">门参数ID</param>
        /// <returns>数据行</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataRowView GetBOMDoorParm(long longBOMDoorParmID)
        {
            DataView dvParmEditor = (DataView)ClientHelper.ClientGetData(34902, "BOMDoorParmID=" + longBOMDoorParmID);
            // Adds two columns to the returned table. These are presumably filled later by the
            // editor for this row, so the columns exist even when no row is found.
            dvParmEditor.Table.Columns.Add("CanBeEmpty", typeof(bool));
            dvParmEditor.Table.Columns.Add("CaculateCanEdit", typeof(bool));
            // When no parameter matches the ID, the method returns null. Callers must check for
            // it.
            if (dvParmEditor.Count <= 0)
            {
                return null;
            }
            return dvParmEditor[0];
        }

        /// <summary>
        /// 获取参数项的数据
        /// <para>Create:    2011年5月10日 15:37:42</para>
        /// </summary>
        /// <param name="longNCodeItemID">自定义编码项目ID</param>
        /// <returns>数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetParamData(long longNCodeItemID)
        {
            return (DataView)ClientHelper.ClientGetData(31101, "NCodeItemID=" + longNCodeItemID);
        }

        #endregion

        #region 保存布局

        /// <summary>
        /// 保存参数项的位置和宽度
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEditorLocation()
        {
            DataView dv = null;
            DataSet dsNoUse = null;
            DataTable dtSave = new DataTable();
            dtSave.Columns.Add("BOMDoorParmID", typeof(long));
            dtSave.Columns.Add("Width", typeof(int));
            dtSave.Columns.Add("RowIndex", typeof(int));
            dtSave.Columns.Add("ColumnIndex", typeof(int));
            dtSave.Columns.Add("UseSpecialParmFormula", typeof(int));

            // 保存更改
            foreach (KeyValuePair<Control, MyRectangle> item in panelMove1.DictControlRect)
            {
                // Every control in the grid must be a TSParmEditor whose Editor.Tag holds a
                // DataRow. Any other control would throw here.
                DataRow drEditorData = (item.Key as TSParmEditor).Editor.Tag as DataRow;
                DataRow dr = dtSave.NewRow();
                dr["BOMDoorParmID"] = drEditorData["BOMDoorParmID"];
                dr["Width"] = item.Value.Width;
                dr["RowIndex"] = item.Value.Row;
                dr["ColumnIndex"] = item.Value.Column;
                dr["UseSpecialParmFormula"] = drEditorData["UseSpecialParmFormula"];
                dtSave.Rows.Add(dr);
            }
            dtSave.AcceptChanges();

            DataTable dtBOM = new DataTable();
            dtBOM.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtBOM.Columns.Add("DTBOMDoorParm", typeof(DataTable));
            DataRow drBOM = dtBOM.NewRow();
            // Requires a "BOMDoorHeaderID" page parameter that converts to a number; without it,
            // Convert.ToInt64 throws before anything is saved.
            drBOM["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            drBOM["DTBOMDoorParm"] = dtSave;
            dtBOM.Rows.Add(drBOM);
            dtBOM.AcceptChanges();
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, dtBOM, ref dv, ref dsNoUse);

            // After saving the layout, editors recorded in dicParmDelLikeUnitPrice get their Tag replaced with fresh
            // header rows, so they show the values just saved.
            if (dicParmDelLikeUnitPrice.Count > 0)
            {
                // 获取父页数据集
                DataView dvDoorInfor = GetBOMHeaderParm(Convert.ToInt64(mPageParam["BOMDoorHeaderID"]));
                foreach (KeyValuePair<string, ITSEditor> item in dicParmDelLikeUnitPrice)
                {
                    // The dictionary keys are "ParmCode" plus the code. Stripping the prefix gives
                    // back the BOMParmCode used in the row filter.
                    string strParmCode = item.Key.Replace("ParmCode", "");
                    // The code is put directly into the filter expression. A code that contains a
                    // quote would break the filter.
                    dvDoorInfor.RowFilter = "BOMParmCode='" + strParmCode + "'";
                    if (dvDoorInfor.Count <= 0)
                    {
                        continue;
                    }
                    if (ParmEditors == null)
                    {
                        continue;
                    }
                    if (!ParmEditors.ContainsKey(strParmCode))
                    {
                        continue;
                    }
                    ParmEditors[strParmCode].Editor.Tag = dvDoorInfor[0].Row;
                }
            }
            // Both change records are cleared only after the save and the refresh. An exception
            // above leaves them in place.
            dicParmDelLikePrice.Clear();
            dicParmDelLikeUnitPrice.Clear();
        }

        #endregion

        #region 事件

        /// <summary>
        /// 控件的拖动放置事件
        /// <para>Create:    2011年5月12日 14:37:42</para>
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件消息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EndDragDrop(object sender, EndDragDropArgs e)
        {
            try
            {
                // Layout is suspended while the control is moved, and the finally block always
                // resumes it, so a failed move never leaves the grid frozen.
                panelMove1.SuspendLayout();
                TOLeftOrRight eLeftOrRight = e.eTOLeftOrRight;
                MoveForward eMoveForward = eLeftOrRight == TOLeftOrRight.Left ? MoveForward.Left : MoveForward.Right;
                Control ctlFrom = e.CTL_From;
                Control ctlTo = e.CTL_To;
                // A drop onto a control that is not in the grid moves nothing, but the save
                // buttons are still shown and the changed flag is still set.
                if (panelMove1.DictControlRect.ContainsKey(ctlTo))
                {
                    MyRectangle rect = panelMove1.DictControlRect[ctlTo];
                    panelMove1.ChangeControlLocate(ctlFrom, rect.Row, rect.Column, eMoveForward);
                }
                // Shows the controls for saving or cancelling the new layout and marks the layout
                // as changed.
                linkLabel4.Visible = true;
                linkLabel3.Visible = true;
                mIsShowManual = true;
            }
            catch (Exception ex)
            {
                GlobalObject.ExceptionHandler.HandleException(ex);
            }
            finally
            {
                panelMove1.ResumeLayout(false);
                panelMove1.PerformLayout();
            }
        }

        #region 参数项事件

        /// <summary>
        /// 编辑参数项事件
        /// <para>Create:    2011年5月12日 15:37:42</para>
        /// </summary>
        /// <param name="data">控件数据</param>
        /// <param name="adata">事件参数数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParmControl_BtnClicked(object data, ParamEventArgs adata)
        {
            try
            {
                CMItemParam_d d = new CMItemParam_d(adata.CtlOnBJ, adata.CascadeSelect);
                d.ShowDialog();
                // Nothing is refreshed when the dialog is closed without saving.
                if (!d.IsSave)
                {
                    return;
                }
                if (d.EditorData != null)
                {
                    ITSEditor itseParam = CreateControl((DataRow)d.EditorData);
                    if (itseParam != null)
                    {
                        TSParmEditor mdbTemp = data as TSParmEditor;
                        if (panelMove1.DictControlRect.ContainsKey(mdbTemp))
                        {
                            if (itseParam is ITSEditorNew)
                            {
                                ITSEditorNew editorNew = (ITSEditorNew)CreateControl((DataRow)d.EditorData);
                                if (editorNew.ReadOnly)
                                {
                                    editorNew.BackColor = SystemColors.Control;
                                }
                            }
                            else if (itseParam is TSCheckBox)
                            {
                                CreateControl((DataRow)d.EditorData);
                            }
                        }
                        // The newly built editor replaces the old one inside the same
                        // TSParmEditor, so the item keeps its grid position.
                        mdbTemp.SetEditor((Control)itseParam);
                    }
                }
                RefreshEditors();
            }
            catch (Exception ex)
            {
                GlobalObject.ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 参数项取值范围事件
        /// </summary>
        /// <param name="data">控件数据</param>
        /// <param name="adata">事件参数数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Editor_EditParamEventHandle(object data, ParamEventArgs adata)
        {
            try
            {
                new CMParmValueLimit(adata.CascadeSelect, adata.CtlOnBJ, adata.ParmData).ShowDialog();
            }
            catch (Exception ex)
            {
                GlobalObject.ExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #endregion

        #region 函数

        /// <summary>
        /// 创建参数项
        /// <para>Create:    2011年5月10日 15:37:42</para>
        /// </summary>
        /// <param name="dvEditor">拥有参数的数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePanelControl(DataView dvEditor)
        {
            string strParmCode = null;
            string strKey = null;
            ITSEditor itseParam = null;
            TSParmEditor parmEditor = null;
            try
            {
                panelMove1.SuspendLayout();
                // The editor lookup is rebuilt from scratch each time, so editors from an earlier
                // load never remain.
                mParmDict.Clear();
                // Sorting by row and then column makes the last entry the bottom row, which sizes
                // the grid. It also adds editors in reading order.
                dvEditor.Sort = "EditorRow ASC,EditorColumn ASC";
                int intEditorRow = 0;
                int intEditorColumn = 0;
                int intEditorWidth = 2;
                int iTotalRows = 0;
                if (dvEditor.Count > 0)
                {
                    if (dvEditor[dvEditor.Count - 1]["EditorRow"] != (object)DBNull.Value)
                    {
                        // The view is sorted by EditorRow ascending, so the last row holds the
                        // highest row index. Example: a highest EditorRow of 4 gives 5 rows and a
                        // panel height of 5 * 36 = 180.
                        iTotalRows = Convert.ToInt32(dvEditor[dvEditor.Count - 1]["EditorRow"]) + 1;
                    }
                    else
                    {
                        // A null EditorRow on the last row still reserves one row.
                        iTotalRows = 1;
                    }
                }
                // Each grid row is 36 pixels high. An empty view gives zero rows and a height of
                // zero.
                this.Height = iTotalRows * 36;
                panelMove1.Controls.Clear();
                panelMove1.RowCount = iTotalRows;

                foreach (DataRowView drvData in dvEditor)
                {
                    strParmCode = drvData["BOMParmCode"].ToString().Trim();
                    strKey = "ParmCode" + strParmCode;
                    // Every row must carry numeric EditorRow, EditorColumn and EditorWidth values.
                    // Convert.ToInt32 throws on DBNull, and the catch below then returns silently,
                    // leaving the panel partly built.
                    intEditorRow = Convert.ToInt32(drvData["EditorRow"]);
                    intEditorColumn = Convert.ToInt32(drvData["EditorColumn"]);
                    intEditorWidth = Convert.ToInt32(drvData["EditorWidth"]);
                    // A parameter code that appears more than once keeps only its first editor.
                    // Later duplicates are skipped, so they are never placed in the grid.
                    if (mParmDict.ContainsKey(strKey))
                    {
                        continue;
                    }
                    itseParam = CreateControl(drvData.Row);
                    mParmDict.Add(strKey, itseParam);
                    parmEditor = null;
                    if (itseParam is ITSEditorNew)
                    {
                        parmEditor = new TSParmEditor((ITSEditorNew)itseParam, EditorMode.Edit);
                        ((ITSEditorNew)itseParam).ReadOnly = ((ITSEditorNew)itseParam).ReadOnly;
                    }
                    else if (itseParam is TSTextBox)
                    {
                        parmEditor = new TSParmEditor((TSTextBox)itseParam, EditorMode.Edit);
                    }
                    else if (itseParam is TSCheckBox)
                    {
                        parmEditor = new TSParmEditor((TSCheckBox)itseParam, EditorMode.Edit);
                    }
                    // Only editors of type ITSEditorNew, TSTextBox or TSCheckBox are wrapped. Any
                    // other kind is registered in mParmDict but never added to the grid.
                    if (parmEditor == null)
                    {
                        continue;
                    }
                    // Each wrapper raises its own drag, click, edit and value-limit events, and
                    // all of them are routed back to this panel.
                    parmEditor.EndDragDrop += new EndDragDropHandle(EndDragDrop);
                    parmEditor.Click += new EventHandler(ParmEditor_Click);
                    parmEditor.EditParamEvent += new TSParmEditor.EditParamEventHandler(ParmControl_BtnClicked);
                    parmEditor.EditLimitEvent += new TSParmEditor.EditParamEventHandler(Editor_EditParamEventHandle);
                    panelMove1.AddControl(parmEditor, intEditorRow, intEditorColumn, intEditorWidth);
                }

                if (mLoading)
                {
                    ShowSizeGrip();
                }
                RefreshEditors();
                // Makes the grid height match the row count, so every row is visible without
                // scrolling.
                panelMove1.Height = mShowCADBtnCount * iTotalRows;
                panelMove1.Refresh();
                // The editors are built in Edit mode so that they can be wired up. The panel then
                // switches them to Common mode for normal display.
                ChangeEditorMode(EditorMode.Common);
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                panelMove1.ResumeLayout(false);
                panelMove1.PerformLayout();
            }
        }

        #endregion
    }
}
