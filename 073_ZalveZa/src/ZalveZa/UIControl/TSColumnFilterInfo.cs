/*
 * Builds an SQL-style condition fragment for one grid column from filter settings held in this
 * object. Callers set the mode, the compare operators, the values or the value list through the
 * properties, then call BuildFilterString. That method reads the column's value type to decide
 * quoting and the shape of the result. ColumnName picks the field name in this order: a temporary
 * override from the string overload, then the column's DataPropertyName, then the stored name. The
 * static helpers at the end cast their object arguments to concrete types and call the matching
 * string or Convert member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    //==================================================================================================
    //       c l a s s   T S C o l u m n F i l t e r I n f o
    //
    //   1 ,列字滤器条件
    //   2 ,每个表格列集成此对象，以达到客制化的需求
    //==================================================================================================
    public partial class TSColumnFilterInfo
    {
        //======================
        // 声明内部 变数，属性
        //======================
        #region 声明内部变数，属性
        private enFilterMode filterMode;
        private enTextMode textMode;
        private enNumberMode numberMode;
        private enDateMode dateMode;
        /// <summary>
        /// Read only in Special mode. A value of Non leaves that half of the condition out; any
        /// higher value makes it active.
        /// </summary>
        private enCompareMode compareFirst;
        private enCompareMode compareSecond;
        /// <summary>
        /// These pair with compareFirst and compareSecond. They start as "", so an active
        /// comparison with no value set still produces a quoted empty value.
        /// </summary>
        private string valueFirst;
        private string valueSecond;
        /// <summary>
        /// Used only in List mode. Each entry is trimmed. A blank entry adds a null or empty test
        /// instead of a value. For date columns, an entry is a year, a year-month pair or a full
        /// date.
        /// </summary>
        private List<string> valueList;
        /// <summary>
        /// Joins the two Special comparisons with " and " when true, otherwise with " or ". The
        /// constructor sets it to true.
        /// </summary>
        private bool isAnd;
        private string columnName;
        /// <summary>
        /// The override name and its switch are set only while BuildFilterString(string) runs. That
        /// overload resets them in its finally block.
        /// </summary>
        private string fieldNameExt;
        private bool useFieldNameExt;
        private enMaxMinType maxMinType;
        private enMaxItemType maxItemType;
        private int maxItemCount;
        /// <summary>
        /// Supplies the value type and DataPropertyName. ColumnType and ColumnName both fall back
        /// to other values when this is null.
        /// </summary>
        private TSDataGridViewTextBoxColumn column;

        /// <summary>
        /// Text is returned both for a null column and for any value type other than Number or
        /// DateTime. NeedsQuotes relies on this, so only Number columns get unquoted values.
        /// </summary>
        public enType ColumnType
        {
            get
            {
                if (this.column == null)
                {
                    return enType.Text;
                }
                switch (GetValueType(this.column))
                {
                    case enTSTextBoxValueType.Number:
                        return enType.Number;
                    case enTSTextBoxValueType.DateTime:
                        return enType.Date;
                    default:
                        return enType.Text;
                }
            }
        }
        public enFilterMode FilterMode
        {
            get
            {
                return this.filterMode;
            }
            set
            {
                this.filterMode = value;
            }
        }
        public enTextMode TextMode
        {
            get
            {
                return this.textMode;
            }
            set
            {
                this.textMode = value;
            }
        }
        public enNumberMode NumberMode
        {
            get
            {
                return this.numberMode;
            }
            set
            {
                this.numberMode = value;
            }
        }
        public enDateMode DateMode
        {
            get
            {
                return this.dateMode;
            }
            set
            {
                this.dateMode = value;
            }
        }
        public enCompareMode CompareFirst
        {
            get
            {
                return this.compareFirst;
            }
            set
            {
                this.compareFirst = value;
            }
        }
        public enCompareMode CompareSecond
        {
            get
            {
                return this.compareSecond;
            }
            set
            {
                this.compareSecond = value;
            }
        }
        public string ValueFirst
        {
            get
            {
                return this.valueFirst;
            }
            set
            {
                this.valueFirst = value;
            }
        }
        public string ValueSecond
        {
            get
            {
                return this.valueSecond;
            }
            set
            {
                this.valueSecond = value;
            }
        }
        public List<string> ValueList
        {
            get
            {
                return this.valueList;
            }
            set
            {
                this.valueList = value;
            }
        }
        public bool IsAnd
        {
            get
            {
                return this.isAnd;
            }
            set
            {
                this.isAnd = value;
            }
        }
        /// <summary>
        /// The override wins only when the switch is on and the name is not whitespace. Otherwise
        /// the bound column's DataPropertyName is used, and the stored columnName applies only when
        /// there is no column.
        /// </summary>
        public string ColumnName
        {
            get
            {
                if (this.useFieldNameExt && !IsBlank(this.fieldNameExt))
                {
                    return this.fieldNameExt;
                }
                if (this.column == null)
                {
                    return this.columnName;
                }
                return (string)GetDataPropertyName(this.column);
            }
        }
        public enMaxMinType MaxMinType
        {
            get
            {
                return this.maxMinType;
            }
            set
            {
                this.maxMinType = value;
            }
        }
        public enMaxItemType MaxItemType
        {
            get
            {
                return this.maxItemType;
            }
            set
            {
                this.maxItemType = value;
            }
        }
        public int MaxItemCount
        {
            get
            {
                return this.maxItemCount;
            }
            set
            {
                this.maxItemCount = value;
            }
        }
        #endregion
        //======================
        // c l a s s   t o r .
        //======================
        #region  c l a s s   t o r .
        internal TSColumnFilterInfo(TSDataGridViewTextBoxColumn column)
        {
            // Strings start as empty rather than null, so the concatenation and quoting code never
            // sees null values from an unset filter.
            this.valueFirst = "";
            this.valueSecond = "";
            this.isAnd = true;
            this.columnName = "";
            this.fieldNameExt = string.Empty;
            cet(this);
            this.column = column;
        }
        #endregion
        //======================
        // 项目 讯息
        //======================
        #region 项目讯息
        public enum enType
        {
            //按照讯息类型来分
            Text = 0,
            Number = 1,
            Date = 2
        }
        //选择滤器模式
        public enum enFilterMode
        {
            /// <summary>
            /// Normal and None are aliases of Non, so all three compare equal. BuildFilterString
            /// returns "" for them and also for ResetAll, because only Special and List produce
            /// text.
            /// </summary>
            Non = 0,
            Special = 1,
            List = 2,
            ResetAll = 3,
            Normal = Non,
            // The no-filter mode as the process project's result tests it.
            None = Non
        }
        //Text 的条件
        public enum enTextMode
        {
            Non = 0,
            Equal = 1,
            NotEqual = 2,
            Start = 3,
            End = 4,
            Include = 5,
            NotInclude = 6,
            Custom = 7
        }
        //Number 的条件
        public enum enNumberMode
        {
            Non = 0,
            Equal = 1,
            NotEqual = 2,
            More = 3,
            MoreAndEqual = 4,
            Less = 5,
            LessAndEqual = 6,
            Between = 7,
            MaxTen = 8,
            MoreThanAvg = 9,
            LessThanAvg = 10,
            Custom = 11
        }
        //Date 的条件
        public enum enDateMode
        {
            Non = 0,
            Equal = 1,
            More = 2,
            MoreAndEqual = 3,
            Less = 4,
            LessAndEqual = 5,
            Between = 6,
            Tomorrow = 7,
            Today = 8,
            Yesterday = 9,
            NextWeek = 10,
            ThisWeek = 11,
            LastWeek = 12,
            NextMonth = 13,
            ThisMonth = 14,
            LastMonth = 15,
            NextQuarter = 16,
            ThisQuarter = 17,
            LastQuarter = 18,
            Quarter1 = 19,
            Quarter2 = 20,
            Quarter3 = 21,
            Quarter4 = 22,
            Month01 = 23,
            Month02 = 24,
            Month03 = 25,
            Month04 = 26,
            Month05 = 27,
            Month06 = 28,
            Month07 = 29,
            Month08 = 30,
            Month09 = 31,
            Month10 = 32,
            Month11 = 33,
            Month12 = 34,
            Custom = 35
        }
        //文字/数值/时间 共通比较条件
        public enum enCompareMode
        {
            /// <summary>
            /// BuildFilterString treats any value above Non as active. Start through NotInclude
            /// rely on like patterns, and those get % wildcards only for quoted (non-number)
            /// columns.
            /// </summary>
            Non = 0,
            Equal = 1,
            NotEqual = 2,
            More = 3,
            MoreAndEqual = 4,
            Less = 5,
            LessAndEqual = 6,
            Start = 7,
            NotStart = 8,
            End = 9,
            NotEnd = 10,
            Include = 11,
            NotInclude = 12
        }
        //最大/最小值 项目
        public enum enMaxMinType
        {
            Max = 0,
            Min = 1
        }
        //最大存取项目的方式，是以数字方式，还是以%百分比方式
        public enum enMaxItemType
        {
            Item = 0,
            Percent = 1
        }
        #endregion
        //==========================
        // S t r i n g   提供SQL 条件字串
        //==========================
        #region  S t r i n g   提供SQL 条件字串
        public string BuildFilterString()
        {
            // Example in Special mode on a Number column named Qty: first Equal with "5", second
            // Less with "9", IsAnd true. The result is Qty=5 and Qty<9. The Special result is not
            // wrapped in parentheses, while List results are.
            string pt = "";
            if (this.FilterMode == enFilterMode.Special)
            {
                if (this.CompareFirst > enCompareMode.Non)
                {
                    pt = this.BuildCompare(this.CompareFirst, this.ValueFirst);
                }
                // When the first comparison is inactive, pt is still "", so the second condition
                // is added without a leading connector.
                if (this.CompareSecond > enCompareMode.Non)
                {
                    string second = this.BuildCompare(this.CompareSecond, this.ValueSecond);
                    pt = (string)ConcatThree(pt, IsEqualString(pt, "") ? "" : (this.IsAnd ? " and " : " or "), second);
                }
                return pt;
            }
            // Non and its aliases, and ResetAll, fall through to here and yield an empty string.
            if (this.FilterMode != enFilterMode.List)
            {
                return pt;
            }
            // Date columns in List mode become OR-joined ranges rather than an in() list, because
            // a date value of Y, Y-M or a full date covers a span of time.
            if (GetValueType(this.column) == enTSTextBoxValueType.DateTime)
            {
                // An empty or missing list returns "" without parentheses, so callers can test for
                // an empty result.
                if (this.valueList == null || GetListCount(this.valueList) <= 0)
                {
                    return pt;
                }
                bool hasBlank = false;
                int count = GetListCount(this.valueList);
                for (int i = 0; i < count; i++)
                {
                    string value = (string)TrimValue(this.valueList[i]);
                    if (IsEqualString(value, ""))
                    {
                        hasBlank = true;
                        continue;
                    }
                    DateTime from;
                    DateTime to;
                    // With no dash the entry is a year. "Y" gives the range from Y-01-01 up to but
                    // not including (Y+1)-01-01.
                    if (IndexOfString(value, "-") < 0)
                    {
                        int year = ToInt(value);
                        from = new DateTime(year, 1, 1);
                        to = new DateTime(year + 1, 1, 1);
                    }
                    else if (IndexOfString(value, "-") == LastIndexOfString(value, "-"))
                    {
                        string[] parts = (string[])SplitString(value, new char[] { '-' });
                        from = new DateTime(ToInt(parts[0]), ToInt(parts[1]), 1);
                        to = from.AddMonths(1);
                    }
                    else
                    {
                        from = ToDate(value);
                        to = from.AddDays(1d);
                    }
                    // Each range is half-open, using >= and <. Ranges are joined with or, so rows
                    // matching any chosen period pass.
                    string range = this.BuildDateRange(from, to);
                    pt = (string)ConcatThree(pt, IsEqualString(pt, "") ? "" : " or ", range);
                }
                // The blank test is added after all ranges. A list holding only blank entries
                // yields "(Col is null)".
                if (hasBlank)
                {
                    string blank = (string)ConcatTwo(this.ColumnName, " is null");
                    pt = (string)ConcatThree(pt, IsEqualString(pt, "") ? "" : " or ", blank);
                }
                // Wrapping the whole or-chain in parentheses keeps it grouped when it is combined
                // with conditions on other columns.
                return (string)ConcatThree("(", pt, ")");
            }
            else
            {
                if (this.valueList == null || GetListCount(this.valueList) <= 0)
                {
                    return pt;
                }
                bool hasBlank = false;
                int count = GetListCount(this.valueList);
                for (int i = 0; i < count; i++)
                {
                    string value = (string)TrimValue(this.valueList[i]);
                    if (IsEqualString(value, ""))
                    {
                        hasBlank = true;
                        continue;
                    }
                    // On text and date columns the value is single-quoted with embedded quotes
                    // doubled, so O'Neil becomes 'O''Neil'. On Number columns FormatNumber leaves
                    // "1.5" bare but quotes non-numeric text, such as "abc", as 'abc'.
                    string item = this.NeedsQuotes() ? (string)ConcatThree("'", value.Replace("'", "''"), "'") : FormatNumber(value);
                    pt = (string)ConcatThree(pt, IsEqualString(pt, "") ? "" : ",", item);
                }
                // The in() list is built only when at least one entry was non-blank. Otherwise pt
                // stays "" and only the blank test can follow.
                if (IsNotEqualString(pt, ""))
                {
                    pt = (string)ConcatFour(this.ColumnName, " in(", pt, ")");
                }
                if (hasBlank)
                {
                    string blank;
                    // String columns count both null and '' as blank through isnull(col,''). Other
                    // types test only for null. Example: values "a" and " " on a String column
                    // Name give (Name in('a') or isnull(Name,'')='').
                    if (GetValueType(this.column) == enTSTextBoxValueType.String)
                    {
                        blank = (string)ConcatThree("isnull(", this.ColumnName, ",'')=''");
                    }
                    else
                    {
                        blank = (string)ConcatTwo(this.ColumnName, " is null");
                    }
                    pt = (string)ConcatThree(pt, IsEqualString(pt, "") ? "" : " or ", blank);
                }
                return (string)ConcatThree("(", pt, ")");
            }
        }
        #endregion
        /// <summary>
        /// Builds the same filter using strFieldNameExt as the field name. The finally block
        /// restores the normal name even when parsing a date list entry throws.
        /// </summary>
        public string BuildFilterString(string strFieldNameExt)
        {
            try
            {
                this.fieldNameExt = strFieldNameExt;
                this.useFieldNameExt = true;
                return this.BuildFilterString();
            }
            finally
            {
                this.useFieldNameExt = false;
                this.fieldNameExt = string.Empty;
            }
        }
        //==========================
        //       p r i v a t e
        //==========================
        #region p r i v a t e
        private string BuildDateRange(DateTime from, DateTime to)
        {
            // Produces (Col>='from' and Col<'to') using only the yyyy-MM-dd date part. Any time of
            // day carried by from or to is dropped from the text.
            return (string)ConcatArray(new string[]
            {
                "(",
                this.ColumnName,
                ">='",
                from.ToString("yyyy-MM-dd"),
                "' and ",
                this.ColumnName,
                "<'",
                to.ToString("yyyy-MM-dd"),
                "')"
            });
        }
        /// <summary>
        /// Only Number columns are left unquoted. Date columns are compared as quoted text, like
        /// text columns.
        /// </summary>
        private bool NeedsQuotes()
        {
            enType type = this.ColumnType;
            if (type == enType.Number)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Wildcards are added only in the quoted branch. For example, "ab" with both flags gives
        /// '%ab%'. A null value stays null and string.Concat treats it as empty, so the result is
        /// '' plus any wildcards. Number columns skip the wildcards and go through FormatNumber.
        /// </summary>
        private string QuoteValue(string value, bool leadingWildcard, bool trailingWildcard)
        {
            if (this.NeedsQuotes())
            {
                string escaped = value == null ? value : value.Replace("'", "''");
                value = (string)ConcatArray(new string[]
                {
                    "'",
                    leadingWildcard ? "%" : "",
                    escaped,
                    trailingWildcard ? "%" : "",
                    "'"
                });
                return value;
            }
            return FormatNumber(value);
        }
        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Float. Sign, decimal point, exponent
        /// and surrounding spaces are accepted, but thousands separators are not. So "1e3" stays
        /// bare while "1,000" becomes '1,000'. Null is returned unchanged.
        /// </summary>
        private static string FormatNumber(string value)
        {
            decimal number;
            if (value == null || decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return string.Concat("'", value.Replace("'", "''"), "'");
        }
        /// <summary>
        /// Maps each operator to column, operator text and the formatted value. Start adds a
        /// trailing %, End a leading one, and Include both, so Start with "ab" gives Name like
        /// 'ab%'. Non or an unlisted mode returns "".
        /// </summary>
        private string BuildCompare(enCompareMode mode, string value)
        {
            string pw = "";
            switch (mode)
            {
                case enCompareMode.Equal:
                    pw = (string)ConcatThree(this.ColumnName, "=", this.QuoteValue(value, false, false));
                    break;
                case enCompareMode.NotEqual:
                    pw = (string)ConcatThree(this.ColumnName, "<>", this.QuoteValue(value, false, false));
                    break;
                case enCompareMode.More:
                    pw = (string)ConcatThree(this.ColumnName, ">", this.QuoteValue(value, false, false));
                    break;
                case enCompareMode.MoreAndEqual:
                    pw = (string)ConcatThree(this.ColumnName, ">=", this.QuoteValue(value, false, false));
                    break;
                case enCompareMode.Less:
                    pw = (string)ConcatThree(this.ColumnName, "<", this.QuoteValue(value, false, false));
                    break;
                case enCompareMode.LessAndEqual:
                    pw = (string)ConcatThree(this.ColumnName, "<=", this.QuoteValue(value, false, false));
                    break;
                case enCompareMode.Start:
                    pw = (string)ConcatThree(this.ColumnName, " like ", this.QuoteValue(value, false, true));
                    break;
                case enCompareMode.NotStart:
                    pw = (string)ConcatThree(this.ColumnName, " not like ", this.QuoteValue(value, false, true));
                    break;
                case enCompareMode.End:
                    pw = (string)ConcatThree(this.ColumnName, " like ", this.QuoteValue(value, true, false));
                    break;
                case enCompareMode.NotEnd:
                    pw = (string)ConcatThree(this.ColumnName, " not like ", this.QuoteValue(value, true, false));
                    break;
                case enCompareMode.Include:
                    pw = (string)ConcatThree(this.ColumnName, " like ", this.QuoteValue(value, true, true));
                    break;
                case enCompareMode.NotInclude:
                    pw = (string)ConcatThree(this.ColumnName, " not like ", this.QuoteValue(value, true, true));
                    break;
            }
            return pw;
        }
        /// <summary>
        /// The helpers from here on take object parameters and cast them to the needed type. An
        /// argument of another type throws InvalidCastException.
        /// </summary>
        internal static enTSTextBoxValueType GetValueType(object e)
        {
            return ((TSDataGridViewTextBoxColumn)e).TSValueType;
        }
        internal static bool IsBlank(object e)
        {
            return string.IsNullOrWhiteSpace((string)e);
        }
        internal static object GetDataPropertyName(object e)
        {
            return ((DataGridViewColumn)e).DataPropertyName;
        }
        internal static object ConcatThree(object e, object g, object m)
        {
            return string.Concat((string)e, (string)g, (string)m);
        }
        internal static int GetListCount(object e)
        {
            return ((List<string>)e).Count;
        }
        internal static object TrimValue(object e)
        {
            return ((string)e).Trim();
        }
        /// <summary>
        /// The string == operator compares by value and ordinal. Two nulls compare equal, and null
        /// never equals "".
        /// </summary>
        internal static bool IsEqualString(object e, object g)
        {
            return (string)e == (string)g;
        }
        internal static int IndexOfString(object e, object g)
        {
            return ((string)e).IndexOf((string)g);
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string and throws FormatException for non-numeric
        /// text, such as a malformed year entry.
        /// </summary>
        internal static int ToInt(object e)
        {
            return Convert.ToInt32((string)e);
        }
        internal static int LastIndexOfString(object e, object g)
        {
            return ((string)e).LastIndexOf((string)g);
        }
        internal static object SplitString(object e, object g)
        {
            return ((string)e).Split((char[])g);
        }
        /// <summary>
        /// Parsing follows the current thread culture, so the accepted full-date format depends on
        /// the machine's regional settings.
        /// </summary>
        internal static DateTime ToDate(object e)
        {
            return Convert.ToDateTime((string)e);
        }
        internal static object ConcatTwo(object e, object g)
        {
            return string.Concat((string)e, (string)g);
        }
        internal static bool IsNotEqualString(object e, object g)
        {
            return (string)e != (string)g;
        }
        internal static object ConcatFour(object e, object g, object m, object o)
        {
            return string.Concat((string)e, (string)g, (string)m, (string)o);
        }
        internal static object ConcatArray(object e)
        {
            return string.Concat((string[])e);
        }
        #endregion
    }
}
