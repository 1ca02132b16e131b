// Members of 071's WinFunction that its pieces use and no piece declares: the limits behind TSPromptMaxRows/
// TSQueryMaxRows/TSQueryPageRows (obfuscated names, started at their lowest allowed values), the data-type flags,
// the supplier business objects, the error-message lookups, and small column helpers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Helper
{
    public partial class WinFunction
    {
        internal static int eud = 8;
        internal static int eue = 100;
        internal static int euf = 30;

        /// <summary>The item, customer and supplier NCode classes whose prompts also search the item model or the short
        /// name (with TSPromptItemModel/TSPromptCustomerShortName/TSPromptSupplierShortName), and those two columns;
        /// set by whoever loads the prompt settings.</summary>
        internal static int etz;
        internal static int eub;
        internal static int euc;
        internal static string ety = "";
        internal static string eua = "";

        /// <summary>Folder the error dialog writes its logs into.</summary>
        internal static string eug = "";

        /// <summary>Text of the button being clicked (kept while its handler runs, for the error report).</summary>
        public static string m_sControlsHistory = "";

        /// <summary>Business objects whose query criteria a supplier login narrows to its own records; set by the login.</summary>
        public static int[] SupplierBizObjIDs = new int[0];

        /// <summary>Texts of the server's error numbers (SQL errors and the 80000+ messages); filled by whoever loads them.</summary>
        public static readonly Dictionary<int, string> SQLErrorMessages = new Dictionary<int, string>();
        public static readonly Dictionary<int, string> ErrorMessages = new Dictionary<int, string>();

        /// <summary>Text of a SQL error number, "" when it is not known (callers fall back to the number).</summary>
        public static string GetSQLErrorMessage(int errorNumber)
        {
            string text;
            return SQLErrorMessages.TryGetValue(errorNumber, out text) ? text : "";
        }

        /// <summary>Format text of a server message number, "" when it is not known.</summary>
        public static string GetErrorMessage(int errorNumber)
        {
            string text;
            return ErrorMessages.TryGetValue(errorNumber, out text) ? text : "";
        }

        /// <summary>How a value of the data type is written in a criteria: quoted (text, dates), a boolean, a date.</summary>
        public static void GetDataTypeFlags(string strDataType, out bool bNeedQuote, out bool bIsBoolean, out bool bIsDate)
        {
            enTSTextBoxValueType type = GetDataType(strDataType);
            bIsBoolean = strDataType == "t_Bool";
            bIsDate = type == enTSTextBoxValueType.DateTime;
            bNeedQuote = !bIsBoolean && type != enTSTextBoxValueType.Number;
        }

        /// <summary>Gives a control the client's default font.</summary>
        public static void SetDefaultFont(Control control)
        {
            control.Font = Control.DefaultFont;
        }

        private static enPromptButtonType GetPromptButtonType(TSDataGridViewTextBoxColumn column)
        {
            return column.PromptButtonType;
        }

        /// <summary>Sorting by the program (the grid sorts its view) or by the column itself.</summary>
        private static void SetColumnProgramSort(TSDataGridViewTextBoxColumn column, bool programmatic)
        {
            column.SortMode = programmatic ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.Automatic;
        }

        private static void OnParsePredefineDefaultValue(ParsePredefineDefaultValueEventArgs e)
        {
            ParsePredefineDefaultValueEventHandler handler = ParsePredefineDefaultValue;
            if (handler != null)
                handler(e);
        }

        public partial class AggregateFieldType
        {
            internal string fbv;
        }

        /// <summary>The prompt settings behind etz/eub/euc/ety/eua: the item NCode class (3) and its model column, as
        /// the pages that add the item model to a prompt name them (BDBatchEditNCode_d); the short-name column.</summary>
        private static void LoadPromptInfo()
        {
            etz = 3;
            ety = "ItemModel";
            eua = "ShortName";
        }

        // The prompt settings under the names the adapters use.
        public static int TSItemPromptBOID { get { return etz; } }
        public static int TSCustomerPromptBOID { get { return eub; } }
        public static int TSSupplierPromptBOID { get { return euc; } }
        public static string TSItemModelColumnName { get { return ety; } }
        public static string TSBasShortNameColumnName { get { return eua; } }
        /// <summary>Rows an input prompt's drop-down reads: the prompt row limit.</summary>
        public static int InputPromptPageSize { get { return TSPromptMaxRows; } }

        public static int LoginUserID { get { return AppConfig.Settings.LoginUserID; } }

        /// <summary>Menus, report packages and reports a supplier login is limited to; set by the login.</summary>
        public static int[] etx = new int[0];
        public static int[] SupplierLimitedPackageIDs = new int[0];
        public static int[] SupplierRptIDs = new int[0];

        /// <summary>Trace of the buttons pressed, kept while it is not empty (whoever starts a trace puts text in it).</summary>
        public static string ActionTrace = "";
        public static string gs_ActionLog { get { return ActionTrace; } set { ActionTrace = value; } }

        /// <summary>Back colours of the subtotal rows and of the grand-total row (level 9999) of an aggregated list.</summary>
        public static System.Drawing.Color AggregateRowBackColor = System.Drawing.Color.LightYellow;
        public static System.Drawing.Color AggregateTotalRowBackColor = System.Drawing.Color.Khaki;

        // The (quote, bool, date) flags of a data type, under the names the callers use.
        internal static void euk(object dataType, out bool bNeedQuote, out bool bIsBoolean, out bool bIsDate) { LoadDataTypeFormatInfoToSelf(dataType, out bNeedQuote, out bIsBoolean, out bIsDate); }
        public static void GetFieldType(string dataType, out bool bNeedQuote, out bool bIsBoolean, out bool bIsDate) { LoadDataTypeFormatInfoToSelf(dataType, out bNeedQuote, out bIsBoolean, out bIsDate); }
        public static void ParseDataType(string dataType, out bool bNeedQuote, out bool bIsBoolean, out bool bIsDate) { LoadDataTypeFormatInfoToSelf(dataType, out bNeedQuote, out bIsBoolean, out bIsDate); }
        public static void ModeMatchUpDataType(string dataType, out bool bNeedQuote, out bool bIsBoolean, out bool bIsDate) { LoadDataTypeFormatInfoToSelf(dataType, out bNeedQuote, out bIsBoolean, out bIsDate); }
        public static void GetDataTypeCategory(string dataType, out bool bNeedQuote, out bool bIsBoolean, out bool bIsDate) { LoadDataTypeFormatInfoToSelf(dataType, out bNeedQuote, out bIsBoolean, out bIsDate); }

        // A predefined value "{...}" parsed by the ParsePredefineDefaultValue handlers, under the names the callers use.
        public static void Evaluate(string expression, ref object value) { ParsePredefineValue(expression, ref value); }
        public static void GetExpressionValue(string expression, ref object value) { ParsePredefineValue(expression, ref value); }
        internal static void eur(string expression, ref object value) { ParsePredefineValue(expression, ref value); }
        // A default value as text: "{...}" parsed, anything else as it is.
        internal static object euq(object value) { return Eval(value); }
        public static object GetDefaultValue(string value) { return Eval(value); }
        public static object ConvertStrObjToVarObj(string value) { return Eval(value); }
        public static string ParseDefaultValue(string value) { return Convert.ToString(Eval(value)); }

        /// <summary>The value of a system variable "{...}" (login, date ...) standing as a prompt's source field;
        /// false when the name is not one or no handler knows it.</summary>
        public static bool TryGetSysVarValue(string name, out string value)
        {
            value = "";
            string text = name == null ? "" : name.Trim();
            if (!(text.StartsWith("{") && text.EndsWith("}")))
                return false;
            object result = null;
            ParsePredefineValue(text.Substring(1, text.Length - 2), ref result);
            if (result == null)
                return false;
            value = result.ToString();
            return true;
        }
        public static bool TryGetSystemParmValue(string name, out string value) { return TryGetSysVarValue(name, out value); }
        public static bool TryGetSystemValue(string name, out string value) { return TryGetSysVarValue(name, out value); }
        internal static bool eup(string name, out string value) { return TryGetSysVarValue(name, out value); }

        public static bool ToBoolean(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        // A server call's outcome (database error, proxy error, message, row) reported as ParseDBReturn does.
        public static void CheckDBReturn(int errorDataBase, CYSAREX.Data.Contants.enDataProxyError errorDataProxy, string errorDescription, int errorRowIndex) { ParseDBReturn(errorDataBase, errorDataProxy, errorDescription, errorRowIndex); }
        public static void ShowInformation(int errorDataBase, CYSAREX.Data.Contants.enDataProxyError errorDataProxy, string errorDescription, int errorRowIndex) { ParseDBReturn(errorDataBase, errorDataProxy, errorDescription, errorRowIndex); }
        public static void HandleException(Exception err) { DealWithError(err); }
        public static void ShowErrorInfoMessage(Exception err) { DealWithError(err); }

        /// <summary>Fills the login's SessionID and LoginName into every row of a server call's input table that has those columns.</summary>
        public static void SetLoginInfo(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                if (table.Columns.Contains("SessionID"))
                    row["SessionID"] = AppConfig.Settings.SessionID;
                if (table.Columns.Contains("LoginName"))
                    row["LoginName"] = AppConfig.Settings.LoginName;
            }
        }

        /// <summary>Copies the columns and rows of source into target (created when null, else emptied and given the missing columns).</summary>
        public static void AssignTableStructureAsDeep(DataTable source, ref DataTable target)
        {
            if (target == null)
                target = source.Clone();
            else
            {
                target.Rows.Clear();
                foreach (DataColumn column in source.Columns)
                    if (!target.Columns.Contains(column.ColumnName))
                        target.Columns.Add(column.ColumnName, column.DataType);
            }
            foreach (DataRow row in source.Rows)
                target.ImportRow(row);
        }
        internal static void euu(DataTable source, ref DataTable target) { AssignTableStructureAsDeep(source, ref target); }
        public static void CopyDataView2DataTable(DataTable source, ref DataTable target) { AssignTableStructureAsDeep(source, ref target); }
        /// <summary>The default list layout from a project's value (a table or a view of it).</summary>
        public static void GetDefaultResultConfig(object source, ref DataTable target)
        {
            DataTable table = source is DataView ? ((DataView)source).ToTable() : source as DataTable;
            if (table != null)
                AssignTableStructureAsDeep(table, ref target);
        }

        public static DataView DataTableToTSDataView(DataTable table) { return table.DefaultView; }

        /// <summary>Columns a list may freeze: the rows of the (filtered) column configuration.</summary>
        public static int GetMaxNonsystemColumns(DataView columns) { return columns.Count; }

        /// <summary>Whether the grid has a column of that name (its current row's cell can be read).</summary>
        public static bool GetCellValueFromColumnName(DataGridView grid, string columnName)
        {
            return grid.Columns.Contains(columnName);
        }

        /// <summary>The developer configuration menus are shown when the settings allow developer configuration.</summary>
        public static bool IsDevMenuEnabled() { return AppConfig.Settings.AllowDevConfig; }

        /// <summary>The report object pages share (kept between preview and print); dropped by ResetSharedReportObject.</summary>
        private static object eus;
        internal static object GetSharedReportObject() { return eus; }
        internal static void ResetSharedReportObject() { eus = null; }

        /// <summary>Pre-parse of a predefined default value; null leaves it to the ParsePredefineDefaultValue handlers.</summary>
        private static object euj() { return null; }

        // The two events' handlers under the names WinFunction.7 uses.
        private static ParsePredefineDefaultValueEventHandler euh { get { return ParsePredefineDefaultValue; } set { ParsePredefineDefaultValue = value; } }
        private static RequestDevMenuEventHandler eui { get { return devMenuEventHandler; } set { devMenuEventHandler = value; } }
    }

    /// <summary>Query texts the helpers format with their values.</summary>
    internal static class ApConstants
    {
        /// <summary>The report template of a report ({0}: ReportInfoID).</summary>
        internal const string QUY_REPORT_TABLE_BY_REPORTID = "select * from dbo.BDReportTemplate where ReportInfoID={0}";
    }

    /// <summary>The session the client's calls run under, as GetFieldEntityConfig hands it to ERP_FieldEntity_Get:
    /// the login's user and database.</summary>
    internal static class WSHelper
    {
        internal static class CurrentToken
        {
            internal static int PowerData_ID_User { get { return AppConfig.Settings.LoginUserID; } }
        }
        internal static string strConn { get { return AppConfig.Settings.DataBaseName; } }
    }

    /// <summary>Rounding of amounts, halves away from zero.</summary>
    public static class DecimalRounding
    {
        public static decimal Round2(this decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }
    }
}
