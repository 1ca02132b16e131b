/*
 * Handles the parameter panel's switch between a read-only Common mode and an Edit mode, plus
 * saving, cancelling and adding parameter editors. Parameter controls live in tsm. Reading
 * positions, validating and collecting IDs all walk tsm.Controls, taking each parameter's DataRow
 * from a TSEditor's Tag or from the Tag of a composite cell's last child. ChangeEditorMode records
 * the mode in trq, widens or narrows the panel by 35 pixels and reports a new height through
 * OnTSPanelParmHeightChanged, which tsAutoPanel_RowCountChanged also calls with the same +10/+40
 * offsets. The trt flag is raised by tscEditorNew_EditValueChanged and lowered by saving or
 * cancelling. New parameters from the pick form or the model-attribute callback all pass through
 * LoadNewAddedParms, which skips codes already keyed in trx.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Drawing;
using System.Data;
using ZalveZa.Data;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.StyleResource;
using ZalveZa.SM.Controls;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 获取参数控件的信息
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetParmLocationInfo()
        {
            // Builds one row per control in tsm, in the order of tsm.Controls, using the grid
            // position and span that tsm reports. The TSControl column holds the control itself,
            // so a caller can map a row back to its control.
            DataTable dtbControlLocationInfo = new DataTable();
            dtbControlLocationInfo.Columns.Add("BOMDoorParmID", typeof(Int64));
            dtbControlLocationInfo.Columns.Add("Width", typeof(int));
            dtbControlLocationInfo.Columns.Add("RowIndex", typeof(int));
            dtbControlLocationInfo.Columns.Add("ColumnIndex", typeof(int));
            dtbControlLocationInfo.Columns.Add("Height", typeof(int));
            dtbControlLocationInfo.Columns.Add("TSControl", typeof(System.Windows.Forms.Control));

            // 某一个参数控件
            foreach (System.Windows.Forms.Control tscControl in tsm.Controls)
            {
                int iColumnIndex = 0;
                int iRowIndex = 0;
                int iWidth = 0;
                int iHeight = 0;

                // Column, row, width and height come back as out values from tsm; the zero
                // initialisers above are overwritten by this call.
                tsm.GetControlPosition(tscControl, out iColumnIndex, out iRowIndex, out iWidth, out iHeight);

                // A bare TSEditor carries the parameter's DataRow in its own Tag, any other cell in
                // the Tag of its last child control; when that Tag is not a DataRow, BOMDoorParmID
                // is left as DBNull for that row.
                System.Data.DataRow drControl = (tscControl is TSEditor) ? tscControl.Tag as System.Data.DataRow : tscControl.Controls[tscControl.Controls.Count - 1].Tag as System.Data.DataRow;

                System.Data.DataRow dataRow = dtbControlLocationInfo.NewRow();

                dataRow["TSControl"] = tscControl;
                dataRow["Width"] = iWidth;
                // Only BOMDoorParmID depends on the parameter DataRow; the layout columns and
                // TSControl are filled for every control.
                if (drControl != null)
                {
                    dataRow["BOMDoorParmID"] = drControl["BOMDoorParmID"];
                }
                dataRow["Height"] = iHeight;
                dataRow["RowIndex"] = iRowIndex;
                dataRow["ColumnIndex"] = iColumnIndex;

                dtbControlLocationInfo.Rows.Add(dataRow);
            }

            // AcceptChanges marks every added row Unchanged, so a caller checking RowState sees no
            // pending additions.
            dtbControlLocationInfo.AcceptChanges();

            return dtbControlLocationInfo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataView GetTableDataByNCodeClass(int iNCodeClassID)
        {
            // DirectQuery returns the affected-row count, error code, message and retry count
            // through these ref arguments.
            Int32 iRowsAffected = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strMessage = "";
            int iRetryTimes = 0;

            DataView dvData;
            // Results are cached per NCodeClassID in mdicNCodeClassAndNCode, so a class already in
            // the dictionary is served from it without querying again, and repeated calls for one
            // class return the same DataView object.
            if (!mdicNCodeClassAndNCode.ContainsKey(iNCodeClassID))
            {
                // Reads NCodeItemID, NCode and NCodeName for the class; the integer id is appended
                // directly to the SQL text.
                dvData = ZalveZa.Data.WSSynCaller.DirectQuery("select NCodeItemID,NCode,NCodeName from BDNCode where NCodeClassID = " + iNCodeClassID, "", ref iRowsAffected, ref enError, ref strMessage, ref iRetryTimes);
                mdicNCodeClassAndNCode.Add(iNCodeClassID, dvData);
            }
            else
                dvData = mdicNCodeClassAndNCode[iNCodeClassID];

            return dvData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Boolean ValidateEditorValue(out string strMsg)
        {
            // Starts true, so a panel with no controls, only composite cells or only read-only
            // editors validates successfully with an empty message.
            Boolean bValiAll = true;
            strMsg = "";

            if (tsm.Controls.Count > 0)
            {
                // 某一个参数控件
                foreach (System.Windows.Forms.Control tscControl in tsm.Controls)
                {
                    // Stops at the first editor whose Validation fails, which leaves strMsg
                    // holding that editor's message.
                    if (bValiAll == false)
                        break;

                    // Only bare TSEditor controls are validated. Composite cells are not checked,
                    // and editors with CanEdit false are passed over.
                    if (tscControl is TSEditor)
                    {
                        if (((TSEditor)(tscControl)).CanEdit == false)
                            continue;

                        bValiAll = ((TSEditor)(tscControl)).Validation(out strMsg);
                        continue;
                    }
                }
            }
            return bValiAll;
        }

        /// <summary>
        /// 转换到编辑模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnEditParmMode_Click(object sender, EventArgs e)
        {
            try
            {
                MultiLangService.ShowInfoMessage("D10001_btnEditParamMode");
                this.ChangeToEditClick(sender, e);
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeToEditClick(object sender,EventArgs e)
        {
            try
            {
                // Layout of tsm is suspended while visibility and editors change. The finally
                // block resumes it even if editor creation throws.
                this.tsm.SuspendLayout();

                this.tsg.Visible = true;

                this.tsf.Visible = false;
                this.tsl.Visible = false;

                // Editors are created before the mode switch. ChangeEditorMode then widens the
                // panel, shows the edit toolbar controls and reports the new height.
                this.BeginCreateEditor();

                this.ChangeEditorMode(EditorMode.Edit);
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
            finally
            {
                this.tsm.ResumeLayout(false);
                this.tsm.PerformLayout();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSetEditParm_Click(object sender, EventArgs e)
        {
            try
            {
                MultiLangService.ShowInfoMessage("D10016_btnEditParm");
                // Saves first, then returns to Common mode, clears and rebuilds the editors, and
                // reloads values when the page parameters name a BOM header or a door header.
                this.SaveParmEdit();


                // SaveParmEdit has just hidden tsn, so PerformChangeToCommonClick does not show
                // its unsaved-changes prompt here.
                this.PerformChangeToCommonClick();
                this.ClearAllControls();
                this.BeginInitEditor();
                // Both keys lead to the same SetParamEditorValue call; with neither key present,
                // the rebuilt editors are left without loaded values.
                if (this.mPageParam.ContainsKey("BOMHeaderID"))
                    this.SetParamEditorValue();
                else if (this.mPageParam.ContainsKey("BOMDoorHeaderID"))
                    this.SetParamEditorValue();
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
            finally
            {
                this.tsm.ResumeLayout(false);
                this.tsm.PerformLayout();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PerformChangeToCommonClick()
        {
            try
            {
                this.tsm.SuspendLayout();

                // Because of short-circuiting, the dialog appears only while tsn is visible. trt
                // is reset only when tsn is hidden or the user answers Yes, but the controls below
                // are hidden and the mode is switched after either answer.
                if (!this.tsn.Visible || MessageBox.Show("当前参数控件设置未保存，是否继续取消修改？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.trt = false;
                }

                this.tsg.Visible = false;
                this.tsf.Visible = true;
                this.tsn.Visible = false;
                this.tsh.Visible = false;
                this.tsi.Visible = false;
                this.tsj.Visible = false;
                this.tsk.Visible = false;
                // In Common mode, tsl is shown only when ApplicationPermission.App_WebOrder is
                // true.
                this.tsl.Visible = ApplicationPermission.App_WebOrder;
                this.ClearEditorsDic(trz);
                this.ClearEditorsDic(trx);
                ChangeEditorMode(EditorMode.Common);
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
            finally
            {
                this.tsm.ResumeLayout(false);
                this.tsm.PerformLayout();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            // trq keeps the current mode so that tsAutoPanel_RowCountChanged can choose the
            // matching height offset.
            this.trq = eEditorMode;
            switch (eEditorMode)
            {
                case EditorMode.Common:
                    this.tsm.AutoScroll = false;
                    this.tsm.Refresh();

                    // The 35-pixel width change is relative, so Common and Edit calls must
                    // alternate to keep the width stable. For example, a width of 400 becomes 435
                    // in Edit mode and returns to 400 in Common mode.
                    this.Width = this.Width - 35;
                    this.tso.Height = 0;
                    this.tso.Visible = false;

                    // Common mode zeroes and hides tso and reports tsm.Height plus 10.
                    TSPanelParmHeightArgs e0 = new TSPanelParmHeightArgs(this.tsm.Height + 10);
                    this.OnTSPanelParmHeightChanged(e0);
                    break;
                case EditorMode.Edit:
                // Default shares the Edit branch, so any EditorMode value other than Common is
                // treated as Edit.
                default:
                    this.tsm.AutoScroll = true;
                    this.tsm.Invalidate();

                    this.Width = this.Width + 35;

                    // The strip tso is given a fixed 35-pixel height in Edit mode, and the height
                    // reported is tsm.Height plus 40.
                    int iHeight = 35;
                    this.tso.Height = iHeight;
                    this.tso.Visible = true;

                    this.tsn.Visible = true;
                    this.tsi.Visible = true;
                    this.tsj.Visible = true;
                    this.tsk.Visible = true;

                    TSPanelParmHeightArgs e1 = new TSPanelParmHeightArgs(this.tsm.Height + 40);
                    this.OnTSPanelParmHeightChanged(e1);
                    break;
            }
        }

        /// <summary>
        /// 编辑参数值域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnParmValLimit_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception from reading or parsing BOMDoorHeaderID in the page parameters is
                // shown by the catch below, and no form opens.
                TSParmValueLimit frmParmValueLimit = new TSParmValueLimit(long.Parse(this.mPageParam["BOMDoorHeaderID"]));
                TSFormManager.ShowForm(frmParmValueLimit);
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        /// <summary>
        /// 编辑参数默认值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnParmValDefaultValue_Click(object sender, EventArgs e)
        {
            try
            {
                // Editors are reset by BeginInitEditor and then filled by SetParamEditorDoorValue.
                BeginInitEditor();

                SetParamEditorDoorValue();
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsAutoPanel_RowCountChanged(object sender, RowCountChangedArgs e)
        {
            try
            {
                // The panel height follows the row count; for example, 4 rows with trs = 30 give
                // tsm.Height 120, and 130 is reported in Common mode and 160 in Edit mode.
                this.tsm.Height = e.RowCount * trs;
                TSPanelParmHeightArgs e1;
                if (this.trq == EditorMode.Common)
                {
                    e1 = new TSPanelParmHeightArgs(this.tsm.Height + 10);
                }
                else
                    e1 = new TSPanelParmHeightArgs(this.tsm.Height + 40);
                this.OnTSPanelParmHeightChanged(e1);
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            // Invokes the tra delegate with this panel as sender only when a handler is attached.
            if (this.tra != null)
            {
                tra(this, e);
            }
        }

        #region 参数控件保存/取消
        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSave_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                MultiLangService.ShowInfoMessage("D10016_btnEditParm");

                this.SaveParmEdit();
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        /// <summary>
        /// 保存参数控件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveParmEdit()
        {
            // The editor values are saved before trz and trx are cleared. Hiding tsn here also
            // means a later PerformChangeToCommonClick will not prompt. An exception from
            // SaveEditorValue skips the remaining steps and reaches the caller's catch.
            this.SaveEditorValue();
            this.ClearEditorsDic(trz);
            this.ClearEditorsDic(trx);
            this.tsn.Visible = false;
            this.tsh.Visible = false;
            this.trt = false;
        }
        #endregion

        /// <summary>
        /// 链接"取消"按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkCancel_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.tsm.SuspendLayout();

                // Unlike PerformChangeToCommonClick, this always asks. Answering No leaves the
                // editors, trt and the toolbar controls as they are.
                if (MessageBox.Show("当前参数控件设置未保存，是否继续取消修改？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.tsn.Visible = false;
                    this.tsi.Visible = false;
                    this.tsj.Visible = false;
                    this.tsk.Visible = false;
                    // Editors are rebuilt and refilled from the parameters before the trz and trx
                    // dictionaries are cleared.
                    BeginInitEditor();
                    this.ShowParametersInEditor();
                    ClearEditorsDic(trz);
                    ClearEditorsDic(trx);
                    this.tsh.Visible = false;
                    this.trt = false;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
            finally
            {
                this.tsm.ResumeLayout(false);
                this.tsm.PerformLayout();
            }
        }

        #region 取值控件值事件

        /// <summary>
        /// 检测取值控件值是否变更 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tscEditorNew_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Any editor value change raises trt and shows tsn, tsh and tsi through tsk.
                // SaveParmEdit later hides tsn and tsh, and lnkCancel_Click hides tsn through tsk
                // after a Yes.
                this.trt = true;

                this.tsn.Visible = true;
                this.tsh.Visible = true;
                this.tsi.Visible = true;
                this.tsj.Visible = true;
                this.tsk.Visible = true;
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        #endregion

        #region 品牌专用方法

        /// <summary>
        /// 编辑型号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkPlateAttr_Click(object sender, EventArgs e)
        {
            try
            {
                long ISelectedIDs = 0;
                int iIsFromWP = 0;

                // Nothing opens without BOMDoorHeaderID, or when that value parses to 0.
                if (this.mPageParam.ContainsKey("BOMDoorHeaderID"))
                {
                    ISelectedIDs = long.Parse(this.mPageParam["BOMDoorHeaderID"]);
                    if (ISelectedIDs == 0)
                        return;

                    // IsFromWP is sent as 1 only when FactorySeriesID is present in the page
                    // parameters; otherwise it stays 0.
                    if (this.mPageParam.ContainsKey("FactorySeriesID"))
                        iIsFromWP = 1;

                    // The door header ID and the IsFromWP flag are passed to the form as strings
                    // inside its argument array.
                    TSFormManager.ShowForm(new CommonBO.BDProduct.Component.TSModelTypeAttribValue(new String[] { "30067", "_BizObjID", "20021", "BOMDoorHeaderID", ISelectedIDs.ToString(), "IsFromWP", iIsFromWP.ToString() }));
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        /// <summary>
        /// 维护完型号后， 重新载入型号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComponentTSModelTypeAttribValue_ParamReturned(object sender, ReturnNewParamHeaderArgs e)
        {
            List<DataRow> ltrNewParams;
            try
            {
                // Only a non-null row from GetCurrentModelTypeAttribValue is loaded, wrapped as a
                // one-element list for LoadNewAddedParms.
                DataRowView drvReturn = GetCurrentModelTypeAttribValue(e.ReturnNewParam);
                if (drvReturn != null)
                {
                    ltrNewParams = new List<DataRow>();
                    if (drvReturn != null)
                        ltrNewParams.Add((DataRow)drvReturn.Row);

                    LoadNewAddedParms(ltrNewParams);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnBingMing_Click(object sender, EventArgs e)
        {
            try
            {
                // The form receives the comma-joined BOMDoorParmIDs already on the panel.
                // LstReturn is read after ShowForm returns, and nothing is loaded when it is null
                // or empty.
                frmAllParam frm = new frmAllParam(GetOldBOMDoorParmID());
                TSFormManager.ShowForm(frm);

                List<DataRow> ltrNewParams = frm.LstReturn;
                if (ltrNewParams != null)
                {
                    if (ltrNewParams.Count > 0)
                    {
                        LoadNewAddedParms(ltrNewParams);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageOfException(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetOldBOMDoorParmID()
        {
            // Joins the BOMDoorParmID of each qualifying control in tsm with commas, in control
            // order. For example, IDs 12 and 15 give "12,15", and a panel with no qualifying
            // control gives an empty string.
            string strparmids = "";
            foreach (System.Windows.Forms.Control tscControl in tsm.Controls)
            {
                System.Data.DataRow dr = null;

                // A composite cell is read only when it has at least three child controls, taking
                // the last child's Tag.
                if (tscControl is TSEditor)
                    dr = ((TSEditor)tscControl).Tag as System.Data.DataRow;
                else if (tscControl.Controls.Count >= 3)
                    dr = tscControl.Controls[tscControl.Controls.Count - 1].Tag as System.Data.DataRow;

                // Controls without a DataRow, or with a DBNull BOMDoorParmID, add nothing to the
                // list.
                if (dr == null)
                    continue;

                if (dr["BOMDoorParmID"] == System.DBNull.Value)
                    continue;

                if (strparmids != "")
                    strparmids = strparmids + ",";

                strparmids += dr["BOMDoorParmID"].ToString();
            }
            return strparmids;
        }

        /// <summary>
        /// 参数控件: 用已创建的参数控件画新的参数控件
        /// </summary>
        /// <param name="ltrNewParams"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadNewAddedParms(List<DataRow> ltrNewParams)
        {
            string qq;
            ITSEditor tscCreate;
            int iColumnIndex=0;
            int iRowIndex=0;
            foreach (DataRow drTmp in ltrNewParams)
            {
                // Trailing blanks are trimmed from BOMParmCode, and "ParmCode" plus that code is
                // the key in trx. A parameter already in trx, or repeated within the list, gets
                // only one editor.
                qq = drTmp["BOMParmCode"].ToString().TrimEnd();
                if (!trx.ContainsKey("ParmCode" + qq))
                {
                    tscCreate = (ITSEditor)TSControlCreator.CreateTSControl(drTmp);
                    trx.Add("ParmCode" + qq, tscCreate);

                    // New editors that implement ITSEditorNew with CaculateCanEdit true get a blue
                    // caption.
                    if (tscCreate is ITSEditorNew && ((ITSEditorNew)tscCreate).CaculateCanEdit)
                        tscCreate.CaptionForeColor = Color.Blue;

                    // Each new editor is appended at the end position of tsm, and its column and
                    // row come back as out values.
                    tsm.AddControlToEndPOS((System.Windows.Forms.Control)tscCreate, 2,1, out iColumnIndex, out iRowIndex);
                }
            }
            // Values are shown once, after every new editor has been added, rather than once per
            // editor.
            this.ShowParametersInEditorFromCreateEditor();
        }


        #endregion
    }
}
