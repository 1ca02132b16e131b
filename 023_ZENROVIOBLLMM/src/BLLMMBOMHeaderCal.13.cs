/*
 * Static pass-through helpers nested in the BOM header calculation class. Each one takes loosely
 * typed object arguments, casts them to a DAL, BLL or System.Data type and makes a single call.
 * Callers can therefore hold DAL objects, execute args, tables and enumerators as plain object,
 * and a wrong runtime type shows up as InvalidCastException at the cast. The enumerator helpers go
 * together: ToEnumerator first, then MoveNextItem before each CurrentItem, then DisposeObject,
 * which needs an IDisposable. No state is kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLBL;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMHeaderCal
    {
        private sealed partial class BomHeaderState
        {
            internal static object RaiseGetBLLObject(int formID)
            {
                // Returns whatever object the BLL helper event yields for formID; the helpers
                // below receive such objects as plain object and cast them back.
                return BLLHelper.RaiseGetBLLObjectEvent(formID);
            }

            /// <summary>
            /// The args parameter must be a DALExecuteArgs and detailImage an IBLLMMBOMDetailImage,
            /// otherwise the casts throw.
            /// </summary>
            internal static void SetSteelImageContent(object detailImage, object args, t_BigID planProductionDetailID)
            {
                ((IBLLMMBOMDetailImage)detailImage).SetSteelImageContentReal((DALExecuteArgs)args, planProductionDetailID);
            }

            internal static void DeleteBOMDetailCustomer(object dal, object args, t_BigID planProductionDetailID, t_Status status)
            {
                ((IDALMMBOMHeaderCal)dal).DeleteDetailCustomer((DALExecuteArgs)args, planProductionDetailID, status);
            }

            /// <summary>
            /// Forwards to the DAL method spelled UpdatLibrayChangeStatus, passing both header IDs
            /// and the change status unchanged.
            /// </summary>
            internal static void UpdateLibraryChangeStatus(object dal, object args, t_BigID bomHeaderCalID, t_BigID baseBOMHeaderCalID, t_Status isChange)
            {
                ((IDALMMBOMHeaderCal)dal).UpdatLibrayChangeStatus((DALExecuteArgs)args, bomHeaderCalID, baseBOMHeaderCalID, isChange);
            }

            /// <summary>
            /// Arguments reach UpdateInvoiceDetailField in the order received; nothing is converted
            /// or checked here.
            /// </summary>
            internal static void UpdateInvoiceDetailField2(object dal, object args, t_Bool bIsSelfTra, t_BigID InvoiceDetailID, t_Bool bIsSN, t_Bool bIsForce, t_Status InvoiceMode, t_Amount QtyField)
            {
                ((IDALMMBOMHeaderCal)dal).UpdateInvoiceDetailField((DALExecuteArgs)args, bIsSelfTra, InvoiceDetailID, bIsSN, bIsForce, InvoiceMode, QtyField);
            }

            internal static object ToEnumerator(object collection)
            {
                // InternalDataCollectionBase is the base of the DataRow, DataColumn and DataTable
                // collections, so any of them can be passed; the result is the collection's
                // non-generic enumerator.
                return ((InternalDataCollectionBase)collection).GetEnumerator();
            }

            internal static object CurrentItem(object enumerator)
            {
                // Current is only meaningful after MoveNextItem has returned true for this
                // enumerator.
                return ((IEnumerator)enumerator).Current;
            }

            internal static decimal ToDecimalValue(object value)
            {
                // Convert.ToDecimal turns null into 0, parses strings with the current culture and
                // throws InvalidCastException for DBNull, so a DBNull cell cannot be read through
                // this helper.
                return Convert.ToDecimal(value);
            }

            internal static decimal AddDecimal(decimal left, decimal right)
            {
                // Decimal addition throws OverflowException instead of wrapping when the sum
                // leaves the decimal range.
                return left + right;
            }

            internal static object GetColumns(object table)
            {
                return ((DataTable)table).Columns;
            }

            internal static bool ColumnExists(object columns, object columnName)
            {
                // DataColumnCollection.Contains compares names without regard to case, so "Qty"
                // finds a column named "QTY".
                return ((DataColumnCollection)columns).Contains((string)columnName);
            }

            internal static bool ToBooleanValue(object value)
            {
                // Null becomes false, and numbers are true when non-zero (0 gives false, 2 gives
                // true). Strings must read "True" or "False" in any letter case, otherwise
                // FormatException.
                return Convert.ToBoolean(value);
            }

            internal static bool MoveNextItem(object enumerator)
            {
                // The first call positions the enumerator on the first item; it returns false once
                // the last item has been passed.
                return ((IEnumerator)enumerator).MoveNext();
            }

            /// <summary>
            /// The object must implement IDisposable, otherwise the cast throws.
            /// </summary>
            internal static void DisposeObject(object disposable)
            {
                ((IDisposable)disposable).Dispose();
            }

            internal static long ToLongValue(long value)
            {
                // The input is already long, so the value comes back unchanged with no range
                // check.
                return Convert.ToInt64(value);
            }

            internal static object ConcatStrings(object first, object second)
            {
                // With objects, string.Concat treats null as empty and calls ToString on the rest,
                // so "A" and 5 give "A5".
                return string.Concat(first, second);
            }

            internal static bool IsLessOrEqual(decimal left, decimal right)
            {
                // Inclusive comparison: 3 and 3 give true.
                return left <= right;
            }

            internal static decimal ToDecimalFromInt(int value)
            {
                // Every int fits exactly in decimal, so no precision is lost.
                return (decimal)value;
            }

            internal static decimal MultiplyDecimal(decimal left, decimal right)
            {
                // Decimal product, for example 2.5 times 4 gives 10.0; a result beyond the decimal
                // range throws OverflowException.
                return left * right;
            }

            internal static void UpdateWorkProcedureQuantity(object productionProcess, object args, t_BigID invoiceDetailID, t_BigID workProcedureID, t_Qty qty)
            {
                ((IBLLPTProductionProcess)productionProcess).UpdateWorkProcedureQty((DALExecuteArgs)args, invoiceDetailID, workProcedureID, qty);
            }

            internal static void DeleteWPSubjectByInvoiceDetail(object dal, object args, t_BigID invoiceDetailID)
            {
                ((IDALSMInvoiceDetailWPSubject4SN)dal).SMInvoiceDetailWPSubject4SN_DeleteByInvoiceDetailID((DALExecuteArgs)args, invoiceDetailID);
            }

            internal static int ToIntValue(object value)
            {
                // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5
                // gives 2 and 3.5 gives 4; null gives 0.
                return Convert.ToInt32(value);
            }

            internal static void InsertWPSubjectInvoiceDetail(object dal, object args, t_BigID invoiceDetailID, t_BigDesc subjectName, t_Qty qty, t_Status status, t_Qty secondQty, t_Qty thirdQty, t_nDesc description, t_Formula formula)
            {
                ((IDALSMInvoiceDetailWPSubject4SN)dal).SMInvoiceDetailWPSubject4SN_Insert((DALExecuteArgs)args, invoiceDetailID, subjectName, qty, status, secondQty, thirdQty, description, formula);
            }

            /// <summary>
            /// The fourteen field values are handed to ModifyDefaultSN in order, after the invoice
            /// detail and material IDs.
            /// </summary>
            internal static void ModifyDefaultSerialNumber(object invoiceDetailSN, object args, t_BigID invoiceDetailID, t_BigID materialID, t_ID field1, t_ID field2, t_ID field3, t_ID field4, t_ID field5, t_ID field6, t_ID field7, t_ID field8, t_ID field9, t_ID field10, t_ID field11, t_ID field12, t_ID field13, t_ID field14)
            {
                ((IBLLSMInvoiceDetailSN)invoiceDetailSN).ModifyDefaultSN((DALExecuteArgs)args, invoiceDetailID, materialID, field1, field2, field3, field4, field5, field6, field7, field8, field9, field10, field11, field12, field13, field14);
            }
        }
    }
}
