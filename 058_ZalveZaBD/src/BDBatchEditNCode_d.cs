/*
 * Lets the user pick one field and one value, then writes that value into the field for every row
 * in a list of selected rows through a service call. The constructor loads the fields allowed for
 * the code class into txtFieldName. Choosing a field makes InitEditor rebuild txtFieldValue from
 * that field's configuration row. Submit runs Save, which looks up the update business object,
 * builds a request table of full rows with only the chosen field replaced, and executes it. The
 * selection handler and Save both read txtFieldName.DataSource by SelectedIndex, so they rely on
 * the same filtered view that InitList binds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.Styles;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    /// <summary>
    /// A dialog page built on UIPageBase. The caller supplies the code class ID and the rows to
    /// edit, and must show the page so the user can submit.
    /// </summary>
    public class BDBatchEditNCode_d : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// The code class ID as a string. It is written into an int column of each request row, so
        /// a non-numeric value throws when that row is filled.
        /// </summary>
        private string mstrNCodeClassID;
        /// <summary>
        /// The rows to edit. They are held by reference, so Save reads their column values as they
        /// stand when Submit is clicked.
        /// </summary>
        private List<DataRow> mlstSelect;

        private IContainer components;
        private TSEditor txtFieldName;
        private TSEditor txtFieldValue;
        private ToolStrip toolStrip1;
        private ERPToolButton btnClose;
        private ERPToolButton btnSubmit;

        /// <summary>
        /// 批量编辑
        /// </summary>
        /// <param name="strNCodeClassID"></param>
        /// <param name="lstSelect"></param>
        public BDBatchEditNCode_d(string strNCodeClassID, List<DataRow> lstSelect)
        {
            mstrNCodeClassID = strNCodeClassID;

            // Must run before the image assignments, the style change and InitList, because they
            // all use controls created here.
            InitializeComponent();

            // These images replace the ones InitializeComponent loaded from resources.
            btnClose.Image = Sheet.GetButtonImage("btnClose");
            btnSubmit.Image = Sheet.GetButtonImage("btnSave");

            //调用样式改变函数，对整个界面显示控件的样式进行改变
            TSStyleChanged();

            this.PageTitle = "批量编辑";
            this.mlstSelect = lstSelect;
            this.DialogSizeAuto = true;
            // Binds the field list before the selection handler is attached. Any selection change
            // raised during binding therefore does not reach InitEditor.
            this.InitList();
            txtFieldName.SelectedIndexChanged += new EventHandler(txtFieldName_SelectedIndexChanged);
        }

        /// <summary>
        /// 界面上的控件显示样式改变函数
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            // Calls the base first, then applies the application back color to both the page and
            // the tool strip. The null check lets this override run safely before toolStrip1
            // exists; in that case the page color is left alone too.
            System.Drawing.Color BackColor = CustomStyle.ColorAppBack;
            if (this.toolStrip1 != null)
            {
                this.toolStrip1.BackColor = BackColor;
                this.BackColor = BackColor;
            }
        }

        /// <summary>
        /// 初始化字段列表
        /// </summary>
        private void InitList()
        {
            int re = 0;
            enDataProxyError retyp = default(enDataProxyError);
            string remsg = "";
            int retCount = 0;
            DataView OUTItemModel = null;
            DataSet OUT = null;

            // The request is a one-row table whose only value is the code class ID. Assigning the
            // string to the int column converts it.
            DataTable IN = new DataTable("IN");
            IN.Columns.Add("NCodeClassID", typeof(int));
            DataRow dr = IN.NewRow();
            dr["NCodeClassID"] = this.mstrNCodeClassID;
            IN.Rows.Add(dr);
            IN.AcceptChanges();
            // The returned view holds one configuration row per field. The ref values are then
            // handed to ParseDBReturn.
            DataView dvFields = WSSynCaller.Execute(254804, IN, "", ref OUTItemModel, ref OUT, ref re, ref retyp, ref remsg, ref retCount);
            WinFunction.ParseDBReturn(re, retyp, remsg);

            foreach (DataRow item in dvFields.Table.Rows)
            {
                // LastIndexOf > 0 needs "UOMID" to appear after the first character. "BaseUOMID"
                // returns 4 and gets the UOM lookup columns. A field named exactly "UOMID" returns
                // 0, skips this branch and is tested against NCodeClassID instead.
                if (item["FieldName"].ToString().TrimEnd().LastIndexOf("UOMID") > 0)
                {
                    item["TSInitIDColumn"] = "UOMID";
                    item["TSInitCodeColumn"] = "UOM";
                    item["TSInitTextColumn"] = "UOM";
                }
                else if (item["NCodeClassID"] != DBNull.Value)
                {
                    item["TSInitIDColumn"] = "NCodeItemID";
                    item["TSInitCodeColumn"] = "NCode";
                    item["TSInitTextColumn"] = "NCodeName";
                }
            }

            // Hides fields with an empty caption. Every list index the page uses later refers to
            // this filtered view, not to the underlying table.
            dvFields.RowFilter = "FieldCaption<>''";
            this.txtFieldName.DataSource = dvFields;
            // The drop-down shows, codes and displays fields by caption, replacing the FieldName
            // columns set in InitializeComponent.
            this.txtFieldName.ListColumns.Clear();
            this.txtFieldName.ListColumns.Add("FieldCaption");
            this.txtFieldName.CodeColumnName = "FieldCaption";
            this.txtFieldName.TextColumnName = "FieldCaption";
        }

        /// <summary>
        /// 取批量编辑可用的字段
        /// </summary>
        /// <returns></returns>
        private DataView GetFieldList()
        {
            // Same request shape as InitList but a different service. The FieldName values it
            // returns decide which columns the Save request carries.
            int re = 0;
            enDataProxyError retyp = default(enDataProxyError);
            string remsg = "";
            int retCount = 0;
            DataView OUTItemModel = null;
            DataSet OUT = null;

            DataTable IN = new DataTable("IN");
            IN.Columns.Add("NCodeClassID", typeof(int));
            DataRow dr = IN.NewRow();
            dr["NCodeClassID"] = this.mstrNCodeClassID;
            IN.Rows.Add(dr);
            IN.AcceptChanges();
            DataView dvFields = WSSynCaller.Execute(254805, IN, "", ref OUTItemModel, ref OUT, ref re, ref retyp, ref remsg, ref retCount);
            WinFunction.ParseDBReturn(re, retyp, remsg);
            return dvFields;
        }

        /// <summary>
        /// 取新增、修改、删除所用的业务对象
        /// </summary>
        private void GetMISPTypes(out string strInsert, out string strUpdate, out string strDelete)
        {
            // The outputs start empty, so an early return below leaves all three as "". Save
            // treats an empty update value as nothing to do.
            strInsert = "";
            strUpdate = "";
            strDelete = "";
            int re = 0;
            enDataProxyError retyp = default(enDataProxyError);
            string remsg = "";
            int retCount = 0;
            DataView OUTItemModel = null;
            DataSet OUT = null;

            DataTable IN = new DataTable("IN");
            IN.Columns.Add("NCodeClassID", typeof(int));
            // The three type columns are declared but left null in the request. The answers come
            // back in OUT under "@"-prefixed names.
            IN.Columns.Add("MISPType_Insert", typeof(int));
            IN.Columns.Add("MISPType_Update", typeof(int));
            IN.Columns.Add("MISPType_Delete", typeof(int));
            DataRow dr = IN.NewRow();
            dr["NCodeClassID"] = this.mstrNCodeClassID;
            IN.Rows.Add(dr);
            IN.AcceptChanges();
            WSSynCaller.Execute(254803, IN, "", ref OUTItemModel, ref OUT, ref re, ref retyp, ref remsg, ref retCount);
            WinFunction.ParseDBReturn(re, retyp, remsg);

            // With no output table or row, all three outputs stay "".
            if (OUT == null || OUT.Tables.Count <= 0 || OUT.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // Only the first output row is read.
            strInsert = OUT.Tables[0].Rows[0]["@MISPType_Insert"].ToString();
            strUpdate = OUT.Tables[0].Rows[0]["@MISPType_Update"].ToString();
            strDelete = OUT.Tables[0].Rows[0]["@MISPType_Delete"].ToString();
        }

        /// <summary>
        /// 保存批量编辑的值
        /// </summary>
        private void Save()
        {
            string strInsert, strUpdate, strDelete;
            // Without an update object, Save returns without calling any service, and
            // btnSubmit_Click still closes the dialog.
            this.GetMISPTypes(out strInsert, out strUpdate, out strDelete);
            if (strUpdate == "")
            {
                return;
            }

            // Indexes the filtered view with the list's selection. With nothing selected the index
            // is -1, the indexer throws, and btnSubmit_Click reports the error and keeps the
            // dialog open.
            string strFieldName = ((DataView)this.txtFieldName.DataSource)[this.txtFieldName.SelectedIndex]["FieldName"].ToString().TrimEnd();
            DataView dvFields = this.GetFieldList();

            int re = 0;
            enDataProxyError retyp = default(enDataProxyError);
            string remsg = "";
            int retCount = 0;
            DataView OUTItemModel = null;
            DataSet OUT = null;

            // A non-numeric update value throws a FormatException here, before any request is
            // built.
            int intBizObjID = Convert.ToInt32(strUpdate);
            // Columns added by name only are string columns, so every value sent is stored as
            // text. A FieldName listed twice throws a DuplicateNameException.
            DataTable IN = new DataTable("IN");
            foreach (DataRowView drv in dvFields)
            {
                IN.Columns.Add(drv["FieldName"].ToString().TrimEnd());
            }

            // Builds one request row per selected row, so the service receives full rows. For
            // example, with three selected rows and the field "Price" chosen, three rows are sent,
            // each with Price set to the entered value and all other listed columns copied
            // unchanged.
            foreach (DataRow drSelect in this.mlstSelect)
            {
                DataRow drNew = IN.NewRow();
                foreach (DataRowView drv in dvFields)
                {
                    string strColumn = drv["FieldName"].ToString().TrimEnd();
                    // A listed field missing from the source row's table is skipped and stays
                    // DBNull in the request. If the chosen field itself is missing, the entered
                    // value is not sent at all.
                    if (!drSelect.Table.Columns.Contains(strColumn))
                    {
                        continue;
                    }
                    if (strFieldName == strColumn)
                    {
                        // Value4DB is the value from the editor as InitEditor configured it; for a
                        // yes/no field this is the ID 1 or 0.
                        drNew[strColumn] = this.txtFieldValue.Value4DB;
                    }
                    else
                    {
                        drNew[strColumn] = drSelect[strColumn];
                    }
                }
                IN.Rows.Add(drNew);
            }
            IN.AcceptChanges();

            // Executes the update business object with the rebuilt rows, then passes the status
            // values to ParseDBReturn.
            WSSynCaller.Execute(intBizObjID, IN, "", ref OUTItemModel, ref OUT, ref re, ref retyp, ref remsg, ref retCount);
            WinFunction.ParseDBReturn(re, retyp, remsg);
        }

        /// <summary>
        /// 清除值编辑框的配置
        /// </summary>
        private void ClearEditor()
        {
            // Resets the value editor's lookup, format and value settings to defaults, so the
            // previous field's configuration and typed value do not carry over into the next
            // field.
            this.txtFieldValue.PromptButtonType = default(enPromptButtonType);
            this.txtFieldValue.PromptBizObjID = 0;
            this.txtFieldValue.ListColumns.Clear();
            this.txtFieldValue.IDColumnName = "";
            this.txtFieldValue.CodeColumnName = "";
            this.txtFieldValue.TextColumnName = "";
            this.txtFieldValue.CaptionValidation = "";
            this.txtFieldValue.TSValueType = default(enTSTextBoxValueType);
            this.txtFieldValue.FormatString = "";
            this.txtFieldValue.TextAlign = HorizontalAlignment.Left;
            this.txtFieldValue.IsCode = false;
            this.txtFieldValue.IsNChar = false;
            this.txtFieldValue.IsPercent = false;
            this.txtFieldValue.DataSource = null;
            this.txtFieldValue.Value4DB = DBNull.Value;
            this.txtFieldValue.NCodeClassID = 0;
            this.txtFieldValue.PromptReturnField = "";
        }

        #region Event Add
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error raised while closing is passed to DealWithError rather than escaping
                // the click handler.
                this.Close();
            }
            catch (Exception ex1)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex1);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close runs only if Save did not throw. A failed save therefore leaves the dialog
                // open with the chosen field and value intact.
                this.Save();
                this.Close();
            }
            catch (Exception ex1)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex1);
            }
        }
        /// <summary>
        /// 字段名下拉框选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtFieldName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // ToTable copies the filtered view in its order, so row positions in the copy
                // match the drop-down's indices.
                DataTable DT = ((DataView)txtFieldName.DataSource).ToTable();
                try
                {
                    // Works on the copy: it adds an empty TSListColumns column and renames the
                    // TSInit columns to the names InitEditor reads. The bound view keeps its
                    // original column names.
                    DT.Columns.Add("TSListColumns", typeof(string));
                    DT.Columns["TSInitIDColumn"].ColumnName = "TSIDColumnName";
                    DT.Columns["TSInitCodeColumn"].ColumnName = "TSCodeColumnName";
                    DT.Columns["TSInitTextColumn"].ColumnName = "TSTextColumnName";
                    DataRow drsel = DT.Rows[txtFieldName.SelectedIndex];
                    // The returned editor is ignored, because InitEditor configures txtFieldValue
                    // directly.
                    this.InitEditor(drsel);
                }
                finally
                {
                    if (DT != null)
                    {
                        // The copy is disposed only after InitEditor has read its values into
                        // locals and editor properties.
                        DT.Dispose();
                    }
                }
            }
            catch (Exception ex1)
            {
                WinFunction.DealWithError(ex1);
            }
        }

        /// <summary>
        /// 按字段配置初始化值编辑框
        /// </summary>
        /// <param name="selectedDataRow"></param>
        /// <returns></returns>
        private ITSEditor InitEditor(DataRow selectedDataRow)
        {
            // Clears the editor first, so each branch below starts from default settings.
            this.ClearEditor();

            string strFieldName = selectedDataRow["FieldName"].ToString().TrimEnd();
            // A configuration row with no TSLostFocusMember is rejected before any other setting
            // is read. The exception reaches the selection handler's DealWithError.
            if (selectedDataRow["TSLostFocusMember"] == DBNull.Value)
            {
                throw new Exception(string.Format("", strFieldName));
            }

            // Each optional setting falls back to a default when its column is null: TextBox,
            // "t_nDesc", a max length of -1, empty strings, no alignment and no prompt.
            ERPEditorTypes enumCtrType = ERPEditorTypes.TextBox;
            if (selectedDataRow["ControlType"] != DBNull.Value)
            {
                enumCtrType = (ERPEditorTypes)Convert.ToInt32(selectedDataRow["ControlType"]);
            }

            string strDataType = "t_nDesc";
            if (selectedDataRow["DataType"] != DBNull.Value)
            {
                strDataType = selectedDataRow["DataType"].ToString().TrimEnd();
            }

            int intMaxLength = -1;
            if (selectedDataRow["MaxLength"] != DBNull.Value)
            {
                intMaxLength = Convert.ToInt32(selectedDataRow["MaxLength"]);
            }

            string strMaxValue = "";
            if (selectedDataRow["MaxValue"] != DBNull.Value)
            {
                strMaxValue = selectedDataRow["MaxValue"].ToString().TrimEnd();
            }

            string strMinValue = "";
            if (selectedDataRow["MinValue"] != DBNull.Value)
            {
                strMinValue = selectedDataRow["MinValue"].ToString().TrimEnd();
            }

            string strCaption = "";
            if (selectedDataRow["FieldCaption"] != DBNull.Value)
            {
                strCaption = selectedDataRow["FieldCaption"].ToString().TrimEnd();
            }

            string strFormat = "";
            if (selectedDataRow["FormatString"] != DBNull.Value)
            {
                strFormat = selectedDataRow["FormatString"].ToString().TrimEnd();
            }

            HorizontalAlignment? textAlign = null;
            if (selectedDataRow["TextAlign"] != DBNull.Value)
            {
                textAlign = (HorizontalAlignment)Convert.ToInt32(selectedDataRow["TextAlign"]);
            }

            bool hasPrompt = false;
            if (selectedDataRow["HasPrompt"] != DBNull.Value)
            {
                hasPrompt = Convert.ToBoolean(selectedDataRow["HasPrompt"]);
            }

            // The prompt object is read only when HasPrompt is true. Otherwise it stays -1, which
            // fails every promptBizObjID > 0 test below.
            int promptBizObjID = -1;
            if (hasPrompt && selectedDataRow["PromptBizObjID"] != DBNull.Value)
            {
                promptBizObjID = Convert.ToInt32(selectedDataRow["PromptBizObjID"]);
            }

            // -1 stands for no code class.
            int nCodeClassID = -1;
            if (selectedDataRow["NCodeClassID"] != DBNull.Value)
            {
                nCodeClassID = Convert.ToInt32(selectedDataRow["NCodeClassID"]);
            }

            enTSTextBoxMemberConfigType lostFocusConfig = (enTSTextBoxMemberConfigType)Convert.ToInt32(selectedDataRow["TSLostFocusMember"]);
            enTSTextBoxMemberConfigType getFocusConfig = (enTSTextBoxMemberConfigType)Convert.ToInt32(selectedDataRow["TSGetFocusMember"]);
            enTSTextBoxMemberConfigType valueConfig = (enTSTextBoxMemberConfigType)Convert.ToInt32(selectedDataRow["TSValueMember"]);
            string idColumnName = selectedDataRow["TSIDColumnName"].ToString().TrimEnd();
            string codeColumnName = selectedDataRow["TSCodeColumnName"].ToString().TrimEnd();
            string textColumnName = selectedDataRow["TSTextColumnName"].ToString().TrimEnd();
            string listColumns = selectedDataRow["TSListColumns"].ToString().TrimEnd();

            // A ControlType equal to the enum's zero value is chosen from the data type instead:
            // "t_Bool" gives CheckEdit, and anything else gives TextBox.
            if (enumCtrType == default(ERPEditorTypes))
            {
                enumCtrType = (strDataType == "t_Bool") ? ERPEditorTypes.CheckEdit : ERPEditorTypes.TextBox;
            }

            ITSEditor editor = null;
            // Yes/no fields become a two-row drop-down. It shows the names and stores the int ID,
            // 1 for 是 and 0 for 否. The method returns before the data-type defaults, so length,
            // range and format stay as ClearEditor left them.
            if (enumCtrType == ERPEditorTypes.CheckEdit)
            {
                //布尔字段用是/否下拉
                editor = this.txtFieldValue;
                editor.Name = strFieldName;
                editor.Caption = strCaption;
                this.txtFieldValue.PromptButtonType = enPromptButtonType.DropDown;

                DataTable dtBool = new DataTable();
                dtBool.Columns.Add("ID", typeof(int));
                dtBool.Columns.Add("Name", typeof(string));
                DataRow drBool = dtBool.NewRow();
                drBool["ID"] = 1;
                drBool["Name"] = "是";
                dtBool.Rows.Add(drBool);
                drBool = dtBool.NewRow();
                drBool["ID"] = 0;
                drBool["Name"] = "否";
                dtBool.Rows.Add(drBool);
                dtBool.AcceptChanges();

                this.txtFieldValue.DataSource = dtBool.DefaultView;
                this.txtFieldValue.ListColumns.Clear();
                this.txtFieldValue.ListColumns.Add("Name");
                this.txtFieldValue.IDColumnName = "ID";
                this.txtFieldValue.CodeColumnName = "Name";
                this.txtFieldValue.TextColumnName = "Name";
                this.txtFieldValue.TSValueType = enTSTextBoxValueType.Int;
                this.txtFieldValue.ValueMember = enTSTextBoxMemberType.ID;
                this.txtFieldValue.GetFocusMember = enTSTextBoxMemberType.Text;
                this.txtFieldValue.LostFocusMember = enTSTextBoxMemberType.Text;
                return editor;
            }

            // Hidden fields return a null editor, leaving txtFieldValue as ClearEditor left it.
            if (enumCtrType == ERPEditorTypes.Hidden)
            {
                return editor;
            }

            // Every remaining control type configures the same txtFieldValue instance.
            TSEditor txtEditor = this.txtFieldValue;
            txtEditor.PromptButtonType = default(enPromptButtonType);
            editor = txtEditor;
            this.txtFieldValue.Caption = strCaption;
            editor.Name = strFieldName;

            enTSTextBoxValueType valueType = default(enTSTextBoxValueType);
            int defaultMaxLength = 0;
            string defaultMaxValue = null;
            string defaultMinValue = null;
            string defaultFormat = null;
            HorizontalAlignment defaultAlign = HorizontalAlignment.Left;
            bool isCode = false;
            bool isNChar = false;
            bool isPercent = false;
            // Gets the default value type, limits, format, alignment and flags for the data type
            // name.
            WinFunction.GetDataTypeInfo4Edit(strDataType, out valueType, out defaultMaxLength, out defaultMaxValue, out defaultMinValue, out defaultFormat, out defaultAlign, out isCode, out isNChar, out isPercent);
            // A negative default length marks an unknown data type, which raises the error below.
            if (defaultMaxLength < 0)
            {
                throw new Exception("字段[" + strFieldName + "]的数据类型[" + strDataType + "]不正确，请检查。");
            }

            txtEditor.CaptionValidation = strCaption;
            txtEditor.TSValueType = valueType;
            // Configured values win only when present. For example, a null MaxLength gives -1 and
            // uses the default length, while 20 gives 20. Empty range and format strings, and a
            // null alignment, also fall back to the defaults.
            txtEditor.MaxLength = (intMaxLength > 0) ? intMaxLength : defaultMaxLength;
            txtEditor.MaxValue = (strMaxValue != "") ? strMaxValue : defaultMaxValue;
            txtEditor.MinValue = (strMinValue != "") ? strMinValue : defaultMinValue;
            txtEditor.FormatString = (strFormat != "") ? strFormat : defaultFormat;
            txtEditor.TextAlign = textAlign.HasValue ? textAlign.Value : defaultAlign;
            txtEditor.IsCode = isCode;
            txtEditor.IsNChar = isNChar;
            txtEditor.IsPercent = isPercent;
            txtEditor.IDColumnName = idColumnName;
            txtEditor.CodeColumnName = codeColumnName;
            txtEditor.TextColumnName = textColumnName;
            txtEditor.PromptBizObjID = promptBizObjID;
            txtEditor.NCodeClassID = nCodeClassID;
            txtEditor.PromptReturnField = selectedDataRow["PromptReturnField"].ToString().TrimEnd();

            // The configured list is comma-separated and each name is trimmed. ItemModel is
            // appended only when the global flag is on, the code class is 3, and it is not already
            // listed.
            if (listColumns != "")
            {
                bool hasItemModel = false;
                foreach (string strColumn in listColumns.Split(','))
                {
                    string strListColumn = strColumn.Trim();
                    txtEditor.ListColumns.Add(strListColumn);
                    if (strListColumn.Equals("ItemModel", StringComparison.CurrentCultureIgnoreCase))
                    {
                        hasItemModel = true;
                    }
                }
                if (WinFunction.TSPromptItemModel && nCodeClassID == 3 && !hasItemModel)
                {
                    txtEditor.ListColumns.Add("ItemModel");
                }
            }

            switch (enumCtrType)
            {
                // A plain text box stays editable and gets a prompt button only when a prompt
                // object is configured.
                case ERPEditorTypes.TextBox:
                    txtEditor.TextBoxReadOnly = false;
                    if (promptBizObjID > 0)
                    {
                        txtEditor.PromptButtonType = enPromptButtonType.Prompt;
                    }
                    break;

                // EditBoxEx is read-only and picked from a list, combining prompt and drop-down
                // when a prompt object exists. Focus members default to Text and the value member
                // to ID whenever the configured value is the enum's zero value.
                case ERPEditorTypes.EditBoxEx:
                    txtEditor.PromptButtonType = (promptBizObjID > 0) ? enPromptButtonType.PromptDropDown : enPromptButtonType.DropDown;
                    txtEditor.TextBoxReadOnly = true;
                    txtEditor.LostFocusMember = (lostFocusConfig != default(enTSTextBoxMemberConfigType)) ? (enTSTextBoxMemberType)lostFocusConfig : enTSTextBoxMemberType.Text;
                    txtEditor.GetFocusMember = (getFocusConfig != default(enTSTextBoxMemberConfigType)) ? (enTSTextBoxMemberType)getFocusConfig : enTSTextBoxMemberType.Text;
                    txtEditor.ValueMember = (valueConfig != default(enTSTextBoxMemberConfigType)) ? (enTSTextBoxMemberType)valueConfig : enTSTextBoxMemberType.ID;
                    // Without a configured list, the lookup's ID and text columns are shown.
                    // Without a prompt object, the ConstValue and ConstText columns are used
                    // instead.
                    if (listColumns == "")
                    {
                        if (promptBizObjID > 0)
                        {
                            if (idColumnName != "")
                            {
                                txtEditor.ListColumns.Add(idColumnName);
                            }
                            if (textColumnName != "")
                            {
                                txtEditor.ListColumns.Add(textColumnName);
                            }
                        }
                        else
                        {
                            //没有参照时使用常量列
                            txtEditor.IDColumnName = "ConstValue";
                            textColumnName = "ConstText";
                            txtEditor.TextColumnName = textColumnName;
                            txtEditor.ListColumns.Clear();
                            txtEditor.ListColumns.Add(textColumnName);
                        }
                    }
                    // A prompt with no list columns left is reported through DevErrorPrompt, but
                    // the editor is still returned.
                    if (promptBizObjID > 0 && txtEditor.ListColumns.Count == 0)
                    {
                        WinFunction.DevErrorPrompt(string.Format("Field( {0} ) Config error: {1}   please config TSTextColumnName,TSCodeColumnName,TSIDColumnName,TSListColumns of the bizobj({2}).", strFieldName, Environment.NewLine, promptBizObjID));
                    }
                    break;

                case ERPEditorTypes.CheckEdit:
                    txtEditor.TextBoxReadOnly = false;
                    break;

                // Code entry is typed in upper case with a select button, and shows the code on
                // focus by default. Its fallback list is code, text and, for class 3 when the flag
                // is on, ItemModel.
                case ERPEditorTypes.EditBoxEx_txtCode:
                    txtEditor.PromptButtonType = enPromptButtonType.Select;
                    txtEditor.TextBoxReadOnly = false;
                    txtEditor.CharacterCasing = CharacterCasing.Upper;
                    txtEditor.LostFocusMember = (lostFocusConfig != default(enTSTextBoxMemberConfigType)) ? (enTSTextBoxMemberType)lostFocusConfig : enTSTextBoxMemberType.Text;
                    txtEditor.GetFocusMember = (getFocusConfig != default(enTSTextBoxMemberConfigType)) ? (enTSTextBoxMemberType)getFocusConfig : enTSTextBoxMemberType.Code;
                    txtEditor.ValueMember = (valueConfig != default(enTSTextBoxMemberConfigType)) ? (enTSTextBoxMemberType)valueConfig : enTSTextBoxMemberType.ID;
                    if (listColumns == "")
                    {
                        if (codeColumnName != "")
                        {
                            txtEditor.ListColumns.Add(codeColumnName);
                        }
                        if (textColumnName != "")
                        {
                            txtEditor.ListColumns.Add(textColumnName);
                        }
                        if (WinFunction.TSPromptItemModel && nCodeClassID == 3)
                        {
                            txtEditor.ListColumns.Add("ItemModel");
                        }
                    }
                    break;

                default:
                    txtEditor.TextBoxReadOnly = false;
                    break;
            }

            return editor;
        }
        #endregion
        /// <summary>
        /// 预处理,由开发者重载来实现页面功能
        /// </summary>
        public override void PreShowPage()
        {
            // Runs the base preparation, then raises OnPageReady with new event arguments.
            base.PreShowPage();
            //绘制界面
            UIReadyEventArgs eventArgs = new UIReadyEventArgs();
            OnPageReady(eventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists, then lets the base page release its
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the two editors and the tool strip, and wires both button Click
        /// handlers. The field list's SelectedIndexChanged handler is wired in the constructor
        /// instead, and InitList later replaces the FieldName column settings here with
        /// FieldCaption.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDBatchEditNCode_d));
            this.txtFieldName = new TSEditor();
            this.txtFieldValue = new TSEditor();
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ERPToolButton();
            this.btnSubmit = new ERPToolButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // txtFieldName
            //
            this.txtFieldName.Caption = "";
            this.txtFieldName.CodeColumnName = "FieldName";
            this.txtFieldName.FormatString = "0.00";
            this.txtFieldName.IncludeNCodeForbidden = false;
            this.txtFieldName.Location = new System.Drawing.Point(25, 45);
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.NCodeClassID = 0;
            this.txtFieldName.PromptBizObjID = 0;
            this.txtFieldName.PromptButtonType = enPromptButtonType.DropDown;
            this.txtFieldName.PromptReturnField = "FieldName";
            this.txtFieldName.ResetInputPromptDataNextTime = false;
            this.txtFieldName.SelectionStart = 0;
            this.txtFieldName.Size = new System.Drawing.Size(273, 23);
            this.txtFieldName.TabIndex = 8;
            this.txtFieldName.Text = "";
            this.txtFieldName.TextColumnName = "FieldName";
            this.txtFieldName.ValueMember = enTSTextBoxMemberType.Text;
            //
            // txtFieldValue
            //
            this.txtFieldValue.Caption = "";
            this.txtFieldValue.CodeColumnName = "FieldCaption";
            this.txtFieldValue.FormatString = "0.00";
            this.txtFieldValue.GetFocusMember = enTSTextBoxMemberType.Text;
            this.txtFieldValue.IncludeNCodeForbidden = false;
            this.txtFieldValue.Location = new System.Drawing.Point(25, 87);
            this.txtFieldValue.Name = "txtFieldValue";
            this.txtFieldValue.NCodeClassID = 0;
            this.txtFieldValue.PromptBizObjID = 0;
            this.txtFieldValue.ResetInputPromptDataNextTime = false;
            this.txtFieldValue.SelectionStart = 0;
            this.txtFieldValue.Size = new System.Drawing.Size(273, 23);
            this.txtFieldValue.TabIndex = 9;
            this.txtFieldValue.Text = "";
            this.txtFieldValue.TextColumnName = "FieldCaption";
            this.txtFieldValue.ValueMember = enTSTextBoxMemberType.Text;
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnClose,
            this.btnSubmit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(339, 35);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            //
            // btnClose
            //
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // btnSubmit
            //
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            //
            // BDBatchEditNCode_d
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txtFieldValue);
            this.Controls.Add(this.txtFieldName);
            this.Name = "BDBatchEditNCode_d";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(339, 150);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }//d1_end
}//n_end
