/*
 * Adds prompt (lookup) behaviour to the grid's text box cells: setting up the editing text box,
 * fetching suggestion data in the background as the user types, validating cell input and writing
 * chosen values back to the bound row. InitializeEditor prepares each editor and subscribes
 * HandleEditorEnter to its TextChanged. That handler starts a worker thread in RunPromptThread,
 * which raises the get-data event and stores the result in backgroundView. ApplyPromptClick then
 * runs on the UI thread and shows that data through the cell prompt click. OnCellValidating
 * delegates to ValidateCellValue and records the outcome in cellValidatePass.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Handlers added here go to editorPromptGetDataFallbackHandler, which
        /// OnInputPromptValidating invokes, not to the handler list used by OnInputPromptGetData.
        /// </summary>
        public event TSEditorInputPromptGetDataEventHandler InputPromptValidating
        {
            add
            {
                editorPromptGetDataFallbackHandler += value;
            }
            remove
            {
                editorPromptGetDataFallbackHandler -= value;
            }
        }

        private void AddSetValueHandler(TSEditorSetValueEventHandler value)
        {
            editorSetValueHandler += value;
        }

        private void RemoveSetValueHandler(TSEditorSetValueEventHandler value)
        {
            editorSetValueHandler -= value;
        }

        internal void InitializeEditor(TextBox e, TSDataGridViewTextBoxCell cell)
        {
            // Stays -1 unless a matching popup row is found, so the popup ends with no selection
            // when the cell value has no match.
            int currRowIndex = -1;
            string columnName;
            string cellValue;

            // Code cells force upper case as the user types; any other cell switches casing back
            // to normal, because the same TextBox can be reused for different cells.
            if (IsCode(cell))
            {
                e.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
            else
            {
                e.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            }

            // editorBoxes records each TextBox already subscribed, so a reused editor gets
            // HandleEditorEnter only once rather than firing it once per InitializeEditor call.
            if (!editorBoxes.Contains(e))
            {
                e.TextChanged += new System.EventHandler(HandleEditorEnter);
                editorBoxes.Add(e);
            }

            // Only Popup, PopupAllowPrompt and ComboStep cells have a popup row to preselect;
            // other prompt types stop after the casing and subscription steps.
            if (GetPromptButtonType(cell) != enPromptButtonType.Popup
                && GetPromptButtonType(cell) != enPromptButtonType.PopupAllowPrompt
                && GetPromptButtonType(cell) != enPromptButtonType.ComboStep)
            {
                return;
            }

            if (columnPopup == null)
            {
                return;
            }

            // With no data view behind the popup there is nothing to match, so any earlier
            // selection is cleared.
            if (GetAmValue(columnPopup) == null)
            {
                SetAmSelectedIndex(columnPopup, -1);
                return;
            }

            if (GetCellValue(cell) != null && GetCellValue(cell) != DBNull.Value)
            {
                // The cell value is compared against the Code, Text or Id column, depending on
                // which one the cell stores as its value. Any other member type falls back to Id.
                switch (GetValueMember(cell))
                {
                    case enTSTextBoxMemberType.Code:
                        columnName = (string)GetCodeColumnName(cell);
                        break;
                    case enTSTextBoxMemberType.Text:
                        columnName = (string)GetTextColumnName(cell);
                        break;
                    default:
                        columnName = (string)GetIdColumnName(cell);
                        break;
                }

                if (columnName != "")
                {
                    DataTable table = (DataTable)GetDataViewTable(GetAmValue(columnPopup));

                    if (ContainsDataColumn(GetTableColumns(table), columnName))
                    {
                        // Trailing spaces are trimmed and case is ignored on both sides. For
                        // example, a cell value "AB01 " becomes "ab01" and matches a row whose
                        // field is "Ab01". The scan stops at the first match.
                        cellValue = GetCellValue(cell).ToString().TrimEnd().ToLower();

                        int allNumber = GetDataViewCount(GetAmValue(columnPopup));

                        for (int i = 0; i < allNumber; i++)
                        {
                            if (GetDataViewField(GetDataViewRowAt(GetAmValue(columnPopup), i), columnName).ToString().TrimEnd().ToLower() == cellValue)
                            {
                                currRowIndex = i;

                                break;
                            }
                        }
                    }
                }
            }

            SetAmSelectedIndex(columnPopup, currRowIndex);
        }

        #region 事件

        /// <summary>
        /// Detaches HandleEditorEnter from the editor's TextChanged.
        /// </summary>
        internal void HookEditor(TextBox e)
        {
            e.TextChanged -= new EventHandler(HandleEditorEnter);
        }

        /// <summary>
        /// Attaches HandleEditorEnter to the editor's TextChanged.
        /// </summary>
        internal void UnhookEditor(TextBox e)
        {
            e.TextChanged += new EventHandler(HandleEditorEnter);
        }

        private void HandleEditorEnter(object sender, EventArgs e)
        {
            try
            {
                TSDataGridViewTextBoxCell cell = CurrentCell as TSDataGridViewTextBoxCell;
                // isInitializing suppresses lookups while the cell itself fills the editor text,
                // so only user typing triggers a prompt.
                if (cell == null || cell.isInitializing)
                {
                    return;
                }

                DataGridViewTextBoxEditingControl textBox = sender as DataGridViewTextBoxEditingControl;
                // A negative TSInputStepPromptLength turns typing prompts off. The editor must
                // also have a window handle, since the result is later marshalled back through
                // BeginInvoke on it.
                if (textBox != null && CommonFuntion.TSInputStepPromptLength >= 0 && textBox.Handle != IntPtr.Zero)
                {
                    // With a threshold of 2, typing "a" hides any open popup, while "ab" starts a
                    // lookup. A threshold of 0 still needs non-empty text.
                    if (textBox.Text.Trim().Length >= CommonFuntion.TSInputStepPromptLength)
                    {
                        if (textBox.Text.Trim().Length > 0 && (GetPromptButtonType(cell) == enPromptButtonType.PromptStep || GetPromptButtonType(cell) == enPromptButtonType.ComboStep)
                            && !IsCellReadOnly(cell) && !IsTextBoxReadOnly(cell)
                            && CurrentCellIsEnterCode && textBox.Focused)
                        {
                            try
                            {
                                // Only one lookup thread is kept. A running earlier lookup is
                                // stopped before the new one starts, so stale text does not
                                // produce results.
                                if (backgroundThread != null)
                                {
                                    if (backgroundThread.ThreadState == System.Threading.ThreadState.Running)
                                    {
                                        backgroundThread.Abort();
                                    }
                                }
                            }
                            catch
                            {
                            }
                            backgroundThread = new Thread(new ParameterizedThreadStart(RunPromptThread));
                            backgroundThread.Start(textBox);
                        }
                    }
                    else if (columnPopup != null && IsControlVisible(columnPopup))
                    {
                        SetControlVisible(columnPopup, false);
                    }
                }
            }
            catch (Exception exception)
            {
                InvokeCommonFunction(this, exception);
            }
        }

        /// <summary>
        /// Runs off the UI thread. Handlers of OnInputPromptGetData receive the typed text and fill
        /// the args, and GetPromptData then yields the DataView kept in backgroundView.
        /// </summary>
        private void RunPromptThread(object obj)
        {
            try
            {
                DataGridViewTextBoxEditingControl textBox = (DataGridViewTextBoxEditingControl)obj;

                TSEditorInputPromptGetDataEventArgs args = new TSEditorInputPromptGetDataEventArgs(textBox.Text);

                this.OnInputPromptGetData(args);

                backgroundView = (DataView)GetPromptData(args);

                // Control members must be used from the UI thread, so the popup step is queued
                // there through BeginInvoke.
                textBox.BeginInvoke(new EditingControlCallback(ApplyPromptClick), new object[] { textBox });
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
            }
        }

        private void ApplyPromptClick(DataGridViewTextBoxEditingControl e)
        {
            CellPromptClickEventArgs args = null;
            try
            {
                TSDataGridViewTextBoxCell cell = CurrentCell as TSDataGridViewTextBoxCell;

                if (cell == null)
                {
                    return;
                }

                // The conditions are checked again because the current cell, its read-only state
                // or the focus may have changed while the lookup thread ran.
                if (GetPromptButtonType(cell) != enPromptButtonType.PromptStep && GetPromptButtonType(cell) != enPromptButtonType.ComboStep)
                {
                    return;
                }

                if (IsCellReadOnly(cell) || IsTextBoxReadOnly(cell) || !CurrentCellIsEnterCode || !e.Focused)
                {
                    return;
                }

                // The fetched view becomes the cell's data source before the prompt click is
                // raised, so the Popup-type click shows the new rows.
                SetCellDataSource(cell, backgroundView);

                args = new CellPromptClickEventArgs(GetCellColumnIndex(cell), GetCellEditingControlRect(cell), enPromptButtonClickType.Popup, true, this);

                RaiseCellPromptClick(this, args);
            }
            catch
            {
            }
        }

        protected virtual void OnInputPromptGetData(TSEditorInputPromptGetDataEventArgs e)
        {
            if (editorPromptGetDataHandler != null)
            {
                editorPromptGetDataHandler(this, e);
            }
        }

        protected virtual void OnInputPromptValidating(TSEditorInputPromptGetDataEventArgs e)
        {
            if (editorPromptGetDataFallbackHandler != null)
            {
                editorPromptGetDataFallbackHandler(this, e);
            }
        }

        /// <summary>
        /// Result of the most recent OnCellValidating. It is true when validation threw an
        /// exception, because the flag is reset before the check.
        /// </summary>
        public bool IsCellValidatePass { get { return cellValidatePass; } }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell Cell = null;
            TextBox textBox = null;

            // The base call runs first, so any CellValidating subscribers see the event before
            // this check sets e.Cancel.
            base.OnCellValidating(e);

            Boolean IsLegalInput = true;
            cellValidatePass = true;
            try
            {
                string msg;
                IsLegalInput = ValidateCellValue(e.ColumnIndex, e.RowIndex, e.FormattedValue, out msg);
                // Cancelling keeps the grid from leaving the cell while the input is invalid.
                e.Cancel = !IsLegalInput;

                if (!IsLegalInput)
                {
                    bool focused = this.Focused;
                    Cell = (DataGridViewCell)GetCellValueAt(this, e.ColumnIndex, e.RowIndex);

                    // If the grid has focus, the user sees the message and is put back into
                    // editing the same cell with its text selected. If focus is elsewhere, the
                    // invalid input is discarded instead.
                    if (focused)
                    {
                        MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.CurrentCell = Cell;
                        this.BeginEdit(true);
                        if (this.EditingControl != null)
                        {
                            this.EditingControl.Focus();
                        }
                    }
                    else
                    {
                        textBox = this.EditingControl as TextBox;
                        if (textBox == null)
                        {
                            Cell.Value = DBNull.Value;
                        }
                        else
                        {
                            // The handler is detached while the text is cleared, so the reset does
                            // not trigger a new prompt lookup.
                            textBox.TextChanged -= new EventHandler(HandleEditorEnter);
                            textBox.Text = "";
                            textBox.TextChanged += new EventHandler(HandleEditorEnter);
                        }
                    }
                }

                cellValidatePass = IsLegalInput;
            }
            catch (Exception exception)
            {
                InvokeCommonFunction(this, exception);
            }
        }

        private bool ValidateCellValue(int columnIndex, int rowIndex, object cellValue, out string msg)
        {
            bool flag = true;

            TSDataGridViewTextBoxCell cell;

            msg = "";

            cell = GetCellValueAt(this, columnIndex, rowIndex) as TSDataGridViewTextBoxCell;

            // Non-prompt-text cells, check box cells and read-only cells always pass.
            if (cell == null || GetUseCheckBox(cell) || IsCellReadOnly(cell))
            {
                return flag;
            }

            string value = cellValue == null ? "" : cellValue.ToString();

            // Step-prompt cells are checked by committing the typed input through
            // TryCommitCellInput. Popup and PopupAllowPrompt cells skip this branch, so they
            // always pass here.
            if (GetPromptButtonType(cell) == enPromptButtonType.PromptStep || GetPromptButtonType(cell) == enPromptButtonType.ComboStep)
            {
                flag = TryCommitCellInput(cell, out msg);
            }
            else if (GetPromptButtonType(cell) != enPromptButtonType.Popup && GetPromptButtonType(cell) != enPromptButtonType.PopupAllowPrompt)
            {
                // The column header text, value type, length, range and code/NChar/percent flags
                // are passed to the shared validator. The format string is the cell style's
                // display text, falling back to the column header cell's when that is empty.
                flag = CommonFuntion.ValidateInputValue(out msg, value, IsTextBoxReadOnly(cell), GetColumnHeaderText(GetOwningColumn(cell)), GetTSValueType(cell), true,
                    GetMaxInputLength(cell), GetMinValue(cell), GetMaxValue(cell), IsCode(cell), IsNChar(cell), IsPercent(cell),
                    ToDisplayString(GetCellStyle(cell)) == "" ? ToDisplayString(GetColumnHeaderCell(GetOwningColumn(cell))) : ToDisplayString(GetCellStyle(cell)));
            }

            return flag;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Copies a chosen id, code and text into the bound row's TSInit* columns. Rows not bound
        /// through a DataRowView are left untouched.
        /// </summary>
        private void UpdateDataRowValue(TSDataGridViewTextBoxCell cell, object idValue, object codeValue, object textValue)
        {
            DataRowView current = cell.OwningRow.DataBoundItem as DataRowView;
            if (current == null)
            {
                return;
            }

            DataColumnCollection columns = current.Row.Table.Columns;

            // Each column is written only when its TSInit target name is set, that column exists
            // in the table and the cell has a matching source column configured. A null value is
            // stored as DBNull.
            if (!IsNullOrEmptyText(GetTSInitTextColumn(cell)) && ContainsDataColumn(columns, GetTSInitTextColumn(cell)) && !IsNullOrEmptyText(GetTextColumnName(cell)))
            {
                SetDataRowViewField(current, GetTSInitTextColumn(cell), (textValue == null) ? System.DBNull.Value : textValue);
            }

            if (!IsNullOrEmptyText(GetTSInitCodeColumn(cell)) && ContainsDataColumn(columns, GetTSInitCodeColumn(cell)) && !IsNullOrEmptyText(GetCodeColumnName(cell)))
            {
                SetDataRowViewField(current, GetTSInitCodeColumn(cell), (codeValue == null) ? System.DBNull.Value : codeValue);
            }

            if (!IsNullOrEmptyText(GetTSInitIdColumn(cell)) && ContainsDataColumn(columns, GetTSInitIdColumn(cell)) && !IsNullOrEmptyText(GetIdColumnName(cell)))
            {
                SetDataRowViewField(current, GetTSInitIdColumn(cell), (idValue == null) ? System.DBNull.Value : idValue);
            }
        }
        #endregion
    }
}
