/*
 * Adapts untyped references to the query page's concrete types: each helper takes plain object
 * arguments, casts them to the business object, adapter, data view, argument or parameter type it
 * needs, and reads one member, writes one member or makes one call. The helpers hold no state and
 * impose no call order of their own, so any sequencing comes from the caller. Most use a direct
 * cast, so an argument of the wrong type throws InvalidCastException, and a null argument throws
 * NullReferenceException at the member access that follows. Every helper is marked NoInlining, so
 * the JIT keeps each as its own call frame. A few helpers cast nothing: the login user, the clock,
 * the row cap and the report template lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.ReportPreview;
using ZalveZa.BizObj;
using ZalveZa.Helper;
using ZalveZa.Constants;
using ZalveZa.BaseForm;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Common;
using ZalveZa.AppConfig;
using ZalveZa.Plugin;

namespace ZalveZa.Presentation
{
    #region

    /// <summary>
    /// Each member has an explicit integer, so casting between int and enQueryMode maps 0 through 6
    /// exactly as listed, whatever order the members appear in; GetParmsQueryMode returns one of
    /// these from a QueryMethodParms.
    /// </summary>
    public enum enQueryMode
    {
        QueryNew = 0,  //新查询
        QueryHistory = 1, //历史查询
        QueryHomeMode = 2, // 主页面查询，首次查询
        QueryInThread = 3,
        /// <summary>Read through a view page by page (OnQueryData: ERPBizObjBase.GetPage).</summary>
        View = 4,
        /// <summary>Read by the object's stored procedure (ListPageBySP).</summary>
        StoreProcedure = 5,
        /// <summary>Read while the grid scrolls (TSDataPageRetrieve.Retrieve).</summary>
        ScrolPaging = 6,
    }

    #endregion

    public partial class PresentationQuery
    {
        #region biz object settings

        /// <summary>
        /// Each getter in this region casts to ERPBizObjBase and reads one property at the time of
        /// the call, holding no copy, so a later change on the business object shows up on the next
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHideEditImageColumn(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).HideEditImageColumn;
        }

        /// <summary>
        /// The insert, update and delete MISPType values are separate int properties, returned here
        /// without any check of their range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMISPTypeInsert(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).MISPType_Insert;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMISPTypeUpdate(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).MISPType_Update;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMISPTypeDelete(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).MISPType_Delete;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDataGridAllowEmpty(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DataGridAllowEmpty;
        }

        /// <summary>
        /// Add, delete and update permission for the grid are three independent flags, so a caller
        /// needs one call per action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDataGridAllowAdd(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DataGridAllowAdd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDataGridAllowDelete(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DataGridAllowDelete;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDataGridAllowUpdate(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DataGridAllowUpdate;
        }

        /// <summary>
        /// The twelve getters from here to GetDGUpdateCanceled form a grid of Add, Delete and
        /// Update crossed with VersionDone, Approved, Completed and Canceled, one bool per pair,
        /// each read with its own call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGAddVersionDone(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGAdd_VersionDone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGDeleteVersionDone(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGDelete_VersionDone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGUpdateVersionDone(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGUpdate_VersionDone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGAddApproved(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGAdd_Approved;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGDeleteApproved(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGDelete_Approved;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGUpdateApproved(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGUpdate_Approved;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGAddCompleted(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGAdd_Completed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGDeleteCompleted(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGDelete_Completed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGUpdateCompleted(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGUpdate_Completed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGAddCanceled(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGAdd_Canceled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGDeleteCanceled(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGDelete_Canceled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDGUpdateCanceled(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGUpdate_Canceled;
        }

        /// <summary>
        /// The field value is handed back as object, so the caller has to cast it to whatever type
        /// the property holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDGInputValidateField(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGInputValidateField;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDGSumLineStyle(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGSumLineStyle;
        }

        /// <summary>
        /// The int is returned unchanged; this helper gives no meaning to zero or nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDGForbidQuickFilter(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGForbidQuickFilter;
        }

        /// <summary>
        /// Typed as object like GetDGInputValidateField, so the caller casts it to the column name
        /// type it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDGRowSeqColumnName(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).DGRowSeqColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHideAddButton(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).HideAddButton;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHidePreviewButton(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).HidePreviewButton;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHideQueryButton(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).HideQueryButton;
        }

        /// <summary>
        /// Unlike the getters around it, this one calls a method on the business object, so any
        /// work that method does runs again on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeBizObjListPageBySPParmTable(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).MakeListPageBySPParmTable();
        }

        /// <summary>
        /// QueryBySP, QuerySPType and the parameter table from MakeBizObjListPageBySPParmTable are
        /// read by separate calls; no one helper fetches them together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetQueryFromLastPage(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).QueryFromLastPage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetQueryBySP(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).QueryBySP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsSelectAllFields(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).IsSelectAllFields;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQuerySPType(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).QuerySPType;
        }

        /// <summary>
        /// The direct cast runs before the assignment, so a non-DataView throws and leaves
        /// QueryResult unchanged, while null casts cleanly and is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQueryResult(object bizObj, object result)
        {
            ((ERPBizObjBase)bizObj).QueryResult = (DataView)result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBizObjSelectType(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).SelectType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetTryCache(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).TryCache;
        }

        /// <summary>
        /// Reads back the DataView that SetQueryResult stores, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryResult(object bizObj)
        {
            return ((ERPBizObjBase)bizObj).QueryResult;
        }

        /// <summary>
        /// Passes both arguments on unchanged; the flag tells BizObjHelper whether the template is
        /// wanted for the query page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportTemplate(int bizObjID, bool isQueryPage)
        {
            return BizObjHelper.GetReportTemplate(bizObjID, isQueryPage);
        }

        #endregion

        #region adapters

        /// <summary>
        /// The result-adapter helpers cast to IAdapterResult; the init arguments must be an
        /// IAdapterResultInitArgs or the cast throws before Init runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitAdapterResult(object adapter, object args)
        {
            ((IAdapterResult)adapter).Init((IAdapterResultInitArgs)args);
        }

        /// <summary>
        /// BeforeRefreshResult and AfterRefreshResult are separate calls; if the caller throws
        /// between them, nothing here makes the After call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeforeRefreshResult(object adapter)
        {
            ((IAdapterResult)adapter).BeforeRefreshResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AfterRefreshResult(object adapter)
        {
            ((IAdapterResult)adapter).AfterRefreshResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateGridColumn(object adapter, object args)
        {
            ((IAdapterResult)adapter).CreateGridColumn((IAdapterResultCreateColumnArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitAdapterButton(object adapter, object args)
        {
            ((IAdapterButton)adapter).Init((IAdapterButtonInitArgs)args);
        }

        /// <summary>
        /// The button list arrives as object and is cast to string, so only a string or null gets
        /// through to CreateButtonAuto.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateButtonAuto(object adapter, object buttons)
        {
            ((IAdapterButton)adapter).CreateButtonAuto((string)buttons);
        }

        /// <summary>
        /// Uses += on ButtonClick, so each call adds the handler once more; nothing here removes
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddButtonClickHandler(object adapter, object handler)
        {
            ((IAdapterButton)adapter).ButtonClick += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseButtonVisible(object adapter, bool value)
        {
            ((IAdapterButton)adapter).CloseButtonVisible = value;
        }

        /// <summary>
        /// IERPButton is cast separately from IAdapterButton, so this works on the button objects
        /// themselves, not on the adapter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetButtonName(object button)
        {
            return ((IERPButton)button).Name;
        }

        /// <summary>
        /// GetIsAutoUsed, CancelIsAutoUsed and SaveIsAutoUsed all go through IAdapterCriteria;
        /// SaveIsAutoUsed passes its bool on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoUsed(object criteria)
        {
            return ((IAdapterCriteria)criteria).IsAutoUsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CancelIsAutoUsed(object criteria)
        {
            ((IAdapterCriteria)criteria).CanCelIsAutoUsed();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveIsAutoUsed(object criteria, bool isAutoUsed)
        {
            ((IAdapterCriteria)criteria).SaveIsAutoUsed(isAutoUsed);
        }

        /// <summary>
        /// The table must be a DataTable and the page retriever a TSDataPageRetrieve; the bool is
        /// passed on as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateSourceTable(object pageRetrieve, object table, bool value)
        {
            ((TSDataPageRetrieve)pageRetrieve).UpdateSourceTable((DataTable)table, value);
        }

        #endregion

        #region data views

        /// <summary>
        /// Setting RowFilter changes which rows the view exposes, so any Count from GetViewCount or
        /// index used with GetViewRow is valid only for the filter in force when it was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object view, object filter)
        {
            ((DataView)view).RowFilter = (string)filter;
        }

        /// <summary>
        /// Returns the view's current filter expression as object, so the caller can keep it and
        /// restore it later through SetRowFilter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowFilter(object view)
        {
            return ((DataView)view).RowFilter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object view)
        {
            return ((DataView)view).Count;
        }

        /// <summary>
        /// The DataView indexer takes positions from 0 to Count minus 1 in the view's filtered and
        /// sorted order; an index outside that range throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewRow(object view, int index)
        {
            return ((DataView)view)[index];
        }

        /// <summary>
        /// ToTable builds a new DataTable from the rows the view shows, in view order, so later
        /// edits to the copy do not reach the source table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object view)
        {
            return ((DataView)view).ToTable();
        }

        /// <summary>
        /// Enumerating a DataView yields DataRowView items, which is what GetRowViewValue,
        /// SetRowViewValue and GetDataRow cast to; step it with EnumeratorMoveNext and read
        /// GetEnumeratorCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object view)
        {
            return ((DataView)view).GetEnumerator();
        }

        /// <summary>
        /// The column name is cast to string and used as the DataRowView key; an unknown column or
        /// a value the column type cannot take throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowViewValue(object rowView, object columnName, object value)
        {
            ((DataRowView)rowView)[(string)columnName] = value;
        }

        /// <summary>
        /// A database null comes back as DBNull.Value, not null; ToBoolean throws on it, so check
        /// before converting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView)rowView)[(string)columnName];
        }

        /// <summary>
        /// Gives the underlying DataRow, so later reads go to the row itself rather than through
        /// the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        /// <summary>
        /// DataTable.DefaultView returns the same DataView every time for a given table, so a
        /// filter set on it through SetRowFilter is seen by every user of that default view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object table)
        {
            return ((DataTable)table).DefaultView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Takes the collection from GetColumns and a name cast to string; use it before
        /// GetRowViewValue or SetRowViewValue to avoid throwing on a missing column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsColumn(object columns, object columnName)
        {
            return ((DataColumnCollection)columns).Contains((string)columnName);
        }

        /// <summary>
        /// Current is only meaningful after EnumeratorMoveNext has returned true; read before the
        /// first move or after the end it does not yield a row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// Returns false once the enumeration is past its last item, which is the stop condition
        /// for a loop built on these helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Each clear helper needs the exact generic type: a Dictionary&lt;string, object&gt;
        /// passed to ClearTableDictionary fails the cast. Clear empties the dictionary in place, so
        /// every holder of that same instance then sees it empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearTableDictionary(object dictionary)
        {
            ((Dictionary<string, DataTable>)dictionary).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearBoolDictionary(object dictionary)
        {
            ((Dictionary<string, bool>)dictionary).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringDictionary(object dictionary)
        {
            ((Dictionary<string, string>)dictionary).Clear();
        }

        /// <summary>
        /// Only the count is read; the int values themselves are never touched here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetIntDictionaryCount(object dictionary)
        {
            return ((Dictionary<string, int>)dictionary).Count;
        }

        #endregion

        #region general helpers

        /// <summary>
        /// The target must implement IDisposable or the cast throws; the helper does not check
        /// whether it was already disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        /// <summary>
        /// Takes the same three error parts that QueryMethodParms and DBActionExecOutParms carry,
        /// so their getters below can feed it directly; the description is cast to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseDBReturn(int errorDataBase, enDataProxyError errorDataProxy, object errorDescription)
        {
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, (string)errorDescription);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLoginUserID()
        {
            return Settings.LoginUserID;
        }

        /// <summary>
        /// Both arguments pass to string.Format as given; for example "{0} of {1}" with 3 and 10
        /// gives "3 of 10", a null argument is printed as empty text, and a null format throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        /// <summary>
        /// Convert.ToBoolean gives false for null, reads "True" or "false" text without regard to
        /// case, and gives true for any nonzero number; DBNull.Value or other text throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBoolean(object value)
        {
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// A non-string argument fails the cast and throws; null passes the cast and counts as
        /// empty, so this returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// The argument must be a string array; null elements are treated as empty, so { "a", null,
        /// "b" } gives "ab", while a null array throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// DateTime.Now is local time; compare it only with other local values in IsEarlier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The comparison uses ticks alone and ignores Kind; for example 09:00 local against 10:00
        /// UTC returns true with no time-zone adjustment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEarlier(DateTime first, DateTime second)
        {
            return first < second;
        }

        /// <summary>
        /// The row cap comes from WinFunction on each call, so a change to it there is seen the
        /// next time this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQueryMaxRows()
        {
            return WinFunction.TSQueryMaxRows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowNormalMessage(object message)
        {
            WinFunction.ShowNormalMessage((string)message);
        }

        #endregion

        #region presentation and plugin calls

        /// <summary>
        /// These helpers let a caller that holds the page only as object run PerformQuery members;
        /// the target must be a PresentationQuery or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokePerformAction(object presentation, object actionName)
        {
            ((PresentationQuery)presentation).PerformAction((string)actionName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeOnPerformQuery(object presentation, object args)
        {
            ((PresentationQuery)presentation).OnPerformQuery((PerformQueryEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeOnGetQuerySelectOrSPType(object presentation, object args)
        {
            ((PresentationQuery)presentation).OnGetQuerySelectOrSPType((GetQuerySelectOrSPTypeEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeOnUIQueryPartlyShowMsg(object presentation, object args)
        {
            ((PresentationQuery)presentation).OnUIQueryPartlyShowMsg((UIQueryPartlyShowMsgEventArgs)args);
        }

        /// <summary>
        /// Returns the page's own parameter table as object, separate from
        /// MakeBizObjListPageBySPParmTable, which asks the business object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeMakeListPageBySPParmTable(object presentation)
        {
            return ((PresentationQuery)presentation).MakeListPageBySPParmTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeOnUIResultBinded(object presentation, object args)
        {
            ((PresentationQuery)presentation).OnUIResultBinded((EventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeOnQueryData(object presentation, object parms)
        {
            ((PresentationQuery)presentation).OnQueryData((QueryMethodParms)parms);
        }

        /// <summary>
        /// The handler is cast to QueryInThreadEventHandler and invoked directly on the calling
        /// thread; a null handler throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeQueryInThread(object handler, object args)
        {
            ((QueryInThreadEventHandler)handler).Invoke((QueryInThreadEventArgs)args);
        }

        /// <summary>
        /// Raise the plugin event first, then read SPInParmTable from the same args object with
        /// GetSPInParmTable to pick up whatever the plugin left there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePluginMakeListPageBySPParmTable(object plugin, object args)
        {
            ((PluginQuery)plugin).OnMakeListPageBySPParmTable((MakeListPageBySPParmTableEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSPInParmTable(object args)
        {
            return ((MakeListPageBySPParmTableEventArgs)args).SPInParmTable;
        }

        /// <summary>
        /// Follows the same pattern: after the plugin runs, GetBeforeQueryFieldsCriteria and
        /// GetBeforeQueryGridCriteria read the criteria back from the same args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePluginBeforeQuery(object plugin, object args)
        {
            ((PluginQuery)plugin).OnBeforeQuery((BeforeQueryEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBeforeQueryFieldsCriteria(object args)
        {
            return ((BeforeQueryEventArgs)args).FieldsCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBeforeQueryGridCriteria(object args)
        {
            return ((BeforeQueryEventArgs)args).GridCriteria;
        }

        /// <summary>
        /// The PerformQueryEventArgs getters expose fields criteria, grid criteria and the page
        /// target; the three page values are read separately and nothing here checks them against
        /// each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPerformFieldsCriteria(object args)
        {
            return ((PerformQueryEventArgs)args).FieldsCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPerformGridCriteria(object args)
        {
            return ((PerformQueryEventArgs)args).GridCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPerformToPageIndex(object args)
        {
            return ((PerformQueryEventArgs)args).ToPageIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetPerformToFirstPage(object args)
        {
            return ((PerformQueryEventArgs)args).ToFirstPage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetPerformToLastPage(object args)
        {
            return ((PerformQueryEventArgs)args).ToLastPage;
        }

        /// <summary>
        /// Read after InvokeOnGetQuerySelectOrSPType so the args carry what that handler set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArgsSPType(object args)
        {
            return ((GetQuerySelectOrSPTypeEventArgs)args).SPType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArgsSelectType(object args)
        {
            return ((GetQuerySelectOrSPTypeEventArgs)args).SelectType;
        }

        #endregion

        #region query method parms

        /// <summary>
        /// The parms getters and setters cast to QueryMethodParms; the setters for SelectResult and
        /// QueryBySPOut cast the value to DataView, so a non-DataView throws before it is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsSelectResult(object parms)
        {
            return ((QueryMethodParms)parms).SelectResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmsSelectResult(object parms, object result)
        {
            ((QueryMethodParms)parms).SelectResult = (DataView)result;
        }

        /// <summary>
        /// ErrorDataBase, ErrorDataProxy and ErrorDescription are read and written one field at a
        /// time, so a caller copying an error has to move all three to keep them consistent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParmsErrorDataBase(object parms)
        {
            return ((QueryMethodParms)parms).ErrorDataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmsErrorDataBase(object parms, int value)
        {
            ((QueryMethodParms)parms).ErrorDataBase = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enDataProxyError GetParmsErrorDataProxy(object parms)
        {
            return ((QueryMethodParms)parms).ErrorDataProxy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmsErrorDataProxy(object parms, enDataProxyError value)
        {
            ((QueryMethodParms)parms).ErrorDataProxy = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsErrorDescription(object parms)
        {
            return ((QueryMethodParms)parms).ErrorDescription;
        }

        /// <summary>
        /// The description is cast to string before assignment; null is allowed and stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmsErrorDescription(object parms, object value)
        {
            ((QueryMethodParms)parms).ErrorDescription = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsQueryBySPOut(object parms)
        {
            return ((QueryMethodParms)parms).QueryBySPOut;
        }

        /// <summary>
        /// Kept apart from SelectResult: this setter writes QueryBySPOut only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParmsQueryBySPOut(object parms, object value)
        {
            ((QueryMethodParms)parms).QueryBySPOut = (DataView)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsPKey(object parms)
        {
            return ((QueryMethodParms)parms).PKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParmsTotalRecordCount(object parms)
        {
            return ((QueryMethodParms)parms).TotalRecordCount;
        }

        /// <summary>
        /// IsHandled is only read here; nothing in these helpers sets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetParmsIsHandled(object parms)
        {
            return ((QueryMethodParms)parms).IsHandled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enQueryMode GetParmsQueryMode(object parms)
        {
            return ((QueryMethodParms)parms).QueryMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParmsSPType(object parms)
        {
            return ((QueryMethodParms)parms).SPType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsQueryBySPParm(object parms)
        {
            return ((QueryMethodParms)parms).QueryBySPParm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParmsSelectType(object parms)
        {
            return ((QueryMethodParms)parms).SelectType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsSelectFields(object parms)
        {
            return ((QueryMethodParms)parms).SelectFields;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsGridCriteria(object parms)
        {
            return ((QueryMethodParms)parms).GridCriteria;
        }

        /// <summary>
        /// BuildFieldsCriteria and FieldsCriteria are separate members, read with separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetParmsBuildFieldsCriteria(object parms)
        {
            return ((QueryMethodParms)parms).BuildFieldsCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsFieldsCriteria(object parms)
        {
            return ((QueryMethodParms)parms).FieldsCriteria;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParmsOrderBy(object parms)
        {
            return ((QueryMethodParms)parms).OrderBy;
        }

        #endregion

        #region db action out parms

        /// <summary>
        /// The out-parameter getters read the same error triple as the QueryMethodParms ones, so
        /// their results can go straight to ParseDBReturn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOutErrorDataBase(object outParms)
        {
            return ((DBActionExecOutParms)outParms).ErrorDataBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enDataProxyError GetOutErrorDataProxy(object outParms)
        {
            return ((DBActionExecOutParms)outParms).ErrorDataProxy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOutErrorDescription(object outParms)
        {
            return ((DBActionExecOutParms)outParms).ErrorDescription;
        }

        /// <summary>
        /// OutDV comes back as object; cast it to DataView before using the view helpers above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOutDV(object outParms)
        {
            return ((DBActionExecOutParms)outParms).OutDV;
        }

        #endregion
    }
}
