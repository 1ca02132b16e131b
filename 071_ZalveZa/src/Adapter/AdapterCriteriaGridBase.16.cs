/*
 * Thin static helpers that take every argument as object, cast it to the concrete WinForms,
 * ADO.NET or library type it must be, and then read one member, set one member or make one call.
 * Callers pass untyped values and get untyped values back, so the casts are the only type checks:
 * a wrong type throws InvalidCastException at the cast. A null reference also gets through the
 * cast and then fails on the member access. Several helpers are meant to be used together:
 * fetching a collection, counting it, then indexing into it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Contants;
using ZalveZa.Controls;
using ZalveZa.ConvertTool;
using ZalveZa.ExcelTool.Dialog;
using ZalveZa.Extension;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        /// <summary>
        /// Removal works only if the delegate is equal to the one that was attached. Removing a
        /// handler that was never attached changes nothing. The handler argument must really be a
        /// DataGridViewCellEventHandler, or the cast throws.
        /// </summary>
        internal static void RemoveCellValueChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellValueChanged -= (DataGridViewCellEventHandler)handler;
        }

        internal static void SetDisplayMember(object listControl, object member)
        {
            ((ListControl)listControl).DisplayMember = (string)member;
        }

        internal static void SetValueMember(object listControl, object member)
        {
            ((ListControl)listControl).ValueMember = (string)member;
        }

        internal static void SetDataSource(object listControl, object dataSource)
        {
            ((ListControl)listControl).DataSource = dataSource;
        }

        internal static object JoinStrings(object separator, object values)
        {
            // The values argument must be an actual string array; any other sequence fails the
            // cast. Null elements are joined as empty strings. For example, separator "," with
            // {"A", "B"} gives "A,B".
            return string.Join((string)separator, (string[])values);
        }

        internal static void SetColumnFormat(object column, object format)
        {
            ((TSDataGridViewTextBoxColumn)column).Format = (string)format;
        }

        internal static void SetColumnIsCode(object column, bool isCode)
        {
            ((TSDataGridViewTextBoxColumn)column).IsCode = isCode;
        }

        internal static void SetColumnIsNChar(object column, bool isNChar)
        {
            ((TSDataGridViewTextBoxColumn)column).IsNChar = isNChar;
        }

        internal static void SetColumnMaxValue(object column, object maxValue)
        {
            ((TSDataGridViewTextBoxColumn)column).MaxValue = (string)maxValue;
        }

        internal static void SetColumnMinValue(object column, object minValue)
        {
            ((TSDataGridViewTextBoxColumn)column).MinValue = (string)minValue;
        }

        internal static int GetRowIndex(object rows, object row)
        {
            // Returns -1 when the row does not belong to this collection, so callers must check
            // for it before using the result as an index.
            return ((DataRowCollection)rows).IndexOf((DataRow)row);
        }

        internal static object GetEventColumn(object args)
        {
            return ((DataGridViewColumnEventArgs)args).Column;
        }

        internal static object GetCell(object cells, int index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException instead of returning
            // null.
            return ((DataGridViewCellCollection)cells)[index];
        }

        internal static bool IsCellReadOnly(object cell)
        {
            return ((DataGridViewCell)cell).ReadOnly;
        }

        internal static void SetColumnHandled(object args, bool handled)
        {
            ((DataGridViewColumnHandledEventArgs)args).Handled = handled;
        }

        internal static object GetSelectedRows(object grid)
        {
            // The returned collection is meant to be passed to GetCollectionCount and
            // GetSelectedRow, because both selected-row and selected-cell collections derive from
            // BaseCollection.
            return ((DataGridView)grid).SelectedRows;
        }

        internal static int GetCollectionCount(object collection)
        {
            // Works for any BaseCollection, such as the results of GetSelectedRows. For example,
            // three selected rows give 3, so valid indexes for GetSelectedRow are 0 to 2.
            return ((BaseCollection)collection).Count;
        }

        internal static object GetSelectedRow(object rows, int index)
        {
            return ((DataGridViewSelectedRowCollection)rows)[index];
        }

        internal static object GetSelectedCell(object cells, int index)
        {
            return ((DataGridViewSelectedCellCollection)cells)[index];
        }

        internal static DialogResult ShowConfirm(object message)
        {
            return WinFunction.ShowConfirmMessage((string)message);
        }

        internal static void ParseDbReturn(int errorDataBase, enDataProxyError errorDataProxy, object message, int errorRowIndex)
        {
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, (string)message, errorRowIndex);
        }

        internal static void ResetResultConfig(object presentation)
        {
            ((PresentationQuery)presentation).ResetResultConfigData();
        }

        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        internal static void AddTable(object tables, object table)
        {
            ((DataTableCollection)tables).Add((DataTable)table);
        }

        internal static object GetTableName(object table)
        {
            return ((DataTable)table).TableName;
        }

        internal static bool ContainsTable(object tables, object name)
        {
            // Use this before GetTable, which returns null rather than throwing when no table has
            // the given name.
            return ((DataTableCollection)tables).Contains((string)name);
        }

        internal static object GetTable(object tables, object name)
        {
            // Returns null for an unknown name, so a missing table shows up later as a
            // NullReferenceException in the caller.
            return ((DataTableCollection)tables)[(string)name];
        }

        internal static int GetPromptColumnIndex(object args)
        {
            return ((CellPromptReturnArgs)args).ColumnIndex;
        }

        internal static int GetPromptRowIndex(object args)
        {
            return ((CellPromptReturnArgs)args).RowIndex;
        }

        internal static object GetMultiSelectTable(object args)
        {
            return ((PromptReturnArgs)args).DTMultiSelect;
        }

        internal static object GetCollectionEnumerator(object collection)
        {
            // Accepts table, column or row collections alike, because they share this base type.
            // The enumerator comes back as object, so callers must cast it to IEnumerator before
            // stepping through it. Each item is then passed to helpers such as GetColumnName.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        internal static object GetColumnName(object column)
        {
            return ((DataColumn)column).ColumnName;
        }

        internal static int GetParmsNeedColumnIndex(object args)
        {
            return ((CellPromptParmsNeedArgs)args).ColumnIndex;
        }

        internal static int GetParmsNeedRowIndex(object args)
        {
            return ((CellPromptParmsNeedArgs)args).RowIndex;
        }

        internal static object AppendFormat(object builder, object format, object arg)
        {
            // Returns the same builder so that calls can be chained. The format must have a
            // placeholder for the single argument. For example, "{0}," with "X" appends "X,",
            // while "{1}" throws FormatException.
            return ((StringBuilder)builder).AppendFormat((string)format, arg);
        }

        internal static Type GetColumnDataType(object column)
        {
            // Callers compare this Type to decide how to convert a value before it goes into the
            // column.
            return ((DataColumn)column).DataType;
        }

        internal static int GetExcelRowIndex(object args)
        {
            return ((CellCopyDataFromExcelArgs)args).RowIndex;
        }

        internal static int GetExcelColumnIndex(object args)
        {
            return ((CellCopyDataFromExcelArgs)args).ColumnIndex;
        }

        internal static void SetExcelCancel(object args, bool value)
        {
            ((CellCopyDataFromExcelArgs)args).IsCancel = value;
        }
    }
}
