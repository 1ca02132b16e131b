/*
 * Static helpers, most of which take untyped object arguments, cast them to one concrete type and
 * make a single call, property read or write, or event subscription on it. They cover delegate
 * combining, WinForms control layout, event wiring for the draw window, text boxes and buttons,
 * the bill parameter panel, ADO.NET table, row and view access, value conversions, string building
 * and message dialogs. None of them declares a field, so all state lives in the objects passed in.
 * Every one is marked NoInlining, so each stays a separate call. Passing an argument of the wrong
 * type makes the cast throw InvalidCastException inside the helper rather than at the call site.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using FastReport;
using ZalveZa.AppSheet;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.CM.ParmModule;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;

#endregion

namespace ZalveZa.CM
{
    public partial class CMSaleOrderWindow_b : UIPageBase
    {
        /// <summary>
        /// Delegate.Combine returns the other operand when one is null and returns null when both
        /// are, so a handler list can start out empty. Combining two delegates of different types
        /// throws ArgumentException. The result is a new delegate that the caller must store,
        /// because source itself is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object source, object value)
        {
            return Delegate.Combine((Delegate)source, (Delegate)value);
        }

        /// <summary>
        /// Returns the constant true and reads no state; NoInlining keeps it a real call, so a
        /// condition built on it is decided when it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Counterpart of AlwaysTrue that returns the constant false; it takes no input and has no
        /// side effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Delegate.Remove strips the last occurrence of value's invocation list from source and
        /// returns source as it was if value is not found. When nothing is left it returns null, so
        /// the stored result must be checked before it is invoked. Example: removing A from A+B+A
        /// gives A+B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            n.aj.qyr();
        }

        /// <summary>
        /// Returns the live child collection, not a snapshot, so AddControl on the result changes
        /// the control at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// A control that already has a parent is moved into this collection rather than copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// Dock is applied by the parent's layout, so it takes effect once the control sits in a
        /// Controls collection such as the one AddControl fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsInvoice(object drawWindow, bool value)
        {
            ((TSDrawWindowCal)drawWindow).IsInvoice = value;
        }

        /// <summary>
        /// The handler is cast to EventHandler, so a delegate of any other type throws
        /// InvalidCastException before the subscription happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddButtonClick(object button, object handler)
        {
            ((TSCMButton)button).Click += (EventHandler)handler;
        }

        /// <summary>
        /// A handler attached here receives PromptReturnArgs, whose chosen row GetSelectedDataRow
        /// reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptReturn(object textBox, object handler)
        {
            ((TSTextBox)textBox).PromptReturn += (PromptReturnEventHandler)handler;
        }

        /// <summary>
        /// A handler attached here receives PromptClickEventArgs, which SetPromptClickHandled can
        /// mark as handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptClick(object textBox, object handler)
        {
            ((TSTextBox)textBox).PromptClick += (PromptClickEventHandler)handler;
        }

        /// <summary>
        /// RemoveDoorGlassInfoChanged is the matching detach call, and both cast the handler to
        /// TSDoorGlassInfoChangedHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDoorGlassInfoChanged(object drawWindow, object handler)
        {
            ((TSDrawWindowCal)drawWindow).TSDoorGlassInfoChangedEvent += (TSDoorGlassInfoChangedHandler)handler;
        }

        /// <summary>
        /// Takes no panel argument, unlike AddDrawWindowDoorParmPanel, which passes the panel to
        /// add; together they add and remove the draw window's door parameter panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveDrawWindowDoorParmPanel(object drawWindow)
        {
            ((TSDrawWindowCal)drawWindow).RemoveDoorParmPanel();
        }

        /// <summary>
        /// The text is cast with (string), so null passes through as null while a non-string value
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmPanelGroupBoxText(object parmPanel, object text)
        {
            ((TSBillParmPanelEx)parmPanel).TSGroupBoxText = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmPanelHideEditorCode(object parmPanel, bool value)
        {
            ((TSBillParmPanelEx)parmPanel).IsHideParmEditorCode = value;
        }

        /// <summary>
        /// The panel is cast only to Control, so any control is accepted here, while the other
        /// parm-panel helpers require TSBillParmPanelEx.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDrawWindowDoorParmPanel(object drawWindow, object panel)
        {
            ((TSDrawWindowCal)drawWindow).AddDoorParmPanel((Control)panel);
        }

        /// <summary>
        /// Moves the control to the top of its parent's z-order so it draws over its siblings;
        /// docked layout also follows z-order, so this can change which docked control gets space
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideParmPanelSetting(object parmPanel)
        {
            ((TSBillParmPanelEx)parmPanel).HiddenParmSetting();
        }

        /// <summary>
        /// Each parm-panel helper makes exactly one call on TSBillParmPanelEx and none checks the
        /// panel's state, so any needed order between them has to be kept by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginParmPanelInitEditor(object parmPanel)
        {
            ((TSBillParmPanelEx)parmPanel).BeginInitEditor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmPanelEditorValue(object parmPanel)
        {
            ((TSBillParmPanelEx)parmPanel).SetParamEditorValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearParmPanelControls(object parmPanel)
        {
            ((TSBillParmPanelEx)parmPanel).ClearAllControls();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmPanelEnable(object parmPanel, bool value)
        {
            ((TSBillParmPanelEx)parmPanel).IsEnable = value;
        }

        /// <summary>
        /// Tag holds whatever object was stored on the control, or null if none was, and the caller
        /// has to cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object control)
        {
            return ((Control)control).Tag;
        }

        /// <summary>
        /// Throws ArgumentException when the table has no column of that name. A database null
        /// comes back as DBNull.Value, not null, so passing the result to ToInt64 or ToInt32 then
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// With trimChars { '0' }, "12.500" becomes "12.5"; with { '0', '.' }, "12.000" becomes
        /// "12". A null or empty array trims white space instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        /// <summary>
        /// String equality compares by value and ordinally: two nulls are equal, and null never
        /// equals an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxValue4DB(object textBox, object value)
        {
            ((TSTextBox)textBox).Value4DB = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleError(object exception)
        {
            WinFunction.DealWithError((Exception)exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessage(object message)
        {
            WinFunction.ShowNormalMessage((string)message);
        }

        /// <summary>
        /// The page is cast to IPageApp, and the DialogResult returned tells the caller how the
        /// dialog was closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowPageDialog(object page)
        {
            return RequestPage.ShowDialogPage((IPageApp)page);
        }

        /// <summary>
        /// Local time, not UTC; two calls can differ, so a caller that needs one timestamp must
        /// read it once and reuse it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Returns the DialogResult the user picked, which the caller compares to decide whether to
        /// go on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowConfirm(object message)
        {
            return WinFunction.ShowConfirmMessage((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Turns a RuntimeTypeHandle into its Type, the form AddTypedColumn takes for a column's
        /// data type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromTypeHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Returns the new DataColumn. A name already in the collection throws
        /// DuplicateNameException, so adding to a reused table should be guarded with
        /// ColumnsContain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddTypedColumn(object columns, object columnName, Type columnType)
        {
            return ((DataColumnCollection)columns).Add((string)columnName, columnType);
        }

        /// <summary>
        /// The new row has the table's schema and default values but is not in the table yet: fill
        /// it with SetRowValue, then pass it to AddTableRow with this table's Rows, or it is never
        /// stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewTableRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        /// <summary>
        /// Throws ArgumentException for an unknown column name, and the setter also throws when the
        /// value does not fit the column's type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Add throws ArgumentException for a row that already belongs to this or another table, so
        /// each row must be a fresh one from NewTableRow on the same table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextBoxValue4DB(object textBox)
        {
            return ((TSTextBox)textBox).Value4DB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        /// <summary>
        /// Zero-based; an index at or past the number of tables throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object tables, int index)
        {
            return ((DataTableCollection)tables)[index];
        }

        /// <summary>
        /// Zero-based like GetTableAt; check GetCollectionCount first, because an out-of-range
        /// index throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// Convert.ToInt64 returns 0 for null but throws InvalidCastException for DBNull.Value. It
        /// parses strings in the current culture and rounds fractions to the nearest even number:
        /// 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64(object value)
        {
            return Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByID(object source, long id)
        {
            return ((i.aa)source).plr(id);
        }

        /// <summary>
        /// Marks every row Unchanged and removes rows marked Deleted, so change tracking sees no
        /// pending edits afterward; the current data becomes the new baseline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        /// <summary>
        /// The getters from here through GetGlassSpaceWidth read draw-window state back out and
        /// mirror the setters further down. Casting a null draw window succeeds, but reading the
        /// member then throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDrawWindowDoorSizeList(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).GetDoorSizeList();
        }

        /// <summary>
        /// The size comes back with float parts; SingleToDecimal converts each one where a decimal
        /// is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF GetDrawWindowComboSize(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).GetComboSize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsWPDoubleColor(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).IsWPDoubleColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPInnerColorNCodeName(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).WPInnerColorNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPOuterColorNCodeName(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).WPOuterColorNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPColorNCodeName(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).WPColorNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPGlassNCodeName(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).WPGlassNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPOuterGlassNCodeName(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).WPOuterGlassNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWPInnerGlassNCodeName(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).WPInnerGlassNCodeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassInstallTypeText(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).GlassInstallTypeText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassDescription(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).GlassDescription;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetGlassSpaceWidth(object drawWindow)
        {
            return ((TSDrawWindowCal)drawWindow).GlassSpaceWidth;
        }

        /// <summary>
        /// Null parts count as empty strings: ConcatFour("A", null, "-", "B") gives "A-B".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// With one argument, only placeholder {0} is valid: {1} throws FormatException and a null
        /// format throws ArgumentNullException. FormatText("W{0}", 3) gives "W3".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object argument)
        {
            return string.Format((string)format, argument);
        }

        /// <summary>
        /// Returns a DataRow[] of the rows that match the filter expression, or an empty array when
        /// none match. The rows are the table's own, so editing them changes the table, and a
        /// malformed filter throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectTableRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// The conversion keeps at most seven significant digits, so 1234.5678f becomes 1234.568;
        /// NaN, infinities and values beyond decimal's range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal SingleToDecimal(float value)
        {
            return (decimal)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReportCurrentInvoice(object report, long mlInvoiceNo)
        {
            ((frmReport)report).SetCurrentInvoice(mlInvoiceNo);
        }

        /// <summary>
        /// Accepts any UIPageBase, not only this window, and calls its PreShowPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPreShowPage(object page)
        {
            ((UIPageBase)page).PreShowPage();
        }

        /// <summary>
        /// Negation of StringEquals: null and an empty string count as different.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPopupManageButtonVisible(object textBox, bool value)
        {
            ((TSTextBox)textBox).PopupManageButtonVisible = value;
        }

        /// <summary>
        /// Empties the list in place, so every other reference to the same list sees it empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringList(object list)
        {
            ((List<string>)list).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedDataRow(object args)
        {
            return ((PromptReturnArgs)args).SelectedDataRow;
        }

        /// <summary>
        /// Follows the same rules as ToInt64 and also throws OverflowException for values outside
        /// the int range; 2.5 rounds to 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptClickHandled(object args, bool value)
        {
            ((PromptClickEventArgs)args).Handled = value;
        }

        /// <summary>
        /// Attaches to OnGetProductInfo on a CMNCodePage; GetProductNCodeItemID reads the
        /// TSCMProductArgs the handler receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGetProductInfo(object page, object handler)
        {
            ((CMNCodePage)page).OnGetProductInfo += (TSCMProductEventHandle)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetProductNCodeItemID(object args)
        {
            return ((TSCMProductArgs)args).NCodeItemID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetHeaderDetailInvoiceNo(object args)
        {
            return ((TSCMInvoiceHeaderDetailArgs)args).InvoiceNo;
        }

        /// <summary>
        /// Invokes the handler directly, so a null handler throws NullReferenceException and the
        /// caller must check first; args must be an EventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeEventHandler(object handler, object sender, object args)
        {
            ((EventHandler)handler).Invoke(sender, (EventArgs)args);
        }

        /// <summary>
        /// Uses each value's ToString, with null treated as empty: ConcatObjects(12, "A") gives
        /// "12A".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Passes the view number and condition straight to ClientExcuteSQL.ExecuteViewQuery; the
        /// condition is cast to string, so null passes through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteViewQuery(int viewId, object condition)
        {
            return ClientExcuteSQL.ExecuteViewQuery(viewId, (string)condition);
        }

        /// <summary>
        /// ToTable copies the rows the view currently shows, after its filter and sort, into a new
        /// DataTable, so later edits to the copy do not reach the source table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object view)
        {
            return ((DataView)view).ToTable();
        }

        /// <summary>
        /// Works for DataColumnCollection, DataRowCollection and DataTableCollection, which all
        /// derive from InternalDataCollectionBase. A DataView is not one of them, so use
        /// GetViewCount for a view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// Counts only the rows visible through the view's filters, which can be fewer than the
        /// rows in the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object view)
        {
            return ((DataView)view).Count;
        }

        /// <summary>
        /// The index is into the filtered and sorted view, not the table, so 0 is the first visible
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewRowAt(object view, int index)
        {
            return ((DataView)view)[index];
        }

        /// <summary>
        /// Returns DBNull.Value for a null cell and throws ArgumentException for an unknown column
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView)rowView)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxReadOnly(object textBox, bool value)
        {
            ((TSTextBox)textBox).ReadOnly = value;
        }

        /// <summary>
        /// Counterpart of AddDoorGlassInfoChanged; the handler is cast to the same delegate type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveDoorGlassInfoChanged(object drawWindow, object handler)
        {
            ((TSDrawWindowCal)drawWindow).TSDoorGlassInfoChangedEvent -= (TSDoorGlassInfoChangedHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDrawWindow(object drawWindow)
        {
            ((TSDrawWindowCal)drawWindow).Clear();
        }

        /// <summary>
        /// Empties the name-to-id dictionary in place, so every lookup fails until it is filled
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearIDDictionary(object dictionary)
        {
            ((Dictionary<string, long>)dictionary).Clear();
        }

        /// <summary>
        /// Starts an enumeration loop: EnumeratorMoveNext must return true before
        /// GetEnumeratorCurrent is read. DisposeObject can close the loop only if the enumerator
        /// implements IDisposable, or its cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        /// <summary>
        /// Current is valid only after a MoveNext that returned true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// StartsWith(string) compares with the current culture, not ordinally. An empty prefix
        /// always matches, and a null prefix throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextStartsWith(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// An object that does not implement IDisposable throws InvalidCastException, and a null
        /// argument throws NullReferenceException when Dispose is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowHeaderName(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WindowHeaderName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowSerialize(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WindowSerialize = (byte[])value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFixedCount(object drawWindow, int value)
        {
            ((TSDrawWindowCal)drawWindow).FixedCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivityCount(object drawWindow, int value)
        {
            ((TSDrawWindowCal)drawWindow).ActivityCount = value;
        }

        /// <summary>
        /// Convert.ToBoolean returns false for null and true for any nonzero number. Text must be
        /// "True" or "False" in any case, so the string "1" throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBoolean(object value)
        {
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// The setters from here through SetDrawWindowItemNCodeID write draw-window state one
        /// property at a time; validating the result is the separate ValidateDrawWindowInput call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsWPDoubleColor(object drawWindow, bool value)
        {
            ((TSDrawWindowCal)drawWindow).IsWPDoubleColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPInnerColorNCodeName(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WPInnerColorNCodeName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPOuterColorNCodeName(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WPOuterColorNCodeName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPColorNCodeName(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WPColorNCodeName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsWPDoubleGlass(object drawWindow, bool value)
        {
            ((TSDrawWindowCal)drawWindow).IsWPDoubleGlass = value;
        }

        /// <summary>
        /// The NCodeID and install-type setters pass the value on as object with no cast, so a
        /// boxed id or DBNull.Value reaches the property as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPInnerGlassNCodeID(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WPInnerGlassNCodeID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPOuterGlassNCodeID(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WPOuterGlassNCodeID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWPGlassNCodeID(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).WPGlassNCodeID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGlassDescription(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).GlassDescription = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGlassInstallType(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).GlassInstallType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFittingItemNCodeID(object drawWindow, object value)
        {
            ((TSDrawWindowCal)drawWindow).FittingItemNCodeID = value;
        }

        /// <summary>
        /// Exact, because every int fits in a decimal: 7 becomes 7m with no rounding, unlike
        /// SingleToDecimal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal Int32ToDecimal(int value)
        {
            return (decimal)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGlassSpaceWidth(object drawWindow, decimal value)
        {
            ((TSDrawWindowCal)drawWindow).GlassSpaceWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDTDoor(object drawWindow, object table)
        {
            ((TSDrawWindowCal)drawWindow).DTDoor = (DataTable)table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDTDistrict(object drawWindow, object table)
        {
            ((TSDrawWindowCal)drawWindow).DTDistrict = (DataTable)table;
        }

        /// <summary>
        /// Returns the table that owns the row; a row from NewTableRow reports its table even
        /// before AddTableRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object row)
        {
            return ((DataRow)row).Table;
        }

        /// <summary>
        /// Lets the caller check for a column before GetRowValue or AddTypedColumn, which throw on
        /// a missing or duplicate name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnsContain(object columns, object columnName)
        {
            return ((DataColumnCollection)columns).Contains((string)columnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDistrictFittingItem(object drawWindow, object table)
        {
            ((TSDrawWindowCal)drawWindow).DistrictFittingItem = (DataTable)table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDrawWindowItemNCodeID(object drawWindow, long value)
        {
            ((TSDrawWindowCal)drawWindow).ItemNCodeID = value;
        }

        /// <summary>
        /// Zero-based; an index outside the collection throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlAt(object controls, int index)
        {
            return ((Control.ControlCollection)controls)[index];
        }

        /// <summary>
        /// Control.ControlCollection derives from ArrangedElementCollection, so the result of
        /// GetControls can be passed here and walked with EnumeratorMoveNext and
        /// GetEnumeratorCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementEnumerator(object elements)
        {
            return ((ArrangedElementCollection)elements).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        /// <summary>
        /// Meant to run after the setters above have filled the draw window; it returns nothing, so
        /// any outcome of validation is handled inside ValidateInput.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateDrawWindowInput(object drawWindow)
        {
            ((TSDrawWindowCal)drawWindow).ValidateInput();
        }

        /// <summary>
        /// Takes an existing DataColumn instead of a name and type. A column that already belongs
        /// to a table throws ArgumentException, and a duplicate name throws DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataColumn(object columns, object column)
        {
            ((DataColumnCollection)columns).Add((DataColumn)column);
        }
    }
}
