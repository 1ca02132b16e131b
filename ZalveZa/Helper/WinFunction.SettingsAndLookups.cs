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

        /// <summary>Texts of the server's SQL error numbers; filled by whoever loads them.</summary>
        public static readonly Dictionary<int, string> SQLErrorMessages = new Dictionary<int, string>();
        /// <summary>Format texts of the numbers the DAL's SQL raises through 80000-80003 ("number|arguments"), the
        /// arguments as {0}, {1}: the texts the SQL's comments give, else the condition that raises the number.</summary>
        public static readonly Dictionary<int, string> ErrorMessages = new Dictionary<int, string>
        {
            { 60004, "发生错误：{0}" },
            { 60005, "当前客户端连接已被断开，无法继续操作。" },
            { 60175, "当前登录用户不属于系统管理员组并且没有用户管理权限，无权执行授权功能权限的操作。" },
            { 60177, "指定的系统设置项{0}不存在。" },
            { 62100, "自动编号已存在，修改失败" },
            { 63004, "当前编码存在下级编码，不允许删除当前编码。" },
            { 63039, "单据当前状态不允许更改，操作被取消。" },
            { 63076, "当前业务系统还未启动，无法开具有关单据。" },
            { 63111, "当前客户在系统中存在相关单据，无法删除！" },
            { 63190, "当前职员已经被引用，无法删除。" },
            { 63204, "表头参数代码不能在A-F范围内，且长度只能是一位。" },
            { 63209, "该参数已被公式BOM[{0}]使用，无法删除。" },
            { 63217, "当前编码项目是系统预定义项目，不允许修改。" },
            { 63218, "当前编码项目是系统预定义项目，不允许修改。" },
            { 63219, "当前编码项目相关编码不为空，不允许删除。" },
            { 63220, "编码项目类型不存在，操作被取消。" },
            { 63241, "该附件已审核，无法删除！" },
            { 63248, "当前编码已审核，不允许修改。" },
            { 63249, "当前编码已禁用，不允许修改。" },
            { 63250, "当前编码已审核，不允许删除。" },
            { 63251, "该项已审核。" },
            { 63252, "该项已禁用。" },
            { 63253, "当前编码未审核，不允许反审核。" },
            { 63254, "当前编码没有被禁用，不能反禁用。" },
            { 63265, "公式BOM[{0}]不满足其约束条件：{1}" },
            { 63308, "该报表模板名称已存在！" },
            { 63309, "该附件已审核，无法再审核！" },
            { 63311, "同一个参数组里不能定义相同的参数" },
            { 63312, "操作失败，必须是已审核未结单的单据才能进行行关闭" },
            { 63313, "操作失败，存在已经关闭的行" },
            { 63314, "操作失败，存在未关闭的行" },
            { 63315, "该参数组已被公式BOM所使用，不能修改" },
            { 63318, "[{0}]不允许包含字符'#'！。" },
            { 63344, "该参数为常量参数，不能添加到参数组中！" },
            { 63354, "该公式块编码已存在！" },
            { 63355, "该公式块编码已被相关参数使用！请重新输入！" },
            { 63365, "编码及名称不允许存在特殊符号“{0}”" },
            { 64045, "当前物料定义为采用批次管理，请输入批次信息。" },
            { 64047, "当前仓库已存在仓位定义，无法删除。" },
            { 64053, "当前物料没有定义批次管理，请删除输入的批次信息。" },
            { 64119, "当前仓库已被物料定义或者物料设置关联为缺省仓库，无法删除。" },
            { 64120, "当前仓库已经存在初始化库存信息，或者生成过相关的业务单据，无法删除。" },
            { 66012, "所选发票已进行结算，无法执行反审核操作。" },
            { 66112, "提交单据时未成功!请输入至少一条明细" },
            { 66144, "请从库中选择窗型。" },
            { 66163, "记录已经被锁定。{0}" },
            { 66165, "已经确认计价，不能再重新计价。" },
            { 68050, "期间库存已结账，不需要再进行库存结账。" },
            { 68051, "期间库存未结账，不需要进行库存反结账。" },
            { 68055, "上一期间库存未结账，本期间不允许进行库存结账。" },
            { 69003, "蓝字采购发票的付款金额不能大于发票的合计金额" },
            { 69004, "红字采购发票的收款金额不能大于发票的合计金额" },
            { 69008, "所选发票客户与当前应收应付单据单头客户不一致。" },
            { 69012, "蓝字销售发票的收款金额不能大于发票的合计金额" },
            { 69049, "蓝字应付费用发票的付款金额不能大于发票的合计金额" },
            { 69050, "红字应付费用发票的收款金额不能大于发票的合计金额" },
            { 69051, "收款单的收款金额（本位币）必须与所有明细的实收金额（本位币）合计相等。" },
            { 69201, "实付金额与未付款/未核销金额方向不一致。" },
            { 69204, "付款单退款金额不能大与付款单的金额" },
            { 69206, "付款单退款金额不能大与付款单的金额" },
            { 69226, "期初{0}的核销金额不能大于{0}金额" },
            { 69239, "本单据是通过应收款转销生成，只能在应收款转销的界面上反转销！" },
            { 69240, "本单据是通过应付款转销生成，只能在应付款转销的界面上反转销！" },
            { 72001, "借贷金额必须且只能输入一个。" },
            { 72012, "借贷方本位币金额与借贷方金额必须不为0。" },
            { 90001, "单价不能低于原单价。" },
        };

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
