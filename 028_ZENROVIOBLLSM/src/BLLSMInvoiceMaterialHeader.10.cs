/*
 * Thin static adapters that take loosely typed object arguments, cast each one to the data-access,
 * business-layer or ADO.NET type it expects and perform a single call, conversion or comparison.
 * None of the helpers keep state, and an argument of the wrong type makes its cast throw
 * InvalidCastException. The DataTable, DataView, enumerator and string helpers are meant to be
 * combined, for example filtering a default view and copying it to a table, or walking a
 * collection with MoveNextItem and GetCurrentItem. The nested InsertData carries the values for a
 * new invoice header. Its InsertHeader writes that header first and then uses the number returned
 * by the insert to set the out-stock type and the fitting description, so both updates must follow
 * the insert.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALIM;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALMM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        #region "辅助方法"

        /// <summary>
        /// Each service helper follows this pattern: pBill must implement IBLLBDBill and pCallArgs
        /// must be a DALExecuteArgs, or the casts throw before any call is made.
        /// </summary>
        internal static object GetBDBillNew(object pBill, object pCallArgs, t_Desc pModuleNo, t_ID pBillClassID, t_Desc pFieldNo, t_BigID pCompID, t_nDesc pFieldText)
        {
            return ((IBLLBDBill)pBill).GetBDBill_New((DALExecuteArgs)pCallArgs, pModuleNo, pBillClassID, pFieldNo, pCompID, pFieldText);
        }

        /// <summary>
        /// The default view belongs to the table and is shared by every holder of it, so a filter
        /// set through SetRowFilter changes what all of them see.
        /// </summary>
        internal static object GetDefaultView(object pTable)
        {
            return ((DataTable)pTable).DefaultView;
        }

        /// <summary>
        /// A null filter casts to null, and assigning null or an empty string clears the filter. A
        /// malformed expression makes the setter throw.
        /// </summary>
        internal static void SetRowFilter(object pView, object pFilter)
        {
            ((DataView)pView).RowFilter = (string)pFilter;
        }

        /// <summary>
        /// ToTable copies into a new table only the rows that pass the view's current RowFilter.
        /// Set the filter first when only a subset is wanted.
        /// </summary>
        internal static object ConvertViewToTable(object pView)
        {
            return ((DataView)pView).ToTable();
        }

        internal static void VerifyInvoiceStatus(object pInvoiceHeader, object pCallArgs, t_BigID pID, t_BigID pCompID)
        {
            ((IDALSMInvoiceHeader)pInvoiceHeader).VerifyStatus((DALExecuteArgs)pCallArgs, pID, pCompID);
        }

        internal static void CancelInvoice(object pInvoiceHeader, object pCallArgs, t_BigID pID)
        {
            ((IDALSMInvoiceHeader)pInvoiceHeader).Cancel((DALExecuteArgs)pCallArgs, pID);
        }

        /// <summary>
        /// Clone copies the columns and constraints but no rows, which gives an empty table of the
        /// same shape to fill.
        /// </summary>
        internal static object CloneTableSchema(object pTable)
        {
            return ((DataTable)pTable).Clone();
        }

        internal static object GetInvoiceDetailsByNoFew(object pInvoiceDetail, object pCallArgs, t_BigID pInvoiceNo, t_BigID pInvoiceNoFew)
        {
            return ((IDALSMInvoiceDetail)pInvoiceDetail).GetSMInvoiceDetailByInvoiceNoFew((DALExecuteArgs)pCallArgs, pInvoiceNo, pInvoiceNoFew);
        }

        /// <summary>
        /// Returns a DataRow array that is empty when no row matches. The filter uses DataColumn
        /// expression syntax, so a single quote inside a string value must be doubled.
        /// </summary>
        internal static object SelectRows(object pTable, object pFilter)
        {
            return ((DataTable)pTable).Select((string)pFilter);
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null but throws InvalidCastException for DBNull.Value, so
        /// test nullable columns with IsRowFieldNull first.
        /// </summary>
        internal static int ToInt(object pValue)
        {
            return Convert.ToInt32(pValue);
        }

        /// <summary>
        /// Behaves the same way for null and DBNull. A string such as "12.50" is parsed with the
        /// current culture.
        /// </summary>
        internal static decimal ToDecimalValue(object pValue)
        {
            return Convert.ToDecimal(pValue);
        }

        internal static long ToLongValue(object pValue)
        {
            return Convert.ToInt64(pValue);
        }

        /// <summary>
        /// The object overload treats null as empty and calls ToString on the other arguments, so
        /// ("A", 5, null) gives "A5".
        /// </summary>
        internal static object ConcatObjects(object pFirst, object pSecond, object pThird)
        {
            return string.Concat(pFirst, pSecond, pThird);
        }

        /// <summary>
        /// Throws OverflowException outside 0 to 255, for example for 256.
        /// </summary>
        internal static byte ToByteValue(object pValue)
        {
            return Convert.ToByte(pValue);
        }

        internal static object GetBillClass(object pBillCoding, object pCallArgs, t_ID pBillClassID)
        {
            return ((IBLLBDBillCoding)pBillCoding).GetBDBillClass((DALExecuteArgs)pCallArgs, pBillClassID);
        }

        internal static void SubmitBillVerify(object pBill, object pCallArgs, t_BigID pBillNo, t_nUser pCreateBy, t_ID pCompID, t_Bool pVerifyAssessment, t_Status pBillStatus, t_Bool pChangeStock, t_Bool pChangeBill)
        {
            ((IBLLBDBill)pBill).Bill_SubmitVerify((DALExecuteArgs)pCallArgs, pBillNo, pCreateBy, pCompID, pVerifyAssessment, pBillStatus, pChangeStock, pChangeBill);
        }

        internal static bool StockBillExists(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_ID pBillClassID)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).ExistsStockBill((DALExecuteArgs)pCallArgs, pInvoiceNo, pBillClassID);
        }

        internal static object GetReceiveDetail(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).GetRPReceiveDetail((DALExecuteArgs)pCallArgs, pInvoiceNo);
        }

        internal static void UnsubmitBillVerify(object pBill, object pCallArgs, t_BigID pBillNo, t_nUser pCreateBy, t_ID pCompID, t_Bool pVerifyAssessment, t_Status pBillStatus, t_Bool pChangeStock, t_Bool pChangeBill)
        {
            ((IBLLBDBill)pBill).Bill_UnSubmitVerify((DALExecuteArgs)pCallArgs, pBillNo, pCreateBy, pCompID, pVerifyAssessment, pBillStatus, pChangeStock, pChangeBill);
        }

        /// <summary>
        /// InternalDataCollectionBase is the base of DataRowCollection and DataColumnCollection, so
        /// this works for a table's Rows or Columns.
        /// </summary>
        internal static object GetCollectionEnumerator(object pCollection)
        {
            return ((InternalDataCollectionBase)pCollection).GetEnumerator();
        }

        /// <summary>
        /// Valid only after MoveNextItem has returned true. Reading it before the first move or
        /// after the end has been reached is not valid for the enumerator.
        /// </summary>
        internal static object GetCurrentItem(object pEnumerator)
        {
            return ((IEnumerator)pEnumerator).Current;
        }

        /// <summary>
        /// Null gives false. A string must read "True" or "False" (case ignored), so "1" throws
        /// FormatException.
        /// </summary>
        internal static bool ToBooleanValue(object pValue)
        {
            return Convert.ToBoolean(pValue);
        }

        /// <summary>
        /// Decimal equality ignores scale, so 1.0m and 1.00m compare equal.
        /// </summary>
        internal static bool DecimalEquals(decimal pLeft, decimal pRight)
        {
            return pLeft == pRight;
        }

        /// <summary>
        /// Both values must be strings or null. A null part counts as empty, so (null, "X") gives
        /// "X".
        /// </summary>
        internal static object ConcatStrings(object pFirst, object pSecond)
        {
            return string.Concat((string)pFirst, (string)pSecond);
        }

        /// <summary>
        /// A null value casts to null, so null, "" and "   " all return true.
        /// </summary>
        internal static bool IsBlankString(object pValue)
        {
            return string.IsNullOrWhiteSpace((string)pValue);
        }

        /// <summary>
        /// True for DBNull. Throws ArgumentException when the table has no column of that name.
        /// </summary>
        internal static bool IsRowFieldNull(object pRow, object pColumnName)
        {
            return ((DataRow)pRow).IsNull((string)pColumnName);
        }

        /// <summary>
        /// A null value throws NullReferenceException here, so check it with IsBlankString first.
        /// </summary>
        internal static object TrimString(object pValue)
        {
            return ((string)pValue).Trim();
        }

        /// <summary>
        /// A null format throws ArgumentNullException, and a placeholder above {0} throws
        /// FormatException.
        /// </summary>
        internal static object FormatString(object pFormat, object pArg)
        {
            return string.Format((string)pFormat, pArg);
        }

        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        internal static object ConcatThreeStrings(object pFirst, object pSecond, object pThird)
        {
            return string.Concat((string)pFirst, (string)pSecond, (string)pThird);
        }

        /// <summary>
        /// Returns false once the collection is exhausted. A loop calls this first and reads
        /// GetCurrentItem only while it returns true.
        /// </summary>
        internal static bool MoveNextItem(object pEnumerator)
        {
            return ((IEnumerator)pEnumerator).MoveNext();
        }

        internal static object GetCustomerCreditInfo(object pCustomer, object pCallArgs, t_BigID pCustomerID)
        {
            return ((IDALBDCustomer)pCustomer).DALBDCustomer_GetCustomerOrderCreditInfo((DALExecuteArgs)pCallArgs, pCustomerID);
        }

        /// <summary>
        /// Like DecimalNotEquals and DecimalLessOrEqual, this compares values and not scale, so
        /// 2.50m &lt; 2.5m is false.
        /// </summary>
        internal static bool DecimalLessThan(decimal pLeft, decimal pRight)
        {
            return pLeft < pRight;
        }

        /// <summary>
        /// Same arguments as the submit and unsubmit helpers, plus the approval date passed through
        /// to Bill_ApproveVerify.
        /// </summary>
        internal static void ApproveBillVerify(object pBill, object pCallArgs, t_BigID pBillNo, t_nUser pCreateBy, t_ID pCompID, t_Bool pVerifyAssessment, t_Status pBillStatus, t_Bool pChangeStock, t_Bool pChangeBill, t_DTSmall pApproveDate)
        {
            ((IBLLBDBill)pBill).Bill_ApproveVerify((DALExecuteArgs)pCallArgs, pBillNo, pCreateBy, pCompID, pVerifyAssessment, pBillStatus, pChangeStock, pChangeBill, pApproveDate);
        }

        internal static object GetColumns(object pTable)
        {
            return ((DataTable)pTable).Columns;
        }

        /// <summary>
        /// Check this before AddColumn, because adding a name that already exists throws
        /// DuplicateNameException.
        /// </summary>
        internal static bool ColumnExists(object pColumns, object pColumnName)
        {
            return ((DataColumnCollection)pColumns).Contains((string)pColumnName);
        }

        /// <summary>
        /// Turns a typeof handle into the Type that AddColumn needs as the column's data type.
        /// </summary>
        internal static Type ResolveType(RuntimeTypeHandle pHandle)
        {
            return Type.GetTypeFromHandle(pHandle);
        }

        /// <summary>
        /// Returns the new DataColumn, which is already attached to the collection.
        /// </summary>
        internal static object AddColumn(object pColumns, object pColumnName, Type pType)
        {
            return ((DataColumnCollection)pColumns).Add((string)pColumnName, pType);
        }

        /// <summary>
        /// Null entries in the array count as empty strings, but a null array throws
        /// ArgumentNullException.
        /// </summary>
        internal static object ConcatStringArray(object pValues)
        {
            return string.Concat((string[])pValues);
        }

        /// <summary>
        /// The value must fit the column's type. DBNull.Value clears the field, and an unknown
        /// column name throws ArgumentException.
        /// </summary>
        internal static void SetRowValue(object pRow, object pColumnName, object pValue)
        {
            ((DataRow)pRow)[(string)pColumnName] = pValue;
        }

        internal static object GetWarehouseCodeIdByName(object pInvoiceHeader, object pCallArgs, t_nDesc pWarehouseName)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).SMInvoiceHeader_GetWarehouseNCodeIDByName((DALExecuteArgs)pCallArgs, pWarehouseName);
        }

        internal static object ConcatFourStrings(object pFirst, object pSecond, object pThird, object pFourth)
        {
            return string.Concat((string)pFirst, (string)pSecond, (string)pThird, (string)pFourth);
        }

        internal static object GetInvoiceDetailForProduce(object pInvoiceDetail, object pCallArgs, t_BigID pInvoiceNo)
        {
            return ((IDALSMInvoiceDetail)pInvoiceDetail).GetInvoiceDetailProduce((DALExecuteArgs)pCallArgs, pInvoiceNo);
        }

        internal static object FormatWithArgs(object pFormat, object pArg0, object pArg1)
        {
            return string.Format((string)pFormat, pArg0, pArg1);
        }

        /// <summary>
        /// Returns local time, not UTC.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Throws OverflowException when the product exceeds the decimal range.
        /// </summary>
        internal static decimal MultiplyDecimal(decimal pLeft, decimal pRight)
        {
            return pLeft * pRight;
        }

        internal static void SubmitStockBill(object pStockBillHeader, object pCallArgs, t_BigID pBillNo)
        {
            ((IDALStockBillHeader)pStockBillHeader).IMStockBillHeader_Submit((DALExecuteArgs)pCallArgs, pBillNo);
        }

        internal static void ApproveStockBill(object pStockBillHeader, object pCallArgs, t_BigID pBillNo)
        {
            ((IDALStockBillHeader)pStockBillHeader).IMStockBillHeader_Approve((DALExecuteArgs)pCallArgs, pBillNo);
        }

        internal static void TakeStockBillEffect(object pStockBillHeader, object pCallArgs, t_BigID pBillNo, t_ID pCompID, t_Bool pEffect)
        {
            ((IDALStockBillHeader)pStockBillHeader).TakeEffect((DALExecuteArgs)pCallArgs, pBillNo, pCompID, pEffect);
        }

        /// <summary>
        /// A zero divisor throws DivideByZeroException. 10 / 3 gives
        /// 3.3333333333333333333333333333, so round afterwards with RoundDecimal.
        /// </summary>
        internal static decimal DivideDecimal(decimal pLeft, decimal pRight)
        {
            return pLeft / pRight;
        }

        /// <summary>
        /// With no rounding mode, Math.Round uses banker's rounding: 2.345 to 2 places gives 2.34,
        /// and 2.355 gives 2.36.
        /// </summary>
        internal static decimal RoundDecimal(decimal pValue, int pDecimals)
        {
            return Math.Round(pValue, pDecimals);
        }

        /// <summary>
        /// Removes the stock-bill detail rows tied to pBillNo. DeleteStockBillHeader removes the
        /// header that has the same number.
        /// </summary>
        internal static void DeleteDetailsByHeader(object pStockBillDetail, object pCallArgs, t_BigID pBillNo)
        {
            ((IDALStockBillDetail)pStockBillDetail).DeleteByHeader((DALExecuteArgs)pCallArgs, pBillNo);
        }

        internal static void DeleteStockBillHeader(object pStockBillHeader, object pCallArgs, t_BigID pBillNo)
        {
            ((IDALStockBillHeader)pStockBillHeader).Delete((DALExecuteArgs)pCallArgs, pBillNo);
        }

        internal static void UnapproveBillVerify(object pBill, object pCallArgs, t_BigID pBillNo, t_nUser pCreateBy, t_ID pCompID, t_Bool pVerifyAssessment, t_Status pBillStatus, t_Bool pChangeStock, t_Bool pChangeBill, t_DTSmall pCancelDate, t_Desc pCancelReason)
        {
            ((IBLLBDBill)pBill).Bill_UnApproveVerify((DALExecuteArgs)pCallArgs, pBillNo, pCreateBy, pCompID, pVerifyAssessment, pBillStatus, pChangeStock, pChangeBill, pCancelDate, pCancelReason);
        }

        internal static object GetAutoGenCode(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).GetIMAutoGen((DALExecuteArgs)pCallArgs, pInvoiceNo);
        }

        internal static object GetAutoGenCodeByClassId(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_ID pBillClassID)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).GetIMAutoGenByBDBillClassID((DALExecuteArgs)pCallArgs, pInvoiceNo, pBillClassID);
        }

        internal static object GetTranslationHeaderNo(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).SMInvoiceHeader_GetTranslationHeaderNoByInvoiceNo((DALExecuteArgs)pCallArgs, pInvoiceNo);
        }

        internal static bool OutStockBillExists(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).DALSMInvoiceHeader_VerifyExistsOutStockBill((DALExecuteArgs)pCallArgs, pInvoiceNo);
        }

        internal static DateTime ToDateTimeValue(object pValue)
        {
            return Convert.ToDateTime(pValue);
        }

        /// <summary>
        /// A null value throws NullReferenceException.
        /// </summary>
        internal static int GetStringLength(object pValue)
        {
            return ((string)pValue).Length;
        }

        internal static object VerifyInvoiceName(object pInvoiceHeader, object pCallArgs, t_Desc pInvoiceName)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).SMInvoiceHeader_VeriyInvoiceName((DALExecuteArgs)pCallArgs, pInvoiceName);
        }

        internal static void AllowInvoiceProduce(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_BigID pCompID, t_DTSmall pCreateDate)
        {
            ((IDALSMInvoiceHeader)pInvoiceHeader).AllowProduce((DALExecuteArgs)pCallArgs, pInvoiceNo, pCompID, pCreateDate);
        }

        internal static bool InStockBillExists(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).DALSMInvoiceHeader_VerifyExistsInStockBill((DALExecuteArgs)pCallArgs, pInvoiceNo);
        }

        internal static void DisallowInvoiceProduce(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_BigID pCompID)
        {
            ((IDALSMInvoiceHeader)pInvoiceHeader).UnAllowProduce((DALExecuteArgs)pCallArgs, pInvoiceNo, pCompID);
        }

        internal static void AutoCompleteInvoice(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_Bool pComplete)
        {
            ((IDALSMInvoiceHeader)pInvoiceHeader).AutoComplete((DALExecuteArgs)pCallArgs, pInvoiceNo, pComplete);
        }

        internal static bool DecimalNotEquals(decimal pLeft, decimal pRight)
        {
            return pLeft != pRight;
        }

        internal static bool DecimalLessOrEqual(decimal pLeft, decimal pRight)
        {
            return pLeft <= pRight;
        }

        internal static object GetCustomerBySerialCode(object pCustomer, object pCallArgs, t_nDesc pSerialCode)
        {
            return ((IDALBDCustomer)pCustomer).DALBDCustomer_GetBySerialCode((DALExecuteArgs)pCallArgs, pSerialCode);
        }

        /// <summary>
        /// Implicit widening that is exact for every int value.
        /// </summary>
        internal static decimal IntToDecimal(int pValue)
        {
            return pValue;
        }

        internal static object GetItemInfoByCode(object pMaterialDetail, object pCallArgs, t_NumCode pItemNCode)
        {
            return ((IDALSMInvoiceMaterialDetail)pMaterialDetail).DALSMInvoiceMaterialDetail_GetItemInfoByItemNCode((DALExecuteArgs)pCallArgs, pItemNCode);
        }

        /// <summary>
        /// An ordinal, case-sensitive search, and an empty part always returns true.
        /// </summary>
        internal static bool StringContains(object pValue, object pPart)
        {
            return ((string)pValue).Contains((string)pPart);
        }

        /// <summary>
        /// A culture-sensitive search that returns -1 when the part is absent and 0 for an empty
        /// part.
        /// </summary>
        internal static int StringIndexOf(object pValue, object pPart)
        {
            return ((string)pValue).IndexOf((string)pPart);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when start plus length passes the end. A -1 from
        /// StringIndexOf must be caught before it is used as a start.
        /// </summary>
        internal static object GetSubstring(object pValue, int pStart, int pLength)
        {
            return ((string)pValue).Substring(pStart, pLength);
        }

        internal static object GetUomByName(object pUOM, object pCallArgs, t_nDesc pUOMName)
        {
            return ((IDALMMUOM)pUOM).GetUOMByName((DALExecuteArgs)pCallArgs, pUOMName);
        }

        internal static object ValidateMinusStock(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_Bool pVerifyMinusStock)
        {
            return ((IDALSMInvoiceHeader)pInvoiceHeader).ValidateMinusStockQty((DALExecuteArgs)pCallArgs, pInvoiceNo, pVerifyMinusStock);
        }

        /// <summary>
        /// Appends the line followed by Environment.NewLine and returns the same builder, so calls
        /// can be chained.
        /// </summary>
        internal static object AppendLineToBuilder(object pBuilder, object pLine)
        {
            return ((StringBuilder)pBuilder).AppendLine((string)pLine);
        }

        /// <summary>
        /// The format may use {0} to {2}. A higher placeholder throws FormatException.
        /// </summary>
        internal static object FormatThreeArgs(object pFormat, object pArg0, object pArg1, object pArg2)
        {
            return string.Format((string)pFormat, pArg0, pArg1, pArg2);
        }

        #endregion

        #region "出货单抬头新增"

        /// <summary>
        /// Holds every value for one header insert. A caller fills the fields, including Owner,
        /// then calls InsertHeader, which writes the new header number into InvoiceIdRef.
        /// </summary>
        private sealed class InsertData
        {
            public t_BigID InvoiceId;
            public t_BigID InvoiceIdRef;
            public t_nDesc InvoiceName;
            public t_Status InvoiceStatus;
            public t_BigID SourceId;
            public t_BigID TargetId;
            public t_nUser UserCode;
            public t_BigID BillId;
            public t_DTSmall SmallDate;
            public t_BigDesc LongDescription;
            public t_nDesc ReferenceName;
            public t_BigID ReferenceId;
            public t_nDesc Remark;
            public t_nDesc Memo;
            public t_nDesc Code;
            public t_DTSmall DocDate;
            public t_nText Text;
            public t_nDesc Title;
            public t_Status Mode;
            public t_nDesc Note;
            public t_Status Flag;
            public t_Status Kind;
            public t_DTSmall ValidDate;
            public t_ID ClassId;
            public t_Status Level;
            public t_BigID ExtraId;
            public t_BigID LinkedId;
            public t_Status OutStockType;
            public t_nDesc FittingDescription;
            /// <summary>
            /// Supplies the mSMInvoiceHeader data-access object that all three calls in
            /// InsertHeader go through.
            /// </summary>
            public BLLSMInvoiceMaterialHeader Owner;

            internal void InsertHeader(DALExecuteArgs pCallArgs)
            {
                // lEmptyID is left at its default, so lBillClassID also ends up holding the
                // default t_ID.
                t_ID lEmptyID = default(t_ID);
                t_ID lBillClassID = default(t_ID);
                lBillClassID.Value = lEmptyID.Value;
                // Insert fills InvoiceIdRef through its out parameter. Two positions after Mode
                // receive default values rather than any field.
                Owner.mSMInvoiceHeader.Insert(pCallArgs, InvoiceId, out InvoiceIdRef, InvoiceName, lBillClassID, InvoiceStatus, SourceId, TargetId, UserCode, BillId, SmallDate, LongDescription, ReferenceName, ReferenceId, Remark, Memo, Code, DocDate, Text, Title, Mode, default(t_nDesc), default(t_BigID), Note, Flag, Kind, ValidDate, ClassId, Level, ExtraId, LinkedId);
                // Uses InvoiceIdRef rather than InvoiceId because it is the number the insert
                // produced. Moving this above the insert would pass an unset id.
                UpdateOutStockType(Owner.mSMInvoiceHeader, pCallArgs, InvoiceIdRef, OutStockType);
                // FittingDescription is boxed and must implement ITSDbType to pass the cast in
                // UpdateFieldValue. The field name is passed as a plain string.
                UpdateFieldValue(Owner.mSMInvoiceHeader, pCallArgs, InvoiceIdRef, "DescriptionFitting", FittingDescription);
            }

            internal static void UpdateOutStockType(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, t_Status pOutStockType)
            {
                ((IDALSMInvoiceHeader)pInvoiceHeader).UpdateEXInvoiceHeaderOutStockType((DALExecuteArgs)pCallArgs, pInvoiceNo, pOutStockType);
            }

            /// <summary>
            /// pFieldName must be a string and pValue must implement ITSDbType, otherwise the casts
            /// throw before the update runs.
            /// </summary>
            internal static void UpdateFieldValue(object pInvoiceHeader, object pCallArgs, t_BigID pInvoiceNo, object pFieldName, object pValue)
            {
                ((IDALSMInvoiceHeader)pInvoiceHeader).UpdateEXInvoiceHeaderFieldValue((DALExecuteArgs)pCallArgs, pInvoiceNo, (string)pFieldName, (ITSDbType)pValue);
            }
        }

        #endregion
    }
}
