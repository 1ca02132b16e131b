/*
 * Manages a report template reference record together with a grid of filter conditions for that
 * template. OnEditorCreated wires the template, template type and printer editors, then loads the
 * field definitions and any saved conditions from the server and builds the grid columns. The
 * steps must run in order: DW_ReadQueryFields fills the definition table that DW_CreateQueryColumn
 * and FieldValueColumnSetEditType read, and DW_ReadCriteria supplies the view that is bound before
 * per-row editors are set. Record read and write hooks copy the printer choice and machine name to
 * and from the record. InputValidate checks values and bracket balance before saving, and
 * SaveCriteria uploads the condition rows in one multi-submit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Constants;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.BaseType;

using System.Data;

using ZalveZa.Controls;
using System.Drawing.Printing;
using ZalveZa.ReportExt;

namespace ZalveZa.BD.Adapter
{
    public partial class ReportTemplateRef_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Only hands the panel to the base class; editor lookups and grid setup happen later in
        /// OnEditorCreated, once the base has created the editors.
        /// </summary>
        public ReportTemplateRef_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        #region ----适配器字段-----

        /// <summary>
        /// Editor for the referenced template; its Value4DB feeds the ReportTemplateID property,
        /// and its prompt events are hooked in OnEditorCreated.
        /// </summary>
        private ITSEditor _ReportTemplateIDEditor;

        /// <summary>
        /// Hidden by OnChangeFieldsStatus on query pages; it is null when the panel has no such
        /// editor.
        /// </summary>
        private ITSEditor _TemplateExistsCriteriaEditor;

        /// <summary>
        /// Drop-down of template types built by LoadValidReportTemplateType; PromptReturn locks or
        /// unlocks it depending on the chosen template.
        /// </summary>
        private ITSEditor _ReportTemplateTypeEditor;

        /// <summary>
        /// Free-text editor listing the installed printers; its text is what the PrinterName
        /// property returns.
        /// </summary>
        private ITSEditor _PrinterNameEditor;

        /// <summary>
        /// Field definitions returned by DW_ReadQueryFields, one row per field that a condition may
        /// use. They supply the FieldName column's list and the per-row value editor settings.
        /// FieldValueColumnSetEditType writes ControlType and PromptReturnField back into these
        /// rows.
        /// </summary>
        private DataTable _ValueCombox_FieldName_DataTable;

        /// <summary>
        /// Saved condition rows from DW_ReadCriteria; the grid is bound to this view.
        /// </summary>
        private DataView _CriteriaDataView;

        #endregion

        #region ---页面方法---

        /// <summary>
        /// Editor setup comes first and the grid after it. Grid event handlers are attached only
        /// after the data is bound and the value editors are set, so the initial load does not fire
        /// the CellValueChanged logic that clears values.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            _ReportTemplateIDEditor = (ITSEditor)GetEditor("ReportTemplateID");
            _TemplateExistsCriteriaEditor = (ITSEditor)GetEditor("TemplateExistsCriteria");
            _PrinterNameEditor = (ITSEditor)GetEditor("PrinterName");
            if (null != _PrinterNameEditor)
            {
                // A single-column table, so the printer editor can show the names as a list.
                DataTable printerTable = new DataTable();
                printerTable.Columns.Add("PrinterName", typeof(string));
                PrinterSettings.StringCollection printers = null;
                // Any exception while listing printers is swallowed, and the list is then simply
                // empty instead of stopping the panel from opening.
                try
                {
                    printers = PrinterSettings.InstalledPrinters;
                }
                catch
                {
                }
                if (printers != null)
                {
                    foreach (string printer in printers)
                    {
                        DataRow r = printerTable.NewRow();
                        r["PrinterName"] = printer;
                        printerTable.Rows.Add(r);
                    }
                }
                // Text is used for focus, display and value, so Value4DB holds the printer name
                // itself and not an ID.
                TSEditor printerEditor = (TSEditor)_PrinterNameEditor;
                printerEditor.TextColumnName = "PrinterName";
                printerEditor.GetFocusMember = enTSTextBoxMemberType.Text;
                printerEditor.LostFocusMember = enTSTextBoxMemberType.Text;
                printerEditor.ValueMember = enTSTextBoxMemberType.Text;
                printerEditor.ListColumns.Clear();
                printerEditor.ListColumns.Add("PrinterName");
                printerEditor.DataSource = printerTable.DefaultView;
            }

            // The type editor is fetched before LoadValidReportTemplateType runs, because that
            // method casts it and configures it directly.
            _ReportTemplateTypeEditor = (ITSEditor)GetEditor("ReportTemplateTypeID");
            LoadValidReportTemplateType();

            // Configured only when the editor is a TSEditor. The three handlers filter the prompt
            // list, pass page parameters to the prompt page, and react to the chosen template.
            if (null != _ReportTemplateIDEditor)
            {
                TSEditor editor = _ReportTemplateIDEditor as TSEditor;
                if (null != editor)
                {
                    editor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(ReportTemplateID_PromptBizObjCreated);
                    editor.PromptParmsNeed += new PromptParmsNeedEventHandler(ReportTemplateID_PromptParmsNeed);
                    editor.PromptButtonType = enPromptButtonType.BizObj;
                    editor.PromptReturn += new PromptReturnEventHandler(ReportTemplateID_PromptReturn);
                }
            }

            // Any server or setup error is reported, and the grid is still made editable
            // afterwards.
            try
            {
                //读取查询列
                DW_ReadQueryFields();
                //读取已有条件
                DW_ReadCriteria();
                //创建查询列
                DW_CreateQueryColumn();
                // Bound before DW_ResetFieldValueEditors, because that method reads FieldName
                // values from the bound cells.
                this.GridView.DataSource = _CriteriaDataView;
                DW_ResetFieldValueEditors();
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
            this.GridView.AllowUserToAddRows = true;
            this.GridView.AllowUserToDeleteRows = true;
            this.GridView.ReadOnly = false;
            this.GridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(GridView_CellBeginEdit);
            this.GridView.DefaultValuesNeeded += new DataGridViewRowEventHandler(GridView_DefaultValuesNeeded);
            this.GridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(GridViewObjectView_RowsRemoved);
            this.GridView.CellValueChanged += new DataGridViewCellEventHandler(GridView_CellValueChanged);

            // Pads the grid with blank condition rows once everything else is set up.
            DW_DefaultRows();
        }

        /// <summary>
        /// When the chosen template's extension column is ".tsrpt", its own ReportTemplateTypeID is
        /// forced into the type editor, which is then locked. For any other extension the user may
        /// pick the type. A non-numeric type ID fails Int32.Parse, and the error is reported.
        /// </summary>
        void ReportTemplateID_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                if (e.SelectedDataRow["ReportTemplateNameExt"].ToString().Trim() == ".tsrpt")
                {
                    int ReportTemplateTypeID = Int32.Parse(e.SelectedDataRow["ReportTemplateTypeID"].ToString());
                    _ReportTemplateTypeEditor.ReadOnly = true;
                    _ReportTemplateTypeEditor.Value4DB = ReportTemplateTypeID;
                }
                else
                {
                    _ReportTemplateTypeEditor.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Copies the page's business object, query-page flag and template ID list into the prompt
        /// page's parameters, with IsPrompt set to "1".
        /// </summary>
        void ReportTemplateID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                e.PageParms.Add("IsPrompt", "1");
                e.PageParms.Add("BizObjID", PageParms["BizObjID"]);
                e.PageParms.Add("IsQueryPage", PageParms["IsQueryPage"]);
                e.PageParms.Add("ReportTemplateIDs", PageParms["ReportTemplateIDs"]);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the custom filter for the template prompt from the page parameters. TryParse
        /// leaves 0 when a parameter is not a number. For example, BizObjID "12" and IsQueryPage
        /// "1" give " BizObjID=12 and IsQueryPage=1".
        /// </summary>
        void ReportTemplateID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                int bizObjID;
                int isQueryPage;
                int.TryParse(PageParms["BizObjID"], out bizObjID);
                int.TryParse(PageParms["IsQueryPage"], out isQueryPage);
                string criteria = string.Format(" BizObjID={0} and IsQueryPage={1}", bizObjID, isQueryPage);
                string reportTemplateIDs = PageParms["ReportTemplateIDs"];
                if (reportTemplateIDs != "")
                {
                    criteria = criteria + string.Format("", reportTemplateIDs);
                }
                e.CriteriaCustomer = criteria;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// After rows are removed at index 0, the new first row has no earlier condition to join
        /// to, so its FieldLogic is cleared. This matches CellBeginEdit, which blocks editing
        /// FieldLogic on row 0.
        /// </summary>
        void GridViewObjectView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                if (e.RowIndex == 0 && e.RowCount > 0 && GridView.RowCount > 0)
                {
                    GridView["FieldLogic", e.RowIndex].Value = DBNull.Value;
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }

        /// <summary>
        /// Reacts by the column's DataPropertyName and not by its position, so reordering the
        /// columns does not change the behaviour.
        /// </summary>
        void GridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string ns;
            try
            {
                string s = GridView.Columns[e.ColumnIndex].DataPropertyName;
                switch (s)
                {
                    // A new field may need a different kind of value, so the old value is dropped
                    // and the cell's editor is rebuilt for the new field's definition.
                    case "FieldName":
                        {
                            GridView["FieldValue", e.RowIndex].Value = DBNull.Value;
                            FieldValueColumnSetEditType(e.RowIndex);
                            break;
                        }
                    case "FieldCompare":
                        {
                            ns = GridView["FieldCompare", e.RowIndex].Value.ToString().Trim();
                            switch (ns)
                            {
                                // Empty and NotEmpty comparisons take no value, so any value
                                // already typed is cleared.
                                case "Empty":
                                case "NotEmpty":
                                    GridView["FieldValue", e.RowIndex].Value = DBNull.Value;
                                    break;
                            }
                            break;
                        }
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }
        /// <summary>
        /// Blocks edits that would make no sense. The first row has no preceding condition for a
        /// logic operator, and a value is meaningless for Empty or NotEmpty.
        /// </summary>
        void GridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string ns = null;
            try
            {
                string s = GridView.Columns[e.ColumnIndex].DataPropertyName;
                if (e.RowIndex == 0 && s == "FieldLogic")
                {
                    e.Cancel = true;
                }
                if (s == "FieldValue")
                {
                    ns = GridView["FieldCompare", e.RowIndex].Value.ToString().Trim();
                    if (ns == "Empty" || ns == "NotEmpty")
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Builds the type list with a fixed first entry, value 0 with the text "默认" (default). It
        /// then raises RequestReportTemplateTypeEvent so that subscribers fill
        /// args.ReportTemplateTypes for this business object, passing true for the last argument
        /// when this is not a query page. PageParms["BizObjID"] must parse as an integer, or
        /// Int32.Parse throws here, outside any try block.
        /// </summary>
        private void LoadValidReportTemplateType()
        {
            DataTable reportTemplateTypeDT = new System.Data.DataTable();
            reportTemplateTypeDT.Columns.Add("ConstValue", typeof(int));
            reportTemplateTypeDT.Columns.Add("ConstText", typeof(string));

            DataRow defaultRow = reportTemplateTypeDT.NewRow();
            defaultRow["ConstValue"] = 0;
            defaultRow["ConstText"] = "默认";
            reportTemplateTypeDT.Rows.Add(defaultRow);

            RequestReportTemplateTypeArgs args = new RequestReportTemplateTypeArgs(ZalveZa.ReportExt.Helper.SysReportFlag, Int32.Parse(PageParms["BizObjID"]), !IsQueryPage);
            RequestReport.RaiseReportTemplateTypeEvent(args);

            foreach (ReportTemplateType o in args.ReportTemplateTypes)
            {
                DataRow r = reportTemplateTypeDT.NewRow();
                r["ConstValue"] = o.ReportTemplateTypeID;
                r["ConstText"] = o.ReportTemplateTypeName;
                reportTemplateTypeDT.Rows.Add(r);
            }

            TSEditor content = _ReportTemplateTypeEditor as TSEditor;

            // The value member is Value with ConstValue as the ID column, so Value4DB yields the
            // integer type ID while the text column shows the name.
            content.GetFocusMember = enTSTextBoxMemberType.Text;
            content.LostFocusMember = enTSTextBoxMemberType.Text;
            content.ValueMember = enTSTextBoxMemberType.Value;
            content.IDColumnName = "ConstValue";
            content.TextColumnName = "ConstText";

            content.ListColumns.Clear();
            content.ListColumns.Add("ConstText");
            content.DataSource = new DataView(reportTemplateTypeDT);

        }
        /// <summary>
        /// Returns 0 when the editor holds DBNull, and otherwise parses the stored value.
        /// SaveCriteria stamps this ID on every uploaded condition row.
        /// </summary>
        public int ReportTemplateID
        {
            get
            {
                if (_ReportTemplateIDEditor.Value4DB == DBNull.Value) return 0;

                return int.Parse(_ReportTemplateIDEditor.Value4DB.ToString());
            }
        }

        /// <summary>
        /// True only when the key exists and its value is exactly "1"; "true" or "01" count as
        /// false.
        /// </summary>
        protected bool IsQueryPage
        {
            get
            {
                if (PageParms.ContainsKey("IsQueryPage")
                    && PageParms["IsQueryPage"] == "1")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Runs after the base has copied the editor values into the record. The columns are added
        /// only when missing, so repeated reads do not fail. In add mode the record is stamped with
        /// the page's BizObjID and IsQueryPage. Every read also stamps the printer name and this
        /// computer's name, so the printer choice is saved per machine.
        /// </summary>
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);

            DataRow dataRow = (DataRow)e.DataRecord;
            if (PageStatus == "_Add")
            {
                if (!dataRow.Table.Columns.Contains("BizObjID"))
                {
                    dataRow.Table.Columns.Add("BizObjID", typeof(int));
                }
                if (!dataRow.Table.Columns.Contains("IsQueryPage"))
                {
                    dataRow.Table.Columns.Add("IsQueryPage", typeof(int));
                }
                dataRow["BizObjID"] = PageParms["BizObjID"];
                dataRow["IsQueryPage"] = PageParms["IsQueryPage"];
            }
            if (!dataRow.Table.Columns.Contains("PrinterName"))
            {
                dataRow.Table.Columns.Add("PrinterName", typeof(string));
            }
            if (!dataRow.Table.Columns.Contains("MachineName"))
            {
                dataRow.Table.Columns.Add("MachineName", typeof(string));
            }
            dataRow["PrinterName"] = this.PrinterName;
            dataRow["MachineName"] = System.Environment.MachineName;
        }
        /// <summary>
        /// Runs before the base copies the record into the editors, so a printer found through
        /// PrinterManager for this template ID is already in the record and appears in the printer
        /// editor. Any lookup exception is ignored, and PrinterName then keeps whatever the record
        /// held.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            DataRow dataRow = (DataRow)e.DataRecord;
            int index = Int32.Parse(dataRow["ReportTemplateID"].ToString());
            if (!dataRow.Table.Columns.Contains("PrinterName"))
            {
                dataRow.Table.Columns.Add("PrinterName", typeof(string));
            }
            try
            {
                string str;
                if (global::BD.PrinterManager.GetPrinter(index, out str))
                {
                    dataRow["PrinterName"] = str;
                }
            }
            catch (Exception)
            {
            }
            base.OnSetFieldsValue(e);
        }
        /// <summary>
        /// Grid checks run only when the base validation passed, so the user sees the editor errors
        /// first and the condition errors on a later save.
        /// </summary>
        protected override void OnValidateFields(ValidateFieldsEventArgs e)
        {
            base.OnValidateFields(e);
            bool isValid = e.PassValidation;
            if (isValid)
            {
                isValid = InputValidate();
            }
            e.PassValidation = isValid;
        }
        /// <summary>
        /// Query pages never show the template-exists condition editor, whatever status the base
        /// applied.
        /// </summary>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);

            if (IsQueryPage)
            {
                if (_TemplateExistsCriteriaEditor != null)
                {
                    _TemplateExistsCriteriaEditor.Visible = false;
                }
            }
        }

        /// <summary>
        /// 上送条件
        /// </summary>
        /// <returns></returns>
        public bool SaveCriteria()
        {
            // Sends every grid condition row to the server in one multi-submit. Each row gets the
            // current ReportTemplateID and a FieldLocation of 1. SessionID and LoginName are left
            // unset. After the call, errors reported per row in the returned data set are joined
            // and shown in one message, and the method returns false. Otherwise it returns true.
            bool ret = false;
            DataTable c;
            enDataProxyError dataProxyError;
            string strDataBaseException;
            int num;
            int row;
            DataView dataView = null;
            DataSet dataSet;
            DataSet dataSetCreate = null;
            DataRow dataRow1;
            DataRow dataRow;
            string errMsg;

            // The table name comes from MakeMultiInputTableName, and the same name is used later
            // to find this table's results in dataSetCreate.
            c = new DataTable(WinFunction.MakeMultiInputTableName(0, 37805, 0, ""));
            c.Columns.Add("SessionID", typeof(int));
            c.Columns.Add("LoginName", typeof(string));
            c.Columns.Add("ReportTemplateID", typeof(long));
            c.Columns.Add("FieldLocation", typeof(int));
            c.Columns.Add("FieldName", typeof(string));
            c.Columns.Add("FieldLogic", typeof(string));
            c.Columns.Add("FieldBracketLeft", typeof(string));
            c.Columns.Add("FieldCompare", typeof(string));
            c.Columns.Add("FieldValue", typeof(string));
            c.Columns.Add("FieldBracketRight", typeof(string));

            // Covers rows 0 through the index that GetLastNotEmptyRowIndex returns. Each of these
            // rows is expected to be bound to a DataRowView, because the cast result is used
            // without a check.
            int lastRowIndex = GridView.GetLastNotEmptyRowIndex();
            for (int i = 0; i <= lastRowIndex; i++)
            {
                dataRow1 = (GridView.Rows[i].DataBoundItem as DataRowView).Row;
                dataRow = c.NewRow();
                dataRow["FieldName"] = dataRow1["FieldName"];
                dataRow["FieldLogic"] = dataRow1["FieldLogic"];
                dataRow["FieldBracketLeft"] = dataRow1["FieldBracketLeft"];
                dataRow["FieldCompare"] = dataRow1["FieldCompare"];
                dataRow["FieldValue"] = dataRow1["FieldValue"];
                dataRow["FieldBracketRight"] = dataRow1["FieldBracketRight"];
                dataRow["ReportTemplateID"] = ReportTemplateID;
                dataRow["FieldLocation"] = 1;
                c.Rows.Add(dataRow);
            }

            num = 0;
            dataProxyError = enDataProxyError.None;
            strDataBaseException = "";
            row = 0;
            dataSet = new DataSet();
            dataSet.Tables.Add(c);
            // MultiSubmit returns the overall counts and errors through its ref arguments.
            // ParseDBReturn handles them before the per-row results are read.
            WSSynCaller.MultiSubmit(0, 0, "", false, 0, dataSet, 0L, "", ref dataView, ref dataSetCreate, ref num, ref dataProxyError, ref strDataBaseException, ref row);
            WinFunction.ParseDBReturn(num, dataProxyError, strDataBaseException, row);
            ret = true;

            // The result table mirrors the submitted rows and carries error columns for each row.
            // A row counts as failed when its database error number is non-zero or its proxy error
            // is not None.
            if (dataSetCreate.Tables.Contains(c.TableName))
            {
                errMsg = "";
                DataTable resultTable = dataSetCreate.Tables[c.TableName];
                int errorCode = 0;
                int count = resultTable.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow resultRow = resultTable.Rows[i];
                    dataProxyError = (enDataProxyError)Convert.ToInt32(resultRow["_ErrorDataProxy"]);
                    num = Convert.ToInt32(resultRow["_ErrorDataBase"]);
                    // An empty char array passed to TrimEnd trims trailing white space.
                    strDataBaseException = resultRow["_ErrorDescription"].ToString().TrimEnd(new char[0]);
                    row = Convert.ToInt32(resultRow["_ErrorRowIndex"]);
                    if (num != 0 || dataProxyError != enDataProxyError.None)
                    {
                        string message = "";
                        WinFunction.ParseDBReturn(num, dataProxyError, strDataBaseException, row, ref message, out errorCode);
                        // Messages are joined with newlines, so two failed rows give "msgA" +
                        // NewLine + "msgB", with no leading newline.
                        errMsg = errMsg + (errMsg == "" ? "" : Environment.NewLine) + message;
                    }
                }
                if (errMsg != "")
                {
                    ret = false;
                    WinFunction.ShowErrorMessage(errMsg);
                }
            }
            return ret;
        }

        /// <summary>
        /// 检查条件输入
        /// </summary>
        /// <returns></returns>
        private bool InputValidate()
        {
            // Walks every bound grid row. Rows are skipped when the grid's InputValidateField
            // (FieldName, set in DW_CreateQueryColumn) is blank. All problems are gathered into
            // one message, shown once, and the method returns false.
            bool isValid = true;
            string errMsg = "";
            int bracketCount = 0;
            bool bracketMismatch = false;
            for (int i = 0; i < GridView.Rows.Count; i++)
            {
                DataGridViewRow gridRow = GridView.Rows[i];
                DataRowView rowView = gridRow.DataBoundItem as DataRowView;
                if (rowView == null)
                {
                    continue;
                }
                DataRow r = rowView.Row;
                if (!string.IsNullOrEmpty(GridView.InputValidateField)
                    && r.Table.Columns.Contains(GridView.InputValidateField)
                    && r[GridView.InputValidateField].ToString().Trim() == "")
                {
                    continue;
                }
                string bracketLeft = r["FieldBracketLeft"].ToString().Trim();
                string compare = r["FieldCompare"].ToString().Trim();
                string fieldValue = r["FieldValue"].ToString().Trim();
                string bracketRight = r["FieldBracketRight"].ToString().Trim();
                // A value is required for every comparison except Empty and NotEmpty.
                if (compare != "Empty" && compare != "NotEmpty" && fieldValue == "")
                {
                    string fieldCaption = gridRow.Cells["FieldName"].FormattedValue.ToString().TrimEnd(new char[0]);
                    errMsg = errMsg + (errMsg == "" ? "" : Environment.NewLine) + string.Format("", fieldCaption);
                    isValid = false;
                }
                // Keeps a running bracket balance, with each character counted, so "((" adds 2. A
                // negative balance means a ")" came before its "(". For example, rows ")" then "("
                // give -1 and are rejected even though they end at 0. Rows "((", blank, ")" end at
                // 1 and are also rejected.
                bracketCount += bracketLeft.Length - bracketRight.Length;
                if (bracketCount < 0)
                {
                    bracketMismatch = true;
                    isValid = false;
                }
            }
            // A non-zero final balance means some bracket was never closed.
            if (bracketCount != 0)
            {
                bracketMismatch = true;
                isValid = false;
            }
            // The bracket message is added only once, however many rows went out of balance.
            if (bracketMismatch)
            {
                errMsg = errMsg + (errMsg == "" ? "" : Environment.NewLine) + "左右括号不匹配。";
            }
            if (!isValid)
            {
                WinFunction.ShowErrorMessage(errMsg);
            }
            return isValid;
        }
        #endregion

        #region ---查询定义---

        /// <summary>
        /// Define the columns add to DataView
        /// </summary>
        private void DW_CreateQueryColumn()
        {
            // Creates the six grid columns in display order: logic, left bracket, field,
            // comparison, value and right bracket. Each column's DataPropertyName matches a column
            // of the criteria view. The logic, bracket, field and comparison columns use a custom
            // prompt with read-only text, so their values are picked from a list and not typed.
            ZalveZa.UIControl.TSDataGridViewTextBoxColumn lb = null;
            // Rows with an empty FieldName are treated as unused and are skipped by InputValidate.
            GridView.InputValidateField = "FieldName";
            GridView.ColumnHeadersHeight = 22;
            // CreateColumn
            lb = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            GridView.Columns.Add(lb);
            lb.HeaderText = "";
            lb.Name = lb.DataPropertyName = "FieldLogic";
            lb.UseCheckBox = false;
            lb.TSValueType = enTSTextBoxValueType.Normal;
            lb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lb.IDColumnName = "ConstValue";
            lb.CodeColumnName = "";
            lb.TextColumnName = "ConstText";
            lb.ListColumns.Add(lb.TextColumnName);
            lb.LostFocusMember = enTSTextBoxMemberType.Text;
            lb.GetFocusMember = enTSTextBoxMemberType.Text;
            lb.ValueMember = enTSTextBoxMemberType.Value;
            lb.PromptButtonType = enPromptButtonType.Custom;
            lb.TextBoxReadOnly = true;
            lb.Width = 50;
            // CreateColumn
            lb = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            GridView.Columns.Add(lb);
            lb.HeaderText = "";
            lb.Name = lb.DataPropertyName = "FieldBracketLeft";
            lb.UseCheckBox = false;
            lb.TSValueType = enTSTextBoxValueType.Normal;
            lb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lb.IDColumnName = "ConstValue";
            lb.CodeColumnName = "";
            lb.TextColumnName = "ConstText";
            lb.ListColumns.Add(lb.TextColumnName);
            lb.LostFocusMember = enTSTextBoxMemberType.Text;
            lb.GetFocusMember = enTSTextBoxMemberType.Text;
            lb.ValueMember = enTSTextBoxMemberType.Value;
            lb.PromptButtonType = enPromptButtonType.Custom;
            lb.TextBoxReadOnly = true;
            lb.CanBeEmpty = true;
            lb.TSInitIDColumn = "FieldBracketLeft";
            lb.TSInitCodeColumn = "";
            lb.TSInitTextColumn = "FieldBracketLeftText";
            lb.Width = 50;
            // CreateColumn
            lb = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            GridView.Columns.Add(lb);
            lb.HeaderText = "";
            lb.Name = lb.DataPropertyName = "FieldName";
            lb.UseCheckBox = false;
            lb.TSValueType = enTSTextBoxValueType.Normal;
            lb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lb.IDColumnName = "FieldName";
            lb.CodeColumnName = "";
            lb.TextColumnName = "FieldCaption";
            lb.ListColumns.Add(lb.TextColumnName);
            lb.LostFocusMember = enTSTextBoxMemberType.Text;
            lb.GetFocusMember = enTSTextBoxMemberType.Text;
            lb.ValueMember = enTSTextBoxMemberType.Value;
            lb.PromptButtonType = enPromptButtonType.Custom;
            lb.TextBoxReadOnly = true;
            lb.TSInitIDColumn = "FieldName";
            lb.TSInitCodeColumn = "";
            lb.TSInitTextColumn = "FieldCaption";
            // The field list uses the definitions loaded by DW_ReadQueryFields, so that call must
            // come first. If it returned no table, the column has no list.
            if (null != _ValueCombox_FieldName_DataTable)
            {
                lb.DataSource = new DataView(_ValueCombox_FieldName_DataTable);
            }
            lb.Width = 122;
            // CreateColumn
            lb = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            GridView.Columns.Add(lb);
            lb.HeaderText = "";
            lb.Name = lb.DataPropertyName = "FieldCompare";
            lb.UseCheckBox = false;
            lb.TSValueType = enTSTextBoxValueType.Normal;
            lb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lb.IDColumnName = "ConstValue";
            lb.CodeColumnName = "";
            lb.TextColumnName = "ConstText";
            lb.ListColumns.Add(lb.TextColumnName);
            lb.LostFocusMember = enTSTextBoxMemberType.Text;
            lb.GetFocusMember = enTSTextBoxMemberType.Text;
            lb.ValueMember = enTSTextBoxMemberType.Value;
            lb.PromptButtonType = enPromptButtonType.Custom;
            lb.TextBoxReadOnly = true;
            lb.Width = 80;
            // CreateColumn
            lb = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            GridView.Columns.Add(lb);
            lb.HeaderText = "";
            lb.Name = lb.DataPropertyName = "FieldValue";
            lb.UseCheckBox = false;
            lb.TSValueType = enTSTextBoxValueType.Normal;
            lb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lb.IDColumnName = "ConstValue";
            lb.CodeColumnName = "";
            lb.TextColumnName = "ConstText";
            lb.ListColumns.Add(lb.TextColumnName);
            lb.LostFocusMember = enTSTextBoxMemberType.Text;
            lb.GetFocusMember = enTSTextBoxMemberType.Text;
            lb.ValueMember = enTSTextBoxMemberType.Value;
            // The value column is plain text by default. FieldValueColumnSetEditType then replaces
            // its behaviour for each cell through CellInfoExt, based on the chosen field.
            lb.PromptButtonType = enPromptButtonType.None;
            lb.Width = 130;
            // CreateColumn
            lb = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            GridView.Columns.Add(lb);
            lb.HeaderText = "";
            lb.Name = lb.DataPropertyName = "FieldBracketRight";
            lb.UseCheckBox = false;
            lb.TSValueType = enTSTextBoxValueType.Normal;
            lb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lb.IDColumnName = "ConstValue";
            lb.CodeColumnName = "";
            lb.TextColumnName = "ConstText";
            lb.ListColumns.Add(lb.TextColumnName);
            lb.LostFocusMember = enTSTextBoxMemberType.Text;
            lb.GetFocusMember = enTSTextBoxMemberType.Text;
            lb.ValueMember = enTSTextBoxMemberType.Value;
            lb.PromptButtonType = enPromptButtonType.Custom;
            lb.TextBoxReadOnly = true;
            lb.CanBeEmpty = true;
            lb.TSInitIDColumn = "FieldBracketRight";
            lb.TSInitCodeColumn = "";
            lb.TSInitTextColumn = "FieldBracketRightText";
            lb.Width = 50;
        }
        /// <summary>
        /// Read the Field defination from Server Send to UI.
        /// </summary>
        private void DW_ReadQueryFields()
        {
            // Sends a one-row table holding the page's BizObjID to the server and keeps the
            // returned table as the field definitions. AcceptChanges marks the input row as
            // unchanged before the call. If no view comes back, the definition table stays null.
            enDataProxyError err;
            DataView vw;
            string errMsg;
            int opCount;
            int errRowIndex;
            DataView dataView = null;
            DataSet dataSet = null;
            DataTable queryTable = new DataTable("IN");
            queryTable.Columns.Add("BizObjID", typeof(int));
            DataRow row = queryTable.NewRow();
            row["BizObjID"] = PageParms["BizObjID"];
            queryTable.Rows.Add(row);
            queryTable.AcceptChanges();

            opCount = 0;
            err = enDataProxyError.None;
            errMsg = "";
            errRowIndex = 0;
            vw = WSSynCaller.Execute(37803, queryTable, "", ref dataView, ref dataSet, ref opCount, ref err, ref errMsg, ref errRowIndex);
            WinFunction.ParseDBReturn(opCount, err, errMsg);
            if (vw != null)
            {
                _ValueCombox_FieldName_DataTable = vw.Table;
            }
        }
        /// <summary>
        /// Read the saved criteria rows from Server.
        /// </summary>
        private void DW_ReadCriteria()
        {
            // Loads the saved condition rows for this template. In add mode, which is also the
            // default when _PageStatus is missing, the filter "ReportTemplateID is null" matches
            // rows not yet tied to a template. Otherwise the filter uses the primary key. For
            // example, "15" gives "ReportTemplateID =15", and a key that is not a number gives
            // "ReportTemplateID =0".
            enDataProxyError err;
            string errMsg;
            int opCount;
            string parentRelationKey = "_Add";
            string detailRelationKey = "";
            if (PageParms.ContainsKey("_PageStatus"))
            {
                parentRelationKey = PageParms["_PageStatus"];
            }

            if (parentRelationKey == "_Add")
            {
                detailRelationKey = "ReportTemplateID is null";
            }
            else
            {
                long keyValue;
                long.TryParse(PageParms["_PKeyValue"], out keyValue);
                detailRelationKey = "ReportTemplateID =" + keyValue;
            }
            opCount = 0;
            err = enDataProxyError.None;
            errMsg = "";
            DataView vw = WSSynCaller.GetOnePage(false, 37801, detailRelationKey, ref opCount, ref err, ref errMsg);
            WinFunction.ParseDBReturn(opCount, err, errMsg);
            _CriteriaDataView = vw;
        }
        /// <summary>
        /// Define the Default Rows
        /// </summary>
        private void DW_DefaultRows()
        {
            // Pads the grid to 20 rows so blank condition rows are ready to fill. A grid holding 3
            // rows gets 17 more, and a grid with 20 or more is left alone.
            if (GridView.Rows.Count < 20)
            {
                int rowCount = GridView.Rows.Count;
                for (int i = rowCount; i < 20; i++)
                {
                    GridView.Rows.Add();
                }
            }
        }
        #endregion

        #region ---事件重载

        #region ---事件处理---
        /// <summary>
        /// A new row after the first defaults to the AND operator. Every new row defaults to the
        /// "=" comparison unless one is already set.
        /// </summary>
        void GridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.Index > 0)
                {
                    if (e.Row.Cells["FieldLogic"].Value == DBNull.Value
                        || e.Row.Cells["FieldLogic"].Value.ToString().TrimEnd(new char[0]) == "")
                    {
                        e.Row.Cells["FieldLogic"].Value = "AND";
                    }
                }
                if (e.Row.Cells["FieldCompare"].Value == DBNull.Value
                    || e.Row.Cells["FieldCompare"].Value.ToString() == "")
                {
                    e.Row.Cells["FieldCompare"].Value = "=";
                }
            }
            catch (Exception E)
            {
                WinFunction.DealWithError(E);
            }
        }

        /// <summary>
        /// 重新设置所有条件行的值编辑方式
        /// </summary>
        void DW_ResetFieldValueEditors()
        {
            // Clears all per-cell editor info first, so no entries from an earlier binding
            // survive. It then rebuilds the editor for each row up to the last filled one.
            GridView.CellInfoExt.Clear();
            int lastRowIndex = GridView.GetLastNotEmptyRowIndex();
            for (int i = 0; i <= lastRowIndex; i++)
            {
                FieldValueColumnSetEditType(i);
            }
        }

        /// <summary>
        /// 设置查询条件列的可编辑状态
        /// </summary>
        /// <param name="rowIndex"></param>
        void FieldValueColumnSetEditType(int rowIndex)
        {
            // Chooses how a row's value cell edits, based on its field's definition. A blank field
            // makes the value read-only. The method also returns without changes when the filter
            // does not match exactly one definition or when the cell is not a
            // TSDataGridViewTextBoxCell.
            string fieldName;
            TSDataGridViewTextBoxCell cell;
            TSDataGridViewColumnInfoExt c = null;

            fieldName = GridView["FieldName", rowIndex].Value.ToString().TrimEnd(new char[0]);
            if (fieldName == "")
            {
                GridView["FieldValue", rowIndex].ReadOnly = true;
                return;
            }
            using (DataView dataViews = new DataView(_ValueCombox_FieldName_DataTable))
            {
                dataViews.RowFilter = "FieldName='" + fieldName + "'";
                if (dataViews.Count != 1)
                {
                    return;
                }
                cell = GridView["FieldValue", rowIndex] as TSDataGridViewTextBoxCell;
                if (cell == null)
                {
                    return;
                }
                DataRow r = dataViews[0].Row;
                int promptBizObjID = -1;
                if (r["PromptBizObjID"] != DBNull.Value)
                {
                    promptBizObjID = Convert.ToInt32(r["PromptBizObjID"]);
                }
                // A DBNull DataType falls back to "t_nDesc", and a DBNull ControlType falls back
                // to Normal.
                string dataType = "t_nDesc";
                if (r["DataType"] != DBNull.Value)
                {
                    dataType = r["DataType"].ToString().TrimEnd(new char[0]);
                }
                ERPEditorTypes controlType = ERPEditorTypes.Normal;
                if (r["ControlType"] != DBNull.Value)
                {
                    controlType = (ERPEditorTypes)Convert.ToInt32(r["ControlType"]);
                }
                bool isCheckBox = false;
                // A check box is used for boolean fields, and for fields marked CheckBox that have
                // no prompt business object (PromptBizObjID of 0 or less).
                if (dataType == "t_Bool")
                {
                    isCheckBox = true;
                }
                else if (controlType == ERPEditorTypes.CheckBox && promptBizObjID <= 0)
                {
                    isCheckBox = true;
                }

                if (isCheckBox)
                {
                    // The definition row is shared, so this write persists. Later calls for the
                    // same field read 2 or 1 as their controlType.
                    r["ControlType"] = 2;
                }
                else
                {
                    r["ControlType"] = 1;
                    // For a Combine field with a positive NCodeClassID, the prompt returns the
                    // item ID for t_BigID fields and the name for t_nDesc fields. Other data types
                    // keep their PromptReturnField.
                    if (controlType == ERPEditorTypes.Combine)
                    {
                        int nCodeClassID = -1;
                        if (r["NCodeClassID"] != DBNull.Value)
                        {
                            nCodeClassID = Convert.ToInt32(r["NCodeClassID"]);
                        }
                        if (nCodeClassID > 0)
                        {
                            if (dataType == "t_BigID")
                            {
                                r["PromptReturnField"] = "NCodeItemID";
                            }
                            else if (dataType == "t_nDesc")
                            {
                                r["PromptReturnField"] = "NCodeName";
                            }
                        }
                    }
                }

                // SetCellProperties builds the cell's extended editor info from the definition
                // row. A result replaces any entry for this cell, and no result removes the old
                // entry, so the cell never keeps settings from an earlier field.
                WinFunction.SetCellProperties(cell, "FieldValue", r, null, out c);
                if (c != null)
                {
                    if (!GridView.CellInfoExt.ContainsKey(cell))
                    {
                        GridView.CellInfoExt.Add(cell, c);
                    }
                    else
                    {
                        GridView.CellInfoExt[cell] = c;
                    }
                }
                else if (GridView.CellInfoExt.ContainsKey(cell))
                {
                    GridView.CellInfoExt.Remove(cell);
                }
            }
        }
        #endregion

        #endregion     
  
        #region ---设计器接口方法---
        /// <summary>
        /// Returns null when the panel has no printer editor, and otherwise the trimmed text of the
        /// editor's value. DBNull gives an empty string. OnReadFieldsValue writes this value into
        /// the record.
        /// </summary>
        public string PrinterName
        {
            get
            {
                if (null == this._PrinterNameEditor)
                {
                    return null;
                }

                return this._PrinterNameEditor.Value4DB.ToString().Trim();
            }

        }
        #endregion
    }



}
