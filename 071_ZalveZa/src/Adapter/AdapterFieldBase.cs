/*
 * Builds and runs a page's field editors from configuration tables. CreateEditorAuto reads
 * FieldConfig and GroupConfig, creates an editor for each field visible in the current status
 * (plus a second editor named with a TO suffix for range fields), lays them on a grid through the
 * abstract CreateGroupControl and PlaceControl, and keys them by name in _Editors. SetFieldsValue
 * and ReadFieldsValue then move values between a DataRow and those editors, ChangeFieldsStatus
 * reapplies per-status visibility and read-only flags, and ValidateFields checks editable editors.
 * The main steps first go to an optional plugin, which may set Handled to replace the default
 * On... method, and editor events drive formula recalculation, field rights and prompt relations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 组件整体适配类
    /// </summary>
    public abstract class AdapterFieldBase : ZalveZa.IAdapter.IAdapterField
    {
        protected const string MC_strVersionFieldName = "BillVersion";
        protected const string MC_strVersionDoneFieldName = "BillVersionDone";

        /// <summary>
        /// Field names that CreateEditorAuto and Reset4Confirm force to read-only, whatever the
        /// page status or the configuration says.
        /// </summary>
        protected const string MC_strChangedByFieldName = "ChangedBy";
        protected const string MC_strChangeTimeFieldName = "ChangeTime";

        /// <summary>
        /// Holds the args given to Init; almost every property and method reads through it, so Init
        /// must run before anything else or the first access throws a NullReferenceException.
        /// </summary>
        private ZalveZa.IAdapter.IAdapterFieldInitArgs _IAdapterFieldInitArgs;
        /// <summary>
        /// Set at the end of CreateEditorAuto to the GroupSeq of the last visible field, which is
        /// not a count of groups; it is -1 when no field is visible and 0 before creation.
        /// ResetPageStatus asks the subclass to relayout groups only when it is above zero.
        /// </summary>
        private int _GroupCount;
        /// <summary>
        /// Key is the editor's Name as set by WinFunction.CreateNewEditor; range end editors are
        /// stored under their name plus TO. Emptied and refilled by each CreateEditorAuto call.
        /// </summary>
        private Dictionary<string, ITSEditor> _Editors;        //通过编辑器名称获得编辑器控件, 保存所有的编辑框
        /// <summary>
        /// Formula dependencies: key is a field with a formula, value is the comma-split
        /// ExpRelateFields list. Created lazily, so it stays null when no field has a formula;
        /// getGroupFlagByFieldName searches it in reverse, from a related field to the formula
        /// fields that use it.
        /// </summary>
        private Dictionary<string, List<string>> _GroupFX; //每个含字段公式的字段所关联的字段
        /// <summary>
        /// Formula text per formula field, with the same keys as _GroupFX; both are filled together
        /// in CreateEditorAuto, so any _GroupFX key also has an entry here.
        /// </summary>
        private Dictionary<string, string> _GroupFlag; //每个含字段公式的字段对应的计算公式

        /// <summary>
        /// Optional plugin; when null every hook is skipped and the default On... method always
        /// runs.
        /// </summary>
        internal ZalveZa.Plugin.PluginEdit pluginEdit;
        //是否在画面项目输入框中输入了信息，供系统检查用户是否在输入了信息，而不点保存后退出系统
        private bool _isInputChanged = false;

        /// <summary>
        ///
        /// </summary>
        public AdapterFieldBase()
        {
            // Only the editor map is created here; _GroupFX and _GroupFlag stay null until a field
            // with related formula fields is met.
            _Editors = new Dictionary<string, ITSEditor>(); //通过编辑器名称获得编辑器控件, 保存所有的编辑框
        }

        /// <summary>
        /// 初始化 IAdapterFieldInitArgs，各子类也可能有独自的写法
        /// </summary>
        /// <param name="args"></param>
        public virtual void Init(ZalveZa.IAdapter.IAdapterFieldInitArgs args)
        {
            // Keeps the args object itself, so later writes to its PageStatus and to rows of its
            // FieldConfig table are visible through the same object the caller passed in.
            _IAdapterFieldInitArgs = args;
            pluginEdit = args.PluginEdit;
        }

        /// <summary>
        /// 业务对象参数存储
        /// </summary>
        public StringDict PageParms
        {
            get
            {
                // Page parameters take precedence over the configured DefaultValue wherever this
                // class fills an editor, a record field or a prompt parameter.
                return _IAdapterFieldInitArgs.PageParms;
            }
        }

        /// <summary>
        /// 表示层对象控制器
        /// </summary>
        public ZalveZa.Presentation.PresentationEdit Presentation
        {
            get
            {
                return _IAdapterFieldInitArgs.Presentation;
            }
        }

        /// <summary>
        /// Group 表
        /// </summary>
        protected DataTable GroupConfigTable
        {
            get
            {
                // Rows carry GroupSeq and GroupName; CreateEditorAuto filters this table's
                // DefaultView by GroupSeq to title each group control.
                return _IAdapterFieldInitArgs.GroupConfig;
            }
        }

        /// <summary>
        /// Field 表
        /// </summary>
        protected DataTable FieldConfigTable
        {
            get
            {
                // One row per field. Besides configuration columns, ReadFieldsValue writes Value,
                // ValueTo and ListText back into it and SetEditorValue may overwrite DefaultValue,
                // so the table also carries runtime state.
                return _IAdapterFieldInitArgs.FieldConfig;
            }
        }

        /// <summary>
        /// 基础画面的状态
        /// </summary>
        protected string PageStatus
        {
            get
            {
                return _IAdapterFieldInitArgs.PageStatus;
            }
        }

        /// <summary>
        /// 主键
        /// </summary>
        protected string PKey
        {
            get
            {
                // CreateEditorAuto compares each field name with this key name to tell
                // WinFunction.CreateNewEditor which editor belongs to the key field.
                return _IAdapterFieldInitArgs.PKey;
            }
        }

        /// <summary>
        /// 主编辑器的 Record Row
        /// </summary>
        private DataRow MTRecordDR
        {
            get
            {
                // Null when no presentation is attached; SetFieldsValueBySpOut and the prompt
                // handlers check for null before reading the main record.
                if (this.Presentation != null)
                    return this.Presentation.MTRecordDR;
                else
                    return null;
            }
        }

        #region 接口成员实现

        /// <summary>
        /// 设置编辑器的初始值
        /// </summary>
        /// <param name="drRecord"></param>
        public void SetFieldsValue(DataRow drRecord)
        {
            // The args carry the record together with a delegate to OnSetFieldsValue, so the
            // plugin receives both the data and the default routine.
            ZalveZa.Plugin.PlgSetFieldsValueEventArgs plgSetFieldsValueEventArgs = new ZalveZa.Plugin.PlgSetFieldsValueEventArgs(drRecord, new ZalveZa.Plugin.SetFieldsValueMethod(this.OnSetFieldsValue));

            if (pluginEdit != null)
            {
                this.pluginEdit.OnBeforeSetFieldsValue(plgSetFieldsValueEventArgs);
            }

            // When the plugin sets Handled, both the default fill and the reset of the
            // input-changed state are skipped.
            if (plgSetFieldsValueEventArgs.Handled)
                return;

            this.OnSetFieldsValue(plgSetFieldsValueEventArgs);
        }

        /// <summary>
        /// 根据数据设置编辑器的输入初始值
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            DataRow drRecord = e.DataRecord;
            DataTable table;
            int i, iColumn;
            DataRow drFieldConfig;
            string sFieldName;
            ITSEditor editor;
            string sInitCodeCol, sInitIDCol, sInitTextCol;

            // A null record leaves every editor as it is, but the input-changed state is still
            // cleared at the end.
            if (drRecord != null)
            {
                table = drRecord.Table;

                // Walks config rows, not record columns: a field is filled only when the record
                // has a column of that name and an editor exists, so invisible fields and extra
                // record columns are ignored.
                iColumn = this.FieldConfigTable.Rows.Count;
                for (i = 0; i < iColumn; i++)
                {
                    drFieldConfig = this.FieldConfigTable.Rows[i];

                    sFieldName = drFieldConfig["FieldName"].ToString().TrimEnd();
                    if (!table.Columns.Contains(sFieldName))
                        continue;
                    editor = this.GetEditor(sFieldName);
                    if (editor == null)
                        continue;

                    // Names of further record columns holding the ID, code and display text for
                    // prompt-style editors; they go to AssignEditorValue unchanged, next to the
                    // field value itself.
                    sInitIDCol = drFieldConfig["TSInitIDColumn"].ToString().TrimEnd();
                    sInitCodeCol = drFieldConfig["TSInitCodeColumn"].ToString().TrimEnd();
                    sInitTextCol = drFieldConfig["TSInitTextColumn"].ToString().TrimEnd();

                    CommonFuntion.AssignEditorValue(editor, drRecord,
                        drRecord[sFieldName], sInitIDCol, sInitCodeCol, sInitTextCol);
                }

                // Mirrors the record's IsRedBill flag on the two toggle buttons so exactly one of
                // them is checked; skipped when the page has no red bills or the record lacks the
                // column. Convert.ToBoolean throws on a DBNull value.
                if (this.Presentation.HasRedBill && table.Columns.Contains("IsRedBill"))
                {
                    bool isRedBill = Convert.ToBoolean(drRecord["IsRedBill"]);
                    this.Presentation.AdapterButton.SetButtonChecked("BillBlue", !isRedBill);
                    this.Presentation.AdapterButton.SetButtonChecked("BillRed", isRedBill);
                }
            }

            // Runs last so values loaded from the record are not counted as user input.
            ResetInputUnChanged();
        }

        /// <summary>
        /// 标记编辑框的输入发生了修改
        /// </summary>
        /// <returns>false 表示没有修改；true 表示发生了修改</returns>
        public bool IsInputChanged()
        {
            // True once a non-read-only editor has raised TextChanged or ValueChangedByEdit since
            // the last ResetInputUnChanged.
            return _isInputChanged;
        }

        /// <summary>
        /// 初始化_editors中的编辑器信息 之后每个编辑器输入发生变化 会修改编辑器信息 代表输入发生了修改
        /// </summary>
        public void ResetInputUnChanged()
        {
            // Clears the page-level flag and, for TSTextBox editors only, their own per-editor
            // changed state; other editor kinds keep theirs.
            _isInputChanged = false;

            foreach (System.Collections.Generic.KeyValuePair<string, ITSEditor> de in _Editors)
            {
                if (de.Value is TSTextBox)
                    ((TSTextBox)de.Value).ResetValueChangedByEdit();
            }
        }

        /// <summary>
        /// Attached to TextChanged and ValueChangedByEdit of every start and end editor. Changes on
        /// read-only editors, such as programmatic fills of locked fields, do not count, and
        /// senders that are not ITSEditor are ignored.
        /// </summary>
        private void OnValueChangedByEdit(object sender, EventArgs e)
        {
            ITSEditor editor = sender as ITSEditor;
            if (editor == null) return;
            if (!editor.ReadOnly)
            {
                _isInputChanged = true;
            }
        }

        /// <summary>
        /// 读取编辑器的输入信息
        /// </summary>
        /// <param name="drRecord"></param>
        public void ReadFieldsValue(ref DataRow drRecord)
        {
            // The record is passed by ref because the default routine builds a new row when given
            // null; the args' final DataRecord, whether set by the plugin or by the default, is
            // handed back to the caller.
            ZalveZa.Plugin.PlgReadFieldsValueEventArgs plgReadFieldsValueEventArgs = new ZalveZa.Plugin.PlgReadFieldsValueEventArgs(drRecord, new ZalveZa.Plugin.ReadFieldsValueMethod(this.OnReadFieldsValue));

            if (pluginEdit != null)
            {
                this.pluginEdit.OnBeforeReadFieldsValue(plgReadFieldsValueEventArgs);
            }

            if (plgReadFieldsValueEventArgs.Handled)
            {
                drRecord = plgReadFieldsValueEventArgs.DataRecord;
                return;
            }

            this.OnReadFieldsValue(plgReadFieldsValueEventArgs);
            drRecord = plgReadFieldsValueEventArgs.DataRecord;
        }

        /// <summary>
        /// 读取编辑器的输入信息
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            // With no record supplied, a one-row scratch table is built and columns are added as
            // fields are met, so the resulting row holds only configured fields.
            DataRow drRecord = e.DataRecord;
            DataTable t4Validation;
            if (drRecord == null)
            {
                t4Validation = new DataTable();
                drRecord = t4Validation.NewRow();
                t4Validation.Rows.Add(drRecord);
            }
            else
            {
                t4Validation = drRecord.Table;
            }

            int i,
                iColumn = this.FieldConfigTable.Rows.Count;

            DataRow drFieldConfig;
            string sFieldName, sFieldNameTo;
            bool isVisible;
            string sFieldType;
            ITSEditor editor, editorTo;
            object objValue;
            string sValue;

            for (i = 0; i < iColumn; i++)
            {
                drFieldConfig = this.FieldConfigTable.Rows[i];

                sFieldName = drFieldConfig["FieldName"].ToString().TrimEnd();
                isVisible = Convert.ToBoolean(drFieldConfig["Visibility"]);
                sFieldType = drFieldConfig["DataType"].ToString().TrimEnd();

                //获得控件的值
                editor = this.GetEditor(sFieldName);
                // A field gets a column when it has an editor or its Visibility flag is set; a
                // visible field without an editor still contributes a value from page parameters
                // or its default.
                if (editor != null || isVisible)
                {
                    // A new column is typed from the configured DataType through
                    // DbType.GetSystemType; an existing column keeps its own type.
                    if (!t4Validation.Columns.Contains(sFieldName))
                        t4Validation.Columns.Add(sFieldName, CYSAREX.Data.Contants.DbType.GetSystemType(sFieldType));

                    if (editor != null)
                    {
                        // Value4DB goes to both the record and the config row, and the editor's
                        // display text to ListText, so later readers of FieldConfig see the
                        // current input.
                        drRecord[sFieldName] = editor.Value4DB;
                        drFieldConfig["Value"] = editor.Value4DB;
                        drFieldConfig["ListText"] = editor.Text;
                    }
                    else
                    {
                        //没有编辑器的字段，取画面参数或默认值
                        if (PageParms.ContainsKey(sFieldName))
                        {
                            objValue = PageParms[sFieldName];
                        }
                        else
                        {
                            objValue = drFieldConfig["DefaultValue"];
                        }

                        // Only non-DBNull, non-blank values are converted by ConvertStrObjToVarObj
                        // and written to the record; a blank one leaves the record cell as it was.
                        // The config row gets the raw value either way, e.g. a DefaultValue of two
                        // spaces leaves the cell untouched but is stored in Value and ListText.
                        if (objValue != DBNull.Value)
                        {
                            sValue = objValue.ToString().TrimEnd();
                            if (sValue.Trim() != "")
                                drRecord[sFieldName] = WinFunction.ConvertStrObjToVarObj(sValue);
                        }
                        drFieldConfig["Value"] = objValue;
                        drFieldConfig["ListText"] = objValue;
                    }
                }

                //由DataTable中增加一个字段IsRedBill，来记录单据是否是负单
                if (this.Presentation.HasRedBill)
                {
                    // Adds IsRedBill as a byte column when absent and stores
                    // Presentation.IsRedBill. Since this sits inside the field loop it is written
                    // once per config row, and not at all when FieldConfig has no rows.
                    if (!t4Validation.Columns.Contains("IsRedBill"))
                        t4Validation.Columns.Add("IsRedBill", typeof(byte));
                    drRecord["IsRedBill"] = this.Presentation.IsRedBill;  //设置负单
                }

                //区间字段的截止值
                if (!Convert.ToBoolean(drFieldConfig["ShowEditorTo"]))
                    continue;

                // A range field with ShowEditorTo also reads an end value into a column named
                // after the field plus TO, e.g. BillDate gives BillDateTO, typed like the start
                // column and added even when no end editor exists.
                sFieldNameTo = sFieldName + "TO";
                if (!t4Validation.Columns.Contains(sFieldNameTo))
                    t4Validation.Columns.Add(sFieldNameTo, CYSAREX.Data.Contants.DbType.GetSystemType(sFieldType));

                editorTo = this.GetEditor(sFieldNameTo);
                if (editorTo == null)
                    continue;

                // The end value goes to the record and to ValueTo; ListText keeps the start
                // editor's text.
                drRecord[sFieldNameTo] = editorTo.Value4DB;
                drFieldConfig["ValueTo"] = editorTo.Value4DB;
            }

            // Hands the possibly new row back through the args so ReadFieldsValue can return it to
            // its caller.
            e.DataRecord = drRecord;
        }

        #endregion

        #region IAdapterField 接口成员

        /// <summary>
        /// 组个数
        /// </summary>
        public int GetGroupCount()
        {
            // Returns _GroupCount as set by CreateEditorAuto: the last visible field's GroupSeq,
            // or 0 before any creation.
            return _GroupCount;
        }

        /// <summary>
        /// 按照编辑器名称返回编辑器内容
        /// </summary>
        /// <param name="strFieldName">编辑器名称</param>
        /// <returns>编辑器对应数据表中的数据</returns>
        public object GetEditorValue(string strFieldName)
        {
            // Returns DBNull.Value rather than null for unknown names, so the result can be stored
            // into a DataRow directly; formula evaluation reads related field values through this
            // method.
            ITSEditor editor = this.GetEditor(strFieldName);

            if (editor != null)
            {
                return editor.Value4DB;
            }
            else
            {
                return DBNull.Value;
            }

        }

        /// <summary>
        /// 返回编辑框对应到数据表中的数据类型
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public Type GetFieldType(string strFieldName)
        {
            // The name is placed inside a quoted DataTable filter and the first matching row's
            // DataType is mapped to a CLR type; null when the field is not configured.
            DataRow[] drFields = this.FieldConfigTable.Select("FieldName='" + strFieldName + "'");
            if (drFields.Length > 0)
            {
                return CYSAREX.Data.Contants.DbType.GetSystemType(drFields[0]["DataType"].ToString().TrimEnd());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 按照编辑器名称设置编辑器值
        /// </summary>
        /// <param name="strFieldName">编辑器ID</param>
        /// <param name="objValue"></param>
        public void SetEditorValue(string strFieldName, object objValue)
        {
            // Writes straight to the editor when one exists; otherwise the value is parked in the
            // config's DefaultValue, where ReadFieldsValue and the prompt handlers pick it up
            // later for fields without an editor.
            ITSEditor editor = this.GetEditor(strFieldName);
            if (editor != null)
            {
                editor.Value4DB = objValue;
            }
            else
            {
                //主要解决没有编辑器却要对字段初始化的需求
                DataView dataView = new System.Data.DataView(_IAdapterFieldInitArgs.FieldConfig);
                try
                {
                    // Exactly one matching config row with Visibility set must exist; zero or
                    // several rows end in a developer error prompt and the value is dropped.
                    dataView.RowFilter = string.Format("FieldName='{0}' and Visibility<>0", strFieldName);
                    if (dataView.Count == 1)
                    {
                        dataView[0]["DefaultValue"] = objValue;
                    }
                    else
                    {
                        WinFunction.DevErrorPrompt("Program error:" + Environment.NewLine
                            + "Try SetEditorValue( FieldName = " + strFieldName + " ), "
                            + "but editor does not exists and "
                            + "the FieldConfig does not config the field with Visibility<>0.");
                    }
                }
                finally
                {
                    // The view only filters; the write through dataView[0] lands in the
                    // FieldConfig row itself, which outlives the disposed view.
                    if (dataView != null)
                        dataView.Dispose();
                }
            }
        }

        /// <summary>
        /// 设置指定编辑器的可用性
        /// </summary>
        /// <param name="strFieldName">控件名</param>
        /// <param name="bReadOnly">是否不可编辑</param>
        public void SetEditorReadOnly(string strFieldName, bool bReadOnly)
        {
            // Unknown names are ignored. When field rights are attached to the editor,
            // Editor_ReadOnlyChanged reapplies them, so clearing ReadOnly does not unlock a field
            // the user has no edit right for.
            ITSEditor editor = this.GetEditor(strFieldName);
            if (editor != null)
            {
                editor.ReadOnly = bReadOnly;
            }
        }

        /// <summary>
        /// 按照编辑器名称返回编辑器
        /// </summary>
        /// <param name="strEditorName">TextBox 名称</param>
        /// <returns></returns>
        public ITSEditor GetEditor(string strEditorName)
        {
            // Exact, case-sensitive lookup by editor name; returns null instead of throwing when
            // absent, and every caller here checks for null.
            if (_Editors.ContainsKey(strEditorName))
            {
                return _Editors[strEditorName];
            }
            else
            {
                return null;
            }
        }

        #endregion

        //创建组,添加到相应的父容器中
        /// <summary>
        /// 创建组
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="groupIndex"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="columnSpan"></param>
        /// <param name="rowSpan"></param>
        public abstract void CreateGroupControl(
            string groupName,
            int groupIndex,
            int column,
            int row,
            int columnSpan,
            int rowSpan);

        /// <summary>
        /// 创建新的编辑框
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="fieldName"></param>
        /// <param name="isToEditor"></param>
        /// <param name="groupIndex"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="columnSpan"></param>
        /// <param name="rowSpan"></param>
        public abstract void PlaceControl(
            Control ctrl,
            string fieldName,
            bool isToEditor,
            int groupIndex,
            int column,
            int row,
            int columnSpan,
            int rowSpan);

        /// <summary>
        /// 控制器中指定了第几个组Expanded
        /// </summary>
        public abstract void ExpandGroup(int iGroupSeq);

        /// <summary>
        /// 控制器中指定了第几个组Collapsed
        /// </summary>
        public abstract void CollapseGroup(int iGroupSeq);

        /// <summary>
        /// 改变所有Group动态高度的方法
        /// </summary>
        protected abstract void ResetEditorVisibleByGroup();

        /// <summary>
        /// 子类实现，用于编辑页面SuspendLayout
        /// </summary>
        protected internal abstract void PageSuspendLayout();

        /// <summary>
        /// 子类实现，用于编辑页面ResumeLayout
        /// </summary>
        protected internal abstract void PageResumeLayout(bool performLayout);

        /// <summary>
        /// 用于resetlist将编辑框数据清空
        /// </summary>
        public virtual void ClearFieldsValue4Copy()
        {
            // Only fields flagged NeedClear that have an editor are reset. The new value comes
            // from page parameters first, then a non-blank DefaultValue, else DBNull; e.g. a
            // NeedClear field with no parameter and an empty DefaultValue becomes DBNull.
            int i,
              iRows = _IAdapterFieldInitArgs.FieldConfig.Rows.Count;

            DataRow drField;
            string sFieldName;
            ITSEditor editor;
            string sDefaultValue;
            for (i = 0; i < iRows; i++)
            {
                drField = (DataRow)_IAdapterFieldInitArgs.FieldConfig.Rows[i];

                if (!Convert.ToBoolean(drField["NeedClear"]))
                    continue;

                sFieldName = drField["FieldName"].ToString().TrimEnd();
                editor = this.GetEditor(sFieldName);

                if (editor == null)
                {
                    continue;
                }

                if (this.PageParms.ContainsKey(sFieldName))
                {
                    editor.Value4DB = PageParms[sFieldName];
                    continue;
                }

                sDefaultValue = drField["DefaultValue"].ToString().TrimEnd();
                if (sDefaultValue.Trim() != "")
                {
                    editor.Value4DB = WinFunction.ConvertStrObjToVarObj(sDefaultValue);
                }
                else
                {
                    editor.Value4DB = DBNull.Value;
                }
            }

            // Cleared values count as untouched input, and the plugin is notified afterwards so it
            // can adjust the copied page.
            this.ResetInputUnChanged();

            if (pluginEdit != null)
                this.pluginEdit.OnAfterClearFieldsValue4Copy(EventArgs.Empty);
        }

        /// <summary>
        /// 根据存储过程输出参数的值设置主记录和编辑框的值
        /// </summary>
        /// <param name="drRecord"></param>
        void IAdapterField.SetFieldsValueBySpOut(DataRow drRecord)
        {
            // Each column of the given row is an output parameter whose name minus its first
            // character is the field name, e.g. column xQty updates field Qty; a one-character
            // column name maps to an empty field name.
            string sFieldName, sItemInStoreValue;
            ITSEditor editor;

            DataTable dtPreRecords = drRecord.Table;
            DataTable dtMTRecord = null;
            if (this.MTRecordDR != null)
                dtMTRecord = this.MTRecordDR.Table;

            int iFieldCount = dtPreRecords.Columns.Count;
            for (int i = 0; i < iFieldCount; i++)
            {
                sItemInStoreValue = dtPreRecords.Columns[i].ColumnName;
                //输出参数名去掉前缀即为字段名
                sFieldName = sItemInStoreValue.Substring(1);

                // The main record is updated only when it exists and has that column; the editor,
                // if any, is set regardless, so a field may change on screen without a matching
                // main-record column.
                if (dtMTRecord != null && dtMTRecord.Columns.Contains(sFieldName)
                    && this.MTRecordDR[sFieldName] != drRecord[sItemInStoreValue])
                {
                    this.MTRecordDR[sFieldName] = drRecord[sItemInStoreValue];
                }

                editor = this.GetEditor(sFieldName);
                if (editor != null)
                {
                    editor.Value4DB = drRecord[sItemInStoreValue];
                }
            }
        }

        /// <summary>
        /// 改变画面编辑框的输入设置
        /// </summary>
        /// <param name="strPageStatus"></param>
        public void ChangeFieldsStatus(string strPageStatus)
        {
            // Layout stays suspended while visibility and read-only flags change; the finally
            // block always resumes it, with a full layout pass only when the default step or the
            // plugin reports a visibility change.
            bool performLayout = false;

            this.PageSuspendLayout();
            try
            {
                ZalveZa.Presentation.ChangeFieldsStatusEventArgs e = new ZalveZa.Presentation.ChangeFieldsStatusEventArgs(strPageStatus, performLayout);

                this.OnChangeFieldsStatus(e);
                performLayout = e.VisibleChanged;

                if (pluginEdit != null)
                {
                    // The plugin starts from the default step's VisibleChanged result, and
                    // whatever it leaves in its args decides whether layout is performed.
                    ZalveZa.Presentation.ChangeFieldsStatusEventArgs plgChangeFieldsStatusEventArgs = new ZalveZa.Presentation.ChangeFieldsStatusEventArgs(strPageStatus, performLayout);
                    this.pluginEdit.OnChangeFieldsStatus(plgChangeFieldsStatusEventArgs);
                    performLayout = plgChangeFieldsStatusEventArgs.VisibleChanged;
                }
            }
            finally
            {
                this.PageResumeLayout(performLayout);
            }
        }

        /// <summary>
        /// 改变画面编辑框的输入设置
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            // Stores the new status into the shared init args first, so PageStatus and later
            // CreateEditorAuto calls see it, then applies visibility before read-only flags.
            string strMode = e.PageStatus;
            bool isVisibleChanged;

            _IAdapterFieldInitArgs.PageStatus = strMode;
            ResetPageStatus(strMode, out isVisibleChanged);
            Reset4Confirm(strMode);
            e.VisibleChanged = isVisibleChanged;
        }

        /// <summary>
        /// 根据画面状态设置编辑框的可见性
        /// </summary>
        /// <param name="strPageStatus"></param>
        /// <param name="isVisibleChanged"></param>
        private void ResetPageStatus(string strPageStatus, out bool isVisibleChanged)
        {
            string sFieldName;
            ITSEditor editor;
            DataRow drFieldConfig;
            bool bVisible = false;
            string sVisibleColumn = "";

            // Reports whether any editor's Visible actually flipped; editors already in the wanted
            // state are skipped, so no events or layout work happen for them.
            isVisibleChanged = false;

            // Each page status selects the FieldConfig column holding its visibility flag; _View
            // and any status not listed use Visible_View.
            switch (strPageStatus)
            {
                case "_Add":
                    sVisibleColumn = "Visible_Add";
                    break;
                case "_Edit":
                    sVisibleColumn = "Visible_Edit";
                    break;
                case "_Approved":
                    sVisibleColumn = "Visible_Approved";
                    break;
                case "_Completed":
                    sVisibleColumn = "Visible_Completed";
                    break;
                case "_Canceled":
                    sVisibleColumn = "Visible_Canceled";
                    break;
                case "_VersionDone":
                    sVisibleColumn = "Visible_VersionDone";
                    break;
                case "_View":
                default:
                    sVisibleColumn = "Visible_View";
                    break;
            }

            int i,
                iRows = _IAdapterFieldInitArgs.FieldConfig.Rows.Count;
            for (i = 0; i < iRows; i++)
            {
                drFieldConfig = _IAdapterFieldInitArgs.FieldConfig.Rows[i];

                if (sVisibleColumn != "" && drFieldConfig[sVisibleColumn] != DBNull.Value)
                    bVisible = Convert.ToBoolean(drFieldConfig[sVisibleColumn]);

                sFieldName = drFieldConfig["FieldName"].ToString().TrimEnd();
                editor = this.GetEditor(sFieldName);

                if (editor == null)
                {
                    continue;
                }

                // Only real changes are applied. Setting Visible on an editor with field rights
                // raises Editor_VisibleChanged, which hides it again when the user lacks query
                // right.
                if (editor.Visible == bVisible)
                    continue;

                editor.Visible = bVisible;
                isVisibleChanged = true;
            }

            //控件可见性更改之后可能会影响GroupBox的可见性
            if (_GroupCount > 0 && isVisibleChanged)
                ResetEditorVisibleByGroup();
        }

        /// <summary>
        /// 根据画面状态设置编辑框的只读属性
        /// 修改人、修改时间字段始终只读
        /// </summary>
        /// <param name="strPageStatus"></param>
        private void Reset4Confirm(string strPageStatus)
        {
            string sFieldName;
            ITSEditor editor;
            DataRow drFieldConfig;
            bool bReadOnly = false;
            string sReadOnlyColumn = "";

            // Mirrors ResetPageStatus for read-only flags: each status picks its ReadOnly_ column,
            // _View makes every editor read-only, and ChangedBy and ChangeTime are made read-only
            // in every status.
            switch (strPageStatus)
            {
                case "_Add":
                    sReadOnlyColumn = "ReadOnly_Add";
                    break;
                case "_Edit":
                    sReadOnlyColumn = "ReadOnly_Edit";
                    break;
                case "_Approved":
                    sReadOnlyColumn = "ReadOnly_Approved";
                    break;
                case "_Completed":
                    sReadOnlyColumn = "ReadOnly_Completed";
                    break;
                case "_Canceled":
                    sReadOnlyColumn = "ReadOnly_Canceled";
                    break;
                case "_VersionDone":
                    sReadOnlyColumn = "ReadOnly_VersionDone";
                    break;
                case "_View":
                    bReadOnly = true;
                    break;
            }

            int i,
                iRows = _IAdapterFieldInitArgs.FieldConfig.Rows.Count;
            for (i = 0; i < iRows; i++)
            {
                drFieldConfig = _IAdapterFieldInitArgs.FieldConfig.Rows[i];

                sFieldName = drFieldConfig["FieldName"].ToString().TrimEnd();
                editor = this.GetEditor(sFieldName);

                if (editor == null)
                {
                    continue;
                }

                if (sFieldName == MC_strChangedByFieldName
                    || sFieldName == MC_strChangeTimeFieldName)
                {
                    bReadOnly = true;
                }
                else if (sReadOnlyColumn != "" && drFieldConfig[sReadOnlyColumn] != DBNull.Value)
                {
                    bReadOnly = Convert.ToBoolean(drFieldConfig[sReadOnlyColumn]);
                }

                // Assigned only on change, which keeps ReadOnlyChanged and the field-right handler
                // quiet for untouched editors.
                if (editor.ReadOnly != bReadOnly)
                {
                    editor.ReadOnly = bReadOnly;
                }
            }
        }

        /// <summary>
        /// 设置列表中所有编辑框都不可用
        /// </summary>
        /// <param name="bReadOnly"></param>
        public void SetAllFieldsReadOnly(bool bReadOnly)
        {
            // Covers only editors found under a configured field name, so range end editors,
            // registered with the TO suffix, keep their state. Field rights still apply through
            // Editor_ReadOnlyChanged when unlocking.
            int i,
                iRows = _IAdapterFieldInitArgs.FieldConfig.Rows.Count;

            string sFieldName;
            ITSEditor editor;

            for (i = 0; i < iRows; i++)
            {
                sFieldName = (string)_IAdapterFieldInitArgs.FieldConfig.Rows[i]["FieldName"].ToString().TrimEnd();
                editor = this.GetEditor(sFieldName);

                if (editor == null)
                {
                    continue;
                }

                if (editor.ReadOnly != bReadOnly)
                {
                    editor.ReadOnly = bReadOnly;
                }
            }
        }


        /// <summary>
        /// 编辑项目值确认
        /// </summary>
        public bool ValidateFields()
        {
            // Validation starts as passed; a plugin that sets Handled decides alone through
            // PassValidation, otherwise OnValidateFields runs.
            ZalveZa.Plugin.PlgValidateFieldsEventArgs plgValidateFieldsEventArgs = new ZalveZa.Plugin.PlgValidateFieldsEventArgs(true, new ZalveZa.Plugin.ValidateFieldsMethod(this.OnValidateFields));

            if (pluginEdit != null)
            {
                this.pluginEdit.OnBeforeValidateFields(plgValidateFieldsEventArgs);
            }

            if (plgValidateFieldsEventArgs.Handled)
                return plgValidateFieldsEventArgs.PassValidation;

            OnValidateFields(plgValidateFieldsEventArgs);

            return plgValidateFieldsEventArgs.PassValidation;
        }

        /// <summary>
        /// 编辑项目值确认
        /// </summary>
        protected virtual void OnValidateFields(ZalveZa.Presentation.ValidateFieldsEventArgs e)
        {
            string sErrorMsg = "";
            bool bPassValidation = true;
            ITSEditor focusControl = null;
            string sFieldName;
            ITSEditor editor;
            string sFieldValidationMsg = null;

            // Walks fields in FieldConfig order, so the error lines and the focus target follow
            // that order; range end editors are not looked up here.
            int i, iColumn = _IAdapterFieldInitArgs.FieldConfig.Rows.Count;
            for (i = 0; i < iColumn; i++)
            {
                sFieldName = _IAdapterFieldInitArgs.FieldConfig.Rows[i]["FieldName"].ToString().TrimEnd();
                editor = this.GetEditor(sFieldName);
                if (editor == null)
                {
                    continue;
                }

                //只检查可编辑、可用且可见的编辑框
                if (editor.ReadOnly)
                    continue;
                if (!editor.Enabled)
                    continue;
                if (!editor.Visible)
                    continue;

                // Each editor checks itself and supplies its own message; failures are collected
                // instead of stopping at the first one.
                if (editor.Validation(out sFieldValidationMsg))
                    continue;

                // Messages are joined with new lines, so two failing fields produce two lines in a
                // single error box.
                sErrorMsg = sErrorMsg + (sErrorMsg == "" ? "" : Environment.NewLine) + sFieldValidationMsg;
                bPassValidation = false;

                //光标放置在第一个验证不通过的编辑框上
                if (focusControl == null)
                    focusControl = editor;
            }

            if (!bPassValidation)
                WinFunction.ShowErrorMessage(sErrorMsg);

            // Focus goes to the first failing editor in config order; with no failures focus is
            // left alone.
            if (focusControl != null)
                focusControl.Focus();

            e.PassValidation = bPassValidation;
        }

        /// <summary>
        /// 创建动态编辑器
        /// </summary>
        void IAdapterField.CreateEditorAuto()
        {
            // Rebuilds the editor map from scratch; layout is suspended for the whole creation
            // pass and resumed with a layout pass near the end.
            this._Editors.Clear();
            DataView groupDataView = GroupConfigTable.DefaultView;
            this.PageSuspendLayout();

            //根据画面状态决定控制可见性的列
            string sVisibleColumn = "Visible_Edit";
            string sPageStatus = _IAdapterFieldInitArgs.PageStatus;
            if (sPageStatus == "_Add")
                sVisibleColumn = "Visible_Add";
            else if (sPageStatus == "_Edit")
                sVisibleColumn = "Visible_Edit";
            else if (sPageStatus == "_View")
                sVisibleColumn = "Visible_View";
            // In view mode every editor ends up read-only, whatever the ReadOnly_ columns say.
            bool isView = _IAdapterFieldInitArgs.PageStatus == "_View";

            // Layout cursor. iRow starts one above the first grid row and iColumnUsed at -2 so the
            // first field neither wraps nor counts as a continuation; iRowSpan remembers the
            // tallest RowHeight on the current row so the next row starts below it.
            int iRow = -1;
            int iColumnUsed = -2;
            int iLastEditorRow = -2;
            int iLastGroupSeq = -1;
            int iRowSpan = 1;
            // Per-user field rights table; when it is null no rights are applied to any editor.
            DataTable dtFieldControl = this.Presentation.GetFieldControlData();

            DataRow drField;
            string sFieldName;
            ITSEditor editor;
            int i, nColumnsTotal = this.FieldConfigTable.Rows.Count;
            for (i = 0; i < nColumnsTotal; i++)
            {
                drField = this.FieldConfigTable.Rows[i];
                sFieldName = drField["FieldName"].ToString().TrimEnd();

                // Fields invisible in this status get no editor at all, so GetEditor returns null
                // for them everywhere else in the class.
                bool bVisible = Convert.ToBoolean(drField[sVisibleColumn]);
                if (!bVisible)
                    continue;

                // Defaults are one row high and two grid columns wide; the column stays -1 unless
                // the config pins EditorRow and EditorColumn.
                int iRowHeight = 1;
                int iColumnWidth = 2;
                int iColumn = -1;
                int iGroupSeq = Convert.ToInt32(drField["GroupSeq"]);
                int iEditorRow = -1;

                // A configured EditorRow pins the row grouping and column; without it the field
                // flows and wraps once four grid columns are used. With default widths the first
                // two flowing fields share a row (used goes 0, 2, 4) and the third moves to the
                // next row.
                if (drField["EditorRow"] != DBNull.Value)
                {
                    iEditorRow = Convert.ToInt32(drField["EditorRow"]);
                    iColumn = Convert.ToInt32(drField["EditorColumn"]);
                }
                else if (iColumnUsed >= 4)
                {
                    //未指定行的字段，一行放满4列后换行
                    iRow += iRowSpan;
                    iColumnUsed = 0;
                    iRowSpan = 1;
                }

                // A new GroupSeq starts a new row. For GroupSeq above zero with group config
                // present, a group control spanning all columns is created on that row and editors
                // start below it; e.g. the first field of group 1 moves iRow from -1 to 0 for the
                // header and to 1 for itself.
                if (iGroupSeq != iLastGroupSeq)
                {
                    //新的组
                    iLastGroupSeq = iGroupSeq;
                    iRow++;
                    iColumnUsed = 0;
                    // Taking the field's EditorRow as current keeps the EditorRow check below from
                    // advancing a second row for the group's first field.
                    iLastEditorRow = iEditorRow;
                    if (iGroupSeq > 0 && GroupConfigTable.Rows.Count > 0)
                    {
                        string sGroupName = "";
                        groupDataView.RowFilter = "GroupSeq=" + iGroupSeq;
                        if (groupDataView.Count > 0)
                            sGroupName = groupDataView[0]["GroupName"].ToString().TrimEnd();
                        this.CreateGroupControl(sGroupName, iGroupSeq, 0, iRow, -1, 1);
                        iRow++;
                    }
                }

                // A change of configured EditorRow, including going back to flowing fields with
                // -1, moves down by the tallest height used on the previous row.
                if (iEditorRow != iLastEditorRow)
                {
                    iRow += iRowSpan;
                    iColumnUsed = 0;
                    iRowSpan = 1;
                    iLastEditorRow = iEditorRow;
                }

                if (drField["RowHeight"] != DBNull.Value)
                    iRowHeight = Convert.ToInt32(drField["RowHeight"]);
                if (drField["ColumnWidth"] != DBNull.Value)
                    iColumnWidth = Convert.ToInt32(drField["ColumnWidth"]);
                // Tracks the tallest editor on the current row; e.g. a RowHeight of 3 makes the
                // next row start three rows lower instead of one.
                if (iRowSpan < iRowHeight)
                    iRowSpan = iRowHeight;

                int? editorType = null;
                if (drField["EditorType"] != DBNull.Value)
                    editorType = Convert.ToInt32(drField["EditorType"]);

                // The key field is flagged to CreateNewEditor, which also reports the concrete
                // editor kind used further down for BDBillClassID.
                bool isPKey = sFieldName == PKey;
                ERPEditorTypes enumEditorTypes;
                editor = WinFunction.CreateNewEditor(drField, editorType, false, isPKey, out enumEditorTypes);
                // Dictionary.Add throws ArgumentException when two editors share a name, so editor
                // names, and with them field names, must be unique.
                this._Editors.Add(editor.Name, editor); //以ID为键, 加至编辑器控件列表中

                // Prompt-capable editors get the hooks that supply related-field parameters, add
                // server criteria and drop stale drop-down data.
                ZalveZa.Controls.TSEditor tsEditor = editor as ZalveZa.Controls.TSEditor;
                if (tsEditor != null)
                {
                    tsEditor.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.Editor_PromptParmsNeed);
                    tsEditor.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.Editor_PromptBizObjCreated);
                    tsEditor.PopupGetDataSource += new EventHandler(this.Editor_PopupGetDataSource);
                }

                editor.Visible = bVisible;
                this.PlaceControl((Control)editor, sFieldName, false, iGroupSeq, iColumn, iRow, iColumnWidth, iRowHeight);

                // An editor taller than one row is switched to multi-line input.
                if (iRowHeight > 1)
                    editor.Multiline = true;

                bool bCanBeEmpty = Convert.ToBoolean(drField["CanBeEmpty"]);
                editor.CanBeEmpty = bCanBeEmpty;

                // Read-only precedence: view mode, then the ChangedBy and ChangeTime fields, then
                // the ReadOnly_Add or ReadOnly_Edit flag; in other statuses, or with a DBNull
                // flag, the editor keeps the state it was created with.
                if (isView)
                {
                    editor.ReadOnly = true;
                }
                else if (sFieldName == MC_strChangedByFieldName
                    || sFieldName == MC_strChangeTimeFieldName)
                {
                    editor.ReadOnly = true;
                }
                else if (_IAdapterFieldInitArgs.PageStatus == "_Add")
                {
                    if (drField["ReadOnly_Add"] != DBNull.Value)
                        editor.ReadOnly = Convert.ToBoolean(drField["ReadOnly_Add"]);
                }
                else if (_IAdapterFieldInitArgs.PageStatus == "_Edit")
                {
                    if (drField["ReadOnly_Edit"] != DBNull.Value)
                        editor.ReadOnly = Convert.ToBoolean(drField["ReadOnly_Edit"]);
                }

                // TextBoxReadOnly is set apart from ReadOnly and only when the config gives a
                // value.
                if (drField["TextBoxReadOnly"] != DBNull.Value)
                    editor.TextBoxReadOnly = Convert.ToBoolean(drField["TextBoxReadOnly"]);

                ((ICreatePromptPageControl)editor).PromptReturn += new PromptReturnEventHandler(this.Editor_PromptReturn);
                // TextChanged and ValueChangedByEdit both mark input as changed;
                // ValueChangedByEdit also drives formula recalculation through
                // Editor_ValueChangedByEdit, which CalSetFieldValue detaches while writing
                // computed values.
                editor.TextChanged += new EventHandler(this.OnValueChangedByEdit);
                editor.ValueChangedByEdit += new EventHandler(this.Editor_ValueChangedByEdit);
                editor.ValueChangedByEdit += new EventHandler(this.OnValueChangedByEdit);

                //字段公式
                string sExpRelateFields = drField["ExpRelateFields"].ToString().TrimEnd();
                string sFieldExpression = drField["FieldExpression"].ToString().TrimEnd();
                // ExpRelateFields is split on commas without trimming; getGroupFlagByFieldName
                // trims when matching. Registering the same field twice makes Dictionary.Add
                // throw, which is caught and shown as a developer prompt naming the field.
                if (sExpRelateFields != "")
                {
                    try
                    {
                        string[] arRelateFields = sExpRelateFields.Split(new char[] { ',' });
                        List<string> relateFields = new List<string>();
                        relateFields.AddRange(arRelateFields);
                        if (this._GroupFX == null)
                            this._GroupFX = new Dictionary<string, List<string>>();
                        this._GroupFX.Add(sFieldName, relateFields);
                        if (this._GroupFlag == null)
                            this._GroupFlag = new Dictionary<string, string>();
                        this._GroupFlag.Add(sFieldName, sFieldExpression);
                    }
                    catch (System.Exception ex)
                    {
                        WinFunction.DevErrorPrompt("字段[" + sFieldName + "]的计算表达式有误：" + Environment.NewLine + ex.Message);
                    }
                }

                // BDBillClassID listens to the event that matches its editor kind, combo
                // selection, check state or text, and forwards the value to vioSetMainData.
                if (sFieldName == "BDBillClassID")
                {
                    switch (enumEditorTypes)
                    {
                        case ERPEditorTypes.ctlComboBox:
                            editor.SelectedIndexChanged += new EventHandler(this.Editor_SelectedIndexChanged);
                            break;
                        case ERPEditorTypes.ctlCheckBox:
                            editor.CheckedChanged += new EventHandler(this.Editor_CheckedChanged);
                            break;
                        default:
                            editor.TextChanged += new EventHandler(this.Editor_TextChanged);
                            break;
                    }
                }

                //字段权限
                if (dtFieldControl != null)
                {
                    // Rights narrow and never widen: the editor stays visible only with query
                    // right and becomes read-only without edit right. The change handlers keep
                    // enforcing this when Visible or ReadOnly is set later; fields without a
                    // rights row are left as configured.
                    dtFieldControl.DefaultView.RowFilter = "FieldName='" + sFieldName + "'";
                    if (dtFieldControl.DefaultView.Count > 0)
                    {
                        bool bRightFieldQuery = Convert.ToBoolean(dtFieldControl.DefaultView[0]["RightFieldQuery"]);
                        bool bRightFieldEdit = Convert.ToBoolean(dtFieldControl.DefaultView[0]["RightFieldEdit"]);
                        editor.Visible = editor.Visible && bRightFieldQuery;
                        editor.ReadOnly = editor.ReadOnly || !bRightFieldEdit;
                        editor.VisibleChanged += new EventHandler(this.Editor_VisibleChanged);
                        editor.ReadOnlyChanged += new EventHandler(this.Editor_ReadOnlyChanged);
                    }
                }

                //区间字段的截止编辑框
                if (Convert.ToBoolean(drField["ShowEditorTo"]))
                {
                    // A range field advances the column count by two widths in total, once here
                    // and once after the end editor, so a default-width range fills a whole
                    // four-column row.
                    iColumnUsed += iColumnWidth;

                    ERPEditorTypes enumEditorTypesTo;
                    ITSEditor editorTo = WinFunction.CreateNewEditor(drField, editorType, true, isPKey, out enumEditorTypesTo);
                    // The end editor's name gets the TO suffix that ReadFieldsValue also uses for
                    // the column; its caption is blank and its validation caption is the start
                    // caption plus 至. It gets no field-rights or BDBillClassID hooks.
                    editorTo.Name = editorTo.Name + "TO";
                    this._Editors.Add(editorTo.Name, editorTo);
                    editorTo.ValueChangedByEdit += new EventHandler(this.Editor_ValueChangedByEdit);

                    ZalveZa.Controls.TSEditor tsEditorTo = editorTo as ZalveZa.Controls.TSEditor;
                    if (tsEditorTo != null)
                    {
                        tsEditorTo.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.Editor_PromptParmsNeed);
                        tsEditorTo.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.Editor_PromptBizObjCreated);
                        tsEditorTo.PopupGetDataSource += new EventHandler(this.Editor_PopupGetDataSource);
                    }

                    // Placed one width to the right of the start editor on the same row, with the
                    // same width and height.
                    this.PlaceControl((Control)editorTo, sFieldName, true, iGroupSeq, iColumn + iColumnWidth, iRow, iColumnWidth, iRowHeight);
                    editorTo.Visible = bVisible;
                    editorTo.Caption = "";
                    editorTo.CaptionValidation = editor.Caption + "至";
                    editorTo.CanBeEmpty = bCanBeEmpty;
                    ((ICreatePromptPageControl)editorTo).PromptReturn += new PromptReturnEventHandler(this.Editor_PromptReturn);
                    editorTo.TextChanged += new EventHandler(this.OnValueChangedByEdit);
                    editorTo.ValueChangedByEdit += new EventHandler(this.OnValueChangedByEdit);
                }

                iColumnUsed += iColumnWidth;
            }

            this._GroupCount = iLastGroupSeq;
            // Layout resumes with a full pass before defaults are applied, then the plugin is told
            // the editors exist.
            this.PageResumeLayout(true);
            this.OnEditorCreated();

            //创建编辑器之后，初始化字段的默认值
            int j, iRows = this.FieldConfigTable.Rows.Count;
            // Second pass over the same visible fields, each of which now has an editor: page
            // parameters win, else a non-blank DefaultValue is converted and set; a blank default
            // leaves the editor's created value.
            for (j = 0; j < iRows; j++)
            {
                drField = this.FieldConfigTable.Rows[j];
                sFieldName = drField["FieldName"].ToString().TrimEnd();

                if (!Convert.ToBoolean(drField[sVisibleColumn]))
                    continue;

                editor = this.GetEditor(sFieldName);
                if (this.PageParms.ContainsKey(sFieldName))
                {
                    editor.Value4DB = PageParms[sFieldName];
                }
                else
                {
                    string sDefaultValue = drField["DefaultValue"].ToString().TrimEnd();
                    if (sDefaultValue.Trim() != "")
                        editor.Value4DB = WinFunction.ConvertStrObjToVarObj(sDefaultValue);
                }
            }

            this.OnEditorDefaultValueSet();
            // Defaults and any plugin adjustments are marked as unchanged input, so only later
            // user edits count.
            this.ResetInputUnChanged();
        }

        /// <summary>
        /// 字段值改变重算公式
        /// </summary>
        private void Editor_ValueChangedByEdit(object sender, EventArgs e)
        {
            // The editor name, the field name or field plus TO for range ends, is the trigger for
            // recalculation; any exception goes to WinFunction.DealWithError instead of escaping
            // the UI event.
            try
            {
                string strCauseByColFieldName = (string)((ITSEditor)sender).Name;
                this.CalFieldExpression(strCauseByColFieldName);
            }
            catch (System.Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 字段公式重新计算
        /// </summary>
        /// <param name="strCauseByColFieldName"></param>
        public void CalFieldExpression(string strCauseByColFieldName)
        {
            // Collects only formulas that list this field as related; with none, the local pass is
            // skipped but child lists still recalculate.
            System.Collections.Generic.Dictionary<string, string> groupFlag = getGroupFlagByFieldName(strCauseByColFieldName);

            if (groupFlag != null && groupFlag.Count > 0)
            {
                // The formula engine gets the callbacks below to read related values and their
                // types, write results back and let the plugin supply replacement formulas.
                WinFunction.ExecuteUFCalIteratedItemFormulas(strCauseByColFieldName, groupFlag, this._GroupFX, null, null, CalGetRelateFieldValue, CalGetRelateFieldValueType, CalSetFieldValue, CalGetSpecialFormulaManually);
            }

            //重算子表中引用本字段的列公式
            if (this.Presentation == null) { return; }
            if (this.Presentation.PresentationChildren != null)
            {
                // Child result adapters refer to header fields with an h. prefix, e.g. editing
                // Rate recalculates, in every child row, the column formulas that use h.Rate.
                string sSameSeqDataColumn = "h." + strCauseByColFieldName;
                IAdapterResult resultData;
                int columnTotal = this.Presentation.PresentationChildren.Count;
                for (int j = 0; j < columnTotal; j++)
                {
                    resultData = (IAdapterResult)(this.Presentation.PresentationChildren[j]).AdapterResult;
                    if (resultData == null)
                        continue;
                    resultData.CalColumnExpressionAllRows(sSameSeqDataColumn);
                }
            }
        }

        #region manually-assigned value to the field expression needed by other figure
        /// <summary>
        ///当需要人工指定公式中用到的数据时, 通过此事件传递数据
        /// </summary>
        /// <param name="relateFieldName"></param>
        /// <param name="relateFieldEditorType"></param>
        /// <param name="rowValue"></param>
        /// <param name="groupValue"></param>
        /// <returns></returns>
        private object CalGetRelateFieldValue(string relateFieldName, string relateFieldEditorType, object rowValue, object groupValue)
        {
            // Plugin first: a handled plugin supplies Value; otherwise the current editor value is
            // returned, or DBNull for a field without an editor.
            ZalveZa.Plugin.PlgCalGetRelateFieldValueEventArgs plgCalGetRelateFieldValueEventArgs = new ZalveZa.Plugin.PlgCalGetRelateFieldValueEventArgs(relateFieldName, relateFieldEditorType
                , rowValue, groupValue, new ZalveZa.Presentation.CalGetRelateFieldValueMethod(this.OnCalGetRelateFieldValue));

            if (pluginEdit != null)
            {
                this.pluginEdit.OnCalGetRelateFieldValue(plgCalGetRelateFieldValueEventArgs);
            }

            if (plgCalGetRelateFieldValueEventArgs.Handled)
                return plgCalGetRelateFieldValueEventArgs.Value;

            this.OnCalGetRelateFieldValue(plgCalGetRelateFieldValueEventArgs);

            return plgCalGetRelateFieldValueEventArgs.Value;
        }

        protected virtual void OnCalGetRelateFieldValue(ZalveZa.Presentation.CalGetRelateFieldValueEventArgs e)
        {
            string strCauseByColFieldName = (string)e.RelateFieldName;

            e.Value = this.GetEditorValue(strCauseByColFieldName);
        }

        /// <summary>
        /// Types come from FieldConfig's DataType unless the plugin handles the request; an
        /// unconfigured field yields null.
        /// </summary>
        private System.Type CalGetRelateFieldValueType(string relateFieldName, string relateFieldEditorType, object rowValue, object groupValue)
        {
            ZalveZa.Plugin.PlgCalGetRelateFieldValueTypeEventArgs plgCalGetRelateFieldValueTypeEventArgs = new ZalveZa.Plugin.PlgCalGetRelateFieldValueTypeEventArgs(relateFieldName, relateFieldEditorType
                , rowValue, groupValue, new ZalveZa.Presentation.CalGetRelateFieldValueTypeMethod(this.OnCalGetRelateFieldValueType));

            if (pluginEdit != null)
            {
                this.pluginEdit.OnCalGetRelateFieldValueType(plgCalGetRelateFieldValueTypeEventArgs);
            }

            if (plgCalGetRelateFieldValueTypeEventArgs.Handled)
                return plgCalGetRelateFieldValueTypeEventArgs.ValueType;

            this.OnCalGetRelateFieldValueType(plgCalGetRelateFieldValueTypeEventArgs);

            return plgCalGetRelateFieldValueTypeEventArgs.ValueType;
        }

        protected virtual void OnCalGetRelateFieldValueType(ZalveZa.Presentation.CalGetRelateFieldValueTypeEventArgs e)
        {
            string strCauseByColFieldName = (string)e.RelateFieldName;

            e.ValueType = this.GetFieldType(strCauseByColFieldName);
        }
        #endregion

        //计算函数中设置字段的值
        /// <summary>
        /// 设置计算好的字段值，设置期间不触发重算
        /// </summary>
        /// <param name="sColName"></param>
        /// <param name="computedValue"></param>
        /// <param name="oldValue"></param>
        /// <param name="rowValue"></param>
        private void CalSetFieldValue(string sColName, object computedValue, object oldValue, object rowValue)
        {
            // Computed values are written with Editor_ValueChangedByEdit detached, so a formula
            // result does not start another recalculation from that result; finally reattaches it
            // even on error. OnValueChangedByEdit stays attached. Without an editor, the value
            // still takes the same route and ends in the config DefaultValue.
            ITSEditor editor = GetEditor(sColName);

            if (editor == null)
            {
                this.DoCalSetFieldValue(sColName, rowValue, computedValue);
                return;
            }

            try
            {
                editor.ValueChangedByEdit -= new EventHandler(this.Editor_ValueChangedByEdit);
                this.DoCalSetFieldValue(sColName, rowValue, computedValue);
            }
            finally
            {
                editor.ValueChangedByEdit += new EventHandler(this.Editor_ValueChangedByEdit);
            }
        }

        private void DoCalSetFieldValue(string sColName, object rowValue, object computedValue)
        {
            // The plugin args get null in place of an old value; oldValue is not passed on.
            ZalveZa.Plugin.PlgCalSetFieldValueEventArgs plgCalSetFieldValueEventArgs = new ZalveZa.Plugin.PlgCalSetFieldValueEventArgs(sColName, computedValue, null, rowValue, new ZalveZa.Presentation.CalSetFieldValueMethod(this.OnCalSetFieldValue));

            if (this.pluginEdit != null)
            {
                this.pluginEdit.OnBeforeCalSetFieldValue(plgCalSetFieldValueEventArgs);
            }

            // A plugin that sets Handled takes over the write completely, including rounding.
            if (!plgCalSetFieldValueEventArgs.Handled)
                this.OnCalSetFieldValue(plgCalSetFieldValueEventArgs);
        }

        protected virtual void OnCalSetFieldValue(ZalveZa.Presentation.CalSetFieldValueEventArgs e)
        {
            string strComputeFieldName;
            object computedValue;
            DataView dataView = null;
            string strSysFieldType;
            int precision;

            strComputeFieldName = (string)e.ComputeFieldName;
            computedValue = (object)e.Value;
            // Rounds the result to the scale of the field's configured type; without the table, or
            // with zero or several matching config rows, the value is set exactly as computed.
            if (FieldConfigTable != null)
            {
                try
                {
                    dataView = new DataView(FieldConfigTable);

                    dataView.RowFilter = "FieldName='" + strComputeFieldName + "'";

                    //数据类型 和 精度 都在 FieldConfigTable 中找到
                    if (dataView.Count == 1)
                    {
                        // A DBNull DataType falls back to the t_nDesc type name for the scale
                        // lookup.
                        strSysFieldType = "t_nDesc";
                        if (dataView[0]["DataType"] != DBNull.Value)
                        {
                            strSysFieldType = (string)dataView[0]["DataType"].ToString().TrimEnd();
                        }

                        precision = CYSAREX.Data.Contants.DbType.GetSqlDbTypeScale(strSysFieldType);
                        // Scale 0: 3.7 becomes 4 through Convert.ToInt64 and is converted back to
                        // the original type; scale 2: 3.14159 becomes 3.14, rounding midpoints
                        // away from zero, so 2.345 gives 2.35. A negative scale leaves the value
                        // unchanged.
                        if (precision == 0)
                        {
                            //没有小数位的类型，转成整数
                            computedValue = Convert.ChangeType(Convert.ToInt64(computedValue), computedValue.GetType());
                        }
                        else if (precision > 0)
                        {
                            computedValue = Convert.ChangeType(System.Math.Round(Convert.ToDecimal(computedValue), precision,
                                System.MidpointRounding.AwayFromZero), computedValue.GetType());
                        }
                    }
                }
                finally
                {
                    if (dataView != null)
                        dataView.Dispose();
                }
            }

            // SetEditorValue also covers fields without an editor, so the rounded value then lands
            // in their DefaultValue.
            SetEditorValue(strComputeFieldName, computedValue);
        }

        /// <summary>
        /// 由人工来提供计算好的公式
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="emphasisFlag"></param>
        /// <param name="rowValue"></param>
        /// <param name="groupValue"></param>
        /// <param name="oldFormula"></param>
        private string CalGetSpecialFormulaManually(string colName, string emphasisFlag, object rowValue, object groupValue, string oldFormula)
        {
            // Lets the plugin return a replacement formula; without one, OnCalGetSpecialFormula
            // decides what the engine receives.
            ZalveZa.Plugin.PlgCalGetSpecialFormulaEventArgs plgCalGetSpecialFormulaEventArgs = new ZalveZa.Plugin.PlgCalGetSpecialFormulaEventArgs(colName, emphasisFlag, rowValue, groupValue, oldFormula, new ZalveZa.Presentation.CalGetSpecialFormulaMethod(this.OnCalGetSpecialFormula));

            if (pluginEdit != null)
            {
                this.pluginEdit.OnBeforeCalGetSpecialFormula(plgCalGetSpecialFormulaEventArgs);
            }

            if (plgCalGetSpecialFormulaEventArgs.Handled)
                return plgCalGetSpecialFormulaEventArgs.ReturnFormula;

            this.OnCalGetSpecialFormula(plgCalGetSpecialFormulaEventArgs);

            return plgCalGetSpecialFormulaEventArgs.ReturnFormula;
        }

        protected virtual void OnCalGetSpecialFormula(ZalveZa.Presentation.CalGetSpecialFormulaEventArgs e)
        {
            string oldFormula = (string)e.OldFormula;

            // A non-empty ReturnFormula already on the args is kept; only a null or empty one is
            // replaced by the old formula.
            if (e.ReturnFormula != null && e.ReturnFormula != "")
                return;

            e.ReturnFormula = oldFormula;
        }

        /// <summary>
        /// 根据编辑框名，寻找引用它的字段公式
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        private Dictionary<string, string> getGroupFlagByFieldName(string strFieldName)
        {
            // Reverse lookup from a related field to the formulas using it, with trimmed,
            // case-insensitive names. Example: Amount related to "Qty, Price"; editing price
            // returns Amount with its formula. The inner break adds each formula once even if its
            // list names the field twice; null means no match.
            Dictionary<string, string> strFlag = null;
            if (this._GroupFX != null)
            {
                foreach (KeyValuePair<string, List<string>> kvp in this._GroupFX)
                {
                    foreach (string sCol in kvp.Value)
                    {
                        if (sCol.Trim().Equals(strFieldName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (strFlag == null)
                            {
                                strFlag = new Dictionary<string, string>();
                            }
                            strFlag.Add(kvp.Key, this._GroupFlag[kvp.Key]);
                            break;
                        }
                    }
                }
            }
            return strFlag;
        }

        /// <summary>
        /// Editor Created
        /// </summary>
        protected virtual void OnEditorCreated()
        {
            // Called after layout resumes and before page parameters and defaults are written into
            // the editors.
            if (pluginEdit != null)
                this.pluginEdit.OnEditorCreated(EventArgs.Empty);
        }

        /// <summary>
        /// Editor DefaultValue Set
        /// </summary>
        protected virtual void OnEditorDefaultValueSet()
        {
            // Called after defaults are set and before the input-changed state is reset, so
            // changes the plugin makes here also count as unchanged.
            if (pluginEdit != null)
                this.pluginEdit.OnEditorDefaultValueSet(EventArgs.Empty);
        }

        /// <summary>
        /// Passes the editor's current value as text, not its name, to vioSetMainData; a null
        /// Value4DB throws, and like any other exception here it is reported by DealWithError.
        /// </summary>
        private void Editor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string strCauseByColFieldName = ((ITSEditor)sender).Value4DB.ToString();
                this.vioSetMainData(strCauseByColFieldName);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same as Editor_TextChanged, for a combo-box BDBillClassID editor.
        /// </summary>
        private void Editor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strCauseByColFieldName = ((ITSEditor)sender).Value4DB.ToString();
                this.vioSetMainData(strCauseByColFieldName);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same as Editor_TextChanged, for a check-box BDBillClassID editor.
        /// </summary>
        private void Editor_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string strCauseByColFieldName = ((ITSEditor)sender).Value4DB.ToString();
                this.vioSetMainData(strCauseByColFieldName);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 中间数据处理区域.根据不同的业务关系编写
        /// </summary>
        /// <param name="col"></param>
        private void vioSetMainData(string col)
        {
        }

        /// <summary>
        /// Attached only to editors that have a rights row; reapplies the rights after any ReadOnly
        /// change.
        /// </summary>
        private void Editor_ReadOnlyChanged(object sender, EventArgs e)
        {
            try
            {
                this.ApplyFieldRight((ITSEditor)sender);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void Editor_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                this.ApplyFieldRight((ITSEditor)sender);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按字段权限重新限制编辑框的可见性和只读属性
        /// </summary>
        /// <param name="editor"></param>
        private void ApplyFieldRight(ITSEditor editor)
        {
            // Rights are looked up again by editor name on each call, through the filter of the
            // rights table's shared DefaultView.
            DataTable dtFieldControl = this.Presentation.GetFieldControlData();
            if (dtFieldControl == null)
                return;

            dtFieldControl.DefaultView.RowFilter = string.Format("FieldName='{0}'", editor.Name);
            if (dtFieldControl.DefaultView.Count <= 0)
                return;

            DataRowView drvRight = dtFieldControl.DefaultView[0];
            bool bRightFieldQuery = Convert.ToBoolean(drvRight["RightFieldQuery"]);
            bool bRightFieldEdit = Convert.ToBoolean(drvRight["RightFieldEdit"]);

            // Both handlers are detached while the narrowed values are assigned, since those
            // assignments would raise the same events and re-enter this method; they are
            // reattached afterwards.
            editor.VisibleChanged -= new EventHandler(this.Editor_VisibleChanged);
            editor.ReadOnlyChanged -= new EventHandler(this.Editor_ReadOnlyChanged);
            editor.Visible = editor.Visible && bRightFieldQuery;
            editor.ReadOnly = editor.ReadOnly || !bRightFieldEdit;
            editor.VisibleChanged += new EventHandler(this.Editor_VisibleChanged);
            editor.ReadOnlyChanged += new EventHandler(this.Editor_ReadOnlyChanged);
        }

        /// <summary>
        /// 弹出下拉数据前，若提示依赖其他字段的参数，则清除缓存的数据源
        /// </summary>
        private void Editor_PopupGetDataSource(object sender, EventArgs e)
        {
            // Without relation config nothing can make cached drop-down data depend on other
            // fields.
            if (_IAdapterFieldInitArgs.PromptRelationConfig == null)
                return;
            if (_IAdapterFieldInitArgs.PromptRelationConfig.Rows.Count <= 0)
                return;

            // Only drop-down style prompts that already hold loaded data can be stale.
            TSTextBox textBox = (TSTextBox)sender;
            if (textBox.PromptButtonType != enPromptButtonType.DropDown
                && textBox.PromptButtonType != enPromptButtonType.MultiDropDown)
                return;
            if (textBox.DataSource == null)
                return;

            DataView dvRelation = _IAdapterFieldInitArgs.PromptRelationConfig.DefaultView;
            // A PromptActionType 1 row means this field's list is filtered by other fields, so the
            // cached DataSource is dropped to be reloaded with current values. The filter is set
            // on the relation table's shared DefaultView, which Editor_PromptReturn also uses.
            dvRelation.RowFilter = "FieldName='" + textBox.Name + "' and PromptActionType = 1";
            if (dvRelation.Count > 0)
                textBox.DataSource = null;
        }

        /// <summary>
        /// 根据提示关系配置，为提示业务对象添加查询条件
        /// </summary>
        private void Editor_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            // Builds extra server criteria for the prompt's business object from PromptActionType
            // 1 relations: each PromptDstField is matched against the current value of its
            // PromptOrgField.
            StringBuilder sbCriteria = new StringBuilder();
            DataView dvRelation = new DataView(_IAdapterFieldInitArgs.PromptRelationConfig);
            try
            {
                string sFieldName = (string)((ITSEditor)sender).Name;
                dvRelation.RowFilter = "FieldName='" + sFieldName + "' and PromptActionType = 1";
                for (int i = 0, iCount = dvRelation.Count; i < iCount; i++)
                {
                    string sOrgField = dvRelation[i]["PromptOrgField"].ToString().TrimEnd();
                    string sDstField = dvRelation[i]["PromptDstField"].ToString().TrimEnd();
                    string sValue = "";
                    bool isString, isBool, isNumeric;

                    // Source value order: system variable, then the editor's value, a page
                    // parameter, a main-record column, and finally the DefaultValue of the single
                    // visible config row; a null or DBNull editor value leaves the text empty.
                    if (!WinFunction.TryGetSysVarValue(sOrgField, out sValue))
                    {
                        ITSEditor editor = GetEditor(sOrgField);
                        if (editor != null)
                        {
                            if (editor.Value4DB != null && editor.Value4DB != DBNull.Value)
                                sValue = editor.Value4DB.ToString().TrimEnd();
                        }
                        else if (PageParms.ContainsKey(sOrgField))
                        {
                            sValue = PageParms[sOrgField];
                        }
                        else if (string.IsNullOrEmpty(sValue) && this.MTRecordDR != null && this.MTRecordDR.Table.Columns.Contains(sOrgField))
                        {
                            sValue = this.MTRecordDR[sOrgField].ToString().TrimEnd();
                        }
                        else
                        {
                            DataView dataView = new DataView(_IAdapterFieldInitArgs.FieldConfig);
                            try
                            {
                                dataView.RowFilter = string.Format("FieldName='{0}' and Visibility<>0", sOrgField);
                                if (dataView.Count == 1)
                                    sValue = dataView[0]["DefaultValue"].ToString().TrimEnd();
                            }
                            finally
                            {
                                if (dataView != null)
                                    dataView.Dispose();
                            }
                        }
                    }

                    // Boolean targets: integer 0 gives "Dst = 0", any other integer "Dst <> 0",
                    // and non-numeric text is appended after the field name as is; an empty value
                    // adds nothing. Other types go to AddServerCriteria as "Dst=" with the value,
                    // passing isString along.
                    WinFunction.GetDataTypeCategory(dvRelation[i]["DataType"].ToString().TrimEnd(), out isString, out isBool, out isNumeric);
                    if (isBool)
                    {
                        int iValue = 0;
                        if (int.TryParse(sValue, out iValue))
                        {
                            if (iValue == 0)
                                ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref sbCriteria, "", sDstField + " = 0 ", false, false);
                            else
                                ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref sbCriteria, "", sDstField + " <> 0 ", false, false);
                        }
                        else if (sValue != "")
                        {
                            ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref sbCriteria, "", sDstField + " " + sValue, false, false);
                        }
                    }
                    else
                    {
                        string sCriteriaField = sDstField + "=";
                        ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref sbCriteria, sCriteriaField, sValue, isString, false);
                    }
                }
            }
            finally
            {
                if (dvRelation != null)
                    dvRelation.Dispose();
            }

            string sCriteria = sbCriteria.ToString();
            // No new criteria leaves the prompt's own untouched; otherwise existing criteria X and
            // new criteria Y become "(X) and Y", or just Y when X is empty.
            if (sCriteria == "")
                return;

            string sCriteriaCustomer = e.CriteriaCustomer;
            if (sCriteriaCustomer != "")
                sCriteriaCustomer = "(" + sCriteriaCustomer + ") and ";
            sCriteriaCustomer = sCriteriaCustomer + sCriteria;
            e.CriteriaCustomer = sCriteriaCustomer;
        }

        /// <summary>
        /// 根据提示关系配置，为提示提供参数
        /// </summary>
        private void Editor_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            // Fills the prompt's parameter dictionary from PromptActionType 1 relations, keyed by
            // PromptDstField, resolving each source in the same order as
            // Editor_PromptBizObjCreated; a system variable ends the lookup for that relation.
            DataView dvRelation = new DataView(_IAdapterFieldInitArgs.PromptRelationConfig);
            try
            {
                string sFieldName = (string)((ITSEditor)sender).Name;
                dvRelation.RowFilter = "FieldName='" + sFieldName + "' and PromptActionType = 1";
                for (int i = 0, iCount = dvRelation.Count; i < iCount; i++)
                {
                    string sOrgField = dvRelation[i]["PromptOrgField"].ToString().TrimEnd();
                    string sDstField = dvRelation[i]["PromptDstField"].ToString().TrimEnd();
                    string sSysVarValue;

                    if (WinFunction.TryGetSysVarValue(sOrgField, out sSysVarValue))
                    {
                        e.PageParms.Add(sDstField, sSysVarValue);
                        continue;
                    }

                    ITSEditor editor = GetEditor(sOrgField);
                    if (editor != null)
                    {
                        // A null or DBNull editor value adds no parameter at all rather than an
                        // empty one.
                        object objValue = editor.Value4DB;
                        if (objValue != DBNull.Value && objValue != null)
                            e.PageParms.Add(sDstField, objValue.ToString());
                    }
                    else if (PageParms.ContainsKey(sOrgField))
                    {
                        e.PageParms.Add(sDstField, PageParms[sOrgField]);
                    }
                    else if (this.MTRecordDR != null && this.MTRecordDR.Table.Columns.Contains(sOrgField))
                    {
                        e.PageParms.Add(sDstField, this.MTRecordDR[sOrgField].ToString().TrimEnd());
                    }
                    else
                    {
                        // Last resort is the DefaultValue of the single visible config row for the
                        // source field; nothing is added when there is none or there are several.
                        DataView dataView = new DataView(_IAdapterFieldInitArgs.FieldConfig);
                        try
                        {
                            dataView.RowFilter = string.Format("FieldName='{0}' and Visibility<>0", sOrgField);
                            if (dataView.Count == 1)
                                e.PageParms.Add(sDstField, dataView[0]["DefaultValue"].ToString().TrimEnd());
                        }
                        finally
                        {
                            if (dataView != null)
                                dataView.Dispose();
                        }
                    }
                }
            }
            finally
            {
                if (dvRelation != null)
                    dvRelation.Dispose();
            }
        }

        /// <summary>
        /// 提示返回后，根据提示关系配置把选中行的值带到其他字段
        /// </summary>
        private void Editor_PromptReturn(object sender, PromptReturnArgs e)
        {
            // Copies values from the row the user picked into other fields, following
            // PromptActionType 0 relations.
            string sFieldName = (string)((ITSEditor)sender).Name;
            if (_IAdapterFieldInitArgs.PromptRelationConfig == null)
                return;
            if (_IAdapterFieldInitArgs.PromptRelationConfig.Rows.Count <= 0)
                return;

            DataView dvRelation = new DataView(_IAdapterFieldInitArgs.PromptRelationConfig);
            try
            {
                dvRelation.RowFilter = "FieldName='" + sFieldName + "' and PromptActionType = 0";
                // A prompt without a selected row returns here; the finally block still disposes
                // the view.
                if (e.SelectedDataRow == null)
                    return;

                DataColumnCollection columns = e.SelectedDataRow.Table.Columns;
                for (int i = 0, iCount = dvRelation.Count; i < iCount; i++)
                {
                    string sOrgField = dvRelation[i]["PromptOrgField"].ToString().TrimEnd();
                    string sDstField = dvRelation[i]["PromptDstField"].ToString().TrimEnd();
                    object objValue = null;
                    string sSysVarValue;

                    // A system variable overrides the selected row; a source column missing from
                    // the row leaves the value null, which SetEditorValue still writes to the
                    // destination.
                    if (WinFunction.TryGetSysVarValue(sOrgField, out sSysVarValue))
                        objValue = sSysVarValue;
                    else if (columns.Contains(sOrgField))
                        objValue = e.SelectedDataRow[sOrgField];

                    ITSEditor editor = GetEditor(sDstField);
                    if (editor != null)
                    {
                        TSTextBox textBox = editor as TSTextBox;
                        // A drop-down destination that itself depends on other fields loses its
                        // cached list, since the value written here may change what that list
                        // should show.
                        if (textBox != null
                            && (textBox.PromptButtonType == enPromptButtonType.DropDown
                                || textBox.PromptButtonType == enPromptButtonType.MultiDropDown)
                            && textBox.DataSource != null)
                        {
                            DataView dvDstRelation = _IAdapterFieldInitArgs.PromptRelationConfig.DefaultView;
                            dvDstRelation.RowFilter = "FieldName='" + sDstField + "' and PromptActionType = 1";
                            if (dvDstRelation.Count > 0)
                                textBox.DataSource = null;
                        }
                    }

                    // A destination without an editor receives the value in its config
                    // DefaultValue through SetEditorValue.
                    SetEditorValue(sDstField, objValue);
                }
            }
            finally
            {
                if (dvRelation != null)
                    dvRelation.Dispose();
            }
        }
    }
}
