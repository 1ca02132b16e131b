/*
 * Builds the text of a SQL create-view statement from two DataViews, one listing output fields and
 * one listing table relations. BuildViewScript merges a caller filter with an extra filter and
 * hands everything to CreateViewScript. BuildViewScriptBySelectType can instead fetch the field
 * list, the relation list and a template filter through WSSynCaller for a select type, passing
 * each fetch's error values to ParseDbReturn before the result is used. CreateViewScript writes
 * the select list and then the from/join section, while collecting code-class conditions and the
 * filter in a separate where buffer that is appended last. The remaining small static methods wrap
 * casts and framework calls on object arguments.
 */
namespace ZalveZa.UIBase
{
    using q = global::bc;
    using global::System;
    using global::System.Runtime.CompilerServices;
    
    using global::System.Security;
    using global::System.Data;
    using global::System.Text;
    using global::CYSAREX.Data.Contants;
    using global::System.ComponentModel;
    using global::ZalveZa.Data;
    using global::ZalveZa.Helper;

    internal partial class ViewScriptBuilder
    {
        /// <summary>
        /// Returns the script for the caller's own field and relation views. The two filters are
        /// joined with " and " only when both are non-empty; otherwise they are simply
        /// concatenated, so "a=1" with "" gives "a=1" and "" with "b=2" gives "b=2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildViewScript(object filter, object viewName, object fieldView, object relationView, object extraFilter)
        {
            if (NotEqual(filter, "") && NotEqual(extraFilter, ""))
            {
                filter = ConcatWithSeparator(filter, " and ", extraFilter);
            }
            else
            {
                filter = Concat(filter, extraFilter);
            }
            // The arguments are reordered here: CreateViewScript takes fields, relations, filter
            // and then the view name.
            return (string)CallCreateViewScript(fieldView, relationView, filter, viewName);
        }

        /// <summary>
        /// With a selectType of zero or less, the caller's views and filter are used as given. For
        /// a positive selectType the fieldView and relationView arguments are ignored. Fields,
        /// relations and a template filter are all loaded for "SelectType=N", and the template
        /// filter is merged with the caller's filter in the same way BuildViewScript merges its
        /// extra filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildViewScriptBySelectType(object fieldView, object relationView, object filter, object viewName, int selectType)
        {
            if (selectType <= 0)
            {
                return (string)CallCreateViewScript(fieldView, relationView, filter, viewName);
            }
            // Both fetches below share these three error outputs, and each fetch overwrites them
            // through ref. For that reason they are passed on right after each call, before the
            // next call reuses them.
            int errorDataBase = 0;
            CYSAREX.Data.Contants.enDataProxyError errorDataProxy = default(CYSAREX.Data.Contants.enDataProxyError);
            string errorMessage = "";
            System.Data.DataView templateFields = ZalveZa.Data.WSSynCaller.GetOnePage(false, 5000, (string) Concat("SelectType=", selectType.ToString()), ref errorDataBase, ref errorDataProxy, ref errorMessage);
            ParseDbReturn(errorDataBase, errorDataProxy, errorMessage);
            // This uses the same request shape with a different code, to get the relation rows
            // that CreateViewScript turns into joins.
            System.Data.DataView templateRelations = ZalveZa.Data.WSSynCaller.GetOnePage(false, 5100, (string) Concat("SelectType=", selectType.ToString()), ref errorDataBase, ref errorDataProxy, ref errorMessage);
            ParseDbReturn(errorDataBase, errorDataProxy, errorMessage);
            // This is a third fetch; see GetTemplateFilter.
            string templateFilter = (string) CallGetTemplateFilter(selectType);
            if (NotEqual(filter, "") && NotEqual(templateFilter, ""))
            {
                filter = ConcatWithSeparator(filter, " and ", templateFilter);
            }
            else
            {
                filter = Concat(filter, templateFilter);
            }
            return (string) CallCreateViewScript(templateFields, templateRelations, filter, viewName);
        }

