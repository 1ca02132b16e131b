/*
 * Static helpers for the bill parameter panel: each takes its target as object, casts it to the
 * concrete WinForms, ADO.NET or control-library type, and does one thing, such as setting a
 * property, subscribing an event, converting a value, calling a query or driving a DataView or
 * enumerator. None of them hold state, so every effect lands on the object passed in. A wrong
 * runtime type throws InvalidCastException at the cast, and a null target throws
 * NullReferenceException when its member is reached. NoInlining keeps each helper as its own call
 * frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region 辅助方法

        /// <summary>
        /// For controls such as labels, AutoSize true lets the control size itself to its content,
        /// so a later SetSize can be overridden; set it false first when a fixed size is wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        /// <summary>
        /// LinkBehavior decides when the link text is underlined: always, on hover, never, or by
        /// system default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkBehavior(object linkLabel, LinkBehavior value)
        {
            ((LinkLabel)linkLabel).LinkBehavior = value;
        }

        /// <summary>
        /// TabStop false leaves the link out of the Tab key order, though it can still be clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkLabelTabStop(object linkLabel, bool value)
        {
            ((LinkLabel)linkLabel).TabStop = value;
        }

        /// <summary>
        /// SystemColors.Desktop follows the user's Windows color scheme and is read at each call,
        /// not cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDesktopColor()
        {
            return SystemColors.Desktop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object control, Color value)
        {
            ((Control)control).ForeColor = value;
        }

        /// <summary>
        /// Returns the live ControlCollection, not a copy; GetControlAt, ClearControlCollection,
        /// ControlsContainsKey and RemoveControlByKey cast this object back and change the real
        /// children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        /// <summary>
        /// Pairs with an earlier SuspendLayout; true runs the pending layout at once, while false
        /// defers it until PerformControlLayout or the next layout trigger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// The cast requires a TSAutoPanel, so a plain Control argument throws InvalidCastException
        /// here, unlike ResumeControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeAutoPanelLayout(object panel, bool performLayout)
        {
            ((TSAutoPanel)panel).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeAutoPanelLayoutAgain(object panel, bool performLayout)
        {
            ((TSAutoPanel)panel).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayoutAgain(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Convert.ToInt64 on a string: null gives 0, "42" gives 42, text that is not a number
        /// throws FormatException, and a value past the long range throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64FromString(object value)
        {
            return Convert.ToInt64((string)value);
        }

        /// <summary>
        /// Empties the string-keyed editor map only; the editors themselves are not disposed and
        /// live on wherever else they are referenced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearEditorDictionary(object dictionary)
        {
            ((Dictionary<string, ITSEditor>)dictionary).Clear();
        }

        /// <summary>
        /// Dictionary keys are unique, so the count equals the number of distinct int keys held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTableDictionaryCount(object dictionary)
        {
            return ((Dictionary<int, DataTable>)dictionary).Count;
        }

        /// <summary>
        /// Moves the control to the back of its parent's z-order; among docked siblings the
        /// back-most control is docked first and takes the outer edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendControlToBack(object control)
        {
            ((Control)control).SendToBack();
        }

        /// <summary>
        /// Detaches every child but does not dispose them; their window handles remain until each
        /// child is disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearControlCollection(object controls)
        {
            ((Control.ControlCollection)controls).Clear();
        }

        /// <summary>
        /// Disabling a container also makes all of its child controls unusable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        /// <summary>
        /// String == compares content by ordinal rules, so "A" and "a" differ, two nulls are equal,
        /// and a non-string argument throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetLocation(object control)
        {
            return ((Control)control).Location;
        }

        /// <summary>
        /// The Type obtained here has the form AddDataColumn expects for its columnType argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Creates, appends and returns a new DataColumn; a name already in the collection throws
        /// DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataColumn(object columns, object columnName, Type columnType)
        {
            return ((DataColumnCollection)columns).Add((string)columnName, columnType);
        }

        /// <summary>
        /// The new row carries the table's schema and column defaults but stays detached until
        /// passed to AddDataRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewDataRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        /// <summary>
        /// Exact negation of StringEquals, with the same null and cast behavior.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        /// <summary>
        /// An unknown column name throws ArgumentException, and a value that cannot be converted to
        /// the column's DataType also throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        /// <summary>
        /// Returns the live DataRowCollection, whose Add is reached through AddDataRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Attaches a detached row; a row that already belongs to this or another table throws
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        /// <summary>
        /// Commits pending edits: added and modified rows become Unchanged and deleted rows are
        /// removed, so a later GetChanges finds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        /// <summary>
        /// string.Concat on objects calls ToString on each and treats null as empty, e.g. "ID = "
        /// and 5 give "ID = 5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Forwards the view ID and the condition text unchanged to
        /// ClientExcuteSQL.ExecuteViewQuery and returns its result as object; a null condition is
        /// passed on as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteViewQuery(int viewID, object condition)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewID, (string)condition);
        }

        /// <summary>
        /// Table is the full underlying table and ignores RowFilter and Sort; ViewToTable gives the
        /// filtered, sorted copy instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object view)
        {
            return ((DataView)view).Table;
        }

        /// <summary>
        /// Count reflects the current RowFilter, so it can be smaller than the table's row count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object view)
        {
            return ((DataView)view).Count;
        }

        /// <summary>
        /// Indexes into the view's sorted, filtered order and returns a DataRowView; an index
        /// outside 0 to Count-1 throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewItem(object view, int index)
        {
            return ((DataView)view)[index];
        }

        /// <summary>
        /// ArrangedElementCollection is the base of Control.ControlCollection, so a collection from
        /// GetControls fits here; call MoveNextEnumerator and check for true before reading
        /// GetEnumeratorCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrangedEnumerator(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Current is only valid after MoveNext has returned true; read before the first MoveNext
        /// or after the end, it is invalid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// Accepts any ControlCollection for the same reason as GetArrangedEnumerator and returns
        /// its number of children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrangedCount(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).Count;
        }

        /// <summary>
        /// An index outside the child range throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlAt(object controls, int index)
        {
            return ((Control.ControlCollection)controls)[index];
        }

        /// <summary>
        /// Returns false once the end is passed; adding or removing children while enumerating can
        /// invalidate the enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextEnumerator(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// An object that does not implement IDisposable throws InvalidCastException here rather
        /// than being skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Sort takes text such as "Col ASC, Other DESC"; a column name the table lacks makes the
        /// assignment throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewSort(object view, object sort)
        {
            ((DataView)view).Sort = (string)sort;
        }

        /// <summary>
        /// Reads one cell through the row view; a null cell comes back as DBNull.Value, not null,
        /// and a missing column throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView)rowView)[(string)columnName];
        }

        /// <summary>
        /// Convert.ToInt32 on an object: null gives 0, DBNull throws InvalidCastException, and a
        /// fraction rounds to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32FromObject(object value)
        {
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object control, int value)
        {
            ((Control)control).Height = value;
        }

        /// <summary>
        /// The property name IsShowConfigInDesgionMode is used as it stands on TSAutoPanel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowConfigInDesignMode(object panel, bool value)
        {
            ((TSAutoPanel)panel).IsShowConfigInDesgionMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitPanelDesignMode(object panel)
        {
            ((TSAutoPanel)panel).ExitDesignMode();
        }

        /// <summary>
        /// Enumerating a DataView yields DataRowView items in the view's current sort and filter
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object view)
        {
            return ((DataView)view).GetEnumerator();
        }

        /// <summary>
        /// Row is the table's own DataRow, so writes through it change the underlying table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        /// <summary>
        /// Margin is the space outside the control that flow and table layouts honor; absolute
        /// positioning ignores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMargin(object control, Padding value)
        {
            ((Control)control).Margin = value;
        }

        /// <summary>
        /// Forwards the four numbers in left, top, width, height order to
        /// TSAutoPanel.SetControlPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelControlPosition(object panel, object control, int left, int top, int width, int height)
        {
            ((TSAutoPanel)panel).SetControlPosition((Control)control, left, top, width, height);
        }

        /// <summary>
        /// The ParamEventArgs getters below throw InvalidCastException for any other event-args
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDRParam(object args)
        {
            return ((ParamEventArgs)args).DRParam;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetBOMDoorHeaderID(object args)
        {
            return ((ParamEventArgs)args).BOMDoorHeaderID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetBOMDoorParmID(object args)
        {
            return ((ParamEventArgs)args).BOMDoorParmID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetArgsNCodeClassID(object args)
        {
            return ((ParamEventArgs)args).NCodeClassID;
        }

        /// <summary>
        /// Convert.ToInt16 on an object: null gives 0, and a value outside -32768 to 32767, such as
        /// 40000, throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static short ToInt16FromObject(object value)
        {
            return Convert.ToInt16(value);
        }

        /// <summary>
        /// Null gives 0, "12" gives 12, and "1.5" throws FormatException since only whole numbers
        /// parse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static short ToInt16FromString(object value)
        {
            return Convert.ToInt16((string)value);
        }

        /// <summary>
        /// Null gives false, any nonzero number gives true, "true" or "False" parse in any case,
        /// and other text throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBooleanFromObject(object value)
        {
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Only 0 to 255 fit, so 256 or -1 throws OverflowException, while null gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ToByteFromObject(object value)
        {
            return Convert.ToByte(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object control, int value)
        {
            ((Control)control).Width = value;
        }

        /// <summary>
        /// Each argument is cast to string first, so a non-string throws here, unlike ConcatTwo and
        /// ConcatThree; nulls count as empty, e.g. "a", "b", null, "c" give "abc".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditorCaption(object editorCaption, object caption)
        {
            ((TSEditorCaption)editorCaption).Caption = (string)caption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTag(object control, object tag)
        {
            ((Control)control).Tag = tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxReadOnly(object checkBox, bool value)
        {
            ((TSCheckBox)checkBox).ReadOnly = value;
        }

        /// <summary>
        /// Bottom is Top plus Height, e.g. Top 10 and Height 25 give 35, which can serve as the Top
        /// of a control stacked below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBottom(object control)
        {
            return ((Control)control).Bottom;
        }

        /// <summary>
        /// ToLower uses the current culture, so results can differ by locale, e.g. Turkish maps "I"
        /// to a dotless i.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object value)
        {
            return ((string)value).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object checkBox, bool value)
        {
            ((TSCheckBox)checkBox).Checked = value;
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice makes the handler run twice per
        /// change; the handler must be an EventHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object checkBox, object handler)
        {
            ((TSCheckBox)checkBox).CheckedChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCaptionForeColor(object editorCaption, Color value)
        {
            ((TSEditorCaption)editorCaption).CaptionForeColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormatString(object textBox, object formatString)
        {
            ((TSTextBox)textBox).FormatString = (string)formatString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxReadOnly(object textBox, bool value)
        {
            ((TSTextBox)textBox).ReadOnly = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCaculateCanEdit(object editor, bool value)
        {
            ((ITSEditorNew)editor).CaculateCanEdit = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxValue4DB(object textBox, object value)
        {
            ((TSTextBox)textBox).Value4DB = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxText(object textBox, object text)
        {
            ((TSTextBox)textBox).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCanBeEmpty(object textBox, bool value)
        {
            ((TSTextBox)textBox).CanBeEmpty = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxCaption(object textBox, object caption)
        {
            ((TSTextBox)textBox).Caption = (string)caption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValueType(object textBox, enTSTextBoxValueType value)
        {
            ((TSTextBox)textBox).TSValueType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextAlign(object textBox, HorizontalAlignment value)
        {
            ((TSTextBox)textBox).TextAlign = value;
        }

        /// <summary>
        /// GotFocus fires when the control receives input focus; a second call subscribes the
        /// handler again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGotFocusHandler(object control, object handler)
        {
            ((Control)control).GotFocus += (EventHandler)handler;
        }

        /// <summary>
        /// The handler is cast to EventHandler, so a delegate of another type throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddValueChangedByEditHandler(object textBox, object handler)
        {
            ((TSTextBox)textBox).ValueChangedByEdit += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        /// <summary>
        /// The handler must be a PromptBizObjCreatedEventHandler; it is added, never replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptBizObjCreatedHandler(object editor, object handler)
        {
            ((TSEditor)editor).PromptBizObjCreated += (PromptBizObjCreatedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxInputReadOnly(object textBox, bool value)
        {
            ((TSTextBox)textBox).TextBoxReadOnly = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptClickHandler(object textBox, object handler)
        {
            ((TSTextBox)textBox).PromptClick += (PromptClickEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCodeColumnName(object textBox, object columnName)
        {
            ((TSTextBox)textBox).CodeColumnName = (string)columnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTVNCodeClassID(object editor, int value)
        {
            ((ITSEditorNew)editor).fTVNCodeClassID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIDColumnName(object textBox, object columnName)
        {
            ((TSTextBox)textBox).IDColumnName = (string)columnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIncludeNCodeForbidden(object editor, bool value)
        {
            ((TSEditor)editor).IncludeNCodeForbidden = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNCodeClassID(object editor, int value)
        {
            ((TSEditor)editor).NCodeClassID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPopupManageButtonVisible(object textBox, bool value)
        {
            ((TSTextBox)textBox).PopupManageButtonVisible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptBizObjID(object editor, int value)
        {
            ((TSEditor)editor).PromptBizObjID = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptButtonType(object textBox, enPromptButtonType value)
        {
            ((TSTextBox)textBox).PromptButtonType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextColumnName(object textBox, object columnName)
        {
            ((TSTextBox)textBox).TextColumnName = (string)columnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditorStyle(object editor, EditorStyle value)
        {
            ((ITSEditorNew)editor).TSEditorStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValueMember(object textBox, enTSTextBoxMemberType value)
        {
            ((TSTextBox)textBox).ValueMember = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptReturnField(object textBox, object fieldName)
        {
            ((TSTextBox)textBox).PromptReturnField = (string)fieldName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringList(object list)
        {
            ((List<string>)list).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGetFocusMember(object textBox, enTSTextBoxMemberType value)
        {
            ((TSTextBox)textBox).GetFocusMember = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLostFocusMember(object textBox, enTSTextBoxMemberType value)
        {
            ((TSTextBox)textBox).LostFocusMember = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPopupGetDataSourceHandler(object editor, object handler)
        {
            ((TSEditor)editor).PopupGetDataSource += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptStepAllowNotExists(object textBox, bool value)
        {
            ((TSTextBox)textBox).PromptStepAllowNotExists = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowImageBox(object textBox, bool value)
        {
            ((TSTextBox)textBox).ShowImageBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageColumnName(object textBox, object columnName)
        {
            ((TSTextBox)textBox).ImageColumnName = (string)columnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSetSelectedImageByPromptHandler(object textBox, object handler)
        {
            ((TSTextBox)textBox).SetSelectedImageByPrompt += (SetSelectedImageEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptParmsNeedHandler(object editor, object handler)
        {
            ((TSEditor)editor).PromptParmsNeed += (PromptParmsNeedEventHandler)handler;
        }

        /// <summary>
        /// Thread.Start with a parameter needs a thread built with ParameterizedThreadStart,
        /// otherwise it throws InvalidOperationException; starting the same thread twice throws
        /// ThreadStateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread, object parameter)
        {
            ((System.Threading.Thread)thread).Start(parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNCodeClassID(object editor)
        {
            return ((TSEditor)editor).NCodeClassID;
        }

        /// <summary>
        /// Same object-based Concat as ConcatTwo, so any argument type is accepted and nulls count
        /// as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// RowFilter takes an expression such as "Col = 'x'"; invalid syntax throws, and an empty
        /// string removes the filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object view, object filter)
        {
            ((DataView)view).RowFilter = (string)filter;
        }

        /// <summary>
        /// ToTable copies the rows the view currently shows, in its order, into a new DataTable;
        /// edits to the copy do not reach the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object view)
        {
            return ((DataView)view).ToTable();
        }

        /// <summary>
        /// The value is cast to DataView, so passing a DataTable throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxDataSource(object textBox, object view)
        {
            ((TSTextBox)textBox).DataSource = (DataView)view;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextBoxValue4DB(object textBox)
        {
            return ((TSTextBox)textBox).Value4DB;
        }

        /// <summary>
        /// Calls the panel's OnParmAddPriceValueChangedEvent directly, passing sender unchanged and
        /// args cast to ParamAddPriceValueEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseParmAddPriceValueChanged(object panel, object sender, object args)
        {
            ((TSBillParmPanelEx)panel).OnParmAddPriceValueChangedEvent(sender, (ParamAddPriceValueEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckBoxChecked(object checkBox)
        {
            return ((TSCheckBox)checkBox).Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32FromString(object value)
        {
            return Convert.ToInt32((string)value);
        }

        /// <summary>
        /// Null and "" both give true, but whitespace such as " " gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// Parent is null while the control has not been added to a container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParent(object control)
        {
            return ((Control)control).Parent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentAgain(object control)
        {
            return ((Control)control).Parent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMovePanelControls(object movePanel)
        {
            return ((TSMovePanel)movePanel).Controls;
        }

        /// <summary>
        /// Matches the Name of child controls without regard to case; a null or empty key gives
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ControlsContainsKey(object controls, object key)
        {
            return ((Control.ControlCollection)controls).ContainsKey((string)key);
        }

        /// <summary>
        /// Removes the first child whose Name matches the key without regard to case, does nothing
        /// when none matches, and does not dispose the removed control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveControlByKey(object controls, object key)
        {
            ((Control.ControlCollection)controls).RemoveByKey((string)key);
        }

        /// <summary>
        /// The table is cast to DataTable before it is assigned to DTSelect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmValueListSelection(object valueList, object table)
        {
            ((InvoiceParmValueList)valueList).DTSelect = (DataTable)table;
        }

        /// <summary>
        /// Calls the list's mMovePanl_CloseButtonClick method directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseParmValueList(object valueList)
        {
            ((InvoiceParmValueList)valueList).mMovePanl_CloseButtonClick();
        }

        /// <summary>
        /// The handler must be an InvoiceParmValueList.PopReturnParmValue delegate, and repeated
        /// calls add it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddParmValueReturnHandler(object valueList, object handler)
        {
            ((InvoiceParmValueList)valueList).ParmValueReturn += (InvoiceParmValueList.PopReturnParmValue)handler;
        }

        #endregion 辅助方法
    }
}
