/*
 * Maintains the parameter panel of a bill: it reports where each editor sits, validates editor
 * input, loads and caches code lists, and switches the panel between a read-only Common mode and
 * an Edit mode. Entering edit goes through ChangeToEditClick, which sets up edit state and then
 * calls ChangeEditorMode. Saving goes through SaveParmEdit, then PerformChangeToCommonClick, then
 * a rebuild of the editors. The handlers share state: mdicParmEditor and mdicParmCodeAndUnit,
 * which are emptied on every save or cancel, the mIsParmChanged flag, and the visibility of the
 * link labels. Each height change is passed to the owner through the TSPanelParmHeightChanged
 * event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TS.Data.Contants;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.BLSteel;
using ZalveZa.BLSteel.PageService;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.CM.PageService;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    ///     单据参数设置类
    /// </summary>
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region 原始方法

        #region 获取当前模块的信息

        /// <summary>
        ///     获取控件在主界面Panel中的位置和信息对应的信息
        /// </summary>
        /// <returns>当前控件集合信息，具体内容是当前主Panel的序号，控件在当前Panel中的序号，高，宽</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetParmLocationInfo()
        {
            DataTable dt = null;
            DataRow dr;

            //创建编辑控件信息集合
            dt = new DataTable();
            // The table has one row per control on the panel, with its grid position, its size and
            // the parameter id it is bound to.
            dt.Columns.Add("TSControl", typeof(Control));
            dt.Columns.Add("RowIndex", typeof(int));
            dt.Columns.Add("ColumnIndex", typeof(int));
            dt.Columns.Add("Width", typeof(int));
            dt.Columns.Add("Height", typeof(int));
            dt.Columns.Add("BOMDoorParmID", typeof(long));

            // The bound parameter row comes from the Tag of the control's last child when it has
            // children, and otherwise from the control's own Tag.
            foreach (Control ctrl in tsAutoPanelParams.Controls)
            {
                //声明行信息
                int iColumn, iRow, iWidth, iHeight;

                //获取序列和大小信息
                tsAutoPanelParams.GetControlPosition(ctrl, out iColumn, out iRow, out iWidth, out iHeight);

                //取得ParameID
                dr = (ctrl.Controls.Count > 0 ? ctrl.Controls[ctrl.Controls.Count - 1].Tag as DataRow : null) ?? ctrl.Tag as DataRow;

                //添加行
                DataRow dnew = dt.NewRow();
                dnew["TSControl"] = ctrl;
                dnew["RowIndex"] = iRow;
                dnew["ColumnIndex"] = iColumn;
                dnew["Width"] = iWidth;
                dnew["Height"] = iHeight;
                // Controls with no bound row get DBNull, so callers must check the id for DBNull
                // before converting it.
                dnew["BOMDoorParmID"] = dr == null ? (object)DBNull.Value : dr["BOMDoorParmID"];
                dt.Rows.Add(dnew);
            }

            // AcceptChanges marks every added row as Unchanged, so callers see a table with no
            // pending changes.
            dt.AcceptChanges();

            return dt;
        }

        #endregion

        #region 参数验证

        /// <summary>
        ///     验证编辑panel下面的所有editor输入格式是否正确
        /// </summary>
        /// <param name="strMsg">需要提示的内容</param>
        /// <returns>验证是否成功 成功 true 失败 false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateEditorValue(out string strMsg)
        {
            // An empty panel returns true with an empty message.
            strMsg = "";
            var IsValidate = true;

            if (tsAutoPanelParams.Controls.Count > 0)
            {
                //对可输入控件的内容进行验证
                foreach (Control ctrl in tsAutoPanelParams.Controls)
                    if (ctrl is TSEditor)
                    {
                        // Only enabled TSEditor controls are checked; disabled editors and other
                        // controls, such as composite containers, are skipped.
                        if (!((TSEditor)ctrl).Enabled) continue;

                        // The loop stops at the first editor that fails, so strMsg holds that
                        // editor's message and later editors are never checked.
                        if (!((TSEditor)ctrl).Validation(out strMsg))
                        {
                            IsValidate = false;
                            break;
                        }
                    }
            }

            return IsValidate;
        }

        #endregion

        #region 编辑框部分方法

        /// <summary>
        ///     根据nncode类别得到选项框的下拉内容值
        /// </summary>
        /// <param name="iNCodeClassID">nncode类型</param>
        /// <returns>选项框的下拉内容值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetData(int iNCodeClassID)
        {
            int rowSum;
            enDataProxyError enum2 = enDataProxyError.None;
            string strErr = "";
            int iCount;

            // The view for each code class is queried only once and then kept in
            // mdicNCodeClassAndNCode, keyed by the class id.
            if (!mdicNCodeClassAndNCode.ContainsKey(iNCodeClassID))
            {
                // The class id is an int, so the appended text contains only digits.
                DataView dview =
                    WSSynCaller.DirectQuery(
                        "select NCodeItemID,NCode,NCodeName from BDNCode where NCodeClassID = " + iNCodeClassID, "", out rowSum,
                        out enum2, out strErr, out iCount);
                // The view is stored before the error is checked, so a later call for the same
                // class returns the stored view without querying again.
                mdicNCodeClassAndNCode.Add(iNCodeClassID, dview);
            }

            // enum2 is set only by a fresh query, so on a cache hit it stays None and no message
            // is shown.
            if (enum2 != enDataProxyError.None) MessageView.Show(strErr);
            return mdicNCodeClassAndNCode[iNCodeClassID] as DataView;
        }

        /// <summary>
        /// 进入参数修改状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The log code is written before the mode switch, so the click is recorded even if
                // the switch fails.
                WriteLog("D10001_btnEditParamMode");
                ChangeToEditClick(sender, e);
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        /// <summary>
        /// 设置修改参数状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeToEditClick(object sender, EventArgs e)
        {
            try
            {
                // Layout is suspended while links and editors change, and the finally block
                // resumes it, even when an exception was shown.
                tsAutoPanelParams.SuspendLayout();

                tsLinkLabelSave.Visible = true;
                tsLinkLabelEdit.Visible = false;

                // Edit state must be prepared before ChangeEditorMode switches the panel to
                // editable.
                InitEditParamState();
                //修改BOM表中的参数时，执行方法
                ChangeEditorMode(EditorMode.Edit);
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
            finally
            {
                tsAutoPanelParams.ResumeLayout(false);
                tsAutoPanelParams.PerformLayout();
            }
        }

        /// <summary>
        /// 保存并退出参数修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelSave_Click(object sender, EventArgs e)
        {
            try
            {
                WriteLog("D10016_btnEditParm");
                //修改BOM表中的参数保存时，执行方法
                SaveParmEdit();
                // SaveParmEdit has already hidden tsLinkLabelEditSave, so this call skips the
                // unsaved-changes prompt and goes straight back to Common mode.
                PerformChangeToCommonClick();
                // The existing controls are cleared and the editors rebuilt, so the panel shows
                // the values just saved.
                ClearAllControls();

                BeginInitEditor();
                //刷新当前参数面板
                if (mPageParam.ContainsKey("BOMHeaderID"))
                {
                    // Both keys lead to the same refresh, and no refresh happens when the page
                    // parameters hold neither key.
                    SetParamEditorValue();
                }
                else if (mPageParam.ContainsKey("BOMDoorHeaderID"))
                {
                    SetParamEditorValue();
                }
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
            finally
            {
                tsAutoPanelParams.ResumeLayout(false);
                tsAutoPanelParams.PerformLayout();
            }
        }

        /// <summary>
        /// 执行退出参数修改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformChangeToCommonClick()
        {
            try
            {
                tsAutoPanelParams.SuspendLayout();

                // The prompt appears only while the edit-save link is visible; the answer only
                // decides whether mIsParmChanged is reset, and the code below runs in either case.
                if (!tsLinkLabelEditSave.Visible || MessageView.Show("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    mIsParmChanged = false;
                }

                tsLinkLabelSave.Visible = false;
                tsLinkLabelEdit.Visible = true;
                tsLinkLabelEditSave.Visible = false;
                tsLinkLabelCancel.Visible = false;
                tsLinkLabelSelect.Visible = false;
                tsLinkLabelSelectNone.Visible = false;
                tsLinkLabelDoorParamGroup.Visible = false;

                //清空当前参数编辑器集合
                mdicParmEditor.Clear();
                // Emptying both dictionaries means that codes added later are treated as new.
                mdicParmCodeAndUnit.Clear();

                // The mode switch comes last, after the link labels have been set, because the
                // edit branch of ChangeEditorMode makes several of them visible again.
                ChangeEditorMode(EditorMode.Common);
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
            finally
            {
                tsAutoPanelParams.ResumeLayout(false);
                tsAutoPanelParams.PerformLayout();
            }
        }

        /// <summary>
        ///     修改编辑模式
        /// </summary>
        /// <param name="eEditorMode">编辑器模式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            //修改编辑器模式
            meEditorMode = eEditorMode;

            // Common takes 35 from Height and every other mode adds 35, so the height returns to
            // its start only when calls alternate: 200 goes to 235 in Edit and back to 200 in
            // Common.
            switch (eEditorMode)
            {
                //设置为通用属性设置页面时
                case EditorMode.Common:
                    {
                        // EndEdit is called after Editable is turned off, which closes the editing
                        // session that BeginEdit opened.
                        tsAutoPanelParams.Editable = false;
                        tsAutoPanelParams.EndEdit();

                        //设置通用属性设置面板高度
                        Height = Height - 35;

                        //通用属性参数备份保存区，当修改回Common时，隐藏此区域
                        tsPanelEdit.Height = 0;
                        tsPanelEdit.Visible = false;

                        tsautoparam.Visible = false;

                        //通用属性参数容器高度
                        TSPanelParmHeightArgs oParamPanelArgs = new TSPanelParmHeightArgs(
                                                                    tsAutoPanelParams.AutoSize + 10);
                        // In Common mode the owner is told AutoSize + 10; in Edit mode it is told
                        // AutoSize + 40, which leaves room for the 35-pixel edit strip.
                        OnTSPanelParmHeightChanged(oParamPanelArgs);
                        break;
                    }
                //设置为参数修改页面时
                default:
                    {
                        // Any mode other than Common falls into this branch and is treated as
                        // editing.
                        tsAutoPanelParams.Editable = true;
                        tsAutoPanelParams.BeginEdit();

                        Height = Height + 35;

                        //通用属性参数备份保存区，主要是保存新增参数信息，方便后续修改设置保存
                        tsPanelEdit.Height = 35;
                        tsPanelEdit.Visible = true;
                        tsautoparam.Visible = true;
                        // The edit strip is docked to the bottom so that it sits below the
                        // parameter grid.
                        tsPanelEdit.Dock = DockStyle.Bottom;

                        tsLinkLabelEditSave.Visible = true;
                        tsLinkLabelSelect.Visible = true;
                        tsLinkLabelSelectNone.Visible = true;
                        tsLinkLabelDoorParamGroup.Visible = true;

                        TSPanelParmHeightArgs oHeightArgs = new TSPanelParmHeightArgs(
                                                               tsAutoPanelParams.AutoSize + 40);
                        OnTSPanelParmHeightChanged(oHeightArgs);
                        break;
                    }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelDoorParamGroup_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // The dialog is opened for the door header id from the page parameters; a failure
                // to read or convert that id is caught and shown.
                using (TSParmValueLimit frm = new TSParmValueLimit(Convert.ToInt64(mPageParam["BOMDoorHeaderID"])))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling rebuilds the editors and reloads the door values, which throws away
                // any unsaved input.
                BeginInitEditor();
                SetParamEditorDoorValue();
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsAutoPanelParams_RowCountChanged(object sender, RowCountChangedArgs e)
        {
            try
            {
                // The panel height is the row count times meGridHeight; for example, 4 rows at 25
                // pixels give 100.
                tsAutoPanelParams.Height = e.RowCount * meGridHeight;

                TSPanelParmHeightArgs oHeightArgs = new TSPanelParmHeightArgs(
                                                       tsAutoPanelParams.AutoSize + 40);
                // The owner is told AutoSize + 40, the same value the edit branch of
                // ChangeEditorMode uses.
                OnTSPanelParmHeightChanged(oHeightArgs);
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            // The event is raised only when it has subscribers.
            if (TSPanelParmHeightChanged != null)
                TSPanelParmHeightChanged(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelEditSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Unlike tsLinkLabelSave_Click, this saves but leaves the panel in Edit mode.
                WriteLog("D10016_btnEditParm");
                //修改BOM表中的参数保存时，执行方法
                SaveParmEdit();
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveParmEdit()
        {
            // The data is saved before the dictionaries are cleared, so the save still sees the
            // editors added in this session.
            SaveParamData();

            //清空当前参数编辑器集合
            mdicParmEditor.Clear();
            mdicParmCodeAndUnit.Clear();

            tsLinkLabelEditSave.Visible = false;
            tsLinkLabelCancel.Visible = false;

            // After a save the panel counts as having no pending changes, and the save and cancel
            // links are hidden.
            mIsParmChanged = false;
        }

        /// <summary>
        /// 取消参数修改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelCheckNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                tsAutoPanelParams.SuspendLayout();
                // This handler always asks for confirmation; on No, nothing changes.
                if (MessageView.Show("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    tsLinkLabelEditSave.Visible = false;
                    tsLinkLabelSelect.Visible = false;
                    tsLinkLabelSelectNone.Visible = false;
                    tsLinkLabelDoorParamGroup.Visible = false;

                    //初始化编辑面板
                    BeginInitEditor();
                    //更新按钮信息
                    ReBackLinkLabelText();

                    //清空当前参数编辑器集合
                    mdicParmEditor.Clear();
                    // Emptying both dictionaries lets the same codes be added again after the
                    // cancel.
                    mdicParmCodeAndUnit.Clear();

                    tsLinkLabelCancel.Visible = false;
                    mIsParmChanged = false;
                }
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
            finally
            {
                tsAutoPanelParams.ResumeLayout(false);
                tsAutoPanelParams.PerformLayout();
            }
        }

        /// <summary>
        /// 显示参数修改按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsLinkLabelSelectNone_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Marks changes as pending and shows the save and cancel links, and also re-shows
                // any of the select links that are hidden.
                mIsParmChanged = true;

                tsLinkLabelEditSave.Visible = true;
                tsLinkLabelCancel.Visible = true;

                if (!tsLinkLabelSelect.Visible)
                    tsLinkLabelSelect.Visible = true;

                if (!tsLinkLabelSelectNone.Visible)
                    tsLinkLabelSelectNone.Visible = true;

                if (!tsLinkLabelDoorParamGroup.Visible)
                    tsLinkLabelDoorParamGroup.Visible = true;
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        /// <summary>
        ///     返回了新的参数集
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DepartTypeControls_SaveParameCompleted(object sender, ReturnNewParamHeaderArgs e)
        {
            try
            {
                // The selected row is looked up by the bill code carried in the event args; a null
                // result means nothing was selected.
                DataRowView drv = GetParmSheetSelectedRow(e.mFormTSBillCode);
                //如果 == null , 表示没有选择，不做处理
                if (drv != null)
                {
                    // The first column of the selected view row holds a DataRow, which is wrapped
                    // in a one-item list for AddEditSelectedItems.
                    List<DataRow> lsbomparmtype = new List<DataRow>
                                          {
                                              (DataRow)drv[0]
                                          };

                    AddEditSelectedItems(lsbomparmtype);
                }
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbInsertDoorParam_Click(object sender, EventArgs e)
        {
            try
            {
                // The ids already on the panel are passed to the selection dialog, and only the
                // rows it returns are added.
                string strKeyIndex = GetKeyIndex();
                using (ZalveZa.BD.SLDoorGlass.SLParam.frmAllParam frm = new ZalveZa.BD.SLDoorGlass.SLParam.frmAllParam(strKeyIndex))
                {
                    frm.ShowDialog();

                    // A dialog closed without a selection returns a null or empty list, and then
                    // nothing is added.
                    if (frm.LstReturn != null && frm.LstReturn.Count > 0)
                    {
                        AddEditSelectedItems(frm.LstReturn);
                    }
                }
            }
            catch (Exception err)
            {
                MessageView.Show(err);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetKeyIndex()
        {
            // Builds a comma-separated list of the BOMDoorParmID values on the panel, for example
            // "12,15", and returns an empty string when none is found.
            string str = "";
            foreach (Control ctr in tsAutoPanelParams.Controls)
            {
                DataRow drUnit = null;

                // A TSEditor carries its row in its own Tag, while a composite control is read
                // from its last child only when it has at least three children; any other control
                // is skipped.
                if (ctr is TSEditor)
                    drUnit = ctr.Tag as DataRow;
                else if (ctr.Controls.Count >= 3)
                    drUnit = ctr.Controls[ctr.Controls.Count - 1].Tag as DataRow;

                if (drUnit == null) continue;

                // Rows with a DBNull id are left out, so no empty entries appear in the list.
                if (drUnit["BOMDoorParmID"] == System.DBNull.Value) continue;

                if (str != "") str = str + ",";
                str = str + drUnit["BOMDoorParmID"].ToString();
            }
            return str;
        }

        /// <summary>
        ///     添加参数编辑选项框 控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEditSelectedItems(List<DataRow> lstr)
        {
            // Each row is keyed by "ParmCode" plus its code with trailing spaces trimmed, so "W  "
            // becomes "ParmCodeW"; a code that is already present is skipped.
            foreach (var dr in lstr)
            {
                // 判断是否需要添加控件
                string strCode = dr["BOMParmCode"].ToString().TrimEnd();

                //从mdicParmEditor表获取strKeyIndex 比较速度较快

                string strKeyIndex = "ParmCode" + strCode;
                // Checking the dictionary stops a code that appears twice in one list, or is
                // already on the panel, from getting a second editor.
                if (!mdicParmCodeAndUnit.ContainsKey(strKeyIndex))
                {
                    //ParmCode尺寸控件
                    ITSEditor pi;

                    //增加单位Editor控件
                    pi = AddParmEditor(dr);

                    //保存参数
                    (mdicParmCodeAndUnit).Add(strKeyIndex, pi);

                    //添加到自动Panel的相应位置中
                    if (pi is ITSEditorNew && ((ITSEditorNew)pi).CaculateCanEdit == true)
                    {
                        // Editors whose CaculateCanEdit is true get a blue caption, which marks
                        // them apart from the other editors.
                        pi.CaptionForeColor = System.Drawing.Color.Blue;
                    }
                    int ColumnIndex, RowIndex;

                    // The new editor is placed after the existing controls; the returned column
                    // and row are not used further.
                    tsAutoPanelParams.AddControlToEndPOS((Control)pi, 2, 1, out ColumnIndex, out RowIndex);
                }
            }
        }

        #endregion

        #endregion
    }
}