        /// <summary>
        /// Reads SelectTplFilter from the first row only and removes trailing white space, which is
        /// what TrimEnd does when given an empty array. An empty result yields "", which leaves the
        /// caller's filter unchanged when merged. A DBNull value also becomes "" through ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetTemplateFilter(int selectType)
        {
            int errorDataBase = 0;
            CYSAREX.Data.Contants.enDataProxyError errorDataProxy = default(CYSAREX.Data.Contants.enDataProxyError);
            string errorMessage = "";
            DataView templates = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19200, (string) Concat("SelectType=", selectType.ToString()), ref errorDataBase, ref errorDataProxy, ref errorMessage);
            ParseDbReturn(errorDataBase, errorDataProxy, errorMessage);
            string templateFilter = "";
            if (GetCount(templates) > 0)
            {
                templateFilter = (string) TrimEnd(GetRowViewValue(GetRowView(templates, 0), "SelectTplFilter").ToString(), new char[0]);
            }
            return templateFilter;
        }

        /// <summary>
        /// The script is laid out as header lines naming the view, then the select list, then the
        /// from section with its joins, then an optional where section. The where text is gathered
        /// in its own builder while relations are walked. Code-class conditions come from relation
        /// rows but must be written after every join. Each column value is read through ToString
        /// and trimmed at the end, so DBNull becomes an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CreateViewScript(object fieldView, object relationView, object filter, object viewName)
        {
            StringBuilder script = new StringBuilder();
            Append(script, "create view dbo.");
            Append(script, viewName);
            Append(script, GetNewLine());
            // This SQL Server clause keeps the view's definition text from being read back through
            // the catalog.
            Append(script, "with encryption");
            Append(script, GetNewLine());
            Append(script, "as");
            Append(script, GetNewLine());
            Append(script, "select");
            StringBuilder whereClause = new StringBuilder();
            // Sorting by TplFieldSeq sets the column order of the view. It changes the Sort of the
            // view that was passed in, and the caller keeps seeing that sort afterwards.
            SetSort(fieldView, "TplFieldSeq");
            int fieldCount = GetCount(fieldView);
            for (int i = 0; i < fieldCount; i++)
            {
                DataRow fieldRow = (DataRow) GetRow(GetRowView(fieldView, i));
                string fieldName = (string) TrimEnd(GetRowValue(fieldRow, "FieldName").ToString(), new char[0]);
                string sourceField = (string) TrimEnd(GetRowValue(fieldRow, "SelectSourceField").ToString(), new char[0]);
                string tableAlias = (string) TrimEnd(GetRowValue(fieldRow, "TableAlias").ToString(), new char[0]);
                string selectAction = (string) TrimEnd(GetRowValue(fieldRow, "SelectAction").ToString(), new char[0]);
                // Starts a new tab-indented line before fields 0, 5, 10 and so on, giving five
                // fields per line. With seven fields, fields 0 to 4 share the first line and
                // fields 5 and 6 the second. No newline comes before the first field, so it
                // follows "select" directly after the tab.
                if ((i + 1) % 5 == 1)
                {
                    if (i > 0)
                    {
                        Append(script, GetNewLine());
                    }
                    Append(script, "\t");
                }
                // A non-empty SelectAction is written as an expression aliased to FieldName, or to
                // SelectSourceField when FieldName is empty, for example "count(*) as Code".
                if (!AreEqual(selectAction, ""))
                {
                    Append(script, selectAction);
                    Append(script, " as ");
                    if (NotEqual(fieldName, ""))
                    {
                        Append(script, fieldName);
                    }
                    else
                    {
                        Append(script, sourceField);
                    }
                }
                else
                {
                    // A plain column gets the alias prefix only when TableAlias is set, followed
                    // by an optional rename. For example, alias "a", source "Code" and name "C"
                    // give "a.Code as C", while an empty alias and name give just "Code".
                    Append(script, tableAlias);
                    if (NotEqual(tableAlias, ""))
                    {
                        Append(script, ".");
                    }
                    Append(script, sourceField);
                    if (NotEqual(fieldName, ""))
                    {
                        Append(script, " as ");
                        Append(script, fieldName);
                    }
                }
                // A comma follows every field except the last. An empty field view produces
                // "select" with no columns.
                if (i + 1 < fieldCount)
                {
                    Append(script, ", ");
                }
            }
            Append(script, GetNewLine());
            Append(script, "from");
            // ToTable copies the rows into a new table, so sorting this local view does not touch
            // the caller's relation view. The copy is disposed in the finally block.
            DataView relations = new DataView((DataTable) ToTable(relationView));
            try
            {
                // Rows with TablePrimary set sort first, so the primary table comes from row 0.
                // Rows for the same alias pair also become adjacent, which the header test below
                // relies on.
                SetSort(relations, "TablePrimary desc,TableName,TableAlias,TableNameSnd,TableAliasSnd");
                string previousAlias = "";
                string previousAliasSnd = "";
                int relationCount = GetCount(relations);
                for (int j = 0; j < relationCount; j++)
                {
                    DataRow relationRow = (DataRow) GetRow(GetRowView(relations, j));
                    string tableName = (string) TrimEnd(GetRowValue(relationRow, "TableName").ToString(), new char[0]);
                    string alias = (string) TrimEnd(GetRowValue(relationRow, "TableAlias").ToString(), new char[0]);
                    string relationTableLogic = (string) TrimEnd(GetRowValue(relationRow, "RelationTableLogic").ToString(), new char[0]);
                    string tableNameSnd = (string) TrimEnd(GetRowValue(relationRow, "TableNameSnd").ToString(), new char[0]);
                    string aliasSnd = (string) TrimEnd(GetRowValue(relationRow, "TableAliasSnd").ToString(), new char[0]);
                    int codeClassId = 0;
                    // NCodeClassID may be DBNull, so it is converted only when present;
                    // Convert.ToInt32 throws on DBNull.
                    if (GetRowValue(relationRow, "NCodeClassID") != (object) System.DBNull.Value)
                    {
                        codeClassId = ToInt32(GetRowValue(relationRow, "NCodeClassID"));
                    }
                    // A positive code class adds a where condition on the second table. For
                    // example, aliasSnd "b", code 7 and logic "*=" give "\t(b.NCodeClassID is null
                    // or b.NCodeClassID = 7)". The null branch keeps the rows of a left outer join
                    // that found no match.
                    if (codeClassId > 0)
                    {
                        // Each condition after the first is preceded by a tab, "and" and a
                        // newline.
                        if (GetLength(whereClause) > 0)
                        {
                            Append(whereClause, "\tand");
                            Append(whereClause, GetNewLine());
                        }
                        Append(whereClause, "\t(");
                        if (AreEqual(relationTableLogic, "*="))
                        {
                            Append(whereClause, aliasSnd);
                            Append(whereClause, ".NCodeClassID is null or ");
                        }
                        Append(whereClause, aliasSnd);
                        Append(whereClause, ".NCodeClassID = ");
                        AppendNumber(whereClause, codeClassId);
                        Append(whereClause, ")");
                    }
                    // A join header is written only when the alias pair changes. Consecutive rows
                    // for the same pair each add "and" and their field-logic line under the one header.
                    if (NotEqual(previousAlias, alias) || NotEqual(previousAliasSnd, aliasSnd))
                    {
                        Append(script, "\t");
                        // Only the first row writes the base table and its alias before its join,
                        // so the from list is a single chain of joins starting from row 0's table.
                        if (j == 0)
                        {
                            Append(script, tableName);
                            Append(script, " ");
                            Append(script, alias);
                            Append(script, GetNewLine());
                            Append(script, "\t");
                        }
                        // "=" gives an inner join and "=*" gives a right outer join. Any other
                        // value, including "*=" or empty, gives a left outer join.
                        if (AreEqual(relationTableLogic, "="))
                        {
                            Append(script, "inner join ");
                        }
                        else if (AreEqual(relationTableLogic, "=*"))
                        {
                            Append(script, "right outer join ");
                        }
                        else
                        {
                            Append(script, "left outer join ");
                        }
                        Append(script, tableNameSnd);
                        Append(script, " ");
                        Append(script, aliasSnd);
                        Append(script, " on");
                        Append(script, GetNewLine());
                        // Remembering the pair lets the next row with the same aliases continue
                        // this on clause.
                        previousAlias = alias;
                        previousAliasSnd = aliasSnd;
                    }
                    else
                    {
                        Append(script, "\t\tand");
                        Append(script, GetNewLine());
                    }
                    // Each relation row adds one line to the on clause, written exactly as stored.
                    string relationFieldLogic = (string) TrimEnd(GetRowValue(relationRow, "RelationFieldLogic").ToString(), new char[0]);
                    Append(script, "\t\t");
                    Append(script, relationFieldLogic);
                    Append(script, GetNewLine());
                }
            }
            finally
            {
                if (relations != null)
                {
                    Dispose(relations);
                }
            }
            // The caller's filter goes last in the where text, wrapped in parentheses. It is
            // joined with " and " plus a newline, unlike the "\tand" separator used between
            // code-class conditions.
            if (NotEqual(filter, ""))
            {
                if (GetLength(whereClause) > 0)
                {
                    Append(whereClause, " and ");
                    Append(whereClause, GetNewLine());
                }
                Append(whereClause, "\t(");
                Append(whereClause, filter);
                Append(whereClause, ")");
            }
            if (GetLength(whereClause) > 0)
            {
                // The keyword is inserted only at this point, once it is known that something
                // follows. The first condition starts with a tab, giving "where\t(...)". With no
                // conditions and an empty filter, the script ends after the join lines.
                Insert(whereClause, 0, "where");
            }
            Append(script, whereClause.ToString());
            return script.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewScriptBuilder()
        {
            InitializeModule();
            etu(this);
        }

        /// <summary>
        /// Compares the two values as strings after casting. A non-string argument throws
        /// InvalidCastException, and null is not equal to "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NotEqual(object left, object right)
        {
            return (string) left != (string) right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatWithSeparator(object first, object separator, object second)
        {
            // string.Concat treats a null part as empty.
            return string.Concat((string) first, (string) separator, (string) second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object first, object second)
        {
            return string.Concat((string) first, (string) second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallCreateViewScript(object fieldView, object relationView, object filter, object viewName)
        {
            return CreateViewScript(fieldView, relationView, filter, viewName);
        }

        /// <summary>
        /// Forwards the three error outputs of a WSSynCaller fetch to WinFunction.ParseDBReturn.
        /// The callers invoke it after each fetch and before using the returned view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseDbReturn(int ErrorDataBase, CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, object errorMessage)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, (string) errorMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetTemplateFilter(int selectType)
        {
            return GetTemplateFilter(selectType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object view)
        {
            return ((DataView) view).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowView(object view, int index)
        {
            return ((DataView) view)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView) rowView)[(string) columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEnd(object text, object trimChars)
        {
            return ((string) text).TrimEnd((char[]) trimChars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Append(object builder, object text)
        {
            // The text is cast to string, so Append(builder, viewName) expects a string;
            // StringBuilder.Append adds nothing for a null string.
            return ((StringBuilder) builder).Append((string) text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            // Line breaks in the script follow the platform's newline, so the same inputs give
            // different line endings on different systems.
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSort(object view, object sort)
        {
            ((DataView) view).Sort = (string) sort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRow(object rowView)
        {
            return ((DataRowView) rowView).Row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        {
            return ((DataRow) row)[(string) columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreEqual(object left, object right)
        {
            return (string) left == (string) right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToTable(object view)
        {
            return ((DataView) view).ToTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(object builder)
        {
            return ((StringBuilder) builder).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendNumber(object builder, int value)
        {
            // Uses the int overload, so the code class is written as decimal digits.
            return ((StringBuilder) builder).Append(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Dispose(object disposable)
        {
            ((IDisposable) disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Insert(object builder, int index, object text)
        {
            return ((StringBuilder) builder).Insert(index, (string) text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeModule()
        {
            q.bc.lke();
        }
    }
}
