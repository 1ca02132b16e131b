/*
 * Gives the BOM header calculation class thin static helpers that each take loosely typed object
 * arguments, cast them to one concrete type and make exactly one call. The calls are data-access
 * and business-interface methods that all take a DALExecuteArgs, string, list and
 * DataTable/DataView operations, and Convert-based conversions. A wrong argument type fails at the
 * cast with InvalidCastException before any work is done. The nested state class bundles two BOM
 * door ids, two statuses and a header context, and its ApplyChanges issues a delete and then a
 * status update, in that order, through the same DAL object.
 */
namespace ZENROVIO.BLLMM
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using BatchProcessing;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALFactoryBD;
    using ZENROVIO.DALFactoryMM;
    using ZENROVIO.DALFactorySM;
    using ZENROVIO.DALProfile;
    using ZENROVIO.DBWork;
    using ZENROVIO.IBLLBD;
    using ZENROVIO.IBLLBL;
    using ZENROVIO.IBLLIM;
    using ZENROVIO.IBLLMM;
    using ZENROVIO.IBLLPT;
    using ZENROVIO.IBLLSBBase;
    using ZENROVIO.IBLLSL;
    using ZENROVIO.IBLLSM;
    using ZENROVIO.IBLLSN;
    using ZENROVIO.IBLLWP;
    using ZENROVIO.IDALMM;
    using CYSAREX.DWPUB.BLL;
    using CYSAREX.DWPUB.Contants;

    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        /// <summary>
        /// Unlike most helpers here, the target is cast to the door calculation business interface,
        /// not the header DAL interface, and nothing is returned.
        /// </summary>
        internal static void InvokeGenComputeFormula(object target, object args, t_BigID id, t_nUser user, t_BigID secondId)
        {
            ((IBLLMMBOMDoorCal) target).GenComputeFormula((DALExecuteArgs) args, id, user, secondId);
        }

        internal static object InvokeGetSMInvoiceDetailSL(object target, object args, t_BigID id)
        {
            // Target must implement IDALMMBOMHeaderCal; the result comes back as a plain object,
            // so the caller has to cast it to whatever the DAL method returns.
            return ((IDALMMBOMHeaderCal) target).GetSMInvoiceDetailSL((DALExecuteArgs) args, id);
        }

        internal static object InvokeGetAllParm(object target, object args)
        {
            return ((IDALMMBOMDoorParm) target).GetAllParm((DALExecuteArgs) args);
        }

        /// <summary>
        /// Uses the current culture's casing rules; a null text passes the cast and then throws
        /// NullReferenceException on the call.
        /// </summary>
        internal static object ToUpperText(object text)
        {
            return ((string) text).ToUpper();
        }

        internal static object ConcatTwoStrings(object first, object second)
        {
            // String + treats a null operand as empty, so null and "ab" give "ab" rather than
            // throwing.
            return (((string) first) + ((string) second));
        }

        internal static object SplitString(object text, object separators)
        {
            // When separators is null or empty, String.Split splits on white-space instead.
            return ((string) text).Split((char[]) separators);
        }

        internal static bool StringContains(object text, object value)
        {
            // Ordinal comparison; a null value throws ArgumentNullException, and an empty value
            // always yields true.
            return ((string) text).Contains((string) value);
        }

        internal static object InvokeGetFixationParm(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetFixationParm((DALExecuteArgs) args, id);
        }

        internal static short ToInt16(object value)
        {
            // Null gives 0, strings are parsed, and anything outside -32768..32767 throws
            // OverflowException.
            return Convert.ToInt16(value);
        }

        internal static object InvokePTProductionProcessGetFew(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).PTProductionProcess_GetFew((DALExecuteArgs) args, id);
        }

        internal static object InvokeGetBOMDoorHeader(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorHeader((DALExecuteArgs) args, id);
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            // Null parts count as empty, so "a" + null + "c" yields "ac".
            return ((((string) first) + ((string) second)) + ((string) third));
        }

        internal static long ToInt64(long value)
        {
            // The argument is already a long, so the value is returned unchanged.
            return Convert.ToInt64(value);
        }

        internal static object InvokePTRouteDetailGet(object target, object args, t_BigID id, t_BigID secondId)
        {
            return ((IDALMMBOMHeaderCal) target).PTRouteDetail_Get((DALExecuteArgs) args, id, secondId);
        }

        internal static bool ToBoolean(object value)
        {
            // Null gives false, numbers give true when non-zero, and strings must read "True" or
            // "False" in any case or a FormatException is thrown.
            return Convert.ToBoolean(value);
        }

        internal static object ConcatObjects(object first, object second)
        {
            // Both values are turned into text with ToString and nulls become empty, so any pair
            // of objects can be joined, e.g. 5 and "x" give "5x".
            return string.Concat(first, second);
        }

        internal static object InvokeSMInvoiceDetailWindowFrameGet(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).SMInvoiceDetailWindowFrame_Get((DALExecuteArgs) args, id);
        }

        internal static bool StringStartsWith(object text, object value)
        {
            // This overload compares with the current culture, not ordinally.
            return ((string) text).StartsWith((string) value);
        }

        internal static object InvokeGetBOMDoorFormula(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorFormula((DALExecuteArgs) args, id);
        }

        internal static object InvokeWPFormulaGetAllByBOMDoorHeaderID(object target, object args, t_BigID id)
        {
            return ((IBLLWPFormula) target).WPFormula_GetAllByBOMDoorHeaderID((DALExecuteArgs) args, id);
        }

        internal static int ListCount(object list)
        {
            // Throws InvalidCastException if the object is any list other than List<string>.
            return ((List<string>) list).Count;
        }

        internal static void ListRemoveAt(object list, int index)
        {
            ((List<string>) list).RemoveAt(index);
        }

        internal static bool StringEquals(object first, object second)
        {
            // String == compares values ordinally and treats two nulls as equal, without throwing
            // on null.
            return (((string) first) == ((string) second));
        }

        internal static void ClearIntList(object list)
        {
            ((List<int>) list).Clear();
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception) exception).Message;
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return ((((((string) first) + ((string) second)) + ((string) third)) + ((string) fourth)));
        }

        internal static void ClearStringList(object list)
        {
            ((List<string>) list).Clear();
        }

        internal static object GetTableColumns(object table)
        {
            // Returns the live column collection, which AddDataColumn and ColumnsContain then work
            // on.
            return ((DataTable) table).Columns;
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static object AddDataColumn(object columns, object name, Type type)
        {
            // Adding a name the table already has throws DuplicateNameException.
            return ((DataColumnCollection) columns).Add((string) name, type);
        }

        internal static object InvokeGetMMBOMDoorDetailImageFormula(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetMMBOMDoorDetailImageFormula((DALExecuteArgs) args, id);
        }

        internal static object NewDataRow(object table)
        {
            // The new row has the table's columns but is not in the table until AddDataRow puts it
            // into the Rows collection.
            return ((DataTable) table).NewRow();
        }

        internal static void SetRowValue(object row, object column, object value)
        {
            ((DataRow) row)[(string) column] = value;
        }

        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection) rows).Add((DataRow) row);
        }

        internal static object InvokeGetBOMDoorDetail(object target, object args, t_BigID id, t_BigID secondId, t_Status status)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorDetail((DALExecuteArgs) args, id, secondId, status);
        }

        internal static object GetDefaultView(object table)
        {
            return ((DataTable) table).DefaultView;
        }

        internal static void SetRowFilter(object view, object filter)
        {
            ((DataView) view).RowFilter = (string) filter;
        }

        internal static object GetViewEnumerator(object view)
        {
            // The enumerator yields DataRowView items, which GetRowViewValue, SetRowViewValue and
            // GetRowViewRow expect.
            return ((DataView) view).GetEnumerator();
        }

        internal static object GetRowViewValue(object rowView, object column)
        {
            return ((DataRowView) rowView)[(string) column];
        }

        internal static object SelectRows(object table, object filter)
        {
            // Matching rows are returned as a DataRow array; an invalid filter expression throws.
            return ((DataTable) table).Select((string) filter);
        }

        internal static void SetRowViewValue(object rowView, object column, object value)
        {
            ((DataRowView) rowView)[(string) column] = value;
        }

        internal static object GetRowViewRow(object rowView)
        {
            // Gives the underlying DataRow of a view item, e.g. for ImportRow2 or RemoveDataRow.
            return ((DataRowView) rowView).Row;
        }

        internal static object ConcatThreeObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        internal static object ViewToTable(object view)
        {
            // Builds a new DataTable holding only the view's current filtered and sorted rows.
            return ((DataView) view).ToTable();
        }

        internal static bool ColumnsContain(object columns, object name)
        {
            return ((DataColumnCollection) columns).Contains((string) name);
        }

        internal static object InvokeGetBOMDoorHeaderByItem(object target, object args, t_nDesc item)
        {
            // Looks the header up by a t_nDesc item value; InvokeGetBOMDoorHeaderByItemKey calls
            // the same DAL method name with a t_BigID instead.
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorHeaderByItem((DALExecuteArgs) args, item);
        }

        internal static void ImportRow2(object table, object row)
        {
            ((DataTable) table).ImportRow((DataRow) row);
        }

        internal static object InvokeGetBOMDoorHeaderByItemKey(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorHeaderByItem((DALExecuteArgs) args, id);
        }

        internal static int DictionaryCount(object dictionary)
        {
            return ((Dictionary<string, DataRow>) dictionary).Count;
        }

        internal static object InvokeGetItemInfoByName(object target, object args, t_nDesc name)
        {
            return ((IDALMMBOMHeaderCal) target).GetItemInfoByName((DALExecuteArgs) args, name);
        }

        internal static object InvokeGetDownBOMDoorDetail(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetDownBOMDoorDetail((DALExecuteArgs) args, id);
        }

        internal static void InvokeExecInTrans(object args, object action)
        {
            // Runs the supplied delegate through DBHelper.ExecInTrans with these execute args; the
            // action must already be a DBHelper.ExecInTransDelegate.
            DBHelper.ExecInTrans((DALExecuteArgs) args, (DBHelper.ExecInTransDelegate) action);
        }

        internal static int RowListCount(object list)
        {
            return ((List<DataRow>) list).Count;
        }

        internal static void InvokeCqtStep(object processor)
        {
            ((RowBatchProcessor) processor).Run();
        }

        internal static int StackCount(object stack)
        {
            return ((Stack<int>) stack).Count;
        }

        internal static void SleepThread(int milliseconds)
        {
            // Blocks the calling thread for the given number of milliseconds.
            System.Threading.Thread.Sleep(milliseconds);
        }

        internal static int ExceptionListCount(object list)
        {
            return ((List<Exception>) list).Count;
        }

        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        internal static object FormatString(object format, object first, object second)
        {
            // Only {0} and {1} can be filled; a format that refers to a higher index throws
            // FormatException.
            return string.Format((string) format, first, second);
        }

        internal static object InvokeGetChildBOMDoorDetail(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetChildBOMDoorDetail((DALExecuteArgs) args, id);
        }

        internal static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        internal static decimal MultiplyDecimal(decimal first, decimal second)
        {
            // Decimal arithmetic throws OverflowException instead of wrapping when the product is
            // out of range.
            return (first * second);
        }

        internal static object InvokeGetBOMParmValue(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMParmValue((DALExecuteArgs) args, id);
        }

        internal static object InvokeGetParentBOMDoorDetailCustomer(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetParentBOMDoorDetailCustomer((DALExecuteArgs) args, id);
        }

        internal static object InvokeGetBOMDoorDetailCustomer(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorDetailCustomer((DALExecuteArgs) args, id);
        }

        internal static object CloneTable(object table)
        {
            // Clone copies only the schema, giving an empty table with the same columns, ready for
            // ImportRow2.
            return ((DataTable) table).Clone();
        }

        internal static object ConcatObjectArray(object values)
        {
            // The object array is concatenated element by element, with null elements as empty
            // text.
            return string.Concat((object[]) values);
        }

        internal static decimal AddDecimal(decimal first, decimal second)
        {
            return (first + second);
        }

        internal static void InvokeDeleteGTBOMDoorDetailCustomer(object target, object args, t_BigID id)
        {
            ((IDALMMBOMHeaderCal) target).DeleteGTBOMDoorDetailCustomer((DALExecuteArgs) args, id);
        }

        internal static DateTime GetToday()
        {
            // Local date with the time set to midnight.
            return DateTime.Today;
        }

        internal static object InvokeGetBOMHeaderFew(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMHeaderFew((DALExecuteArgs) args, id);
        }

        internal static decimal IntToDecimal(int value)
        {
            // Every int fits in a decimal exactly, so this widening never loses precision.
            return value;
        }

        internal static object SplitStringWithOptions(object text, object separators, StringSplitOptions options)
        {
            // With RemoveEmptyEntries, "a,,b" split on ',' yields "a" and "b" instead of three
            // parts.
            return ((string) text).Split(((char[]) separators), options);
        }

        internal static object InvokeGetBOMDoorHeaderByItemFew(object target, object args, t_nDesc item)
        {
            return ((IDALMMBOMHeaderCal) target).GetBOMDoorHeaderByItemFew((DALExecuteArgs) args, item);
        }

        internal static void RemoveDataRow(object rows, object row)
        {
            ((DataRowCollection) rows).Remove((DataRow) row);
        }

        internal static object TrimString(object text)
        {
            // Strips white-space from both ends only.
            return ((string) text).Trim();
        }

        internal static object InvokeMMBOMHeaderParmValueListGet(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).MMBOMHeaderParmValueList_Get((DALExecuteArgs) args, id);
        }

        internal static int ViewCount(object view)
        {
            // Counts the rows that pass the view's current row filter, not all rows of the table.
            return ((DataView) view).Count;
        }

        internal static void SetSelectResult(object args, object table)
        {
            ((DALExecuteArgs) args).SelectResult = (DataTable) table;
        }

        internal static void InvokeModifyDefaultSN(object target, object args, t_BigID id, t_BigID secondId, t_ID id1, t_ID id2, t_ID id3, t_ID id4, t_ID id5, t_ID id6, t_ID id7, t_ID id8, t_ID id9, t_ID id10, t_ID id11, t_ID id12, t_ID id13, t_ID id14)
        {
            ((IBLLSMInvoiceDetailSN) target).ModifyDefaultSN((DALExecuteArgs) args, id, secondId, id1, id2, id3, id4, id5, id6, id7, id8, id9, id10, id11, id12, id13, id14);
        }

        internal static object InvokeMMAdjustPriceProjectGet(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).MMAdjustPriceProject_Get((DALExecuteArgs) args, id);
        }

        internal static object InvokeMMAdjustPriceBOMDoorFormulaGet(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).MMAdjustPriceBOMDoorFormula_Get((DALExecuteArgs) args, id);
        }

        internal static object InvokeMMAdjustPriceBOMDoorDetailGet(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).MMAdjustPriceBOMDoorDetail_Get((DALExecuteArgs) args, id);
        }

        internal static object InvokeMMAdjustPriceItemGet(object target, object args, t_BigID id)
        {
            return ((IDALMMBOMHeaderCal) target).MMAdjustPriceItem_Get((DALExecuteArgs) args, id);
        }

        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[]) values);
        }

        internal static short ByteToInt16(byte value)
        {
            // A byte is 0..255, so this conversion never overflows.
            return Convert.ToInt16(value);
        }

        internal static object GetViewRowAt(object view, int index)
        {
            // The index runs over the view's sorted and filtered order, not the table's row order.
            return ((DataView) view)[index];
        }

        internal static bool DecimalEquals(decimal first, decimal second)
        {
            // Decimal equality ignores trailing zeros, so 1.0m equals 1.00m.
            return (first == second);
        }

        internal static decimal RoundDecimal(decimal value, int decimals)
        {
            // Math.Round on decimal rounds half to even by default: 2.345 to 2 places gives 2.34
            // and 2.355 gives 2.36. Decimals outside 0..28 throw ArgumentOutOfRangeException.
            return Math.Round(value, decimals);
        }

        internal static void SetViewSort(object view, object sort)
        {
            ((DataView) view).Sort = (string) sort;
        }

        internal static bool StringEqualsValue(object text, object value)
        {
            // Ordinal equality; unlike StringEquals, a null text throws NullReferenceException
            // here.
            return ((string) text).Equals((string) value);
        }

        internal static object InvokeGetItemBase(object target, object args, t_BigID id)
        {
            return ((IDALMMItemBase) target).GetItemBase((DALExecuteArgs) args, id);
        }

        internal static int StringIndexOf(object text, object value)
        {
            // Culture-sensitive search that returns -1 when the value is absent and 0 for an empty
            // value.
            return ((string) text).IndexOf((string) value);
        }

        internal static object SubstringRange(object text, int start, int length)
        {
            // Throws ArgumentOutOfRangeException when start plus length runs past the end of the
            // text.
            return ((string) text).Substring(start, length);
        }

        internal static int StringLength(object text)
        {
            return ((string) text).Length;
        }

        /// <summary>
        /// Holds the ids and statuses for one change so that ApplyChanges can run its two DAL
        /// writes from a single object, e.g. as a transaction callback.
        /// </summary>
        private sealed class BomCalcState
        {
            /// <summary>
            /// Door id that both DAL writes in ApplyChanges act on.
            /// </summary>
            public t_BigID BomDoorId;
            /// <summary>
            /// Status passed to the detail-customer delete.
            /// </summary>
            public t_Status DetailStatus;
            /// <summary>
            /// Passed as the first id of the change-status update, ahead of BomDoorId.
            /// </summary>
            public t_BigID ParentBomDoorId;
            /// <summary>
            /// Status written by the change-status update.
            /// </summary>
            public t_Status ChangeStatus;
            /// <summary>
            /// Gives access to the owning object's mMMBOMHeaderCal; it must be set before
            /// ApplyChanges, or that method throws NullReferenceException.
            /// </summary>
            public BomHeaderContext Header;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ApplyChanges(DALExecuteArgs args)
            {
                // The delete runs before the status update; both use the same execute args, so
                // they share whatever connection or transaction those args carry.
                InvokeDeleteDetailCustomer(this.Header.Owner.mMMBOMHeaderCal, args, this.BomDoorId, this.DetailStatus);
                // Parent id goes first and the door id second, following the DAL method's
                // parameter order.
                InvokeUpdateLibraryChangeStatus(this.Header.Owner.mMMBOMHeaderCal, args, this.ParentBomDoorId, this.BomDoorId, this.ChangeStatus);
            }

            /// <summary>
            /// Casts the DAL object and deletes detail-customer data for the given id and status.
            /// </summary>
            internal static void InvokeDeleteDetailCustomer(object target, object args, t_BigID id, t_Status status)
            {
                ((IDALMMBOMHeaderCal) target).DeleteDetailCustomer((DALExecuteArgs) args, id, status);
            }

            /// <summary>
            /// Forwards to the DAL method UpdatLibrayChangeStatus, whose name is spelled as shown.
            /// </summary>
            internal static void InvokeUpdateLibraryChangeStatus(object target, object args, t_BigID id, t_BigID secondId, t_Status status)
            {
                ((IDALMMBOMHeaderCal) target).UpdatLibrayChangeStatus((DALExecuteArgs) args, id, secondId, status);
            }
        }
    }
}
