/*
 * Builds a SQL Server script that recreates report configuration rows and saves it as a file on
 * the desktop. ExportReportConfig asks BuildDeriveReportSQL for the script text. That method runs
 * BuildTableSQLScript on three select statements and joins the results. For each statement,
 * BuildTableSQLScript finds the table name with GetTableNameFromSQL, reads the rows through
 * QueryDataTable, and emits one delete followed by one insert per row. Most values pass between
 * the small static helpers as object and are cast back at each step, while m_nLogin counts the
 * insert rows produced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Globalization;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;


namespace ZalveZa.CM.CommonFunction
{
    public partial class MakeSQLConfig
    {
        /// <summary>
        /// Incremented once for every insert row BuildTableSQLScript writes and never reset in this
        /// class, so it keeps growing across exports made with the same instance.
        /// </summary>
        internal int m_nLogin;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MakeSQLConfig()
        {
            // The static module setup runs before pjw receives this instance.
            InitializeModule();
            pjw(this);
        }

        /// <summary>
        /// 首次导出时生成数据表的SQL内容
        /// </summary>
        /// <param name="ReportInfoIDs">报表顺序号</param>
        internal void ExportReportConfig(string ReportInfoIDs)
        {
            string strDataSQL = "";
            // An empty id string yields an empty script, yet the file below is still created and
            // the message still shown.
            BuildDeriveReportSQL(ReportInfoIDs, out strDataSQL);

            // The target folder is the current user's desktop directory.
            object strfoloder = GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            // The timestamp is 12 digits (yyMMddHHmmss), and "HH" is the 24-hour clock. Exports
            // made within the same second get the same name, and the older file is replaced.
            string strNowTime = GetNow().ToString("yyMMddHHmmss");
            string strfile = (string)FormatString("算料版报表配置{0}.sql", strNowTime);
            string pathfile = "";
            pathfile = (string)Concat3(strfoloder, "\\", strfile);

            // The FileStream below uses OpenOrCreate, which does not truncate, so the old file is
            // deleted first to keep stale bytes from trailing the new text.
            if (FileExists(pathfile))
            {
                DeleteFile(pathfile);
            }

            // The "unicode" encoding is UTF-16 little-endian, and StreamWriter writes its
            // byte-order mark at the start of the new stream.
            StreamWriter sr = new StreamWriter(
                new FileStream(pathfile, FileMode.OpenOrCreate, FileAccess.Write),
                (Encoding)GetEncoding("unicode"));
            WriteText(sr, strDataSQL.ToString());
            FlushWriter(sr);
            // Close runs after Flush and also releases the underlying FileStream, so the message
            // below appears only once the file is complete.
            CloseWriter(sr);

            ShowMessage("导出完成。");
        }

        /// <summary>
        /// 根据ReportInfoIDs查询并组成算料报表配置的SQL
        /// </summary>
        /// <param name="ReportInfoIDs">报表顺序号</param>
        /// <param name="strDataSQL"></param>
        public void BuildDeriveReportSQL(string ReportInfoIDs, out string strDataSQL)
        {
            StringBuilder SortTablesStr = new StringBuilder();
            string strTableNames = "";
            string strSQL = "";

            // Only an exactly empty string returns early; any other list runs all three queries.
            if (!StringNotEquals(ReportInfoIDs, ""))
            {
                strDataSQL = SortTablesStr.ToString();
                return;
            }

            // The script order is: all of BDReportInfo, then all of BDReportType, then only the
            // chosen BDReportInfo rows. Each block starts with its own delete.
            strSQL = "select * from BDReportInfo ";
            BuildTableSQLScript(strSQL, out strTableNames);
            AppendLine(SortTablesStr, strTableNames);

            strSQL = "select * from dbo.BDReportType ";
            BuildTableSQLScript(strSQL, out strTableNames);
            AppendLine(SortTablesStr, strTableNames);

            // For input "3, 7,,12" this becomes "select * from dbo.BDReportInfo where ReportInfoID
            // in (3,7,12)".
            strSQL = (string)Concat3("select * from dbo.BDReportInfo where ReportInfoID in (", JoinReportInfoIDs(ReportInfoIDs), ")");
            BuildTableSQLScript(strSQL, out strTableNames);
            AppendLine(SortTablesStr, strTableNames);

            strDataSQL = SortTablesStr.ToString();
        }

        /// <summary>
        /// Parses each non-blank piece as a 64-bit integer with the invariant culture and writes it
        /// back, so " 3, 007,,+12" becomes "3,7,12". A piece that is not an integer throws
        /// FormatException, one outside the long range throws OverflowException, and input made
        /// only of commas returns an empty string.
        /// </summary>
        private static string JoinReportInfoIDs(string ReportInfoIDs)
        {
            List<string> ids = new List<string>();
            foreach (string part in ReportInfoIDs.Split(','))
            {
                string id = part.Trim();
                if (id.Length == 0)
                {
                    continue;
                }
                ids.Add(long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// 获取表的sql脚本
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="strTableNames"></param>
        internal void BuildTableSQLScript(string strSQL, out string strTableNames)
        {
            strTableNames = "";
            StringBuilder SortTablesStr = new StringBuilder("");
            bool bTableOnly = true;
            string strDBName = "";
            // The name comes back lower-cased from GetTableNameFromSQL and is used both in the
            // identity lookup and in the insert header.
            string strTableName = GetTableNameFromSQL(strSQL, out bTableOnly, out strDBName);
            string strDataBase = "TSLMv36";

            // In syscolumns, colstat = 1 marks an identity column, and xtype 'U' limits the match
            // to user tables.
            string strIdentitySQL = "select syscolumns.name from sysobjects inner join syscolumns on sysobjects.id = syscolumns.id where sysobjects.name='{0}' and colstat=1 and sysobjects.xtype='U'";
            strIdentitySQL = (string)FormatString(strIdentitySQL, strTableName);
            DataTable dtIdentity = QueryDataTable(strDataBase, strIdentitySQL, false);

            // Quoted '*' literals are swapped to '-' so the split on '*' only hits the select
            // star, then swapped back. For "select * from dbo.BDReportInfo where ReportInfoID in
            // (3)", part [1] is " from dbo.BDReportInfo where ReportInfoID in (3)", which gives
            // "delete from dbo.BDReportInfo where ReportInfoID in (3)".
            strSQL = (string)ReplaceString(strSQL, "'*'", "'-'");
            // The text also goes through string.Format with an empty argument array.
            string strDelete = (string)FormatArgs(Concat2("delete", ((object[])SplitString(strSQL, new char[] { '*' }))[1]), new object[0]);
            strDelete = (string)ReplaceString(strDelete, "'-'", "'*'");
            strSQL = (string)ReplaceString(strSQL, "'-'", "'*'");
            AppendLine(SortTablesStr, strDelete);

            string strIdentityColumn = "";
            // Only the first row of the identity query is used. TrimEnd with an empty array strips
            // trailing whitespace from the name.
            if (GetCount(GetRows(dtIdentity)) > 0)
            {
                strIdentityColumn = (string)TrimEndChars(GetItem(GetRow(GetRows(dtIdentity), 0), 0).ToString(), new char[0]);
            }

            DataTable dtbl = QueryDataTable(strDataBase, strSQL, bTableOnly);
            // Removing the identity column leaves it out of both the column list and the values,
            // so the server running the script assigns new identity values.
            if (StringNotEquals(strIdentityColumn, "") && ContainsColumn(GetColumns(dtbl), strIdentityColumn))
            {
                RemoveColumn(GetColumns(dtbl), strIdentityColumn);
            }

            // With columns a and b in table t, the header becomes "insert t (a,b ) ", and each row
            // then appends "values(...)".
            string strInsertHeader = (string)Concat3("insert ", strTableName, " (");
            int colCount = GetCount(GetColumns(dtbl));
            for (int col = 0; col < colCount; col++)
            {
                strInsertHeader = (string)Concat3(strInsertHeader, col == 0 ? "" : ",", GetColumnName(GetColumn(GetColumns(dtbl), col)));
            }
            strInsertHeader = (string)Concat2(strInsertHeader, " ) ");

            int nRows = GetCount(GetRows(dtbl));
            for (int rowIndex = 0; rowIndex < nRows; rowIndex++)
            {
                m_nLogin++;
                DataRow row = (DataRow)GetRow(GetRows(dtbl), rowIndex);
                string strValues = (string)Concat2(strInsertHeader, "values(");

                int nCols = GetCount(GetColumns(dtbl));
                for (int colIndex = 0; colIndex < nCols; colIndex++)
                {
                    Type type = GetDataType(GetColumn(GetColumns(dtbl), colIndex));
                    object strColumnName = GetColumnName(GetColumn(GetColumns(dtbl), colIndex));
                    bool bQuote = false;
                    // Only string and DateTime values are quoted. DateTime text uses an invariant
                    // ISO 8601 format, so it does not depend on the machine that exports.
                    if (TypeEquals(type, GetTypeFromHandle(typeof(string).TypeHandle)) ||
                        TypeEquals(type, GetTypeFromHandle(typeof(System.DateTime).TypeHandle)))
                    {
                        bQuote = true;
                    }

                    string strValue = "";
                    object value = GetItemByName(row, strColumnName);
                    // A DBNull is written as an unquoted null whatever the column type.
                    if (value == System.DBNull.Value)
                    {
                        strValue = "null";
                        strValues = (string)Concat3(strValues, colIndex == 0 ? "" : ",", strValue);
                        continue;
                    }

                    // Booleans are written as numbers: true gives 1 and false gives 0.
                    if (TypeEquals(type, GetTypeFromHandle(typeof(bool).TypeHandle)))
                    {
                        int nValue = ToInt32(value);
                        strValue = (string)TrimEndChars(nValue.ToString(), new char[0]);
                    }
                    else if (TypeEquals(type, GetTypeFromHandle(typeof(byte[]).TypeHandle)))
                    {
                        byte[] strTmp = value as byte[];
                        StringBuilder sbColums = new StringBuilder();
                        if (strTmp != null)
                        {
                            for (int i = 0; i < strTmp.Length; i++)
                            {
                                byte valueByte = strTmp[i];
                                Append(sbColums, valueByte.ToString("X2"));
                            }
                        }
                        strValue = (string)Concat2("0x", sbColums.ToString());
                    }
                    else if (value is System.DateTime)
                    {
                        strValue = ((System.DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Other values use their own ToString, with trailing whitespace removed,
                        // so a padded "ab   " becomes "ab".
                        strValue = (string)TrimEndChars(value.ToString(), new char[0]);
                    }

                    if (bQuote)
                    {
                        // Single quotes inside quoted values are doubled, so it's is written as
                        // 'it''s'.
                        strValue = (string)ReplaceString(strValue, "'", "''");
                    }
                    // The first column gets no leading comma. Quotes wrap the value only for
                    // string and DateTime columns.
                    strValues = (string)ConcatArray(new string[] { strValues, colIndex == 0 ? "" : ",", bQuote ? "'" : "", strValue, bQuote ? "'" : "" });
                }

                strValues = (string)Concat2(strValues, ")");
                AppendLine(SortTablesStr, strValues);
                // Each row adds a pause of at least one millisecond, so export time grows with the
                // row count.
                Sleep(1);
            }

            strTableNames = SortTablesStr.ToString();
        }

        /// <summary>
        /// 从SQL语句中取得数据表名
        /// </summary>
        /// <param name="strSQL">SQL语句或数据表名</param>
        /// <param name="bTableOnly">传入的是否只是数据表名</param>
        /// <param name="strDBName">数据库名</param>
        /// <returns>数据表名</returns>
        internal string GetTableNameFromSQL(string strSQL, out bool bTableOnly, out string strDBName)
        {
            // Example traces: "select * from dbo.BDReportInfo where ReportInfoID in (3)" yields
            // "bdreportinfo" with an empty strDBName and bTableOnly false. A bare "mydb.dbo.t"
            // yields "t" with strDBName "mydb" and bTableOnly true.
            bTableOnly = true;
            strDBName = "";
            string strTableName = "";

            // Lower-casing makes the keyword searches case-insensitive, and it also makes the
            // returned table name lower case.
            strSQL = (string)Trim(ToLower(strSQL));
            // Text that does not start with select is treated as a bare table name.
            if (!StartsWith(strSQL, "select"))
            {
                strTableName = strSQL;
                bTableOnly = true;
            }
            else
            {
                // The text after "from" is kept, and anything from "where" onward is cut off. For
                // example, " dbo.bdreportinfo where ..." trims to "dbo.bdreportinfo".
                strTableName = (string)Substring(strSQL, IndexOf(strSQL, "from") + 4);
                if (IndexOf(strTableName, "where") >= 0)
                {
                    strTableName = (string)SubstringLength(strTableName, 0, IndexOf(strTableName, "where"));
                }
                strTableName = (string)Trim(strTableName);
                bTableOnly = false;
            }

            // Without "dbo." the name is returned as is, and strDBName stays empty.
            if (IndexOf(strTableName, "dbo.") < 0)
            {
                return strTableName;
            }

            // A database prefix exists only when "dbo." is not at the start. The length minus one
            // drops the dot before dbo, so "mydb.dbo.t" gives "mydb".
            if (IndexOf(strTableName, "dbo.") > 0)
            {
                strDBName = (string)SubstringLength(strTableName, 0, IndexOf(strTableName, "dbo.") - 1);
            }
            strTableName = (string)Substring(strTableName, IndexOf(strTableName, "dbo.") + 4);
            return strTableName;
        }

        /// <summary>
        /// 查询数据表
        /// </summary>
        /// <param name="strDataBase">数据库名</param>
        /// <param name="strSQL">SQL语句或数据表名</param>
        /// <param name="bTableOnly">是否只传入数据表名</param>
        /// <returns></returns>
        internal DataTable QueryDataTable(string strDataBase, string strSQL, bool bTableOnly)
        {
            // A bare table name is wrapped as "select * from <name>". A full statement is sent
            // unchanged.
            string strQuery = strSQL;
            if (bTableOnly)
            {
                strQuery = (string)Concat2("select * from ", strSQL);
            }

            int nMaxLoop = 0;
            enDataProxyError nResult = default(enDataProxyError);
            string strError = "";
            int nErrorTime = 0;

            // DirectQuery reports its status through the ref parameters, and these are handed
            // unchanged to WinFunction.ParseDBReturn before the table is returned.
            System.Data.DataView Dv = ZalveZa.Data.WSSynCaller.DirectQuery(
                strQuery, null,
                ref nMaxLoop, ref nResult,
                ref strError, ref nErrorTime);
            ParseDBReturn(nMaxLoop, nResult, strError, nErrorTime);

            // The view's underlying DataTable is returned, so callers read its rows directly
            // rather than through the view.
            return (DataTable)GetTable(Dv);
        }

        internal static void InitializeModule()
        {
            n.aj.qyr();
        }

        internal static object GetFolderPath(System.Environment.SpecialFolder folder)
        {
            return System.Environment.GetFolderPath(folder);
        }

        internal static System.DateTime GetNow()
        {
            return System.DateTime.Now;
        }

        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        internal static object Concat3(object str0, object str1, object str2)
        {
            return string.Concat((string)str0, (string)str1, (string)str2);
        }

        internal static bool FileExists(object path)
        {
            return System.IO.File.Exists((string)path);
        }

        internal static void DeleteFile(object path)
        {
            System.IO.File.Delete((string)path);
        }

        internal static object GetEncoding(object name)
        {
            return System.Text.Encoding.GetEncoding((string)name);
        }

        internal static void WriteText(object writer, object text)
        {
            ((System.IO.TextWriter)writer).Write((string)text);
        }

        internal static void FlushWriter(object writer)
        {
            ((System.IO.TextWriter)writer).Flush();
        }

        internal static void CloseWriter(object writer)
        {
            ((System.IO.TextWriter)writer).Close();
        }

        internal static void ShowMessage(object message)
        {
            ZalveZa.Helper.WinFunction.ShowNormalMessage((string)message);
        }

        internal static bool StringNotEquals(object left, object right)
        {
            // This is ordinal string equality, so null and "" count as different.
            return (string)left != (string)right;
        }

        internal static object AppendLine(object builder, object text)
        {
            return ((System.Text.StringBuilder)builder).AppendLine((string)text);
        }

        internal static object ReplaceString(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        internal static object SplitString(object text, object separator)
        {
            return ((string)text).Split((char[])separator);
        }

        internal static object Concat2(object str0, object str1)
        {
            return string.Concat((string)str0, (string)str1);
        }

        internal static object FormatArgs(object format, object args)
        {
            // With an empty argument array, the text still goes through string.Format placeholder
            // parsing.
            return string.Format((string)format, (object[])args);
        }

        internal static object GetRows(object table)
        {
            return ((System.Data.DataTable)table).Rows;
        }

        internal static int GetCount(object collection)
        {
            // InternalDataCollectionBase is the base of both DataRowCollection and
            // DataColumnCollection, so this one helper counts rows as well as columns.
            return ((System.Data.InternalDataCollectionBase)collection).Count;
        }

        internal static object GetRow(object rows, int index)
        {
            return ((System.Data.DataRowCollection)rows)[index];
        }

        internal static object GetItem(object row, int index)
        {
            return ((System.Data.DataRow)row)[index];
        }

        internal static object TrimEndChars(object text, object trimChars)
        {
            // Passing an empty char array makes TrimEnd remove trailing whitespace.
            return ((string)text).TrimEnd((char[])trimChars);
        }

        internal static object GetColumns(object table)
        {
            return ((System.Data.DataTable)table).Columns;
        }

        internal static bool ContainsColumn(object columns, object name)
        {
            return ((System.Data.DataColumnCollection)columns).Contains((string)name);
        }

        internal static void RemoveColumn(object columns, object name)
        {
            ((System.Data.DataColumnCollection)columns).Remove((string)name);
        }

        internal static object GetColumn(object columns, int index)
        {
            return ((System.Data.DataColumnCollection)columns)[index];
        }

        internal static object GetColumnName(object column)
        {
            return ((System.Data.DataColumn)column).ColumnName;
        }

        internal static System.Type GetDataType(object column)
        {
            return ((System.Data.DataColumn)column).DataType;
        }

        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        internal static bool TypeEquals(System.Type left, System.Type right)
        {
            // This is an exact Type match, so each column type must equal the compared type
            // itself.
            return left == right;
        }

        internal static object GetItemByName(object row, object columnName)
        {
            return ((System.Data.DataRow)row)[(string)columnName];
        }

        internal static int ToInt32(object value)
        {
            return System.Convert.ToInt32(value);
        }

        internal static object Append(object builder, object text)
        {
            return ((System.Text.StringBuilder)builder).Append((string)text);
        }

        internal static object ConcatArray(object values)
        {
            return string.Concat((string[])values);
        }

        internal static void Sleep(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        internal static object ToLower(object text)
        {
            return ((string)text).ToLower();
        }

        internal static object Trim(object text)
        {
            return ((string)text).Trim();
        }

        internal static bool StartsWith(object text, object value)
        {
            return ((string)text).StartsWith((string)value);
        }

        internal static int IndexOf(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }

        internal static object Substring(object text, int startIndex)
        {
            // Substring throws ArgumentOutOfRangeException when startIndex is past the end of the
            // text.
            return ((string)text).Substring(startIndex);
        }

        internal static object SubstringLength(object text, int startIndex, int length)
        {
            // Substring throws ArgumentOutOfRangeException when startIndex or length falls outside
            // the text.
            return ((string)text).Substring(startIndex, length);
        }

        internal static void ParseDBReturn(int nMaxLoop, CYSAREX.Data.Contants.enDataProxyError nResult, object strError, int nErrorTime)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(nMaxLoop, nResult, (string)strError, nErrorTime);
        }

        internal static object GetTable(object view)
        {
            return ((System.Data.DataView)view).Table;
        }
    }
}
