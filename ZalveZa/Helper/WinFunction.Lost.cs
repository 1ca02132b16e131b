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
