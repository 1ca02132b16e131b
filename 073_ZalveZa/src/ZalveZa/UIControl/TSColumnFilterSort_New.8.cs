/*
 * Static helpers that each wrap one framework or project call: combining and removing delegates,
 * setting control, tool strip and form properties, editing CreateParams, building and reading
 * DataTables, walking grid columns, filling tri-state tree views, sorting typed lists, threads,
 * timers, dialogs, and the quick filter/sort event arguments. Most take plain object parameters
 * and cast them to the expected type inside, so a wrong type fails only at run time with
 * InvalidCastException. A null object whose member is then read or set throws
 * NullReferenceException. The helpers keep no state of their own, so the caller sets any call
 * order, such as pairing BeginTreeViewUpdate with EndTreeViewUpdate or starting a timer after its
 * Tick handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using ZalveZa.Properties;

namespace ZalveZa.UIControl
{
	public partial class TSColumnFilterSort_New
	{
        #region Helpers

        /// <summary>
        /// Every helper in this region is static and marked NoInlining, so each call stays a real
        /// call to its wrapper. This one merges two delegates of the same type into one invocation
        /// list. Either side may be null, and the result is then just the other side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object source, object value)
        {
            // Delegate.Combine throws ArgumentException when the two delegates have different
            // types, so both arguments must be the same event handler type.
            return Delegate.Combine((Delegate)source, (Delegate)value);
        }

        /// <summary>
        /// Takes the last occurrence of value's invocation list out of source. If that empties the
        /// list, the result is null, which is how an event field goes back to having no
        /// subscribers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        /// <summary>
        /// The cast requires the project's text box column type, so passing a plain
        /// DataGridViewColumn throws InvalidCastException. GetHeaderText below accepts any
        /// DataGridViewColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetUpperHeaderText(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).UpperHeaderText;
        }

        /// <summary>
        /// A null argument passes the string cast and gives true, the same as "". A non-string
        /// object throws InvalidCastException instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaderText(object column)
        {
            return ((DataGridViewColumn)column).HeaderText;
        }

        /// <summary>
        /// The string cast lets null through, and the control then receives null as its Text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// string.Concat treats a null part as empty. For example, ("Name", null, ":") gives
        /// "Name:".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBackgroundImage(object control)
        {
            return ((Control)control).BackgroundImage;
        }

        /// <summary>
        /// Throws NullReferenceException when the control has no background image, because
        /// GetBackgroundImage then hands back null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(object image)
        {
            return ((Image)image).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        /// <summary>
        /// Color.FromArgb with three components always gives a fully opaque color: (255, 0, 0) is
        /// opaque red. Any component outside 0 to 255 throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color MakeColorFromArgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// The ToolStrip cast means this needs a tool strip specifically. SetControlBackColor below
        /// accepts any Control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// SystemColors.Control follows the current system theme, so it can serve to reset a back
        /// color set with the helpers above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDefaultControlColor()
        {
            return SystemColors.Control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTreeViewNodes(object treeView)
        {
            return ((TreeView)treeView).Nodes;
        }

        /// <summary>
        /// The node is added to whatever collection is passed in: the tree's root Nodes or a node's
        /// child Nodes. The returned node is kept as object so callers can add children under it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddTriStateTreeNode(object treeView, object nodes, object text, bool checkboxChecked)
        {
            return ((TriStateTreeView)treeView).TreeNodeAdd((TreeNodeCollection)nodes, (string)text, checkboxChecked);
        }

        /// <summary>
        /// The handler is added, never replaced. Calling this twice with the same handler makes it
        /// run twice on each event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLostFocusHandler(object control, object handler)
        {
            ((Control)control).LostFocus += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddVisibleChangedHandler(object control, object handler)
        {
            ((Control)control).VisibleChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlVisible(object control)
        {
            return ((Control)control).Visible;
        }

        /// <summary>
        /// Passes both arguments unchanged to the project's shared error display. The exception
        /// keeps its declared type; only the first argument is left untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunCommonRoutine(object first, Exception second)
        {
            CommonFuntion.ShowError(first, second);
        }

        /// <summary>
        /// CreateParams values only matter while the window handle is being created. A change made
        /// after creation has no effect until the handle is recreated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCreateParamsStyle(object createParams, int style)
        {
            ((CreateParams)createParams).Style = style;
        }

        /// <summary>
        /// Reading ExStyle first lets a caller combine flags with a bitwise OR before writing the
        /// result back through SetCreateParamsExStyle, instead of overwriting the existing flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCreateParamsExStyle(object createParams)
        {
            return ((CreateParams)createParams).ExStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCreateParamsExStyle(object createParams, int exStyle)
        {
            ((CreateParams)createParams).ExStyle = exStyle;
        }

        /// <summary>
        /// Form.Location is in screen coordinates for a top-level form, so it can be copied into
        /// CreateParams X and Y through the two setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetFormLocation(object form)
        {
            return ((Form)form).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCreateParamsX(object createParams, int x)
        {
            ((CreateParams)createParams).X = x;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCreateParamsY(object createParams, int y)
        {
            ((CreateParams)createParams).Y = y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// DataColumnCollection.Add throws DuplicateNameException when a column with that name
        /// already exists, so HasDataColumn can be checked first. The new DataColumn is returned as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataColumn(object columns, object columnName, Type dataType)
        {
            return ((DataColumnCollection)columns).Add((string)columnName, dataType);
        }

        /// <summary>
        /// NewRow only gives the row the table's schema. It stays detached until AddDataRow puts it
        /// into the Rows collection, so values set with SetDataRowValue in between are not yet part
        /// of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDataRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        /// <summary>
        /// The row indexer throws ArgumentException when no column has that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataGridViewColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// GetFirstColumn returns null when no column has the included states. Together with
        /// GetNextGridColumn, this walks the grid's columns in display order until null comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstGridColumn(object columns, DataGridViewElementStates includeFilter)
        {
            return ((DataGridViewColumnCollection)columns).GetFirstColumn(includeFilter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnDataPropertyName(object column)
        {
            return ((DataGridViewColumn)column).DataPropertyName;
        }

        /// <summary>
        /// Returns the next column after the given one that has the include states and none of the
        /// exclude states, or null after the last match. Passing DataGridViewElementStates.None as
        /// the exclude filter excludes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNextGridColumn(object columns, object column, DataGridViewElementStates includeFilter, DataGridViewElementStates excludeFilter)
        {
            return ((DataGridViewColumnCollection)columns).GetNextColumn((DataGridViewColumn)column, includeFilter, excludeFilter);
        }

        /// <summary>
        /// Lets a caller check for a column by name before Add, which would throw on a duplicate,
        /// or before GetDataColumnByName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasDataColumn(object columns, object columnName)
        {
            return ((DataColumnCollection)columns).Contains((string)columnName);
        }

        /// <summary>
        /// The grid is cast to the project's grid type. The data source comes back untyped, so the
        /// caller must cast it to DataView before calling GetDataViewTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridDataSource(object grid)
        {
            return ((TSDataGridView)grid).DataSource;
        }

        /// <summary>
        /// The DataView cast throws InvalidCastException when the grid's data source is any other
        /// kind of object, for example a DataTable bound directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataViewTable(object view)
        {
            return ((DataView)view).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        /// <summary>
        /// Sets Height exactly as ApplyControlHeight does. Either helper can be used with the same
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolButtonChecked(object button, bool isChecked)
        {
            ((ToolStripButton)button).Checked = isChecked;
        }

        /// <summary>
        /// This and the other accessors in this group read sort and filter state stored on the
        /// project column type, and fail with InvalidCastException on a plain column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnSortInfo(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).SortInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TSColumnSortInfo.enSortMode GetSortMode(object sortInfo)
        {
            return ((TSColumnSortInfo)sortInfo).SortMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnFilterInfo(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).FilterInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enTSTextBoxValueType GetColumnValueType(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).TSValueType;
        }

        /// <summary>
        /// DropDownItems is the child item collection of a menu or drop-down button. Its items can
        /// be read with GetToolStripItemAt and counted with GetArrangedElementCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object item)
        {
            return ((ToolStripDropDownItem)item).DropDownItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// Bounds is relative to the owning tool strip, not to the screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetToolStripItemBounds(object item)
        {
            return ((ToolStripItem)item).Bounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TSColumnFilterInfo.enDateMode GetFilterDateMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).DateMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuItemChecked(object menuItem, bool isChecked)
        {
            ((ToolStripMenuItem)menuItem).Checked = isChecked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TSColumnFilterInfo.enNumberMode GetFilterNumberMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).NumberMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TSColumnFilterInfo.enTextMode GetFilterTextMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).TextMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TSColumnFilterInfo.enFilterMode GetFilterMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).FilterMode;
        }

        /// <summary>
        /// A background thread does not keep the process alive after the main thread ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadIsBackground(object thread, bool isBackground)
        {
            ((System.Threading.Thread)thread).IsBackground = isBackground;
        }

        /// <summary>
        /// Thread.Start throws ThreadStateException if the thread was already started, so each
        /// thread object can go through this only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread)
        {
            ((System.Threading.Thread)thread).Start();
        }

        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread. Attaching the handler before
        /// StartTimer makes sure the first tick is not missed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object column)
        {
            return ((DataGridViewColumn)column).Name;
        }

        /// <summary>
        /// Lets the project grid raise its before-show event with the given arguments. Subscribers
        /// can then fill or read the arguments, such as the ColumnTable read by GetArgsColumnTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleBeforeColumnHeaderShow(object grid, object args)
        {
            ((TSDataGridView)grid).RaiseBeforeColumnHeaderFilterSortShow((TSBeforeColumnHeaderFilterSortShowArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsShowArgsRunning(object args)
        {
            return ((TSBeforeColumnHeaderFilterSortShowArgs)args).IsRunning;
        }

        /// <summary>
        /// Blocks whichever thread calls it. On the UI thread this stops painting and input for the
        /// whole duration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SleepThread(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArgsColumnTable(object args)
        {
            return ((TSBeforeColumnHeaderFilterSortShowArgs)args).ColumnTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Stop();
        }

        /// <summary>
        /// Turning Scrollable off removes the tree's scroll bars, so nodes that don't fit are
        /// simply cut off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTreeViewScrollable(object treeView, bool scrollable)
        {
            ((TreeView)treeView).Scrollable = scrollable;
        }

        /// <summary>
        /// Suppresses redrawing until EndTreeViewUpdate is called. A missing EndUpdate leaves the
        /// tree frozen on screen, so the two calls must be paired even when node filling fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginTreeViewUpdate(object treeView)
        {
            ((TreeView)treeView).BeginUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTreeNodeNodes(object node)
        {
            return ((TreeNode)node).Nodes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearTreeNodes(object nodes)
        {
            ((TreeNodeCollection)nodes).Clear();
        }

        /// <summary>
        /// The string cast lets null through to TreeNode.Text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTreeNodeText(object node, object text)
        {
            ((TreeNode)node).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndTreeViewUpdate(object treeView)
        {
            ((TreeView)treeView).EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExpandTreeNode(object node)
        {
            ((TreeNode)node).Expand();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringList(object list)
        {
            ((List<string>)list).Clear();
        }

        /// <summary>
        /// InternalDataCollectionBase is the shared base of DataRowCollection and
        /// DataColumnCollection, so this counts either rows or columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDataCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// Indexes by position. An index outside 0 to Count minus 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// A field holding no value comes back as DBNull.Value, not null. The conversions below
        /// throw InvalidCastException on DBNull, so such values must be checked before converting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// Uses the string operators, so the comparison is ordinal and case-sensitive, and two
        /// nulls count as equal. For example, "abc" and "ABC" are not equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringNotEqual(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// With a null or empty char array, TrimEnd removes trailing white space instead of
        /// specific characters. For example, "12  " becomes "12".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimStringEnd(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataColumnByName(object columns, object columnName)
        {
            return ((DataColumnCollection)columns)[(string)columnName];
        }

        /// <summary>
        /// DataType tells which typed list a column's values belong in: the string, decimal or
        /// DateTime helpers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetDataColumnType(object column)
        {
            return ((DataColumn)column).DataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// The default string comparer sorts by the current culture, not by ordinal value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortStringList(object list)
        {
            ((List<string>)list).Sort();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDecimalList(object list)
        {
            ((List<decimal>)list).Clear();
        }

        /// <summary>
        /// Convert.ToDecimal returns 0 for null, parses strings with the current culture, and
        /// throws for DBNull or text it cannot parse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ConvertToDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDecimalListCount(object list)
        {
            return ((List<decimal>)list).Count;
        }

        /// <summary>
        /// The decimal list sorts numerically, so 2 comes before 10, unlike the same values sorted
        /// as strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortDecimalList(object list)
        {
            ((List<decimal>)list).Sort();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDateTimeList(object list)
        {
            ((List<DateTime>)list).Clear();
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null and throws InvalidCastException
        /// for DBNull.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ConvertToDateTime(object value)
        {
            return Convert.ToDateTime(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDateTimeListCount(object list)
        {
            return ((List<DateTime>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortDateTimeList(object list)
        {
            ((List<DateTime>)list).Sort();
        }

        /// <summary>
        /// Tag stores any object with the node. It can hold the real typed value behind the node's
        /// display text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTreeNodeTag(object node, object tag)
        {
            ((TreeNode)node).Tag = tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Works on any TreeNodeCollection, either the tree's roots or one node's children, and is
        /// meant for index loops with GetTreeNodeAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTreeNodeCount(object nodes)
        {
            return ((TreeNodeCollection)nodes).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTreeNodeAt(object nodes, int index)
        {
            return ((TreeNodeCollection)nodes)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTreeNodeText(object node)
        {
            return ((TreeNode)node).Text;
        }

        /// <summary>
        /// Requires the full TriStateTreeView type and returns the check box state that results
        /// from the change. The reading helper further down accepts the base type instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CheckBoxState SetTriStateCheckBox(object treeView, object node, bool checkboxChecked)
        {
            return ((TriStateTreeView)treeView).SetTreeNodeCheckBoxChecked((TreeNode)node, checkboxChecked);
        }

        /// <summary>
        /// ArrangedElementCollection is a base of ToolStripItemCollection, so this counts the items
        /// in a drop-down collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrangedElementCount(object collection)
        {
            return ((ArrangedElementCollection)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemAt(object items, int index)
        {
            return ((ToolStripItemCollection)items)[index];
        }

        /// <summary>
        /// Invoking a null delegate throws NullReferenceException, so the handler field must be
        /// checked first. Each subscriber runs in list order, and an exception from one stops the
        /// rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseQuickFilterSort(object handler, object sender, object args)
        {
            ((QuickFilterSortEventHandler)handler).Invoke(sender, (QuickFilterSortEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsToolButtonChecked(object button)
        {
            return ((ToolStripButton)button).Checked;
        }

        /// <summary>
        /// Returns whatever the project resource accessor yields, as an untyped object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultResource()
        {
            return Resources.GetMenuChecked();
        }

        /// <summary>
        /// The Graphics object belongs to the paint event. It must not be kept after the handler
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaintGraphics(object args)
        {
            return ((PaintEventArgs)args).Graphics;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawUnscaledImage(object graphics, object image, int x, int y, int width, int height)
        {
            ((Graphics)graphics).DrawImageUnscaled((Image)image, x, y, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(object control)
        {
            return ((Control)control).Top;
        }

        /// <summary>
        /// Opens the item's drop-down the same way a user click would.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDropDownItem(object item)
        {
            ((ToolStripDropDownItem)item).ShowDropDown();
        }

        /// <summary>
        /// Moves the control to the top of its parent's z-order, so it paints over its siblings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// Stores the filter info object on the event arguments. A later change made through
        /// SetColumnFilterMode is visible through the same arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQuickFilterInfo(object args, object filterInfo)
        {
            ((QuickFilterSortEventArgs)args).ColumnFilterInfo = (TSColumnFilterInfo)filterInfo;
        }

        /// <summary>
        /// Casts to TriStateTreeViewBase, so any tree built on that base can be read, while
        /// SetTriStateCheckBox needs TriStateTreeView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CheckBoxState GetTriStateCheckBoxState(object treeView, object node)
        {
            return ((TriStateTreeViewBase)treeView).GetTreeNodeCheckBoxState((TreeNode)node);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickFilterInfo(object args)
        {
            return ((QuickFilterSortEventArgs)args).ColumnFilterInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnFilterMode(object filterInfo, TSColumnFilterInfo.enFilterMode value)
        {
            ((TSColumnFilterInfo)filterInfo).FilterMode = value;
        }

        /// <summary>
        /// MessageBox.Show is modal and returns the button the user chose, such as
        /// DialogResult.Yes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        /// <summary>
        /// Hide has the same effect as setting Visible to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object control)
        {
            ((Control)control).Hide();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
        /// return this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormDialogResult(object form, DialogResult result)
        {
            ((Form)form).DialogResult = result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQuickSortInfo(object args, object sortInfo)
        {
            ((QuickFilterSortEventArgs)args).ColumnSortInfo = (TSColumnSortInfo)sortInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickSortInfo(object args)
        {
            return ((QuickFilterSortEventArgs)args).ColumnSortInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnSortMode(object sortInfo, TSColumnSortInfo.enSortMode value)
        {
            ((TSColumnSortInfo)sortInfo).SortMode = value;
        }

        /// <summary>
        /// ShowDialog blocks the caller until the form closes. It then returns the form's
        /// DialogResult, Cancel when the user closes it with the close box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        #endregion Helpers
    }
}
