// The lost piece of 073's TSDataGridView: the one-line forwarding helpers that its other pieces call (the
// same style as the helpers in TSDataGridView.19.cs/.20.cs), each declared from its use.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView
    {
        private DataGridViewCellHandledEventHandler cellPopupAddClickedHandler;

        /// <summary>Raised when the manage button of a cell's drop-down list is clicked.</summary>
        public event DataGridViewCellHandledEventHandler ShowCellPopupManage;

        /// <summary>Rows changed since the data was loaded (filtered by the select field), kept for the save.</summary>
        private DataView dir;

        /// <summary>Backing field of MinRowCount.</summary>
        private int div;

        private DataGridViewRowEventHandler userAddedRowHandler;

        /// <summary>Raised when the user adds a row, and when a bound row's InputValidateField first gets a value
        /// (OnCellValueChanged, through RaiseUserAddedRow).</summary>
        public new event DataGridViewRowEventHandler UserAddedRow
        {
            add { base.UserAddedRow += value; userAddedRowHandler += value; }
            remove { base.UserAddedRow -= value; userAddedRowHandler -= value; }
        }

        /// <summary>Calls the UserAddedRow handlers with that row. Not OnUserAddedRow: Mono's adds the grid's new row
        /// and reads it (out of range when the grid has none) in place of the row given.</summary>
        private void RaiseUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (userAddedRowHandler != null) userAddedRowHandler(this, e);
        }

        /// <summary>The current cell takes typed code input (step prompts run while typing).</summary>
        [DefaultValue(true)]
        public bool CurrentCellIsEnterCode { get; set; } = true;

        private void OnShowError(Exception ex) { InvokeCommonFunction(this, ex); }

        private void ShowException(Exception ex) { InvokeCommonFunction(this, ex); }

        private void OnCellPromptPageReturn(CellPromptReturnArgs e) { OnCellPromptReturn(e); }

        private void CellInputPromptGetData(TSEditorInputPromptGetDataEventArgs e) { OnInputPromptGetData(e); }

        private void CallBaseCellMouseDown(DataGridViewCellMouseEventArgs e) { base.OnCellMouseDown(e); }

        private void CallBaseCellMouseDoubleClick(DataGridViewCellMouseEventArgs e) { base.OnCellMouseDoubleClick(e); }

        /// <summary>The cell's list shown (the column picker, whose choice nothing took): a row chosen in it is the cell's
        /// prompt return, its id, code and name written to the line's TSInit columns first.</summary>
        internal void TakePromptListReturn(object promptForm)
        {
            global::Controls.BindableListControl list = promptForm as global::Controls.BindableListControl;
            if (list == null) return;
            list.PromptReturn -= HandlePromptListReturn;
            list.PromptReturn += HandlePromptListReturn;
        }

        private void HandlePromptListReturn(object sender, PromptReturnArgs e)
        {
            Point at = GetPromptCellAddress(sender);
            TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)this[at.X, at.Y];
            DataColumnCollection columns = e.SelectedDataRow.Table.Columns;
            UpdateDataRowValue(cell, columns.Contains(cell.IDColumnName) ? e.SelectedDataRow[cell.IDColumnName] : null,
                columns.Contains(cell.CodeColumnName) ? e.SelectedDataRow[cell.CodeColumnName] : null,
                columns.Contains(cell.TextColumnName) ? e.SelectedDataRow[cell.TextColumnName] : null);
            HandlePromptReturn(sender, e);
        }

        internal static void InvokeCommonFunction(object owner, Exception ex) { CommonFuntion.ShowError(owner as Control, ex); }
        internal static enPromptButtonType GetPromptButtonType(object cell) { return ((TSDataGridViewTextBoxCell)cell).PromptButtonType; }
        internal static enTSTextBoxMemberType GetValueMember(object cell) { return ((TSDataGridViewTextBoxCell)cell).ValueMember; }
        internal static enTSTextBoxMemberType GetFocusMemberType(object cell) { return ((TSDataGridViewTextBoxCell)cell).GetFocusMember; }
        internal static enTSTextBoxValueType GetTSValueType(object cell) { return ((TSDataGridViewTextBoxCell)cell).TSValueType; }
        internal static string GetTextColumnName(object cell) { return ((TSDataGridViewTextBoxCell)cell).TextColumnName; }
        internal static string GetIdColumnName(object cell) { return ((TSDataGridViewTextBoxCell)cell).IDColumnName; }
        internal static string GetCodeColumnName(object cell) { return ((TSDataGridViewTextBoxCell)cell).CodeColumnName; }
        internal static string GetTSInitTextColumn(object cell) { return ((TSDataGridViewTextBoxCell)cell).TSInitTextColumn; }
        internal static string GetTSInitIdColumn(object cell) { return ((TSDataGridViewTextBoxCell)cell).TSInitIDColumn; }
        internal static string GetTSInitCodeColumn(object cell) { return ((TSDataGridViewTextBoxCell)cell).TSInitCodeColumn; }
        internal static string GetPromptReturnField(object cell) { return ((TSDataGridViewTextBoxCell)cell).PromptReturnField; }
        internal static bool GetUseCheckBox(object cell) { return ((TSDataGridViewTextBoxCell)cell).UseCheckBox; }
        internal static bool AllowsStepNotExists(object cell) { return ((TSDataGridViewTextBoxCell)cell).PromptStepAllowNotExists; }
        internal static DataView GetCellDataSource(object cell) { return ((TSDataGridViewTextBoxCell)cell).DataSource; }
        /// <summary>Caption a column's header text is prefixed with in the filter lists: its upper (group) header.</summary>
        internal static string GetGridViewShowText(object column) { return ((TSDataGridViewTextBoxColumn)column).UpperHeaderText; }
        internal static bool IsPopupManageButtonVisible(object column) { return ((TSDataGridViewTextBoxColumn)column).PopupManageButtonVisible; }

        internal static object GetCellValue(object cell) { return ((DataGridViewCell)cell).Value; }
        internal static void SetCellValue(object cell, object value) { ((DataGridViewCell)cell).Value = value; }
        internal static bool IsCellReadOnly(object cell) { return ((DataGridViewCell)cell).ReadOnly; }
        internal static int GetCellColumnIndex(object cell) { return ((DataGridViewCell)cell).ColumnIndex; }
        /// <summary>Row of the cell (the row argument of the prompt-click args it builds).</summary>
        internal static int GetCellEditingControlRect(object cell) { return ((DataGridViewCell)cell).RowIndex; }
        internal static object GetCellValueAt(object grid, int columnIndex, int rowIndex) { return ((DataGridView)grid)[columnIndex, rowIndex]; }
        internal static object GetCellValueByColumnName(object grid, object columnName, int rowIndex) { return ((DataGridView)grid)[(string)columnName, rowIndex]; }
        internal static object GetCurrentCell(object grid) { return ((DataGridView)grid).CurrentCell; }
        internal static object GetEditingControl(object grid) { return ((DataGridView)grid).EditingControl; }
        internal static object GetGridColumns(object grid) { return ((DataGridView)grid).Columns; }
        internal static object GetGridColumnAt(object columns, int index) { return ((DataGridViewColumnCollection)columns)[index]; }
        internal static bool ContainsGridColumn(object columns, object name) { return ((DataGridViewColumnCollection)columns).Contains((string)name); }
        internal static object GetColumnDataPropertyName(object column) { return ((DataGridViewColumn)column).DataPropertyName; }
        /// <summary>The column's default cell style (its Format is read when the cell has none).</summary>
        internal static object GetColumnHeaderCell(object column) { return ((DataGridViewColumn)column).DefaultCellStyle; }
        internal static string ToDisplayString(object style) { return ((DataGridViewCellStyle)style).Format; }
        internal static object GetGridRows(object grid) { return ((DataGridView)grid).Rows; }
        internal static object GetGridRowAt(object rows, int index) { return ((DataGridViewRowCollection)rows)[index]; }
        internal static int GetRowHeight(object row) { return ((DataGridViewRow)row).Height; }
        internal static object GetRowDataBoundItem(object row) { return ((DataGridViewRow)row).DataBoundItem; }
        internal static Rectangle GetCellDisplayBounds(object grid, int columnIndex, int rowIndex, bool cutOverflow) { return ((DataGridView)grid).GetCellDisplayRectangle(columnIndex, rowIndex, cutOverflow); }

        internal static int GetMouseCellRowIndex(object e) { return ((DataGridViewCellMouseEventArgs)e).RowIndex; }
        internal static int GetMouseCellColumnIndex(object e) { return ((DataGridViewCellMouseEventArgs)e).ColumnIndex; }
        internal static int GetMouseX(object e) { return ((MouseEventArgs)e).X; }
        internal static int GetMouseY(object e) { return ((MouseEventArgs)e).Y; }
        internal static MouseButtons GetMouseButton(object e) { return ((MouseEventArgs)e).Button; }
        internal static bool IsCancelRequested(object e) { return ((CancelEventArgs)e).Cancel; }

        internal static int GetPromptClickRowIndex(object e) { return ((CellPromptClickEventArgs)e).RowIndex; }
        internal static int GetPromptClickColumnIndex(object e) { return ((CellPromptClickEventArgs)e).ColumnIndex; }
        internal static enPromptButtonClickType GetPromptButtonClickType(object e) { return ((CellPromptClickEventArgs)e).PromptButtonClickType; }
        internal static bool IsPromptClickHandled(object e) { return ((CellPromptClickEventArgs)e).Handled; }
        internal static bool ShouldShowPopup(object e) { return ((CellPromptClickEventArgs)e).ShowPopup; }
        internal static void SetPromptForm(object e, object form) { ((CellPromptClickEventArgs)e).PromptForm = (ITSPromptForm)form; }
        internal static Point GetPromptCellAddress(object form) { return ((ITSPromptForm)form).PromptCellAddress; }
        internal static object GetSelectedDataRow(object e) { return ((PromptReturnArgs)e).SelectedDataRow; }
        internal static object GetDTMultiSelect(object e) { return ((PromptReturnArgs)e).DTMultiSelect; }

        internal static void RaiseCellPromptClick(object grid, object args) { ((TSDataGridView)grid).OnCellPromptClick((CellPromptClickEventArgs)args); }
        internal static void RaiseCellPromptReturn(object grid, object args) { ((TSDataGridView)grid).OnCellPromptReturn((CellPromptReturnArgs)args); }
        internal static void RaiseCellPopupAddClicked(object grid, object args) { ((TSDataGridView)grid).OnCellPopupAddClicked((DataGridViewCellHandledEventArgs)args); }
        internal static void RaiseCellPopupManageClicked(object grid, object args) { ((TSDataGridView)grid).OnCellPopupManageClicked((DataGridViewCellHandledEventArgs)args); }
        internal static void RaiseCellBeginEdit(object grid, object args) { ((TSDataGridView)grid).OnCellBeginEdit((DataGridViewCellCancelEventArgs)args); }
        internal static void RaiseBoolCellBeginEdit(object grid, object args) { ((TSDataGridView)grid).OnBoolCellBeginEdit((DataGridViewCellCancelEventArgs)args); }
        internal static void RaiseBoolCellEndEdit(object grid, object args) { ((TSDataGridView)grid).OnBoolCellEndEdit((DataGridViewCellEventArgs)args); }
        internal static void RaiseCellMouseDown(object grid, object args) { ((TSDataGridView)grid).CallBaseCellMouseDown((DataGridViewCellMouseEventArgs)args); }
        internal static void RaiseCellMouseDoubleClick(object grid, object args) { ((TSDataGridView)grid).CallBaseCellMouseDoubleClick((DataGridViewCellMouseEventArgs)args); }
        internal static void InvokeCellPromptClickHandler(object handler, object sender, object args) { ((CellPromptClickEventHandler)handler)(sender, (CellPromptClickEventArgs)args); }
        internal static void InvokeCellHandler(object handler, object sender, object args) { ((DataGridViewCellEventHandler)handler)(sender, (DataGridViewCellEventArgs)args); }
        internal static void InvokeCellCancelHandler(object handler, object sender, object args) { ((DataGridViewCellCancelEventHandler)handler)(sender, (DataGridViewCellCancelEventArgs)args); }

        internal static object GetAmValue(object list) { return ((global::Controls.BindableListControl)list).ItemList; }
        internal static void ApplyAmDataView(object list, DataView view) { ((global::Controls.BindableListControl)list).ItemList = view; }
        internal static void SetAmSelectedIndex(object list, int index) { ((global::Controls.BindableListControl)list).SelectedIndex = index; }
        internal static void ApplyAmIntValue(object list, int columnIndex) { ((global::Controls.BindableListControl)list).ColumnIndex = columnIndex; }
        internal static void ApplyAmBool(object list, bool manageButtonVisible) { ((global::Controls.BindableListControl)list).ManageButtonVisible = manageButtonVisible; }
        internal static void AttachAmHandler(object list, EventHandler handler) { ((global::Controls.BindableListControl)list).AddClicked += handler; }
        internal static void DetachAmHandler(object list, EventHandler handler) { ((global::Controls.BindableListControl)list).ManageClicked -= handler; }
        internal static void ForwardToPromptTextSink(object tip, object text) { ((global::Prompts.BalloonTip)tip).TipText = (string)text; }

        internal static object GetDataViewTable(object view) { return ((DataView)view).Table; }
        internal static int GetDataViewCount(object view) { return ((DataView)view).Count; }
        internal static object GetDataViewRowAt(object view, int index) { return ((DataView)view)[index]; }
        internal static object GetDataViewField(object rowView, object name) { return ((DataRowView)rowView)[(string)name]; }
        internal static object GetDataRowViewField(object rowView, object name) { return ((DataRowView)rowView)[(string)name]; }
        internal static void SetDataRowViewField(object rowView, object name, object value) { ((DataRowView)rowView)[(string)name] = value; }
        internal static object GetDataRowViewRow(object rowView) { return ((DataRowView)rowView).Row; }
        internal static object GetDataRowField(object row, object name) { return ((DataRow)row)[(string)name]; }
        internal static object GetDataRowValueAt(object row, int index) { return ((DataRow)row)[index]; }
        internal static object GetDataRowTable(object row) { return ((DataRow)row).Table; }
        internal static object GetTableColumns(object table) { return ((DataTable)table).Columns; }
        internal static bool ContainsDataColumn(object columns, object name) { return ((DataColumnCollection)columns).Contains((string)name); }

        internal static bool IsNullOrEmptyText(object text) { return string.IsNullOrEmpty((string)text); }
        internal static bool AreStringsDifferent(object a, object b) { return (string)a != (string)b; }
        internal static bool AreStringsEqual(object a, object b) { return (string)a == (string)b; }
        internal static int CompareStrings(object a, object b, bool ignoreCase) { return string.Compare((string)a, (string)b, ignoreCase); }
        internal static bool EqualsWithComparison(object a, object b, StringComparison comparison) { return string.Equals((string)a, (string)b, comparison); }
        internal static string TrimText(object text) { return ((string)text).Trim(); }
        internal static string TrimEndChars(object text, char[] chars) { return ((string)text).TrimEnd(chars); }
        internal static string ToUpperText(object text) { return ((string)text).ToUpper(); }
        internal static int ConvertToInt(object value) { return Convert.ToInt32(value); }
        internal static bool ConvertIntToBool(int value) { return Convert.ToBoolean(value); }

        internal static object GetControlText(object control) { return ((Control)control).Text; }
        internal static void SetControlText(object control, object text) { ((Control)control).Text = (string)text; }
        internal static int GetControlWidth(object control) { return ((Control)control).Width; }
        internal static int GetControlHeight(object control) { return ((Control)control).Height; }
        internal static bool IsControlVisible(object control) { return ((Control)control).Visible; }
        internal static void SetControlVisible(object control, bool visible) { ((Control)control).Visible = visible; }
        internal static void ShowControl(object control) { ((Control)control).Show(); }
        internal static void BringControlToFront(object control) { ((Control)control).BringToFront(); }
        internal static void SetFormLocation(object form, Point location) { ((Form)form).Location = location; }
        internal static Point ConvertPointToScreen(object control, Point point) { return ((Control)control).PointToScreen(point); }
        internal static void SubscribeTextChanged(object control, EventHandler handler) { ((Control)control).TextChanged += handler; }
        internal static void UnsubscribeTextChanged(object control, EventHandler handler) { ((Control)control).TextChanged -= handler; }
        internal static object GetPrimaryScreen() { return Screen.PrimaryScreen; }
        internal static Rectangle GetScreenWorkingArea(object screen) { return ((Screen)screen).WorkingArea; }
    }
}
