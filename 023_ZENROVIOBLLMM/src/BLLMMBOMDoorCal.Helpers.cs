// Pass-through helpers of BLLMMBOMDoorCal that BLLMMBOMDoorCal.4 calls and no piece declares, in the style of the
// helpers BLLMMBOMDoorCal.5 holds (object arguments, cast inside).
using System;
using System.Collections.Generic;
using System.Data;
using BatchProcessing;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorCal
    {
        internal static object CreateBOMHeaderCalDAL() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMHeaderCal(); }
        internal static object NewRow(object table) { return ((DataTable)table).NewRow(); }
        internal static void SetRowValue(object row, object column, object value) { ((DataRow)row)[(string)column] = value; }
        internal static void AddRowToCollection(object rows, object row) { ((DataRowCollection)rows).Add((DataRow)row); }
        internal static object GetRowTable(object row) { return ((DataRow)row).Table; }
        internal static object CloneTable(object table) { return ((DataTable)table).Clone(); }
        internal static void ImportRow(object table, object row) { ((DataTable)table).ImportRow((DataRow)row); }
        internal static int GetRowListCount(object list) { return ((List<DataRow>)list).Count; }
        internal static object SplitString(object text, object separators) { return ((string)text).Split((char[])separators); }
        internal static bool ContainsText(object text, object value) { return ((string)text).Contains((string)value); }
        internal static object GetLineSeparator() { return Environment.NewLine; }
        internal static object FormatString(object format, object first, object second) { return string.Format((string)format, first, second); }
        internal static void StartProcessor(object processor) { ((RowBatchProcessor)processor).Run(); }
        internal static int GetStackCount(object stack) { return ((Stack<int>)stack).Count; }
        internal static int GetExceptionCount(object list) { return ((List<Exception>)list).Count; }
        internal static void Wait(int milliseconds) { System.Threading.Thread.Sleep(milliseconds); }
    }
}
