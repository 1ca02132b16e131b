/*
 * These internal static helpers each wrap a single framework, WinForms, ADO.NET, file-system or
 * FastReport call behind `object`-typed parameters. Each one casts its arguments to the concrete
 * type the call needs, makes the call, and returns the result as `object` or as a value type. A
 * result can be passed straight into another helper only if its runtime type matches that helper's
 * cast; otherwise `InvalidCastException` is thrown. The helpers keep no state of their own, so
 * they can be called in any order except where the wrapped API itself needs an order, such as
 * `MoveNext` before `Current`.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data;
using CYSAREX.Data.Base;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.ReportExt;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using System.IO;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD
{
    public partial class ReportTemplateConfig : UIBase.UIPageBase, IReportTemplateConfig
    {
        /// <summary>
        /// The cast to `UIBase.UIPageBase` runs before the assignment, so an object of any other
        /// type throws `InvalidCastException` and leaves nothing changed.
        /// </summary>
        internal static void SetDialogSizeAuto(object page, bool value)
        {
            ((UIBase.UIPageBase)page).DialogSizeAuto = value;
        }

        internal static void SetPageTitle(object page, object title)
        {
            ((UIBase.UIPageBase)page).PageTitle = (string)title;
        }

        internal static void SetVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        /// <summary>
        /// Trims every trailing character found in the array, for example "a,b,," with {','} gives
        /// "a,b". A null array trims trailing white space instead, and a null text throws
        /// `NullReferenceException`.
        /// </summary>
        internal static object TrimEndChars(object text, object chars)
        {
            return ((string)text).TrimEnd((char[])chars);
        }

        /// <summary>
        /// Compares with string `==`, which checks the characters ordinally and accepts nulls: two
        /// nulls are equal, while null and "" are not.
        /// </summary>
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static void SetSelectedTabIndex(object tabControl, int index)
        {
            ((TabControl)tabControl).SelectedIndex = index;
        }

        /// <summary>
        /// The answer comes from `PerformVerifyPermission` for the given operation code; this
        /// helper adds only the string cast.
        /// </summary>
        internal static bool VerifyHasPermission(object optCode)
        {
            return PerformVerifyPermission.VerifyHasPermissionByOptCode((string)optCode);
        }

        /// <summary>
        /// Constant result with no inputs; `AlwaysFalse` below is its counterpart.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Uses `+=`, so each call adds another subscription; calling it twice with the same
        /// handler makes the handler run twice per `UIOpenResult` event.
        /// </summary>
        internal static void AddUIOpenResultHandler(object query, object handler)
        {
            ((PresentationQuery)query).UIOpenResult += (UIOpenResultEventHandler)handler;
        }

        internal static void OpenQueryByConfig(object query)
        {
            ((PresentationQuery)query).OpenByConfig();
        }

        /// <summary>
        /// Reads `AllowDevConfig` each time it is called; nothing is cached here.
        /// </summary>
        internal static bool GetAllowDevConfig()
        {
            return AppConfig.Settings.AllowDevConfig;
        }

        /// <summary>
        /// The controls argument must be a real `Control[]`; a list or `ArrayList` fails the cast.
        /// </summary>
        internal static void CreateQueryDevConfigMenu(object query, object controls)
        {
            ((PresentationQuery)query).CreateDevConfigMenu((Control[])controls);
        }

        /// <summary>
        /// Like `AddUIOpenResultHandler`, repeated calls stack subscriptions on `UIResultBinded`.
        /// </summary>
        internal static void AddUIResultBindedHandler(object query, object handler)
        {
            ((PresentationQuery)query).UIResultBinded += (EventHandler)handler;
        }

        /// <summary>
        /// Returns the grid's data source untyped; `GetViewTable` accepts it only when it is
        /// actually a `DataView`.
        /// </summary>
        internal static object GetGridDataSource(object grid)
        {
            return ((TSDataGridView)grid).DataSource;
        }

        internal static object GetViewTable(object view)
        {
            return ((DataView)view).Table;
        }

        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        internal static bool TableColumnsContain(object columns, object name)
        {
            return ((DataColumnCollection)columns).Contains((string)name);
        }

        /// <summary>
        /// Returns a `DataRow[]` matching a `DataTable` filter expression such as "ID = 5"; a
        /// malformed expression throws.
        /// </summary>
        internal static object SelectTableRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        internal static void SetResultAdapter(object args, object adapter)
        {
            ((UIOpenResultEventArgs)args).ResultAdapter = (IAdapter.IAdapterResult)adapter;
        }

        internal static void HandleError(object exception)
        {
            WinFunction.DealWithError((Exception)exception);
        }

        internal static void CallPreShowPage(object page)
        {
            ((UIBase.UIPageBase)page).PreShowPage();
        }

        /// <summary>
        /// Unlike the other page helpers, which accept any `UIPageBase`, this one needs a
        /// `ReportTemplateConfig` because `OnPageReady` is called on that class.
        /// </summary>
        internal static void CallOnPageReady(object page, object args)
        {
            ((ReportTemplateConfig)page).OnPageReady((UIReadyEventArgs)args);
        }

        internal static DialogResult ShowPageDialog(object page)
        {
            return RequestPage.ShowDialogPage((IUI.IPageApp)page);
        }

        internal static void RunQuery(object query)
        {
            ((PresentationQuery)query).PerformQuery();
        }

        /// <summary>
        /// `CurrentRow` is null when the grid has no current cell, and passing that null on to
        /// `GetBandIndex` throws.
        /// </summary>
        internal static object GetCurrentRow(object grid)
        {
            return ((DataGridView)grid).CurrentRow;
        }

        internal static int GetBandIndex(object band)
        {
            return ((DataGridViewBand)band).Index;
        }

        /// <summary>
        /// Indexes the view in its current sort and filter order, not the table's order; an index
        /// outside 0..Count-1 throws.
        /// </summary>
        internal static object GetViewRow(object view, int index)
        {
            return ((DataView)view)[index];
        }

        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView)rowView)[(string)columnName];
        }

        /// <summary>
        /// Strict parse: "42" gives 42, while "4.2" or "abc" throws `FormatException` and null
        /// throws `ArgumentNullException`. Compare `StringToInt32`, which turns null into 0.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        /// <summary>
        /// `RowIndex` is -1 when the event comes from the column header, so callers indexing rows
        /// must guard against it.
        /// </summary>
        internal static int GetCellEventRowIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).RowIndex;
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Returns the new `DataColumn`; adding a name that already exists in the collection throws
        /// `DuplicateNameException`.
        /// </summary>
        internal static object AddTableColumn(object columns, object name, Type type)
        {
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        /// <summary>
        /// The new row has the table's schema but is not in the table until `AddTableRow` adds it
        /// to `Rows`.
        /// </summary>
        internal static object NewTableRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        internal static void SetRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static void AddTableRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        /// <summary>
        /// Marks every row `Unchanged`, so rows added just before this no longer count as added
        /// when the table's changes are examined.
        /// </summary>
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        /// <summary>
        /// `ParseDBReturnWithCount` below is the same call with an extra count argument.
        /// </summary>
        internal static void ParseDBReturn(int result, enDataProxyError error, object message)
        {
            WinFunction.ParseDBReturn(result, error, (string)message);
        }

        internal static object GetSelectedRows(object grid)
        {
            return ((DataGridView)grid).SelectedRows;
        }

        /// <summary>
        /// The collection must derive from `BaseCollection`, as `DataGridViewSelectedRowCollection`
        /// does.
        /// </summary>
        internal static int GetCollectionCount(object collection)
        {
            return ((BaseCollection)collection).Count;
        }

        internal static void ShowNormalMessage(object message)
        {
            WinFunction.ShowNormalMessage((string)message);
        }

        internal static DialogResult ShowConfirmMessage(object message)
        {
            return WinFunction.ShowConfirmMessage((string)message);
        }

        /// <summary>
        /// Enumerator helpers follow the `IEnumerator` contract: `EnumeratorMoveNext` must return
        /// true before `GetEnumeratorCurrent` is read, and an enumerator that needs it is released
        /// with `DisposeObject`.
        /// </summary>
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((BaseCollection)collection).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// Returns the object the grid row is bound to; it is null for a row with no bound item.
        /// </summary>
        internal static object GetDataBoundItem(object row)
        {
            return ((DataGridViewRow)row).DataBoundItem;
        }

        internal static bool EnumeratorMoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Counts only the rows that pass the view's current filter, not every row in the
        /// underlying table.
        /// </summary>
        internal static int GetViewCount(object view)
        {
            return ((DataView)view).Count;
        }

        /// <summary>
        /// Works for `DataRowCollection` and `DataTableCollection`, both of which derive from
        /// `InternalDataCollectionBase`.
        /// </summary>
        internal static object GetDataCollectionEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        /// <summary>
        /// An unknown column name throws `ArgumentException`; a database null comes back as
        /// `DBNull.Value`, not as null.
        /// </summary>
        internal static object GetRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// `string.Concat` treats null strings as empty, so ("a", null, "c") gives "ac".
        /// </summary>
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Under an AutoSize mode the grid computes the header height itself, so a height set
        /// through `SetColumnHeadersHeight` may not hold.
        /// </summary>
        internal static void SetColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode mode)
        {
            ((TSDataGridViewExt)grid).ColumnHeadersHeightSizeMode = mode;
        }

        internal static void SetRowHeadersVisible(object grid, bool value)
        {
            ((DataGridView)grid).RowHeadersVisible = value;
        }

        internal static void SetColumnHeadersHeight(object grid, int height)
        {
            ((TSDataGridViewExt)grid).ColumnHeadersHeight = height;
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// Matches the column's `Name`, not its header text.
        /// </summary>
        internal static bool GridColumnsContain(object columns, object name)
        {
            return ((DataGridViewColumnCollection)columns).Contains((string)name);
        }

        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        internal static object GetEnumerableEnumerator(object enumerable)
        {
            return ((IEnumerable)enumerable).GetEnumerator();
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        /// <summary>
        /// Looks the cell up by column name; a name not present in the row throws
        /// `ArgumentException`.
        /// </summary>
        internal static object GetCellByName(object cells, object columnName)
        {
            return ((DataGridViewCellCollection)cells)[(string)columnName];
        }

        internal static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// `Convert.ToBoolean`: null gives false, "True" gives true, 0 gives false, any other
        /// number gives true, and `DBNull.Value` throws `InvalidCastException`.
        /// </summary>
        internal static bool ToBoolean(object value)
        {
            return Convert.ToBoolean(value);
        }

        internal static object GetDefaultCellStyle(object band)
        {
            return ((DataGridViewBand)band).DefaultCellStyle;
        }

        /// <summary>
        /// The color helpers return fixed named colors to be applied through `SetBackColor`.
        /// </summary>
        internal static Color GetLightCoral()
        {
            return Color.LightCoral;
        }

        internal static void SetBackColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).BackColor = color;
        }

        internal static Color GetWheat()
        {
            return Color.Wheat;
        }

        internal static object GetSelectedTab(object tabControl)
        {
            return ((TabControl)tabControl).SelectedTab;
        }

        /// <summary>
        /// Uses the object overload, so non-string values go through `ToString`: ("ID=", 5) gives
        /// "ID=5".
        /// </summary>
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        internal static object GetRowFromView(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        internal static void ClosePage(object page)
        {
            ((UIBase.UIPageBase)page).Close();
        }

        /// <summary>
        /// `DateTime.Parse` uses the current culture, so the same text can parse differently on
        /// machines with different regional settings.
        /// </summary>
        internal static DateTime ParseDateTime(object text)
        {
            return DateTime.Parse((string)text);
        }

        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// `Convert.ToInt32` rounds half to even: 2.5 gives 2 and 3.5 gives 4. Null gives 0, and
        /// `DBNull.Value` throws.
        /// </summary>
        internal static int ToInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// `WriteReportWithTime` below uses `Helper.WriteReport` instead of `WriteReportWithCheck`
        /// with the same arguments.
        /// </summary>
        internal static object WriteReportWithCheck(object fileName, DateTime time, object data, object version)
        {
            return ReportExt.Helper.WriteReportWithCheck((string)fileName, time, (byte[])data, (string)version);
        }

        /// <summary>
        /// Convert-based: null gives 0, "abc" throws `FormatException`.
        /// </summary>
        internal static int StringToInt32(object text)
        {
            return Convert.ToInt32((string)text);
        }

        /// <summary>
        /// Instance `Equals`, so a null first argument throws `NullReferenceException`, unlike
        /// `StringEquals`.
        /// </summary>
        internal static bool StringEqualsTo(object text, object other)
        {
            return ((string)text).Equals((string)other);
        }

        internal static void OpenReportDesigner(object fileName, int templateId, bool isNew, int bizObjId)
        {
            ReportExt.Helper.OpenDesigner((string)fileName, templateId, isNew, bizObjId);
        }

        /// <summary>
        /// 0 gives false and any other value gives true.
        /// </summary>
        internal static bool IntToBoolean(int value)
        {
            return Convert.ToBoolean(value);
        }

        internal static object GetReportDirectory()
        {
            return ReportExt.Helper.GetReportDirectory();
        }

        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// If the second part is rooted it replaces the first: ("C:\rep", "a.frx") gives
        /// "C:\rep\a.frx", while ("C:\rep", "D:\x.frx") gives "D:\x.frx".
        /// </summary>
        internal static object CombinePath(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        /// <summary>
        /// Returns false, rather than throwing, for null, invalid or inaccessible paths.
        /// </summary>
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        internal static DateTime GetLastWriteTime(object path)
        {
            return File.GetLastWriteTime((string)path);
        }

        /// <summary>
        /// Strictly later; equal times return false.
        /// </summary>
        internal static bool IsLater(DateTime first, DateTime second)
        {
            return first > second;
        }

        internal static object WriteReportWithTime(object fileName, DateTime time, object data, object version)
        {
            return ReportExt.Helper.WriteReport((string)fileName, time, (byte[])data, (string)version);
        }

        internal static object BuildQueryReportArgs(object query, enRequestReportActionType actionType, int templateId, object row)
        {
            return ((PresentationQuery)query).BuildReportArgs(actionType, templateId, (DataRow)row);
        }

        internal static object BuildEditReportArgs(object edit, enRequestReportActionType actionType, int templateId, object row)
        {
            return ((PresentationEdit)edit).BuildReportArgs(actionType, templateId, (DataRow)row);
        }

        internal static void UpdateReportParameterDataSet(object fileName, object args)
        {
            ReportExt.Helper.UpdateReportParameterDataSet((string)fileName, (RequestReportArgs)args);
        }

        internal static object ZipReport(object path)
        {
            return ReportExt.Helper.Zip((string)path);
        }

        /// <summary>
        /// Forwards to this class's `UploadtReportTemplateData` after casting the data to `byte[]`.
        /// </summary>
        internal static void UploadTemplateData(int iReportTemplateID, object data)
        {
            UploadtReportTemplateData(iReportTemplateID, (byte[])data);
        }

        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        internal static void ParseDBReturnWithCount(int result, enDataProxyError error, object message, int count)
        {
            WinFunction.ParseDBReturn(result, error, (string)message, count);
        }

        /// <summary>
        /// Strict parse like `ParseInt`, but to `long`, so values beyond `int` range such as
        /// 3000000000 succeed.
        /// </summary>
        internal static long ParseLong(object text)
        {
            return long.Parse((string)text);
        }

        /// <summary>
        /// Runs the view query through `PageCommonHelper.ClientExcuteSQL` with a condition string.
        /// </summary>
        internal static object ExecuteViewQuery(int viewId, object condition)
        {
            return PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewId, (string)condition);
        }

        /// <summary>
        /// Forwards to this class's `WriteReport` with the file name and bytes.
        /// </summary>
        internal static object WriteReportData(object fileName, object data)
        {
            return WriteReport((string)fileName, (byte[])data);
        }

        internal static void OpenReportDesignerWithType(object fileName, int templateId, bool isNew, int bizObjId, int templateType)
        {
            ReportExt.Helper.OpenDesigner((string)fileName, templateId, isNew, bizObjId, templateType);
        }

        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Creates any missing parent folders and succeeds without change if the directory already
        /// exists; returns its `DirectoryInfo`.
        /// </summary>
        internal static object CreateDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        internal static void UnZipReport(object data, object path)
        {
            ReportExt.Helper.UnZip((byte[])data, (string)path);
        }

        internal static object GetConfigTable(object bizObj, object name)
        {
            return ((ERPBizObjBase)bizObj).GetConfigTable((string)name);
        }

        /// <summary>
        /// Copies only the rows visible through the view, in view order, into a new independent
        /// table.
        /// </summary>
        internal static object ViewToTable(object view)
        {
            return ((DataView)view).ToTable();
        }

        /// <summary>
        /// Two tables with the same name cannot be added to one `DataSet`; the later add throws
        /// `DuplicateNameException`.
        /// </summary>
        internal static void SetTableName(object table, object name)
        {
            ((DataTable)table).TableName = (string)name;
        }

        internal static object GetDataSetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        /// <summary>
        /// A table can belong to only one `DataSet`; adding one that already has a DataSet throws
        /// `ArgumentException`.
        /// </summary>
        internal static void AddDataSetTable(object tables, object table)
        {
            ((DataTableCollection)tables).Add((DataTable)table);
        }

        internal static void AssignTemplateType(object args, enReportTemplateType templateType)
        {
            ((RequestReportArgs)args).AssignTemplateTypeAndCreateParms(templateType);
        }

        internal static void InitArgsTableBizObj(object args)
        {
            ((RequestReportArgs)args).InitTableBizObj();
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static DialogResult ShowFormDialog(object form)
        {
            return ((TSForm)form).ShowDialog();
        }

        internal static object GetReportArgsDataSource(object args)
        {
            return ((RequestReportArgs)args).DataSource;
        }

        /// <summary>
        /// Returns the same builder, so results can be chained into further appends.
        /// </summary>
        internal static object AppendText(object builder, object text)
        {
            return ((StringBuilder)builder).Append((string)text);
        }

        internal static object GetDefaultEncoding()
        {
            // On .NET Framework this is the system's active code page rather than UTF-8.
            return Encoding.Default;
        }

        internal static object ReadToEnd(object reader)
        {
            return ((TextReader)reader).ReadToEnd();
        }

        /// <summary>
        /// Closing releases the underlying stream; the reader cannot be read again afterwards.
        /// </summary>
        internal static void CloseReader(object reader)
        {
            ((TextReader)reader).Close();
        }

        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        /// <summary>
        /// With `OrdinalIgnoreCase`, a suffix ".frx" also matches ".FRX".
        /// </summary>
        internal static bool StringEndsWith(object text, object suffix, StringComparison comparison)
        {
            return ((string)text).EndsWith((string)suffix, comparison);
        }

        /// <summary>
        /// Builds a `FastReport` report from its serialized text; text that is not a valid report
        /// throws.
        /// </summary>
        internal static object ReportFromString(object text)
        {
            return FastReport.Report.FromString((string)text);
        }

        internal static object GetReportDictionary(object report)
        {
            return ((FastReport.Report)report).Dictionary;
        }

        internal static object GetDictionaryDataSources(object dictionary)
        {
            return ((FastReport.Data.Dictionary)dictionary).DataSources;
        }

        internal static object GetCollectionBaseEnumerator(object collection)
        {
            return ((CollectionBase)collection).GetEnumerator();
        }

        /// <summary>
        /// Reads `RelateBizObjID` from a `FastReport` data source cast to `DataSourceBase`.
        /// </summary>
        internal static int GetRelateBizObjID(object dataSource)
        {
            return ((FastReport.Data.DataSourceBase)dataSource).RelateBizObjID;
        }

        /// <summary>
        /// Formats one argument into the builder: ("ID={0};", 7) appends "ID=7;".
        /// </summary>
        internal static object AppendFormatText(object builder, object format, object arg)
        {
            return ((StringBuilder)builder).AppendFormat((string)format, arg);
        }

        internal static object GetDataComponentAlias(object component)
        {
            return ((FastReport.Data.DataComponentBase)component).Alias;
        }

        /// <summary>
        /// Returns the column's nested columns, so a tree of data columns can be walked one level
        /// at a time.
        /// </summary>
        internal static object GetColumnChildren(object column)
        {
            return ((FastReport.Data.Column)column).Columns;
        }
    }
}
