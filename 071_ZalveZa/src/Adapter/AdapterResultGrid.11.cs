/*
 * Static one-step helpers for the results grid adapter. Each one takes loosely typed object
 * arguments, casts them to a concrete grid, data, toolstrip, presentation, plugin or event-args
 * type, and does exactly one thing: a property read, a property write, an indexer access or a
 * method call. Code elsewhere in the partial class can route grid events, context-menu items,
 * paging, multi-input logging and transaction results through them while holding only object
 * references. Every helper is marked NoInlining, so each stays a separate call frame. None of them
 * checks its input: a wrong runtime type throws InvalidCastException, and a null object whose
 * member is then used throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Plugin;
using ZalveZa.BizObj;
using ZalveZa.IUI;
using ZalveZa.Helper;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 处理表格类的资料查询
    /// </summary>
    public partial class AdapterResultGrid : IAdapterResult
    {
        /// <summary>
        /// Returns the row carried by a DataGridViewRowEventArgs as an object. Passing any other
        /// event-args type throws InvalidCastException at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEventRow(object args)
        {
            return ((DataGridViewRowEventArgs)args).Row;
        }

        /// <summary>
        /// Indexes a DataGridViewCellCollection by position. An index outside 0 to Count-1 throws,
        /// so callers must stay within the row's column count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }

        /// <summary>
        /// Reads the cell's ReadOnly flag. For a DataGridViewCell this reports true when the cell,
        /// its row, its column or the whole grid is read-only, not only the cell's own setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCellReadOnly(object cell)
        {
            return ((DataGridViewCell)cell).ReadOnly;
        }

        /// <summary>
        /// Works only for TSDataGridViewTextBoxCell. A plain DataGridViewCell or another cell
        /// subclass throws InvalidCastException, so callers should ask this only of cells known to
        /// come from that column type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CellUsesCheckBox(object cell)
        {
            return ((TSDataGridViewTextBoxCell)cell).UseCheckBox;
        }

        /// <summary>
        /// Writes straight into the cell's Value. For a bound grid this pushes the value toward the
        /// data source, subject to the cell's type conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellValue(object cell, object value)
        {
            ((DataGridViewCell)cell).Value = value;
        }

        /// <summary>
        /// Forwards the flag to the grid's ResumeComputeColumnSumValue. The matching suspend call
        /// is not made here, so callers must keep the two paired.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeColumnSum(object grid, bool value)
        {
            ((TSDataGridView)grid).ResumeComputeColumnSumValue(value);
        }

        /// <summary>
        /// Forwards the flag to the grid's ResumeDataBindingComplete. Like the column-sum helper
        /// above, it only resumes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeBindingComplete(object grid, bool value)
        {
            ((TSDataGridView)grid).ResumeDataBindingComplete(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object text)
        {
            // string.ToLower uses the current culture, so the result can differ between machines
            // with different culture settings.
            return ((string)text).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object text, char value)
        {
            // Returns -1 when the character is absent. For example, searching "a.b" for '.' yields
            // 1.
            return ((string)text).IndexOf(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators)
        {
            // string.Split with a char array. A null or empty separator array splits on white
            // space, and empty entries are kept, so "a,,b" split on ',' gives three parts.
            return ((string)text).Split((char[])separators);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCriteriaValue(object presentation, object name)
        {
            // Asks the query presentation for the current value of the named criteria editor. The
            // name is cast to string, so a non-string name throws.
            return ((PresentationQuery)presentation).GetCriteriaEditorValue((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NormalizeValue(object value)
        {
            // Passes the value unchanged to WinFunction.euq and returns whatever that gives back.
            return WinFunction.euq(value);
        }

        /// <summary>
        /// Column and row indexes come from a DataGridViewCellCancelEventArgs, the args type used
        /// by cell-level cancellable grid events such as CellBeginEdit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCancelColumnIndex(object args)
        {
            return ((DataGridViewCellCancelEventArgs)args).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCancelRowIndex(object args)
        {
            return ((DataGridViewCellCancelEventArgs)args).RowIndex;
        }

        /// <summary>
        /// Returns the DataTable behind a DataView. It is the whole table, not just the rows that
        /// pass the view's filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object view)
        {
            return ((DataView)view).Table;
        }

        /// <summary>
        /// Accepts any CancelEventArgs, including DataGridViewCellCancelEventArgs. Setting true
        /// tells the raising control to abandon the operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object args, bool value)
        {
            ((CancelEventArgs)args).Cancel = value;
        }

        /// <summary>
        /// Paging data is read from the grid's own TSPagingEventArgs: the target page index and the
        /// kind of paging request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPageIndex(object args)
        {
            return ((TSPagingEventArgs)args).PageIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enTSPagingType GetPagingType(object args)
        {
            return ((TSPagingEventArgs)args).PagingType;
        }

        /// <summary>
        /// Forwards a page index and two flags to the query presentation's dpg method unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokePaging(object presentation, int pageIndex, bool first, bool second)
        {
            ((PresentationQuery)presentation).dpg(pageIndex, first, second);
        }

        /// <summary>
        /// Lets static callers raise the adapter's own current-row-changed notification through its
        /// instance method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseCurrentRowIndexChanged(object adapter, object args)
        {
            ((AdapterResultGrid)adapter).OnCurrentRowIndexChanged((EventArgs)args);
        }

        /// <summary>
        /// Invokes the delegate directly. A null handler throws NullReferenceException, so callers
        /// must check for subscribers first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeEventHandler(object handler, object sender, object args)
        {
            ((EventHandler)handler).Invoke(sender, (EventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetKeyCode(object args)
        {
            // KeyCode holds the key without modifier flags, so Ctrl+Enter still reports
            // Keys.Enter.
            return ((KeyEventArgs)args).KeyCode;
        }

        /// <summary>
        /// Setting Handled to true stops the key from being passed on to the control's default
        /// handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyHandled(object args, bool value)
        {
            ((KeyEventArgs)args).Handled = value;
        }

        /// <summary>
        /// Raises the adapter's batch-modify strip event, whose args carry ColumnHandled and
        /// CellsHandled read back by the helpers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseDisplayBathModifyStrip(object adapter, object args)
        {
            ((AdapterResultGrid)adapter).OnTSDisplayBathModifyStripEvent((IAdapterResultBathModifyStripArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object args)
        {
            // X and Y are in the client coordinates of the control that raised the mouse event,
            // which is what DataGridView.HitTest expects when the grid itself raised it.
            return ((MouseEventArgs)args).X;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object args)
        {
            return ((MouseEventArgs)args).Y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object HitTestGrid(object grid, int x, int y)
        {
            // HitTest locates the grid element under a point. The returned HitTestInfo is passed
            // back into the two index readers below.
            return ((DataGridView)grid).HitTest(x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHitRowIndex(object info)
        {
            // RowIndex is -1 when the point falls on the column header area or outside any row.
            return ((DataGridView.HitTestInfo)info).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHitColumnIndex(object info)
        {
            // ColumnIndex is -1 when the point falls on the row header area or outside any column.
            return ((DataGridView.HitTestInfo)info).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsColumnHandled(object args)
        {
            return ((IAdapterResultBathModifyStripArgs)args).ColumnHandled;
        }

        /// <summary>
        /// Returns the control's ContextMenuStrip, which is null when none is assigned. The items
        /// accessor below would then throw, so callers must check first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContextMenuStrip(object control)
        {
            return ((Control)control).ContextMenuStrip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStripItems(object strip)
        {
            return ((ToolStrip)strip).Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsStripItem(object items, object item)
        {
            // Contains tests for that exact item instance. Used together with the add and remove
            // helpers, it lets a caller avoid adding a menu item twice.
            return ((ToolStripItemCollection)items).Contains((ToolStripItem)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddStripItem(object items, object item)
        {
            // Returns the index the item was given in the collection.
            return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        /// <summary>
        /// Reads whether the batch-modify strip args report the cells as already handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreCellsHandled(object args)
        {
            return ((IAdapterResultBathModifyStripArgs)args).CellsHandled;
        }

        /// <summary>
        /// Removes the given item instance from the strip's item collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveStripItem(object items, object item)
        {
            ((ToolStripItemCollection)items).Remove((ToolStripItem)item);
        }

        /// <summary>
        /// Invokes the batch-modify strip delegate with the args cast to
        /// IAdapterResultBathModifyStripArgs. A null handler throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeBathModifyStripHandler(object handler, object sender, object args)
        {
            ((TSDisplayBathModifyStripEventHandler)handler).Invoke(sender, (IAdapterResultBathModifyStripArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// Subscribes another Click handler. Each call adds one more subscription, so calling it
        /// twice makes the handler run twice per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemClick(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetCellValueType(object cell)
        {
            // ValueType is the type the cell holds, usually taken from its column or bound data
            // column.
            return ((DataGridViewCell)cell).ValueType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TypesDiffer(Type left, Type right)
        {
            // Compares Type objects by reference. Each runtime type has a single Type instance, so
            // this is true exactly when the two types differ, and also when only one side is null.
            return left != right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpperHeaderText(object column)
        {
            // Reads UpperHeaderText, which exists only on TSDataGridViewTextBoxColumn. Any other
            // column type throws at the cast.
            return ((TSDataGridViewTextBoxColumn)column).UpperHeaderText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal AddDecimals(decimal left, decimal right)
        {
            // Decimal addition throws OverflowException beyond decimal.MaxValue rather than
            // wrapping. For example, 1.5 + 2.25 gives 3.75.
            return left + right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            // Environment.NewLine is "\r\n" on Windows, where this WinForms code runs.
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object values)
        {
            // Joins the array in order. Null elements count as empty strings, but a null array
            // throws ArgumentNullException.
            return string.Concat((string[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessage(object message)
        {
            // Shows the text through WinFunction.ShowNormalMessage. A non-string argument fails at
            // the cast.
            WinFunction.ShowNormalMessage((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemTag(object item)
        {
            // Returns whatever object was stored by SetItemTag, which lets a click handler recover
            // data attached when the item was built.
            return ((ToolStripItem)item).Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLastFilledRowIndex(object grid)
        {
            // Forwards to the grid's GetLastNotEmptyRowIndex and returns its result unchanged.
            return ((TSDataGridView)grid).GetLastNotEmptyRowIndex();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object grid, object columnName, int rowIndex)
        {
            // Looks up a cell by column name and row index. An unknown column name or an
            // out-of-range row throws.
            return ((DataGridView)grid)[(string)columnName, rowIndex];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellCount(object cells)
        {
            // Counts a List<DataGridViewCell>, so it applies to a plain cell list rather than a
            // grid's own cell collection.
            return ((List<DataGridViewCell>)cells).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowPageDialog(object page)
        {
            // Opens the page modally through RequestPage.ShowDialogPage and returns the
            // DialogResult the user closed it with.
            return RequestPage.ShowDialogPage((IPageApp)page);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyTable(object table)
        {
            // DataTable.Copy duplicates both schema and rows, unlike CloneTable further down,
            // which copies schema only.
            return ((DataTable)table).Copy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            // Works on any InternalDataCollectionBase, the shared base of DataTableCollection,
            // DataColumnCollection and DataRowCollection. It returns a non-generic enumerator
            // typed as object.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        /// <summary>
        /// Writes the field by column name. A name not in the row's table throws ArgumentException,
        /// and a value that cannot convert to the column type also throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowField(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringCount(object list)
        {
            return ((List<string>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PickBackRecord(object presentation)
        {
            ((PresentationQuery)presentation).PickBackSingleRecord();
        }

        /// <summary>
        /// Passes an action name string to the query presentation's PerformAction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformPresentationAction(object presentation, object action)
        {
            ((PresentationQuery)presentation).PerformAction((string)action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowPerformActionMessage(object presentation, object args)
        {
            ((PresentationQuery)presentation).OnUIPerformActionShowMsg((UIPerformActionShowMsgEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenDetail(object presentation)
        {
            ((PresentationQuery)presentation).OpenDetailToEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedRow(object rows, int index)
        {
            // Indexes the grid's selected-row collection. The order of those rows follows
            // selection, not display position.
            return ((DataGridViewSelectedRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyPresentationIndexes(object presentation, int first, int second)
        {
            ((PresentationQuery)presentation).dpp(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyPresentation(object presentation)
        {
            ((PresentationQuery)presentation).dpu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneTable(object table)
        {
            // Clone copies columns and constraints but no rows. A row can be copied into the clone
            // by chaining NewTableRow, GetItemArray, SetItemArray and AddRowToCollection.
            return ((DataTable)table).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewTableRow(object table)
        {
            // NewRow makes a row with the table's schema that is still detached. It joins the
            // table only after AddRowToCollection adds it to Rows.
            return ((DataTable)table).NewRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemArray(object row)
        {
            // ItemArray returns the row's field values as a new array, one entry per column in
            // column order.
            return ((DataRow)row).ItemArray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemArray(object row, object values)
        {
            ((DataRow)row).ItemArray = (object[])values;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRowToCollection(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBizObj(object presentation)
        {
            // Fetches the presentation's business object through doi. The following helper treats
            // it as an ERPBizObjBase.
            return ((PresentationQuery)presentation).doi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomTableNameReal(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DPCustomTableNameReal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOperationNCodeClassID(object presentation)
        {
            return ((PresentationQuery)presentation).OperationNCodeClassID;
        }

        /// <summary>
        /// Builds a multi-input table name by passing the business object ID, SP type, NCode class
        /// ID, base table name and multi-input kind to WinFunction.MakeMultiInputTableName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildMultiInputTableName(int bizObjID, int spType, int iNCodeClassID, object tableName, WinFunction.enMultiInputType multiInputType)
        {
            return WinFunction.MakeMultiInputTableName(bizObjID, spType, iNCodeClassID, (string)tableName, multiInputType);
        }

        /// <summary>
        /// The plugin hooks for multi-input reading, log text, validation, transaction results and
        /// parent status changes each forward their args to the PluginQuery instance. Their Handled
        /// flags are then read back through the helpers that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginReadMultiInput(object plugin, object args)
        {
            ((PluginQuery)plugin).gel((PlgReadMultiInputArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReadMultiInputHandled(object args)
        {
            return ((PlgReadMultiInputArgs)args).Handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseReadMultiInput(object adapter, object args)
        {
            ((AdapterResultGrid)adapter).OnReadMultiInput((ReadMultiInputArgs)args);
        }

        /// <summary>
        /// The insert, update and delete table names come from ReadMultiInputArgs. The
        /// transaction-result helpers further down read the same three names from
        /// TransactReturnDataEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInsertTableName(object args)
        {
            return ((ReadMultiInputArgs)args).InsertTableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateTableName(object args)
        {
            return ((ReadMultiInputArgs)args).UpdateTableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeleteTableName(object args)
        {
            return ((ReadMultiInputArgs)args).DeleteTableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordLogKeyFieldName(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).RecordLogKeyFieldName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsTable(object tables, object name)
        {
            // Tests whether the DataSet's table collection holds a table with that name.
            return ((DataTableCollection)tables).Contains((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object tables, object name)
        {
            // The DataTableCollection name indexer returns null, rather than throwing, when no
            // table has that name.
            return ((DataTableCollection)tables)[(string)name];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object name, Type type)
        {
            // Adds a typed column and returns it. A duplicate column name throws
            // DuplicateNameException.
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordLogKeyValue(object presentation)
        {
            // Unlike the other presentation helpers, this one casts to PresentationEdit, so a
            // PresentationQuery that is not a PresentationEdit throws here.
            return ((PresentationEdit)presentation).RecordLogKeyValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value)
        {
            // string.IndexOf(string) compares by the current culture. It returns -1 when the text
            // is absent and 0 for an empty search value.
            return ((string)text).IndexOf((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            // Index into a DataRowCollection. Out-of-range positions throw
            // IndexOutOfRangeException.
            return ((DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            // string.Concat(object, object) turns nulls into empty strings, so null plus "x" gives
            // "x".
            return string.Concat(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RaiseGetMultiInputLogMoreInfo(object adapter, int iBizObjID, int iNCodeClassID, int iSPType, object row)
        {
            // Calls the adapter's own log-more-info hook for one row and returns its result as an
            // object.
            return ((AdapterResultGrid)adapter).OnGetMultiInputLogMoreInfo(iBizObjID, iNCodeClassID, iSPType, (DataRow)row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginGetMultiInputLogMoreInfo(object plugin, object args)
        {
            ((PluginQuery)plugin).geu((GetMultiInputLogMoreInfoEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGreater(decimal left, decimal right)
        {
            // Strict decimal comparison: equal values return false.
            return left > right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLogMoreInfo(object args, object info)
        {
            ((GetMultiInputLogMoreInfoEventArgs)args).LogMoreInfo = (string)info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogMoreInfo(object args)
        {
            return ((GetMultiInputLogMoreInfoEventArgs)args).LogMoreInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginValidateMultiInput(object plugin, object args)
        {
            ((PluginQuery)plugin).gem((ValidateMultiInputEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidateHandled(object args)
        {
            return ((ValidateMultiInputEventArgs)args).Handled;
        }

        /// <summary>
        /// The validation args report three separate flags: whether the input is non-empty, whether
        /// it is valid, and whether the plugin has handled it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInputNotEmpty(object args)
        {
            return ((ValidateMultiInputEventArgs)args).InputNotEmpty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInputValid(object args)
        {
            return ((ValidateMultiInputEventArgs)args).Valid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CommitGridEdit(object grid, DataGridViewDataErrorContexts context)
        {
            // CommitEdit pushes the cell currently being edited into the grid's data without
            // leaving edit mode. It returns false when the value cannot be committed.
            return ((DataGridView)grid).CommitEdit(context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndRowViewEdit(object rowView)
        {
            ((DataRowView)rowView).EndEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInputValidateRowFilter(object grid)
        {
            // Gets the row filter the grid builds for input-validation fields.
            return ((TSDataGridView)grid).GetRowFilter4InputValidateField();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseTransactReturnData(object adapter, object args)
        {
            ((AdapterResultGrid)adapter).OnTransactReturnData((TransactReturnDataEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginTransactReturnData(object plugin, object args)
        {
            ((PluginQuery)plugin).ger((TransactReturnDataEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TransactHasError(object args)
        {
            return ((TransactReturnDataEventArgs)args).HasError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransactErrorMsg(object args)
        {
            return ((TransactReturnDataEventArgs)args).ErrorMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReturnDataSet(object args)
        {
            return ((TransactReturnDataEventArgs)args).ReturnDataSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransactInsertTableName(object args)
        {
            return ((TransactReturnDataEventArgs)args).InsertTableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransactUpdateTableName(object args)
        {
            return ((TransactReturnDataEventArgs)args).UpdateTableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransactDeleteTableName(object args)
        {
            return ((TransactReturnDataEventArgs)args).DeleteTableName;
        }

        /// <summary>
        /// NotAcceptChanges is read from the transaction args and returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotAcceptChanges(object args)
        {
            return ((TransactReturnDataEventArgs)args).NotAcceptChanges;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransactHasError(object args, bool value)
        {
            ((TransactReturnDataEventArgs)args).HasError = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransactErrorMsg(object args, object message)
        {
            ((TransactReturnDataEventArgs)args).ErrorMsg = (string)message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount(object rows)
        {
            // DataGridView's Rows.Count includes the new-row placeholder while AllowUserToAddRows
            // is on.
            return ((DataGridViewRowCollection)rows).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowErrorText(object row)
        {
            // ErrorText is an empty string when the row has no error.
            return ((DataGridViewRow)row).ErrorText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginChangeStatusByParent(object plugin, object args)
        {
            ((PluginQuery)plugin).ges((PlgChangeStatusByParentEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsChangeStatusHandled(object args)
        {
            return ((PlgChangeStatusByParentEventArgs)args).Handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseChangeStatusByParent(object adapter, object args)
        {
            ((AdapterResultGrid)adapter).OnChangeStatusByParent((ChangeStatusByParentEventArgs)args);
        }

        /// <summary>
        /// Reads the page status type carried by ChangeStatusByParentEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageStatusType(object args)
        {
            return ((ChangeStatusByParentEventArgs)args).PageStatusType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object grid, bool value)
        {
            ((TSDataGridView)grid).AllowUserToAddRows = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object grid, bool value)
        {
            ((DataGridView)grid).AllowUserToDeleteRows = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptRowChanges(object row)
        {
            ((DataRow)row).AcceptChanges();
        }
    }
}
