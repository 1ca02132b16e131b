/*
 * Builds and looks up the condition editors of a criteria grid adapter, and keeps the criteria
 * grid's cells consistent as the user edits them. createEditor turns one field-definition DataRow
 * into a configured ITSEditor. It picks the control type from the row, the caller's override and
 * the toolbar and single-row flags, then fills validation, prompt and list settings, using
 * data-type defaults where the row is empty. GetEditor and GetEditor4Define find editors by name
 * in the two field panels, and OnEditorCreated announces the editors to listeners and to an
 * optional plugin query. The grid handlers clear the logic of the first row, block edits that make
 * no sense for Empty and NotEmpty comparisons, and reset dependent cells when a field, relation or
 * comparison changes.
 */
using System;
using ZalveZa.Adapter.AdapterHelper;
using ZalveZa.Helper.Service;
using System.Windows.Forms;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// GRID级的条件适配器类
    /// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        /// <summary>
        /// Reads each setting from the row and treats DBNull as "use the default": ControlType
        /// falls back to the text box, DataType to t_nDesc, MaxLength to -1, string settings to
        /// empty, TextAlign to null and the three member configs to Default. Each call creates a
        /// fresh editor, and a TSEditor gets this adapter's prompt handlers. Throws when the data
        /// type yields no usable validation length.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private ITSEditor createEditor(DataRow dr, int? nTextBoxNumber, bool bThanToolBarButtonCountOver20, bool bSingleRow, out ERPEditorTypes eType)
        {
            // The trimmed field name becomes the editor's Name, which GetEditor later matches
            // case-insensitively; it is also quoted in the configuration error messages below.
            string strColumnName = dr["FieldName"].ToString().TrimEnd();

            //prepare the validation editor inforamtion

            //data type
            eType = ERPEditorTypes.EDITOR_TSTEXTBOX;
            if (DBNull.Value != dr["ControlType"])
            {
                eType = (ERPEditorTypes)Convert.ToInt32(dr["ControlType"]);
            }
            //DataType
            string strDataType = "t_nDesc";
            if (DBNull.Value != dr["DataType"])
            {
                strDataType = dr["DataType"].ToString().TrimEnd();
            }
            //MaxLength
            int nDataMaxLength = -1;
            if (DBNull.Value != dr["MaxLength"])
            {
                nDataMaxLength = Convert.ToInt32(dr["MaxLength"]);
            }
            //MaxValue
            string strMaxValue = "";
            if (DBNull.Value != dr["MaxValue"])
            {
                strMaxValue = dr["MaxValue"].ToString().TrimEnd();
            }
            //MinValue
            string strMinValue = "";
            if (DBNull.Value != dr["MinValue"])
            {
                strMinValue = dr["MinValue"].ToString().TrimEnd();
            }
            //FieldCaption
            string strFieldCaption = "";
            if (DBNull.Value != dr["FieldCaption"])
            {
                strFieldCaption = dr["FieldCaption"].ToString().TrimEnd();
            }
            //FormatString
            string strFormatString = "";
            if (DBNull.Value != dr["FormatString"])
            {
                strFormatString = dr["FormatString"].ToString().TrimEnd();
            }

            //TextAlign
            HorizontalAlignment? hTextAlign = null;
            if (DBNull.Value != dr["TextAlign"])
            {
                hTextAlign = (HorizontalAlignment)Convert.ToInt32(dr["TextAlign"]);
            }

            //HasPrompt
            bool bHasPrompt = false;
            if (DBNull.Value != dr["HasPrompt"])
            {
                bHasPrompt = Convert.ToBoolean(dr["HasPrompt"]);
            }

            //prepare the prompt information

            //prompt business object ID
            int nPromptBOID = -1;
            // The prompt business object ID is read only when HasPrompt is true; otherwise
            // nPromptBOID stays -1, and the switch below reads that as "no prompt" because it
            // tests nPromptBOID > 0.
            if (bHasPrompt && DBNull.Value != dr["PromptBizObjID"])
            {
                nPromptBOID = Convert.ToInt32(dr["PromptBizObjID"]);
            }
            //ncode class ID
            int nNCodeClassID = -1;
            if (DBNull.Value != dr["NCodeClassID"])
            {
                nNCodeClassID = Convert.ToInt32(dr["NCodeClassID"]);
            }

            //Lost focus trigger behavior
            enTSTextBoxMemberConfigType eTextTSLostFocusMemberConfig;
            // The three member configs have no row value when null, and Default here is resolved
            // later per editor type, so the same Default can mean different members for a combo
            // box and an NCode box.
            if (DBNull.Value != dr["TSLostFocusMember"])
            {
                eTextTSLostFocusMemberConfig = (enTSTextBoxMemberConfigType)Convert.ToInt32(dr["TSLostFocusMember"]);
            }
            else
            {
                eTextTSLostFocusMemberConfig = enTSTextBoxMemberConfigType.Default;
            }

            //get focus get data base on with value member.
            enTSTextBoxMemberConfigType eTSGetFocusMemberConfig;
            if (DBNull.Value != dr["TSGetFocusMember"])
            {
                eTSGetFocusMemberConfig = (enTSTextBoxMemberConfigType)Convert.ToInt32(dr["TSGetFocusMember"]);
            }
            else
            {
                eTSGetFocusMemberConfig = enTSTextBoxMemberConfigType.Default;
            }

            //the value member information
            enTSTextBoxMemberConfigType eTSValueMemberConfig;
            if (DBNull.Value != dr["TSValueMember"])
            {
                eTSValueMemberConfig = (enTSTextBoxMemberConfigType)Convert.ToInt32(dr["TSValueMember"]);
            }
            else
            {
                eTSValueMemberConfig = enTSTextBoxMemberConfigType.Default;
            }

            //TSIDColumnName
            string strTSIDColumnName = dr["TSIDColumnName"].ToString().TrimEnd();

            //TSCodeColumnName
            string strTSCodeColumnName = dr["TSCodeColumnName"].ToString().TrimEnd();

            //TSTextColumnName
            string strTSTextColumnName = dr["TSTextColumnName"].ToString().TrimEnd();

            //TSListColumns
            string strTSListColumns = dr["TSListColumns"].ToString().TrimEnd();

            //if editor type parameter is null, use the default editor type which is from bo
            if (!bThanToolBarButtonCountOver20 && nTextBoxNumber != null)
            {
                //controlType
                eType = (ERPEditorTypes)nTextBoxNumber.Value;
            }

            // The control type is settled in order: the row's ControlType first, then, outside
            // over-20 mode, any nTextBoxNumber from the caller replaces it; a resulting zero
            // becomes a check box for t_Bool and a text box otherwise. Example: ControlType null,
            // nTextBoxNumber 0 and DataType t_Bool give EDITOR_TSCHECKBOX.
            if (eType == 0)
            {
                if (strDataType == "t_Bool")
                    eType = ERPEditorTypes.EDITOR_TSCHECKBOX;
                else
                    eType = ERPEditorTypes.EDITOR_TSTEXTBOX;
            }

            // In over-20 mode a check box becomes a combo box and a single-row combo box becomes a
            // text box; only afterwards does a nonzero nTextBoxNumber override both. Example:
            // ControlType combo, bSingleRow true and nTextBoxNumber holding the combo value end as
            // a combo box here, but as a text box without the over-20 flag, because there the
            // caller's type is applied before the single-row downgrade.
            if (bThanToolBarButtonCountOver20)
            {
                if (eType == ERPEditorTypes.EDITOR_TSCHECKBOX)
                {
                    eType = ERPEditorTypes.EDITOR_TSCOMBOBOX;
                }
                else if (bSingleRow && eType == ERPEditorTypes.EDITOR_TSCOMBOBOX)
                {
                    eType = ERPEditorTypes.EDITOR_TSTEXTBOX;
                }
                //强制转换为
                if (nTextBoxNumber != null)
                {
                    //controlType
                    if ((ERPEditorTypes)nTextBoxNumber.Value != 0)
                        eType = (ERPEditorTypes)nTextBoxNumber.Value;
                }
            }
            //单行情况下，code和combo只有code有意义
            else if (bSingleRow && eType == ERPEditorTypes.EDITOR_TSCOMBOBOX)
            {
                // This downgrade is the last step outside over-20 mode, so on that path a
                // single-row grid never ends with a combo box.
                eType = ERPEditorTypes.EDITOR_TSTEXTBOX;
            }

            //prepare the editor
            ITSEditor crtlEditor = null;
            // Check boxes get no validation, prompt or list setup; only Caption and Name are set
            // on them at the end.
            if (eType == ERPEditorTypes.EDITOR_TSCHECKBOX)
            {
                crtlEditor = new TSCheckBox();
            }
            else
            {
                TSEditor editor = new TSEditor();
                crtlEditor = editor;

                //validation
                enTSTextBoxValueType vtType;
                int nValidationMaxLength;
                string strMaxValueDefault, strMinValueDefault, strFormatStringDefault;
                HorizontalAlignment eTextAlign;
                bool bIsIntegerDefault, bIsNCharDefault, bIsPercentDefault;
                // GetDataTypeInfo4Edit supplies defaults for every validation setting from the
                // data type name; the row's own values override them below only when they are
                // present.
                WinFunction.GetDataTypeInfo4Edit(strDataType, out vtType, out nValidationMaxLength, out strMaxValueDefault, out strMinValueDefault, out strFormatStringDefault, out eTextAlign, out bIsIntegerDefault, out bIsNCharDefault, out bIsPercentDefault);
                // A negative validation length is treated as an invalid data type, so the method
                // throws, naming the field and type, instead of returning a half-configured
                // editor.
                if (nValidationMaxLength < 0)
                {
                    throw new Exception("字段[" + strColumnName + "]的数据类型[" + strDataType + "]不正确，请检查。");
                }
                editor.CaptionValidation = strFieldCaption;
                editor.TSValueType = vtType;
                // A MaxLength of zero or less, including the -1 left by a null column, falls back
                // to the type's length. Example: MaxLength 0 with a type length of 20 gives 20,
                // while MaxLength 50 gives 50.
                editor.MaxLength = nDataMaxLength <= 0 ? nValidationMaxLength : nDataMaxLength;
                // An empty string means "not configured", so MaxValue, MinValue and FormatString
                // take the type defaults; a whitespace-only value is also empty after TrimEnd.
                editor.MaxValue = strMaxValue == "" ? strMaxValueDefault : strMaxValue;
                editor.MinValue = strMinValue == "" ? strMinValueDefault : strMinValue;
                editor.FormatString = strFormatString == "" ? strFormatStringDefault : strFormatString;
                // A TextAlign read from the row was cast from its integer to HorizontalAlignment;
                // when it is null the data type's alignment applies.
                editor.TextAlign = hTextAlign == null ? eTextAlign : hTextAlign.Value;
                // IsCode, IsNChar and IsPercent come only from the data type defaults, never from
                // row columns.
                editor.IsCode = bIsIntegerDefault;
                editor.IsNChar = bIsNCharDefault;
                editor.IsPercent = bIsPercentDefault;

                editor.IDColumnName = strTSIDColumnName;
                editor.CodeColumnName = strTSCodeColumnName;
                editor.TextColumnName = strTSTextColumnName;
                editor.NCodeClassID = nNCodeClassID;
                editor.IncludeNCodeForbidden = true;
                editor.PromptBizObjID = nPromptBOID;
                editor.PromptReturnField = dr["PromptReturnField"].ToString().TrimEnd();
                // These subscriptions route prompt parameter requests, created prompt objects and
                // popup data requests from this editor back to this adapter instance.
                editor.PromptParmsNeed += new PromptParmsNeedEventHandler(PromptParmsNeedEvent);
                editor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(OnPromptBizObjCreated);
                editor.PopupGetDataSource += new EventHandler(OnPromptTextBoxEnter);
                // Configured list columns are split on commas and trimmed, keeping their order; an
                // empty entry, such as one after a trailing comma, is added as an empty name.
                if (strTSListColumns != "")
                {
                    bool hasBasCustNameColumn = false, hasBasSupplierNameColumn = false;
                    string[] strColList = strTSListColumns.Split(',');
                    for (int i = 0, j = strColList.Length; i < j; ++i)
                    {
                        strColList[i] = strColList[i].Trim();
                        editor.ListColumns.Add(strColList[i]);
                        // The comparisons ignore case under the current culture and record whether
                        // the item-model or short-name column is already listed, so the additions
                        // below do not repeat it.
                        if (strColList[i].Equals(WinFunction.TSItemModelColumnName, StringComparison.CurrentCultureIgnoreCase)) hasBasCustNameColumn = true;
                        else if (strColList[i].Equals(WinFunction.TSBasShortNameColumnName, StringComparison.CurrentCultureIgnoreCase)) hasBasSupplierNameColumn = true;
                    }
                    // An extra column is appended only when the matching WinFunction switch is on
                    // and the NCode class equals the matching prompt ID. Example: with
                    // TSPromptItemModel on, NCodeClassID equal to TSItemPromptBOID and list
                    // "Code,Name", the list becomes Code, Name and the item-model column.
                    if (WinFunction.TSPromptItemModel && nNCodeClassID == WinFunction.TSItemPromptBOID && !hasBasCustNameColumn)
                    {
                        editor.ListColumns.Add(WinFunction.TSItemModelColumnName);
                    }
                    // The short-name column is added for a matching customer or supplier class
                    // only when the configured list did not already contain it.
                    if (WinFunction.TSPromptCustomerShortName && nNCodeClassID == WinFunction.TSCustomerPromptBOID && !hasBasSupplierNameColumn)
                    {
                        editor.ListColumns.Add(WinFunction.TSBasShortNameColumnName);
                    }
                    if (WinFunction.TSPromptSupplierShortName && nNCodeClassID == WinFunction.TSSupplierPromptBOID && !hasBasSupplierNameColumn)
                    {
                        editor.ListColumns.Add(WinFunction.TSBasShortNameColumnName);
                    }
                }
                //textbox and combobox
                switch (eType)
                {
                    // A plain text box stays editable and gets the standard prompt button only
                    // when a prompt business object is configured.
                    case ERPEditorTypes.EDITOR_TSTEXTBOX:
                        //cell is normal textbox, not read only
                        editor.TextBoxReadOnly = false;
                        if (nPromptBOID > 0)
                        {
                            //cell is prompt textbox
                            editor.PromptButtonType = enPromptButtonType.TS_PromptButton;
                        }
                        break;
                    // A combo box shows read-only text chosen from a popup: a custom layout when a
                    // prompt object exists, the plain popup layout otherwise.
                    case ERPEditorTypes.EDITOR_TSCOMBOBOX:
                        //cell is prompt textbox
                        if (nPromptBOID > 0)
                        {
                            editor.PromptButtonType = enPromptButtonType.TS_CustomPopupLayout;
                        }
                        else
                        {
                            editor.PromptButtonType = enPromptButtonType.TS_PopupLayout;
                        }
                        //cell is read only
                        editor.TextBoxReadOnly = true;
                        // Default maps to TS_All for lost focus and get focus, and to Text for the
                        // value member. Any other config is cast by number to
                        // enTSTextBoxMemberType, so its numeric value must mean the same member in
                        // both enums.
                        if (eTextTSLostFocusMemberConfig == enTSTextBoxMemberConfigType.Default)
                        {
                            editor.LostFocusMember = enTSTextBoxMemberType.TS_All;
                        }
                        else
                        {
                            editor.LostFocusMember = (enTSTextBoxMemberType)eTextTSLostFocusMemberConfig;
                        }
                        if (eTSGetFocusMemberConfig == enTSTextBoxMemberConfigType.Default)
                        {
                            editor.GetFocusMember = enTSTextBoxMemberType.TS_All;
                        }
                        else
                        {
                            editor.GetFocusMember = (enTSTextBoxMemberType)eTSGetFocusMemberConfig;
                        }
                        if (eTSValueMemberConfig == enTSTextBoxMemberConfigType.Default)
                        {
                            editor.ValueMember = enTSTextBoxMemberType.Text;
                        }
                        else
                        {
                            editor.ValueMember = (enTSTextBoxMemberType)eTSValueMemberConfig;
                        }

                        // With no configured list columns and no prompt object, the combo box
                        // lists constant rows. Empty ID and text columns default to ConstValue and
                        // ConstText, the text column is listed, and a t_Bool field gets
                        // WinFunction's bool data source, left aligned whatever the type default.
                        if (strTSListColumns == "")
                        {
                            if (nPromptBOID <= 0)
                            {
                                if (strTSIDColumnName == "")
                                {
                                    strTSIDColumnName = "ConstValue";
                                    editor.IDColumnName = "ConstValue";
                                }
                                if (strTSTextColumnName == "")
                                {
                                    strTSTextColumnName = "ConstText";
                                    editor.TextColumnName = "ConstText";
                                }
                                if (strTSTextColumnName != "") editor.ListColumns.Add(strTSTextColumnName);
                                if (strDataType == "t_Bool")
                                {
                                    editor.DataSource = WinFunction.GetBoolDataSource();
                                    editor.TextAlign = HorizontalAlignment.Left;
                                }
                            }
                            else
                            {
                                // With a prompt object, the ID and text columns, when set, become
                                // the list.
                                if (strTSIDColumnName != "") editor.ListColumns.Add(strTSIDColumnName);
                                if (strTSTextColumnName != "") editor.ListColumns.Add(strTSTextColumnName);
                            }
                        }
                        // A prompt combo box that still has no list columns is reported through
                        // DevErrorPrompt, naming the field and business object, but the editor is
                        // still returned.
                        if (nPromptBOID > 0 && editor.ListColumns.Count == 0)
                        {
                            WinFunction.DevErrorPrompt("Field( " + strColumnName + " ) Config error: " + Environment.NewLine + "   please config TSTextColumnName,TSCodeColumnName,TSIDColumnName,TSListColumns of the bizobj(" + nPromptBOID + ").");
                        }
                        break;
                    // The upper-case NCode variant stays editable, forces upper-case input and
                    // uses the NCode popup; its get-focus default is Text, not TS_All as for the
                    // combo box.
                    case ERPEditorTypes.EDITOR_TSTEXTBOXN_UPPER_MAXLENGTH:
                        //cell is prompt textbox
                        editor.PromptButtonType = enPromptButtonType.TS_NCodePopupLayout;
                        editor.TextBoxReadOnly = false;
                        editor.CharacterCasing = CharacterCasing.Upper;
                        if (eTextTSLostFocusMemberConfig == enTSTextBoxMemberConfigType.Default)
                        {
                            editor.LostFocusMember = enTSTextBoxMemberType.TS_All;
                        }
                        else
                        {
                            editor.LostFocusMember = (enTSTextBoxMemberType)eTextTSLostFocusMemberConfig;
                        }
                        if (eTSGetFocusMemberConfig == enTSTextBoxMemberConfigType.Default)
                        {
                            editor.GetFocusMember = enTSTextBoxMemberType.Text;
                        }
                        else
                        {
                            editor.GetFocusMember = (enTSTextBoxMemberType)eTSGetFocusMemberConfig;
                        }
                        if (eTSValueMemberConfig == enTSTextBoxMemberConfigType.Default)
                        {
                            editor.ValueMember = enTSTextBoxMemberType.Text;
                        }
                        else
                        {
                            editor.ValueMember = (enTSTextBoxMemberType)eTSValueMemberConfig;
                        }
                        // Without configured list columns it lists the code and text columns when
                        // set, then adds the item-model or short-name column under the same
                        // switches and class IDs as above.
                        if (strTSListColumns == "")
                        {
                            if (strTSCodeColumnName != "") editor.ListColumns.Add(strTSCodeColumnName);
                            if (strTSTextColumnName != "") editor.ListColumns.Add(strTSTextColumnName);
                            if (WinFunction.TSPromptItemModel && nNCodeClassID == WinFunction.TSItemPromptBOID) editor.ListColumns.Add(WinFunction.TSItemModelColumnName);
                            if (WinFunction.TSPromptCustomerShortName && nNCodeClassID == WinFunction.TSCustomerPromptBOID) editor.ListColumns.Add(WinFunction.TSBasShortNameColumnName);
                            if (WinFunction.TSPromptSupplierShortName && nNCodeClassID == WinFunction.TSSupplierPromptBOID) editor.ListColumns.Add(WinFunction.TSBasShortNameColumnName);
                        }
                        break;
                    // Any other control type gets an editable box with the validation and prompt
                    // settings above but no popup configuration.
                    default:
                        editor.TextBoxReadOnly = false;
                        break;
                }
            }

            //common
            crtlEditor.Caption = strFieldCaption;
            // Caption and Name are set last for both editor kinds; GetEditor and GetEditor4Define
            // find the editor by this Name.
            crtlEditor.Name = strColumnName;
            return crtlEditor;
        }

        /// <summary>
        /// 获取条件编辑器对象,返回为接口类型
        /// </summary>
        /// <param name="strEditorName">控件名称</param>
        /// <returns>控件</returns>
        [System.Diagnostics.DebuggerStepThrough]
        protected internal ITSEditor GetEditor(string strEditorName)
        {
            Control ctrlRet = null;
            // Only direct children of pnlFields are searched, in collection order, and the first
            // name equal to strEditorName after both are lowercased wins. A missing name, or a
            // match that is not an ITSEditor, gives null.
            foreach (Control ctrlTemp in this.pnlFields.Controls)
            {
                if (ctrlTemp.Name.ToLower() == strEditorName.ToLower())
                {
                    ctrlRet = ctrlTemp;
                    break;
                }
            }
            return ctrlRet as ITSEditor;
        }

        /// <summary>
        /// 获取条件编辑器对象,返回为接口类型
        /// </summary>
        /// <param name="strEditorName">控件名称</param>
        /// <returns>控件</returns>
        [System.Diagnostics.DebuggerStepThrough]
        protected internal ITSEditor GetEditor4Define(string strEditorName)
        {
            // Same lookup over pnlFields4Define, so an editor that exists only in pnlFields is not
            // found here, and the reverse.
            Control ctrlRet = null;
            foreach (Control ctrlTemp in this.pnlFields4Define.Controls)
            {
                if (ctrlTemp.Name.ToLower() == strEditorName.ToLower())
                {
                    ctrlRet = ctrlTemp;
                    break;
                }
            }
            return ctrlRet as ITSEditor;
        }

        /// <summary>
        /// Raises EditorCreated first, then forwards to the plugin query when one is set.
        /// adapterCriteriaInitArgs itself is dereferenced, so it must be assigned before this runs.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnEditorCreated()
        {
            if ((null != EditorCreated))
            {
                EditorCreated(this, EventArgs.Empty);
            }
            if ((null == adapterCriteriaInitArgs.PluginQuery))
            {
                return;
            }
            adapterCriteriaInitArgs.PluginQuery.OnCriteriaEditorCreated(EventArgs.Empty);
        }

        /// <summary>
        /// The first criteria row has no earlier row to combine with, so when row 0 is deleted, the
        /// row that moves into index 0 has its FieldLogic cleared; exceptions go to ErrorHandler
        /// and do not escape the grid event.
        /// </summary>
        private void grdCriteria_UserDeletedRow(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                //如果删除的是所有行中的第一行，将其逻辑运算置空。
                if (0 == e.RowIndex)
                {
                    if (0 < grdCriteria.RowCount && 0 < e.RowCount)
                    {
                        grdCriteria["FieldLogic", e.RowIndex].Value = DBNull.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Cancels edits that the row's state makes meaningless; the checks compare header text, so
        /// the column headers must equal these names.
        /// </summary>
        private void grdCriteria_EditingControlShowing(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                string strHeaderName = (string)grdCriteria.Columns[e.ColumnIndex].HeaderCell.Value;
                // Row 0's FieldLogic is never editable, in line with the clearing done when row 0
                // is deleted.
                if ((0 == e.RowIndex))
                {
                    if ("FieldLogic" == strHeaderName)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                if ("FieldValue" == strHeaderName || "CriteriaRelation" == strHeaderName)
                {
                    //控制取值情况显示
                    string strFieldCompare = grdCriteria.Rows[e.RowIndex].Cells["FieldCompare"].Value.ToString();
                    // Empty and NotEmpty comparisons take no operand, so both the value and its
                    // relation are locked for that row.
                    if ("Empty" == strFieldCompare)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if ("NotEmpty" == strFieldCompare)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including from reading the FieldCompare cell, is passed to
                // ErrorHandler.
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Changing the field or the relation clears FieldValue and rebuilds the row's value cell
        /// through SetFieldValueCellControl. FieldMultiValue is cleared only once
        /// isCriteriaInitialized is set, so changes made before then leave it in place.
        /// </summary>
        private void grdCriteria_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string strFieldCompare;
            try
            {
                string strHeaderName = (string)grdCriteria.Columns[e.ColumnIndex].HeaderCell.Value;
                switch (strHeaderName)
                {
                    case "FieldName":
                    case "CriteriaRelation":
                        // Assigning FieldValue can raise this handler again for the FieldValue
                        // column, which falls to the default branch and does nothing.
                        grdCriteria.Rows[e.RowIndex].Cells["FieldValue"].Value = DBNull.Value;
                        if (isCriteriaInitialized)
                        {
                            grdCriteria.Rows[e.RowIndex].Cells["FieldMultiValue"].Value = DBNull.Value;
                        }
                        SetFieldValueCellControl(e.RowIndex);
                        break;
                    case "FieldCompare":
                        // Switching to Empty or NotEmpty clears the operand; after initialization
                        // it also resets CriteriaRelation to 0 and clears the multi-value cells.
                        // Assigning CriteriaRelation can raise this handler again for that column,
                        // which clears FieldValue once more and rebuilds the row's value cell.
                        strFieldCompare = grdCriteria.Rows[e.RowIndex].Cells["FieldCompare"].Value.ToString();
                        if ("Empty" == strFieldCompare || "NotEmpty" == strFieldCompare)
                        {
                            grdCriteria.Rows[e.RowIndex].Cells["FieldValue"].Value = DBNull.Value;
                            if (isCriteriaInitialized)
                            {
                                grdCriteria.Rows[e.RowIndex].Cells["CriteriaRelation"].Value = 0;
                                grdCriteria.Rows[e.RowIndex].Cells["FieldMultiValue"].Value = DBNull.Value;
                                grdCriteria.Rows[e.RowIndex].Cells["FieldMultiLogic"].Value = DBNull.Value;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any branch go to ErrorHandler so they do not escape the grid
                // event.
                ErrorHandler(ex);
            }
        }
    }
}
