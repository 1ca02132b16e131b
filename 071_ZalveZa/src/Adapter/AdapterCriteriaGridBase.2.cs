/*
 * Builds the criteria entry panel of a criteria-grid adapter from the rows of the criteria
 * configuration table, fills it with starting values, and narrows prompt lookups by the values of
 * related fields. CreateCriteriaEditors walks the visible configuration rows, creates one editor
 * per field, adds a second editor for range fields, and places them in a table panel by layout row
 * and column span. LoadCriteriaValues then walks the same rows and finds those editors by field
 * name, so both methods must agree on which rows are visible and on the "TO" name suffix. The two
 * prompt handlers read the prompt relation configuration: one clears a text box's cached prompt
 * object when relations exist for it, and the other turns related field values into a server
 * filter.
 */
namespace ZalveZa.Adapter
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.BizObj;
    using ZalveZa.Constants;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.Reports;
    using ZalveZa.UIControl;

    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region protected

        /// <summary>
        /// Lays out editors with two cursors, width (next column) and row (current layout row). A
        /// new layout row starts whenever a visible row's EditorRow differs from the previous
        /// visible row's. For example, EditorRow values 0, 0, 1 with colspan 1 put editors at
        /// (column 0, row 0), (1, 0) and (0, 1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCriteriaEditors(bool isDefine)
        {
            DataTable fields;

            ZalveZa.UIControl.TSAutoPanel pnlField = null;

            int width = -2;
            int row = -1;
            DataRow contentRow;

            int rowHeight;
            bool visible;
            int colspan;
            string fieldName;
            int? editorTypeValue;
            bool promptKey;
            ERPEditorTypes editorType;
            ITSEditor editor;
            Control ctrl;
            ZalveZa.Controls.TSEditor grd;
            string queryFieldName;
            int fieldRow = -2;
            int editorRow;
            int count;
            ITSEditor editorFrom;
            Control ctrlFrom;
            ZalveZa.Controls.TSEditor grdFrom;

            // Define mode uses a separate panel, but the editors are built the same way.
            pnlField = pnlFields;
            if (isDefine)
                pnlField = pnlFields4Define;
            // Suspended so adding many controls triggers one layout pass, at ResumeLayout below.
            pnlField.SuspendLayout();

            if (Presentation != null)
            {
                fields = this.Presentation.CriteriaFields;
            }
            else
            {
                fields = null;
            }
            count = adapterCriteriaInitArgs.CriteriaConfig.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                contentRow = adapterCriteriaInitArgs.CriteriaConfig.Rows[i];

                visible = FieldUtil.GetBoolean(contentRow["Visible"]);
                FieldUtil.GetBoolean(contentRow["Visibility"]);
                // Hidden rows create no editor and do not move the cursors.
                if (!visible) continue;

                rowHeight = 1;
                colspan = 1;

                editorRow = -1;
                // A null EditorRow becomes -1, so consecutive rows without EditorRow share one
                // layout row. Because fieldRow starts at -2, the first visible row always opens
                // row 0.
                if (contentRow["EditorRow"] != DBNull.Value)
                {
                    editorRow = FieldUtil.GetInt32(contentRow["EditorRow"]);
                    FieldUtil.GetInt32(contentRow["EditorColumn"]);
                }
                if (editorRow != fieldRow)
                {
                    row++;
                    width = 0;
                    fieldRow = editorRow;
                }

                if (contentRow["RowHeight"] != DBNull.Value)
                    rowHeight = FieldUtil.GetInt32(contentRow["RowHeight"]);
                if (contentRow["ColumnWidth"] != DBNull.Value)
                    colspan = FieldUtil.GetInt32(contentRow["ColumnWidth"]) / 2;

                // The panel only grows to fit, never shrinks.
                if (width + colspan > pnlField.ColumnCount)
                    pnlField.ColumnCount = width + colspan;
                if (row + rowHeight > pnlField.RowCount)
                    pnlFields.RowCount = row + rowHeight;

                #region 组织编辑框对象
                fieldName = contentRow["FieldName"].ToString().TrimEnd();
                editorTypeValue = null;
                if (contentRow["EditorType"] != DBNull.Value)
                    editorTypeValue = FieldUtil.GetInt32(contentRow["EditorType"]);

                // Flags the editor whose field equals the configured primary key name.
                if (fieldName == adapterCriteriaInitArgs.PKey)
                    promptKey = true;
                else
                    promptKey = false;

                // createEditor reports the editor type through the out parameter, which selects
                // the change handler further down.
                editor = createEditor(contentRow, editorTypeValue, true, promptKey, out editorType);
                editor.Visible = visible;

                ctrl = (Control)editor;
                pnlField.Controls.Add(ctrl);
                // Places the editor at column width and layout row row, spanning colspan columns
                // and rowHeight rows.
                pnlField.SetControlPosition(ctrl, width, row, colspan, rowHeight);
                ctrl.Margin = new Padding(0);
                ctrl.Height = 20;

                editor.CanBeEmpty = FieldUtil.GetBoolean(contentRow["CanBeEmpty"]);
                //是否只读
                editor.SetReadMode(FieldUtil.GetBoolean(contentRow["ReadOnly"]));
                editor.PromptReturn += new PromptReturnEventHandler(PromptReturnEvent);
                // Runs after the ReadOnly setting, so in define mode every editor is read-only
                // whatever the configuration says.
                if (isDefine)
                    editor.SetReadMode(true);
                if (FieldUtil.GetBoolean(contentRow["MatchPattern"]))
                    editor.BackColor = defaultBackColor;

                grd = ctrl as ZalveZa.Controls.TSEditor;

                if ((grd != null))
                    grd.PromptStepAllowNotExists = FieldUtil.GetBoolean(contentRow["PromptStepAllowNotExists"]);

                #endregion

                queryFieldName = contentRow["ToQueryFieldName"].ToString().TrimEnd();
                // An empty ToQueryFieldName falls back to the field's own name.
                if (queryFieldName == "")
                    queryFieldName = fieldName;
                // Only the BDBillClassID criterion gets a change handler, and the event chosen
                // depends on the editor type.
                if (queryFieldName == "BDBillClassID")
                {
                    switch (editorType)
                    {
                        case ERPEditorTypes.ComboBox:
                            editor.SelectedIndexChanged += new EventHandler(GridCodeQbeCurrentCellControlValueChanged);
                            break;
                        case ERPEditorTypes.CheckBox:
                            editor.CheckedChanged += new EventHandler(GridCodeCurrentCellControlValueChanged);
                            break;
                        default:
                            editor.TextChanged += new EventHandler(TextBoxCodeCurrentCellControlValueChanged);
                            break;
                    }
                }

                if (fields != null)
                {
                    // A matching Presentation field row with RightFieldQuery 0 disables this
                    // editor. The filter stays set on the table's default view after this loop.
                    fields.DefaultView.RowFilter = "FieldName='" + fieldName + "' and RightFieldQuery=0";
                    if (fields.DefaultView.Count > 0)
                        grd.Enabled = false;
                }

                //区间输入
                if (FieldUtil.GetBoolean(contentRow["RangeInput"]))
                {
                    // The second editor sits right after the first with the same span, so a range
                    // field uses twice colspan. With colspan 2 at width 0, the editors take
                    // columns 0–1 and 2–3, and the next field starts at 4.
                    width += colspan;

                    editorFrom = createEditor(contentRow, editorTypeValue, true, promptKey, out editorType);
                    // The "TO" suffix is the name LoadCriteriaValues uses to find this upper-bound
                    // editor.
                    editorFrom.JFieldName = editorFrom.JFieldName + "TO";

                    ctrlFrom = (Control)editorFrom;
                    pnlField.Controls.Add(ctrlFrom);
                    pnlField.SetControlPosition(ctrlFrom, width, row, colspan, rowHeight);
                    ctrlFrom.Height = 20;

                    grdFrom = ctrlFrom as ZalveZa.Controls.TSEditor;
                    if ((grdFrom != null))
                        grdFrom.PromptStepAllowNotExists = FieldUtil.GetBoolean(contentRow["PromptStepAllowNotExists"]);

                    editorFrom.Visible = visible;
                    editorFrom.Text = "";
                    // The caption is the first editor's caption followed by "至". Emptiness and
                    // define-mode read-only are copied from the first editor.
                    editorFrom.Caption = editor.Caption + "至";
                    editorFrom.CanBeEmpty = editor.CanBeEmpty;
                    if (isDefine)
                        editorFrom.SetReadMode(true);
                }

                width += colspan;
            }

            // Applies the pending layout once, matching SuspendLayout above.
            pnlField.ResumeLayout(true);
        }

        /// <summary>
        /// 条件的初始值来源于界面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCriteriaValues()
        {
            // For each visible row, a page parameter named after the field wins over DefaultValue.
            // A blank default leaves the editor's text untouched. The range upper editor is filled
            // only from DefaultValueTo.
            string defaultValue, defaultValueTo, s;
            ZalveZa.UIControl.ITSEditor element, editorTo;
            int count = adapterCriteriaInitArgs.CriteriaConfig.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow criteria = adapterCriteriaInitArgs.CriteriaConfig.Rows[i];
                if (!FieldUtil.GetBoolean(criteria["Visible"]))
                    continue;

                s = criteria["FieldName"].ToString().TrimEnd();
                // Relies on CreateCriteriaEditors having made an editor for every visible row.
                element = GetEditor(s);
                if (PageParms.ContainsKey(s))
                {
                    element.Text = PageParms[s];
                }
                else
                {
                    defaultValue = criteria["DefaultValue"].ToString().TrimEnd();
                    if (defaultValue.Trim() != "") //如果默认值不为空,才显示
                    {
                        element.Text = WinFunction.ParseDefaultValue(defaultValue);
                    }
                }

                // A page parameter keyed by field name plus the read-only suffix overrides the
                // read mode set during creation.
                if (PageParms.ContainsKey(s + PromptCONST.PromptFieldReadOnly))
                {
                    element.SetReadMode(FieldUtil.GetBoolean(PageParms[s + PromptCONST.PromptFieldReadOnly]));
                }

                if (FieldUtil.GetBoolean(criteria["RangeInput"]))
                {
                    editorTo = GetEditor(s + "TO");
                    defaultValueTo = criteria["DefaultValueTo"].ToString().TrimEnd();
                    if (defaultValueTo.Trim() != "")
                    {
                        editorTo.Text = WinFunction.ParseDefaultValue(defaultValueTo);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless relation rows exist, the sender is a prompt or multi-prompt text box
        /// already holding a prompt object, and a relation of action type 1 exists for its field.
        /// Only then does it clear that cached object. These are the same relation rows
        /// OnPromptBizObjCreated turns into filters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPromptTextBoxEnter(object sender, EventArgs e)
        {
            TSTextBox tSTextBox;
            DataView relationView;
            if (this.adapterCriteriaInitArgs.PromptRelationConfig == null)
            {
                return;
            }
            if (this.adapterCriteriaInitArgs.PromptRelationConfig.Rows.Count <= 0)
            {
                return;
            }
            // Assumes this handler is attached only to TSTextBox controls.
            tSTextBox = (TSTextBox)sender;
            if (tSTextBox.PromptButtonType != enPromptButtonType.Prompt && tSTextBox.PromptButtonType != enPromptButtonType.MultiPrompt)
            {
                return;
            }
            if (tSTextBox.PromptBizObj == null)
            {
                return;
            }
            relationView = this.adapterCriteriaInitArgs.PromptRelationConfig.DefaultView;
            relationView.RowFilter = "FieldName='" + tSTextBox.JFieldName + "' and PromptActionType = 1";
            if (relationView.Count <= 0)
            {
                return;
            }
            tSTextBox.PromptBizObj = null;
        }

        /// <summary>
        /// For each action-type-1 relation of the sender's field, reads a source value and adds a
        /// condition on PromptDstField. The conditions are then appended to the prompt's filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            string text;
            string oldCriteria;
            string criteria;

            DataView fitlerTable;
            StringBuilder postParam;
            int dataIndex;
            string promptOrgField, beginFieldValue, promptDstField, fieldPrefix;
            bool isCharType, isBitType, isDateType;
            ITSEditor editorBeginField;
            int recount;
            int nowTestValue;

            postParam = new StringBuilder();
            // A private view over the relation table leaves its DefaultView filter untouched. It
            // is disposed in the finally block.
            fitlerTable = new DataView(this.adapterCriteriaInitArgs.PromptRelationConfig);
            try
            {
                text = (string)((ITSEditor)sender).JFieldName;
                fitlerTable.RowFilter = "FieldName='" + text + "' and PromptActionType = 1";

                recount = fitlerTable.Count;
                for (dataIndex = 0; dataIndex < recount; dataIndex = dataIndex + 1)
                {
                    promptOrgField = fitlerTable[dataIndex]["PromptOrgField"].ToString().TrimEnd();
                    promptDstField = fitlerTable[dataIndex]["PromptDstField"].ToString().TrimEnd();
                    beginFieldValue = "";
                    // Source value order: a system value named by PromptOrgField, then that
                    // field's editor Value4DB, then a page parameter. The page parameter is used
                    // only when the editor yields an empty value.
                    if (!WinFunction.TryGetSystemValue(promptOrgField, out beginFieldValue))
                    {
                        editorBeginField = GetEditor(promptOrgField);
                        if ((editorBeginField != null) && (editorBeginField.Value4DB != null) && (editorBeginField.Value4DB != DBNull.Value))
                        {
                            beginFieldValue = editorBeginField.Value4DB.ToString().TrimEnd();
                        }
                        if (beginFieldValue == "" && this.PageParms.ContainsKey(promptOrgField))
                        {
                            beginFieldValue = this.PageParms[promptOrgField];
                        }
                    }

                    WinFunction.ParseDataType(fitlerTable[dataIndex]["DataType"].ToString().TrimEnd(), out isCharType, out isBitType, out isDateType);
                    // For bit fields, an integer source gives a numeric test: "1" becomes "dst <>
                    // 0" and "0" becomes "dst = 0". Non-numeric text is compared as a quoted
                    // value. An empty value adds no condition.
                    if (isBitType)
                    {
                        nowTestValue = 0;
                        if (int.TryParse(beginFieldValue, out nowTestValue))
                        {
                            if (nowTestValue != 0)
                                BizObjHelper.AddServerCriteria(ref postParam, "", promptDstField + " <> 0 ", false, false);
                            else
                                BizObjHelper.AddServerCriteria(ref postParam, "", promptDstField + " = 0 ", false, false);
                        }
                        else if (beginFieldValue != "")
                        {
                            BizObjHelper.AddServerCriteria(ref postParam, promptDstField + "=", beginFieldValue, true, false);
                        }
                    }
                    else
                    {
                        // For other types, equality is used, with the value quoted only for
                        // character types.
                        fieldPrefix = promptDstField + "=";
                        BizObjHelper.AddServerCriteria(ref postParam, fieldPrefix, beginFieldValue, isCharType, false);
                    }
                }
            }
            finally
            {
                if (fitlerTable != null)
                {
                    fitlerTable.Dispose();
                }
            }

            criteria = postParam.ToString();
            // Combines with the existing filter: existing "A" and new "B" give "(A) and B". An
            // empty existing filter gives just "B". When no condition was built, the event args
            // are left as they are.
            if (criteria != "")
            {
                oldCriteria = (string)e.Filter;
                if (oldCriteria != "")
                    oldCriteria = "(" + oldCriteria + ") and ";
                oldCriteria = oldCriteria + criteria;
                e.UseCriteriaCustomerOnly = true; e.CriteriaCustomer = oldCriteria;
            }
        }
        #endregion
    }
}
