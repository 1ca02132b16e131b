/*
 * Builds one hidden input control for a single door-parameter row and registers it on the form.
 * CreateParmUI reads the row's columns, giving defaults where a column is DBNull, then branches on
 * ControlType. A value of 3 yields a check box kept in dicTSCheckBox; any other value yields a
 * TSEditor. The editor's text format follows DoorParmDBType, and its prompt behaviour follows
 * ControlType whenever NCodeClassID is positive. Each control is named from the row ID, carries
 * the source DataRow in Tag, and is passed hidden to AddParmControl, so the dictionary keys match
 * the control names.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.GA;
using ZalveZa.BaseTable;
using System.Data;
using TS.DWDBHelper;
using TS.DWSMT;
using ZalveZa.MA;
using ZalveZa;
using ZalveZa.Controls;


namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 表单参数编辑
    /// </summary>
    public partial class BillDoorParmEdit
    {
        #region CreateParmUI
        /// <summary>
        /// BOMDoorParmID, BOMParmCode, BOMParmName, DoorParmDBType, NCodeRefMember and FormatString
        /// are read without a DBNull check. Every other column falls back to a default when it is
        /// DBNull.
        /// </summary>
        private void CreateParmUI(DataRow dr)
        {
            long BOMDoorParmID = SystemHelper.ToInt64(dr["BOMDoorParmID"]);
            // 303 is used unless the row gives PromptBizObjID. A positive ItemClassNCodeID
            // replaces either value with 2570 further down, so that override always wins.
            int iPromptBizObjID = 303;
            if (dr["PromptBizObjID"] != System.DBNull.Value)
                iPromptBizObjID = SystemHelper.ToInt32(dr["PromptBizObjID"]);

            string strParmCode = dr["BOMParmCode"].ToString().Trim();
            string strParmName = dr["BOMParmName"].ToString().Trim();
            int iDoorParmDBType = SystemHelper.ToInt32(dr["DoorParmDBType"]);

            int iNCodeClassID = 0;
            if (dr["NCodeClassID"] != System.DBNull.Value)
                iNCodeClassID = SystemHelper.ToInt32(dr["NCodeClassID"]);

            // A value of 1 makes the code the text, display, value and related member below; any
            // other value selects the name.
            byte bNCodeRefMember = SystemHelper.ToByte(dr["NCodeRefMember"]);
            int iControlType = 0;

            bool blnShowImage;
            if (dr["DoorParmShowImage"] != System.DBNull.Value)
                blnShowImage = SystemHelper.ToBool(dr["DoorParmShowImage"]);
            else
                blnShowImage = false;

            long lItemClassNCodeID;
            if (dr["ItemClassNCodeID"] != System.DBNull.Value)
                lItemClassNCodeID = SystemHelper.ToInt64(dr["ItemClassNCodeID"]);
            else
                lItemClassNCodeID = 0;
            // This must run after PromptBizObjID has been read, or the row's own value would
            // overwrite the override.
            if (lItemClassNCodeID > 0)
                iPromptBizObjID = 2570;

            bool bIsPromptItemModel;
            if (dr["IsPromptItemModel"] != System.DBNull.Value)
            {
                bIsPromptItemModel = SystemHelper.ToBool(dr["IsPromptItemModel"]);
            }
            else
            {
                bIsPromptItemModel = false;
            }

            if (dr["ControlType"] != System.DBNull.Value)
                iControlType = SystemHelper.ToInt32(dr["ControlType"]);

            string TextboxName = SystemHelper.GetString("DoorParm_", BOMDoorParmID.ToString());
            // Example: name "Width" with code "W" gives the caption "Width(W)". When the two
            // strings are equal, only the name is shown.
            if (strParmName != strParmCode)
                strParmName = SystemHelper.GetString(strParmName, "(", strParmCode, ")");

            // Check-box parameters return early, so none of the editor formatting, prompt setup or
            // value handlers below apply to them.
            if (iControlType == 3)
            {
                TSCheckBox pTSCheckBox = new TSCheckBox();
                pTSCheckBox.Name = TextboxName;
                pTSCheckBox.Text = strParmName;
                pTSCheckBox.Visible = false;
                AddParmControl(pTSCheckBox, pTSCheckBox.Name, false, 0, 0, 0, 1, 1);
                // With a duplicate name, the first control stays in the dictionary, but the new
                // control has still been passed to AddParmControl.
                if (!dicTSCheckBox.ContainsKey(pTSCheckBox.Name))
                    dicTSCheckBox.Add(pTSCheckBox.Name, pTSCheckBox);
                pTSCheckBox.Tag = dr;
                return;
            }

            TSEditor pTSEditor = new TSEditor();
            pTSEditor.Name = TextboxName;
            pTSEditor.Caption = strParmName;

            #region 设置文本框编辑格式
            // Types 2 and 3 get numeric, right-aligned entry. Every other type gets common text
            // with a width of 100, and type 4 becomes a date box only when NCodeClassID is not
            // positive.
            if (iDoorParmDBType == 2 || iDoorParmDBType == 3)
            {
                pTSEditor.TextType = enTSTextBoxValueType.NumericTextBox;
                pTSEditor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            }
            else
            {
                pTSEditor.TextType = enTSTextBoxValueType.CommonTextBox;
                pTSEditor.Width = 100;
            }
            pTSEditor.ShowCaption = true;
            // The FormatString mask is set first. The date branch below replaces it with
            // "yyyy-MM-dd" for type 4.
            pTSEditor.SetEditMask(dr["FormatString"].ToString().Trim());
            #endregion

            // Prompt setup happens only for a positive code class. Because of the else-if, such an
            // editor never gets the date format, even when DoorParmDBType is 4.
            if (iNCodeClassID > 0)
            {
                enTSTextBoxMemberType emMemberType;
                if (iControlType == 2)
                {
                    pTSEditor.PromptButtonType = enPromptButtonType.NCodePrompt;
                    pTSEditor.BizID = iPromptBizObjID;
                    pTSEditor.retureValueFeildName = "NCodeItemID";
                    pTSEditor.RelatedValueMember = "NCode";
                    pTSEditor.DisplayMember = "NCodeName";
                    ((TSTextBox)pTSEditor).ListColumns.Add("NCode");
                    ((TSTextBox)pTSEditor).ListColumns.Add("NCodeName");
                    // The same member type is applied to display, value and related members, so
                    // all three stay on either code or name.
                    if (bNCodeRefMember == 1)
                        emMemberType = enTSTextBoxMemberType.NCode;
                    else
                        emMemberType = enTSTextBoxMemberType.NCodeName;
                    pTSEditor.DisplayMemberType = emMemberType;
                    pTSEditor.ValueMemberType = emMemberType;
                    pTSEditor.RelatedMemberType = emMemberType;
                    pTSEditor.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(pTSEditorComboBox_PromptBizObjCreated);
                    pTSEditor.ValueCleared += new EventHandler(pTSEditor_ValueCleared);
                    // The ItemModel column is added only for code class 3 when IsPromptItemModel
                    // is set.
                    if (iNCodeClassID == 3 && bIsPromptItemModel)
                        ((TSTextBox)pTSEditor).ListColumns.Add("ItemModel");
                }
                else if (iControlType == 4)
                {
                    // A null list turns on the business-rule prompt for every editor. Otherwise,
                    // only editors whose names are in the list get it.
                    if (lstColumnPanelUsingProperty == null || lstColumnPanelUsingProperty.Contains(pTSEditor.Name))
                    {
                        pTSEditor.IsBizRulePrompt = true;
                        pTSEditor.PromptButtonType = enPromptButtonType.Prompt;
                        pTSEditor.BizRulePromBuilded += new ZalveZa.UIControl.PromptClickEventHandler(pTSEditor_BizRulePromBuilded);
                    }
                    else
                    {
                        pTSEditor.PromptButtonType = enPromptButtonType.ListPrompt;
                        pTSEditor.BizID = iPromptBizObjID;
                        pTSEditor.retureValueFeildName = "NCodeItemID";
                        pTSEditor.RelatedValueMember = "NCode";
                        pTSEditor.DisplayMember = "NCodeName";
                        ((TSTextBox)pTSEditor).ListColumns.Add("NCode");
                        ((TSTextBox)pTSEditor).ListColumns.Add("NCodeName");
                        if (bNCodeRefMember == 1)
                            emMemberType = enTSTextBoxMemberType.NCode;
                        else
                            emMemberType = enTSTextBoxMemberType.NCodeName;
                        pTSEditor.DisplayMemberType = emMemberType;
                        pTSEditor.ValueMemberType = emMemberType;
                        pTSEditor.RelatedMemberType = emMemberType;
                        pTSEditor.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(ParmInfo_SetParmValueProptByRelateParmID);
                        pTSEditor.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(pTSEditorComboBox_PromptBizObjCreated);
                        if (iNCodeClassID == 3 && bIsPromptItemModel)
                        {
                            ((TSTextBox)pTSEditor).ListColumns.Add("ItemModel");
                            // Multiple selection is enabled only in this list-prompt branch and
                            // only for item-model prompts.
                            pTSEditor.MultiSelect = true;
                        }
                    }
                }
                else
                {
                    // Control types other than 2 and 4 use the fixed BizID 301 and ignore
                    // iPromptBizObjID.
                    pTSEditor.PromptButtonType = enPromptButtonType.Prompt;
                    pTSEditor.BizID = 301;
                    pTSEditor.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(ParmInfo_SetParmValueProptByRelateParmID);
                    pTSEditor.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(pTSEditorComboBox_PromptBizObjCreated);
                }

                if (blnShowImage)
                {
                    pTSEditor.ShowImage = true;
                    pTSEditor.ImageName = "MiniImage";
                    // Image-enabled editors are kept in dicTSEditor_P in addition to dicTSEditor
                    // below.
                    if (!dicTSEditor_P.ContainsKey(TextboxName))
                        dicTSEditor_P.Add(TextboxName, pTSEditor);
                    pTSEditor.ImageBoxClicked += new ZalveZa.UIControl.ImageBoxClickedEventHandler(pTSEditor_ImageBoxClicked);
                    pTSEditor.SetSelectedImage += new ZalveZa.UIControl.SetSelectedImageEventHandler(ChkInsrElec_SelectedImageClicking);
                }

                // With an item-class code, NCodeClassID is not set on the editor; only the BizID
                // override from above distinguishes it.
                if (lItemClassNCodeID == 0)
                    pTSEditor.NCodeClassID = iNCodeClassID;

                // TextMember follows the same NCodeRefMember choice as the member types set above.
                if (bNCodeRefMember == 1)
                    pTSEditor.TextMember = "NCode";
                else
                    pTSEditor.TextMember = "NCodeName";
            }
            else if (iDoorParmDBType == 4)
            {
                pTSEditor.TextType = enTSTextBoxValueType.DateTimeTextBox;
                pTSEditor.SetEditMask("yyyy-MM-dd");
            }

            // As with the check box, the source row travels with the control in Tag.
            pTSEditor.Tag = dr;
            pTSEditor.Visible = false;
            AddParmControl(pTSEditor, pTSEditor.Name, false, 0, 0, 0, 1, 1);
            pTSEditor.ValueChanged += new EventHandler(pTSEditor_ValueChanged);
            // The same duplicate guard applies here: a repeated name keeps the earlier editor in
            // dicTSEditor.
            if (!dicTSEditor.ContainsKey(pTSEditor.Name))
                dicTSEditor.Add(pTSEditor.Name, pTSEditor);
            pTSEditor.SelectValueResult += new EventHandler(pTSEditor_SelectValueResult);
        }

        #endregion
    }
}
