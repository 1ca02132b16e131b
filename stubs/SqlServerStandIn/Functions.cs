// A stand-in for SQL Server built-ins that SQLite lacks: T-SQL '+' (number or string by the operands'
// types), POWER, ISNUMERIC, object names for OBJECT_ID, and datetime conversion; registered with SQLite.
// Also the database's own functions the queries call (dbo.FN_BDNCode_PY, dbo.FN_DateFormat,
// dbo.FN_BDReportTemplate_SetName; Engine writes
// dbo.FN_MM_ItemCompany_GetQty / _GetSndQty as subqueries).
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Functions
    {
        static bool done;
        internal static void Register()
        {
            if (done) return;
            done = true;
            SqliteFunction.RegisterFunction(typeof(AddFn));
            SqliteFunction.RegisterFunction(typeof(PowerFn));
            SqliteFunction.RegisterFunction(typeof(IsNumericFn));
            SqliteFunction.RegisterFunction(typeof(ObjNameFn));
            SqliteFunction.RegisterFunction(typeof(DateTimeFn));
            SqliteFunction.RegisterFunction(typeof(DateLitFn));
            SqliteFunction.RegisterFunction(typeof(PatIndexFn));
            SqliteFunction.RegisterFunction(typeof(PinyinFn));
            SqliteFunction.RegisterFunction(typeof(DateFormatFn));
            SqliteFunction.RegisterFunction(typeof(ReportTemplateNameFn));
        }

        internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly Regex DateLike = new Regex(@"^\d{4}-\d{2}-\d{2}");
        static readonly string[] DateInputs = { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy/M/d", "yyyy/M/d H:m:s" };

        internal static bool IsNumber(object v) { return v is long || v is int || v is double || v is decimal || v is short || v is byte || v is float; }

        internal static bool TryNumber(object v, out double d)
        {
            if (IsNumber(v)) { d = Convert.ToDouble(v, Inv); return true; }
            return double.TryParse(Convert.ToString(v, Inv).Trim(), NumberStyles.Float, Inv, out d);
        }

        internal static object ToDate(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, Inv);
            if (IsNumber(v)) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv)).ToString(DateFormat, Inv);
            DateTime d;
            string s = Convert.ToString(v, Inv).Trim();
            if (DateTime.TryParseExact(s, DateInputs, Inv, DateTimeStyles.None, out d) || DateTime.TryParse(s, Inv, DateTimeStyles.None, out d))
                return d.ToString(DateFormat, Inv);
            throw new FormatException("Conversion failed when converting date and/or time from character string '" + s + "'.");
        }

        // T-SQL '+': both numbers add, both strings join; a date and a number add days; a string and a
        // number add when the string reads as a number (SQL Server converts to the numeric side).
        internal static object Add(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull) return null;
            bool na = IsNumber(a), nb = IsNumber(b);
            if (na && nb)
            {
                if ((a is long || a is int) && (b is long || b is int)) return Convert.ToInt64(a) + Convert.ToInt64(b);
                return Convert.ToDouble(a, Inv) + Convert.ToDouble(b, Inv);
            }
            if (!na && !nb) return Convert.ToString(a, Inv) + Convert.ToString(b, Inv);
            object s = na ? b : a, n = na ? a : b;
            double d;
            if (DateLike.IsMatch(Convert.ToString(s, Inv)))
                return DateTime.Parse((string)ToDate(s), Inv).AddDays(Convert.ToDouble(n, Inv)).ToString(DateFormat, Inv);
            if (TryNumber(s, out d)) return d + Convert.ToDouble(n, Inv);
            throw new FormatException("Conversion failed when converting the value '" + s + "' to a number.");
        }

        [SqliteFunction(Name = "tsql_add", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class AddFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                try { return Add(args[0], args[1]); } catch (FormatException e) { return e; }
            }
        }

        [SqliteFunction(Name = "tsql_power", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class PowerFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                double a, b;
                if (!TryNumber(args[0], out a) || !TryNumber(args[1], out b)) return null;
                return Math.Pow(a, b);
            }
        }

        [SqliteFunction(Name = "tsql_isnumeric", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class IsNumericFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                double d;
                return args[0] != null && !(args[0] is DBNull) && TryNumber(args[0], out d) ? 1L : 0L;
            }
        }

        // 'tempdb..#x', 'dbo.[T]' -> '#x', 'T'
        [SqliteFunction(Name = "tsql_objname", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class ObjNameFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return null;
                string s = Convert.ToString(args[0], Inv);
                int i = s.LastIndexOf('.');
                return s.Substring(i + 1).Trim('[', ']', '"');
            }
        }

        // PATINDEX: the LIKE pattern ('%', '_', '[...]') as a regular expression; 1-based start or 0
        [SqliteFunction(Name = "tsql_patindex", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class PatIndexFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull) return null;
                string p = Convert.ToString(args[0], Inv), rx = "";
                for (int i = 0; i < p.Length; i++)
                {
                    char c = p[i];
                    if (c == '%') rx += ".*?";
                    else if (c == '_') rx += ".";
                    else if (c == '[') { int j = p.IndexOf(']', i); if (j < 0) { rx += "\\["; continue; } rx += p.Substring(i, j - i + 1); i = j; }
                    else rx += Regex.Escape(c.ToString());
                }
                if (rx.StartsWith(".*?")) rx = rx.Substring(3); else rx = "^" + rx;
                var m = Regex.Match(Convert.ToString(args[1], Inv), rx + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return m.Success ? (long)m.Index + 1 : 0L;
            }
        }

        [SqliteFunction(Name = "tsql_datetime", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class DateTimeFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                try { return ToDate(args[0]); } catch (FormatException e) { return e; }
            }
        }

        // (value, x): x as a datetime in the stored form where the value is a datetime, else x as it stands
        [SqliteFunction(Name = "tsql_datelit", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class DateLitFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                try { return args[0] is string && DateLike.IsMatch((string)args[0]) ? ToDate(args[1]) : args[1]; } catch (FormatException) { return args[1]; }
            }
        }

        // dbo.FN_BDNCode_PY, the database's code-from-name function: each GB2312 level-1 Chinese character
        // becomes its pinyin initial (by the GB2312 sections A..Z), every other character stays as it is.
        [SqliteFunction(Name = "tsql_fn_bdncode_py", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class PinyinFn : SqliteFunction
        {
            static readonly int[] Starts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
                0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
            const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return null;
                var gb = System.Text.Encoding.GetEncoding(936);
                var sb = new System.Text.StringBuilder();
                foreach (char c in Convert.ToString(args[0], Inv))
                {
                    byte[] b = c < 128 ? null : gb.GetBytes(c.ToString());
                    int code = b != null && b.Length == 2 ? b[0] * 256 + b[1] : 0;
                    int i = Array.FindLastIndex(Starts, x => x <= code);
                    sb.Append(i >= 0 && i < Letters.Length ? Letters[i] : c);
                }
                return sb.ToString();
            }
        }

        // dbo.FN_DateFormat(date, pattern), the database's date formatting: the date written by the .NET-style
        // pattern its callers give ('yyyy-MM': year and month); a null date gives null.
        [SqliteFunction(Name = "tsql_fn_dateformat", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class DateFormatFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object d;
                try { d = ToDate(args[0]); } catch (FormatException e) { return e; }
                if (d == null || args[1] == null || args[1] is DBNull) return null;
                return DateTime.Parse((string)d, Inv).ToString(Convert.ToString(args[1], Inv), Inv);
            }
        }

        // dbo.FN_BDReportTemplate_SetName(BizObjID, ReportInfoName, IsQueryPage), the name a report (BDReportInfo) gives
        // the template it is applied as on a page (DALBDReportTemplate.InsertFromInfo, UpdateByInfo, UpdateTemplateName):
        // the report's name as it stands, whatever the page, so that the page's preview button shows the report by the
        // name the user gave it, and DALBDReportInfo.CheckNameExist finds a template of another report by that name.
        [SqliteFunction(Name = "tsql_fn_bdreporttemplate_setname", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class ReportTemplateNameFn : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[1] is DBNull ? null : args[1];
            }
        }
    }
}
