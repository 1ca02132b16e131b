/*
 * Static forwarding helpers for the grid, with no state of their own. Each one takes its arguments
 * as object, casts them to one concrete type, and then does a single property read or write,
 * method call or delegate invocation. Together they cover controls, grid cells and columns, prompt
 * forms and their event arguments, DataTable and DataView rows and columns, enumerators, string
 * building and Convert calls. An argument of the wrong runtime type raises InvalidCastException at
 * the cast, and a null target raises NullReferenceException at the member access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FastReport;
using TS.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.UIControl.Wizard;
using TS.FileService.Entity;
using ZalveZa.ReportModule.ConditionDialog;
using ZalveZa.ConditionCore.ConditionService;
using ZalveZa.BaseType;
using TS.DWPUB.Contants;

using TS.FileService.DTO.Inf;
using ZalveZa.IUI;
using ZalveZa.ConditionCore;
using ZalveZa.BizObj;
using TS.FileService.Entitys;
using ZalveZa.Constants;
using ZalveZa.Constants.Const;
using ZalveZa.UIControl.CodeParms;

namespace ZalveZa.Controls
{
    /// <summary>
    /// TS系统DataGridView扩展基类
    /// </summary>
    public partial class TSDataGridViewExt : TSDataGridView
    {
        #region Methods
        /// <summary>
        /// Returns the Text of any Control, so a TextBox, a form or an editing control all work; a
        /// non-Control argument fails at the cast.
        /// </summary>
        internal static object GetControlText(object e)
        {
            return ((System.Windows.Forms.Control)e).Text;
        }

        /// <summary>
        /// The value is cast to string rather than converted, so passing a number such as 5 throws
        /// InvalidCastException while passing null gets through the cast.
        /// </summary>
        internal static void SetControlText(object e, object m)
        {
            ((System.Windows.Forms.Control)e).Text = ((string)m);
        }

        /// <summary>
        /// Stores the cell address on the prompt form; GetPromptCellAddress reads the same Point
        /// back.
        /// </summary>
        internal static void SetPromptCellAddress(object e, System.Drawing.Point m)
        {
            ((ZalveZa.UIControl.ITSPromptForm)e).PromptCellAddress = m;
        }

        /// <summary>
        /// Returns whatever DialogResult ShowDialogPage reports for the page, so the caller can
        /// branch on OK or Cancel.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowDialogPage(object e)
        {
            return ZalveZa.BaseType.RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)e);
        }

        internal static ZalveZa.UIControl.enPromptButtonType GetPromptButtonType(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).PromptButtonType;
        }

        internal static void SetCellDataSource(object e, object m)
        {
            ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).DataSource = ((System.Data.DataView)m);
        }

        /// <summary>
        /// A static method declared inside the class may call the protected On... members of any
        /// TSDataGridViewExt instance, which is why these Call helpers work on an instance passed
        /// as object.
        /// </summary>
        internal static void CallCellPopupManageClicked(object e, object m)
        {
            ((TSDataGridViewExt)e).OnCellPopupManageClicked((ZalveZa.UIControl.DataGridViewCellHandledEventArgs)m);
        }

        /// <summary>
        /// Calls OnCellPromptClick with the event arguments; InvokeCellPromptClick further down
        /// makes the same call.
        /// </summary>
        internal static void CallCellPromptClick(object e, object m)
        {
            ((TSDataGridViewExt)e).OnCellPromptClick((ZalveZa.UIControl.CellPromptClickEventArgs)m);
        }

        internal static int GetEditPageType(object e)
        {
            return ((ZalveZa.BizObj.ERPBizObjBase)e).EditPageType;
        }

        /// <summary>
        /// Both operands are cast to string first, so != compares text by value; on plain object
        /// operands it would compare references. Two nulls compare equal, which gives false here.
        /// </summary>
        internal static bool StringNotEquals(object e, object m)
        {
            return ((string)e != ((string)m));
        }

        /// <summary>
        /// Only a Dictionary&lt;string, string&gt; passes the cast; a dictionary with other type
        /// arguments throws InvalidCastException.
        /// </summary>
        internal static int GetDictionaryCount(object e)
        {
            return ((System.Collections.Generic.Dictionary<string, string>)e).Count;
        }

        /// <summary>
        /// The argument must already be a string array; a single string is not wrapped and fails
        /// the cast.
        /// </summary>
        internal static object GetPageByUrlParams(object e)
        {
            return ZalveZa.BaseType.RequestPage.GetPageByURLParams(((string[])e));
        }

        internal static void AddPromptReturnHandler(object e, object m)
        {
            ((ZalveZa.UIControl.ITSPromptForm)e).PromptReturn += ((ZalveZa.UIControl.PromptReturnEventHandler)m);
        }

        internal static System.Drawing.Point GetPromptCellAddress(object e)
        {
            return ((ZalveZa.UIControl.ITSPromptForm)e).PromptCellAddress;
        }

        /// <summary>
        /// Forwards the prompt result together with a cell address, which GetPromptCellAddress can
        /// supply from the prompt form.
        /// </summary>
        internal static void CallProcessPromptReturn(object e, object m, System.Drawing.Point o)
        {
            ((TSDataGridViewExt)e).ProcessPromptReturn(((ZalveZa.UIControl.PromptReturnArgs)m), o);
        }

        /// <summary>
        /// Invoke on a null delegate throws NullReferenceException, so a handler with no
        /// subscribers must be checked for null first; a multicast delegate runs every subscriber
        /// in order.
        /// </summary>
        internal static void InvokeCellEventHandler(object e, object m, object o)
        {
            ((System.Windows.Forms.DataGridViewCellEventHandler)e).Invoke(m, ((System.Windows.Forms.DataGridViewCellEventArgs)o));
        }

        internal static int GetClickColumnIndex(object e)
        {
            return ((ZalveZa.UIControl.CellPromptClickEventArgs)e).ColumnIndex;
        }

        internal static int GetClickRowIndex(object e)
        {
            return ((ZalveZa.UIControl.CellPromptClickEventArgs)e).RowIndex;
        }

        /// <summary>
        /// DataPropertyName is the name of the bound data field, distinct from the grid column's
        /// own Name read by GetColumnName.
        /// </summary>
        internal static object GetDataPropertyName(object e)
        {
            return ((System.Windows.Forms.DataGridViewColumn)e).DataPropertyName;
        }

        internal static object GetConstantFieldName(object e)
        {
            return ((TSDataGridViewColumnInfoExt)e).ConstantFieldName;
        }

        /// <summary>
        /// True for null and for "", false for white space such as " ".
        /// </summary>
        internal static bool IsNullOrEmptyString(object e)
        {
            return System.String.IsNullOrEmpty(((string)e));
        }

        internal static ZalveZa.UIControl.enPromptButtonClickType GetPromptButtonClickType(object e)
        {
            return ((ZalveZa.UIControl.CellPromptClickEventArgs)e).PromptButtonClickType;
        }

        internal static void CallCellPopupGetDataSource(object e, object m)
        {
            ((ZalveZa.Controls.TSDataGridViewExt)e).OnCellPopupGetDataSource(((System.Windows.Forms.DataGridViewCellEventArgs)m));
        }

        internal static object GetCellDataSource(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).DataSource;
        }

        internal static bool GetDataSourceByCell(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).DataSourceByCell;
        }

        internal static bool GetDataSourceUuniform(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)e).DataSourceUuniform;
        }

        /// <summary>
        /// As with SetCellDataSource, only a DataView is accepted; a DataTable must first be turned
        /// into a view, for instance with GetDefaultView.
        /// </summary>
        internal static void SetColumnDataSource(object e, object m)
        {
            ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)e).DataSource = ((System.Data.DataView)m);
        }

        internal static void InvokeCellPromptClick(object e, object m)
        {
            ((TSDataGridViewExt)e).OnCellPromptClick((ZalveZa.UIControl.CellPromptClickEventArgs)m);
        }

        /// <summary>
        /// Reads the same Handled flag that SetClickHandled writes, so a value set by a handler can
        /// be tested after the event has been raised.
        /// </summary>
        internal static bool GetClickHandled(object e)
        {
            return ((ZalveZa.UIControl.CellPromptClickEventArgs)e).Handled;
        }

        internal static void SetPromptForm(object e, object m)
        {
            ((ZalveZa.UIControl.CellPromptClickEventArgs)e).PromptForm = ((ZalveZa.UIControl.ITSPromptForm)m);
        }

        internal static void SetClickHandled(object e, bool m)
        {
            ((ZalveZa.UIControl.CellPromptClickEventArgs)e).Handled = m;
        }

        /// <summary>
        /// Takes no argument and reads the static NCodePromtBizObjByConfig setting of the class.
        /// </summary>
        internal static bool GetNCodePromtBizObjByConfig()
        {
            return ZalveZa.Controls.TSDataGridViewExt.NCodePromtBizObjByConfig;
        }

        internal static int GetQueryTabPageType(object e)
        {
            return ((ZalveZa.BizObj.ERPBizObjBase)e).QueryTabPageType;
        }

        /// <summary>
        /// Convert.ToInt32 maps true to 1 and false to 0.
        /// </summary>
        internal static int BoolToInt32(bool e)
        {
            return System.Convert.ToInt32(e);
        }

        internal static void CallCellPromptParmsNeed(object e, object m)
        {
            ((ZalveZa.Controls.TSDataGridViewExt)e).OnCellPromptParmsNeed(((CellPromptParmsNeedArgs)m));
        }

        /// <summary>
        /// The null-delegate rule described for InvokeCellEventHandler applies here and to the
        /// other Invoke helpers.
        /// </summary>
        internal static void InvokeCellPromptParmsNeedHandler(object e, object m, object o)
        {
            ((CellPromptParmsNeedEventHandler)e).Invoke(m, ((CellPromptParmsNeedArgs)o));
        }

        internal static void InvokeCellPromptBizObjCreatedHandler(object e, object m, object o)
        {
            ((CellPromptBizObjCreatedEventHandler)e).Invoke(m, ((CellPromptBizObjCreatedArgs)o));
        }

        internal static void CallCellPromptReturn(object e, object m)
        {
            ((TSDataGridViewExt)e).OnCellPromptReturn(((ZalveZa.UIControl.CellPromptReturnArgs)m));
        }

        internal static void CallCellGetListDataByConstant(object e, object m)
        {
            ((ZalveZa.Controls.TSDataGridViewExt)e).OnCellGetListDataByConstant(((CellPromptConstDataArgs)m));
        }

        internal static object GetCustomerCriteria(object e)
        {
            return ((PromptConstDataArgs)e).CustomerCriteria;
        }

        internal static object RequestConstConfig(object e, object m)
        {
            return ZalveZa.ConfigData.RequestEntityData.RequestConstConfig(((string)e), ((string)m));
        }

        /// <summary>
        /// DataTable.DefaultView returns the same DataView instance on each call, so a RowFilter
        /// set through it is seen by everything else that uses that view.
        /// </summary>
        internal static object GetDefaultView(object e)
        {
            return ((System.Data.DataTable)e).DefaultView;
        }

        internal static void InvokeCellPromptConstDataHandler(object e, object m, object o)
        {
            ((CellPromptConstDataEventHandler)e).Invoke(m, ((CellPromptConstDataArgs)o));
        }

        internal static object GetConfigTable(object e, object m)
        {
            // Passes the name on to the business object's GetConfigTable and returns its result as
            // object.
            return ((ZalveZa.BizObj.ERPBizObjBase)e).GetConfigTable(((string)m));
        }

        internal static object GetTableColumns(object e)
        {
            return ((System.Data.DataTable)e).Columns;
        }

        internal static bool ColumnsContain(object e, object m)
        {
            // Checking with this before AddColumn avoids the DuplicateNameException that
            // DataColumnCollection.Add raises for a name already present.
            return ((System.Data.DataColumnCollection)e).Contains(((string)m));
        }

        /// <summary>
        /// Turns a RuntimeTypeHandle into its Type object, the form AddColumn expects for the
        /// column data type.
        /// </summary>
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle e)
        {
            return System.Type.GetTypeFromHandle(e);
        }

        /// <summary>
        /// Returns the newly created DataColumn, which has already been added to the collection.
        /// </summary>
        internal static object AddColumn(object e, object m, System.Type o)
        {
            return ((System.Data.DataColumnCollection)e).Add(((string)m), o);
        }

        internal static object GetTableRows(object e)
        {
            return ((System.Data.DataTable)e).Rows;
        }

        /// <summary>
        /// InternalDataCollectionBase is the common base of DataRowCollection and
        /// DataColumnCollection, so this one helper counts either data rows or data columns.
        /// </summary>
        internal static int GetCollectionCount(object e)
        {
            return ((System.Data.InternalDataCollectionBase)e).Count;
        }

        internal static object GetRowAt(object e, int m)
        {
            // The index is zero-based; an index equal to Count or greater throws
            // IndexOutOfRangeException.
            return ((System.Data.DataRowCollection)e)[m];
        }

        internal static object GetRowValue(object e, object m)
        {
            // Looks the column up by name; a missing name throws ArgumentException, and an empty
            // field comes back as DBNull.Value rather than null.
            return ((System.Data.DataRow)e)[((string)m)];
        }

        internal static bool ToBoolean(object e)
        {
            // Convert.ToBoolean returns false for null and true for any non-zero number. It parses
            // "True" or "false" text, but throws FormatException for text such as "1".
            return System.Convert.ToBoolean(e);
        }

        internal static void SetRowValue(object e, object m, object o)
        {
            ((System.Data.DataRow)e)[((string)m)] = o;
        }

        internal static object GetColumnName(object e)
        {
            // Name is the grid column's own identifier, not the bound data field.
            return ((System.Windows.Forms.DataGridViewColumn)e).Name;
        }

        internal static bool StringEquals(object e, object m)
        {
            // Compares by value for the same reason as StringNotEquals, so two separate string
            // instances holding "A" are equal.
            return ((string)e == ((string)m));
        }

        internal static void CallCellPromptBizObjCreated(object e, object m)
        {
            ((ZalveZa.Controls.TSDataGridViewExt)e).OnCellPromptBizObjCreated(((CellPromptBizObjCreatedArgs)m));
        }

        internal static object GetCriteriaCustomer(object e)
        {
            return ((PromptBizObjCreatedArgs)e).CriteriaCustomer;
        }

        internal static bool GetUseCriteriaCustomerOnly(object e)
        {
            return ((PromptBizObjCreatedArgs)e).UseCriteriaCustomerOnly;
        }

        internal static object GetCriteriaBase(object e)
        {
            return ((PromptBizObjCreatedArgs)e).CriteriaBase;
        }

        /// <summary>
        /// String.Concat treats a null string as empty, so Concat3("a", null, "b") gives "ab".
        /// </summary>
        internal static object Concat3(object e, object m, object o)
        {
            return System.String.Concat(((string)e), ((string)m), ((string)o));
        }

        internal static object Concat2(object e, object m)
        {
            return System.String.Concat(((string)e), ((string)m));
        }

        internal static bool GetTryCache(object e)
        {
            return ((ZalveZa.BizObj.ERPBizObjBase)e).TryCache;
        }

        /// <summary>
        /// The first two arguments are passed through unchanged; only the third is cast to string.
        /// </summary>
        internal static void ParseDBReturn(int ErrorDataBase, CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, object e)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, ((string)e));
        }

        internal static object GetCurrentDataRow(object e)
        {
            return ((ZalveZa.UIControl.TSParseErrorEventArgs)e).CurrentDataRow;
        }

        internal static int ToInt32(object e)
        {
            // Convert.ToInt32 returns 0 for null and parses "12" to 12. It rounds doubles to the
            // nearest even integer on a tie, so 2.5 gives 2 and 3.5 gives 4.
            return System.Convert.ToInt32(e);
        }

        internal static object TrimEndChars(object e, object m)
        {
            // TrimEnd keeps removing any of the listed characters from the end, so "1,2,," trimmed
            // with a comma gives "1,2"; a null or empty array trims white space instead.
            return ((string)e).TrimEnd(((char[])m));
        }

        internal static void SetErrorMessage(object e, object m)
        {
            ((ZalveZa.UIControl.TSParseErrorEventArgs)e).ErrorMessage = ((string)m);
        }

        internal static void SetExistsError(object e, bool m)
        {
            ((ZalveZa.UIControl.TSParseErrorEventArgs)e).ExistsError = m;
        }

        internal static void SetParseErrorHandled(object e, bool m)
        {
            ((ZalveZa.UIControl.TSParseErrorEventArgs)e).Handled = m;
        }

        /// <summary>
        /// Modifiers holds only the Shift, Control and Alt bits, while KeyCode below holds the key
        /// without them: Ctrl+V gives Modifiers Control and KeyCode V.
        /// </summary>
        internal static System.Windows.Forms.Keys GetKeyModifiers(object e)
        {
            return ((System.Windows.Forms.KeyEventArgs)e).Modifiers;
        }

        internal static System.Windows.Forms.Keys GetKeyCode(object e)
        {
            return ((System.Windows.Forms.KeyEventArgs)e).KeyCode;
        }

        internal static int GetCellRowIndex(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).RowIndex;
        }

        internal static int GetCellColumnIndex(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).ColumnIndex;
        }

        /// <summary>
        /// GetCollectionEnumerator, MoveNext, GetEnumeratorCurrent and DisposeObject together walk
        /// a collection one step at a time. Current is only meaningful after MoveNext has returned
        /// true, and MoveNext returning false ends the walk.
        /// </summary>
        internal static object GetCollectionEnumerator(object e)
        {
            return ((System.Data.InternalDataCollectionBase)e).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }

        /// <summary>
        /// Returns the row collection of any DataGridView; GetGridRowAt and then GetRowCells with
        /// GetCellAt reach a single cell from it.
        /// </summary>
        internal static object GetGridRows(object e)
        {
            return ((System.Windows.Forms.DataGridView)e).Rows;
        }

        internal static object GetGridRowAt(object e, int m)
        {
            return ((System.Windows.Forms.DataGridViewRowCollection)e)[m];
        }

        internal static object GetRowCells(object e)
        {
            return ((System.Windows.Forms.DataGridViewRow)e).Cells;
        }

        internal static object GetCellAt(object e, int m)
        {
            return ((System.Windows.Forms.DataGridViewCellCollection)e)[m];
        }

        internal static object GetDataColumnName(object e)
        {
            return ((System.Data.DataColumn)e).ColumnName;
        }

        internal static void SetCellValue(object e, object m)
        {
            ((System.Windows.Forms.DataGridViewCell)e).Value = m;
        }

        internal static bool MoveNext(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        /// <summary>
        /// Throws InvalidCastException when the object does not implement IDisposable.
        /// </summary>
        internal static void DisposeObject(object e)
        {
            ((System.IDisposable)e).Dispose();
        }

        /// <summary>
        /// Clipboard.GetText returns an empty string when the clipboard holds no text, and like
        /// every Clipboard call it has to run on an STA thread.
        /// </summary>
        internal static object GetClipboardText()
        {
            return System.Windows.Forms.Clipboard.GetText();
        }

        /// <summary>
        /// With StringSplitOptions.None, "a\r\n\r\nb" split on "\r\n" gives "a", "" and "b";
        /// RemoveEmptyEntries drops the empty middle entry.
        /// </summary>
        internal static object SplitByStrings(object e, object m, System.StringSplitOptions o)
        {
            return ((string)e).Split(((string[])m), o);
        }

        /// <summary>
        /// Splits on each listed character separately and keeps empty entries, so "x\t\ty" split on
        /// tab gives three entries, the middle one empty.
        /// </summary>
        internal static object SplitByChars(object e, object m)
        {
            return ((string)e).Split(((char[])m));
        }

        /// <summary>
        /// Takes objects rather than strings, so other values are converted with ToString and null
        /// adds nothing: ConcatObjects(5, "a") gives "5a".
        /// </summary>
        internal static object ConcatObjects(object e, object m)
        {
            return System.String.Concat(e, m);
        }

        /// <summary>
        /// The new row has the table's schema but is not part of Rows until AddRow adds it.
        /// </summary>
        internal static object NewTableRow(object e)
        {
            return ((System.Data.DataTable)e).NewRow();
        }

        /// <summary>
        /// Sets the field by zero-based column ordinal rather than by name.
        /// </summary>
        internal static void SetRowValueAt(object e, int m, object o)
        {
            ((System.Data.DataRow)e)[m] = o;
        }

        /// <summary>
        /// DataRowCollection.Add throws ArgumentException for a row that is already in this table
        /// or that was created by another table.
        /// </summary>
        internal static void AddRow(object e, object m)
        {
            ((System.Data.DataRowCollection)e).Add(((System.Data.DataRow)m));
        }

        internal static void CallCurrentCellChanged(object e, object m)
        {
            ((TSDataGridViewExt)e).OnCurrentCellChanged(((System.EventArgs)m));
        }

        /// <summary>
        /// The grid's DataSource comes back as a plain object; GetViewTable only accepts it if it
        /// is a DataView.
        /// </summary>
        internal static object GetGridDataSource(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridView)e).DataSource;
        }

        /// <summary>
        /// Returns the DataTable behind a view, so rows added to it with NewTableRow and AddRow
        /// show up in the view.
        /// </summary>
        internal static object GetViewTable(object e)
        {
            return ((System.Data.DataView)e).Table;
        }

        /// <summary>
        /// BaseCollection underlies WinForms collections such as DataGridViewColumnCollection and
        /// DataGridViewCellCollection. This helper therefore counts grid columns or cells, while
        /// GetCollectionCount counts data rows or columns.
        /// </summary>
        internal static int GetBaseCollectionCount(object e)
        {
            return ((System.Windows.Forms.BaseCollection)e).Count;
        }

        internal static object GetEventRow(object e)
        {
            return ((System.Windows.Forms.DataGridViewRowEventArgs)e).Row;
        }

        internal static bool GetCellReadOnly(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).ReadOnly;
        }

        internal static object GetCellValue(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).Value;
        }

        internal static bool GetUseCheckBox(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).UseCheckBox;
        }

        internal static object GetOwningColumn(object e)
        {
            return ((System.Windows.Forms.DataGridViewCell)e).OwningColumn;
        }

        internal static System.Type GetColumnValueType(object e)
        {
            return ((System.Windows.Forms.DataGridViewColumn)e).ValueType;
        }

        /// <summary>
        /// Type equality compares the exact runtime type, so typeof(int) equals neither
        /// typeof(long) nor typeof(int?).
        /// </summary>
        internal static bool TypeEquals(System.Type e, System.Type m)
        {
            return (e == m);
        }

        internal static void CallDefaultValuesNeeded(object e, object m)
        {
            ((TSDataGridViewExt)e).OnDefaultValuesNeeded(((System.Windows.Forms.DataGridViewRowEventArgs)m));
        }

        internal static void CallInputPromptGetData(object e, object m)
        {
            ((TSDataGridViewExt)e).OnInputPromptGetData(((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)m));
        }

        /// <summary>
        /// Reads Handled from the same event arguments passed to CallInputPromptGetData, so a value
        /// set by a handler is visible here.
        /// </summary>
        internal static bool GetInputPromptHandled(object e)
        {
            return ((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)e).Handled;
        }

        internal static object GetCellCodeColumnName(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).CodeColumnName;
        }

        internal static object GetCellTextColumnName(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).TextColumnName;
        }

        internal static object GetInputText(object e)
        {
            return ((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)e).InputText;
        }

        /// <summary>
        /// The array is spread over the placeholders: "{0}/{1}" with "a" and "b" gives "a/b". A
        /// placeholder index at or past the array length throws FormatException.
        /// </summary>
        internal static object FormatArray(object e, object m)
        {
            return System.String.Format(((string)e), ((object[])m));
        }

        /// <summary>
        /// The three separate values fill {0}, {1} and {2} in that order.
        /// </summary>
        internal static object Format3(object e, object m, object o, object s)
        {
            return System.String.Format(((string)e), m, o, s);
        }

        internal static object GetColumnIDColumnName(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)e).IDColumnName;
        }

        internal static object GetColumnCodeColumnName(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)e).CodeColumnName;
        }

        internal static object GetColumnTextColumnName(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)e).TextColumnName;
        }

        /// <summary>
        /// Takes no argument and reads the static TSPromptMaxRows setting.
        /// </summary>
        internal static int GetPromptMaxRows()
        {
            return ZalveZa.Helper.WinFunction.TSPromptMaxRows;
        }

        internal static void SetPromptData(object e, object m)
        {
            ((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)e).PromptData = ((System.Data.DataView)m);
        }

        internal static void CallInputPromptValidating(object e, object m)
        {
            ((TSDataGridViewExt)e).OnInputPromptValidating(((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)m));
        }

        internal static object GetCellIDColumnName(object e)
        {
            return ((ZalveZa.UIControl.TSDataGridViewTextBoxCell)e).IDColumnName;
        }

        /// <summary>
        /// Passes the flag, then the message cast to string, to SetError in that order.
        /// </summary>
        internal static void SetInputPromptError(object e, bool m, object o)
        {
            ((ZalveZa.UIControl.TSEditorInputPromptGetDataEventArgs)e).SetError(m, ((string)o));
        }

        /// <summary>
        /// Count reflects the current RowFilter, so after SetRowFilter it gives only the number of
        /// matching rows.
        /// </summary>
        internal static int GetViewCount(object e)
        {
            return ((System.Data.DataView)e).Count;
        }

        /// <summary>
        /// Joins four strings, with nulls counted as empty: Concat4("a", "-", null, "b") gives
        /// "a-b".
        /// </summary>
        internal static object Concat4(object e, object m, object o, object s)
        {
            return System.String.Concat(((string)e), ((string)m), ((string)o), ((string)s));
        }

        /// <summary>
        /// Setting RowFilter re-filters the view at once and an empty string removes the filter; an
        /// invalid expression throws.
        /// </summary>
        internal static void SetRowFilter(object e, object m)
        {
            ((System.Data.DataView)e).RowFilter = ((string)m);
        }
        #endregion
    }
}
