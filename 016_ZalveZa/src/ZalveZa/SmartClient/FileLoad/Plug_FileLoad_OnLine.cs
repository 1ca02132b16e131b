/*
 * Passes its constructor arguments unchanged to FileLoadBase, which lays out the blocks, and adds
 * static helpers for building DataSets and calling the server. Each helper casts its object
 * arguments to a System.Data type, or forwards to WSHelper, and makes one call. Several share
 * names and signatures with FileLoadBase's helpers, so inside this class the unqualified names
 * bind to these copies.
 */
namespace ZalveZa.SmartClient.FileLoad
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal partial class Plug_FileLoad_OnLine : FileLoadBase
    {
        /// <summary>
        /// All block layout happens in the base constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Plug_FileLoad_OnLine(string AppName, string Ossdir, long FileSize, DateTime LastWriteTime, string Downdir, int ThreadCount, int BlockSize, int MaxThreadCount, List<Exception> exList) : base(AppName, Ossdir, FileSize, LastWriteTime, Downdir, ThreadCount, BlockSize, MaxThreadCount, exList){}
        #region 内部方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object Target)
        {
            return ((DataTable)Target).Columns;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle value)
        {
            return Type.GetTypeFromHandle(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object Target, object index, Type dataType)
        {
            return ((DataColumnCollection)Target).Add((string)index, dataType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object Target)
        {
            return ((DataSet)Target).Tables;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTable(object Target, object value)
        {
            ((DataTableCollection)Target).Add((DataTable)value);
        }
        /// <summary>
        /// The new row has the table's columns but stays detached until AddRow adds it to a Rows
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewRow(object Target)
        {
            return ((DataTable)Target).NewRow();
        }
        /// <summary>
        /// Looks the column up by name; a name that is not in the table throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object Target, object index, object value)
        {
            ((DataRow)Target)[(string)index] = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object Target)
        {
            return ((DataTable)Target).Rows;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object Target, object value)
        {
            ((DataRowCollection)Target).Add((DataRow)value);
        }
        /// <summary>
        /// Commits every pending row change in the DataSet, so all rows read as unchanged
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptChanges(object Target)
        {
            ((DataSet)Target).AcceptChanges();
        }
        /// <summary>
        /// Target must be a ParamIN; the result is the ParamOUT from WSHelper, returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallServer(object Target)
        {
            return WSHelper.CallServerCenterAgentHandle(Target);
        }
        /// <summary>
        /// Works on any InternalDataCollectionBase, such as a Tables or Rows collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object Target)
        {
            return ((InternalDataCollectionBase)Target).Count;
        }
        /// <summary>
        /// Selects a table by position, complementing GetTables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableAt(object Target, int index)
        {
            return ((DataTableCollection)Target)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object Target, int index)
        {
            return ((DataRowCollection)Target)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object Target, object index)
        {
            return ((DataRow)Target)[(string)index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }
        #endregion

    }
}
