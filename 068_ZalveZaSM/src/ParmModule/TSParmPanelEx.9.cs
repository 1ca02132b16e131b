/*
 * Reads, writes and validates the parameter editors that vfs keeps as keys of DictControlRect, and
 * switches the panel between a view mode and an edit mode. Each editor's TSParmIEditor carries a
 * DataRow in its Tag whose BOMParmCode keys the values; a TSEditor supplies its Value4DB and a
 * TSCheckBox supplies "1" or "0". Mode switches lock painting on vfs, toggle the toolbar links,
 * change the panel height by 35 and report the new height through OnTSPanelParmHeightChanged.
 * Setting the vfd flag and showing vft and vfo marks a pending settings edit, which save, reset
 * and cancel all clear. Headers picked in child dialogs are passed to RefreshFormParmDefaultValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.SM;
using ZalveZa.UIBase;
using ZalveZa.WP;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.SM.Controls;

using ZalveZa.SM.ParmModule;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        public void GetParmValuesDict(out Dictionary<string, string> dictValue)
        {


            // The caller always gets a fresh dictionary, even when no editor contributes a value.
            dictValue = new Dictionary<string, string>();

            foreach (Control control in vfs.DictControlRect.Keys)
            {
                TSParmEditor parmEditor = control as TSParmEditor;

                DataRow dRow = null;
                string strBOMParmCode = "";

                dRow = parmEditor.TSParmIEditor.Tag as DataRow;

                // Rows with an empty code are skipped, so parameters without a code never reach
                // the dictionary.
                if (dRow["BOMParmCode"].ToString() == "")
                {
                    continue;
                }

                // The key is right-trimmed, so "H  " and "H" count as the same code.
                strBOMParmCode = dRow["BOMParmCode"].ToString().TrimEnd();
                // Only the first editor with a given code is kept; later duplicates are ignored
                // rather than overwriting it or throwing.
                if (dictValue.ContainsKey(strBOMParmCode))
                {
                    continue;
                }
                if (parmEditor.TSParmIEditor is TSEditor)
                {
                    dictValue.Add(strBOMParmCode, (parmEditor.TSParmIEditor as TSEditor).Value4DB.ToString().TrimEnd());
                    continue;
                }
                // Any editor that is not a TSEditor is treated as a check box: Checked becomes
                // "1", unchecked "0".
                dictValue.Add(strBOMParmCode, (parmEditor.TSParmIEditor as TSCheckBox).Checked ? "1" : "0");
            }
        }

        /// <summary>
        /// 将当前参数在参数加载到页面后的状态告诉页面
        /// </summary>
        /// <param name="dictValue"></param>
        public void SetOldParamEditorValue(Dictionary<string, string> dictValue)
        {
            // Applies stored values to the editors by code; codes missing from dictValue leave
            // their editor unchanged.
            foreach (Control control in vfs.DictControlRect.Keys)
            {
                TSParmEditor parmEditor = control as TSParmEditor;
                Control drcontrl = parmEditor.TSParmIEditor;
                DataRow dRow = drcontrl.Tag as DataRow;
                if (drcontrl is TSEditor)
                {
                    dRow = drcontrl.Tag as DataRow;
                }
                else
                {
                    dRow = drcontrl.Tag as DataRow;
                }
                string strBOMParmCode = dRow["BOMParmCode"].ToString().TrimEnd();
                if (dictValue.ContainsKey(strBOMParmCode))
                {
                    string strValue = dictValue[strBOMParmCode];
                    if (drcontrl is TSEditor)
                    {
                        // A TSEditor is filled only while it is still empty, so a value already
                        // present is kept; the same string goes into Value4DB, SelectedText,
                        // SelectedValue and Text so every view of the editor agrees.
                        if ((drcontrl as TSEditor).Value4DB == null ||
                            (drcontrl as TSEditor).Value4DB.ToString() == "")
                        {
                            (drcontrl as TSEditor).Value4DB = strValue;
                            (drcontrl as TSEditor).SelectedText = strValue;
                            (drcontrl as TSEditor).SelectedValue = strValue;
                            (drcontrl as TSEditor).Text = strValue;
                        }
                        // The check-box branch below runs only for non-TSEditor controls.
                        continue;
                    }
                    (drcontrl as TSCheckBox).Checked = strValue == "0" ? false : true;
                }
            }

        }

        /// <summary>
        /// 获取表参数
        /// </summary>
        /// <param name="dtParmValue"></param>
        public void GetParmValueTable(out DataTable dtParmValue)
        {
            // vey is rebuilt on every call, mapping each trimmed code to its editor as the table
            // is filled.
            vey = new Dictionary<string, TSParmEditor>();

            // One row per editor, with its metadata copied from the editor's Tag row and its
            // current value in BOMParmValue.
            dtParmValue = new DataTable();
            dtParmValue.Columns.Add("BOMDoorParmID", typeof(long));
            dtParmValue.Columns.Add("BOMParmCode", typeof(string));
            dtParmValue.Columns.Add("BOMParmName", typeof(string));
            dtParmValue.Columns.Add("BOMParmValue", typeof(string));
            dtParmValue.Columns.Add("DoorParmUseType", typeof(int));
            dtParmValue.Columns.Add("ParamFormula", typeof(string));
            dtParmValue.Columns.Add("BOMDoorParmFormula", typeof(string));
            dtParmValue.Columns.Add("ParmCodeContent", typeof(int));
            dtParmValue.Columns.Add("DoorParmDBType", typeof(int));
            dtParmValue.Columns.Add("UseSpecialParmFormula", typeof(bool));

            foreach (Control control in vfs.DictControlRect.Keys)
            {
                TSParmEditor parmEditor = control as TSParmEditor;

                DataRow dRow = null;
                DataRow row;
                string strValue;


                dRow = parmEditor.TSParmIEditor.Tag as DataRow;



                row = dtParmValue.NewRow();
                row["ParmCodeContent"] = dRow["ParmCodeContent"];
                row["DoorParmDBType"] = dRow["DoorParmDBType"];
                row["BOMParmCode"] = dRow["BOMParmCode"];
                row["BOMParmName"] = dRow["BOMParmName"];
                row["BOMDoorParmID"] = dRow["BOMDoorParmID"];
                row["BOMDoorParmFormula"] = dRow["BOMDoorParmFormula"];
                row["UseSpecialParmFormula"] = dRow["UseSpecialParmFormula"];
                row["DoorParmUseType"] = dRow["DoorParmUseType"];
                row["ParamFormula"] = dRow["ParamFormula"];
                // Unlike GetParmValuesDict, rows with duplicate or empty codes are not skipped; a
                // second editor with the same trimmed code makes Dictionary.Add throw
                // ArgumentException.
                vey.Add(dRow["BOMParmCode"].ToString().TrimEnd(), parmEditor);

                if (parmEditor.TSParmIEditor is TSEditor)
                {
                    strValue = (parmEditor.TSParmIEditor as TSEditor).Value4DB.ToString();
                }
                else
                {
                    // Check boxes are stored as "1" or "0", the same form SetOldParamEditorValue
                    // reads back.
                    strValue = (parmEditor.TSParmIEditor as TSCheckBox).Checked ? "1" : "0";
                }

                row["BOMParmValue"] = strValue;
                dtParmValue.Rows.Add(row);
                // Accepting changes after each row leaves every row Unchanged, so the returned
                // table reports no pending additions.
                dtParmValue.AcceptChanges();




            }
        }
        /// <summary>
        ///  验证内容是否合法校验合法性
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool ValidateEditorValue(out string strMsg)
        {

            bool blReturn = true;
            strMsg = "";
            // With no editors laid out there is nothing to check, and the result is true with an
            // empty message.
            if (vfs.DictControlRect == null || vfs.DictControlRect.Count <= 0)
            {
                return blReturn;
            }


            foreach (Control control in vfs.DictControlRect.Keys)
            {
                TSParmEditor parmEditor = control as TSParmEditor;
                // Only editable TSEditor controls are checked; check boxes and read-only editors
                // always pass.
                if (!(parmEditor.TSParmIEditor is TSEditor))
                {
                    continue;
                }

                if ((parmEditor.TSParmIEditor as TSEditor).ReadOnly)
                {
                    continue;
                }

                // The editor's parameterless validation decides pass or fail; only when it fails
                // is the overload with a message called to get strMsg.
                if (((ITSEditorNew)parmEditor.TSParmIEditor).Validation())
                {
                    continue;
                }

                blReturn = (parmEditor.TSParmIEditor as TSEditor).Validation(out strMsg);

                // Stops at the first failing editor, so strMsg describes just that one.
                if (!blReturn)
                {
                    return false;
                }
            }

            return blReturn;
        }

        /// <summary>
        /// Toggles between the editor grid and a compact list of parameter names; vfz.Tag holding 1
        /// marks the compact state.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                if (vfz.Tag.ToString().Equals("1"))
                {
                    // Restores the height saved in vge when the list was shown, e.g. 320 saved, 80
                    // while collapsed, back to 320.
                    vfz.Tag = 0;
                    vfz.Text = "";
                    this.Height = vge;
                    vfs.Visible = true;
                    vfy.Visible = false;
                
                }
                else
                {
                   
                    // The current height is saved before collapsing so the branch above can
                    // restore it.
                    vge = this.Height;
                    vfz.Tag = 1;
                    vfz.Text = "";
                    vfs.Visible = false;
                    vfy.Visible = true;
                    vfy.Dock = DockStyle.Fill;
                    vfl.Controls.Add(vfy);
                    vfy.Items.Clear();
                    DataTable dt = null;
                    // The list is rebuilt from a fresh table each time, showing each entry as name
                    // followed by its code in full-width brackets.
                    GetParmValueTable(out dt);                
                    foreach (DataRow drParm in dt.Rows)
                    {
                        ListViewItem item;

                        string strName = "（" + drParm["BOMParmCode"].ToString().TrimEnd() + "）";

                        item = new ListViewItem(drParm["BOMParmName"].ToString().TrimEnd() + strName);

                        this.vfy.Items.Add(item);
                    }
                    this.Height = 80;
                }
               
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        private void btntrue_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // The named click event is raised before the mode switch.
                DoClickEvent("D10001_btnEditParamMode");
                ChangeToEditClick(sender, e);
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }


        /// <summary>
        /// 更改为参数值可编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ChangeToEditClick(object sender, EventArgs e)
        {
            //先控制编辑状态
            try
            {
                // Painting is locked during the visibility and mode changes; the finally block
                // clears bLockPainting and unlocks even when a step throws.
                vfs.LockPaintWindow();
                // Runs ExcuteUpdateParmValue on vfs before the editors become editable.
                vfs.ExcuteUpdateParmValue();
                vfn.Visible = true;
                vfp.Visible = true;
                vfq.Visible = true;
                vfr.Visible = true;
                vfm.Visible = false;
                // Switching to Edit adds 35 to the panel height inside ChangeEditorMode.
                ChangeEditorMode(EditorMode.Edit);
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
            finally
            {
                vfs.bLockPainting = false;
                vfs.UnlockPaintWindow();
            }
        }

        /// <summary>
        /// 取消编辑参数
        /// </summary>
        private void btnCancleEdit_Click(object sender, EventArgs e)
        {
            try
            {
                DoClickEvent("D10016_btnEditParm");
                PerformChangeToCommonClick();
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
            finally
            {
                vfs.bLockPainting = false;
                vfs.UnlockPaintWindow();
            }
        }

        /// <summary>
        /// 执行取消编辑参数
        /// </summary>
        public void PerformChangeToCommonClick()
        {
            try
            {
                vfs.LockPaintWindow();
                // When vft is hidden there are no pending setting changes, so no confirmation is
                // asked; otherwise the editor is released only if the user answers Yes.
                if (!vft.Visible ||
                    this.ShowConfirm("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    vfs.ReleaseEditor();
                    vfd = false;
                }

                // The toolbar and mode are reset even when the user answers No; only the release
                // of the editor and the reset of vfd depend on the answer.
                vfn.Visible = false;
                vfp.Visible = false;
                vfq.Visible = false;
                vfr.Visible = false;
                vfm.Visible = true;
                vft.Visible = false;
                vfo.Visible = false;
                vfi.Clear();
                vfh.Clear();

                // Switching to Common takes 35 off the panel height.
                ChangeEditorMode(EditorMode.Common);
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
            finally
            {
                vfs.bLockPainting = false;
                vfs.UnlockPaintWindow();
            }
        }

        /// <summary>
        /// 修改编辑器状态
        /// </summary>
        /// <param name="eEditorMode"></param>
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            TSPanelParmHeightArgs pe;

            // The mode is stored in vfa before the layout changes.
            this.vfa = eEditorMode;
            if (eEditorMode == EditorMode.Common)
            {
                vfz.Visible = true;
                // Height changes are relative, so Common and Edit calls must alternate: from 300,
                // Edit gives 335 and Common brings it back to 300, while two Common calls in a row
                // would give 230.
                this.Height = this.Height - 35;
                vfu.Height = 0;
                vfu.Visible = false;
                // The height reported to listeners adds 10 in Common mode and 40 in Edit mode,
                // which allows for the 35-pixel bar in vfu.
                pe = new TSPanelParmHeightArgs(vfs.Height + 10);
            }
            else
            {
                vfz.Visible = false;
                this.Height = this.Height + 35;
                vfu.Height = 35;
                vfu.Visible = true;
                pe = new TSPanelParmHeightArgs(vfs.Height + 40);
            }

            OnTSPanelParmHeightChanged(pe);

            // vfs receives the mode last, after the height has been reported.
            this.vfs.SetEditorMode(eEditorMode);
        }

        private void tslblResetOldValue_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Opens TSParmValueLimit for the BOMDoorHeaderID taken from the page parameters.
                TSParmValueLimit pagParam = new TSParmValueLimit(this.mPageParam["BOMDoorHeaderID"].ToString2());

                this.ShowModalForm(pagParam);
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        private void ResetValue_Click(object sender, EventArgs e)
        {
            try
            {
                // BeginInitEditor runs before SetParamEditorDoorValue refills the editors.
                this.BeginInitEditor();

                this.SetParamEditorDoorValue();
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }

        }

        private void wpTSGroupPanel1_RowCountChanged(object sender, RowCountChangedArgs e)
        {
            try
            {
                // The grid height is rows times the row height in vfc, e.g. 4 rows of 30 give 120,
                // and listeners are told 160.
                this.vfs.Height = e.RowCount * vfc;
                //重定位控件后，面板大小发生变化，y移位
                TSPanelParmHeightArgs pe = new TSPanelParmHeightArgs(vfs.Height + 40);
                OnTSPanelParmHeightChanged(pe);
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }
        /// <summary>
        /// Raises the height-changed event through vel only when a handler is attached.
        /// </summary>
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            if (vel != null)
            {
                vel(this, e);
            }
        }

        private void tslblSaveValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                DoClickEvent("D10016_btnEditParm");
                SaveParmEdit();
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        /// <summary>
        /// Saves the editor settings first, then clears the pending-edit state and refreshes
        /// values, the same clean-up the reset handler does after a confirmed discard.
        /// </summary>
        public void SaveParmEdit()
        {
            SaveParmEditorSetting();

            vfi.Clear();

            vfh.Clear();
            this.vft.Visible = false;
            this.vfo.Visible = false;
            vfd = false;
            // Values are refreshed after the flag and links are reset.
            this.vfs.ExcuteUpdateParmValue();
        }

        private void tslblReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                vfs.LockPaintWindow();
                // Pending settings are discarded only after a Yes answer; a No keeps them and
                // their links visible.
                if (this.ShowConfirm("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    vfs.ReleaseEditor();
                    vfh.Clear();
                    vfi.Clear();

                    this.vft.Visible = false;
                    this.vfo.Visible = false;
                    vfd = false;
                }
                // Returning inside try still runs the finally block, so painting is always
                // unlocked.
                return;
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
            finally
            {
                vfs.bLockPainting = false;
                vfs.UnlockPaintWindow();
            }
        }

        private void TSLabelResetOldValue_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Setting vfd and showing vft and vfo starts a pending settings edit that save,
                // reset or cancel later clears.
                vfd = true;
                this.vft.Visible = true;

                this.vfo.Visible = true;
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        private void BtnAddNewMxb_Click(object sender, EventArgs e)
        {
            try
            {
                toolStrip1.Focus();
                // The header dialog receives a copy of this panel's page parameters and calls
                // RefreshParmMxbData when it returns a header.
                frmParmHeaderByOpenSys frmParmHeaderHead = new frmParmHeaderByOpenSys();

                frmParmHeaderHead.mPageParam.AddDictData(this.mPageParam);
                frmParmHeaderHead.OnReturnParmHeaderDelegate += new ZalveZa.SM.Controls.ReturnNewParamHeaderHandle(RefreshParmMxbData);
                frmParmHeaderHead.Text = "添加模型板件参数表头";
                this.ShowModalForm(frmParmHeaderHead);

            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }

        }
        private void RefreshParmMxbData(object sender, ZalveZa.SM.Controls.ReturnNewParamHeaderArgs e)
        {
            List<DataRow> lstSelectedParamHeader;
            try
            {
                // A null selected row means no header was chosen, so nothing is refreshed.
                DataRowView drvCurParamHeader = e.SelectedRow;
                if (drvCurParamHeader != null)
                {
                    lstSelectedParamHeader = new List<DataRow>();
                    // The single selected row is wrapped in a list so the same refresh method
                    // serves both header dialogs.
                    lstSelectedParamHeader.Add(drvCurParamHeader.Row);
                    RefreshFormParmDefaultValue(lstSelectedParamHeader);

                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }

        #region 可扩展内容

        /// <summary>
        /// 新增参数表头事件
        /// </summary>
        private void btnAddNewParamHeader_Click(object sender, EventArgs e)
        {
            try
            {
                // Headers returned by GetExcludeHeaderID are passed to the selection form, and
                // LstReturn is read only after the modal form closes.
                frmAllParam frmParmHeaderHeadSel = new frmAllParam(GetExcludeHeaderID());
                ShowModalForm(frmParmHeaderHeadSel);
                List<DataRow> lstSelectedParamHeader = frmParmHeaderHeadSel.LstReturn;
                // A null or empty selection leaves the editors unchanged.
                if (lstSelectedParamHeader != null && lstSelectedParamHeader.Count > 0)
                {
                    RefreshFormParmDefaultValue(lstSelectedParamHeader);
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }
        #endregion
    }
}
