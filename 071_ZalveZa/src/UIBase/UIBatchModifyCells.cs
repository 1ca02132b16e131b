/*
 * Shows a page where the user picks one value per column and writes it into every selected cell of
 * a grid at once. The constructor first runs InitModifyColumns, which builds a
 * column-configuration table (dtModifyColumns), the list of editable column names
 * (lstModifyColumns) and the combo columns (lstComboColumns) from the grid's selected cells. Only
 * after that does it hand control to PresentationEdit, whose UIOpenField event creates a
 * BatchModifyCells_Field adapter over pnlFields from those three values. On submit,
 * OnPerformSubmitData walks the selected cells again and copies each editor's result into the
 * matching cell, and into the related ID, code, text and prompt-destination columns, then closes
 * the page.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.CommObj;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Styles;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Helper;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// 批量编辑
    /// </summary>
    public partial class UIBatchModifyCells : UIPageBase
    {
        /// <summary>
        /// 基准编辑
        /// </summary>
        private PresentationEdit presentationEdit = null;

        /// <summary>
        /// 修改的列配置
        /// </summary>
        private DataTable dtModifyColumns = null;

        /// <summary>
        /// 选择的列
        /// </summary>
        private List<string> lstModifyColumns = null;

        /// <summary>
        /// 是否为白名单
        /// </summary>
        private bool bolColumnIn = false;

        /// <summary>
        /// 选中列所在的grdMain
        /// </summary>
        private TSDataGridView grdSelected = null;

        /// <summary>
        /// EditAdapter
        /// </summary>
        private BatchModifyCells_Field fieldAdapter = null;

        /// <summary>
        /// 要改变下拉框引用中文还是ID的列
        /// </summary>
        private List<string> lstComboColumns = null;

        /// <summary>
        /// 字典业务编号
        /// </summary>
        private int bizObjID = 0;

        /// <summary>
        /// 结果提示配置
        /// </summary>
        private IAdapterResultInitArgs resultInitArgs = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iBizObjID">字典业务编号</param>
        /// <param name="InitArgs">结果提示配置</param>
        /// <param name="dtResultConfig">界面列的配置DataTable</param>
        /// <param name="lstColumnName">选中的列</param>
        /// <param name="grdMain"></param>
        /// <param name="bolColummIN">选择的列是否为白名单</param>
        public UIBatchModifyCells(int iBizObjID, 
            IAdapterResultInitArgs InitArgs, DataTable dtResultConfig, List<string> lstColumnName, TSDataGridViewExt grdMain, bool bolColummIN)
        {
            // The check reads Count directly, so lstColumnName must not be null here, although
            // InitModifyColumns itself accepts a null or empty list. After the message and Close
            // request, construction still continues into the lines below.
            if (lstColumnName.Count == 0)
            {
                WinFunction.ShowNormalMessage("请选择单元格！");
                this.Close();
            }
            // InitializeComponent has to run first: the image assignments and TSStyleChanged below
            // touch btnClose, btnSubmit and toolStrip1, which exist only after it.
            InitializeComponent();
            bizObjID = iBizObjID;
            resultInitArgs = InitArgs;
            // grdSelected must be set before InitModifyColumns runs, because that method reads
            // GrdMain for captions of columns that have no configuration row.
            grdSelected = grdMain;
            bolColumnIn = bolColummIN;
            DialogSizeAuto = true;
            btnClose.Image = Sheet.GetButtonImage("btnClose");
            btnSubmit.Image = Sheet.GetButtonImage("btnSave");
            // TSStyleChanged only colors the toolbar and page when toolStrip1 exists, so calling
            // it here, after InitializeComponent, applies the colors at construction.
            TSStyleChanged();
            // 调整界面PanelEdit界面项
            InitModifyColumns(dtResultConfig, lstColumnName, grdMain);
            // 用PresentationEdit将Edit界面动态初始化
            StringDict dictEvent = new StringDict();
            // The business object number reaches the presentation layer only through this
            // "_BizObjID" entry.
            dictEvent.Add("_BizObjID", iBizObjID.ToString());
            // PresentationEdit receives this page's control collection, so the editors it builds
            // end up inside this page.
            presentationEdit = new PresentationEdit(dictEvent, this.Controls);
            // The handler is attached before OpenByParms so that it is in place when the
            // presentation asks for a field adapter.
            presentationEdit.UIOpenField += new UIOpenFieldEventHandler(presentationEdit_UIOpenField);
            // OpenByParms comes after InitModifyColumns, so lstModifyColumns, dtModifyColumns and
            // lstComboColumns are already filled when presentationEdit_UIOpenField uses them.
            presentationEdit.OpenByParms();
        }

        /// <summary>
        /// 选中列所在的grdMain
        /// </summary>
        public TSDataGridView GrdMain
        {
            get
            {
                // The constructor receives a TSDataGridViewExt, but it is exposed here as
                // TSDataGridView; presentationEdit_UIOpenField casts it back to the extended type.
                return grdSelected;
            }
        }

        /// <summary>
        /// 批量修改单元格使用的初始化类型
        /// </summary>
        protected virtual Type AdapterFieldType
        {
            get
            {
                // A derived page may return another type here, but Activator.CreateInstance needs
                // a constructor taking (Panel, List<string>, DataTable, this page, List<string>)
                // in that order, and the result must derive from BatchModifyCells_Field or the
                // cast yields null.
                return typeof(BatchModifyCells_Field);
            }
        }

        /// <summary>
        /// 仅显示界面选中的列,并且标记copy单元格的列为只读
        /// </summary>
        protected virtual void InitModifyColumns(DataTable dtResultConfig, List<string> lstColumnName, TSDataGridViewExt grdMain)
        {
            // Clone copies only the schema, so every row added below by ImportRow or NewRow has
            // exactly the configuration table's columns.
            DataTable dtResult = dtResultConfig.Clone();

            // When no column list is given, the else branch below is taken: every selected
            // editable column is accepted, but only if a configuration row exists for it.
            bool bolBlackListAllow = true;
            if (lstColumnName == null || lstColumnName.Count == 0)
            {
                bolBlackListAllow = false;
                lstColumnName = new List<string>();
            }
            List<string> allColumns = new List<string>();
            List<string> selCellColumnName = new List<string>();
            string strDataPropertyName = "";
            // lstComboColumns is rebuilt on every call and starts empty.
            lstComboColumns = new List<string>(0);
            // Only cells that are editable and visible count, and each column is processed once,
            // keyed by DataPropertyName. For example, five selected cells in a Qty column and two
            // in a Price column produce two entries, Qty then Price, in selection-enumeration
            // order.
            foreach (DataGridViewCell cell in grdMain.SelectedCells)
            {
                if (!cell.ReadOnly && cell.Visible)
                {
                    strDataPropertyName = grdMain.Columns[cell.ColumnIndex].DataPropertyName;
                    // selCellColumnName records every column already handled, whether or not a row
                    // was produced for it, so duplicates are skipped before any other work.
                    if (selCellColumnName.Contains(strDataPropertyName))
                    {
                        continue;
                    }
                    
                    // A column is marked as a combo column when the first processed cell from it
                    // has the Combo prompt type, and this happens before the whitelist or
                    // blacklist filter is applied.
                    TSDataGridViewTextBoxCell tsCell = cell as TSDataGridViewTextBoxCell;
                    if (tsCell != null && tsCell.PromptButtonType == enPromptButtonType.Combo
                        && !lstComboColumns.Contains(strDataPropertyName))
                    {
                        lstComboColumns.Add(strDataPropertyName);
                    }

                    // tsColumn is null for columns that are not TSDataGridViewTextBoxColumn; such
                    // columns fall through to the generic branch further down when they have no
                    // configuration row.
                    TSDataGridViewTextBoxColumn tsColumn = grdMain.Columns[cell.ColumnIndex] as TSDataGridViewTextBoxColumn;
                    selCellColumnName.Add(strDataPropertyName);
                    if (bolBlackListAllow)
                    {
                        // With bolColumnIn true the list acts as a whitelist; otherwise it is a
                        // blacklist. Example: the list {"Price"} with bolColumnIn false and a
                        // selection covering Qty and Price keeps only Qty.
                        if ((bolColumnIn && lstColumnName.Contains(strDataPropertyName))
                           || (!bolColumnIn && !lstColumnName.Contains(strDataPropertyName)))
                        {    // 用配置能够读到的列先用，读不到的列后面再加
                            // Single quotes are doubled so that a field name such as O'Neil
                            // becomes 'O''Neil' and stays a valid DataTable filter expression.
                            DataRow[] rsColumnCon = dtResultConfig.Select("FieldName='" + strDataPropertyName.Replace("'", "''") + "'");
                            if (rsColumnCon.Length != 0)
                            {
                                // DBNull in these four columns is replaced with 0. This writes
                                // into the matching row of dtResultConfig itself, so the caller's
                                // table also keeps the 0, and ImportRow then copies the filled
                                // values.
                                if (rsColumnCon[0]["TSLostFocusMember"] == DBNull.Value)
                                {
                                    rsColumnCon[0]["TSLostFocusMember"] = 0;
                                }
                                if (rsColumnCon[0]["TSGetFocusMember"] == DBNull.Value)
                                {
                                    rsColumnCon[0]["TSGetFocusMember"] = 0;
                                }
                                if (rsColumnCon[0]["TSValueMember"] == DBNull.Value)
                                {
                                    rsColumnCon[0]["TSValueMember"] = 0;
                                }
                                //修改批量编辑界面的下拉框CurrentCellChanged时VALUE成员被重置问题
                                if (rsColumnCon[0]["ReadOnly"] == DBNull.Value)
                                {
                                    rsColumnCon[0]["ReadOnly"] = 0;
                                }
                                // The configured row is used as is, and continue skips the
                                // row-building branches below.
                                dtResult.ImportRow(rsColumnCon[0]);
                                allColumns.Add(strDataPropertyName);
                                continue;
                            }
                            else if (tsColumn != null)
                            {
                                // The CLR value type of the cell selects the data type name. byte
                                // and bool map to t_Bool; decimal, float and double to t_Qty; long
                                // to t_BigID; int to t_ID; DateTime to t_DTSmall. Any other type,
                                // such as string or short, keeps t_nDesc.
                                string strValueType = "t_nDesc";

                                if (cell.ValueType == typeof(byte)
                                    || cell.ValueType == typeof(bool))
                                {
                                    strValueType = "t_Bool";
                                }
                                else if (cell.ValueType == typeof(decimal)
                                    || cell.ValueType == typeof(float)
                                    || cell.ValueType == typeof(double))
                                {
                                    strValueType = "t_Qty";
                                }
                                else if (cell.ValueType == typeof(long))
                                {
                                    strValueType = "t_BigID";
                                }
                                else if (cell.ValueType == typeof(int))
                                {
                                    strValueType = "t_ID";
                                }
                                else if (cell.ValueType == typeof(DateTime))
                                {
                                    strValueType = "t_DTSmall";
                                }

                                // The caption joins the upper header and the header. Example:
                                // UpperHeaderText "Amount" and HeaderText "Tax" give "Amount/Tax",
                                // while an empty upper header gives just "Tax".
                                string strText = (tsColumn.UpperHeaderText == "" ? "" : tsColumn.UpperHeaderText + "/") + tsColumn.HeaderText;
                                TSDataGridViewColumnInfoExt colInfo = new TSDataGridViewColumnInfoExt();
                                // A fresh TSDataGridViewColumnInfoExt supplies default prompt
                                // settings when the grid holds no extended info for this column.
                                if (grdMain.ColumnInfoExt.ContainsKey(tsColumn))
                                {
                                    colInfo = grdMain.ColumnInfoExt[tsColumn];
                                }

                                DataRow row = dtResult.NewRow();

                                //尝试从gridview取回属性
                                row["PromptBizObjID"] = row["BizObjID"] = colInfo.PromptBizObjID;
                                // The row is built from the grid column itself. It is always
                                // visible and allowed to be empty, and it starts with ControlType
                                // 0 unless the prompt check below changes it.
                                row["NCodeClassID"] = colInfo.NCodeClassID;
                                row["FieldName"] = strDataPropertyName;
                                row["RealFieldName"] = strDataPropertyName;
                                row["Visible"] = 1;
                                row["Visibility"] = 1;
                                row["CanBeEmpty"] = 1;
                                row["ControlType"] = 0;
                                row["DataType"] = strValueType;
                                row["FieldCaption"] = strText;
                                // Date columns never get a prompt. Other columns get HasPrompt 1
                                // when the column's prompt type is Combo, Open, RefTree or
                                // RelationShip, with ControlType 2 for Combo and 4 for the other
                                // three.
                                switch (strValueType)
                                {
                                    case "t_DTSmall":
                                        row["HasPrompt"] = 0;
                                        break;
                                    default:
                                        if (tsColumn.PromptButtonType == enPromptButtonType.Combo
                                            || tsColumn.PromptButtonType == enPromptButtonType.Open
                                            || tsColumn.PromptButtonType == enPromptButtonType.RefTree
                                            || tsColumn.PromptButtonType == enPromptButtonType.RelationShip)
                                        {
                                            row["HasPrompt"] = 1;
                                            row["ControlType"] = (tsColumn.PromptButtonType == enPromptButtonType.Combo ? 2 : 4);
                                        }
                                        else
                                        {
                                            row["HasPrompt"] = 0;
                                        }
                                        break;
                                }
                                // The column's own focus members, value member and ReadOnly flag
                                // are carried over, so the editor behaves as the grid column does.
                                row["TSLostFocusMember"] = tsColumn.LostFocusMember;
                                row["TSGetFocusMember"] = tsColumn.GetFocusMember;
                                row["TSValueMember"] = tsColumn.ValueMember;
                                row["ReadOnly"] = tsColumn.ReadOnly;

                                // The prompt return field and the text, code and ID column names
                                // are copied so that the editor can resolve the returned values
                                // the same way the grid column does.
                                row["PromptReturnField"] = tsColumn.PromptReturnField;
                                row["TSTextColumnName"] = tsColumn.TextColumnName;
                                row["TSCodeColumnName"] = tsColumn.CodeColumnName;
                                row["TSIDColumnName"] = tsColumn.IDColumnName;

                                dtResult.Rows.Add(row);
                                allColumns.Add(strDataPropertyName);
                            }
                            else
                            {
                                //没配，并且不是可编辑控件
                                string strValueType = "t_nDesc";

                                // The same type mapping as in the branch above is used for columns
                                // that are neither configured nor TSDataGridViewTextBoxColumn.
                                if (cell.ValueType == typeof(byte)
                                    || cell.ValueType == typeof(bool))
                                {
                                    strValueType = "t_Bool";
                                }
                                else if (cell.ValueType == typeof(decimal)
                                    || cell.ValueType == typeof(float)
                                    || cell.ValueType == typeof(double))
                                {
                                    strValueType = "t_Qty";
                                }
                                else if (cell.ValueType == typeof(long))
                                {
                                    strValueType = "t_BigID";
                                }
                                else if (cell.ValueType == typeof(int))
                                {
                                    strValueType = "t_ID";
                                }
                                else if (cell.ValueType == typeof(DateTime))
                                {
                                    strValueType = "t_DTSmall";
                                }

                                DataRow row = dtResult.NewRow();
                                // Such rows use the fixed BizObjID 10006 and never offer a prompt;
                                // all focus and value members, and ReadOnly, are 0.
                                row["BizObjID"] = 10006;
                                row["FieldName"] = strDataPropertyName;
                                row["RealFieldName"] = strDataPropertyName;
                                row["Visible"] = 1;
                                row["Visibility"] = 1;
                                row["CanBeEmpty"] = 1;
                                row["ControlType"] = 0;
                                row["DataType"] = strValueType;
                                // The caption is only the plain header text, read through GrdMain,
                                // which is grdSelected as set in the constructor.
                                row["FieldCaption"] = GrdMain.Columns[cell.ColumnIndex].HeaderText;
                                row["HasPrompt"] = 0;
                                row["TSLostFocusMember"] = 0;
                                row["TSGetFocusMember"] = 0;
                                row["TSValueMember"] = 0;
                                row["ReadOnly"] = 0;
                                    
                                dtResult.Rows.Add(row);
                                allColumns.Add(strDataPropertyName);
                            }
                        }
                    }
                    else
                    {
                        // In this branch the list is the local one created above. It grows with
                        // every accepted name, and columns without a configuration row get no
                        // editor.
                        lstColumnName.Add(strDataPropertyName);
                        DataRow[] rsColumnCon = dtResultConfig.Select("FieldName='" + strDataPropertyName.Replace("'", "''") + "'");
                        if (rsColumnCon.Length != 0)
                        {
                            dtResult.ImportRow(rsColumnCon[0]);
                            allColumns.Add(strDataPropertyName);
                        }
                    }
                }
            }
            // If no column survived the filtering, the exception escapes the constructor, so the
            // page is never built.
            if (dtResult.Rows.Count == 0)
            {
                throw new Exception("请选择单元格！");
            }
            // The fields are assigned only after a non-empty result, and
            // presentationEdit_UIOpenField later reads them.
            dtModifyColumns = dtResult;
            lstModifyColumns = allColumns;
        }

        private void presentationEdit_UIOpenField(object aa, UIOpenFieldEventArgs TheEvent)
        {
            // The adapter is created by reflection so that a derived page can supply its own type;
            // the argument order must match that type's constructor.
            fieldAdapter = Activator.CreateInstance(AdapterFieldType, new object[] { pnlFields, lstModifyColumns, dtModifyColumns, this, lstComboColumns }) as BatchModifyCells_Field;
            // The adapter needs the extended grid type, so the stored grid is cast back to
            // TSDataGridViewExt.
            fieldAdapter.GrdMain = (TSDataGridViewExt)grdSelected;
            fieldAdapter.EditorPromptReturn += new PromptReturnEventHandler(fieldAdapter_EditorPromptReturn);
            // Setting FieldAdapter on the event args is how the presentation layer receives the
            // adapter it will use to build the editors in pnlFields.
            TheEvent.FieldAdapter = fieldAdapter;
        }

        /// <summary>
        /// 界面风格改变
        /// </summary>
        public override void TSStyleChanged()
        {
            // Base styling runs first, and then the application background color is applied to
            // both the toolbar and the page.
            base.TSStyleChanged();
            Color colorAppBack = CustomStyle.ColorAppBack;
            if (toolStrip1 != null)
            {
                toolStrip1.BackColor = colorAppBack;
                this.BackColor = colorAppBack;
            }
        }

        /// <summary>
        /// 显示前的准备工作(内部)
        /// </summary>
        public override void PreShowPage()
        {
            // The page-ready event is raised only after the base class has finished its own
            // preparation.
            base.PreShowPage();
            UIReadyEventArgs ev = new UIReadyEventArgs();
            OnPageReady(ev);
        }

        /// <summary>
        /// 取消 直接关闭窗体
        /// </summary>
        private void btnClose_Click(object aa, EventArgs TheEvent)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // Errors raised while closing are reported through the common error handler
                // instead of escaping the click event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 提交 将编辑的值写入选中的单元格后关闭窗体
        /// </summary>
        private void btnSubmit_Click(object aa, EventArgs TheEvent)
        {
            try
            {
                // Without an adapter, meaning UIOpenField never ran, nothing is written and the
                // page just closes.
                if (fieldAdapter != null)
                {
                    OnPerformSubmitData(fieldAdapter.DictEditor);
                }
                // Close is inside the same try block, so if writing any cell throws, the page
                // stays open and the error is reported.
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 执行提交时调用
        /// </summary>
        /// <param name="dictEditor"></param>
        protected virtual void OnPerformSubmitData(Dictionary<string, ITSEditor> dictEditor)
        {
            // Only columns that have an editor in dictEditor are written. An empty dictionary
            // leaves the grid untouched.
            if (dictEditor.Count > 0)
            {
                // Each selected cell is matched to its editor by the column's DataPropertyName,
                // the same key InitModifyColumns used to build the column list.
                foreach (DataGridViewCell selCell in grdSelected.SelectedCells)
                {
                    string strColumnName = grdSelected.Columns[selCell.ColumnIndex].DataPropertyName;
                    TSDataGridViewTextBoxColumn tsCol = grdSelected.Columns[selCell.ColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (dictEditor.ContainsKey(strColumnName))
                    {
                        ITSEditor tsEditor = dictEditor[strColumnName];
                        // The cell is made current and put into edit mode; cells the grid refuses
                        // to edit are skipped without change.
                        grdSelected.CurrentCell = selCell;
                        if (grdSelected.BeginEdit(false))
                        {
                            // TSEditor values go through the prompt and related-column logic
                            // below, TSCheckBox values are written directly, and other editor
                            // types write nothing but still run the refresh and commit steps.
                            if (tsEditor is TSEditor)
                            {
                                TSEditor editor = tsEditor as TSEditor;
                                //考虑到提示选择项，没有用Value4DB逻辑，会导致批量编辑时相关联的列没有更新
                                if (editor != null && editor.NCodeClassID > 0)
                                {
                                    // The modify-column row supplies the TSInit ID, code and text
                                    // column names used after the prompt-relation copy.
                                    DataRow[] rowColumnCon = dtModifyColumns.Select("FieldName='" + strColumnName.Replace("'", "''") + "'");
                                    //项目配置提示关系字段数据表
                                    DataRow[] tsRows = resultInitArgs.ResultPromptConfig.Select("BizObjID= " + bizObjID + " and FieldName='" + strColumnName.Replace("'", "''") + "'");
                                    //成功提示关系字段
                                    if (selCell is TSDataGridViewTextBoxCell && ((TSDataGridViewTextBoxCell)selCell).DataSource != null)
                                    {
                                        // For each prompt relation configured for this business
                                        // object and field, the cell's prompt data is filtered by
                                        // the chosen value, and the PromptOrgField of the first
                                        // match is copied into the PromptDstField column of the
                                        // same grid row.
                                        DataTable dt = ((TSDataGridViewTextBoxCell)selCell).DataSource.ToTable();
                                        foreach (DataRow tsRow in tsRows)
                                        {
                                            string strPromptOrgField = tsRow["PromptOrgField"].ToString().TrimEnd();
                                            string strPromptDstField = tsRow["PromptDstField"].ToString().TrimEnd();
                                            string strPromptFieldName = tsRow["FieldName"].ToString().TrimEnd();
                                            string strReturnColumn = ((TSDataGridViewTextBoxCell)selCell).PromptReturnField;
                                            
                                            string valueColumn = "";
                                            // The value to match is picked by checking which
                                            // editor column name equals the cell's
                                            // PromptReturnField. Example: if the return field is
                                            // the code column and the editor's code is "A01", the
                                            // filter becomes Code='A01'. If none of the names
                                            // match, the filter looks for an empty string.
                                            if (tsEditor.Text != "" || tsEditor.SelectedID != null)
                                            {
                                                if (editor.TextColumnName.Equals(strReturnColumn))
                                                {
                                                    valueColumn = editor.SelectedText.ToString();
                                                }
                                                else if (editor.CodeColumnName.Equals(strReturnColumn))
                                                {
                                                    valueColumn = editor.SelectedCode.ToString();
                                                }
                                                else if (editor.IDColumnName.Equals(strReturnColumn))
                                                {
                                                    valueColumn = editor.SelectedID.ToString();
                                                }
                                                dt.DefaultView.RowFilter = ((TSDataGridViewTextBoxCell)selCell).PromptReturnField + "='" + valueColumn.Replace("'", "''") + "'";
                                                // The copy happens only when a source row matches
                                                // and both the source column and the grid
                                                // destination column exist.
                                                if (dt.DefaultView.Count > 0 && dt.Columns.Contains(strPromptOrgField)  && grdSelected.ColumnsContains(strPromptDstField))
                                                {
                                                    grdSelected[strPromptDstField, selCell.RowIndex].Value = dt.DefaultView[0][strPromptOrgField];
                                                }
                                            }
                                            else
                                            {
                                                // When the editor has neither text nor an ID, the
                                                // related destination column is cleared to DBNull.
                                                grdSelected[strPromptDstField, selCell.RowIndex].Value = DBNull.Value;
                                            }
                                        }

                                    }
                                    
                                    // The configured ID, code and text columns receive the
                                    // editor's selections. If all three names are empty in the
                                    // configuration, the column's own TSInit names are used
                                    // instead.
                                    if (rowColumnCon.Length != 0)
                                    {
                                        string strInitIDColumn = rowColumnCon[0]["TSInitIDColumn"].ToString();
                                        string strInitCodeColumn = rowColumnCon[0]["TSInitCodeColumn"].ToString();
                                        string strInitTextColumn = rowColumnCon[0]["TSInitTextColumn"].ToString();
                                        if (tsCol != null && strInitIDColumn == "" && strInitCodeColumn == "" && strInitTextColumn == "")      // 只读的下拉框
                                        {
                                            strInitIDColumn = tsCol.TSInitIDColumn;
                                            strInitCodeColumn = tsCol.TSInitCodeColumn;
                                            strInitTextColumn = tsCol.TSInitTextColumn;
                                        }
                                        if (grdSelected.ColumnsContains(strInitCodeColumn))
                                        {
                                            grdSelected[strInitCodeColumn, selCell.RowIndex].Value = tsEditor.SelectedCode;
                                        }
                                        if (grdSelected.ColumnsContains(strInitIDColumn))
                                        {
                                            // A null or empty selected ID is stored as DBNull
                                            // instead of an empty value.
                                            if (tsEditor.SelectedID == null || tsEditor.SelectedID.ToString() == "")
                                            {
                                                grdSelected[strInitIDColumn, selCell.RowIndex].Value = DBNull.Value;
                                            }
                                            else
                                            {
                                                grdSelected[strInitIDColumn, selCell.RowIndex].Value = tsEditor.SelectedID;
                                            }
                                        }
                                        if (grdSelected.ColumnsContains(strInitTextColumn))
                                        {
                                            grdSelected[strInitTextColumn, selCell.RowIndex].Value = tsEditor.SelectedText;
                                        }
                                        // Only when no related columns are known at all is the
                                        // editor's database value written into the selected cell
                                        // itself.
                                        if (strInitIDColumn == "" && strInitCodeColumn == "" && strInitTextColumn == "")
                                        {
                                            selCell.Value = dictEditor[strColumnName].Value4DB;
                                        }
                                    }
                                }
                                else
                                {
                                    // Prompt editors without a code class behave like the block
                                    // above, except that code, text and a non-empty ID are also
                                    // written straight into the bound DataRowView, which requires
                                    // the grid rows to be bound to a DataView.
                                    if (tsEditor.PromptBizObjID > 0
                                        && (tsEditor.PromptButtonType == enPromptButtonType.Combo
                                            || tsEditor.PromptButtonType == enPromptButtonType.Open
                                            || tsEditor.PromptButtonType == enPromptButtonType.RelationShip
                                            || tsEditor.PromptButtonType == enPromptButtonType.RefTree))
                                    {
                                        DataRow[] rowColumnCon = dtModifyColumns.Select("FieldName='" + strColumnName.Replace("'", "''") + "'");
                                        if (rowColumnCon.Length != 0)
                                        {
                                            string strInitIDColumn = rowColumnCon[0]["TSInitIDColumn"].ToString();
                                            string strInitCodeColumn = rowColumnCon[0]["TSInitCodeColumn"].ToString();
                                            string strInitTextColumn = rowColumnCon[0]["TSInitTextColumn"].ToString();
                                            if (tsCol != null && strInitIDColumn == "" && strInitCodeColumn == "" && strInitTextColumn == "")      // 只读的下拉框
                                            {
                                                strInitIDColumn = tsCol.TSInitIDColumn;
                                                strInitCodeColumn = tsCol.TSInitCodeColumn;
                                                strInitTextColumn = tsCol.TSInitTextColumn;
                                            }
                                            if (grdSelected.ColumnsContains(strInitCodeColumn))
                                            {
                                                ((DataRowView)grdSelected.Rows[selCell.RowIndex].DataBoundItem)[strInitCodeColumn] = tsEditor.SelectedCode;
                                                grdSelected[strInitCodeColumn, selCell.RowIndex].Value = tsEditor.SelectedCode;
                                            }
                                            if (grdSelected.ColumnsContains(strInitTextColumn))
                                            {
                                                ((DataRowView)grdSelected.Rows[selCell.RowIndex].DataBoundItem)[strInitTextColumn] = tsEditor.SelectedText;
                                                grdSelected[strInitTextColumn, selCell.RowIndex].Value = tsEditor.SelectedText;
                                            }
                                            if (grdSelected.ColumnsContains(strInitIDColumn))
                                            {
                                                if (tsEditor.SelectedID == null || tsEditor.SelectedID.ToString() == "")
                                                {
                                                    grdSelected[strInitIDColumn, selCell.RowIndex].Value = DBNull.Value;
                                                }
                                                else
                                                {
                                                    ((DataRowView)grdSelected.Rows[selCell.RowIndex].DataBoundItem)[strInitIDColumn] = tsEditor.SelectedID;
                                                    grdSelected[strInitIDColumn, selCell.RowIndex].Value = tsEditor.SelectedID;
                                                }
                                            }
                                            if (strInitIDColumn == "" && strInitCodeColumn == "" && strInitTextColumn == "")
                                            {
                                                selCell.Value = dictEditor[strColumnName].Value4DB;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Plain editors without a prompt just store their database
                                        // value in the cell.
                                        selCell.Value = dictEditor[strColumnName].Value4DB;
                                    }
                                }
                            }
                            else if (tsEditor is TSCheckBox)
                            {
                                // Check boxes store their database value directly in the cell.
                                selCell.Value = dictEditor[strColumnName].Value4DB;
                            }


                            // RefreshEdit reloads the editing control from the cell value, Update
                            // repaints the grid, and EndEdit commits the edit before moving on to
                            // the next cell.
                            grdSelected.RefreshEdit();
                            grdSelected.Update();
                            grdSelected.EndEdit();

                        }
                    }
                }
            }
        }

        void fieldAdapter_EditorPromptReturn(object aa, PromptReturnArgs TheEvent)
        {
        }

    }

}
