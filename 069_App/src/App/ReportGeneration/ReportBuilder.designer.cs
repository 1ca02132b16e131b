namespace App.ReportGeneration
{
    using System.Runtime.CompilerServices;

    using System;
    using System.Collections.Generic;
    using System.Data;

    using System.Collections;
    internal partial class ReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void bpi(object instance) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReport(object e)
        {
            object childSource;
            System.Data.DataTable itemTable, childTable;
            int detailIndex;
            System.Data.DataTable outputTable;
            System.Collections.IEnumerator rows;
            System.IDisposable disposable;
            string childItemId, attrib1, attrib4;
            decimal qty;
            string filter;

            // 找符合明細項目
            System.Data.DataRow[] matchedRows;
            // 新增一列Row
            System.Data.DataRow newRow;
            System.Data.DataRow[] childRows;
            int childIndex;
            System.Data.DataRow childRow, outputRow;

            SetHandled(e, true);
            GetPageTitle(e);
            BuildParameters(e);

            // 來源Data
            childSource = GetTableAt(GetDataSetTables(GetReportDataSource(e)), 0);
            itemTable = (System.Data.DataTable)GetTableAt(GetDataSetTables(GetReportDataSource(e)), 1);

            // 建立半成品子件表
            childTable = (System.Data.DataTable)CloneTable(childSource);

            #region 製作半成品子件表身
            rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(childSource));
            try
            {
                while (MoveNext17(rows))
                {
                    System.Data.DataRow sourceRow = (System.Data.DataRow)GetCurrent(rows);

                    SetRowValue(sourceRow, "DetailIndex", System.DBNull.Value);
                    childItemId = (string)TrimString(GetRowValue(sourceRow, "ChildItemNCodeID").ToString());

                    if (GetRowValue(sourceRow, "ItemAttrib1Value") == (object)System.DBNull.Value)
                        attrib1 = "0";
                    else
                        attrib1 = (string)TrimString(GetRowValue(sourceRow, "ItemAttrib1Value").ToString());

                    attrib4 = (string)TrimString(GetRowValue(sourceRow, "ItemAttrib4Value").ToString());

                    if (GetRowValue(sourceRow, "ChildItemQty") == (object)System.DBNull.Value)
                        qty = decimal.Zero;
                    else
                        qty = ToDecimalValue(GetRowValue(sourceRow, "ChildItemQty"));

                    filter = (string)FormatString("ChildItemNCodeID={0} and isnull(ItemAttrib1Value,0)={1} and ItemAttrib4Value='{2}'", childItemId, attrib1, attrib4.Replace("'", "''"));
                    matchedRows = (System.Data.DataRow[])SelectRows(childTable, filter);

                    if (matchedRows.Length != 0)
                    {
                        object existingQty = GetRowValue(matchedRows[0], "ChildItemQty");
                        decimal currentQty = existingQty == (object)System.DBNull.Value ? decimal.Zero : ToDecimalValue(existingQty);
                        SetRowValue(matchedRows[0], "ChildItemQty", (object)AddDecimal(currentQty, qty));
                    }
                    else
                    {
                        newRow = (System.Data.DataRow)NewRow15(childTable);
                        SetItemArray(newRow, GetItemArray(sourceRow));
                        AddRow(GetRows(childTable), newRow);
                    }
                }
            }
            finally
            {
                disposable = (object)rows as System.IDisposable;
                if (disposable != null)
                {
                    DisposeEnumerator(disposable);
                }
            }
            #endregion

            detailIndex = 0;

            // 最終輸出Data
            outputTable = (System.Data.DataTable)CloneTable(childTable);

            rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(itemTable));
            try
            {
                while (MoveNext17(rows))
                {
                    System.Data.DataRow itemRow = (System.Data.DataRow)GetCurrent(rows);
                    string itemId = (string)TrimString(GetRowValue(itemRow, "ItemNCodeID").ToString());
                    string itemAttrib4 = (string)TrimString(GetRowValue(itemRow, "ItemAttrib4").ToString());

                    childRows = (System.Data.DataRow[])SelectRows(childTable, ConcatStrings(new string[]{
                        "ChildItemNCodeID = ",
                        itemId,
                        " and ItemAttrib4Value = '",
                        itemAttrib4.Replace("'", "''"),
                        "'"}));

                    for (childIndex = 0; childIndex < childRows.Length; childIndex++)
                    {
                        childRow = childRows[childIndex];

                        if (GetRowValue(childRow, "DetailIndex") != (object)System.DBNull.Value)
                            continue;

                        SetRowValue(childRow, "DetailIndex", (object)detailIndex);
                        outputRow = (System.Data.DataRow)NewRow15(outputTable);
                        SetItemArray(outputRow, GetItemArray(childRow));
                        AddRow(GetRows(outputTable), outputRow);
                        detailIndex++;
                    }
                }
            }
            finally
            {
                disposable = (object)rows as System.IDisposable;
                if (disposable != null)
                {
                    DisposeEnumerator(disposable);
                }
            }

            SetSort(GetDefaultView(outputTable), "DetailIndex ASC");
            outputTable = (System.Data.DataTable)ToDataTable(GetDefaultView(outputTable));

            BuildDataSource(e);

            SetTableName(outputTable, "");
            ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource((string)GetTableNameOf(outputTable), (string)null, outputTable, (System.Collections.Generic.Dictionary<string, string>)null);

            SetTableName(itemTable, "");
            ((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource((string)GetTableNameOf(itemTable), (string)null, itemTable, (System.Collections.Generic.Dictionary<string, string>)null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportBuilder()
        {
            InitializeEnvironment();
            bpi(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHandled(object e, bool handled)
        {
            ((ZalveZa.BaseType.RequestReportArgs)e).Handled = handled;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageTitle(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).PageTitle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildParameters(object e)
        {
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((ZalveZa.BaseType.RequestReportArgs)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportDataSource(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).DataSource;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object dataSet)
        {
            return ((System.Data.DataSet)dataSet).Tables;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object tables, int index)
        {
            return ((System.Data.DataTableCollection)tables)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneTable(object table)
        {
            return ((System.Data.DataTable)table).Clone();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((System.Data.DataTable)table).Rows;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowEnumerator(object collection)
        {
            return ((System.Data.InternalDataCollectionBase)collection).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object column, object value)
        {
            ((System.Data.DataRow)row)[(string)column] = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object column)
        {
            return ((System.Data.DataRow)row)[(string)column];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object text)
        {
            return ((string)text).Trim();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimalValue(object value)
        {
            return System.Convert.ToDecimal(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg0, object arg1, object arg2)
        {
            return string.Format((string)format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectRows(object table, object filter)
        {
            return ((System.Data.DataTable)table).Select((string)filter);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal AddDecimal(decimal left, decimal right)
        {
            return left + right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewRow15(object table)
        {
            return ((System.Data.DataTable)table).NewRow();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemArray(object row)
        {
            return ((System.Data.DataRow)row).ItemArray;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemArray(object row, object items)
        {
            ((System.Data.DataRow)row).ItemArray = (object[])items;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row)
        {
            ((System.Data.DataRowCollection)rows).Add((System.Data.DataRow)row);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext17(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeEnumerator(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object parts)
        {
            return string.Concat((string[])parts);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object table)
        {
            return ((System.Data.DataTable)table).DefaultView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSort(object view, object sort)
        {
            ((System.Data.DataView)view).Sort = (string)sort;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToDataTable(object view)
        {
            return ((System.Data.DataView)view).ToTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BuildDataSource(object e)
        {
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((ZalveZa.BaseType.RequestReportArgs)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableName(object table, object name)
        {
            ((System.Data.DataTable)table).TableName = (string)name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportParms(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).ReportParms;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableNameOf(object table)
        {
            return ((System.Data.DataTable)table).TableName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeEnvironment()
        {
            global::Startup.ReportInitializer.gpj();
        }
    }
}
