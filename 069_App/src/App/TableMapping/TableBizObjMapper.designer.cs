namespace App.TableMapping
{
    using System.Runtime.CompilerServices;

    using System;
    using System.Data;

    internal partial class TableBizObjMapper
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void bny(object instance) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnsureTableBizObj(object e, object table)
        {
            string tableName;
            System.Data.DataTable sourceTable;

            if (e == null || table == null)
                return;

            InitializeTables(e);

            if (((ZalveZa.BaseType.RequestReportArgs)e).TableBizObj.ContainsKey((System.Data.DataTable)table))
                return;

            tableName = (string)GetTableName(table);

            if (!ContainsTable(GetTables(GetRequestDataSource(e)), tableName))
                return;

            sourceTable = (System.Data.DataTable)GetTableByName(GetTables(GetRequestDataSource(e)), tableName);

            if (!((ZalveZa.BaseType.RequestReportArgs)e).TableBizObj.ContainsKey(sourceTable))
                return;

            ((ZalveZa.BaseType.RequestReportArgs)e).TableBizObj.Add((System.Data.DataTable)table, ((ZalveZa.BaseType.RequestReportArgs)e).TableBizObj[sourceTable]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableBizObjMapper()
        {
            InitializeEnvironment();
            bny(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeTables(object e)
        {
            ((ZalveZa.BaseType.RequestReportArgs)e).InitTableBizObj();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableName(object table)
        {
            return ((System.Data.DataTable)table).TableName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRequestDataSource(object e)
        {
            return ((ZalveZa.BaseType.RequestReportArgs)e).DataSource;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return ((System.Data.DataSet)dataSet).Tables;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsTable(object tables, object name)
        {
            return ((System.Data.DataTableCollection)tables).Contains((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object tables, object name)
        {
            return ((System.Data.DataTableCollection)tables)[(string)name];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeEnvironment()
        {
            global::Startup.ReportInitializer.gpj();
        }
    }
}
