/*
 * Builds a text description of an invoice detail's price subjects and writes it back. It also
 * supplies many static helpers that wrap data-layer factories, DAL and BLL interface calls,
 * DataTable access, conversions and decimal arithmetic behind object-typed parameters. The
 * description method reads subject rows through InvokeGetInvoiceDetailWpSubject and formats each
 * row as name:price*qty=amount, adding the discount when it is below 1. It passes the joined text,
 * with the same args and ID, to InvokeUpdateDoorPriceAddMinusDesc. Each static helper casts its
 * object arguments to the expected type or interface and forwards one call, so a wrongly typed
 * argument fails with InvalidCastException at the cast.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;

using ZENROVIO.IDALIM;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;

using ZENROVIO.IDALPM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactoryPT;

using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLBD;

using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceDetail_UpdateDoorPriceAddMinusDesc(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            string cattle;
            string allCattle = "";
            t_BigDesc desc;
            // The lookup result is cast to DataTable, so any other returned type throws
            // InvalidCastException before a row is read.
            foreach (DataRow dr in ((DataTable)InvokeGetInvoiceDetailWpSubject(mSMInvoiceDetail, args, InvoiceDetailID)).Rows)
            {
                // Reset per row so the LastIndexOf('=') below only searches this row's text, not
                // earlier rows already appended to allCattle.
                cattle = "";

                string subject_name = dr["WPSubjectName"].ToString();
                // Each numeric column goes through ParseFloat and back through float.ToString, so
                // the text shows the float's own formatting under the current culture; a stored
                // 10.50 appears as 10.5.
                float price = ParseFloat(dr["SubjectPrice"].ToString());
                string subject_price = price.ToString();
                float qty = ParseFloat(dr["SubjectPriceQty"].ToString());
                string subject_qty = qty.ToString();
                float amount = ParseFloat(dr["SubjectAmount"].ToString());
                string subject_amount = amount.ToString();

                // Worked example: name A, price 10, qty 2, amount 20 gives "A:10*2=20；", ending in
                // the full-width semicolon that separates rows.
                cattle += String.Format("{0}:{1}*{2}={3}；",
                        subject_name,
                        subject_price,
                        subject_qty,
                        subject_amount);

                // A discount of 1 or more adds nothing to the row text; the same column is parsed
                // again inside the branch.
                if (ParseFloat(dr["SubjectDiscount"].ToString()) < 1)
                {
                    // LastIndexOf finds the '=' written by the format above even if the subject
                    // name itself contains '=', because the amount text after it holds none.
                    int last_index = cattle.LastIndexOf('=');
                    float discount = ParseFloat(dr["SubjectDiscount"].ToString());
                    string subject_discount = discount.ToString();
                    // Inserting before '=' turns "A:10*2=20；" with discount 0.8 into
                    // "A:10*2*0.8=20；".
                    cattle = cattle.Insert(last_index, String.Format("*{0}", subject_discount));
                }
                // Rows are appended in the order the table returns them, with no separator other
                // than each row's closing semicolon.
                allCattle += cattle;
            }
            // With no rows the description is built from an empty string and is still written.
            desc = new t_BigDesc(allCattle);
            // The same DALExecuteArgs and InvoiceDetailID used for the read are passed to the
            // write.
            InvokeUpdateDoorPriceAddMinusDesc(mSMInvoiceDetail, args, InvoiceDetailID, desc);
        }

        /// <summary>
        /// The only effect of this method is the call to Bootstrap.BootstrapHelper.DoNothing.
        /// </summary>
        internal static void InitializeDataLayer()
        {
            Bootstrap.BootstrapHelper.DoNothing();
        }

        /// <summary>
        /// The factory wrappers return what the matching DataOpeartion Create method gives, typed
        /// as object; callers cast it back to the IDAL interface, as the query helpers below do.
        /// </summary>
        internal static object CreateInvoiceDetailDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail();
        }

        internal static object CreateInvoiceHeaderDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader();
        }

        internal static object CreateInvoiceDetailExDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailEX();
        }

        internal static object CreateInvoiceAdjustPriceItemDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceAdjustPriceItem();
        }

        internal static object CreateInvoiceFromFinishProductDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceFromFinishProduct();
        }

        /// <summary>
        /// Forwards objectType to BLLHelper.RaiseGetBLLObjectEvent and returns its result untyped.
        /// </summary>
        internal static object RaiseGetBllObject(int objectType)
        {
            return BLLHelper.RaiseGetBLLObjectEvent(objectType);
        }

        internal static object CreateInvoiceDetailHistoryDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailHistory();
        }

        internal static object CreateInvoiceDetailSnDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailSN();
        }

        internal static object CreateInvoiceDetailDistrictFittingDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailWPDistrictFittingItem();
        }

        /// <summary>
        /// Unlike its neighbours, this wrapper uses the DALFactoryPT factory.
        /// </summary>
        internal static object CreatePtProductionProcessDal()
        {
            return ZENROVIO.DALFactoryPT.DataOpeartion.CreatePTProductionProcess();
        }

        internal static object CreateInvoiceOutStockDetailDal()
        {
            return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceOutStockDetail();
        }

        /// <summary>
        /// Constant results that take no input.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Local time from DateTime.Now, not UTC.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The Query helpers cast dal to the named IDAL interface and args to DALExecuteArgs, then
        /// return the DAL result as object for the caller to cast.
        /// </summary>
        internal static object QueryInvoiceDetailsByIds(object dal, object args, t_BigID firstId, t_BigID secondId)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceDetailIDFew((DALExecuteArgs)args, firstId, secondId);
        }

        /// <summary>
        /// Returns a DataRowCollection; GetCollectionCount accepts it because DataRowCollection
        /// derives from InternalDataCollectionBase.
        /// </summary>
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to Count-1; anything else throws IndexOutOfRangeException.
        /// </summary>
        internal static object GetRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// The column name must be a string; an unknown column throws ArgumentException, and a
        /// database null comes back as DBNull.Value.
        /// </summary>
        internal static object GetRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// A null or empty trim array makes TrimEnd remove trailing whitespace instead.
        /// </summary>
        internal static object TrimEndChars(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        /// <summary>
        /// Convert.ToInt64 returns 0 for null but throws InvalidCastException for DBNull.Value.
        /// </summary>
        internal static long ToLong(object value)
        {
            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Same null and DBNull behaviour as ToLong, with OverflowException outside the int range.
        /// </summary>
        internal static int ToInt(object value)
        {
            return Convert.ToInt32(value);
        }

        internal static object GetLoginName(object args)
        {
            return ((DALExecuteArgs)args).LoginName;
        }

        /// <summary>
        /// Forwards to VerifyPermissionDirect with the cast args; any rejection comes from that
        /// call.
        /// </summary>
        internal static void VerifyCustomerPermission(object permission, object args, t_nUser user, t_BigID customerId, t_Status status)
        {
            ((IBLLSBPermissionCustomerData)permission).VerifyPermissionDirect((DALExecuteArgs)args, user, customerId, status);
        }

        internal static object QueryInvoiceHeader(object dal, object args, t_BigID invoiceId)
        {
            return ((IDALSMInvoiceHeader)dal).GetSMInvoiceHeaderFew((DALExecuteArgs)args, invoiceId);
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException outside 0 to 255, so 256 or -1 fails here.
        /// </summary>
        internal static byte ToByteValue(object value)
        {
            return Convert.ToByte(value);
        }

        internal static byte IntToByte(int value)
        {
            return Convert.ToByte(value);
        }

        /// <summary>
        /// A null argument throws NullReferenceException; an object that is not IDisposable fails
        /// the cast.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Compares string contents ordinally; two nulls are equal, and a non-string argument
        /// throws at the cast.
        /// </summary>
        internal static bool AreStringsEqual(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static void VerifyBillNotModified(object modifyBill, object args, t_BigID billId)
        {
            ((IBLLSMModifyBillHeader)modifyBill).VerifyBillIsModify((DALExecuteArgs)args, billId);
        }

        /// <summary>
        /// action must already be a DBHelper.ExecInTransDelegate instance; another delegate type
        /// with the same signature fails the cast.
        /// </summary>
        internal static void RunInTransaction(object args, object action)
        {
            DBHelper.ExecInTrans((DALExecuteArgs)args, (DBHelper.ExecInTransDelegate)action);
        }

        internal static void StartAutoFlesh(object autoFlesh, object args, t_BigID firstId, t_BigID secondId, t_Status status)
        {
            ((IBLLAutoFlesh)autoFlesh).StartReFlesh((DALExecuteArgs)args, firstId, secondId, status);
        }

        /// <summary>
        /// The decimal comparison helpers compare exactly, with no tolerance, so 0.1 and 0.10 are
        /// equal.
        /// </summary>
        internal static bool IsLessOrEqual(decimal left, decimal right)
        {
            return left <= right;
        }

        /// <summary>
        /// Strings must read True or False in any letter case; numbers are true when nonzero.
        /// </summary>
        internal static bool ToBool(object value)
        {
            return Convert.ToBoolean(value);
        }

        internal static object QueryOutStockDetailByInvoiceDetail(object dal, object args, t_BigID firstId, t_BigID secondId)
        {
            return ((IDALSMInvoiceOutStockDetail)dal).DALSMinvoiceOutStockDetail_GetByInvoiceDetailID((DALExecuteArgs)args, firstId, secondId);
        }

        /// <summary>
        /// Removes whitespace from both ends; null text throws NullReferenceException.
        /// </summary>
        internal static object TrimString(object text)
        {
            return ((string)text).Trim();
        }

        internal static object QueryInvoiceDetailIdByInvoiceNo(object dal, object args, t_BigID firstId, t_BigID secondId)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailIDByInvoiceNo((DALExecuteArgs)args, firstId, secondId);
        }

        internal static object QueryCodeRuleData(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).GetData4CodeRule((DALExecuteArgs)args, id);
        }

        internal static object QueryBillClass(object billCoding, object args, t_ID id)
        {
            return ((IBLLBDBillCoding)billCoding).GetBDBillClass((DALExecuteArgs)args, id);
        }

        internal static bool AreStringsDifferent(object left, object right)
        {
            return (string)left != (string)right;
        }

        internal static object QueryItemAttrib(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).GetItemAttrib((DALExecuteArgs)args, id);
        }

        internal static object QueryProductionProcess(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).GetProductionProcess((DALExecuteArgs)args, id);
        }

        internal static object QueryProductionTask(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).SelectProductionTask((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Enumeration must call MoveToNext and get true before reading GetCurrentItem; reading
        /// Current before the first move or after the end is not valid.
        /// </summary>
        internal static object GetRowEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        internal static object GetCurrentItem(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// Null parts are treated as empty, so (null, "ab") gives "ab".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Uses each object's ToString, with null as empty, so 5 and "x" give "5x".
        /// </summary>
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        internal static bool MoveToNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void ExecuteInStock(object dal, object args, t_BigID firstId, t_BigID secondId, t_Status status, t_Qty qty)
        {
            ((IDALSMInvoiceDetail)dal).InStock((DALExecuteArgs)args, firstId, secondId, status, qty);
        }

        /// <summary>
        /// Convert.ToInt32 on a null string returns 0; non-numeric text throws FormatException.
        /// </summary>
        internal static int StringToInt(object text)
        {
            return Convert.ToInt32((string)text);
        }

        internal static object QueryInvoiceDetailEx(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetailEX)dal).GetSMInvoiceDetailEXFew((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Null gives 0; strings are parsed with the current culture.
        /// </summary>
        internal static decimal ToDecimalValue(object value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Null gives 0; "300" throws OverflowException.
        /// </summary>
        internal static byte StringToByte(object text)
        {
            return Convert.ToByte((string)text);
        }

        internal static decimal StringToDecimal(object text)
        {
            return Convert.ToDecimal((string)text);
        }

        /// <summary>
        /// Decimal arithmetic always checks overflow and throws OverflowException, whatever the
        /// checked context.
        /// </summary>
        internal static decimal AddDecimal(decimal left, decimal right)
        {
            return left + right;
        }

        /// <summary>
        /// Converting a decimal to decimal returns the same value.
        /// </summary>
        internal static decimal ToDecimalNumber(decimal value)
        {
            return Convert.ToDecimal(value);
        }

        internal static bool IsGreaterThan(decimal left, decimal right)
        {
            return left > right;
        }

        internal static bool IsLessThan(decimal left, decimal right)
        {
            return left < right;
        }

        internal static bool IsEqualTo(decimal left, decimal right)
        {
            return left == right;
        }

        internal static bool IsGreaterOrEqual(decimal left, decimal right)
        {
            return left >= right;
        }

        /// <summary>
        /// The eight quantities and the date are passed positionally, so swapping two arguments
        /// changes which DAL parameter gets which quantity without any error.
        /// </summary>
        internal static void ExecuteOutStockPlan(object dal, object args, t_BigID firstId, t_BigID secondId, t_Qty qty1, t_Qty qty2, t_Qty qty3, t_Qty qty4, t_Qty qty5, t_Qty qty6, t_Qty qty7, t_Qty qty8, t_DTSmall date)
        {
            ((IDALSMInvoiceDetail)dal).OutStockPlan((DALExecuteArgs)args, firstId, secondId, qty1, qty2, qty3, qty4, qty5, qty6, qty7, qty8, date);
        }

        internal static void ChangeOutStockPlanStatus2(object dal, object args, t_BigID id, t_Bool status)
        {
            ((IDALSMInvoiceDetail)dal).ChangeOutStockPlanStatus((DALExecuteArgs)args, id, status);
        }

        internal static void ExecuteOutStockFact(object dal, object args, t_BigID firstId, t_BigID secondId, t_Qty qty1, t_Qty qty2, t_Qty qty3, t_Qty qty4, t_Qty qty5, t_Qty qty6, t_Qty qty7, t_Qty qty8, t_DTSmall date)
        {
            ((IDALSMInvoiceDetail)dal).OutStockFact((DALExecuteArgs)args, firstId, secondId, qty1, qty2, qty3, qty4, qty5, qty6, qty7, qty8, date);
        }

        internal static void UndoOutStock(object dal, object args, t_BigID firstId, t_BigID secondId)
        {
            ((IDALSMInvoiceDetail)dal).UnOutStock((DALExecuteArgs)args, firstId, secondId);
        }

        /// <summary>
        /// The seven t_ID values are passed positionally, as in UndoOutStockFact.
        /// </summary>
        internal static void UndoOutStockPlan(object dal, object args, t_BigID id, t_ID id1, t_ID id2, t_ID id3, t_ID id4, t_ID id5, t_ID id6, t_ID id7)
        {
            ((IDALSMInvoiceDetail)dal).UnOutStockPlan((DALExecuteArgs)args, id, id1, id2, id3, id4, id5, id6, id7);
        }

        internal static void UndoOutStockFact(object dal, object args, t_BigID id, t_ID id1, t_ID id2, t_ID id3, t_ID id4, t_ID id5, t_ID id6, t_ID id7)
        {
            ((IDALSMInvoiceDetail)dal).UnOutStockFact((DALExecuteArgs)args, id, id1, id2, id3, id4, id5, id6, id7);
        }

        /// <summary>
        /// The implicit int-to-decimal conversion is exact for every int.
        /// </summary>
        internal static decimal IntToDecimal(int value)
        {
            return value;
        }

        internal static void CorrectOutStockQty(object dal, object args, t_BigID id, t_Qty qty1, t_Qty qty2)
        {
            ((IDALSMInvoiceDetail)dal).SMInvoiceDetail_CorrectOutStockQty((DALExecuteArgs)args, id, qty1, qty2);
        }

        internal static void InsertErrorSnData(object dal, object args, t_BigID id, t_Qty qty1, t_Qty qty2, t_Qty qty3, t_Qty qty4)
        {
            ((IDALSMInvoiceDetail)dal).SMInvoiceDetail_InsertErrorSNData((DALExecuteArgs)args, id, qty1, qty2, qty3, qty4);
        }

        internal static object QueryInvoiceDetailExField(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetailEX)dal).DALSMInvoiceDetailEX_GetSMInvoiceDetailEXFewField((DALExecuteArgs)args, id);
        }

        internal static object QueryInvoiceDetailFieldById(object dal, object args, t_BigID firstId, t_BigID secondId)
        {
            return ((IDALSMInvoiceDetail)dal).DALSMInvoiceDetail_GetSMInvoiceDetailFewFieldByInvoiceDetailID((DALExecuteArgs)args, firstId, secondId);
        }

        internal static decimal SubtractDecimal(decimal left, decimal right)
        {
            return left - right;
        }

        /// <summary>
        /// Only placeholders {0} and {1} are filled; a higher index in format throws
        /// FormatException.
        /// </summary>
        internal static object FormatString(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        /// <summary>
        /// A zero divisor throws DivideByZeroException; 1/3 gives 0.3333333333333333333333333333,
        /// rounded to 28 decimal places.
        /// </summary>
        internal static decimal DivideDecimal(decimal left, decimal right)
        {
            return left / right;
        }

        internal static object QueryMmItemBase(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).GetMMItemBase((DALExecuteArgs)args, id);
        }

        internal static object QueryInvoiceHeaderDetail(object dal, object args, t_BigID firstId, t_BigID secondId)
        {
            return ((IDALSMInvoiceDetail)dal).GetSMInvoiceHeaderDetailFew((DALExecuteArgs)args, firstId, secondId);
        }

        internal static object QueryBomDoorHeader(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).GetMMBOMDoorHeaderFew((DALExecuteArgs)args, id);
        }

        /// <summary>
        /// Returns the DAL's answer directly as a bool, with no cast of the result.
        /// </summary>
        internal static bool HasAppOrder(object dal, object args, t_BigID id)
        {
            return ((IDALSMInvoiceDetail)dal).SMInvoiceDetail_ExistsAppOrder((DALExecuteArgs)args, id);
        }

        internal static object FormatWithArg(object format, object arg0)
        {
            return string.Format((string)format, arg0);
        }

        /// <summary>
        /// Returns whatever result the preceding DAL call stored in SelectResult on these args.
        /// </summary>
        internal static object GetSelectResult(object args)
        {
            return ((DALExecuteArgs)args).SelectResult;
        }

        /// <summary>
        /// Null parts are treated as empty strings.
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when startIndex plus length exceeds the text length;
        /// "abcdef" with 2 and 3 gives "cde".
        /// </summary>
        internal static object SubstringOf(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        /// <summary>
        /// Counts UTF-16 code units, so a character outside the Basic Multilingual Plane counts as
        /// 2.
        /// </summary>
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }
    }
}
