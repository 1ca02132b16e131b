/*
 * Static helpers on the partial PresentationEdit class, each forwarding exactly one call, property
 * read or write, or framework operation for the editing page. Each helper takes its target as the
 * first argument, keeps no state of its own, and inherits the ordering, null and range rules of
 * the member it wraps. NoInlining stops the JIT from folding any helper into its caller, so each
 * one stays a separate frame in stack traces and profiles. Raise helpers reach On methods of a
 * PresentationEdit, Plugin helpers hand event arguments to a PluginEdit, and Invoke helpers call a
 * delegate directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

using ZalveZa.Constants;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.IUI;
using CYSAREX.DWPUB.Contants;
using FastReport;
using ZalveZa.ReportPreview;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// Removes every row from the result adapter by delegating to its DeleteAllRows; whether
        /// deleted rows stay pending for a later save depends on that implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResultDeleteAllRows(IAdapterResult result)
        {
            result.DeleteAllRows();
        }

        /// <summary>
        /// Reads the live Count of the query list, so a value read before ClearQueryList is called
        /// is stale afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int QueryListCount(List<PresentationQuery> queryList)
        {
            return queryList.Count;
        }

        /// <summary>
        /// Writes the flag straight to the button adapter's CloseButtonVisible property; pairs
        /// naturally with GetShowCloseButton, which reads the wish from open-button event
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseButtonVisible(IAdapterButton button, bool value)
        {
            button.CloseButtonVisible = value;
        }

        /// <summary>
        /// Goes through the instance's OnPrintTimes4DisplayChanged, so any subscribers attached
        /// there are notified in the usual order rather than being invoked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePrintTimes4DisplayChanged(PresentationEdit edit, PrintTimes4DisplayChangedEventArgs args)
        {
            edit.OnPrintTimes4DisplayChanged(args);
        }

        /// <summary>
        /// Runs the child query's own PerformQuery; the query list and result data read later
        /// reflect whatever that call loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void QueryPerformQuery(PresentationQuery query)
        {
            query.PerformQuery();
        }

        /// <summary>
        /// Indexes the row by column name, so an unknown name throws ArgumentException and a
        /// database null comes back as DBNull.Value rather than null, which matters before passing
        /// the result to ToInt32Value or ToInt64Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(DataRow row, string columnName)
        {
            return row[columnName];
        }

        /// <summary>
        /// Strips any trailing run of the given characters, for example "1,2,3,," with {','}
        /// becomes "1,2,3"; a null or empty array trims trailing white space instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string TrimStringEnd(string text, char[] trimChars)
        {
            return text.TrimEnd(trimChars);
        }

        /// <summary>
        /// Replaces the business object's main record row; GetBizObjMTRecordDR reads the same
        /// property back, so a set followed by a get returns this exact row reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBizObjMTRecordDR(ERPBizObjBase bizObj, DataRow row)
        {
            bizObj.MTRecordDR = row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataRow GetBizObjMTRecordDR(ERPBizObjBase bizObj)
        {
            return bizObj.MTRecordDR;
        }

        /// <summary>
        /// Convert.ToInt64 returns 0 for null but throws InvalidCastException for DBNull.Value, so
        /// cells read with GetRowValue need a DBNull check first; "42" converts to 42 and a value
        /// outside the long range throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64Value(object value)
        {
            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Pushes the row's values into the field adapter; the row is normally the main record
        /// obtained through GetBizObjMTRecordDR.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FieldSetFieldsValue(IAdapterField field, DataRow row)
        {
            field.SetFieldsValue(row);
        }

        /// <summary>
        /// Status strings are passed through unchanged to the button, field, query and page helpers
        /// that follow, so the same string is expected to mean the same state across all four.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ButtonChangeStatus(IAdapterButton button, string status)
        {
            button.ChangeButtonStatus(status);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FieldChangeStatus(IAdapterField field, string status)
        {
            field.ChangeFieldsStatus(status);
        }

        /// <summary>
        /// Lets a child query adjust itself to the parent's new status, keeping grids under the
        /// edit page in step with its fields and buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void QueryChangeStatusByParent(PresentationQuery query, string status)
        {
            query.ChangeStatusByParent(status);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseChangePageStatus(PresentationEdit edit, string status)
        {
            edit.OnChangePageStatus(status);
        }

        /// <summary>
        /// Start and End take the same name, so a measurement only pairs up when both calls use an
        /// identical string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartTimeWatch(string name)
        {
            TimeWatch.Start(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndTimeWatch(string name)
        {
            TimeWatch.End(name);
        }

        /// <summary>
        /// Registers the child described by the event arguments with the advanced edit through its
        /// OnRegisterChild method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AdvanceEditOpenChild(AdvanceEdit advanceEdit, UIOpenChildEventArgs args)
        {
            advanceEdit.OnRegisterChild(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildPresentation(UIOpenChildEventArgs args)
        {
            return args.ChildPresentation;
        }

        /// <summary>
        /// Calls the handler directly; the caller must ensure it is not null, otherwise a
        /// NullReferenceException is raised before any subscriber runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeOpenChildHandler(UIOpenChildEventHandler handler, object sender, UIOpenChildEventArgs args)
        {
            handler.Invoke(sender, args);
        }

        /// <summary>
        /// Returns the plugin attached to the query as a plain object, so callers cast it before
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPluginQuery(PresentationQuery query)
        {
            return query.PluginQuery;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOpenChildBizObjID(UIOpenChildEventArgs args)
        {
            return args.BizObjID;
        }

        /// <summary>
        /// Notifies the plugin that a child query exists; the later ChildQueryAdded notification is
        /// a separate call, and the sequence is governed by the callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginChildQueryCreated(PluginEdit plugin, ChildQueryCreatedEventArgs args)
        {
            plugin.OnChildQueryCreated(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseChildPresentationAdded(PresentationEdit edit, ChildPresentationAddedEventArgs args)
        {
            edit.OnChildPresentationAdded(args);
        }

        /// <summary>
        /// Returns the query's business object ID, which can be compared with GetOpenChildBizObjID
        /// to match an opened child with an existing query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQueryBizObjID(PresentationQuery query)
        {
            return query.BizObjID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginChildQueryAdded(PluginEdit plugin, ChildQueryAddedEventArgs args)
        {
            plugin.OnChildQueryAdded(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeChildPresentationAddedHandler(ChildPresentationAddedEventHandler handler, object sender, ChildPresentationAddedEventArgs args)
        {
            handler.Invoke(sender, args);
        }

        /// <summary>
        /// Empties the shared query list in place, so every holder of the same list reference sees
        /// it become empty and QueryListCount returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearQueryList(List<PresentationQuery> queryList)
        {
            queryList.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetShowCloseButton(UIOpenButtonEventArgs args)
        {
            return args.ShowCloseButton;
        }

        /// <summary>
        /// Returns the live row collection, so rows added through AddRow show up in later
        /// GetCollectionCount and GetRowAt calls on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataRowCollection GetTableRows(DataTable table)
        {
            return table.Rows;
        }

        /// <summary>
        /// Accepts the common base of DataRowCollection, DataColumnCollection and
        /// DataTableCollection, so one helper counts rows, columns or tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(InternalDataCollectionBase collection)
        {
            return collection.Count;
        }

        /// <summary>
        /// Index runs from 0 to count minus one; anything outside throws IndexOutOfRangeException,
        /// so a table with 3 rows accepts 0, 1 and 2 only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataRow GetRowAt(DataRowCollection rows, int index)
        {
            return rows[index];
        }

        /// <summary>
        /// Same conversion rules as ToInt64Value but into an int: null gives 0, DBNull throws, and
        /// 3000000000 overflows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32Value(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Builds page parameters from the dictionary entries named by the keys through
        /// StringDict.ToPageParmsArray and returns them untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToPageParmsArray(StringDict dict, string[] keys)
        {
            return StringDict.ToPageParmsArray(dict, keys);
        }

        /// <summary>
        /// Clears the field values that the field adapter decides should not carry over when a
        /// record is copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FieldClearValue4Copy(IAdapterField field)
        {
            field.ClearFieldsValue4Copy();
        }

        /// <summary>
        /// Collapses the field group with the given sequence number; FieldGetGroupCount gives the
        /// number of groups a loop over sequences can cover.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FieldCollapseGroup(IAdapterField field, int iGroupSeq)
        {
            field.CollapseGroup(iGroupSeq);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FieldGetGroupCount(IAdapterField field)
        {
            return field.GetGroupCount();
        }

        /// <summary>
        /// The edit's OnUIReady and the plugin's OnUIReady are separate entry points, so signalling
        /// readiness to both needs two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseUIReady(PresentationEdit edit, UIReadyEventArgs args)
        {
            edit.OnUIReady(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginUIReady(PluginEdit plugin, EventArgs args)
        {
            plugin.OnUIReady(args);
        }

        /// <summary>
        /// Returns the subscribers in the order they were added; each element can be examined with
        /// GetDelegateMethod, GetDelegateTarget and GetDeclaringType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Delegate[] GetInvocationList(Delegate handler)
        {
            return handler.GetInvocationList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MethodInfo GetDelegateMethod(Delegate handler)
        {
            return handler.Method;
        }

        /// <summary>
        /// For a delegate's method this is the class that declares the handler, which IsSameType
        /// can compare with a type obtained from GetTypeFromHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetDeclaringType(MemberInfo member)
        {
            return member.DeclaringType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Type objects are unique per runtime type, so reference equality here means exactly the
        /// same type, and a derived class does not match its base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSameType(Type left, Type right)
        {
            return left == right;
        }

        /// <summary>
        /// Target is null when the delegate points at a static method, which InvokeMethod then
        /// needs as its target argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDelegateTarget(Delegate handler)
        {
            return handler.Target;
        }

        /// <summary>
        /// Exceptions thrown by the invoked method come back wrapped in TargetInvocationException,
        /// and the parameter array must match the method's signature in count and type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeMethod(MethodBase method, object target, object[] parameters)
        {
            return method.Invoke(target, parameters);
        }

        /// <summary>
        /// Placeholders may only go up to {2}; a format such as "{0}-{1}-{2}" with "A", 1, true
        /// yields "A-1-True", while {3} throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatString3(string format, object arg0, object arg1, object arg2)
        {
            return string.Format(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Null arguments act as empty strings in every Concat helper here, so Concat2(null, "x")
        /// returns "x".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Concat2(string first, string second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Looks a button up by name across all the button adapter's buttons and returns it
        /// untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ButtonGetInAll(IAdapterButton button, string buttonName)
        {
            return button.GetButtonInAll(buttonName);
        }

        /// <summary>
        /// True for both null and "", so a caller cannot tell those two cases apart from the
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Concat4(string first, string second, string third, string fourth)
        {
            return string.Concat(first, second, third, fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseUIPerformActionShowMsg(PresentationEdit edit, UIPerformActionShowMsgEventArgs args)
        {
            edit.OnUIPerformActionShowMsg(args);
        }

        /// <summary>
        /// Uses the current culture for the comparison, and an empty prefix always matches; a null
        /// text throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(string text, string prefix)
        {
            return text.StartsWith(prefix);
        }

        /// <summary>
        /// Same as GetTextLength further down: both return the character count and throw on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(string text)
        {
            return text.Length;
        }

        /// <summary>
        /// Returns everything from the index onward, so "PRT:12" with 4 gives "12"; an index equal
        /// to the length gives "" and a larger one throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string SubstringFrom(string text, int startIndex)
        {
            return text.Substring(startIndex);
        }

        /// <summary>
        /// The preview, direct-print and export helpers each read a different template ID from the
        /// same button, and CallCheckRptPermissionOne checks permission for one such ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ButtonGetPreviewReportTemplateID(AdapterButtonBase button)
        {
            return button.CurrentReportTemplateID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCheckRptPermissionOne(PresentationEdit edit, int iPreviewReportTemplateID)
        {
            edit.CheckRptPermissionOne(iPreviewReportTemplateID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ButtonGetPrintReportTemplateID(AdapterButtonBase button)
        {
            return button.CurrentDirectPrintTemplateID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ButtonGetExportReportTemplateID(AdapterButtonBase button)
        {
            return button.GetExportReportTemplateID();
        }

        /// <summary>
        /// Asks the report service for the business object's template types and returns them
        /// untyped; ReportTemplateTypeCount counts the list once it has been cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportTemplateTypes(int bizObjID, bool flag)
        {
            return RequestReport.GetReportTempldateTypes(bizObjID, flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReportTemplateTypeCount(List<ReportTemplateType> typeList)
        {
            return typeList.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(string text)
        {
            return text.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDevErrorPrompt(string message)
        {
            WinFunction.DevErrorPrompt(message);
        }

        /// <summary>
        /// Adding a name that already exists in the collection throws DuplicateNameException, so
        /// repeated schema setup has to check first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataColumn AddColumn(DataColumnCollection columns, string columnName, Type columnType)
        {
            return columns.Add(columnName, columnType);
        }

        /// <summary>
        /// The new row follows the table's schema but stays detached until AddRow puts it into the
        /// row collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataRow NewTableRow(DataTable table)
        {
            return table.NewRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(DataRowCollection rows, DataRow row)
        {
            rows.Add(row);
        }

        /// <summary>
        /// The default view is shared by the table, so a filter set through SetRowFilter stays in
        /// effect for every user of that view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataView GetDefaultView(DataTable table)
        {
            return table.DefaultView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Concat3(string first, string second, string third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Uses DataColumn expression syntax, for example "NAME = 'A'"; a malformed filter throws
        /// when the property is set, and an empty string removes filtering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(DataView view, string filter)
        {
            view.RowFilter = filter;
        }

        /// <summary>
        /// ToUpperString and ToUpperText are identical culture-sensitive conversions, so results
        /// can differ between cultures for some letters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ToUpperString(string text)
        {
            return text.ToUpper();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ToUpperText(string text)
        {
            return text.ToUpper();
        }

        /// <summary>
        /// Returns the first position or -1 when the character is absent, so "ab:cd" with ':' gives
        /// 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(string text, char value)
        {
            return text.IndexOf(value);
        }

        /// <summary>
        /// Returns length characters from startIndex, so "ab:cd" with 3 and 2 gives "cd"; a range
        /// past the end throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string SubstringRange(string text, int startIndex, int length)
        {
            return text.Substring(startIndex, length);
        }

        /// <summary>
        /// Assigns the data set used for multi-row input on the business object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBizObjMultiInputDS(ERPBizObjBase bizObj, DataSet dataSet)
        {
            bizObj.MultiInputDS = dataSet;
        }

        /// <summary>
        /// Asks the edit for extra log information for a stored procedure type; the plugin path
        /// through GetLogMoreInfoEventArgs is a separate helper pair below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallOnGetLogMoreInfo(PresentationEdit edit, int iSPType)
        {
            return edit.OnGetLogMoreInfo(iSPType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DataRowListCount(List<DataRow> rowList)
        {
            return rowList.Count;
        }

        /// <summary>
        /// IsQueryPage and PermissionType are set before RaiseUINeedDataPermission, and
        /// GetIsContinue is read afterwards to learn whether handlers allowed the action to go on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsQueryPage(UINeedDataPermissionEventArgs args, bool value)
        {
            args.IsQueryPage = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPermissionType(UINeedDataPermissionEventArgs args, int value)
        {
            args.PermissionType = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseUINeedDataPermission(PresentationEdit edit, UINeedDataPermissionEventArgs args)
        {
            edit.OnUINeedDataPermission(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsContinue(UINeedDataPermissionEventArgs args)
        {
            return args.IsContinue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PromptNormalMessage(string message)
        {
            WinFunction.ShowNormalMessage(message);
        }

        /// <summary>
        /// Casts the query's business object to ERPBizObjBase before reading QueryResult, so
        /// another business object type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryGetResultData(PresentationQuery query)
        {
            return ((ERPBizObjBase)query.BizObj).QueryResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryGetResultConfigData(PresentationQuery query)
        {
            return query.GetResultConfigData();
        }

        /// <summary>
        /// Returns matching rows as a snapshot array that later table changes do not update; the
        /// filter uses the same syntax as SetRowFilter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataRow[] SelectRows(DataTable table, string filter)
        {
            return table.Select(filter);
        }

        /// <summary>
        /// Strict comparison: equal values such as 5 and 5 give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGreater(decimal left, decimal right)
        {
            return left > right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ConcatArray(string[] values)
        {
            return string.Concat(values);
        }

        /// <summary>
        /// Result data set returned by a database action; TablesContains should precede
        /// GetTableByName, because the indexer gives null for a missing name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataSet GetResultDS(DBActionExecOutParms outParms)
        {
            return outParms.ResultDS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataTableCollection GetDataSetTables(DataSet dataSet)
        {
            return dataSet.Tables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TablesContains(DataTableCollection tables, string tableName)
        {
            return tables.Contains(tableName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataTable GetTableByName(DataTableCollection tables, string tableName)
        {
            return tables[tableName];
        }

        /// <summary>
        /// Zero-based column access that throws IndexOutOfRangeException past the last column,
        /// usually followed by GetColumnName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataColumn GetColumnAt(DataColumnCollection columns, int index)
        {
            return columns[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetColumnName(DataColumn column)
        {
            return column.ColumnName;
        }

        /// <summary>
        /// CustomAction takes only the action name, while CustomActionMore also passes an extra
        /// information string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCustomAction(PresentationEdit edit, string action)
        {
            edit.CustomAction(action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCustomActionMore(PresentationEdit edit, string action, string moreInfo)
        {
            edit.CustomActionMore(action, moreInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PromptErrorMessage(string message)
        {
            WinFunction.ShowErrorMessage(message);
        }

        /// <summary>
        /// Copies length elements between arrays, handling overlap correctly when both arrays are
        /// the same; mismatched element types or out-of-range indexes throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyArray(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallAfterPerformAction(PresentationEdit edit, string action)
        {
            edit.AfterPerformAction(action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeShowMsgHandler(UIPerformActionShowMsgEventHandler handler, object sender, UIPerformActionShowMsgEventArgs args)
        {
            handler.Invoke(sender, args);
        }

        /// <summary>
        /// Copies schema and constraints without rows; ImportTableRow then adds rows while keeping
        /// their values and row state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataTable CloneTable(DataTable table)
        {
            return table.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ImportTableRow(DataTable table, DataRow row)
        {
            table.ImportRow(row);
        }

        /// <summary>
        /// Renaming to a name already used in the same DataSet throws DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableName(DataTable table, string tableName)
        {
            table.TableName = tableName;
        }

        /// <summary>
        /// Null when the table belongs to no DataSet, in which case there is no collection to pass
        /// to RemoveTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataSet GetTableDataSet(DataTable table)
        {
            return table.DataSet;
        }

        /// <summary>
        /// Detaching lets the table join another DataSet; removing a table the collection does not
        /// hold throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveTable(DataTableCollection tables, DataTable table)
        {
            tables.Remove(table);
        }

        /// <summary>
        /// Loads field values from a stored procedure's output row rather than from the main
        /// record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FieldSetValueBySpOut(IAdapterField field, DataRow row)
        {
            field.SetFieldsValueBySpOut(row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseUIPromptReturn(PresentationEdit edit, PromptReturnArgs args)
        {
            edit.OnUIPromptReturn(args);
        }

        /// <summary>
        /// The plugin fills LogMoreInfo on the arguments, and GetLogMoreInfo reads it back
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginGetLogMoreInfo(PluginEdit plugin, GetLogMoreInfoEventArgs args)
        {
            plugin.OnGetLogMoreInfo(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogMoreInfo(GetLogMoreInfoEventArgs args)
        {
            return args.LogMoreInfo;
        }

        /// <summary>
        /// Resolves a page from URL-style parameters; ShowDialogPage then shows it modally and
        /// returns the dialog result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageByURLParams(string[] urlParams)
        {
            return RequestPage.GetPageByURLParams(urlParams);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowDialogPage(IPageApp page)
        {
            return RequestPage.ShowDialogPage(page);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertDictToArray(int pageID, StringDict dict)
        {
            return RequestPage.ConvertDictToArray(pageID, dict);
        }

        /// <summary>
        /// Together with CallIsInputChanged, FieldIsInputChanged and QueryIsInputChanged, this
        /// reads the unsaved-change state that confirmation prompts depend on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetPageIsDataDirty(IPageApp page)
        {
            return page.IsDataDirty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult PromptConfirmMessage(string message)
        {
            return WinFunction.ShowConfirmMessage(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallIsInputChanged(PresentationEdit edit)
        {
            return edit.IsInputChanged();
        }

        /// <summary>
        /// The default button decides which answer Enter picks in the confirmation box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult PromptConfirmMessage(string message, MessageBoxDefaultButton defaultButton)
        {
            return WinFunction.ShowConfirmMessage(message, defaultButton);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FieldIsInputChanged(IAdapterField field)
        {
            return field.IsInputChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QueryIsInputChanged(PresentationQuery query)
        {
            return query.IsInputChanged();
        }

        /// <summary>
        /// Marks the field's current values as unchanged, so FieldIsInputChanged reflects only
        /// later edits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FieldResetInputUnChanged(IAdapterField field)
        {
            field.ResetInputUnChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void QueryRefreshGridIfNoErr(PresentationQuery query)
        {
            query.RefreshGridIfNoErr();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void QueryPerformAction(PresentationQuery query, string action)
        {
            query.PerformAction(action);
        }

        /// <summary>
        /// Database error, data proxy error and commit flag are read separately from the out
        /// parameters of one database action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetErrorDataBase(DBActionExecOutParms outParms)
        {
            return outParms.ErrorDataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enDataProxyError GetErrorDataProxy(DBActionExecOutParms outParms)
        {
            return outParms.ErrorDataProxy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCommitError(DBActionExecOutParms outParms)
        {
            return outParms.CommitError;
        }

        /// <summary>
        /// Passes database action errors to the edit's callback; the plugin receives its own
        /// argument type through PluginPerformDBActionError.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePerformDBActionCallback(PresentationEdit edit, PerformDBActionErrorEventArgs args)
        {
            edit.OnPerformDBActionCallback(args);
        }

        /// <summary>
        /// As with the other Invoke helpers, a null handler must be filtered out by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeEventHandler(EventHandler handler, object sender, EventArgs args)
        {
            handler.Invoke(sender, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PluginPerformDBActionError(PluginEdit plugin, PlgPerformDBActionErrorEventArgs args)
        {
            plugin.OnPerformDBActionError(args);
        }
    }
}
