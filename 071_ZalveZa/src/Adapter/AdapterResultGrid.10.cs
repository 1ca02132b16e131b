/*
 * Static helpers that each take their inputs as object, cast them to a concrete WinForms, ADO.NET
 * or project type, and forward to a single property, method or operator. Reference results come
 * back as object. Other parts of the partial AdapterResultGrid class can therefore hold grids,
 * columns, data views, event args, plugins and presentation objects untyped and reach them only
 * through these calls. The helpers share no state and each is marked NoInlining, so it stays its
 * own call frame. Passing the wrong type throws InvalidCastException, and a null argument whose
 * member is then accessed throws NullReferenceException.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.SqlBuilder;
namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid : ZalveZa.IAdapter.IAdapterResult
    {
        /// <summary>
        /// Changes only this cell's selection state; the grid's current cell, and so the row
        /// GetGridCurrentRow returns, is left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellSelected(object cell, bool selected)
        {
            ((DataGridViewCell)cell).Selected = selected;
        }

        /// <summary>
        /// The source must be a DataView; a DataTable throws InvalidCastException, so pass its
        /// DefaultView from GetDefaultView. With a DataView bound, each row's DataBoundItem is a
        /// DataRowView, which the GetDataBoundItem and GetRowViewRow chain depends on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object grid, object dataView)
        {
            ((TSDataGridView)grid).DataSource = (DataView)dataView;
        }

        /// <summary>
        /// Scrolls the grid so the given row is the first unfrozen row shown at the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstDisplayedScrollingRowIndex(object grid, int rowIndex)
        {
            ((DataGridView)grid).FirstDisplayedScrollingRowIndex = rowIndex;
        }

        /// <summary>
        /// Reads the row index that the paging event asks the grid to reach; LoadPageToRow takes
        /// this value to have the presentation load data up to that row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetToRowIndex(object args)
        {
            return ((TSNeedPagingEventArgs)args).ToRowIndex;
        }

        /// <summary>
        /// Hands the target row index to the PresentationQuery; which pages are fetched is decided
        /// there, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadPageToRow(object presentation, int toRowIndex)
        {
            ((PresentationQuery)presentation).LoadPageToRow(toRowIndex);
        }

        /// <summary>
        /// Writes a status into the event args so the asking grid receives it; GetPageStatus below
        /// supplies that value from the presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageStatus(object args, TSDataPageRetrieve.enPageStatus pageStatus)
        {
            ((TSGetPagingStatusEventArgs)args).PageStatus = pageStatus;
        }

        /// <summary>
        /// Reads the current paging status from the presentation, typically so it can be passed to
        /// SetPageStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TSDataPageRetrieve.enPageStatus GetPageStatus(object presentation)
        {
            return ((PresentationQuery)presentation).GetPageStatus();
        }

        /// <summary>
        /// The argument must be a string. A null string gives 0, "42" gives 42, and text such as
        /// "4x" throws FormatException, whereas ToInt32 further down accepts any convertible value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringToInt32(object value)
        {
            return System.Convert.ToInt32((string)value);
        }

        /// <summary>
        /// Returns the presentation's result configuration untyped, for the caller to cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryResultConfigData(object presentation)
        {
            return ((PresentationQuery)presentation).GetResultConfigData();
        }

        /// <summary>
        /// Reads the parent presentation of a PresentationQuery; the result may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentPresentation(object presentation)
        {
            return ((PresentationQuery)presentation).ParentPresentation;
        }

        /// <summary>
        /// CurrentRow is null when the grid has no current cell, so check it before passing it to
        /// IsNewGridRow or GetDataBoundItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCurrentRow(object grid)
        {
            return ((DataGridView)grid).CurrentRow;
        }

        /// <summary>
        /// True for the blank entry row at the bottom of a grid that allows adding rows; that row
        /// has no bound item, so test this before GetDataBoundItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNewGridRow(object row)
        {
            return ((DataGridViewRow)row).IsNewRow;
        }

        /// <summary>
        /// With a DataView source this is the row's DataRowView. It is null for the new-row
        /// placeholder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataBoundItem(object row)
        {
            return ((DataGridViewRow)row).DataBoundItem;
        }

        /// <summary>
        /// Goes from the DataRowView to its underlying DataRow, which GetRowValue and GetRowTable
        /// take.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        /// <summary>
        /// Reads the custom list configuration from the column-creation args, untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListCustomConfig(object args)
        {
            return ((IAdapterResultCreateColumnArgs)args).ListCustomConfig;
        }

        /// <summary>
        /// Reads one of the two sum options carried by the column-creation args;
        /// GetDataGridSumByControl reads the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDataGridSumByAddRow(object args)
        {
            return ((IAdapterResultCreateColumnArgs)args).DataGridSumByAddRow;
        }

        /// <summary>
        /// Number of columns to freeze, as requested by the column-creation args; SetBandFrozen
        /// applies freezing to a column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFrozenColCount(object args)
        {
            return ((IAdapterResultCreateColumnArgs)args).FrozenColCount;
        }

        /// <summary>
        /// Returns the first column in display order that has all the states in includeFilter, or
        /// null when none does, for example when every column is hidden and the filter is Visible.
        /// Continue with GetNextColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstColumn(object columns, DataGridViewElementStates includeFilter)
        {
            return ((DataGridViewColumnCollection)columns).GetFirstColumn(includeFilter);
        }

        /// <summary>
        /// Only works on TSDataGridViewTextBoxColumn; any other column type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enTSTextBoxValueType GetTSValueType(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).TSValueType;
        }

        /// <summary>
        /// The data column name the grid column binds to, which GetRowValue or GetRowViewValue can
        /// use as a key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnDataPropertyName(object column)
        {
            return ((DataGridViewColumn)column).DataPropertyName;
        }

        /// <summary>
        /// string.Concat treats null parts as empty, so ("a", null, "b") gives "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// The filter uses DataColumn expression syntax, for example "Id = 5". The result is a
        /// DataRow array boxed as object and is empty when no row matches; a malformed expression
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// An unknown column name throws ArgumentException, and a database null comes back as
        /// DBNull.Value rather than null; DataColumnsContain can check the name first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// trimChars must be a char array. For example "10.500" trimmed of '0' gives "10.5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object value, object trimChars)
        {
            return ((string)value).TrimEnd((char[])trimChars);
        }

        /// <summary>
        /// Maps a database type name to a CLR Type through the CYSAREX DbType table; compare the
        /// result with TypeEquals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetSystemType(object dbTypeName)
        {
            return CYSAREX.Data.Contants.DbType.GetSystemType((string)dbTypeName);
        }

        /// <summary>
        /// Turns a type handle, as from typeof, into a Type so it can be compared with the result
        /// of GetSystemType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Type equality; two nulls compare equal and a null against a Type does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TypeEquals(Type left, Type right)
        {
            return left == right;
        }

        /// <summary>
        /// Walks to the next column in display order after startColumn that has the included states
        /// and none of the excluded ones. It returns null past the last match, which ends a loop
        /// started by GetFirstColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNextColumn(object columns, object startColumn, DataGridViewElementStates includeFilter, DataGridViewElementStates excludeFilter)
        {
            return ((DataGridViewColumnCollection)columns).GetNextColumn((DataGridViewColumn)startColumn, includeFilter, excludeFilter);
        }

        /// <summary>
        /// The second sum option from the column-creation args, alongside GetDataGridSumByAddRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDataGridSumByControl(object args)
        {
            return ((IAdapterResultCreateColumnArgs)args).DataGridSumByControl;
        }

        /// <summary>
        /// Shows or hides the grid's sum line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowSumLine(object grid, bool show)
        {
            ((TSDataGridView)grid).ShowSumLine = show;
        }

        /// <summary>
        /// Runs the adapter's own before-refresh hook only; the plugin's hook is a separate call,
        /// RaisePluginBeforeRefreshResult, so a caller wanting both makes both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeBeforeRefreshResult(object adapter)
        {
            ((AdapterResultGrid)adapter).OnBeforeRefreshResult();
        }

        /// <summary>
        /// The args must be an EventArgs and are passed unchanged to the plugin's before-refresh
        /// handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePluginBeforeRefreshResult(object plugin, object args)
        {
            ((PluginQuery)plugin).OnPluginQueryBeforeRefreshResultEventArgs((EventArgs)args);
        }

        /// <summary>
        /// After-refresh counterpart of InvokeBeforeRefreshResult, again covering only the
        /// adapter's own hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeAfterRefreshResult(object adapter)
        {
            ((AdapterResultGrid)adapter).OnAfterRefreshResult();
        }

        /// <summary>
        /// Passes the args to the plugin's after-refresh handler, the counterpart of
        /// RaisePluginBeforeRefreshResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePluginAfterRefreshResult(object plugin, object args)
        {
            ((PluginQuery)plugin).OnPluginQueryAfterRefreshResultEventArgs((EventArgs)args);
        }

        /// <summary>
        /// Control.Focus returns false when the control cannot take focus, for example when it is
        /// hidden or disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object control)
        {
            return ((Control)control).Focus();
        }

        /// <summary>
        /// With includePartialRow true, a partly visible bottom row is counted: 10.5 visible rows
        /// give 11 instead of 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDisplayedRowCount(object grid, bool includePartialRow)
        {
            return ((DataGridView)grid).DisplayedRowCount(includePartialRow);
        }

        /// <summary>
        /// Paired with MaxInt it clamps a value into a range: MaxInt(0, MinInt(12, 9)) gives 9 and
        /// MaxInt(0, MinInt(-3, 9)) gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinInt(int left, int right)
        {
            return Math.Min(left, right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MaxInt(int left, int right)
        {
            return Math.Max(left, right);
        }

        /// <summary>
        /// RowIndex is -1 when the column header is painted, so test for that before using it as a
        /// row index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPaintingRowIndex(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).RowIndex;
        }

        /// <summary>
        /// Goes from a DataRow back to its owning table, which leads to GetTableColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object row)
        {
            return ((DataRow)row).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Checking the name here before GetRowValue or GetRowViewValue avoids the
        /// ArgumentException an unknown column throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DataColumnsContain(object columns, object columnName)
        {
            return ((DataColumnCollection)columns).Contains((string)columnName);
        }

        /// <summary>
        /// Reads a field through the DataRowView by column name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView)rowView)[(string)columnName];
        }

        /// <summary>
        /// Convert.ToInt32 on an object: null gives 0, DBNull throws InvalidCastException, and
        /// doubles round half to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object value)
        {
            return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// The painting cell style is the one used for this paint pass, which is where
        /// SetCellStyleBackColor applies the total or subtotal color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaintingCellStyle(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).CellStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGridTotalColor()
        {
            return ZalveZa.Styles.Sheet.ColorGridTotal;
        }

        /// <summary>
        /// Sets the back color on the given cell style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleBackColor(object cellStyle, Color color)
        {
            ((DataGridViewCellStyle)cellStyle).BackColor = color;
        }

        /// <summary>
        /// Subtotal counterpart of GetGridTotalColor; both colors come from the shared style sheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGridSubTotalColor()
        {
            return ZalveZa.Styles.Sheet.ColorGridSubTotal;
        }

        /// <summary>
        /// The data row that the alternating-color event is asking about.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAlternatingCurrentDataRow(object args)
        {
            return ((TSDataGridViewAlternatingEventArgs)args).CurrentDataRow;
        }

        /// <summary>
        /// Stores the answer for the alternating-color event; SetAlternatingHandled marks that
        /// answer as supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlternatingIsSame(object args, bool isSame)
        {
            ((TSDataGridViewAlternatingEventArgs)args).IsSame = isSame;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlternatingHandled(object args, bool handled)
        {
            ((TSDataGridViewAlternatingEventArgs)args).Handled = handled;
        }

        /// <summary>
        /// The argument must be an Exception; it is handed to WinFunction.DealWithError.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DealWithError(object exception)
        {
            WinFunction.DealWithError((Exception)exception);
        }

        /// <summary>
        /// For a column, freezing it also freezes every column before it in display order; for a
        /// row, every row above it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandFrozen(object band, bool frozen)
        {
            ((DataGridViewBand)band).Frozen = frozen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Works on DataRowCollection and DataColumnCollection, which share this base class; a
        /// DataGridViewColumnCollection throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object columns, int index)
        {
            return ((DataGridViewColumnCollection)columns)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBandFrozen(object band)
        {
            return ((DataGridViewBand)band).Frozen;
        }

        /// <summary>
        /// The sort string lists columns with optional ASC or DESC, for example "Amount DESC,
        /// Name".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewSort(object dataView, object sort)
        {
            ((DataView)dataView).Sort = (string)sort;
        }

        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Count reflects the view's current RowFilter, so it can be smaller than the table's row
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object dataView)
        {
            return ((DataView)dataView).Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to GetViewCount minus one, in the view's sorted and filtered
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewRowAt(object dataView, int index)
        {
            return ((DataView)dataView)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GridColumnsContains(object grid, object columnName)
        {
            return ((TSDataGridView)grid).ColumnsContains((string)columnName);
        }

        /// <summary>
        /// The name indexer returns null for an unknown name, so call GridColumnsContains first or
        /// check for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnByName(object columns, object columnName)
        {
            return ((DataGridViewColumnCollection)columns)[(string)columnName];
        }

        /// <summary>
        /// Convert.ToBoolean: null gives false, "True" or "false" parse, the number 1 gives true,
        /// and the string "1" throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBoolean(object value)
        {
            return System.Convert.ToBoolean(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object band, bool visible)
        {
            ((DataGridViewBand)band).Visible = visible;
        }

        /// <summary>
        /// Only valid for TSDataGridViewTextBoxColumn; other column types throw
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNeedSum(object column, bool needSum)
        {
            ((TSDataGridViewTextBoxColumn)column).NeedSum = needSum;
        }

        /// <summary>
        /// Ordinal string inequality; null differs from "" here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeaderText(object column, object headerText)
        {
            ((DataGridViewColumn)column).HeaderText = (string)headerText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaderText(object column)
        {
            return ((DataGridViewColumn)column).HeaderText;
        }

        /// <summary>
        /// Ordinal string equality; two nulls are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        /// <summary>
        /// True for null, for "" and for strings made only of whitespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrWhiteSpace(object value)
        {
            return string.IsNullOrWhiteSpace((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUpperHeaderText(object column, object upperHeaderText)
        {
            ((TSDataGridViewTextBoxColumn)column).UpperHeaderText = (string)upperHeaderText;
        }

        /// <summary>
        /// Setting DisplayIndex moves the column and shifts the DisplayIndex of the columns between
        /// its old and new positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDisplayIndex(object column, int displayIndex)
        {
            ((DataGridViewColumn)column).DisplayIndex = displayIndex;
        }

        /// <summary>
        /// The value must be within 0 to 255; 256 throws OverflowException and null gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ToByte(object value)
        {
            return System.Convert.ToByte(value);
        }

        /// <summary>
        /// Only valid for TSDataGridViewTextBoxColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnAlignment(object column, DataGridViewContentAlignment alignment)
        {
            ((TSDataGridViewTextBoxColumn)column).Alignment = alignment;
        }

        /// <summary>
        /// With MultiplyDecimal and DecimalToInt32 this scales a value to an integer: 80 times 1.25
        /// gives 100.00 and then 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(object value)
        {
            return System.Convert.ToDecimal(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal MultiplyDecimal(decimal left, decimal right)
        {
            return left * right;
        }

        /// <summary>
        /// The cast truncates toward zero, so 12.9 gives 12 and -12.9 gives -12; values outside the
        /// int range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DecimalToInt32(decimal value)
        {
            return (int)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object column, int width)
        {
            ((DataGridViewColumn)column).Width = width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnWidth(object column)
        {
            return ((DataGridViewColumn)column).Width;
        }

        /// <summary>
        /// FillWeight must be greater than zero, or ArgumentOutOfRangeException is thrown; it only
        /// affects widths for columns in Fill autosize mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFillWeight(object column, float fillWeight)
        {
            ((DataGridViewColumn)column).FillWeight = fillWeight;
        }

        /// <summary>
        /// Runs the adapter's hook for when the grid has been changed by user configuration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeChangedGridByUserConfig(object adapter)
        {
            ((AdapterResultGrid)adapter).OnChangedGridByUserConfig();
        }

        /// <summary>
        /// Returns the presentation's field control data untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryFieldControlData(object presentation)
        {
            return ((PresentationQuery)presentation).GetFieldControlData();
        }

        /// <summary>
        /// DefaultView returns the same view object on every call, so a RowFilter or Sort set on it
        /// stays in place for every consumer of that view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object table)
        {
            return ((DataTable)table).DefaultView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object dataView, object rowFilter)
        {
            ((DataView)dataView).RowFilter = (string)rowFilter;
        }

        /// <summary>
        /// For a column this is false when the column is hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBandVisible(object band)
        {
            return ((DataGridViewBand)band).Visible;
        }

        /// <summary>
        /// When the grid is read-only its columns report ReadOnly as true too, so IsBandReadOnly
        /// alone cannot tell a column's own setting apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGridReadOnly(object grid)
        {
            return ((DataGridView)grid).ReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBandReadOnly(object band)
        {
            return ((DataGridViewBand)band).ReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object band, bool readOnly)
        {
            ((DataGridViewBand)band).ReadOnly = readOnly;
        }

        /// <summary>
        /// Adding the same handler twice makes it run twice per event, so pair each add with
        /// RemoveReadOnlyChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddReadOnlyChanged(object column, object handler)
        {
            ((TSDataGridViewTextBoxColumn)column).ReadOnlyChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Subscribes to VisibleChanged; the same pairing rule as AddReadOnlyChanged applies, with
        /// RemoveVisibleChanged undoing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddVisibleChanged(object column, object handler)
        {
            ((TSDataGridViewTextBoxColumn)column).VisibleChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Removal matches by delegate equality; removing a handler that was never added does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveVisibleChanged(object column, object handler)
        {
            ((TSDataGridViewTextBoxColumn)column).VisibleChanged -= (EventHandler)handler;
        }

        /// <summary>
        /// Removes a ReadOnlyChanged handler; as with RemoveVisibleChanged, an unmatched handler is
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveReadOnlyChanged(object column, object handler)
        {
            ((TSDataGridViewTextBoxColumn)column).ReadOnlyChanged -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object value)
        {
            return ((string)value).Trim();
        }

        /// <summary>
        /// StartsWith with a string argument uses the current culture's comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object value, object prefix)
        {
            return ((string)value).StartsWith((string)prefix);
        }

        /// <summary>
        /// EndsWith with a string argument is also culture-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object value, object suffix)
        {
            return ((string)value).EndsWith((string)suffix);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object value)
        {
            return ((string)value).Length;
        }

        /// <summary>
        /// Used with the length helper it can strip one character from each end: for "(abc)", of
        /// length 5, SubstringOf(value, 1, 5 - 2) gives "abc". A range past the end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object value, int startIndex, int length)
        {
            return ((string)value).Substring(startIndex, length);
        }

        /// <summary>
        /// Column index of the cell whose prompt returned a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellPromptReturnColumnIndex(object args)
        {
            return ((CellPromptReturnArgs)args).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object column)
        {
            return ((DataGridViewColumn)column).Name;
        }

        /// <summary>
        /// The args are cast to PromptReturnArgs and its multi-select data is returned untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDTMultiSelect(object args)
        {
            return ((PromptReturnArgs)args).DTMultiSelect;
        }

        /// <summary>
        /// The five getters below read the parts of the prompt-return args one by one; this one
        /// gives the grid the prompt returned to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptReturnDataGridView(object args)
        {
            return ((AdapterResultPromptReturnArgs)args).DataGridView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellPromptReturnArgs(object args)
        {
            return ((AdapterResultPromptReturnArgs)args).CellPromptReturnArgs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptFieldRelation(object args)
        {
            return ((AdapterResultPromptReturnArgs)args).PromptFieldRelation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptDestination(object args)
        {
            return ((AdapterResultPromptReturnArgs)args).PromptDestination;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptResultConfig(object args)
        {
            return ((AdapterResultPromptReturnArgs)args).ResultConfig;
        }

        /// <summary>
        /// Column and row of the cell whose prompt created a business object;
        /// GetBizObjCreatedRowIndex reads the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBizObjCreatedColumnIndex(object args)
        {
            return ((ZalveZa.Controls.CellPromptBizObjCreatedArgs)args).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBizObjCreatedRowIndex(object args)
        {
            return ((ZalveZa.Controls.CellPromptBizObjCreatedArgs)args).RowIndex;
        }

        /// <summary>
        /// A row's cell collection, to be read by column name with GetCellByName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        /// <summary>
        /// An unknown column name throws ArgumentException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object cells, object columnName)
        {
            return ((DataGridViewCellCollection)cells)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// Null parts count as empty, as in ConcatThree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Reading and then writing CriteriaCustomer lets a caller extend the existing criteria,
        /// for example through ConcatTwo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCriteriaCustomer(object args)
        {
            return ((ZalveZa.Controls.PromptBizObjCreatedArgs)args).CriteriaCustomer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCriteriaCustomer(object args, object criteria)
        {
            ((ZalveZa.Controls.PromptBizObjCreatedArgs)args).CriteriaCustomer = (string)criteria;
        }

        /// <summary>
        /// Column and row of the cell whose prompt needs parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParmsNeedColumnIndex(object args)
        {
            return ((ZalveZa.Controls.CellPromptParmsNeedArgs)args).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParmsNeedRowIndex(object args)
        {
            return ((ZalveZa.Controls.CellPromptParmsNeedArgs)args).RowIndex;
        }

        /// <summary>
        /// The page parameters carried by the parameters-needed args, returned untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptPageParms(object args)
        {
            return ((ZalveZa.Controls.PromptParmsNeedArgs)args).PageParms;
        }

        /// <summary>
        /// RowIndex and ColumnIndex are -1 when the event comes from a header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventColumnIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventRowIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).RowIndex;
        }

        /// <summary>
        /// Only valid for TSDataGridViewTextBoxCell; other cell types throw InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enPromptButtonType GetPromptButtonType(object cell)
        {
            return ((TSDataGridViewTextBoxCell)cell).PromptButtonType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellDataSource(object cell)
        {
            return ((TSDataGridViewTextBoxCell)cell).DataSource;
        }

        /// <summary>
        /// The per-cell data source must be a DataView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellDataSource(object cell, object dataView)
        {
            ((TSDataGridViewTextBoxCell)cell).DataSource = (DataView)dataView;
        }

        /// <summary>
        /// Calls SuspendComputeColumnSumValue on the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendGridSumValue(object grid)
        {
            ((TSDataGridView)grid).SuspendComputeColumnSumValue();
        }

        /// <summary>
        /// Calls SuspendDataBindingComplete on the grid; like SuspendGridSumValue, it only works on
        /// a TSDataGridView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendGridDataBindingComplete(object grid)
        {
            ((TSDataGridView)grid).SuspendDataBindingComplete();
        }
    }
}
