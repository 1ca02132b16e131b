/*
 * Gathers static one-line helpers for the query presentation, each forwarding a single call,
 * property read or property write to another object: the shared WinFunction routines, plugins,
 * adapters, event argument objects, and ADO.NET tables, rows and columns. None of the helpers
 * holds state, so each result comes straight from the object passed in or the static routine
 * called. Some work together on the same objects, such as BeginRowEdit, SetRowValue and EndRowEdit
 * on one row, or RemoveTable, SetTableName and AddTable on one table collection. The data getters
 * and setters on GetCriteriaProjectDataEventArgs let a caller read the views, then replace them so
 * later readers of those args see the new ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Plugin;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// PresentationQuery 的摘要描述。
    /// </summary>
    public partial class PresentationQuery
    {
        /// <summary>
        /// Passes the database error code, proxy error value, message and failing row index
        /// unchanged to WinFunction.ParseDBReturn; nothing is returned, so any reaction to the
        /// error happens inside that routine.
        /// </summary>
        internal static void ReportDBReturn(int errorDataBase, enDataProxyError errorDataProxy, string message, int errorRowIndex)
        {
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, message, errorRowIndex);
        }

        /// <summary>
        /// Returns the ButtonAction carried by the error args typed as object, so the caller must
        /// cast it to the type it expects.
        /// </summary>
        internal static object GetButtonAction(PerformDBActionErrorEventArgs args)
        {
            return args.ButtonAction;
        }

        /// <summary>
        /// Every plugin forwarder here dereferences its plugin argument directly, so a null plugin
        /// throws NullReferenceException instead of being skipped.
        /// </summary>
        internal static void PluginAfterPerformDBAction(PluginQuery plugin, AfterPerformDBActionEventArgs args)
        {
            plugin.OnAfterPerformDBAction(args);
        }

        internal static void PluginButtonCustomAction(PluginQuery plugin, ButtonCustomActionEventArgs args)
        {
            plugin.OnButtonCustomAction(args);
        }

        /// <summary>
        /// Asks the query itself whether its input changed; ResultInputChanged asks the same
        /// question of an adapter result instead.
        /// </summary>
        internal static bool QueryInputChanged(PresentationQuery query)
        {
            return query.IsInputChanged();
        }

        /// <summary>
        /// Returns the DialogResult chosen in the shared confirm box; defaultButton only picks
        /// which button starts focused.
        /// </summary>
        internal static DialogResult ConfirmMessage(string message, MessageBoxDefaultButton defaultButton)
        {
            return WinFunction.ShowConfirmMessage(message, defaultButton);
        }

        internal static bool ResultInputChanged(IAdapterResult result)
        {
            return result.IsInputChanged();
        }

        internal static void CloseQueryUI(PresentationQuery query)
        {
            query.OnUIClose();
        }

        internal static void PluginUIClosing(PluginQuery plugin, UIClosingEventArgs args)
        {
            plugin.OnUIClosing(args);
        }

        /// <summary>
        /// Reads the Cancled flag, so it reflects only what handlers that already received these
        /// args, such as PluginUIClosing, have set.
        /// </summary>
        internal static bool IsClosingCanceled(UIClosingEventArgs args)
        {
            return args.Cancled;
        }

        internal static void ChangeResultStatusByParent(IAdapterResult result, string status)
        {
            result.ChangeStatusByParent(status);
        }

        internal static bool ResultGridHasError(IAdapterResult result)
        {
            return result.GridHasError();
        }

        /// <summary>
        /// Returns the DataSet from WSSynCaller.CreateMultiSubmitDS typed as object.
        /// </summary>
        internal static object CreateMultiSubmitDataSet()
        {
            return ZalveZa.Data.WSSynCaller.CreateMultiSubmitDS();
        }

        /// <summary>
        /// Sets a flag on the retrieve args; it has an effect only where those args are read later.
        /// </summary>
        internal static void SetReportNeedUpdate(TSRetrieveArgsExt args, bool value)
        {
            args.ReportNeedUpdate = value;
        }

        internal static void SetQueryFromReport(TSRetrieveArgsExt args, bool value)
        {
            args.QueryFromReport = value;
        }

        internal static object ReadResultDataSource(IAdapterResult result)
        {
            return result.ReadDataSource();
        }

        /// <summary>
        /// Uses int.Parse, which allows surrounding whitespace and a sign, so " -42 " gives -42,
        /// but throws FormatException for non-numeric text, OverflowException beyond Int32 range
        /// such as "2147483648", and ArgumentNullException for null.
        /// </summary>
        internal static int ParseInteger(string text)
        {
            return int.Parse(text);
        }

        internal static void ShowRequestReport(RequestReportArgs args)
        {
            ZalveZa.BaseType.RequestReport.ShowReport(args);
        }

        internal static bool IsQueryAggregate(ERPBizObjBase bizObj)
        {
            return bizObj.QueryAggregate;
        }

        /// <summary>
        /// DataTable.DataSet is null when the table belongs to no DataSet, so callers must check
        /// before using the result.
        /// </summary>
        internal static DataSet GetTableDataSet(DataTable table)
        {
            return table.DataSet;
        }

        /// <summary>
        /// DataTableCollection.Remove throws ArgumentException when the table is not in this
        /// collection.
        /// </summary>
        internal static void RemoveTable(DataTableCollection tables, DataTable table)
        {
            tables.Remove(table);
        }

        /// <summary>
        /// Renaming a table that sits in a DataSet throws DuplicateNameException if another table
        /// there already has the name.
        /// </summary>
        internal static void SetTableName(DataTable table, string tableName)
        {
            table.TableName = tableName;
        }

        /// <summary>
        /// Add throws ArgumentException when the table already belongs to a DataSet and
        /// DuplicateNameException when the name is taken in this collection.
        /// </summary>
        internal static void AddTable(DataTableCollection tables, DataTable table)
        {
            tables.Add(table);
        }

        internal static string GetTableName(DataTable table)
        {
            return table.TableName;
        }

        /// <summary>
        /// Copy returns a new table with the same schema and rows that belongs to no DataSet, so it
        /// can be added to another collection.
        /// </summary>
        internal static DataTable CopyTable(DataTable table)
        {
            return table.Copy();
        }

        internal static object GetSharedReportObject()
        {
            return WinFunction.GetSharedReportObject();
        }

        /// <summary>
        /// Returns the result of CommonFuntion.UnZip typed as object.
        /// </summary>
        internal static object UnZipText(string text)
        {
            return CommonFuntion.UnZip(text);
        }

        internal static void SetFaxInfo(RequestReportArgs args, FaxInfo faxInfo)
        {
            args.FaxInfo = faxInfo;
        }

        internal static void SetAmbassadorInfo(RequestReportArgs args, AmbassadorInfo ambassadorInfo)
        {
            args.AmbassadorInfo = ambassadorInfo;
        }

        internal static object GetButtonReportTemplate(IAdapterButton button)
        {
            return button.GetReportTemplate();
        }

        /// <summary>
        /// Passes source, index and value to WinFunction.CheckReportRequest and returns its bool
        /// unchanged.
        /// </summary>
        internal static bool CheckReportRequest(object source, int index, object value)
        {
            return WinFunction.CheckReportRequest(source, index, value);
        }

        internal static void SetHideEditButton(RequestReportArgs args, bool value)
        {
            args.HideEditButton = value;
        }

        internal static void NotifyRequestReportArgsReady(PresentationQuery query, RequestReportArgs args)
        {
            query.OnRequestReportArgsReady(args);
        }

        internal static void PluginRequestReportArgsReady(PluginQuery plugin, RequestReportArgs args)
        {
            plugin.OnRequestReportArgsReady(args);
        }

        internal static void PluginReportRequesting(PluginQuery plugin, EventArgs args)
        {
            plugin.OnReportRequesting(args);
        }

        internal static void PluginReportRequested(PluginQuery plugin, EventArgs args)
        {
            plugin.OnReportRequested(args);
        }

        /// <summary>
        /// Returns the column's declared CLR type, for example typeof(decimal), not the type of any
        /// stored value.
        /// </summary>
        internal static Type GetColumnType(DataColumn column)
        {
            return column.DataType;
        }

        /// <summary>
        /// Returns the new column; throws DuplicateNameException if the name exists, and existing
        /// rows get DBNull in it unless a default is set later.
        /// </summary>
        internal static DataColumn AddColumn(DataColumnCollection columns, string columnName, Type dataType)
        {
            return columns.Add(columnName, dataType);
        }

        /// <summary>
        /// Opens an edit so the following SetRowValue calls go into the proposed version, with
        /// validation and change events deferred until EndRowEdit.
        /// </summary>
        internal static void BeginRowEdit(DataRow row)
        {
            row.BeginEdit();
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for a bad index, ArgumentException when the value does
        /// not fit the column type, and ReadOnlyException for a read-only column.
        /// </summary>
        internal static void SetRowValue(DataRow row, int columnIndex, object value)
        {
            row[columnIndex] = value;
        }

        /// <summary>
        /// Commits the proposed values; constraint violations held back since BeginRowEdit can
        /// surface here as exceptions.
        /// </summary>
        internal static void EndRowEdit(DataRow row)
        {
            row.EndEdit();
        }

        internal static object GetCriteriaEditorValue(IAdapterCriteria criteria, string fieldName)
        {
            return criteria.GetEditorValue(fieldName);
        }

        internal static object GetAdapterField(PresentationEdit edit)
        {
            return edit.AdapterField;
        }

        internal static object GetFieldEditorValue(IAdapterField field, string fieldName)
        {
            return field.GetEditorValue(fieldName);
        }

        /// <summary>
        /// A null handler throws NullReferenceException; a multicast handler runs each subscriber
        /// in order with the same sender and args.
        /// </summary>
        internal static void InvokeKeyHandler(KeyEventHandler handler, object sender, KeyEventArgs args)
        {
            handler.Invoke(sender, args);
        }

        internal static object GetResultProjectDataView(QueryResultInfo info)
        {
            return info.CSTProjectDataView;
        }

        internal static object GetResultDataView(QueryResultInfo info)
        {
            return info.CSTResultDataView;
        }

        internal static object GetResultDefaultOrderBy(QueryResultInfo info)
        {
            return info.DefaultOrderBy;
        }

        /// <summary>
        /// Hands the frozen column count and the user configuration table to the result adapter,
        /// which applies both to its grid.
        /// </summary>
        internal static void ChangeGridByUserConfig(IAdapterResult result, int iFrozenColCount, DataTable config)
        {
            result.ChangeGridByUserConfig(iFrozenColCount, config);
        }

        /// <summary>
        /// The edit and series width helpers also pass the query, while CriteriaUpdateColWidth
        /// passes only the column name and width.
        /// </summary>
        internal static void EditUpdateColWidth(PresentationEdit edit, PresentationQuery query, string columnName, decimal width)
        {
            edit.UpdateColWidth(query, columnName, width);
        }

        internal static void SeriesUpdateColWidth(UIResultConfigSeries series, PresentationQuery query, string columnName, decimal decWidth_rpt)
        {
            series.CSTUpdateColWidth(query, columnName, decWidth_rpt);
        }

        internal static void CriteriaUpdateColWidth(IAdapterCriteria criteria, string columnName, decimal decWidth_rpt)
        {
            criteria.CSTUpdateColWidth(columnName, decWidth_rpt);
        }

        /// <summary>
        /// Show-sequence helpers mirror the width helpers but carry an int position instead of a
        /// decimal width.
        /// </summary>
        internal static void EditUpdateColShowSeq(PresentationEdit edit, PresentationQuery query, string columnName, int showSeq)
        {
            edit.UpdateColShowSeq(query, columnName, showSeq);
        }

        internal static void SeriesUpdateColShowSeq(UIResultConfigSeries series, PresentationQuery query, string columnName, int iShowSeq)
        {
            series.CSTUpdateColShowSeq(query, columnName, iShowSeq);
        }

        internal static void CriteriaUpdateColShowSeq(IAdapterCriteria criteria, string columnName, int iShowSeq)
        {
            criteria.CSTUpdateColShowSeq(columnName, iShowSeq);
        }

        internal static void NotifyGetCriteriaProjectData(PresentationQuery query, GetCriteriaProjectDataEventArgs args)
        {
            query.OnGetCriteriaProjectData(args);
        }

        internal static void PluginGetCriteriaProjectData(PluginQuery plugin, GetCriteriaProjectDataEventArgs args)
        {
            plugin.OnGetCriteriaProjectData(args);
        }

        /// <summary>
        /// Reads the view currently stored on the args, which may already have been replaced by a
        /// plugin or query handler.
        /// </summary>
        internal static DataView GetProjectData(GetCriteriaProjectDataEventArgs args)
        {
            return args.CSTProjectData;
        }

        internal static DataView GetCriteriaData(GetCriteriaProjectDataEventArgs args)
        {
            return args.CSTCriteriaData;
        }

        internal static DataView GetResultData(GetCriteriaProjectDataEventArgs args)
        {
            return args.CSTResultData;
        }

        internal static string GetDefaultOrderBy(GetCriteriaProjectDataEventArgs args)
        {
            return args.DefaultOrderBy;
        }

        /// <summary>
        /// Overwrites the stored view, so later readers of these args see the new one and not the
        /// previous view.
        /// </summary>
        internal static void SetProjectData(GetCriteriaProjectDataEventArgs args, DataView view)
        {
            args.CSTProjectData = view;
        }

        internal static void SetCriteriaData(GetCriteriaProjectDataEventArgs args, DataView view)
        {
            args.CSTCriteriaData = view;
        }

        internal static void SetResultData(GetCriteriaProjectDataEventArgs args, DataView view)
        {
            args.CSTResultData = view;
        }

        internal static void SetDefaultOrderBy(GetCriteriaProjectDataEventArgs args, string orderBy)
        {
            args.DefaultOrderBy = orderBy;
        }

        internal static void NotifyGetSupplierCriteriaProjectData(PresentationQuery query, GetSupplierCriteriaProjectDataEventArgs args)
        {
            query.OnGetSupplierCriteriaProjectData(args);
        }

        internal static void PluginGetSupplierCriteriaProjectData(PluginQuery plugin, GetSupplierCriteriaProjectDataEventArgs args)
        {
            plugin.OnGetSupplierCriteriaProjectData(args);
        }

        /// <summary>
        /// Reads and writes only the supplier view on the supplier args; the other views live on
        /// GetCriteriaProjectDataEventArgs.
        /// </summary>
        internal static DataView GetSupplierCriteria(GetSupplierCriteriaProjectDataEventArgs args)
        {
            return args.SupplierCriteria;
        }

        internal static void SetSupplierCriteria(GetSupplierCriteriaProjectDataEventArgs args, DataView view)
        {
            args.SupplierCriteria = view;
        }

        /// <summary>
        /// Returns null when the control has no context menu.
        /// </summary>
        internal static ContextMenuStrip GetContextMenu(Control control)
        {
            return control.ContextMenuStrip;
        }

        internal static void RaiseRequestDevMenu(object sender, RequestDevMenuEventArgs args)
        {
            WinFunction.RaiseRequestDevMenuEvent(sender, args);
        }

        /// <summary>
        /// Returns the menu supplied through the args typed as object, or whatever value the raised
        /// event left there.
        /// </summary>
        internal static object GetDevMenu(RequestDevMenuEventArgs args)
        {
            return args.ContextMenuStrip;
        }

        /// <summary>
        /// Replaces any existing menu; passing null removes the control's context menu.
        /// </summary>
        internal static void SetContextMenu(Control control, ContextMenuStrip menu)
        {
            control.ContextMenuStrip = menu;
        }

        internal static void ResetSharedReportObject()
        {
            WinFunction.ResetSharedReportObject();
        }

        /// <summary>
        /// Each call adds one more subscription with +=, so subscribing the same handler twice
        /// makes it run twice per page close; no helper here removes it.
        /// </summary>
        internal static void SubscribeClosePage(IPageApp pageApp, EventHandler handler)
        {
            pageApp.SWClosePage += handler;
        }

        internal static void SetTemplatePresentation(IReportTemplateConfig config, object presentation)
        {
            config.Presentation = presentation;
        }

        internal static void SetButtonReportTemplates(AdapterButtonBase button, DataTable templates)
        {
            button.RebuildReportButtons(templates);
        }

        /// <summary>
        /// Returns whatever WinFunction.HasRightReportTemplates gives for the templates table and
        /// key, typed as object.
        /// </summary>
        internal static object GetRightReportTemplates(DataTable templates, string key)
        {
            return WinFunction.HasRightReportTemplates(templates, key);
        }

        /// <summary>
        /// Raises the template generation event through RequestReport with the given args; any
        /// result comes back through those args.
        /// </summary>
        internal static void RaiseGenReportTemplate(RequestReportArgs args)
        {
            ZalveZa.BaseType.RequestReport.RaiseGenReportTemplateEvent(args);
        }
    }
}
