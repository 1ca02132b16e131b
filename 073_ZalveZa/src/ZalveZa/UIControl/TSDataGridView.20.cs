/*
 * Provides static forwarding helpers for TSDataGridView. Most of them cast an object argument to
 * one concrete type and make a single member call on it, covering DataView and DataSet access,
 * string work, parse-error and validation event arguments, file dialogs, threads, mouse hit
 * testing and input-prompt data. Results come back as object, so callers must cast them again, and
 * a wrong argument type fails with InvalidCastException inside the helper rather than at the call
 * site. The private Base methods at the end let static helpers reach protected DataGridView
 * members: helpers such as RaiseMouseDown cast the target to TSDataGridView and call a Base
 * method, which calls the base implementation non-virtually. NoInlining keeps each helper as its
 * own call frame.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Assigning RowFilter makes the DataView re-evaluate its rows against the expression at
        /// once, and a malformed expression makes the setter throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object target, object arg)
        {
            ((System.Data.DataView)target).RowFilter = (string)arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnByName(object target, object arg)
        {
            // The name indexer returns null for an unknown column rather than throwing, so callers
            // must test the result before using it.
            return ((System.Data.DataColumnCollection)target)[(string)arg];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetColumnDataType(object target)
        {
            // DataType is the CLR type the column stores, for example typeof(decimal) for a
            // numeric column.
            return ((System.Data.DataColumn)target).DataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CommitPendingEdit(object target, DataGridViewDataErrorContexts arg)
        {
            // Pushes the editing control's value into the current cell. The result is false when
            // the commit fails, for example when the text cannot be parsed to the cell's value
            // type, and the given contexts are what DataError reports.
            return ((System.Windows.Forms.DataGridView)target).CommitEdit(arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentRow(object target)
        {
            // CurrentRow is null when the grid has no current cell, such as an empty grid.
            return ((System.Windows.Forms.DataGridView)target).CurrentRow;
        }

        /// <summary>
        /// Ends the pending edit on the DataRowView so its proposed values become the row's current
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndRowEdit(object target)
        {
            ((System.Data.DataRowView)target).EndEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object target)
        {
            return ((System.Data.DataSet)target).Tables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasTable(object target, object arg)
        {
            // Lets callers test before AddTable, because adding a second table with an existing
            // name throws DuplicateNameException.
            return ((System.Data.DataTableCollection)target).Contains((string)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToTableByName(object target, object arg)
        {
            // Copies the rows visible through the view, with its filter and sort applied, into a
            // new DataTable with the given name. Later changes to the copy do not touch the source
            // table.
            return ((System.Data.DataView)target).ToTable((string)arg);
        }

        /// <summary>
        /// Add throws ArgumentException when the table already belongs to another DataSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTable(object target, object arg)
        {
            ((System.Data.DataTableCollection)target).Add((System.Data.DataTable)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object target, object arg)
        {
            // Like the column lookup, the name indexer returns null when no table has that name.
            return ((System.Data.DataTableCollection)target)[(string)arg];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PadLeftText(object target, int arg1, char arg2)
        {
            // Pads on the left up to the total width, so "7".PadLeft(3, '0') gives "007". A string
            // already at least that long comes back unchanged, and a negative width throws.
            return ((string)target).PadLeft(arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object target, object arg1, object arg2)
        {
            // Takes exactly two format arguments, so "{0}-{1}" with 4 and 9 gives "4-9", while a
            // placeholder such as {2} throws FormatException.
            return string.Format((string)target, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendLineText(object target, object arg)
        {
            // AppendLine returns the same StringBuilder it was called on, so the result can be
            // chained.
            return ((System.Text.StringBuilder)target).AppendLine((string)arg);
        }

        /// <summary>
        /// Invokes every subscriber of the handler in order, all sharing one args object. Handled,
        /// ExistsError and ErrorMessage set by one subscriber are therefore seen by the next and by
        /// the caller. A null handler throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseParseError(object target, object arg1, object arg2)
        {
            ((ZalveZa.UIControl.TSParseErrorEventHandler)target).Invoke(arg1, (ZalveZa.UIControl.TSParseErrorEventArgs)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHandled(object target)
        {
            return ((ZalveZa.UIControl.TSParseErrorEventArgs)target).Handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDataRow(object target)
        {
            return ((ZalveZa.UIControl.TSParseErrorEventArgs)target).CurrentDataRow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBoolean(object target)
        {
            // Convert.ToBoolean gives false for null and true for any non-zero number. It accepts
            // "true" or "false" in any case, but throws FormatException for other strings and
            // InvalidCastException for DBNull.
            return System.Convert.ToBoolean(target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExistsError(object target, bool value)
        {
            ((ZalveZa.UIControl.TSParseErrorEventArgs)target).ExistsError = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToText(object target)
        {
            // Convert.ToString returns an empty string for null, so the caller never gets a null
            // back.
            return System.Convert.ToString(target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetErrorMessage(object target, object arg)
        {
            ((ZalveZa.UIControl.TSParseErrorEventArgs)target).ErrorMessage = (string)arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object target, object arg)
        {
            // C# concatenation treats a null operand as empty, so null + "x" gives "x".
            return (string)target + (string)arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetErrorMessage(object target)
        {
            return ((ZalveZa.UIControl.TSParseErrorEventArgs)target).ErrorMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsErrorExists(object target)
        {
            return ((ZalveZa.UIControl.TSParseErrorEventArgs)target).ExistsError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object target, int arg)
        {
            // The position indexer throws IndexOutOfRangeException outside 0 to Count - 1, unlike
            // the name lookup, which returns null.
            return ((System.Data.DataColumnCollection)target)[arg];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object target)
        {
            return ((DataColumn)target).ColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object target, object arg)
        {
            // StartsWith(string) compares using the current culture, so results can vary between
            // machines with different culture settings.
            return ((string)target).StartsWith((string)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object target, int arg)
        {
            // "abc" from 1 gives "bc". An index equal to the length gives an empty string, and a
            // larger index throws ArgumentOutOfRangeException.
            return ((string)target).Substring(arg);
        }

        /// <summary>
        /// AcceptChanges makes the current values the original ones and sets the state to
        /// Unchanged. A row in the Deleted state is detached from its table instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptRowChanges(object target)
        {
            ((DataRow)target).AcceptChanges();
        }

        /// <summary>
        /// A non-empty ErrorText shows an error icon in the row header with the text as its
        /// tooltip, and an empty string clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowErrorText(object target, object arg)
        {
            ((System.Windows.Forms.DataGridViewRow)target).ErrorText = (string)arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseContextMenuStripChanged(object target, object arg)
        {
            ((TSDataGridView)target).BaseContextMenuStripChanged((System.EventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedRowAt(object target, int arg)
        {
            return ((System.Windows.Forms.DataGridViewSelectedRowCollection)target)[arg];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBandIndex(object target)
        {
            // Index is -1 for a band that is not yet in a grid's collection.
            return ((DataGridViewBand)target).Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object target)
        {
            // Expects a List<DataGridViewRow> specifically, not a DataGridView row collection.
            return ((System.Collections.Generic.List<DataGridViewRow>)target).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int target)
        {
            // Math.Abs(int.MinValue) throws OverflowException, because its positive value does not
            // fit in an int.
            return System.Math.Abs(target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseAllowUserToDeleteRowsChanged(object target, object arg)
        {
            ((TSDataGridView)target).BaseAllowUserToDeleteRowsChanged((System.EventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetAllowUserToDeleteRows(object target)
        {
            return ((DataGridView)target).AllowUserToDeleteRows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Data.DataRowState GetRowState(object target)
        {
            // RowState tells Added, Modified, Deleted, Unchanged and Detached rows apart, which
            // decides whether a row is removed outright or only marked.
            return ((DataRow)target).RowState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseUserDeletingRow(object target, object arg)
        {
            ((TSDataGridView)target).BaseUserDeletingRow((System.Windows.Forms.DataGridViewRowCancelEventArgs)arg);
        }

        /// <summary>
        /// Remove takes the row out of the collection at once, with no pending deletion to accept
        /// or reject later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveDataRow(object target, object arg)
        {
            ((System.Data.DataRowCollection)target).Remove((System.Data.DataRow)arg);
        }

        /// <summary>
        /// Delete only marks a committed row as Deleted until AcceptChanges runs. A row in the
        /// Added state is removed immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteDataRow(object target)
        {
            ((DataRow)target).Delete();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsRow(object target, object arg)
        {
            // Lets callers test before RemoveRow, which throws when the row is not in the
            // collection or is the grid's new-row placeholder.
            return ((System.Windows.Forms.DataGridViewRowCollection)target).Contains((System.Windows.Forms.DataGridViewRow)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveRow(object target, object arg)
        {
            ((System.Windows.Forms.DataGridViewRowCollection)target).Remove((System.Windows.Forms.DataGridViewRow)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseUserDeletedRow(object target, object arg)
        {
            ((TSDataGridView)target).BaseUserDeletedRow((System.Windows.Forms.DataGridViewRowEventArgs)arg);
        }

        /// <summary>
        /// The copy-row notifications go through the control's own On methods, so any logic in
        /// those methods runs as well as the subscribers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseBeforeCopyRow(object target, object arg)
        {
            ((ZalveZa.UIControl.TSDataGridView)target).OnBeforeCopyRowEvent((System.EventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseCopyRow(object target, object arg)
        {
            ((ZalveZa.UIControl.TSDataGridView)target).OnCopyRowEvent((ZalveZa.UIControl.TSDataGridViewCopyRowEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseAfterCopyRow(object target, object arg)
        {
            ((ZalveZa.UIControl.TSDataGridView)target).OnAfterCopyRowEvent((System.EventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinOf(int target, int arg)
        {
            // MinOf(5, 3) returns 3.
            return System.Math.Min(target, arg);
        }

        /// <summary>
        /// As with the parse-error handler, every subscriber shares one args object, and a null
        /// handler throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeCopyRowHandler(object target, object arg1, object arg2)
        {
            ((ZalveZa.UIControl.TSDataGridViewCopyRowEventHandler)target).Invoke(arg1, (ZalveZa.UIControl.TSDataGridViewCopyRowEventArgs)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object HitTestAt(object target, int arg1, int arg2)
        {
            // Coordinates are in the grid's client space. The returned info reports RowIndex -1
            // for a column header hit and ColumnIndex -1 for a row header hit, and both are -1 for
            // empty space.
            return ((System.Windows.Forms.DataGridView)target).HitTest(arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHitTestColumnIndex(object target)
        {
            return ((DataGridView.HitTestInfo)target).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHitTestRowIndex(object target)
        {
            return ((DataGridView.HitTestInfo)target).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetClicks(object target)
        {
            // Clicks is 2 for a double click, which separates it from two separate single clicks.
            return ((System.Windows.Forms.MouseEventArgs)target).Clicks;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWheelDelta(object target)
        {
            // Delta moves in steps of 120 per wheel notch. It is positive when the wheel turns
            // away from the user and negative toward the user.
            return ((System.Windows.Forms.MouseEventArgs)target).Delta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetMouseLocation(object target)
        {
            // Location is in client coordinates, so its X and Y can go straight into HitTestAt.
            return ((System.Windows.Forms.MouseEventArgs)target).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseMouseDown(object target, object arg)
        {
            ((TSDataGridView)target).BaseMouseDown((System.Windows.Forms.MouseEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UsesCheckBox(object target)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)target).UseCheckBox;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ProcessDialogKeyPress(object target, Keys arg)
        {
            // Calls the base key handling, which returns true when it consumes the key, for
            // example Tab or Enter moving the current cell.
            return ((TSDataGridView)target).BaseProcessDialogKey(arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsColumnHandled(object target)
        {
            // Reads back Handled after subscribers ran, so the caller can skip its own handling
            // when a subscriber took over.
            return ((DataGridViewColumnHandledEventArgs)target).Handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellAt(object target, int arg)
        {
            return ((System.Windows.Forms.DataGridViewCellCollection)target)[arg];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedCells(object target)
        {
            // SelectedCells is a snapshot collection of the cells selected at the time it is read,
            // not a live view.
            return ((System.Windows.Forms.DataGridView)target).SelectedCells;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedCellAt(object target, int arg)
        {
            return ((System.Windows.Forms.DataGridViewSelectedCellCollection)target)[arg];
        }

        /// <summary>
        /// A null handler throws, so the event needs at least one subscriber before this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeColumnHandledHandler(object target, object arg1, object arg2)
        {
            ((ZalveZa.UIControl.DataGridViewColumnHandledEventHandler)target).Invoke(arg1, (ZalveZa.UIControl.DataGridViewColumnHandledEventArgs)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCanBeEmpty(object target)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)target).CanBeEmpty;
        }

        /// <summary>
        /// Raises the validation through the control's OnTSCellValidate, and the caller then reads
        /// Pass and ValidateMessage from the same args object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseTSCellValidate(object target, object arg)
        {
            ((ZalveZa.UIControl.TSDataGridView)target).OnTSCellValidate((ZalveZa.UIControl.CellValidateEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidationPassed(object target)
        {
            return ((ZalveZa.UIControl.CellValidateEventArgs)target).Pass;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            // Environment.NewLine is "\r\n" on Windows and is useful for joining several
            // validation messages into one text.
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValidateMessage(object target)
        {
            return ((ZalveZa.UIControl.CellValidateEventArgs)target).ValidateMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object target, object arg1, object arg2)
        {
            // Replaces every occurrence. A null or empty search string throws, and a null
            // replacement removes the matches.
            return ((string)target).Replace((string)arg1, (string)arg2);
        }

        /// <summary>
        /// Subscribers share one args object, so Pass set by one can be overridden by a later one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeCellValidateHandler(object target, object arg1, object arg2)
        {
            ((ZalveZa.UIControl.CellValidateEventHandler)target).Invoke(arg1, (ZalveZa.UIControl.CellValidateEventArgs)arg2);
        }

        /// <summary>
        /// DefaultExt is appended to a typed file name that has no extension, but only while
        /// AddExtension is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultExt(object target, object arg)
        {
            ((FileDialog)target).DefaultExt = (string)arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAddExtension(object target, bool arg)
        {
            ((FileDialog)target).AddExtension = arg;
        }

        /// <summary>
        /// Filter must be pairs of description and pattern joined by '|', for example "Text|*.txt".
        /// A malformed string throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilter(object target, object arg)
        {
            ((FileDialog)target).Filter = (string)arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOverwritePrompt(object target, bool arg)
        {
            ((SaveFileDialog)target).OverwritePrompt = arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object target)
        {
            // Blocks until the dialog closes. FileName is only meaningful when the result is
            // DialogResult.OK.
            return ((CommonDialog)target).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileName(object target)
        {
            return ((FileDialog)target).FileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object target)
        {
            // Opens the form modally and returns when it closes, giving the DialogResult it was
            // closed with.
            return ((Form)target).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReadOnlyColumn(object target)
        {
            // A read-only column makes SetRowValue throw ReadOnlyException on a row already in a
            // table, so callers can test this first.
            return ((DataColumn)target).ReadOnly;
        }

        /// <summary>
        /// Sets a column by name. An unknown name throws ArgumentException, and so does a value
        /// that cannot convert to the column's DataType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object target, object arg1, object arg2)
        {
            ((System.Data.DataRow)target)[(string)arg1] = arg2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseDataBindingComplete(object target, object arg)
        {
            ((TSDataGridView)target).BaseDataBindingComplete((System.Windows.Forms.DataGridViewBindingCompleteEventArgs)arg);
        }

        /// <summary>
        /// Forwards to the same base method as RaiseDataBindingComplete, so both helpers have
        /// identical effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseDataBindingCompletedEvent(object target, object arg)
        {
            ((TSDataGridView)target).BaseDataBindingComplete((System.Windows.Forms.DataGridViewBindingCompleteEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCode(object target)
        {
            return ((TSDataGridViewTextBoxCell)target).IsCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCharacterCasing(object target, CharacterCasing arg)
        {
            ((TextBox)target).CharacterCasing = arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object target)
        {
            // ToLower uses the current culture, so casing rules can differ by machine culture.
            return ((string)target).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetControlHandle(object target)
        {
            // Reading Handle creates the window handle when it does not exist yet, so calling this
            // has that side effect.
            return ((System.Windows.Forms.Control)target).Handle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HandlesDiffer(IntPtr target, IntPtr arg)
        {
            // Compares the raw handle values, for example to tell whether focus or a message
            // belongs to another window.
            return target != arg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object target)
        {
            return ((string)target).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTextBoxReadOnly(object target)
        {
            return ((TSDataGridViewTextBoxCell)target).TextBoxReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFocused(object target)
        {
            // Focused is true only for the control itself, not when a child control holds focus.
            return ((System.Windows.Forms.Control)target).Focused;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ThreadState GetThreadState(object target)
        {
            // ThreadState is a flags value, so a state check should test bits rather than compare
            // for equality.
            return ((Thread)target).ThreadState;
        }

        /// <summary>
        /// Thread.Abort raises ThreadAbortException in the target thread on .NET Framework, and on
        /// .NET Core and later it throws PlatformNotSupportedException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AbortThread(object target)
        {
            ((Thread)target).Abort();
        }

        /// <summary>
        /// Start with an argument requires a thread created with a ParameterizedThreadStart.
        /// Starting the same thread twice throws ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object target, object arg)
        {
            ((Thread)target).Start(arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseInputPromptGetData(object target, object arg)
        {
            ((TSDataGridView)target).OnInputPromptGetData((TSEditorInputPromptGetDataEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptData(object target)
        {
            // Read after RaiseInputPromptGetData has run, so subscribers have had the chance to
            // fill PromptData.
            return ((TSEditorInputPromptGetDataEventArgs)target).PromptData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginInvokeDelegate(object target, object arg1, object arg2)
        {
            // Posts the delegate to the control's UI thread and returns an IAsyncResult without
            // waiting for it. The control's handle must already exist, or
            // InvalidOperationException is thrown.
            return ((System.Windows.Forms.Control)target).BeginInvoke((Delegate)arg1, (object[])arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellDataSource(object target, object arg)
        {
            ((TSDataGridViewTextBoxCell)target).DataSource = (DataView)arg;
        }

        /// <summary>
        /// A null handler throws, just like the other Invoke helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeInputPromptHandler(object target, object arg1, object arg2)
        {
            ((ZalveZa.UIControl.TSEditorInputPromptGetDataEventHandler)target).Invoke(arg1, (ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseCellValidating(object target, object arg)
        {
            ((TSDataGridView)target).BaseCellValidating((System.Windows.Forms.DataGridViewCellValidatingEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetValidatingColumnIndex(object target)
        {
            // ColumnIndex and RowIndex identify the cell being validated, before its value has
            // been committed.
            return ((DataGridViewCellValidatingEventArgs)target).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetValidatingRowIndex(object target)
        {
            return ((DataGridViewCellValidatingEventArgs)target).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormattedValue(object target)
        {
            // FormattedValue is the value as shown or typed, usually a string, not yet parsed to
            // the cell's value type.
            return ((DataGridViewCellValidatingEventArgs)target).FormattedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BeginEditCell(object target, bool arg)
        {
            // Returns false when editing cannot start, for example on a read-only cell. The
            // argument selects all of the cell's text when true.
            return ((System.Windows.Forms.DataGridView)target).BeginEdit(arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object target)
        {
            // Returns true only when focus was actually moved, so a hidden or disabled control
            // gives false.
            return ((System.Windows.Forms.Control)target).Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwningColumn(object target)
        {
            return ((DataGridViewCell)target).OwningColumn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMaxInputLength(object target)
        {
            // MaxInputLength limits how many characters the user can type into the cell editor.
            return ((DataGridViewTextBoxCell)target).MaxInputLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMinValue(object target)
        {
            return ((TSDataGridViewTextBoxCell)target).MinValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaxValue(object target)
        {
            return ((TSDataGridViewTextBoxCell)target).MaxValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNChar(object target)
        {
            return ((TSDataGridViewTextBoxCell)target).IsNChar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPercent(object target)
        {
            return ((TSDataGridViewTextBoxCell)target).IsPercent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellStyle(object target)
        {
            // Style holds only the settings made on this cell itself. Reading it creates an empty
            // style object when none exists yet.
            return ((DataGridViewCell)target).Style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseGotFocus(object target, object arg)
        {
            ((TSDataGridView)target).BaseGotFocus((System.EventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwningRow(object target)
        {
            return ((DataGridViewCell)target).OwningRow;
        }

        /// <summary>
        /// Raises the prompt validation through the control's own On method, and the caller then
        /// reads HasError and ErrorMsg from the same args object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseInputPromptValidating(object target, object arg)
        {
            ((ZalveZa.UIControl.TSDataGridView)target).OnInputPromptValidating((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasPromptError(object target)
        {
            return ((TSEditorInputPromptGetDataEventArgs)target).HasError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptErrorMsg(object target)
        {
            return ((TSEditorInputPromptGetDataEventArgs)target).ErrorMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeSetValueHandler(object target, object arg1, object arg2)
        {
            ((ZalveZa.UIControl.TSEditorSetValueEventHandler)target).Invoke(arg1, (ZalveZa.UIControl.TSEditorSetValueEventArgs)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndex(object target)
        {
            return ((global::Controls.BindableListControl)target).SelectedIndex;
        }

        /// <summary>
        /// Passes the index to bgr on the list control and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedIndexValue(object target, int arg)
        {
            ((global::Controls.BindableListControl)target).bgr(arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object target)
        {
            ((System.Windows.Forms.Control)target).Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstColumnWithStates(object target, DataGridViewElementStates arg1, DataGridViewElementStates arg2)
        {
            // Returns the first column in display order whose states include every flag of the
            // first filter and none of the second, or null when no column matches.
            return ((System.Windows.Forms.DataGridViewColumnCollection)target).GetFirstColumn(arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDisplayIndex(object target)
        {
            // DisplayIndex is the on-screen position and can differ from the column's Index after
            // columns are reordered.
            return ((DataGridViewColumn)target).DisplayIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCellVisible(object target)
        {
            // Visible is false when the cell's owning row or column is hidden.
            return ((DataGridViewCell)target).Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseMouseWheel(object target, object arg)
        {
            ((TSDataGridView)target).BaseMouseWheel((System.Windows.Forms.MouseEventArgs)arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyValue(object target, object arg1, object arg2)
        {
            // The second argument holds index values for an indexed property and is null for an
            // ordinary property. A null target object only works for a static property.
            return ((System.Reflection.PropertyInfo)target).GetValue(arg1, (object[])arg2);
        }

        /// <summary>
        /// Each Base method calls the DataGridView implementation with a base call, which is not
        /// virtual and so skips any override in TSDataGridView. The static helpers cannot make a
        /// base call themselves, so they go through these instance methods.
        /// </summary>
        private void BaseContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
        }

        private void BaseAllowUserToDeleteRowsChanged(EventArgs e)
        {
            base.OnAllowUserToDeleteRowsChanged(e);
        }

        private void BaseUserDeletingRow(DataGridViewRowCancelEventArgs e)
        {
            base.OnUserDeletingRow(e);
        }

        private void BaseUserDeletedRow(DataGridViewRowEventArgs e)
        {
            base.OnUserDeletedRow(e);
        }

        private void BaseMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private bool BaseProcessDialogKey(Keys keyData)
        {
            // Returns whether the base grid consumed the key, which the override chain can pass
            // back up as handled.
            return base.ProcessDialogKey(keyData);
        }

        private void BaseDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // Both data-binding helpers end here, so the base DataBindingComplete event fires once
            // for each call.
            base.OnDataBindingComplete(e);
        }

        private void BaseCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            // The base call raises CellValidating to subscribers, who can set Cancel on the same
            // args to keep the cell in edit mode.
            base.OnCellValidating(e);
        }

        private void BaseGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        private void BaseMouseWheel(MouseEventArgs e)
        {
            // The base call performs the grid's normal wheel scrolling and raises the MouseWheel
            // event.
            base.OnMouseWheel(e);
        }
    }
}
