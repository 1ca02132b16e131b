/*
 * Manages a panel of parameter editors held as the keys of panelMove1.DictControlRect; each key is
 * a TSParmEditor whose inner editor's Tag is a DataRow identified by its trimmed BOMParmCode.
 * Saved values are pushed into the editors by SetOldParamEditorValue, read back as a DataTable by
 * GetParmValueTable, and checked by ValidateEditorValue. Button and link handlers switch between
 * Common and Edit modes; each switch changes the panel height by 35 and raises
 * TSPanelParmHeightChanged so a host can resize. Editors chosen in a dialog are recorded in
 * dicParmDelLikeUnitPrice and inserted into panelMove1, and removal takes them out of
 * DictControlRect and DictCtlIndex. linkLabel3, linkLabel4 and mIsShowManual mark unsaved layout
 * changes, and saving or cancelling resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Drawing;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.CM.Controls;
using TSEditor = ZalveZa.Controls.TSEditor;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {         
            /// <summary>
            /// 设置Old Parameter控件值
            /// </summary>
            public void SetOldParamEditorValue(Dictionary<string, string> dictValue)
            {
                 // Matches editors to dictValue by BOMParmCode with trailing spaces trimmed, so
                 // dictionary keys must be trimmed as well. Codes missing from dictValue leave
                 // their editors untouched.
                 foreach (Control ctl in panelMove1.DictControlRect.Keys)
                 {
                     Control editor = (ctl as TSParmEditor).TSParmIEditor;
                     DataRow dr;
                     if (editor is TSEditor)
                         dr = editor.Tag as DataRow;
                     else
                         dr = editor.Tag as DataRow;
                     // The trimmed code is the lookup key, so a row code "H  " matches a
                     // dictionary key "H".
                     string strParmCode = dr["BOMParmCode"].ToString().TrimEnd();
                     if (dictValue.ContainsKey(strParmCode))
                     {
                         string strParmValue = dictValue[strParmCode];                         
                         if (editor is TSEditor)
                         {
                             TSTextBox txtbox = editor as TSTextBox;
                             // An existing non-empty value wins. A box already holding "120" keeps
                             // it even if dictValue says "150", while checkboxes are always
                             // overwritten.
                             if (txtbox.Value4DB == null || txtbox.Value4DB.ToString() == "")
                             {
                                 // Value4DB, SelectedText, SelectedValue and Text are all set to
                                 // the same string so every view of the box agrees.
                                 txtbox.Value4DB = strParmValue;
                                 txtbox.SelectedText = strParmValue;
                                 txtbox.SelectedValue = strParmValue;
                                 txtbox.Text = strParmValue;
                             }
                         }
                         else
                         {
                             TSCheckBox chkbox = editor as TSCheckBox;
                             // Only the exact string "0" unchecks. "1", "", and "true" all leave
                             // the box checked.
                             chkbox.Checked = (strParmValue == "0" ? false : true);
                         }

                     }
                 }
            }

            #region 获取参数值表
            /// <summary>
            /// ParmEditors is rebuilt on every call. Dictionary.Add throws ArgumentException if two
            /// editors share a trimmed BOMParmCode. The output table has one row per editor, in the
            /// enumeration order of DictControlRect.
            /// </summary>
            public void GetParmValueTable(out DataTable dtParmValue)
            {
                ParmEditors = new Dictionary<string, TSParmEditor>();

                //定义参数调整表的结构
                #region 定义参数值结构
                dtParmValue = new DataTable();
                // Nine columns. All of them except BOMParmValue are copied from the editor's own
                // DataRow.
                dtParmValue.Columns.Add("BOMDoorParmID", typeof(long));
                dtParmValue.Columns.Add("BOMParmCode", typeof(string));
                dtParmValue.Columns.Add("BOMParmValue", typeof(string));
                dtParmValue.Columns.Add("DoorParmUseType", typeof(int));
                dtParmValue.Columns.Add("ParamFormula", typeof(string));
                dtParmValue.Columns.Add("BOMDoorParmFormula", typeof(string));
                dtParmValue.Columns.Add("ParmCodeContent", typeof(int));
                dtParmValue.Columns.Add("DoorParmDBType", typeof(int));
                dtParmValue.Columns.Add("UseSpecialParmFormula", typeof(bool));
                #endregion
                #region 参数值表格式化函数
                foreach (Control ctl in panelMove1.DictControlRect.Keys)
                {
                    TSParmEditor parmEctl = ctl as TSParmEditor;
                    DataRow dr = parmEctl.TSParmIEditor.Tag as DataRow;
                    ParmEditors.Add(dr["BOMParmCode"].ToString().TrimEnd(), parmEctl);
                    DataRow newRow = dtParmValue.NewRow();
                    // Metadata comes from the DataRow stored in the editor's Tag. Only
                    // BOMParmValue reflects what the user currently has in the control.
                    newRow["BOMDoorParmID"] = dr["BOMDoorParmID"];
                    newRow["BOMParmCode"] = dr["BOMParmCode"];
                    newRow["DoorParmUseType"] = dr["DoorParmUseType"];
                    newRow["ParamFormula"] = dr["ParamFormula"];
                    newRow["BOMDoorParmFormula"] = dr["BOMDoorParmFormula"];
                    newRow["ParmCodeContent"] = dr["ParmCodeContent"];
                    newRow["DoorParmDBType"] = dr["DoorParmDBType"];
                    newRow["UseSpecialParmFormula"] = dr["UseSpecialParmFormula"];

                    if (parmEctl.TSParmIEditor is TSEditor)
                    {
                        // The editor value is stored as text whatever its database type. A null
                        // Value4DB produces an empty cell.
                        object parmValue = (parmEctl.TSParmIEditor as TSEditor).Value4DB;
                        newRow["BOMParmValue"] = parmValue == null ? "" : parmValue.ToString();
                    }
                    else
                    {
                        // Checkboxes become "1" or "0". This is the counterpart of
                        // SetOldParamEditorValue, which treats "0" as unchecked.
                        if ((parmEctl.TSParmIEditor as TSCheckBox).Checked)
                        {
                            newRow["BOMParmValue"] = "1";
                        }
                        else
                        {
                            newRow["BOMParmValue"] = "0";
                        }
                    }
                    dtParmValue.Rows.Add(newRow);
                    // kle receives the table after each row is added, so on every pass it sees a
                    // table that is only filled up to the current editor.
                    kle(dtParmValue);
                }
            }
            #endregion
            #endregion
            #region 参数验证
            /// <summary>
            /// Returns true when DictControlRect is null or empty, or when every checked editor
            /// passes. It stops at the first failing TSEditor. Checkboxes are never validated, and
            /// TSEditors for which kpv or kmc returns true are skipped.
            /// </summary>
            public bool ValidateEditorValue(out string strMsg)
            {
                strMsg = "";
                bool bFlag = true;
                if (panelMove1.DictControlRect != null)
                {
                    if (panelMove1.DictControlRect.Keys.Count > 0)
                    {
                        foreach (Control ctl in panelMove1.DictControlRect.Keys)
                        {
                            TSParmEditor pEctl = ctl as TSParmEditor;
                            if (pEctl.TSParmIEditor is TSEditor)
                            {
                                if (kpv(pEctl.TSParmIEditor as TSEditor))
                                    continue;
                                if (kmc(pEctl.TSParmIEditor as ITSEditorNew))
                                    continue;
                                // Each validation overwrites strMsg, so on failure it holds the
                                // message of the editor that failed.
                                bFlag = (pEctl.TSParmIEditor as TSTextBox).Validation(out strMsg);
                                if (!bFlag)
                                    break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }
                return bFlag;
            }
            #endregion
            #region 编辑按钮事件
            /// <summary>
            /// 编辑参数模式按钮事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
        private void btnEditParamMode_Click(object sender, EventArgs e)
        {
            try
            {
                // kpw is called with an identifier string before the mode switch runs.
                kpw("D10001_btnEditParamMode");
                ChangeToEditClick(sender, e);
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
           
        }

        /// <summary>
        /// 切换成编辑模式[外部调用]
        /// </summary>
        public void ChangeToEditClick(object sender, EventArgs e)
        {
           // ChangeToEditClick is public so hosts can enter Edit mode directly. The finally block
           // runs kkm and kkn even when an earlier step throws.
           try
            {
                kjs(panelMove1);
                kpx(panelMove1);
                // In Edit mode linkLabel2 is shown and linkLabel1 hidden. DisableEditMode reverses
                // this.
                linkLabel2.Visible = true;
                linkLabel1.Visible = false;
                ChangeEditorMode(EditorMode.Edit);
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
           finally
           {
               //重新布局
               kkm(panelMove1, false);
               kkn(panelMove1);

           }
        }


        /// <summary>
        /// 编辑按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditParm_Click(object sender, EventArgs e)
        {
            try
            {
                kpw("D10016_btnEditParm");
                DisableEditMode();
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
            finally
            {
                //重新布局
                kkm(panelMove1, false);
                kkn(panelMove1);

            }
        }

        /// <summary>
        /// 取消该布局调整（界面布局）
        /// </summary>
        private void DisableEditMode()
        {
            try
            {
                kjs(panelMove1);
                // Short-circuit: the confirmation prompt appears only when linkLabel4 is visible,
                // meaning there are unsaved changes. If the user answers No, kqa and the
                // mIsShowManual reset are skipped, but the labels are still hidden and the mode
                // still returns to Common.
                if (!linkLabel4.Visible || kpz("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    kqa(panelMove1);
                    mIsShowManual = false;
                }
                //设置取消按钮可见性为False
                linkLabel2.Visible = false;
                linkLabel1.Visible = true;
                linkLabel4.Visible = false;
                linkLabel3.Visible = false;

                // Both parameter dictionaries go through kkr whichever way the prompt was
                // answered.
                kkr(dicParmDelLikePrice);
                kkr(dicParmDelLikeUnitPrice);

                //设置编辑模式
                ChangeEditorMode(EditorMode.Common);
                // The finally block still runs after this return, so layout is recalculated on
                // both the normal and the exception path.
                return;
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
            finally
            {
                //设置布局
                kkm(panelMove1, false);
                kkn(panelMove1);
            }

        }

        /// <summary>
        /// 切换编辑控件模式
        /// </summary>
        /// <param name="eEditorMode">编辑模式</param>
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            // The height changes are relative. Switching to Edit adds 35 and switching to Common
            // removes 35, so calls must alternate or the height drifts by 35 each time.
            mEditorMode = eEditorMode;
            switch (eEditorMode)
            {
                case EditorMode.Common:
                    //当为普通模式时隐藏保存取消控件
                    this.Height -= 35;
                    panel2.Height = 0;
                    panel2.Visible = false;
                    // Common reports kqc(panelMove1) + 10 and Edit reports kqc(panelMove1) + 40.
                    // For kqc = 200 the host receives 210 or 240.
                    TSPanelParmHeightArgs hArgs = new TSPanelParmHeightArgs(kqc(panelMove1) + 10);
                    OnTSPanelParmHeightChanged(hArgs);
                    break;
                case EditorMode.Edit:
                // default shares the Edit branch, so any other EditorMode value also shows panel2.
                default:
                    //当为编辑模式时显示保存取消控件
                    this.Height += 35;
                    panel2.Height = 35;
                    panel2.Visible = true;
                    TSPanelParmHeightArgs heightArgs = new TSPanelParmHeightArgs(kqc(panelMove1) + 40);
                    OnTSPanelParmHeightChanged(heightArgs);
                    break;
            }
            // kqe receives the new mode only after the height event has been raised.
            kqe(panelMove1, eEditorMode);
        }
        #endregion 
        #region 获取已保存参数事件
        /// <summary>
        /// 获取已保存参数事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetSavedParam_Click(object sender, EventArgs e)
        {
            try
            {
                // BOMDoorHeaderID from mPageParam passes through kkq into the TSParmValueLimit
                // constructor, and the form is then handed to kmo.
                TSParmValueLimit frm = new TSParmValueLimit(kkq(mPageParam["BOMDoorHeaderID"]));
                kmo(frm);
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
        }
        #endregion
        #region 样式改变时通过重新设置比例来改变长宽
        /// <summary>
        /// 样式改变时通过重新设置比例来改变长宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSParmPanelEx_StyleChanged(object sender, EventArgs e)
        {
            try
            {
                // BeginInitEditor runs before SetParamEditorDoorValue. If it throws, the values
                // are not reapplied.
                BeginInitEditor();
                SetParamEditorDoorValue();
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
        } 
        #endregion

        #region 处理添加行事件
        private void RowCountChange(object sender, RowCountChangedArgs e)
        {
            try
            {
                //设置参数高度
                panelMove1.Height = (e.RowCount) * mShowCADBtnCount;
                int nPanelHeight = kqc(panelMove1) + 40;
                TSPanelParmHeightArgs args = new TSPanelParmHeightArgs(nPanelHeight);
                OnTSPanelParmHeightChanged(args);
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
        }
        #endregion

        #region 添加参数行大小改变事件
        /// <summary>
        /// 添加参数行大小改变事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            // With no subscribers, raising the event does nothing.
            if (TSPanelParmHeightChanged != null)
                TSPanelParmHeightChanged(this, e);
        }
        #endregion 
        #region 保存编辑事件
        /// <summary>
        /// 保存编辑事件
        /// </summary>
        private void lnkLblParm_Edit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {                
                // Uses the same identifier as btnEditParm_Click before saving.
                kpw("D10016_btnEditParm");
                SaveParmEdit();
            }
            catch (Exception ex)
            {
                kmu(ex);
            } 
        }

        /// <summary>
        /// 保存编辑事件
        /// </summary>
        public void SaveParmEdit()
        {
            //保存参数
            khq();
            // After khq both dictionaries go through kkr, the unsaved markers are cleared and kpx
            // is applied. No confirmation is asked, unlike the cancel handler.
            kkr(dicParmDelLikePrice);
            kkr(dicParmDelLikeUnitPrice);
            linkLabel4.Visible = false;
            linkLabel3.Visible = false;
            mIsShowManual = false;
            kpx(panelMove1);
        }

        #endregion 
        #region 取消编辑事件
        /// <summary>
        /// 取消编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkLblCancelParmEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                kjs(panelMove1);
                // This handler always prompts. Answering No leaves dictionaries, labels and
                // mIsShowManual unchanged, and only the layout in finally is redone.
                if (kpz("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    kqa(panelMove1);
                    kkr(dicParmDelLikePrice);
                    kkr(dicParmDelLikeUnitPrice);
                    linkLabel4.Visible = false;
                    linkLabel3.Visible = false;
                    mIsShowManual = false;
                }                
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
            finally 
            {
                //重新布局
                kkm(panelMove1, false);
                kkn(panelMove1);

            }
        }
        #endregion 
        #region 参数编辑事件
        /// <summary>
        /// 参数编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditParam_Click(object sender, EventArgs e)
        {
            try
            {                
                // Marks the panel as having unsaved edits. Save and cancel both reset this flag
                // and hide the two labels.
                mIsShowManual = true;
                //设置保存取消参数编辑可见性为True
                linkLabel4.Visible = true;
                linkLabel3.Visible = true;
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
        }
        #endregion 
        #region 处理添加控件时的返回的参数
        /// <summary>
        /// 处理添加控件时的返回的参数
        /// </summary>
        private void RemoveParm(object sender, ReturnNewParamHeaderArgs e)
        {
            try
            {                
                // e is passed through kqg and then kho. A null DataRowView adds nothing, otherwise
                // its single row goes through the same path as dialog selections.
                DataRowView drv = kho(kqg(e));
                List<DataRow> lstLeft = new List<DataRow>();
                if (drv != null)
                {                    
                    lstLeft.Add(drv.Row);
                    NewListAddParmContrance(lstLeft);                    
                }
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
        }
        #endregion
        #region 新增参数控制台
        /// <summary>
        /// 新增参数控制台
        /// </summary>
        private void ChoiceParm_Click(object sender, EventArgs e)
        {
            try
            {                
                // The dialog receives the IDs already on the panel. LstReturn is read after kmo
                // returns, and a null or empty list changes nothing.
                CMAllParam frm = new CMAllParam(GetAlreadySelectedParmValueIDList());
                kmo(frm);
                List<DataRow> listSelected = frm.LstReturn;
                if (listSelected != null && listSelected.Count > 0)
                {
                    //添加所选中的控制参数
                    NewListAddParmContrance(listSelected);
                }            
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
        }

        /// <summary>
        /// 获取已选参数的ID列表（逗号分隔）
        /// </summary>
        private string GetAlreadySelectedParmValueIDList()
        {
            // Builds a comma-separated list, for example "12,15" for IDs 12 and 15. Rows whose
            // BOMDoorParmID is DBNull are skipped, and the result is "" when none remain.
            string strIDList = "";
            foreach (KeyValuePair<Control, MyRectangle> kvp in panelMove1.DictControlRect)
            {
                DataRow dr = (kvp.Key as TSParmEditor).TSParmIEditor.Tag as DataRow;
                if (dr["BOMDoorParmID"] == DBNull.Value)
                    continue;
                // The separator goes only between entries, so the list has no leading or trailing
                // comma.
                if (strIDList != "")
                    strIDList = strIDList + ",";
                strIDList = strIDList + dr["BOMDoorParmID"].ToString();
            }
            return strIDList;
        }
        #endregion
        #region 添加控制控件，将添加的控件添加到界面上,维护字段
        /// <summary>
        /// 添加控制控件，将添加的控件添加到界面上,维护字段
        /// </summary>
        private void NewListAddParmContrance(List<DataRow> listSelected)
        {
            // Rows are deduplicated by "ParmCode" plus the trimmed code, so code "H " yields key
            // "ParmCodeH" and a second "H" row is ignored. The labels are shown and kiu is called
            // even when nothing new is added.
            foreach (DataRow newDr in listSelected)
            {
                string strNowParmCode = newDr["BOMParmCode"].ToString().TrimEnd();
                string strMatchKey = "ParmCode" + strNowParmCode;
                if (!dicParmDelLikeUnitPrice.ContainsKey(strMatchKey))
                {
                    ITSEditor itsEditor = khv(newDr);
                    // The editor is recorded before its wrapper is built. An editor that matches
                    // none of the three types below stays in the dictionary but never reaches the
                    // panel.
                    dicParmDelLikeUnitPrice.Add(strMatchKey, itsEditor);

                    TSParmEditor tsParmEditor = null;
                    // Editors whose CaculateCanEdit is true get a blue caption.
                    if (itsEditor is ITSEditorNew && (itsEditor as ITSEditorNew).CaculateCanEdit)
                    {
                        itsEditor.CaptionForeColor = Color.Blue;
                    }
                    // ITSEditorNew is tested first, so it takes precedence if an editor also is a
                    // TSTextBox or TSCheckBox.
                    if (itsEditor is ITSEditorNew)
                    {
                        tsParmEditor = new TSParmEditor(itsEditor as ITSEditorNew, EditorMode.Edit);
                    }
                    else if (itsEditor is TSTextBox)
                    {
                        tsParmEditor = new TSParmEditor(itsEditor as TSTextBox, EditorMode.Edit);
                    }
                    else if (itsEditor is TSCheckBox)
                    {
                        tsParmEditor = new TSParmEditor(itsEditor as TSCheckBox, EditorMode.Edit);
                    }

                    if (tsParmEditor != null)
                    {                        
                        //绑定拖动 删除 加载到控件 布局等事件

                        tsParmEditor.EndDragDropEvent += new EndDragDropHandle(kht);
                        // Each new wrapper is bound to kht for drag end, to AfterRemoveHandleEvent
                        // for removal, and to khs and khu for its two edit clicks.
                        tsParmEditor.AfterRemoveParmEditorEvent += new EventHandler(AfterRemoveHandleEvent);
                        tsParmEditor.EditParamClick += new TSParmEditor.EditParamEventHandler(khs);
                        tsParmEditor.EditParamLimitClick += new TSParmEditor.EditParamEventHandler(khu);
                        // New wrappers are built in Edit mode and inserted through
                        // InsertNewControl with 2 as its second argument.
                        panelMove1.InsertNewControl(tsParmEditor, 2);                        
                    }
                }
            }
            // Adding parameters counts as an unsaved change, so the save and cancel links appear.
            linkLabel4.Visible = true;
            linkLabel3.Visible = true;
            kiu();
        }
        #endregion
        #region 参数删除
        /// <summary>
        /// 参数删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterRemoveHandleEvent(object sender, EventArgs e)
        {
            try
            {                
                // kjs runs on panelMove1 before any removal bookkeeping.
                kjs(panelMove1);                
                TSParmEditor rParm = (TSParmEditor)sender;
                // kqi is called with true. A non-null result additionally triggers kmv at the
                // removed cell's row and column with MoveForward.Right. In both branches nothing
                // changes unless rParm is still a key of DictControlRect.
                Control removedParm = kqi(panelMove1, rParm, true);
                if (removedParm != null)
                {
                    if (panelMove1.DictControlRect.ContainsKey(rParm))
                    {
                        // The MyRectangle is read before removal because its Index, Row and Column
                        // are needed afterwards.
                        MyRectangle mr = panelMove1.DictControlRect[rParm];
                        panelMove1.DictControlRect.Remove(rParm);
                        kqj(kju(panelMove1), rParm);
                        // DictCtlIndex is keyed by the rectangle's Index, so it must be cleaned
                        // alongside DictControlRect.
                        panelMove1.DictCtlIndex.Remove(mr.Index);
                        kmv(panelMove1, removedParm, mr.Row, mr.Column, MoveForward.Right);
                        linkLabel4.Visible = true;
                        linkLabel3.Visible = true;
                        mIsShowManual = true;
                    }
                }
                else
                {
                    if (panelMove1.DictControlRect.ContainsKey(rParm))
                    {
                        // Same bookkeeping as above without the kmv shift, used when kqi returns
                        // null.
                        MyRectangle mr = panelMove1.DictControlRect[rParm];
                        panelMove1.DictControlRect.Remove(rParm);
                        kqj(kju(panelMove1), rParm);
                        panelMove1.DictCtlIndex.Remove(mr.Index);
                        linkLabel4.Visible = true;
                        linkLabel3.Visible = true;
                        mIsShowManual = true;
                    }
                }    
            }
            catch (Exception ex)
            {
                kmu(ex);
            }
            finally
            {
                // Layout is redone in finally whether or not anything was removed.
                kkm(panelMove1, false);
                kkn(panelMove1);
            }
        }
        #endregion
    }
}
