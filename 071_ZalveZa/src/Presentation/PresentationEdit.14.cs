/*
 * Gathers static helpers for the PresentationEdit partial class. Each helper takes its inputs as
 * object, casts them to the concrete presentation, plugin, adapter, event-argument or ADO.NET
 * type, and forwards to a single member, operator or static call. No helper keeps state of its
 * own; each reads or writes only the objects handed in, or the static service it calls. The groups
 * follow an edit page's events: database action errors, record fetch and select type, bill status,
 * closing, source and target reference pages, prompts, reports and printing, and query column
 * settings. A wrong argument type throws InvalidCastException at the cast, before any member is
 * touched.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;

using ZalveZa.IUI;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.BizObj;
using ZalveZa.Data;
using ZalveZa.UIBase;

using CYSAREX.Data.Contants;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        /// <summary>
        /// Each helper is marked NoInlining, so the JIT keeps it as its own call frame instead of
        /// folding it into the caller. Here a null args casts to null and then throws
        /// NullReferenceException on reading Handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPlgPerformDBActionErrorHandled(object args)
        {
            return ((Plugin.PlgPerformDBActionErrorEventArgs)args).Handled;
        }

        /// <summary>
        /// Both the presentation and the args are cast before the call, so a mismatch in either
        /// throws before OnPerformDBActionError runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnPerformDBActionError(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnPerformDBActionError((PerformDBActionErrorEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDBActionErrorCanceled(object args)
        {
            // Setting Canceled through an unboxed copy would not compile, so the args are a class
            // instance. This read therefore sees any value written by the handler or by
            // SetDBActionErrorCanceled.
            return ((PerformDBActionErrorEventArgs)args).Canceled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDBActionErrorExecOutParms(object args)
        {
            // The result is untyped. GetExecOutErrorDescription and GetExecOutErrorRowIndex cast
            // it back to DBActionExecOutParms and throw InvalidCastException for anything else.
            return ((PerformDBActionErrorEventArgs)args).ExecOutParms;
        }

        /// <summary>
        /// The write lands on the shared args object, so a later GetDBActionErrorCanceled on the
        /// same object returns this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDBActionErrorCanceled(object args, bool value)
        {
            ((PerformDBActionErrorEventArgs)args).Canceled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecOutErrorDescription(object outParms)
        {
            // The description is handed out as object. CallParseDBReturn casts it back to string,
            // so this result can be passed straight through.
            return ((DBActionExecOutParms)outParms).ErrorDescription;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetExecOutErrorRowIndex(object outParms)
        {
            return ((DBActionExecOutParms)outParms).ErrorRowIndex;
        }

        /// <summary>
        /// Forwards the database error code, the proxy error, the description and the row index in
        /// the same order. A null description passes on as a null string, while a non-string value
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallParseDBReturn(int ErrorDataBase, enDataProxyError ErrorDataProxy, object errorDescription, int ErrorRowIndex)
        {
            WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, (string)errorDescription, ErrorRowIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDBActionErrorButtonAction(object args)
        {
            // ButtonAction is returned untyped; the caller has to cast it to its real type.
            return ((PerformDBActionErrorEventArgs)args).ButtonAction;
        }

        /// <summary>
        /// Passes the plugin-specific AfterPerformDBActionEventArgs, not the
        /// PerformDBActionErrorEventArgs used by the error helpers above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginAfterPerformDBAction(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnAfterPerformDBAction((Plugin.AfterPerformDBActionEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsChildBizObjOf(object bizObj)
        {
            // Reads IsChildBizObj on an ERPBizObjBase; an object of any other type throws
            // InvalidCastException.
            return ((ERPBizObjBase)bizObj).IsChildBizObj;
        }

        /// <summary>
        /// Passes the id unchanged to WinFunction.euv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallWinFunctionWithID(long id)
        {
            WinFunction.euv(id);
        }

        /// <summary>
        /// Uses the same GetRecordSelectTypeEventArgs type as CallOnGetRecordSelectType, so one
        /// args object can go to the plugin and then to the presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginGetRecordSelectType(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnGetRecordSelectType((GetRecordSelectTypeEventArgs)args);
        }

        /// <summary>
        /// Takes the plugin's PlgGetRecordEventArgs, not the GetRecordEventArgs that
        /// CallOnGetRecord and the record getters and setters below expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginGetRecord(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnGetRecord((Plugin.PlgGetRecordEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPlgGetRecordHandled(object args)
        {
            // Handled is read from the plugin get-record args as they stand at the moment of the
            // call.
            return ((Plugin.PlgGetRecordEventArgs)args).Handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnGetRecord(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnGetRecord((GetRecordEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetRecordLockerID(object args)
        {
            // LockerID comes back as a long with no conversion.
            return ((GetRecordEventArgs)args).LockerID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordDataRecord(object args)
        {
            // Returns the DataRecord untyped; SetRecordDataRecord is the matching writer and
            // requires a DataRow.
            return ((GetRecordEventArgs)args).DataRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetRecordIsWithLock(object args)
        {
            // IsWithLock is read directly from the get-record args.
            return ((GetRecordEventArgs)args).IsWithLock;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBizObjSelectType4MT(object bizObj)
        {
            // SelectType4MT is read from the business object cast to ERPBizObjBase.
            return ((ERPBizObjBase)bizObj).SelectType4MT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnGetRecordSelectType(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnGetRecordSelectType((GetRecordSelectTypeEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRecordSelectTypeValue(object args)
        {
            // Returns the SelectType value as it stands after any handler ran on these args.
            return ((GetRecordSelectTypeEventArgs)args).SelectType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            // Environment.NewLine is "\r\n" on Windows and "\n" on Unix-like systems. It is handed
            // back as object so it can be combined with other untyped text.
            return Environment.NewLine;
        }

        /// <summary>
        /// The DataRow cast happens before the assignment, so a non-row value throws and leaves
        /// DataRecord unchanged. A null value passes the cast and clears DataRecord.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRecordDataRecord(object args, object dataRecord)
        {
            ((GetRecordEventArgs)args).DataRecord = (DataRow)dataRecord;
        }

        /// <summary>
        /// Overwrites LockerID on the args; because they are a class instance, later
        /// GetRecordLockerID calls on the same object see the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRecordLockerID(object args, long value)
        {
            ((GetRecordEventArgs)args).LockerID = value;
        }

        /// <summary>
        /// Forwards the ButtonCustomActionEventArgs to the plugin's OnButtonCustomAction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginButtonCustomAction(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnButtonCustomAction((Plugin.ButtonCustomActionEventArgs)args);
        }

        /// <summary>
        /// Calls the plugin's OnAfterChangeBillStatus with the plugin-specific
        /// PlgChangeBillStatusEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginChangeBillStatus(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnAfterChangeBillStatus((Plugin.PlgChangeBillStatusEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPlgChangeBillStatusHandled(object args)
        {
            // Reads Handled from the same plugin args type passed to CallPluginChangeBillStatus.
            return ((Plugin.PlgChangeBillStatusEventArgs)args).Handled;
        }

        /// <summary>
        /// Routes the non-plugin ChangeBillStatusEventArgs to the presentation's
        /// OnChangeBillStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnChangeBillStatus(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnChangeBillStatus((ChangeBillStatusEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChangeBillStatusDataRecord(object args)
        {
            // DataRecord is returned untyped from the bill status args.
            return ((ChangeBillStatusEventArgs)args).DataRecord;
        }

        /// <summary>
        /// Casts the presentation and calls OnUIClose, which takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnUIClose(object presentation)
        {
            ((PresentationEdit)presentation).OnUIClose();
        }

        /// <summary>
        /// The plugin gets the same UIClosingEventArgs type that IsUIClosingCancled reads, so a
        /// cancel set by the plugin can be seen there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginUIClosing(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnUIClosing((UIClosingEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUIClosingCancled(object args)
        {
            // Reads the property under its spelling Cancled.
            return ((UIClosingEventArgs)args).Cancled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateMultiSubmitDataSet()
        {
            // Returns whatever WSSynCaller.CreateMultiSubmitDS builds, typed as object.
            return WSSynCaller.CreateMultiSubmitDS();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallValidateFields(object adapterField)
        {
            // Returns the ValidateFields result of the adapter field unchanged.
            return ((IAdapterField)adapterField).ValidateFields();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ToByteValue(object value)
        {
            // Convert.ToByte turns null into 0, the string "12" into 12 and 300 into an
            // OverflowException. It rounds fractions to the nearest even value on ties, so 2.5
            // becomes 2 and 3.5 becomes 4.
            return Convert.ToByte(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadRefSourceDetailIDValue(object resultGrid, object columnName)
        {
            // The column name is cast to string, so a null name passes on as null while a
            // non-string value throws InvalidCastException.
            return ((AdapterResultGrid)resultGrid).GetRefSourceDetailIDValue((string)columnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBillRelationSrcHeader(int iBillRelationID)
        {
            // Takes the bill relation id as a plain int and returns the header lookup untyped.
            return BizObjHelper.GetBillRelationSrcHeader(iBillRelationID);
        }

        /// <summary>
        /// Lets the presentation add to the SourceBillFilterArgs; GetSourceBillMoreCriteria then
        /// reads what was added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSetSourceBillFilterMore(object presentation, object args)
        {
            ((PresentationEdit)presentation).SetSourceBillFilterMore((SourceBillFilterArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSourceBillMoreCriteria(object args)
        {
            // MoreCriteria is returned untyped from the same args object.
            return ((SourceBillFilterArgs)args).MoreCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFieldEditorValue(object adapterField, object fieldName)
        {
            // Reads one editor value by field name through the IAdapterField interface.
            return ((IAdapterField)adapterField).GetEditorValue((string)fieldName);
        }

        /// <summary>
        /// Shares the PromptParmsNeedArgs type with CallPluginRefSourcePageParmsNeed, so one args
        /// object can pass through both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnRefSourcePageParmsNeed(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnRefSourcePageParmsNeed((PromptParmsNeedArgs)args);
        }

        /// <summary>
        /// Adds to the PromptReturn event with +=. Adding the same handler twice makes it run
        /// twice, and no helper here removes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptReturnHandler(object promptForm, object handler)
        {
            ((ITSPromptForm)promptForm).PromptReturn += (PromptReturnEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryPresentationOf(object uiQuery)
        {
            // Returns QueryPresentation untyped; CallSetRelationSrcHeaderData casts such a value
            // to PresentationRefSourceQuery.
            return ((UIQuery)uiQuery).QueryPresentation;
        }

        /// <summary>
        /// The DataView is cast, not copied, so the query receives the caller's view object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSetRelationSrcHeaderData(object refSourceQuery, object dataView)
        {
            ((PresentationRefSourceQuery)refSourceQuery).SetRelationSrcHeaderData((DataView)dataView);
        }

        /// <summary>
        /// Calls the plugin's OnPromptParmsNeed with the same args type the presentation receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginRefSourcePageParmsNeed(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnPromptParmsNeed((PromptParmsNeedArgs)args);
        }

        /// <summary>
        /// Invoke runs every handler in a multicast delegate in order; a null handler throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeNeedDataPermission(object handler, object sender, object args)
        {
            ((UINeedDataPermissionEventHandler)handler).Invoke(sender, (UINeedDataPermissionEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBillRelationSrcDetail(int iBillRelationID)
        {
            // The detail lookup uses the same int relation id as ReadBillRelationSrcHeader.
            return BizObjHelper.GetBillRelationSrcDetail(iBillRelationID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptSelectedDataRow(object args)
        {
            // SelectedDataRow is read from the prompt return args.
            return ((PromptReturnArgs)args).SelectedDataRow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPromptDTMultiSelect(object args)
        {
            // DTMultiSelect is handed back untyped alongside SelectedDataRow.
            return ((PromptReturnArgs)args).DTMultiSelect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRefPageBillRelationID(object args)
        {
            // BillRelationID is read from the reference page return args as an int.
            return ((UIRefPageReturnArgs)args).BillRelationID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRefPageSourceBDBillClassID(object args)
        {
            // SourceBDBillClassID is read the same way.
            return ((UIRefPageReturnArgs)args).SourceBDBillClassID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte GetRefPageSourceRedBillType(object args)
        {
            // SourceRedBillType is a byte and is returned without widening.
            return ((UIRefPageReturnArgs)args).SourceRedBillType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRefPageRelationSrcHeader(object args)
        {
            // RelationSrcHeader is returned untyped.
            return ((UIRefPageReturnArgs)args).RelationSrcHeader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRefPageRelationSrcDetail(object args)
        {
            // RelationSrcDetail is returned untyped.
            return ((UIRefPageReturnArgs)args).RelationSrcDetail;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRefPageHeaderReturn(object args)
        {
            // HeaderReturn is returned untyped.
            return ((UIRefPageReturnArgs)args).HeaderReturn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRefPageDetailReturn(object args)
        {
            // DetailReturn is returned untyped.
            return ((UIRefPageReturnArgs)args).DetailReturn;
        }

        /// <summary>
        /// Takes the plugin's PlgUIRefPageReturnArgs, not the UIRefPageReturnArgs read by the
        /// getters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginUIRefPageReturn(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnUIRefPageReturn((Plugin.PlgUIRefPageReturnArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPlgUIRefPageReturnHandled(object args)
        {
            // Handled is read from the plugin reference page args.
            return ((Plugin.PlgUIRefPageReturnArgs)args).Handled;
        }

        /// <summary>
        /// Routes UIRefPageReturnArgs to the presentation's OnUIRefPageReturn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnUIRefPageReturn(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnUIRefPageReturn((UIRefPageReturnArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveSystemType(object typeName)
        {
            // Both System.Data and CYSAREX.Data.Contants are imported and each offers a DbType.
            // The full name is needed because an unqualified DbType would be ambiguous.
            return CYSAREX.Data.Contants.DbType.GetSystemType((string)typeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal StringToDecimal(object value)
        {
            // The value must be a string or null; null yields 0. A boxed number throws
            // InvalidCastException, unlike ToDecimalValue. Parsing follows the current culture, so
            // "1,5" can read as 1.5 or 15.
            return Convert.ToDecimal((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRefPageReturnChildIndex(object args)
        {
            // ReturnChildIndex is read as an int.
            return ((UIRefPageReturnArgs)args).ReturnChildIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            // InternalDataCollectionBase is the base of the DataRow, DataColumn and DataTable
            // collections, so this accepts any of them.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            // Current is only valid after MoveEnumeratorNext has returned true.
            return ((IEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowColumnValue(object row, object column)
        {
            // The DataRow indexer returns DBNull.Value, not null, for an empty field. It throws if
            // the column belongs to another table.
            return ((DataRow)row)[(DataColumn)column];
        }

        /// <summary>
        /// Writes the value uncast, so any conversion is left to the adapter field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteFieldEditorValue(object adapterField, object fieldName, object value)
        {
            ((IAdapterField)adapterField).SetEditorValue((string)fieldName, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchFieldEditor(object adapterField, object fieldName)
        {
            // Returns the editor for the field name untyped; CallFirePromptReturn4NCodeOrList
            // casts such a value to ITSEditor.
            return ((IAdapterField)adapterField).GetEditor((string)fieldName);
        }

        /// <summary>
        /// Calls FirePromptReturn4NCodeOrList on the editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallFirePromptReturn4NCodeOrList(object editor)
        {
            ((ITSEditor)editor).FirePromptReturn4NCodeOrList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object enumerator)
        {
            // Returns false once the collection is exhausted; GetEnumeratorCurrent must not be
            // called after that.
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// A value that does not implement IDisposable throws InvalidCastException, and null throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Passes the read-only flag for one editor by field name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyFieldEditorReadOnly(object adapterField, object fieldName, bool bReadOnly)
        {
            ((IAdapterField)adapterField).SetEditorReadOnly((string)fieldName, bReadOnly);
        }

        /// <summary>
        /// Recalculates the named column's expression across all rows of the adapter result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCalColumnExpressionAllRows(object adapterResult, object columnName)
        {
            ((IAdapterResult)adapterResult).CalColumnExpressionAllRows((string)columnName);
        }

        /// <summary>
        /// Calls the plugin's OnTargetParmsNeed with BillGenTargetParmNeedArgs, the type
        /// CallOnRefTargetPageParmsNeed also uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginBillGenTargetParmNeed(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnTargetParmsNeed((BillGenTargetParmNeedArgs)args);
        }

        /// <summary>
        /// Hands UIRefPageReturnArgs to the presentation's OnRefTargetPageConfig.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnRefTargetPageConfig(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnRefTargetPageConfig((UIRefPageReturnArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadResultDataSource(object adapterResult)
        {
            // Returns ReadDataSource untyped.
            return ((IAdapterResult)adapterResult).ReadDataSource();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object dataView)
        {
            // Table is the DataTable behind the view, not a filtered copy.
            return ((DataView)dataView).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimalValue(object value)
        {
            // Convert.ToDecimal accepts any convertible value, and null yields 0.
            return Convert.ToDecimal(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DecimalEquals(decimal left, decimal right)
        {
            // Decimal equality compares values, not scale, so 1.0 and 1.00 are equal.
            return left == right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringContains(object text, object part)
        {
            // The match is ordinal and case-sensitive. An empty part always matches, and a null
            // part throws ArgumentNullException.
            return ((string)text).Contains((string)part);
        }

        /// <summary>
        /// Routes the target page args to the presentation's OnRefTargetPageParmsNeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnRefTargetPageParmsNeed(object presentation, object args)
        {
            ((PresentationEdit)presentation).OnRefTargetPageParmsNeed((BillGenTargetParmNeedArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTargetPageParms(object args)
        {
            // PageParms is returned untyped.
            return ((BillGenTargetParmNeedArgs)args).PageParms;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTargetPageType(object args)
        {
            // TargetPageType is read as an int.
            return ((BillGenTargetParmNeedArgs)args).TargetPageType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenMainPage(object pageApp)
        {
            // Casts the app to IPageApp before passing it to RequestPage.ShowMainPage.
            RequestPage.ShowMainPage((IPageApp)pageApp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBillEditPresentation(object uiBill)
        {
            // EditPresentation is returned untyped.
            return ((UIBill)uiBill).EditPresentation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdapterButtonOf(object presentation)
        {
            // AdapterButton is returned untyped; ApplyButtonChecked casts it to IAdapterButton.
            return ((PresentationEdit)presentation).AdapterButton;
        }

        /// <summary>
        /// Sets the checked state of one button by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyButtonChecked(object adapterButton, object buttonName, bool bChecked)
        {
            ((IAdapterButton)adapterButton).SetButtonChecked((string)buttonName, bChecked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QueryResultGridHasError(object presentationQuery)
        {
            // Returns ResultGridHasError unchanged.
            return ((PresentationQuery)presentationQuery).ResultGridHasError();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseIntValue(object text)
        {
            // int.Parse throws ArgumentNullException for null, FormatException for "12.0" and
            // OverflowException for "3000000000".
            return int.Parse((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenReport(object reportArgs)
        {
            // Casts the args to RequestReportArgs before passing them to RequestReport.ShowReport.
            RequestReport.ShowReport((RequestReportArgs)reportArgs);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallQueryReportArgs(object presentationQuery, enRequestReportActionType actionType, int value)
        {
            // Forwards the action type and value to drf and returns its result untyped.
            return ((PresentationQuery)presentationQuery).drf(actionType, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryPageTitle(object presentationQuery)
        {
            // PageTitle is returned untyped.
            return ((PresentationQuery)presentationQuery).PageTitle;
        }

        /// <summary>
        /// DataTableCollection.Add throws if the table already belongs to another DataSet or its
        /// name is taken. A table from CopyTable is not yet in any set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableToCollection(object tables, object table)
        {
            ((DataTableCollection)tables).Add((DataTable)table);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableName(object table)
        {
            // TableName is returned untyped.
            return ((DataTable)table).TableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyTable(object table)
        {
            // DataTable.Copy duplicates both the structure and the rows into a new table.
            return ((DataTable)table).Copy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWinFunctionResult()
        {
            // Returns the WinFunction.euy result untyped.
            return WinFunction.euy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UnZipText(object text)
        {
            // The text is cast to string before CommonFuntion.UnZip, so a non-string throws
            // InvalidCastException.
            return CommonFuntion.UnZip((string)text);
        }

        /// <summary>
        /// Sets FaxInfo on the report args, a class instance shared with later report helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyFaxInfo(object reportArgs, object faxInfo)
        {
            ((RequestReportArgs)reportArgs).FaxInfo = (FaxInfo)faxInfo;
        }

        /// <summary>
        /// Stores the row on the AmbassadorInfo; a non-row value throws before assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyAmbassadorMTRecordDR(object ambassadorInfo, object row)
        {
            ((AmbassadorInfo)ambassadorInfo).MTRecordDR = (DataRow)row;
        }

        /// <summary>
        /// Attaches the AmbassadorInfo to the report args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyAmbassadorInfo(object reportArgs, object ambassadorInfo)
        {
            ((RequestReportArgs)reportArgs).AmbassadorInfo = (AmbassadorInfo)ambassadorInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadReportTemplate(object adapterButton)
        {
            // Returns GetReportTemplate untyped.
            return ((IAdapterButton)adapterButton).GetReportTemplate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallWinFunctionCheck(object first, int value, object second)
        {
            // Passes its three arguments to WinFunction.evf in the same order and returns its
            // bool.
            return WinFunction.evf(first, value, second);
        }

        /// <summary>
        /// Sets HideEditButton on the report args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyHideEditButton(object reportArgs, bool hide)
        {
            ((RequestReportArgs)reportArgs).HideEditButton = hide;
        }

        /// <summary>
        /// Hands the prepared report args to the presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnRequestReportArgsReady(object presentation, object reportArgs)
        {
            ((PresentationEdit)presentation).OnRequestReportArgsReady((RequestReportArgs)reportArgs);
        }

        /// <summary>
        /// Hands the same report args type to the plugin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginRequestReportArgs(object pluginEdit, object reportArgs)
        {
            ((Plugin.PluginEdit)pluginEdit).OnRequestReportArgs((RequestReportArgs)reportArgs);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBillPrintForbidden(long lBDBillNo, int iBDBillClassID)
        {
            // Passes the bill number and class id unchanged to BizObjHelper.GetBillPrintForbid.
            return BizObjHelper.GetBillPrintForbid(lBDBillNo, iBDBillClassID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetBillPrintFlag(long lBDBillNo, int iBDBillClassID)
        {
            // Uses the same number and class id pair for BizObjHelper.ResetBillPrint.
            BizObjHelper.ResetBillPrint(lBDBillNo, iBDBillClassID);
        }

        /// <summary>
        /// Despite its name, this calls the plugin's OnBeginPrint; any EventArgs subclass passes
        /// the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePluginFirstEvent(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnBeginPrint((EventArgs)args);
        }

        /// <summary>
        /// Despite its name, this calls the plugin's OnEndPrint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePluginSecondEvent(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnEndPrint((EventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReportError(object exception)
        {
            // Any Exception subclass passes the cast to WinFunction.DealWithError.
            WinFunction.DealWithError((Exception)exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime StringToDateTime(object text)
        {
            // A null string yields DateTime.MinValue. Parsing follows the current culture.
            return Convert.ToDateTime((string)text);
        }

        /// <summary>
        /// KeyEventArgs is a class, so Handled or SuppressKeyPress set by the handler stays visible
        /// on the args afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeKeyHandler(object handler, object sender, object args)
        {
            ((System.Windows.Forms.KeyEventHandler)handler).Invoke(sender, (System.Windows.Forms.KeyEventArgs)args);
        }

        /// <summary>
        /// Calls the plugin's OnUIPromptReturn with PromptReturnArgs, the type InvokePromptReturn
        /// also uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPluginPromptReturn(object pluginEdit, object args)
        {
            ((Plugin.PluginEdit)pluginEdit).OnUIPromptReturn((PromptReturnArgs)args);
        }

        /// <summary>
        /// Invokes every handler in the PromptReturn delegate; a null handler throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokePromptReturn(object handler, object sender, object args)
        {
            ((PromptReturnEventHandler)handler).Invoke(sender, (PromptReturnArgs)args);
        }

        /// <summary>
        /// Casts the query presentation and calls dro.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallQueryAction(object presentationQuery)
        {
            ((PresentationQuery)presentationQuery).dro();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCSTProjectDataView(object resultInfo)
        {
            // CSTProjectDataView is returned untyped.
            return ((QueryResultInfo)resultInfo).CSTProjectDataView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCSTResultDataView(object resultInfo)
        {
            // CSTResultDataView is returned untyped.
            return ((QueryResultInfo)resultInfo).CSTResultDataView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultOrderBy(object resultInfo)
        {
            // DefaultOrderBy is returned untyped.
            return ((QueryResultInfo)resultInfo).DefaultOrderBy;
        }

        /// <summary>
        /// Passes the decimal width to CSTUpdateColWidth unchanged, with the query and column name
        /// cast first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCSTUpdateColWidth(object configSeries, object presentationQuery, object columnName, decimal decWidth_rpt)
        {
            ((UIResultConfigSeries)configSeries).CSTUpdateColWidth((PresentationQuery)presentationQuery, (string)columnName, decWidth_rpt);
        }

        /// <summary>
        /// Passes the show sequence as an int with the same argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallCSTUpdateColShowSeq(object configSeries, object presentationQuery, object columnName, int iShowSeq)
        {
            ((UIResultConfigSeries)configSeries).CSTUpdateColShowSeq((PresentationQuery)presentationQuery, (string)columnName, iShowSeq);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDevConfigAllowed()
        {
            // Reads Settings.AllowDevConfig on every call, so a changed setting shows at once.
            return Settings.AllowDevConfig;
        }
    }
}
