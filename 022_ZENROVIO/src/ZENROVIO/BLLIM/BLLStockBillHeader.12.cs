/*
 * Adds to the stock bill header business class a way to save a whole bill, and a set of small
 * untyped helpers over data tables, conversions and decimal arithmetic. InsertBillState holds the
 * header values, a detail table and a reference to its owning instance. InsertBillLines inserts
 * the header, then each detail row with a reference write-back, then updates the header amount and
 * approves the bill, all under the same execute arguments. The DataLoadContext helpers take and
 * return object and cast inside, so each argument must already be of the cast type.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLIM;
using ZENROVIO.IDALIM;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 出入库主表
    /// </summary>
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        /// <summary>
        /// All fields, above all Owner and DetailTable, must be set before InsertBillLines is
        /// called, since it reads every one of them without checks.
        /// </summary>
        private sealed class InsertBillState
        {
            /// <summary>
            /// Passed by ref to the header insert, so the detail inserts, the write-back, the
            /// amount update and the approval all use whatever value the header insert leaves here.
            /// </summary>
            public t_BigID BillNo;
            public t_BigID BillTypeId;
            public t_ID WarehouseId;
            public t_BigID RelatedBillId;
            public t_BigID SourceBillId;
            public t_BigID ContractId;
            public t_nDesc Remark;
            public t_BigID OperatorId;
            public t_nUser CreatedBy;
            public t_BigID ApproverId;
            public t_nUser ApprovedBy;
            public t_BigID ModifierId;
            public t_nUser ModifiedBy;
            public t_BigID CustomerId;
            public t_Status Status;
            public t_Status ApproveStatus;
            public t_nDesc ContactInfo;
            public t_BigID DepartmentId;
            public t_nDesc Reference;
            public t_nDesc Address;
            public t_Status PaymentStatus;
            public t_nDesc Memo;
            public t_BigID ProjectId;
            public t_Status DeliveryStatus;
            public t_DTSmall BillDate;
            public t_nDesc Notes;
            public t_Qty TotalQty;
            public t_Status InvoiceStatus;
            public t_Table DetailTable;
            /// <summary>
            /// Filled by the out argument of each detail insert; after the loop it holds the value
            /// from the last row, and an empty detail table leaves it unchanged.
            /// </summary>
            public t_BigID HeaderId;
            /// <summary>
            /// Supplies the data access members and the UpdateHeaderAmount and
            /// IMStockBillHeader_Approve steps used below.
            /// </summary>
            public BLLStockBillHeader Owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void InsertBillLines(DALExecuteArgs args)
            {
                // The header is inserted first so that BillNo holds its final value before any
                // detail row is written with it.
                this.Owner.mIMStockBillHeader.IMStockBillHeader_Insert(args, ref BillNo, BillTypeId, WarehouseId, RelatedBillId, SourceBillId, ContractId, Remark, OperatorId, CreatedBy, ApproverId, ApprovedBy, ModifierId, ModifiedBy, CustomerId, Status, ApproveStatus, ContactInfo, DepartmentId, Reference, Address, PaymentStatus, Memo, ProjectId, DeliveryStatus, BillDate, Notes, TotalQty, InvoiceStatus);

                // Each row must carry every column named below, or the row indexer throws. With no
                // rows, no detail insert or write-back happens, but the amount update and approval
                // still run.
                foreach (DataRow row in DetailTable.Value.Rows)
                {
                    // Most values come from the row, but several arguments are fixed to default
                    // values. IsLockRate goes through Convert.ToByte first, so a DBNull there
                    // throws InvalidCastException.
                    this.Owner.mStockBillDetail.IMStockBillDetail_Insert(args, out this.HeaderId, this.BillNo, this.BillTypeId, new t_BigID(row["LocationNCodeID"]), new t_BigID(row["ItemNCodeID"]), new t_Qty(row["ItemAttrib1"]), new t_Qty(row["ItemAttrib2"]),
                                    new t_Qty(row["ItemAttrib3"]), new t_nDesc(row["ItemAttrib4"]), new t_nDesc(row["ItemAttrib5"]), new t_nDesc(row["ItemAttrib6"]), new t_ID(row["UOMID"]), new t_Qty(row["PureQty"]),
                                    new t_Qty(row["PureQtyReal"]), new t_ID(row["SndUOMID"]), new t_Float(row["SndUOMRate"]), new t_Qty(row["SndPureQty"]), new t_Qty(row["SndPureQtyReal"]), default(t_Status)
                                    , new t_Price(row["SalePrice"]), new t_Price(row["CostPrice"]), new t_Price(row["BasePrice"]), new t_Price(row["PurchasePrice"]), new t_Amount(row["TotalAmount"]),
                                    new t_Amount(row["TotalAmountReal"]), new t_nDesc(row["Description"]), new t_BigID(row["PurchaseOrderNo"]), new t_BigID(row["PurchaseOrderDetailID"]), new t_nDesc(row["ItemBatch"]),
                                    new t_Bool(row["IsIgnoreItemBatch"]), new t_Bool(Convert.ToByte(row["IsLockRate"])), new t_ID(row["StockBillUOMID"]), new t_Qty(row["CommonQty"]), new t_Status(row["GenType"]), new t_Price(row["MateriaPrice"]),
                                    new t_Amount(row["MateriaAmount"]), new t_ID(row["DetailIndex"]), new t_Qty(row["WallThickness"]), new t_Amount(row["SaleAmount"]), default(t_Qty),
                                    default(t_Qty), new t_nDesc(row["SMDetailCustomBrand"]), new t_Qty(row["CustomerTare"]), new t_Price(row["MachiningPrice"]), new t_Amount(row["MachiningAmount"])
                                    , default(t_BigID), default(t_BigID), new t_BigID(row["BOMCustomerAutoID"]), default(t_BigID), default(t_BigID), default(t_BigID));

                    // Runs once per row, right after that row's insert, so each write-back gets
                    // the HeaderId returned for that row.
                    this.Owner.mBDBill.RefWriteBack(args, new t_ID(WarehouseId.Value.Value), this.BillNo, this.HeaderId);
                }

                // Runs only after all rows are inserted, so the header amount is updated once
                // every detail line exists.
                this.Owner.UpdateHeaderAmount(args, this.BillNo);
                // Approval is the last step and is passed a default id as its first argument.
                this.Owner.IMStockBillHeader_Approve(args, default(t_BigID), this.BillNo);
            }
        }

        #region Helper Methods

        private sealed partial class DataLoadContext
        {
            /// <summary>
            /// The sort string uses DataView syntax, such as a column name followed by ASC or DESC.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetDataViewSort(object view, object sort)
            {
                ((DataView)view).Sort = (string)sort;
            }

            /// <summary>
            /// Returns a new DataTable with the view's rows in the view's current sort and filter
            /// order.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object DataViewToTable(object view)
            {
                return ((DataView)view).ToTable();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeObject(object value)
            {
                ((IDisposable)value).Dispose();
            }

            /// <summary>
            /// Copies only the schema and constraints, giving an empty table with the same columns.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CloneDataTable(object table)
            {
                return ((DataTable)table).Clone();
            }

            /// <summary>
            /// Returns the table's live row collection, so rows added later show up in it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetTableRows(object table)
            {
                return ((DataTable)table).Rows;
            }

            /// <summary>
            /// InternalDataCollectionBase is the base of both DataRowCollection and
            /// DataColumnCollection, so either can be passed here.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object collection)
            {
                return ((InternalDataCollectionBase)collection).Count;
            }

            /// <summary>
            /// An index outside zero to Count minus one throws IndexOutOfRangeException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object rows, int index)
            {
                return ((DataRowCollection)rows)[index];
            }

            /// <summary>
            /// Looks the value up by column name; a name not in the table throws ArgumentException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetRowValue(object row, object column)
            {
                return ((DataRow)row)[(string)column];
            }

            /// <summary>
            /// Removes only trailing characters from the set, so "12.500" trimmed of '0' gives
            /// "12.5".
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object TrimEndChars(object text, object chars)
            {
                return ((string)text).TrimEnd((char[])chars);
            }

            /// <summary>
            /// Parses with the current culture; a null string gives 0 and text that is not a number
            /// throws FormatException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static decimal ToDecimalFromString(object text)
            {
                return Convert.ToDecimal((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsGreaterThan(decimal left, decimal right)
            {
                return left > right;
            }

            /// <summary>
            /// The new row has the table's schema but stays detached until AddDataRow adds it to a
            /// row collection.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object NewDataRow(object table)
            {
                return ((DataTable)table).NewRow();
            }

            /// <summary>
            /// Returns a new array with the row's values, which SetRowItemArray can write into a
            /// row of a table with the same column layout.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetRowItemArray(object row)
            {
                return ((DataRow)row).ItemArray;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetRowItemArray(object row, object items)
            {
                ((DataRow)row).ItemArray = (object[])items;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void AddDataRow(object rows, object row)
            {
                ((DataRowCollection)rows).Add((DataRow)row);
            }

            /// <summary>
            /// Local time, not UTC.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetNow()
            {
                return DateTime.Now;
            }

            /// <summary>
            /// Parses with the current culture; a null string gives DateTime.MinValue.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime ToDateTimeFromString(object text)
            {
                return Convert.ToDateTime((string)text);
            }

            /// <summary>
            /// Ordinal comparison of the casts, so two nulls are equal and case matters.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool StringEquals(object left, object right)
            {
                return (string)left == (string)right;
            }

            /// <summary>
            /// A null value gives 0, while DBNull or text that is not a number throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ToInt32Value(object value)
            {
                return Convert.ToInt32(value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static decimal ToDecimalValue(object value)
            {
                return Convert.ToDecimal(value);
            }

            /// <summary>
            /// The product throws OverflowException when it is beyond the decimal range.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static decimal MultiplyDecimal(decimal left, decimal right)
            {
                return left * right;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static byte ToByteValue(object value)
            {
                return Convert.ToByte(value);
            }

            /// <summary>
            /// Decimal equality ignores scale, so 1.0m and 1.00m compare equal.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool DecimalEquals(decimal left, decimal right)
            {
                return left == right;
            }

            /// <summary>
            /// A zero divisor throws DivideByZeroException; 10 divided by 4 gives 2.5.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static decimal DivideDecimal(decimal left, decimal right)
            {
                return left / right;
            }

            /// <summary>
            /// Writes both the quantity and the real quantity for one outer-order out-stock detail
            /// id through that data access interface.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void UpdateDetailQty(object detailDal, object args, t_BigID detailId, t_Qty qty, t_Qty realQty)
            {
                ((IDALPTOuterOrdeOutStockDetail)detailDal).UpdateQty((DALExecuteArgs)args, detailId, qty, realQty);
            }

            /// <summary>
            /// Fetches the stock bill header for the given bill number through the header data
            /// access interface and returns it untyped.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetStockBillHeaderFor(object headerDal, object args, t_BigID billNo)
            {
                return ((IDALStockBillHeader)headerDal).GetStockBillHeader((DALExecuteArgs)args, billNo);
            }
        }

        #endregion
    }
}
