/*
 * Loads one grid row into a panel of parameter editors, and builds that panel the first time it is
 * needed. ShowMovePanel detaches the checkbox and editor change handlers and stores the row and
 * its IDs. It creates the controls once through CreateMovePanelControls, then fills them from the
 * row while change events are silent. CreateMovePanelControls clears the panel, builds editors
 * from the parameter table through CreateParmControls, and passes the rows whose IsDisplay is 1 to
 * aox. The handlers are reattached only in add or edit status, and only when the row's IsChanged
 * flag is not 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Constants;


namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 數量以上產品板型編輯
    /// </summary>
    public partial class BillDoorParmEdit
    {
        #region 方法
        /// <summary>
        /// 顯示filter或者edit面板
        /// </summary>
        public void ShowMovePanel(DataRow _mMPDataRow, long _mlDoorParmGroupHeaderID, long _mlBOMDoorHeaderID, DataRow _mdrItemUseAttrib, int _mMPGridCurrentIndex, bool bRowHasSave, TSPicture _picItem)
        {
            #region 清緩存
            aon.Clear();
            aoo.Clear();
            #endregion
            anp.RefreshLimitAttributeInfo();
            // Handlers are detached before loading, so writing row values into the controls does
            // not fire api, apg or aph.
            foreach (TSCheckBox checkBox in anu.Values)
            {
                checkBox.CheckedChanged -= new EventHandler(api);
            }
            foreach (ZalveZa.Controls.TSEditor editor in anv.Values)
            {
                editor.TSEditorValueChanged -= new EventHandler(apg);
                editor.TSPromptReturn -= new ZalveZa.UIControl.PromptReturnEventHandler(aph);
            }
            anr = _mMPGridCurrentIndex;
            aoe.Clear();
            //清除表控件值
            aod = "";
            apq();
            // M_IsEndShowPanel stays false while the controls are created and filled, and becomes
            // true only after DataGridToMovePanel finishes.
            M_IsEndShowPanel = false;
            anq = _mMPDataRow;
            ant = _mlDoorParmGroupHeaderID;
            ans = _mlBOMDoorHeaderID;
            mdrItemUseAttrib = _mdrItemUseAttrib;
            anw = _picItem;
            // Controls are built only on the first call; later calls reuse them and only refill
            // their values.
            if (mIsFirstCreateCol)
            {
                CreateMovePanelControls();
                mIsFirstCreateCol = false;
            }
            ParmPanelShowControl();
            DataGridToMovePanel(anq);
            M_IsEndShowPanel = true;
            // The filter is refreshed when a different row is shown than last time (aoa), or when
            // this index was left pending in aop. Example: showing row 3 with no item code adds 3
            // to aop. Revisiting row 3 once a code exists, while adding or editing, applies the
            // filter and removes 3.
            if ((aoa != anr) || aop.Contains(anr))
            {
                if ((anv["ItemNCodeID"].EditValue != DBNull.Value) && (EditPageStatus == "_Add" || EditPageStatus == "_Edit"))
                {
                    anp.SetParmAttribFilterValueByItemNCodeID(Convert.ToInt64(anv["ItemNCodeID"].EditValue == DBNull.Value ? 0 : anv["ItemNCodeID"].EditValue), anv["ItemNCode"].EditValue.ToString().Trim(),
                    ant.ToString());
                    if (aop.Contains(anr))
                    {
                        aop.Remove(anr);
                    }
                }
                else if (!aop.Contains(anr))
                {
                    aop.Add(anr);
                }
            }
            if (EditPageStatus == "_Add" || EditPageStatus == "_Edit")
            {
                // Runs on every add or edit display, passing !bRowHasSave as the extra flag. A
                // DBNull ItemNCodeID is sent as 0.
                anp.SetParmAttribFilterValueByItemNCodeID(Convert.ToInt64(anv["ItemNCodeID"].EditValue == DBNull.Value ? 0 : anv["ItemNCodeID"].EditValue), anv["ItemNCode"].EditValue.ToString().Trim(),
               ant.ToString(), !bRowHasSave);
            }
            // Remembers this index so the next call can tell whether the shown row changed.
            aoa = anr;
            if (mstrFirstParmControlName != "")
            {
                anv[mstrFirstParmControlName].Focus();
            }
            // A DBNull IsChanged counts as 0, so handlers are reattached for such rows.
            byte cIsChanged = 0;
            if (anq["IsChanged"] != DBNull.Value)
            {
                cIsChanged = Convert.ToByte(anq["IsChanged"]);
            }
            // Returning here leaves the handlers detached, so outside add or edit status the
            // editors raise no api, apg or aph calls.
            if (EditPageStatus != "_Add" && EditPageStatus != "_Edit")
            {
                return;
            }
            //防止切換料號清空屬性值後顯示
            if (cIsChanged == 1)
            {
                return;
            }
            foreach (TSCheckBox checkBox in anu.Values)
            {
                checkBox.CheckedChanged += new EventHandler(api);
            }
            foreach (ZalveZa.Controls.TSEditor editor in anv.Values)
            {
                editor.TSEditorValueChanged += new EventHandler(apg);
                editor.TSPromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(aph);
            }
        }

        /// <summary>
        /// 創建面板控件
        /// </summary>
        private void CreateMovePanelControls()
        {
            ann.Controls.Clear();
            DataTable dtParm = apr();
            CreateParmControls(dtParm);
            // In this DataView expression, a null IsDisplay counts as 0, so that row gets no
            // layout pass through aox.
            ano.RowFilter = " isnull( IsDisplay, 0 ) = 1 ";
            DataTable dtDisplay = ano.ToTable();
            // When no row is displayable, the method returns before apu, but the hidden controls
            // from CreateParmControls still exist.
            if (dtDisplay == null)
            {
                return;
            }
            if (dtDisplay.Rows.Count == 0)
            {
                return;
            }
            int iCount = dtDisplay.Rows.Count;
            for (int i = 0; i < iCount; i++)
            {
                DataRow drDisplay = dtDisplay.Rows[i];
                // Each displayed parameter row is passed to aox in table order.
                aox(drDisplay);
            }
            apu();
        }

        /// <summary>
        /// 依板型欄位創建編輯控件
        /// </summary>
        private void CreateParmControls(DataTable dtParm)
        {
            Dictionary<string, ItemAttribConfig> dicItemAttribConfig = CommonHelper.ReadItemAttribConfig();
            int iCount = dtParm.Rows.Count;
            for (int i = 0; i < iCount; i++)
            {
                DataRow drParm = dtParm.Rows[i];
                string sFieldName = drParm["FieldName"].ToString().Trim();
                // An empty FieldName skips only this row; fields after it still get a control.
                if (sFieldName == "")
                {
                    continue;
                }
                // Image fields get a hidden 1x1 picture box instead of an editor, so they hold a
                // value without taking layout space.
                if (sFieldName == "SalesImage" || sFieldName == "ItemImage")
                {
                    ZalveZa.Controls.ParmPictureBox picBox = new ZalveZa.Controls.ParmPictureBox();
                    picBox.Name = sFieldName;
                    picBox.Text = drParm["FieldCaption"].ToString().Trim();
                    picBox.Visible = false;
                    picBox.Width = picBox.Height = 1;
                    picBox.SendToBack();
                    if (picBox.Name == "ItemImage")
                    {
                        picBox.IsItemImage = true;
                    }
                    // With a duplicate field name, the first picture box stays in the dictionary,
                    // although the later one is still passed to apa.
                    if (!mdicParmPicBox.ContainsKey(picBox.Name))
                    {
                        mdicParmPicBox.Add(picBox.Name, picBox);
                    }
                    apa(picBox, picBox.Name, false, 0, 0, 0, 1, 1);
                    continue;
                }
                ERPEditorTypes editorType = default(ERPEditorTypes);
                ITSEditor editor = WinFunction.CreateNewEditor(drParm, null, false, false, ref editorType);
                // A null editor skips only this field; the remaining fields are still created.
                if (editor == null)
                {
                    continue;
                }
                if (editorType == ERPEditorTypes.CheckBox)
                {
                    if (!anu.ContainsKey(editor.Name))
                    {
                        anu.Add(editor.Name, (TSCheckBox)(object)editor);
                    }
                    // Checkboxes start at 0, which means unchecked.
                    editor.EditValue = 0;
                }
                else
                {
                    if (!anv.ContainsKey(editor.Name))
                    {
                        anv.Add(editor.Name, (ZalveZa.Controls.TSEditor)(object)editor);
                    }
                    ZalveZa.Controls.TSEditor tsEditor = editor as ZalveZa.Controls.TSEditor;
                    if (tsEditor.ValueType == enTSTextBoxValueType.String)
                    {
                        // String-valued editors are capped at 100 characters.
                        tsEditor.MaxLength = 100;
                    }
                    // apo stays subscribed for the panel's life, because ShowMovePanel detaches
                    // only apg and aph from editors.
                    tsEditor.TSEditorValueChanged += new EventHandler(apo);
                }
                // Names found in the item attribute config are flagged as item attributes.
                if (dicItemAttribConfig.ContainsKey(editor.Name))
                {
                    editor.IsItemAttribute = true;
                }
                // Editors start hidden and are placed through apa with the same arguments as the
                // image boxes.
                editor.Visible = false;
                apa((Control)(object)editor, editor.Name, false, 0, 0, 0, 1, 1);
            }
        }
        #endregion
    }
}
