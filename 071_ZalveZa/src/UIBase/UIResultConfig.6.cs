/*
 * Static wrappers that each do one thing: read or write one member, or call one method, on a
 * WinForms grid, list, check box or numeric box, an ADO.NET table, view or row, a string, or a
 * QueryResultInfo. GetTrue and GetFalse are the exceptions and just return a constant. Arguments
 * arrive as object and are cast directly to the concrete type, so a value of the wrong type throws
 * InvalidCastException. A null reference passes the cast and fails at the member access, except
 * where the member itself accepts null. The methods keep no state and never call one another, so
 * callers chain them, for example NewDataRow, SetDataRowValue, GetTableRows, then AddDataRow to
 * append a row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// UI配置查询结果控件基类
    /// </summary>
    public partial class UIResultConfig : UserControl
    {
        /// <summary>
        /// The handler must already be an EventHandler delegate, or the cast throws before anything
        /// is subscribed. Subscribing the same delegate twice makes it run twice per change.
        /// </summary>
        internal static void AddDataSourceChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).DataSourceChanged += (EventHandler)handler;
        }

        internal static void SetAllowDrop(object control, bool value)
        {
            ((Control)control).AllowDrop = value;
        }

        /// <summary>
        /// Only works on a TSDataGridView; a plain DataGridView passed here throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetAllowUserToSortGridRow(object grid, bool value)
        {
            ((TSDataGridView)grid).AllowUserToSortGridRow = value;
        }

        internal static void SetRowSeqColumnName(object grid, object columnName)
        {
            ((TSDataGridView)grid).RowSeqColumnName = (string)columnName;
        }

        /// <summary>
        /// Returns the constant true regardless of any state; GetFalse below is its counterpart.
        /// </summary>
        internal static bool GetTrue()
        {
            return true;
        }

        internal static bool GetFalse()
        {
            return false;
        }

        internal static void SetGridReadOnly(object grid, bool value)
        {
            ((DataGridView)grid).ReadOnly = value;
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// The string indexer of DataGridViewColumnCollection returns null for an unknown name, so
        /// a later SetBandReadOnly on the result would throw NullReferenceException.
        /// </summary>
        internal static object GetColumnByName(object columns, object columnName)
        {
            return ((DataGridViewColumnCollection)columns)[(string)columnName];
        }

        internal static void SetBandReadOnly(object band, bool value)
        {
            ((DataGridViewBand)band).ReadOnly = value;
        }

        /// <summary>
        /// The argument must be an Exception before it is handed to WinFunction.DealWithError.
        /// </summary>
        internal static void DealWithError(object error)
        {
            ZalveZa.Helper.WinFunction.DealWithError((Exception)error);
        }

        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        /// <summary>
        /// X is the column index and Y the row index; both are -1 when the grid has no current
        /// cell.
        /// </summary>
        internal static System.Drawing.Point GetCurrentCellAddress(object grid)
        {
            return ((DataGridView)grid).CurrentCellAddress;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside the collection, for example -1
        /// from an empty CurrentCellAddress.
        /// </summary>
        internal static void RemoveRowAt(object rows, int index)
        {
            ((DataGridViewRowCollection)rows).RemoveAt(index);
        }

        /// <summary>
        /// Same count as GetRowCollectionCount on the grid's Rows, read directly from the grid.
        /// </summary>
        internal static int GetRowCount(object grid)
        {
            return ((DataGridView)grid).RowCount;
        }

        internal static object GetRowAt(object rows, int index)
        {
            return ((DataGridViewRowCollection)rows)[index];
        }

        /// <summary>
        /// Null for unbound rows and for the new-row placeholder. For a grid bound to a DataView it
        /// is a DataRowView, which is what GetRowViewValue and SetRowViewValue expect.
        /// </summary>
        internal static object GetDataBoundItem(object row)
        {
            return ((DataGridViewRow)row).DataBoundItem;
        }

        /// <summary>
        /// Writes through the DataRowView into its underlying DataRow; an unknown column name
        /// throws ArgumentException.
        /// </summary>
        internal static void SetRowViewValue(object rowView, object columnName, object value)
        {
            ((DataRowView)rowView)[(string)columnName] = value;
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetCellByName(object cells, object columnName)
        {
            return ((DataGridViewCellCollection)cells)[(string)columnName];
        }

        internal static void SetCurrentCell(object grid, object cell)
        {
            ((DataGridView)grid).CurrentCell = (DataGridViewCell)cell;
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        /// <summary>
        /// Removes leading and trailing white space, so "  ab " becomes "ab"; null text throws
        /// NullReferenceException.
        /// </summary>
        internal static object TrimString(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// Uses the string equality operator: ordinal, case-sensitive and null-safe, so two nulls
        /// compare equal.
        /// </summary>
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static object GetListBoxItems(object listBox)
        {
            return ((ListBox)listBox).Items;
        }

        internal static int GetListBoxItemCount(object items)
        {
            return ((ListBox.ObjectCollection)items).Count;
        }

        internal static object GetListBoxItemAt(object items, int index)
        {
            return ((ListBox.ObjectCollection)items)[index];
        }

        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView)rowView)[(string)columnName];
        }

        /// <summary>
        /// Trims only the given characters from the end, so "a,b,," with ',' gives "a,b".
        /// </summary>
        internal static object TrimStringEnd(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        /// <summary>
        /// Returns -1 when value is absent and 0 when value is empty.
        /// </summary>
        internal static int IndexOfString(object text, object value, StringComparison comparison)
        {
            return ((string)text).IndexOf((string)value, comparison);
        }

        /// <summary>
        /// Setting -1 clears the selection; other values outside the item range throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        internal static void ShowNormalMessage(object message)
        {
            ZalveZa.Helper.WinFunction.ShowNormalMessage((string)message);
        }

        internal static bool GetChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static int GetSelectedIndex(object listControl)
        {
            return ((ListControl)listControl).SelectedIndex;
        }

        internal static object GetSelectedItem(object listBox)
        {
            return ((ListBox)listBox).SelectedItem;
        }

        internal static int GetRowCollectionCount(object rows)
        {
            return ((DataGridViewRowCollection)rows).Count;
        }

        /// <summary>
        /// Instance Equals, so a null left operand throws NullReferenceException, unlike
        /// StringEquals.
        /// </summary>
        internal static bool StringEqualsWithComparison(object left, object right, StringComparison comparison)
        {
            return ((string)left).Equals((string)right, comparison);
        }

        /// <summary>
        /// Indexes the grid by column name and row index; an unknown name or out-of-range row
        /// throws.
        /// </summary>
        internal static object GetCellByColumnName(object grid, object columnName, int rowIndex)
        {
            return ((DataGridView)grid)[(string)columnName, rowIndex];
        }

        /// <summary>
        /// The new row is detached, with the table's schema but not yet in its Rows. It appears
        /// only after AddDataRow or InsertDataRowAt.
        /// </summary>
        internal static object NewDataRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        internal static void SetDataRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        internal static void SetEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        /// <summary>
        /// Removing a handler that was never added is a no-op. Pairing this with
        /// AddCellValueChangedHandler stops the handler from running during edits made in between.
        /// </summary>
        internal static void RemoveCellValueChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellValueChanged -= (DataGridViewCellEventHandler)handler;
        }

        /// <summary>
        /// The index is -1 when the event concerns a header rather than a data cell; GetRowIndex
        /// below follows the same rule.
        /// </summary>
        internal static int GetColumnIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).ColumnIndex;
        }

        internal static int GetRowIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).RowIndex;
        }

        internal static object GetColumnAt(object columns, int index)
        {
            return ((DataGridViewColumnCollection)columns)[index];
        }

        internal static object GetDataPropertyName(object column)
        {
            return ((DataGridViewColumn)column).DataPropertyName;
        }

        internal static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// Null converts to false and "True"/"false" strings parse. DBNull or an unparsable string
        /// throws.
        /// </summary>
        internal static bool ToBoolean(object value)
        {
            return Convert.ToBoolean(value);
        }

        internal static void SetCellValue(object cell, object value)
        {
            ((DataGridViewCell)cell).Value = value;
        }

        internal static void AddCellValueChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellValueChanged += (DataGridViewCellEventHandler)handler;
        }

        internal static object GetResultConfigData(object queryResultInfo)
        {
            return ((ZalveZa.Presentation.QueryResultInfo)queryResultInfo).ResultConfigData;
        }

        /// <summary>
        /// Uses DataView filter expression syntax, for example "Qty &gt; 0"; an empty string
        /// removes the filter.
        /// </summary>
        internal static void SetRowFilter(object dataView, object filter)
        {
            ((DataView)dataView).RowFilter = (string)filter;
        }

        /// <summary>
        /// Takes a column list such as "Name ASC, Id DESC"; an unknown column name throws.
        /// </summary>
        internal static void SetSort(object dataView, object sort)
        {
            ((DataView)dataView).Sort = (string)sort;
        }

        internal static void SetDisplayMember(object listControl, object member)
        {
            ((ListControl)listControl).DisplayMember = (string)member;
        }

        internal static void SetValueMember(object listControl, object member)
        {
            ((ListControl)listControl).ValueMember = (string)member;
        }

        /// <summary>
        /// Accepts any list source, such as a DataTable or DataView, and DisplayMember and
        /// ValueMember are resolved against it.
        /// </summary>
        internal static void SetListDataSource(object listControl, object dataSource)
        {
            ((ListControl)listControl).DataSource = dataSource;
        }

        /// <summary>
        /// Returns the index the column received in the collection.
        /// </summary>
        internal static int AddColumn(object columns, object column)
        {
            return ((DataGridViewColumnCollection)columns).Add((DataGridViewColumn)column);
        }

        internal static void SetHeaderText(object column, object text)
        {
            ((DataGridViewColumn)column).HeaderText = (string)text;
        }

        internal static void SetColumnName(object column, object name)
        {
            ((DataGridViewColumn)column).Name = (string)name;
        }

        internal static void SetDataPropertyName(object column, object name)
        {
            ((DataGridViewColumn)column).DataPropertyName = (string)name;
        }

        /// <summary>
        /// Like the other TS setters below, requires a TSDataGridViewTextBoxColumn; a standard
        /// DataGridViewTextBoxColumn fails the cast.
        /// </summary>
        internal static void SetUseCheckBox(object column, bool value)
        {
            ((TSDataGridViewTextBoxColumn)column).UseCheckBox = value;
        }

        internal static void SetValueType(object column, enTSTextBoxValueType valueType)
        {
            ((TSDataGridViewTextBoxColumn)column).TSValueType = valueType;
        }

        /// <summary>
        /// Returns the band's live style object, so SetAlignment on the result changes that band's
        /// cells.
        /// </summary>
        internal static object GetDefaultCellStyle(object band)
        {
            return ((DataGridViewBand)band).DefaultCellStyle;
        }

        internal static void SetAlignment(object cellStyle, DataGridViewContentAlignment alignment)
        {
            ((DataGridViewCellStyle)cellStyle).Alignment = alignment;
        }

        internal static void SetPromptButtonType(object column, enPromptButtonType buttonType)
        {
            ((TSDataGridViewTextBoxColumn)column).PromptButtonType = buttonType;
        }

        internal static void SetColumnWidth(object column, int width)
        {
            ((DataGridViewColumn)column).Width = width;
        }

        /// <summary>
        /// Narrower than the other grid casts: requires TSDataGridViewExt, not just TSDataGridView.
        /// </summary>
        internal static void SetColumnHeadersHeight(object grid, int value)
        {
            ((ZalveZa.Controls.TSDataGridViewExt)grid).ColumnHeadersHeight = value;
        }

        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Turns a typeof handle into a Type, which AddDataColumn needs as its data type argument.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Returns the new DataColumn; a name already in the table throws DuplicateNameException.
        /// </summary>
        internal static object AddDataColumn(object columns, object columnName, Type dataType)
        {
            return ((DataColumnCollection)columns).Add((string)columnName, dataType);
        }

        internal static object GetDefaultView(object table)
        {
            return ((DataTable)table).DefaultView;
        }

        /// <summary>
        /// Requires a DataView; passing a DataTable directly throws InvalidCastException, so
        /// callers go through GetDefaultView first.
        /// </summary>
        internal static void SetGridDataSource(object grid, object dataView)
        {
            ((TSDataGridView)grid).DataSource = (DataView)dataView;
        }

        internal static object GetDefaultOrderBy(object queryResultInfo)
        {
            return ((ZalveZa.Presentation.QueryResultInfo)queryResultInfo).DefaultOrderBy;
        }

        internal static bool IsNullOrEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// Returns a string[], which is the exact type JoinStrings casts to. For example "a,b"
        /// split on ',' and rejoined with ";" gives "a;b".
        /// </summary>
        internal static object SplitString(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        internal static object JoinStrings(object separator, object values)
        {
            return string.Join((string)separator, (string[])values);
        }

        internal static decimal GetNumericValue(object numericUpDown)
        {
            return ((NumericUpDown)numericUpDown).Value;
        }

        /// <summary>
        /// The explicit conversion truncates toward zero, so 3.9 gives 3 and -3.9 gives -3; values
        /// beyond the int range throw OverflowException.
        /// </summary>
        internal static int DecimalToInt(decimal value)
        {
            return (int)value;
        }

        /// <summary>
        /// Copies both schema and rows, and the result is independent of the source table.
        /// </summary>
        internal static object CopyTable(object table)
        {
            return ((DataTable)table).Copy();
        }

        internal static int GetLastNotEmptyRowIndex(object grid)
        {
            return ((TSDataGridView)grid).GetLastNotEmptyRowIndex();
        }

        internal static object GetCellAt(object grid, int columnIndex, int rowIndex)
        {
            return ((DataGridView)grid)[columnIndex, rowIndex];
        }

        /// <summary>
        /// Returns false when the pending cell value could not be committed.
        /// </summary>
        internal static bool CommitEdit(object grid, DataGridViewDataErrorContexts context)
        {
            return ((DataGridView)grid).CommitEdit(context);
        }

        internal static object GetDataRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        /// <summary>
        /// Marks every row Unchanged and drops rows marked Deleted, so earlier change tracking is
        /// lost.
        /// </summary>
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        internal static void SetBandVisible(object band, bool value)
        {
            ((DataGridViewBand)band).Visible = value;
        }

        internal static void SetFormat(object column, object format)
        {
            ((TSDataGridViewTextBoxColumn)column).Format = (string)format;
        }

        internal static void SetIsCode(object column, bool value)
        {
            ((TSDataGridViewTextBoxColumn)column).IsCode = value;
        }

        internal static void SetIsNChar(object column, bool value)
        {
            ((TSDataGridViewTextBoxColumn)column).IsNChar = value;
        }

        internal static void SetMaxValue(object column, object value)
        {
            ((TSDataGridViewTextBoxColumn)column).MaxValue = (string)value;
        }

        internal static void SetMinValue(object column, object value)
        {
            ((TSDataGridViewTextBoxColumn)column).MinValue = (string)value;
        }

        internal static void SetCodeColumnName(object column, object name)
        {
            ((TSDataGridViewTextBoxColumn)column).CodeColumnName = (string)name;
        }

        internal static void SetTextColumnName(object column, object name)
        {
            ((TSDataGridViewTextBoxColumn)column).TextColumnName = (string)name;
        }

        internal static void SetLostFocusMember(object column, enTSTextBoxMemberType memberType)
        {
            ((TSDataGridViewTextBoxColumn)column).LostFocusMember = memberType;
        }

        internal static void SetGetFocusMember(object column, enTSTextBoxMemberType memberType)
        {
            ((TSDataGridViewTextBoxColumn)column).GetFocusMember = memberType;
        }

        internal static void SetValueMemberType(object column, enTSTextBoxMemberType memberType)
        {
            ((TSDataGridViewTextBoxColumn)column).ValueMember = memberType;
        }

        /// <summary>
        /// Builds a new DataTable holding only the rows the view currently shows, in its sort
        /// order.
        /// </summary>
        internal static object DataViewToTable(object dataView)
        {
            return ((DataView)dataView).ToTable();
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static int GetDataViewCount(object dataView)
        {
            return ((DataView)dataView).Count;
        }

        internal static decimal IntToDecimal(int value)
        {
            return (decimal)value;
        }

        /// <summary>
        /// A value outside the control's Minimum to Maximum range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetNumericValue(object numericUpDown, decimal value)
        {
            ((NumericUpDown)numericUpDown).Value = value;
        }

        internal static object GetRowTable(object row)
        {
            return ((DataRow)row).Table;
        }

        /// <summary>
        /// Returns a new array of the row's values; changing that array does not change the row
        /// until SetItemArray writes it back.
        /// </summary>
        internal static object GetItemArray(object row)
        {
            return ((DataRow)row).ItemArray;
        }

        /// <summary>
        /// Writes the array in column order. An array longer than the column count throws, and a
        /// null entry leaves that column unchanged.
        /// </summary>
        internal static void SetItemArray(object row, object items)
        {
            ((DataRow)row).ItemArray = (object[])items;
        }

        /// <summary>
        /// Removing a row detaches it, so it can then go back in at another position with
        /// InsertDataRowAt.
        /// </summary>
        internal static void RemoveDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Remove((DataRow)row);
        }

        /// <summary>
        /// Returns -1 when the row is not in the collection.
        /// </summary>
        internal static int IndexOfDataRow(object rows, object row)
        {
            return ((DataRowCollection)rows).IndexOf((DataRow)row);
        }

        /// <summary>
        /// A position past the end appends the row instead of throwing.
        /// </summary>
        internal static void InsertDataRowAt(object rows, object row, int index)
        {
            ((DataRowCollection)rows).InsertAt((DataRow)row, index);
        }

        /// <summary>
        /// DataGridViewCellCancelEventArgs supplies the row and column here, and SetCancel below
        /// works on it because it derives from CancelEventArgs.
        /// </summary>
        internal static int GetCancelRowIndex(object args)
        {
            return ((DataGridViewCellCancelEventArgs)args).RowIndex;
        }

        internal static int GetCancelColumnIndex(object args)
        {
            return ((DataGridViewCellCancelEventArgs)args).ColumnIndex;
        }

        internal static void SetCancel(object args, bool value)
        {
            ((System.ComponentModel.CancelEventArgs)args).Cancel = value;
        }

        /// <summary>
        /// Returns the DialogResult the user chose, for the caller to compare, for example with
        /// DialogResult.Yes.
        /// </summary>
        internal static DialogResult ShowConfirmMessage(object message)
        {
            return ZalveZa.Helper.WinFunction.ShowConfirmMessage((string)message);
        }

        /// <summary>
        /// Null parts are treated as empty strings, so ("a", null, "b") gives "ab".
        /// </summary>
        internal static object ConcatStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetDataViewRowAt(object dataView, int index)
        {
            // Indexes in the view's filtered and sorted order, not the table's row order, and
            // returns a DataRowView.
            return ((DataView)dataView)[index];
        }

        internal static object GetProjectDataView(object queryResultInfo)
        {
            return ((ZalveZa.Presentation.QueryResultInfo)queryResultInfo).CSTProjectDataView;
        }

        internal static object GetResultDataView(object queryResultInfo)
        {
            return ((ZalveZa.Presentation.QueryResultInfo)queryResultInfo).CSTResultDataView;
        }

        /// <summary>
        /// Removes all rows but keeps the columns.
        /// </summary>
        internal static void ClearTable(object table)
        {
            ((DataTable)table).Clear();
        }

        /// <summary>
        /// Fractional values round half to even, so 2.5 gives 2 and 3.5 gives 4; DBNull throws
        /// InvalidCastException.
        /// </summary>
        internal static int ToInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        /// <summary>
        /// Uses the current culture's casing rules.
        /// </summary>
        internal static object ToUpperString(object text)
        {
            return ((string)text).ToUpper();
        }

        internal static void SetChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        internal static object GetDataRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// Rounds half to even by default, so 2.345 at two decimals gives 2.34 and 2.355 gives
        /// 2.36.
        /// </summary>
        internal static decimal RoundDecimal(decimal value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        /// <summary>
        /// With a primary key, rows whose key matches are updated in place; without one, the other
        /// table's rows are appended.
        /// </summary>
        internal static void MergeTable(object table, object other)
        {
            ((DataTable)table).Merge((DataTable)other);
        }
    }
}
