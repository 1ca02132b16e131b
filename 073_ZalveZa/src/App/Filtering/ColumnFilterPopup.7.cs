/*
 * Gives the popup one-step static helpers. Most take their targets as object, cast them to a
 * concrete Windows Forms, ADO.NET, threading or grid type, and do one property read or write,
 * method call or event subscription; reference results come back boxed as object. Together they
 * cover reading a grid's columns and data source, filling a DataTable, gathering and sorting
 * string, decimal and date values, building tri-state tree nodes, wiring timers, threads, message
 * filters and handlers, and reading or writing column sort and filter modes. No state is held, and
 * a wrong argument type fails with InvalidCastException inside the helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace App.Filtering
{
    internal partial class ColumnFilterPopup : Form
    {
        /// <summary>
        /// Delegate.Combine appends value's invocation list after source's. If either is null the
        /// other comes back unchanged, so a caller can start from a null field. Delegates of
        /// different types make Combine throw ArgumentException.
        /// </summary>
        internal static object CombineDelegates(object source, object value)
        {
            return Delegate.Combine((Delegate)source, (Delegate)value);
        }

        internal static bool ReturnTrue()
        {
            return true;
        }

        internal static bool ReturnFalse()
        {
            return false;
        }

        /// <summary>
        /// Delegate.Remove takes out the last occurrence of value's invocation list. Removing the
        /// only handler yields null, and a handler that is not present leaves source unchanged. The
        /// result must be stored back in place of source.
        /// </summary>
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        internal static void CallBootstrapper()
        {
            Bootstrap.StartupGuard.NoOp();
        }

        /// <summary>
        /// UpperHeaderText exists only on TSDataGridViewTextBoxColumn, so a plain
        /// DataGridViewColumn throws InvalidCastException here. GetHeaderText accepts any grid
        /// column.
        /// </summary>
        internal static object GetUpperHeaderText(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).UpperHeaderText;
        }

        /// <summary>
        /// Null and "" both give true, so a missing header and an empty one are treated alike. Text
        /// made only of spaces gives false.
        /// </summary>
        internal static bool IsNullOrEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static object GetHeaderText(object column)
        {
            return ((DataGridViewColumn)column).HeaderText;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// string.Concat treats null parts as empty, so ("A", null, "B") yields "AB" rather than
        /// throwing.
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetBackgroundImage(object control)
        {
            return ((Control)control).BackgroundImage;
        }

        /// <summary>
        /// The image is dereferenced. A null result from GetBackgroundImage on a control without a
        /// background therefore throws NullReferenceException here and in GetImageHeight.
        /// </summary>
        internal static int GetImageWidth(object image)
        {
            return ((Image)image).Width;
        }

        internal static void SetControlWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        /// <summary>
        /// Builds an opaque color with alpha 255. Each component must lie between 0 and 255 or
        /// Color.FromArgb throws ArgumentException.
        /// </summary>
        internal static Color MakeColorFromArgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// ToolStrip derives from Control, so this helper and SetControlBackColor set the same
        /// property and differ only in the cast target.
        /// </summary>
        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// SystemColors.Control is read on each call, so it follows the current system theme.
        /// </summary>
        internal static Color GetSystemControlColor()
        {
            return SystemColors.Control;
        }

        internal static object GetTreeViewNodes(object treeView)
        {
            return ((TreeView)treeView).Nodes;
        }

        /// <summary>
        /// The target collection may be the view's root nodes from GetTreeViewNodes or a child's
        /// collection from GetTreeNodeNodes. The node returned by TreeNodeAdd comes back as object.
        /// </summary>
        internal static object AddTriStateTreeNode(object treeView, object nodes, object text, bool checkboxChecked)
        {
            return ((TriStateTreeView)treeView).TreeNodeAdd((TreeNodeCollection)nodes, (string)text, checkboxChecked);
        }

        /// <summary>
        /// Each call adds another subscription with +=, so registering the same handler twice makes
        /// it run twice per event.
        /// </summary>
        internal static void AddLostFocusHandler(object control, object handler)
        {
            ((Control)control).LostFocus += (EventHandler)handler;
        }

        internal static void AddVisibleChangedHandler(object control, object handler)
        {
            ((Control)control).VisibleChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Must receive the same instance that was passed to AddMessageFilterItem. A different
        /// object leaves the registered filter active.
        /// </summary>
        internal static void RemoveMessageFilterItem(object filter)
        {
            Application.RemoveMessageFilter((IMessageFilter)filter);
        }

        /// <summary>
        /// Visible reads false while any parent is hidden, not only when this control's own flag is
        /// off.
        /// </summary>
        internal static bool IsControlVisible(object control)
        {
            return ((Control)control).Visible;
        }

        /// <summary>
        /// Passes the object and exception straight to CommonFuntion.ShowError and adds nothing of
        /// its own.
        /// </summary>
        internal static void ForwardToCommonFunction(object first, Exception second)
        {
            CommonFuntion.ShowError(first, second);
        }

        /// <summary>
        /// CreateParams is a class, so this setter and the ExStyle, X and Y setters change the
        /// caller's instance in place. No copy is made.
        /// </summary>
        internal static void SetCreateParamsStyle(object createParams, int style)
        {
            ((CreateParams)createParams).Style = style;
        }

        /// <summary>
        /// ExStyle is read and written separately so a caller can combine flags: reading 4 and
        /// OR-ing in 8 writes back 12.
        /// </summary>
        internal static int GetExStyle(object createParams)
        {
            return ((CreateParams)createParams).ExStyle;
        }

        internal static void SetExStyle(object createParams, int exStyle)
        {
            ((CreateParams)createParams).ExStyle = exStyle;
        }

        /// <summary>
        /// Location is a Point struct, so the caller gets a copy. Changing that copy does not move
        /// the form.
        /// </summary>
        internal static Point GetFormLocation(object form)
        {
            return ((Form)form).Location;
        }

        internal static void SetCreateParamsX(object createParams, int x)
        {
            ((CreateParams)createParams).X = x;
        }

        internal static void SetCreateParamsY(object createParams, int y)
        {
            ((CreateParams)createParams).Y = y;
        }

        internal static void HideControl(object control)
        {
            ((Control)control).Hide();
        }

        /// <summary>
        /// Tables are built in this order: GetDataTableColumns and AddDataColumn define the schema,
        /// then CreateDataRow, SetDataRowValue, GetDataTableRows and AddDataRow fill it one row at
        /// a time.
        /// </summary>
        internal static object GetDataTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Turns a RuntimeTypeHandle into the Type argument that AddDataColumn expects.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Add throws DuplicateNameException when a column of that name already exists.
        /// ContainsDataColumn can check first.
        /// </summary>
        internal static object AddDataColumn(object columns, object name, Type type)
        {
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        /// <summary>
        /// NewRow gives a row with the table's schema that is not yet part of Rows. It appears in
        /// the table only after AddDataRow.
        /// </summary>
        internal static object CreateDataRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        /// <summary>
        /// The name must match a column of the row's table or the indexer throws ArgumentException.
        /// The value must also convert to that column's DataType.
        /// </summary>
        internal static void SetDataRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        internal static object GetDataTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Add throws if the row already belongs to a table, so each row from CreateDataRow can be
        /// added only once.
        /// </summary>
        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        internal static object GetDataGridViewColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// GetFirstColumn and GetNextColumn walk columns in display order, filtered by element
        /// state. Both return null when no further column matches, so a loop runs
        /// GetFirstGridColumn and then GetNextGridColumn until null.
        /// </summary>
        internal static object GetFirstGridColumn(object columns, DataGridViewElementStates includeFilter)
        {
            return ((DataGridViewColumnCollection)columns).GetFirstColumn(includeFilter);
        }

        /// <summary>
        /// DataPropertyName ties a grid column to a source field. It is an empty string for an
        /// unbound column.
        /// </summary>
        internal static object GetDataPropertyName(object column)
        {
            return ((DataGridViewColumn)column).DataPropertyName;
        }

        internal static object GetNextGridColumn(object columns, object column, DataGridViewElementStates includeFilter, DataGridViewElementStates excludeFilter)
        {
            return ((DataGridViewColumnCollection)columns).GetNextColumn((DataGridViewColumn)column, includeFilter, excludeFilter);
        }

        /// <summary>
        /// Returns false for an unknown name instead of throwing, unlike the row indexer in
        /// SetDataRowValue.
        /// </summary>
        internal static bool ContainsDataColumn(object columns, object name)
        {
            return ((DataColumnCollection)columns).Contains((string)name);
        }

        /// <summary>
        /// DataSource comes back untyped. GetDataViewTable then casts it to DataView, which throws
        /// InvalidCastException if the grid is bound directly to a DataTable or any other source.
        /// </summary>
        internal static object GetGridDataSource(object grid)
        {
            return ((TSDataGridView)grid).DataSource;
        }

        internal static object GetDataViewTable(object view)
        {
            return ((DataView)view).Table;
        }

        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        /// <summary>
        /// Performs the same Height assignment as SetControlHeight.
        /// </summary>
        internal static void SetControlHeightAlt(object control, int height)
        {
            ((Control)control).Height = height;
        }

        /// <summary>
        /// The filter sees the calling thread's messages before they are dispatched. It stays
        /// registered until RemoveMessageFilterItem receives this same instance.
        /// </summary>
        internal static void AddMessageFilterItem(object filter)
        {
            Application.AddMessageFilter((IMessageFilter)filter);
        }

        internal static void SetToolStripButtonChecked(object button, bool isChecked)
        {
            ((ToolStripButton)button).Checked = isChecked;
        }

        /// <summary>
        /// SortInfo and FilterInfo are read from the column. The mode getters below then take those
        /// objects, so a null info object makes them throw NullReferenceException.
        /// </summary>
        internal static object GetColumnSortInfo(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).SortInfo;
        }

        internal static TSColumnSortInfo.enSortMode GetColumnSortMode(object sortInfo)
        {
            return ((TSColumnSortInfo)sortInfo).SortMode;
        }

        internal static object GetColumnFilterInfo(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).FilterInfo;
        }

        internal static enTSTextBoxValueType GetColumnValueType(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).TSValueType;
        }

        /// <summary>
        /// DropDownItems belongs to ToolStripDropDownItem. Menu items and drop-down buttons work
        /// here, but a plain ToolStripButton throws InvalidCastException.
        /// </summary>
        internal static object GetDropDownItems(object item)
        {
            return ((ToolStripDropDownItem)item).DropDownItems;
        }

        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// Bounds is measured relative to the owning ToolStrip, not the screen.
        /// </summary>
        internal static Rectangle GetToolStripItemBounds(object item)
        {
            return ((ToolStripItem)item).Bounds;
        }

        internal static TSColumnFilterInfo.enDateMode GetFilterDateMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).DateMode;
        }

        internal static void SetMenuItemChecked(object menuItem, bool isChecked)
        {
            ((ToolStripMenuItem)menuItem).Checked = isChecked;
        }

        internal static TSColumnFilterInfo.enNumberMode GetFilterNumberMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).NumberMode;
        }

        internal static TSColumnFilterInfo.enTextMode GetFilterTextMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).TextMode;
        }

        /// <summary>
        /// FilterMode is read here and written by SetColumnFilterMode.
        /// </summary>
        internal static TSColumnFilterInfo.enFilterMode GetFilterMode(object filterInfo)
        {
            return ((TSColumnFilterInfo)filterInfo).FilterMode;
        }

        /// <summary>
        /// A background thread does not keep the process alive once the last foreground thread
        /// ends. StartThread throws ThreadStateException if the same thread is started twice.
        /// </summary>
        internal static void SetThreadIsBackground(object thread, bool isBackground)
        {
            ((System.Threading.Thread)thread).IsBackground = isBackground;
        }

        internal static void StartThread(object thread)
        {
            ((System.Threading.Thread)thread).Start();
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread running its message loop, so the handler
        /// can touch controls directly. Tick fires only after StartTimer, and StopTimer halts it
        /// without removing the handler.
        /// </summary>
        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
        }

        internal static void StartTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Start();
        }

        internal static object GetGridColumnName(object column)
        {
            return ((DataGridViewColumn)column).Name;
        }

        /// <summary>
        /// Raises the grid's event with this args instance. IsArgsRunning and GetArgsColumnTable
        /// then read back whatever the handlers left on that same object.
        /// </summary>
        internal static void HandleBeforeColumnHeaderFilterSortShow(object grid, object args)
        {
            ((TSDataGridView)grid).RaiseBeforeColumnHeaderFilterSortShow((TSBeforeColumnHeaderFilterSortShowArgs)args);
        }

        internal static bool IsArgsRunning(object args)
        {
            return ((TSBeforeColumnHeaderFilterSortShowArgs)args).IsRunning;
        }

        /// <summary>
        /// Blocks the calling thread for the given time. A value of 0 only gives up the rest of the
        /// current time slice.
        /// </summary>
        internal static void SleepThread(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        internal static DataTable GetArgsColumnTable(object args)
        {
            return ((TSBeforeColumnHeaderFilterSortShowArgs)args).ColumnTable;
        }

        internal static void StopTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Stop();
        }

        /// <summary>
        /// BeginUpdate suppresses repainting until EndTreeUpdate. The two calls must be paired, or
        /// the tree stops redrawing.
        /// </summary>
        internal static void BeginTreeUpdate(object treeView)
        {
            ((TreeView)treeView).BeginUpdate();
        }

        internal static object GetTreeNodeNodes(object node)
        {
            return ((TreeNode)node).Nodes;
        }

        internal static void ClearTreeNodes(object nodes)
        {
            ((TreeNodeCollection)nodes).Clear();
        }

        internal static void SetTreeNodeText(object node, object text)
        {
            ((TreeNode)node).Text = (string)text;
        }

        internal static void EndTreeUpdate(object treeView)
        {
            ((TreeView)treeView).EndUpdate();
        }

        /// <summary>
        /// The string, decimal and DateTime lists each have Clear, Count and Sort helpers. Passing
        /// a list of another element type throws InvalidCastException.
        /// </summary>
        internal static void ClearStringList(object list)
        {
            ((List<string>)list).Clear();
        }

        /// <summary>
        /// DataRowCollection and DataColumnCollection both derive from InternalDataCollectionBase,
        /// so this one Count reader serves both rows and columns.
        /// </summary>
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// The index runs from 0 to count minus one. Any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static object GetDataRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// A missing value comes back as DBNull.Value rather than null, which matters for
        /// ConvertToDecimal and ConvertToDateTime.
        /// </summary>
        internal static object GetDataRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// String equality compares contents ordinally and is case-sensitive. Two nulls are equal,
        /// but null and "" are not.
        /// </summary>
        internal static bool IsStringNotEqual(object left, object right)
        {
            return (string)left != (string)right;
        }

        /// <summary>
        /// TrimEnd strips any run of the given characters from the end, so "1.500" with {'0'}
        /// becomes "1.5". A null or empty array trims trailing white space instead.
        /// </summary>
        internal static object TrimStringEnd(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        internal static bool IsStringEqual(object left, object right)
        {
            return (string)left == (string)right;
        }

        /// <summary>
        /// The name indexer returns null when no column has that name, which makes
        /// GetDataColumnType throw NullReferenceException.
        /// </summary>
        internal static object GetDataColumnByName(object columns, object name)
        {
            return ((DataColumnCollection)columns)[(string)name];
        }

        internal static Type GetDataColumnType(object column)
        {
            return ((DataColumn)column).DataType;
        }

        /// <summary>
        /// Compares runtime types by identity, so typeof(int) differs from both typeof(long) and
        /// typeof(int?).
        /// </summary>
        internal static bool IsSameType(Type left, Type right)
        {
            return left == right;
        }

        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// The default string comparer is culture-sensitive, so "a" can sort before "B" even though
        /// ordinal order puts "B" first.
        /// </summary>
        internal static void SortStringList(object list)
        {
            ((List<string>)list).Sort();
        }

        internal static void ExpandTreeNode(object node)
        {
            ((TreeNode)node).Expand();
        }

        internal static void ClearDecimalList(object list)
        {
            ((List<decimal>)list).Clear();
        }

        /// <summary>
        /// Convert.ToDecimal returns 0 for null. It throws InvalidCastException for DBNull.Value
        /// and FormatException for text that is not a number.
        /// </summary>
        internal static decimal ConvertToDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        internal static int GetDecimalListCount(object list)
        {
            return ((List<decimal>)list).Count;
        }

        /// <summary>
        /// Decimals sort by numeric value, so 2 comes before 10, unlike the same values held as
        /// strings.
        /// </summary>
        internal static void SortDecimalList(object list)
        {
            ((List<decimal>)list).Sort();
        }

        internal static void ClearDateTimeList(object list)
        {
            ((List<DateTime>)list).Clear();
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null, throws for DBNull.Value, and
        /// parses strings using the current culture.
        /// </summary>
        internal static DateTime ConvertToDateTime(object value)
        {
            return Convert.ToDateTime(value);
        }

        internal static int GetDateTimeListCount(object list)
        {
            return ((List<DateTime>)list).Count;
        }

        internal static void SortDateTimeList(object list)
        {
            ((List<DateTime>)list).Sort();
        }

        /// <summary>
        /// Tag stores any object alongside the node, for the code that later reads the node.
        /// </summary>
        internal static void SetTreeNodeTag(object node, object tag)
        {
            ((TreeNode)node).Tag = tag;
        }

        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static int GetTreeNodeCount(object nodes)
        {
            return ((TreeNodeCollection)nodes).Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to GetTreeNodeCount minus one. Any other index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object GetTreeNodeAt(object nodes, int index)
        {
            return ((TreeNodeCollection)nodes)[index];
        }

        internal static object GetTreeNodeText(object node)
        {
            return ((TreeNode)node).Text;
        }

        internal static CheckBoxState SetTriStateCheckBox(object treeView, object node, bool checkboxChecked)
        {
            return ((TriStateTreeView)treeView).SetTreeNodeCheckBoxChecked((TreeNode)node, checkboxChecked);
        }

        /// <summary>
        /// ArrangedElementCollection is a base of ToolStripItemCollection, so this Count bounds the
        /// indexes passed to GetToolStripItemAt.
        /// </summary>
        internal static int GetArrangedElementCount(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).Count;
        }

        internal static object GetToolStripItemAt(object items, int index)
        {
            return ((ToolStripItemCollection)items)[index];
        }

        /// <summary>
        /// Invokes the handler directly, so a null handler throws NullReferenceException. Callers
        /// need at least one subscriber.
        /// </summary>
        internal static void InvokeQuickFilterSort(object handler, object sender, object args)
        {
            ((QuickFilterSortEventHandler)handler).Invoke(sender, (QuickFilterSortEventArgs)args);
        }

        internal static bool IsToolStripButtonChecked(object button)
        {
            return ((ToolStripButton)button).Checked;
        }

        internal static object GetResourceImage()
        {
            return ZalveZa.Properties.Resources.GetMenuChecked();
        }

        /// <summary>
        /// The Graphics object is valid only while the Paint handler runs. It must not be kept and
        /// used later.
        /// </summary>
        internal static object GetPaintGraphics(object args)
        {
            return ((PaintEventArgs)args).Graphics;
        }

        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }

        /// <summary>
        /// DrawImageUnscaled draws at the given x and y using the image's original physical size.
        /// </summary>
        internal static void DrawImageUnscaledAt(object graphics, object image, int x, int y, int width, int height)
        {
            ((Graphics)graphics).DrawImageUnscaled((Image)image, x, y, width, height);
        }

        /// <summary>
        /// Top is measured relative to the parent container, not the screen.
        /// </summary>
        internal static int GetControlTop(object control)
        {
            return ((Control)control).Top;
        }

        internal static void ShowDropDownItem(object item)
        {
            ((ToolStripDropDownItem)item).ShowDropDown();
        }

        /// <summary>
        /// Moves the control to the top of its parent's z-order so siblings do not cover it.
        /// </summary>
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// Stores the filter info on the args object, where GetQuickFilterInfo reads the same
        /// reference back.
        /// </summary>
        internal static void SetQuickFilterInfo(object args, object filterInfo)
        {
            ((QuickFilterSortEventArgs)args).ColumnFilterInfo = (TSColumnFilterInfo)filterInfo;
        }

        /// <summary>
        /// Casts to TriStateTreeViewBase, whereas SetTriStateCheckBox casts to TriStateTreeView.
        /// </summary>
        internal static CheckBoxState GetTriStateCheckBoxState(object treeView, object node)
        {
            return ((TriStateTreeViewBase)treeView).GetTreeNodeCheckBoxState((TreeNode)node);
        }

        internal static object GetQuickFilterInfo(object args)
        {
            return ((QuickFilterSortEventArgs)args).ColumnFilterInfo;
        }

        internal static void SetColumnFilterMode(object filterInfo, TSColumnFilterInfo.enFilterMode value)
        {
            ((TSColumnFilterInfo)filterInfo).FilterMode = value;
        }
    }
}
