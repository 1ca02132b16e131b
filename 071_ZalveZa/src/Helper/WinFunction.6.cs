/*
 * Builds grid-cell and standalone input editors from a field-configuration DataRow, plus a few
 * helpers around that configuration. GetFieldInfo4Edit reads the row's columns, fills unset values
 * with per-data-type defaults from GetDataTypeInfo4Edit, and applies the result to any
 * ITSDataGridViewCellColumn. CreateNewColumn and SetCellProperties wrap it for a new grid column
 * or an existing cell. CreateNewEditor repeats the same reading for search and batch-edit inputs
 * and returns a TSCheckBox, TSRichTextBox or TSEditor. GetNCodeTableBool supplies the yes/no list
 * for boolean prompts, GetFieldEntityConfig loads configuration rows by stored procedure, and
 * MakeMultiInputTableName composes a table name string.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Controls;
using ZalveZa.UIBase.Forms;
using ZalveZa.Constants;
using ZalveZa.UIControl;

namespace ZalveZa.Helper
{
    public partial class WinFunction
    {
        /// <summary>
        /// Reads one field-configuration row and applies editor settings to a grid column or cell.
        /// A non-null iEditorTypeOverride replaces the row's ControlType. Values left empty in the
        /// row fall back to defaults for the field's data type. Returns the caption and field name
        /// for the caller to use as header and binding name. infoExt comes back non-null only when
        /// the field has a prompt business object or an NCodeClassID above zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static  void GetFieldInfo4Edit<T>(T ctl, DataRow drField,int? iEditorTypeOverride, out ZalveZa.Controls.TSDataGridViewColumnInfoExt infoExt ,
            out string strCaption, out string strColumn) where T: ITSDataGridViewCellColumn
        {
            // Every out parameter must be set before any return, so infoExt starts null and stays
            // null on the CheckBox early return.
            infoExt = null;
            // FieldName has no DBNull check; the row is expected to always carry it.
            strColumn = drField["FieldName"].ToString().TrimEnd();

            // Each column read below uses the same pattern: keep the default when the cell is
            // DBNull, otherwise convert it. Defaults such as -1 and "" mean "not configured" to
            // the code further down.
            ERPEditorTypes editorType = ERPEditorTypes.Text;
         
            if (drField["ControlType"] != DBNull.Value)
                editorType = (ERPEditorTypes)Convert.ToInt32(drField["ControlType"]);

            // "t_nDesc" is the data type used when none is configured. It is passed to
            // GetDataTypeInfo4Edit like any other type name.
            string strDataType = "t_nDesc";
            if (drField["DataType"] != DBNull.Value)
                strDataType = drField["DataType"].ToString().TrimEnd();

            // -1 means no configured maximum. Any value of 0 or less later gives way to the data
            // type's default length.
            int iMaxLength = -1;
            if (drField["MaxLength"] != DBNull.Value)
                iMaxLength = Convert.ToInt32(drField["MaxLength"]);

            string strMaxValue = "";
            if (drField["MaxValue"] != DBNull.Value)
                strMaxValue = drField["MaxValue"].ToString().TrimEnd();

            string strMinValue = "";
            if (drField["MinValue"] != DBNull.Value)
                strMinValue = drField["MinValue"].ToString().TrimEnd();

            strCaption = "";
            if (drField["FieldCaption"] != DBNull.Value)
                strCaption = drField["FieldCaption"].ToString().TrimEnd();
            

            string strFormat = "";
            if (drField["FormatString"] != DBNull.Value)
                strFormat = drField["FormatString"].ToString().TrimEnd();

            HorizontalAlignment? textAlign = null;
            if (drField["TextAlign"] != DBNull.Value)
                textAlign = (HorizontalAlignment)System.Enum.Parse(typeof(HorizontalAlignment), drField["TextAlign"].ToString());

            bool hasPrompt = false;
            if (drField["HasPrompt"] != DBNull.Value)
                hasPrompt = Convert.ToBoolean(drField["HasPrompt"]);

            // PromptBizObjID is read only when HasPrompt is true. Without HasPrompt the ID stays
            // -1, which turns off every prompt-business-object branch below.
            int iPromptBizObjID = -1;
            if (hasPrompt && drField["PromptBizObjID"] != DBNull.Value)
                iPromptBizObjID = Convert.ToInt32(drField["PromptBizObjID"]);

            int iNCodeClassID = -1;
            if (drField["NCodeClassID"] != DBNull.Value)
                iNCodeClassID = Convert.ToInt32(drField["NCodeClassID"]);

            // Default in these three settings means "use the editor type's own choice". The switch
            // below resolves each one per editor type.
            enTSTextBoxMemberConfigType tslostFocus = enTSTextBoxMemberConfigType.Default;
            enTSTextBoxMemberConfigType tsGetFocus = enTSTextBoxMemberConfigType.Default;
            enTSTextBoxMemberConfigType tsValueMember = enTSTextBoxMemberConfigType.Default;

            if(drField["TSLostFocusMember"] != DBNull.Value)
                tslostFocus = (enTSTextBoxMemberConfigType)Convert.ToInt32(drField["TSLostFocusMember"]);
            if (drField["TSGetFocusMember"] != DBNull.Value)
                tsGetFocus = (enTSTextBoxMemberConfigType)Convert.ToInt32(drField["TSGetFocusMember"]);
            if (drField["TSValueMember"] != DBNull.Value)
                tsValueMember = (enTSTextBoxMemberConfigType)Convert.ToInt32(drField["TSValueMember"]);

            // These four columns are read without a DBNull check. DBNull.Value.ToString() gives an
            // empty string, so a missing name becomes "", and the later == "" tests depend on
            // that.
            string strIDColumn = drField["TSIDColumnName"].ToString().TrimEnd();
            string strCodeColumn = drField["TSCodeColumnName"].ToString().TrimEnd(); 
            string strTextColumn = drField["TSTextColumnName"].ToString().TrimEnd(); 
            string strListColumns = drField["TSListColumns"].ToString().TrimEnd();

            //判断是否需要覆盖字段数据表中的配置
            if (iEditorTypeOverride != null )
                editorType = (ERPEditorTypes)iEditorTypeOverride;
            
            // Editor_Default is resolved from the data type. "t_Bool" becomes CheckBox, and every
            // other type becomes Text.
            if (editorType == ERPEditorTypes.Editor_Default )
            {
                if (strDataType == "t_Bool")
                    editorType = ERPEditorTypes.CheckBox;
                else
                    editorType = ERPEditorTypes.Text;
            }

            // A checkbox cell needs none of the text settings, so the method returns right after
            // setting UseCheckBox. Length, format, alignment and list columns stay as they were on
            // ctl.
            if (editorType == ERPEditorTypes.CheckBox)
            {
                ctl.UseCheckBox = true;
                return;
            }
            else
                ctl.UseCheckBox = false;


            // Outputs of GetDataTypeInfo4Edit: the defaults for strDataType that stand in wherever
            // the row leaves a value empty.
            enTSTextBoxValueType valueType;
            int iMaxInputLen;
            string strDefMaxValue, strDefMinValue;
            string strDefFormat;
            HorizontalAlignment iDefAlign;
            bool bIsCode,bIsNChar,bIsPercent;

            GetDataTypeInfo4Edit(strDataType, out valueType, out iMaxInputLen, out strDefMaxValue, out strDefMinValue, out strDefFormat, out iDefAlign, out bIsCode, out bIsNChar,out bIsPercent);
            // A negative default length from GetDataTypeInfo4Edit is treated as an unrecognised
            // data type, and configuration stops with an error naming the field and type.
            if (iMaxInputLen < 0)
                throw new Exception("字段["+ strColumn + "]的数据类型[" + strDataType+ "]不正确，请检查。");

            ctl.TSValueType = valueType;
            // A configured MaxLength wins only when positive. For example, MaxLength 20 gives 20,
            // while 0 or -1 gives the type's default.
            ctl.MaxInputLength = (iMaxLength <= 0 ? iMaxInputLen : iMaxLength);
            ctl.MaxValue = (strMaxValue != "" ? strMaxValue : strDefMaxValue);
            ctl.MinValue = (strMinValue != "" ? strMinValue : strDefMinValue);
            ctl.Format = (strFormat != "" ? strFormat : strDefFormat);
            // An explicit TextAlign overrides the type default. Each HorizontalAlignment maps to
            // the vertically centred grid alignment, and any other value falls back to MiddleLeft.
            switch (textAlign == null ? iDefAlign : (HorizontalAlignment)textAlign)
            {
                case HorizontalAlignment.Left:
                    ctl.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
                case HorizontalAlignment.Right:
                    ctl.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                case HorizontalAlignment.Center:
                    ctl.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                default:
                    ctl.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
            }

            ctl.IsCode = bIsCode;
            ctl.IsNChar = bIsNChar;
            ctl.IsPercent = bIsPercent;
            ctl.IDColumnName = strIDColumn;
            ctl.CodeColumnName = strCodeColumn;
            ctl.TextColumnName = strTextColumn;

            // Cleared before anything is added, so applying the configuration again to the same
            // control does not pile up list columns.
            ctl.ListColumns.Clear();
            ctl.PromptReturnField = drField["PromptReturnField"].ToString().TrimEnd();
           
            //提示表单有的情况
            if (iPromptBizObjID > 0 || iNCodeClassID > 0)
            {
                infoExt = new TSDataGridViewColumnInfoExt();
                infoExt.PromptBizObjID = iPromptBizObjID;
                infoExt.NCodeClassID = iNCodeClassID;
            }

            // A configured TSListColumns is split on commas and each entry is trimmed before it is
            // added in order.
            if (strListColumns != "")
            {
                // These flags record whether the configured list already names ety or eua, so the
                // extra column below is not added twice.
                bool bAddItemModel = false;//必须加一个暗列使用
                bool bAddShortName = false;//必须加一个暗列使用
                foreach (string column in strListColumns.Split(new char[] { ',' }))
                {
                    string column2 = column.Trim();
                    ctl.ListColumns.Add(column2);

                    if (column2.Equals(ety, StringComparison.CurrentCultureIgnoreCase))
                        bAddItemModel = true;
                    if (column2.Equals(eua, StringComparison.CurrentCultureIgnoreCase))
                        bAddShortName = true;
                }

                // The three conditions form an else-if chain, so at most one extra column is
                // appended, and only when the list does not already hold it.
                if (TSPromptItemModel && iNCodeClassID == etz && !bAddItemModel)
                    ctl.ListColumns.Add(ety);
                else if (TSPromptCustomerShortName && iNCodeClassID == eub && !bAddShortName)
                    ctl.ListColumns.Add(eua);
                else if (TSPromptSupplierShortName && iNCodeClassID == euc && !bAddShortName)
                    ctl.ListColumns.Add(eua);
            }
           
            // The editor type picks the prompt button and focus/value members. Each text-like
            // branch calls SetTSTextBoxConfig after the prompt type is chosen.
            switch (editorType)
            {
                case ERPEditorTypes.Text:
                    ctl.TextBoxReadOnly = false;
                    // A plain text cell still gets a passive selection button when it has a prompt
                    // business object or a numeric value type.
                    if (iPromptBizObjID > 0  || enTSTextBoxValueType.Number == valueType)
                    {
                        ctl.PromptButtonType = enPromptButtonType.PassiveSelection;
                        SetTSTextBoxConfig(ctl);
                    }
                    else
                    {
                        ctl.PromptButtonType = enPromptButtonType.NoSelection;
                        SetTSTextBoxConfig(ctl);
                    }
                    break;
                // A prompt cell is read-only in its text box. Its value comes from the MultiTable
                // list when a business object is configured, otherwise from the ConstValue list.
                case ERPEditorTypes.Promption: //提示输入
                    if (iPromptBizObjID > 0)
                    {
                        ctl.PromptButtonType = enPromptButtonType.MultiTable;
                        SetTSTextBoxConfig(ctl);
                    }
                    else
                    {
                        ctl.PromptButtonType = enPromptButtonType.ConstValue;
                        SetTSTextBoxConfig(ctl);
                    }
                    ctl.TextBoxReadOnly = true;

                    // For prompt cells, unset focus members default to Text on both lost and got
                    // focus, and the stored value defaults to ID.
                    if (tslostFocus == enTSTextBoxMemberConfigType.Default)
                        ctl.LostFocusMember = enTSTextBoxMemberType.Text;
                    else
                        ctl.LostFocusMember = (enTSTextBoxMemberType)tslostFocus;
                    if (tsGetFocus == enTSTextBoxMemberConfigType.Default)
                        ctl.GetFocusMember = enTSTextBoxMemberType.Text;
                    else
                        ctl.GetFocusMember = (enTSTextBoxMemberType)tsGetFocus;

                    if(tsValueMember == enTSTextBoxMemberConfigType.Default)
                        ctl.ValueMember = enTSTextBoxMemberType.ID;
                    else
                        ctl.ValueMember = (enTSTextBoxMemberType)tsValueMember;

                    // Without configured list columns, the ID and text columns are used. Constant
                    // lists default them to ConstValue/ConstText, the column names
                    // GetNCodeTableBool produces. Example: with nothing configured and no business
                    // object, ListColumns becomes ["ConstValue", "ConstText"].
                    if (strListColumns == "")
                    {
                        if (iPromptBizObjID <= 0)//常数类需要加加
                        {
                            if (strIDColumn == "")
                                ctl.IDColumnName = strIDColumn = "ConstValue";

                            if (strTextColumn == "")
                                ctl.TextColumnName = strTextColumn = "ConstText";
                        }

                        if (strIDColumn != "")
                            ctl.ListColumns.Add(strIDColumn);
                        if (strTextColumn != "")
                            ctl.ListColumns.Add(strTextColumn);

                        // Boolean prompt fields get the built-in yes/no table as their data source
                        // and are forced to MiddleLeft, overriding the alignment chosen above.
                        if (strDataType == "t_Bool") //对于逻辑型，使用自行配置
                        {
                            ctl.DataSource = GetNCodeTableBool();
                            ctl.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        }
                    }
                    break;
                // Multi-choice keeps the text box editable. Its got-focus member defaults to Code
                // rather than Text, so the user edits codes.
                case ERPEditorTypes.MultiChoice: 
                    ctl.PromptButtonType = enPromptButtonType.MultiChoice;
                    ctl.TextBoxReadOnly = false;
                    SetTSTextBoxConfig(ctl);
                  
                    if (tslostFocus == enTSTextBoxMemberConfigType.Default)
                        ctl.LostFocusMember = enTSTextBoxMemberType.Text;
                    else
                        ctl.LostFocusMember = (enTSTextBoxMemberType)tslostFocus;
                    if (tsGetFocus == enTSTextBoxMemberConfigType.Default)
                        ctl.GetFocusMember = enTSTextBoxMemberType.Code;
                    else
                        ctl.GetFocusMember = (enTSTextBoxMemberType)tsGetFocus;
                    if (tsValueMember == enTSTextBoxMemberConfigType.Default)
                        ctl.ValueMember = enTSTextBoxMemberType.ID;
                    else
                        ctl.ValueMember = (enTSTextBoxMemberType)tsValueMember;

                    //strIDColumn是无法配置的，比如物料编码是( ItemID，ItemCode )，但该类型对应的列表为( ItemCode，ItemName ) 时，我们是无法知道ID在哪个字段上，无法匹配values的数据，
                    //逻辑上应该是按照id来匹配的，但由于静态业务对象的id配置原因无法实现，所以我们只能按照code是否存在来匹配values数据列，
                    //作用是：当填充数据时，如果列表中包含strCodeColumn or strIDColumn or strTextColumn 都可以被解析得到
                    if (strListColumns == "")
                    {
                        // As in the prompt case, configured list columns take precedence. Here the
                        // code and text columns are listed instead of the ID column, plus at most
                        // one extra column from the same else-if chain as above.
                        if (strCodeColumn != "")
                            ctl.ListColumns.Add(strCodeColumn);
                        if (strTextColumn != "")
                            ctl.ListColumns.Add(strTextColumn);
                        if (TSPromptItemModel && iNCodeClassID == etz)
                            ctl.ListColumns.Add(ety);
                        else if (TSPromptCustomerShortName && iNCodeClassID == eub)
                            ctl.ListColumns.Add(eua);
                        else if (TSPromptSupplierShortName && iNCodeClassID == euc)
                            ctl.ListColumns.Add(eua);
                    }
                    break;
                // MemoEdit sets only the button type and leaves TextBoxReadOnly as it was.
                case ERPEditorTypes.MemoEdit:
                    ctl.PromptButtonType = enPromptButtonType.MemoEdit;
                    SetTSTextBoxConfig(ctl);
                    break;
                // Any other editor type is left as an editable cell with no prompt settings.
                default:
                    ctl.TextBoxReadOnly = false;
                    break;
            }
        }

        /// <summary>
        /// Builds a new three-row constant list for boolean prompts. The blank first row allows "no
        /// value", followed by "1" and "0" with their display texts. Column names match the
        /// ConstValue/ConstText defaults used by the prompt branches. A fresh table is created on
        /// each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DataView GetNCodeTableBool()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ConstValue", typeof(string));
            table.Columns.Add("ConstText", typeof(string));

            DataRow row = table.NewRow();
            row["ConstValue"] = "";
            row["ConstText"] = "";
            table.Rows.Add(row);

            row = table.NewRow();
            row["ConstValue"] = "1";
            row["ConstText"] = "是";
            table.Rows.Add(row);

            row = table.NewRow();
            row["ConstValue"] = "0";
            row["ConstText"] = "否";
            table.Rows.Add(row);

            return table.DefaultView;
        }

        #region 列表页修改、快速新增

        /// <summary>
        /// Creates a grid text-box column configured from the field row. Name and DataPropertyName
        /// are both set to the field name, so the column binds to the data column of that name, and
        /// the caption becomes the header text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TSDataGridViewTextBoxColumn CreateNewColumn(DataRow drField, int? iEditorTypeOverride, out ZalveZa.Controls.TSDataGridViewColumnInfoExt infoExt)
        {
            TSDataGridViewTextBoxColumn newItemColumn = new TSDataGridViewTextBoxColumn();

            string strCaption;
            string strColumn;
            GetFieldInfo4Edit(newItemColumn, drField, iEditorTypeOverride, out infoExt, out strCaption, out strColumn);
            newItemColumn.HeaderText = strCaption;
            newItemColumn.Name = strColumn;
            newItemColumn.DataPropertyName = strColumn;
            return newItemColumn;
        }
        /// <summary>
        /// Applies the field configuration to a single existing cell. For constant or multi-table
        /// prompts, if the configured field name differs from strColumnName (compared ignoring
        /// case) and no extension object exists yet, one is created recording the configured field
        /// name as ConstantFieldName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCellProperties(TSDataGridViewTextBoxCell cell, string strColumnName, DataRow drField, int? iEditorTypeOverride,
            out ZalveZa.Controls.TSDataGridViewColumnInfoExt infoExt)
        {
            string strCaption;
            string strColumn;
            GetFieldInfo4Edit(cell, drField, iEditorTypeOverride, out infoExt, out strCaption, out strColumn);

            if (cell.PromptButtonType == enPromptButtonType.ConstValue || cell.PromptButtonType == enPromptButtonType.MultiTable)
            {
                if (String.Compare(strColumn, strColumnName, true) != 0 && infoExt == null)
                {
                    infoExt = new ZalveZa.Controls.TSDataGridViewColumnInfoExt();
                    infoExt.ConstantFieldName = strColumn;
                }
            }
        }
        #endregion

        #region 搜索输入框、批量修改输入框等
        /// <summary>
        /// Builds a standalone editor for search criteria or batch editing from one field row.
        /// CheckBox gives a TSCheckBox, Memo gives a TSRichTextBox with only name and caption set,
        /// and every other type gives a fully configured TSEditor. editorType reports the type
        /// finally chosen after all overrides and conversions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ITSEditor CreateNewEditor(DataRow drField, int? iEditorTypeOverride,
                bool bIsForCriteria, bool bFieldIsPKey, out ERPEditorTypes editorType)
        {

            string strField = drField["FieldName"].ToString().TrimEnd();

            // A DBNull TSLostFocusMember is taken to mean the field has no FieldEntity
            // configuration. The method throws before building anything.
            if (drField["TSLostFocusMember"] == DBNull.Value)
                throw new Exception(string.Format("字段[{0}]的 FieldEntity 配置不存在。", strField));

            editorType = ERPEditorTypes.Text;

            if (drField["ControlType"] != DBNull.Value)
                editorType = (ERPEditorTypes)Convert.ToInt32(drField["ControlType"]);

            string strDataType = "t_nDesc";
            if (drField["DataType"] != DBNull.Value)
                strDataType = drField["DataType"].ToString().TrimEnd();

            int iMaxLength = -1;
            if (drField["MaxLength"] != DBNull.Value)
                iMaxLength = Convert.ToInt32(drField["MaxLength"]);

            string strMaxValue = "";
            if (drField["MaxValue"] != DBNull.Value)
                strMaxValue = drField["MaxValue"].ToString().TrimEnd();

            string strMinValue = "";
            if (drField["MinValue"] != DBNull.Value)
                strMinValue = drField["MinValue"].ToString().TrimEnd();

            string strCaption = "";
            if (drField["FieldCaption"] != DBNull.Value)
                strCaption = drField["FieldCaption"].ToString().TrimEnd();

            string strFormat = "";
            if (drField["FormatString"] != DBNull.Value)
                strFormat = drField["FormatString"].ToString().TrimEnd();

            HorizontalAlignment? textAlign = null;
            if (drField["TextAlign"] != DBNull.Value)
                textAlign = (HorizontalAlignment)Convert.ToInt32(drField["TextAlign"]);

            bool hasPrompt = false;
            if (drField["HasPrompt"] != DBNull.Value)
                hasPrompt = Convert.ToBoolean(drField["HasPrompt"]);

            int iPromptBizObjID = -1;
            if (hasPrompt && drField["PromptBizObjID"] != DBNull.Value)
                iPromptBizObjID = Convert.ToInt32(drField["PromptBizObjID"]);

            int iNCodeClassID = -1;
            if (drField["NCodeClassID"] != DBNull.Value)
                iNCodeClassID = Convert.ToInt32(drField["NCodeClassID"]);


            enTSTextBoxMemberConfigType tslostFocus = (enTSTextBoxMemberConfigType)Convert.ToInt32(drField["TSLostFocusMember"]);
            enTSTextBoxMemberConfigType tsGetFocus = (enTSTextBoxMemberConfigType)Convert.ToInt32(drField["TSGetFocusMember"]);
            enTSTextBoxMemberConfigType tsValueMember = (enTSTextBoxMemberConfigType)Convert.ToInt32(drField["TSValueMember"]);

            string strIDColumn = drField["TSIDColumnName"].ToString().TrimEnd();
            string strCodeColumn = drField["TSCodeColumnName"].ToString().TrimEnd();
            string strTextColumn = drField["TSTextColumnName"].ToString().TrimEnd();
            string strListColumns = drField["TSListColumns"].ToString().TrimEnd();

            //判断是否需要覆盖字段数据表中的配置
            if (!bIsForCriteria && iEditorTypeOverride != null)
                editorType = (ERPEditorTypes)iEditorTypeOverride;

            if (editorType == ERPEditorTypes.Editor_Default)
            {
                if (strDataType == "t_Bool")
                    editorType = ERPEditorTypes.CheckBox;
                else
                    editorType = ERPEditorTypes.Text;
            }

            ITSEditor uiEditor;//TSEditorss or CheckBox
            //设置控件配置
            if (bIsForCriteria)
            {
                // In search mode a checkbox becomes a prompt list, so a boolean criterion can also
                // stay unset. A primary-key prompt becomes plain text, so the key can be typed
                // directly.
                if (editorType == ERPEditorTypes.CheckBox) //搜索框时将逻辑框变为下拉框
                    editorType = ERPEditorTypes.Promption;
                else if (bFieldIsPKey && editorType == ERPEditorTypes.Promption)
                    editorType = ERPEditorTypes.Text;

                //特殊设置，比如一些下拉的配置(需要覆盖，覆盖后，就使用了复选框)，搜索有限
                if (iEditorTypeOverride != null)  
                {
                    ERPEditorTypes _customType = (ERPEditorTypes)iEditorTypeOverride;
                    if (_customType != ERPEditorTypes.Editor_Default)
                        editorType = _customType;
                }
            }
            else //非搜索框，增加
            {
                // When not searching, only the primary-key demotion applies, since the override
                // was already taken into account.
                if (bFieldIsPKey && editorType == ERPEditorTypes.Promption)
                    editorType = ERPEditorTypes.Text;
            }
          

            // uiEditor is set in every branch of this switch, so the method returns null only if a
            // branch is added that leaves it unset.
            uiEditor = null;
            switch(editorType)
            {
                case ERPEditorTypes.CheckBox:
                {
                    TSCheckBox tsCheckBox = new TSCheckBox();
                    uiEditor = tsCheckBox;

                    uiEditor.Name = strField;
                    uiEditor.Caption = strCaption;
                }
                break;
                case ERPEditorTypes.Memo:
                {
                    TSRichTextBox tsRichTextBox = new TSRichTextBox();
                    uiEditor = tsRichTextBox;

                    tsRichTextBox.Name = strField;
                    tsRichTextBox.Caption = strCaption;
                }
                break;
                default:
                {
                    TSEditor tsEditor = new TSEditor();//常见的文本框
                    uiEditor = tsEditor;

                    uiEditor.Caption = strCaption;
                    uiEditor.Name = strField;

                    // The same data-type defaults as the grid path fill any value the row leaves
                    // empty; an unknown data type throws.
                    enTSTextBoxValueType valueType;
                    int iMaxInputLen;
                    string strDefMaxValue, strDefMinValue;
                    string strDefFormat;
                    HorizontalAlignment iDefAlign;
                    bool bIsCode, bIsNChar, bIsPercent;

                    GetDataTypeInfo4Edit(strDataType, out valueType, out iMaxInputLen, out strDefMaxValue, out strDefMinValue, out strDefFormat, out iDefAlign, out bIsCode, out bIsNChar, out bIsPercent); ;
                    if (iMaxInputLen < 0)
                        throw new Exception("字段[" + strField+ "]的数据类型[" + strDataType + "]不正确，请检查。");

                    tsEditor.CaptionValidation = strCaption;
                    tsEditor.TSValueType = valueType;
                    // Positive MaxLength wins; 0 or -1 takes the type's default length.
                    tsEditor.MaxLength = (iMaxLength <= 0 ? iMaxInputLen : iMaxLength);
                    tsEditor.MaxValue = (strMaxValue != "" ? strMaxValue : strDefMaxValue);
                    tsEditor.MinValue = (strMinValue != "" ? strMinValue : strDefMinValue);
                    tsEditor.FormatString = (strFormat != "" ? strFormat : strDefFormat);
                    tsEditor.TextAlign = (textAlign== null ? iDefAlign : (HorizontalAlignment)textAlign) ;
                    tsEditor.IsCode = bIsCode;
                    tsEditor.IsNChar = bIsNChar;
                    tsEditor.IsPercent = bIsPercent;
                    tsEditor.IDColumnName = strIDColumn;
                    tsEditor.CodeColumnName = strCodeColumn;
                    tsEditor.TextColumnName = strTextColumn;
                    tsEditor.PromptBizObjID = iPromptBizObjID;
                    tsEditor.NCodeClassID = iNCodeClassID;
                    tsEditor.PromptReturnField = drField["PromptReturnField"].ToString().TrimEnd();

                    //ListColumns 只是作为界面上提示信息使用，值类型仍然以BizObj上说明为准，无法再变量类型
                    if (strListColumns != "")
                    {
                        bool bAddItemModel = false;//必须加一个暗列使用
                        bool bAddShortName = false;//必须加一个暗列使用
                        foreach (string column in strListColumns.Split(new char[] { ',' }))
                        {
                            string column2 = column.Trim();
                            tsEditor.ListColumns.Add(column2);

                            // This else-if means a column that matches ety is not also tested
                            // against eua.
                            if (column2.Equals(ety, StringComparison.CurrentCultureIgnoreCase))
                                bAddItemModel = true;
                            else if (column2.Equals(eua, StringComparison.CurrentCultureIgnoreCase))
                                bAddShortName = true;
                        }

                        // These are independent ifs, unlike the grid path's else-if chain, so more
                        // than one extra column can be appended when several flags and class IDs
                        // match.
                        if (TSPromptItemModel && iNCodeClassID == etz && !bAddItemModel)
                            tsEditor.ListColumns.Add(ety);
                        if (TSPromptCustomerShortName && iNCodeClassID == eub && !bAddShortName)
                            tsEditor.ListColumns.Add(eua);
                        if (TSPromptSupplierShortName && iNCodeClassID == euc && !bAddShortName)
                            tsEditor.ListColumns.Add(eua);
                    }

                    switch (editorType)
                    {
                        case ERPEditorTypes.Text:
                            tsEditor.TextBoxReadOnly = false;
                            // A primary key never gets the passive selection button, even when a
                            // prompt business object is configured.
                            if (iPromptBizObjID > 0 && !bFieldIsPKey)
                                tsEditor.PromptButtonType = enPromptButtonType.PassiveSelection;
                            break;
                        // Prompt editors are read-only text boxes. Unset focus members default to
                        // Text, and the value member defaults to ID.
                        case ERPEditorTypes.Promption: //提示输入
                            if (iPromptBizObjID > 0)
                                tsEditor.PromptButtonType = enPromptButtonType.MultiTable;
                            else
                                tsEditor.PromptButtonType = enPromptButtonType.ConstValue;

                            tsEditor.TextBoxReadOnly = true;
                            if (tslostFocus == enTSTextBoxMemberConfigType.Default)
                                tsEditor.LostFocusMember = enTSTextBoxMemberType.Text;
                            else
                                tsEditor.LostFocusMember = (enTSTextBoxMemberType)tslostFocus;
                            if (tsGetFocus == enTSTextBoxMemberConfigType.Default)
                                tsEditor.GetFocusMember = enTSTextBoxMemberType.Text;
                            else
                                tsEditor.GetFocusMember = (enTSTextBoxMemberType)tsGetFocus;
                            if (tsValueMember == enTSTextBoxMemberConfigType.Default)
                                tsEditor.ValueMember = enTSTextBoxMemberType.ID;
                            else
                                tsEditor.ValueMember = (enTSTextBoxMemberType)tsValueMember;

                            // With no configured list and no business object, ID and text columns
                            // default to ConstValue/ConstText, and the block after this one lists
                            // only the text column. Example: an empty configuration gives
                            // ListColumns ["ConstText"]. A business object instead lists its ID
                            // and text columns.
                            if (strListColumns == "")
                            {
                                if (iPromptBizObjID <= 0)
                                {
                                    if (strIDColumn == "")
                                        tsEditor.IDColumnName = strIDColumn = "ConstValue";

                                    if (strTextColumn == "")
                                        tsEditor.TextColumnName = strTextColumn = "ConstText";
                                }
                                else
                                {
                                    if (strIDColumn != "")
                                        tsEditor.ListColumns.Add(strIDColumn);

                                    if (strTextColumn != "")
                                        tsEditor.ListColumns.Add(strTextColumn);
                                }
                            }

                            //业务对象的都配置好BizObj上，非业务对象应该提供该字段
                            if (iPromptBizObjID <= 0 && strListColumns == "")
                            {
                                if (strTextColumn != "")
                                    tsEditor.ListColumns.Add(strTextColumn);
                            }

                            // A business-object prompt that ends up with no list columns is
                            // reported as a configuration error. The editor is still returned.
                            if (iPromptBizObjID > 0 && tsEditor.ListColumns.Count == 0)
                                DevErrorPrompt(string.Format("Field( {0} ) Config error: {1}   please config TSTextColumnName,TSCodeColumnName,TSIDColumnName,TSListColumns of the bizobj({2}).",strField, Environment.NewLine,iPromptBizObjID));

                            break;
                        case ERPEditorTypes.MultiChoice: //一般是成对多选(ref TSMultiChoice)
                            tsEditor.PromptButtonType = enPromptButtonType.MultiChoice;
                            tsEditor.TextBoxReadOnly = false;
                            // Multi-choice input is forced to upper case. The got-focus member
                            // defaults to Code and the value member to ID.
                            tsEditor.CharacterCasing = CharacterCasing.Upper; //如果是字母，统一调整为大写
                            if (tslostFocus == enTSTextBoxMemberConfigType.Default)
                                tsEditor.LostFocusMember = enTSTextBoxMemberType.Text;
                            else
                                tsEditor.LostFocusMember = (enTSTextBoxMemberType)tslostFocus;
                            if (tsGetFocus == enTSTextBoxMemberConfigType.Default)
                                tsEditor.GetFocusMember = enTSTextBoxMemberType.Code;
                            else
                                tsEditor.GetFocusMember = (enTSTextBoxMemberType)tsGetFocus;
                            if (tsValueMember == enTSTextBoxMemberConfigType.Default)
                                tsEditor.ValueMember = enTSTextBoxMemberType.ID;
                            else
                                tsEditor.ValueMember = (enTSTextBoxMemberType)tsValueMember; ;


                            //strIDColumn是无法配置的，比如物料编码是( ItemID，ItemCode )，但该类型对应的列表为( ItemCode，ItemName ) 时，我们是无法知道ID在哪个字段上，无法匹配values的数据，
                            //逻辑上应该是按照id来匹配的，但由于静态业务对象的id配置原因无法实现，所以我们只能按照code是否存在来匹配values数据列，
                            //作用是：当填充数据时，如果列表中包含strCodeColumn or strIDColumn or strTextColumn 都可以被解析得到
                            if (strListColumns == "")
                            {
                                if (strCodeColumn != "")
                                    tsEditor.ListColumns.Add(strCodeColumn);
                                if (strTextColumn != "")
                                    tsEditor.ListColumns.Add(strTextColumn);

                                if (TSPromptItemModel && iNCodeClassID == etz)
                                    tsEditor.ListColumns.Add(ety);
                                if (TSPromptCustomerShortName && iNCodeClassID == eub)
                                    tsEditor.ListColumns.Add(eua);
                                if (TSPromptSupplierShortName && iNCodeClassID == euc)
                                    tsEditor.ListColumns.Add(eua);
                            }
                            break;
                        // Checkbox and memo never reach here, so this only covers other editor
                        // types, which get an editable text box with no prompt settings.
                        default:
                            tsEditor.TextBoxReadOnly = false;
                            break;
                    }
                }
                break;
            }
            return uiEditor;
        }
        #endregion

        /// <summary>
        /// Loads field-configuration rows for the given field names through the ERP_FieldEntity_Get
        /// procedure, passing the current user's data ID and the connection string. ParseDBReturn
        /// receives the error outputs before the view is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataView GetFieldEntityConfig(string fieldNames)
        {
            int iSuccessRows = 0;
            enDataProxyError iError = default(enDataProxyError);
            string strMsg = "";
            int lErrorNo = 0;
            // Single quotes in fieldNames are doubled so the value stays inside its quoted
            // literal. A null fieldNames is formatted by string.Format as an empty string, so ''
            // is passed.
            string strSql = string.Format("exec ERP_FieldEntity_Get {0},'{1}','{2}'", WSHelper.CurrentToken.PowerData_ID_User,WSHelper.strConn, fieldNames == null ? null : fieldNames.Replace("'", "''"));
            // The row count, error code, message and error number come back through the ref
            // arguments. They are then handed on as a group to ParseDBReturn.
            DataView objDataView = WSSynCaller.DirectQuery(strSql, "", ref iSuccessRows, ref iError, ref strMsg, ref lErrorNo);

            ParseDBReturn(lErrorNo, iError, strMsg);//报错
            return objDataView;
        }
        #region 多行输入框的数据存储表名称

        /// <summary>
        /// Builds a name from the business object, spType, NCodeClassID, custom table name and
        /// input type, joined by underscores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeMultiInputTableName(int bizObjID, int spType, int iNCodeClassID, string strDPCustomTableName, enMultiInputType multiInputType)
        {
            // A spType of 0 or less yields an empty name, and no other argument is used.
            if (spType <= 0)
                return "";
            // Underscores inside the custom name become "×", so the only underscores in the result
            // are the separators. Example: (12, 3, -1, "A_B", t) gives "12_3_-1_A×B_" followed by
            // the integer value of t. A null or empty custom name leaves an empty segment between
            // two underscores.
            return string.Concat(bizObjID, "_", spType, "_", iNCodeClassID, "_", string.IsNullOrEmpty(strDPCustomTableName) ? "" : strDPCustomTableName.Replace("_","×"), "_", ((int)multiInputType));
        }
        /// <summary>
        /// Shorthand for the five-argument overload with enMultiInputType.Insert as the input type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MakeMultiInputTableName(int bizObjID,int spType,int iNCodeClassID, string strDPCustomTableName)
        {
            return MakeMultiInputTableName(bizObjID, spType, iNCodeClassID, strDPCustomTableName, enMultiInputType.Insert);
        }
        #endregion
    }
}
