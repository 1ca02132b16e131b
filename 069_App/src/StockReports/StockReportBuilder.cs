/*
 * Builds the data table for a stock report from a report request. It marks the request handled,
 * builds its parameters, loads serial-number rows that match a status filter, and then loads the
 * invoice detail rows those serial rows reference. The two tables are merged row by row into a
 * schema holding the union of their columns, with serial values written over invoice values. Each
 * merged row also gets barcode image bytes made from its SNCode. The finished table is added to
 * the request's report parameters under the first data name and passed to a post-processing step,
 * while most other members are one-line typed wrappers used by BuildStockReport.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace StockReports
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZalveZa.BaseType;
    using ZalveZa.PageCommon;

    internal partial class StockReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void ewa(object instance) { }
        /// <summary>
        /// Runs the whole report build against e, which the wrappers cast to RequestReportArgs. The
        /// steps must stay in this order because each loop reads the table the previous one shaped.
        /// Each finally block disposes its enumerator when it is IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildStockReport(object e)
        {
            string str;
            DataView view;
            DataTable table2;
            DataTable table;
            IEnumerator enumerator3;
            IDisposable disposable;
            string expression;

            SetHandled(e, true);
            GetPageTitle(e);
            BuildReportParameters(e);

            str = "";
            // This is the serial view query. view.Table supplies the id list and the column list,
            // while the DataView itself is enumerated for the merge, so all three read this one
            // query result.
            view = (DataView) ExecuteViewQuery(1013300, "SNStatus=3 and SNOuStockStatus<2");

            enumerator3 = (IEnumerator) OpenRowEnumerator(GetRows(GetViewTable(view)));
            try
            {
                while (AdvanceEnumerator(enumerator3))
                {
                    DataRow row = (DataRow) GetCurrent(enumerator3);
                    // Serial rows without an invoice line are left out of the id list; they are
                    // also skipped later when the rows are merged.
                    if (GetFieldValue(row, "InvoiceDetailID") == DBNull.Value)
                    {
                        continue;
                    }
                    // A comma goes before every id except the first. For serial ids 5, null and 7,
                    // str becomes "5" and then "5,7", giving the filter "InvoiceDetailID in
                    // (5,7)".
                    if (IsNotEqual(str, ""))
                    {
                        str = (string) ConcatStrings(str, ",");
                    }
                    str = (string) ConcatStrings(str, GetFieldValue(row, "InvoiceDetailID").ToString());
                }
            }
            finally
            {
                disposable = enumerator3 as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            // If no serial row carries an InvoiceDetailID, str stays empty and the filter becomes
            // "1=0", so the invoice table comes back with its columns but no rows.
            table2 = (DataTable) GetViewTable(ExecuteViewQuery(1000000, IsNotEqual(str, "") ? JoinStrings("InvoiceDetailID in (", str, ")") : "1=0"));
            // table2 is passed by ref, so it may refer to a different table afterwards. The column
            // merge and the schema clone below use whatever table it holds at that point.
            new ZalveZa.SM_Rpt.Function.SMCommonFunction().PopulateParmTable(ref table2);

            // Adds each serial-view column that the invoice table lacks, keeping the serial
            // column's data type. Where a name exists in both tables, the invoice table's column
            // is kept.
            enumerator3 = (IEnumerator) OpenRowEnumerator(GetColumns(GetViewTable(view)));
            try
            {
                while (AdvanceEnumerator(enumerator3))
                {
                    DataColumn column = (DataColumn) GetCurrent(enumerator3);
                    if (ColumnExists(GetColumns(table2), GetColumnName(column)))
                    {
                        continue;
                    }
                    AddColumn(GetColumns(table2), GetColumnName(column), GetColumnType(column));
                }
            }
            finally
            {
                disposable = enumerator3 as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            // Clone copies the merged schema but no rows, so the output table starts empty and
            // holds only the rows imported below.
            table = (DataTable) CloneTableSchema(table2);

            enumerator3 = (IEnumerator) GetViewEnumerator(view);
            try
            {
                while (AdvanceEnumerator(enumerator3))
                {
                    DataRowView rowView = (DataRowView) GetCurrent(enumerator3);
                    // A serial row produces no output row when it has no InvoiceDetailID or when
                    // its id matches no invoice row. If several serial rows share one id, each one
                    // gets its own copy of the invoice row.
                    if (GetViewFieldValue(rowView, "InvoiceDetailID") == DBNull.Value)
                    {
                        continue;
                    }
                    string str2 = GetViewFieldValue(rowView, "InvoiceDetailID").ToString();
                    // For str2 "7" the filter is "InvoiceDetailID=7". Only the first matching row
                    // is used, even if the filter matches more than one.
                    DataRow[] rowArray = (DataRow[]) SelectRows(table2, ConcatStrings("InvoiceDetailID=", str2));
                    if (rowArray.Length != 0)
                    {
                        ImportRow8(table, rowArray[0]);
                        // ImportRow appends to the end of Rows, so index Count-1 is the row just
                        // imported. For example, after the third import Count is 3 and index 2 is
                        // read.
                        DataRow row = (DataRow) GetRowAt(GetRows(table), GetCount(GetRows(table)) - 1);
                        IEnumerator enumerator5 = (IEnumerator) OpenRowEnumerator(GetColumns(GetViewTable(view)));
                        try
                        {
                            while (AdvanceEnumerator(enumerator5))
                            {
                                DataColumn col = (DataColumn) GetCurrent(enumerator5);
                                // Every serial column is copied onto the imported row, so for a
                                // column name both tables share, the serial value replaces the
                                // invoice value.
                                SetFieldValue(row, GetColumnName(col), GetViewFieldValue(rowView, GetColumnName(col)));
                            }
                        }
                        finally
                        {
                            disposable = enumerator5 as IDisposable;
                            if (disposable != null)
                            {
                                DisposeObject(disposable);
                            }
                        }
                    }
                }
            }
            finally
            {
                disposable = enumerator3 as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            // The byte-array column is added after the merge, so it exists only on the output
            // table and starts as DBNull on each row until the loop below fills it.
            AddColumn(GetColumns(table), "TSSNCodeImageByte", ResolveByteArrayType(typeof(byte[]).TypeHandle));

            enumerator3 = (IEnumerator) OpenRowEnumerator(GetRows(table));
            try
            {
                while (AdvanceEnumerator(enumerator3))
                {
                    DataRow row3 = (DataRow) GetCurrent(enumerator3);
                    // A DBNull SNCode becomes an empty string through ToString. TrimEnd with an
                    // empty char array removes trailing whitespace, so "A12  " becomes "A12".
                    expression = (string) TrimTrailingChars(GetFieldValue(row3, "SNCode").ToString(), new char[0]);
                    SetFieldValue(row3, "TSSNCodeImageByte", GetBarcodeImageBytes(expression));
                }
            }
            finally
            {
                disposable = enumerator3 as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            // The table is registered under the name found at index 0 of the report parameters,
            // after BuildDataSource has run on the same request. RunPostProcess then receives the
            // same table instance.
            BuildDataSource(e);
            ((IReportParms) GetReportParms(e)).AddDataSource((string) GetDataSourceName(GetReportParms(e), 0), (string) null, table, (Dictionary<string, string>) null);
            RunPostProcess(e, table);
        }

        /// <summary>
        /// Calls InitializeBarcodeHelper first and then passes the new instance to ewa, whose body
        /// is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StockReportBuilder()
        {
            InitializeBarcodeHelper();
            ewa(this);
        }

        /// <summary>
        /// BuildStockReport sets Handled first, before any query runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHandled(object args, bool handled)
        {
            ((RequestReportArgs) args).Handled = handled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageTitle(object args)
        {
            return (object) ((RequestReportArgs) args).PageTitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildReportParameters(object args)
        {
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((RequestReportArgs) args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteViewQuery(int viewId, object filter)
        {
            // Casts filter to string before running the view query. BuildStockReport passes it
            // filter expressions built as strings, including "1=0".
            return (object) PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewId, (string) filter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object view)
        {
            return (object) ((DataView) view).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return (object) ((DataTable) table).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRowEnumerator(object collection)
        {
            // DataRowCollection and DataColumnCollection both derive from
            // InternalDataCollectionBase, so this one cast serves both the row loops and the
            // column loop. GetCount relies on the same base class.
            return (object) ((InternalDataCollectionBase) collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((IEnumerator) enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFieldValue(object row, object columnName)
        {
            return ((DataRow) row)[(string) columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotEqual(object left, object right)
        {
            // String inequality compares by value, so an id list built by concatenation is
            // compared by its content, not by reference.
            return ((string) left) != ((string) right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            // string.Concat treats a null argument as empty, so a null first value yields just the
            // second string.
            return string.Concat((string) first, (string) second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AdvanceEnumerator(object enumerator)
        {
            return ((IEnumerator) enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable) disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinStrings(object first, object second, object third)
        {
            return string.Concat((string) first, (string) second, (string) third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return (object) ((DataTable) table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object column)
        {
            return (object) ((DataColumn) column).ColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnExists(object columns, object columnName)
        {
            // DataColumnCollection.Contains matches names without regard to case. A serial column
            // whose name differs from an invoice column only in case is therefore treated as
            // present and is not added.
            return ((DataColumnCollection) columns).Contains((string) columnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetColumnType(object column)
        {
            return ((DataColumn) column).DataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object columnName, Type type)
        {
            return (object)
                ((DataColumnCollection) columns).Add((string) columnName, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneTableSchema(object table)
        {
            return (object) ((DataTable) table).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object view)
        {
            return (object) ((DataView) view).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewFieldValue(object rowView, object columnName)
        {
            return (object) ((DataRowView) rowView)[(string) columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectRows(object table, object filter)
        {
            // Evaluates a DataTable filter expression and returns the matching rows as an array.
            // The array is empty when no row matches.
            return (object) ((DataTable) table).Select((string) filter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ImportRow8(object table, object row)
        {
            ((DataTable) table).ImportRow((DataRow) row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object collection)
        {
            return ((InternalDataCollectionBase) collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            return (object)
                ((DataRowCollection) rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object row, object columnName, object value)
        {
            ((DataRow) row)[(string) columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveByteArrayType(RuntimeTypeHandle handle)
        {
            // Turns the handle of typeof(byte[]) back into its Type, so the new column's type is
            // byte[].
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimTrailingChars(object text, object trimChars)
        {
            return (object) ((string) text).TrimEnd((char[]) trimChars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBarcodeImageBytes(object code)
        {
            // The returned value is stored unchanged in the byte[] column TSSNCodeImageByte.
            return ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte((string) code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildDataSource(object args)
        {
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((RequestReportArgs) args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportParms(object args)
        {
            return (object) ((RequestReportArgs) args).ReportParms;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSourceName(object reportParms, int index)
        {
            // Index 0 selects the first data name held by the report parameters, which
            // BuildStockReport uses as the name of the stock table.
            return (object) ((IReportParms) reportParms).GetDataName(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunPostProcess(object args, object table)
        {
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, table);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeBarcodeHelper()
        {
            Startup.ReportInitializer.gpj();
        }
    }
}
