/*
 * Holds nested helpers for this partial class. Static wrappers pass stock bill header calls
 * straight to the data layer. StockOutputScope removes every stock bill listed in a table, then
 * deletes one translation header. InvoiceHeaderImporter inserts one invoice header, then a
 * material detail row and a colour record for each source row. Callers set the public fields of
 * the two scope classes, including Owner, whose data-access members do the actual reads and
 * writes, before calling their single method.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALIM;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        private sealed partial class BillHelpers
        {
            /// <summary>
            /// Each helper passes its arguments unchanged to the matching call on the given stock
            /// bill header data object and adds no checks of its own.
            /// </summary>
            internal static void UpdateTranslationHeaderNo(IDALStockBillHeader stockBillHeader, DALExecuteArgs args,
                t_BigID stockBillHeaderId, t_BigID translationHeaderNo)
            {
                stockBillHeader.IMStockBillHeader_UpdateTranslationHeaderNo(args, stockBillHeaderId, translationHeaderNo);
            }

            internal static void ApproveHeader(IDALStockBillHeader stockBillHeader, DALExecuteArgs args, t_BigID stockBillHeaderId)
            {
                stockBillHeader.IMStockBillHeader_Approve(args, stockBillHeaderId);
            }

            internal static void TakeEffectHeader(IDALStockBillHeader stockBillHeader, DALExecuteArgs args,
                t_BigID stockBillHeaderId, t_ID id, t_Bool flag)
            {
                stockBillHeader.TakeEffect(args, stockBillHeaderId, id, flag);
            }
        }

        /// <summary>
        /// Callers must set HeaderRows, ExecuteArgs and Owner before calling
        /// SyncTranslationHeaders. HeaderRows must have the StockBillNo and TranslationHeaderNo
        /// columns.
        /// </summary>
        private sealed class StockOutputScope
        {
            public DataTable HeaderRows;
            /// <summary>
            /// If this is unset when the sync runs, it is filled from the rows, and the final
            /// translation-header delete uses it.
            /// </summary>
            public t_BigID TranslationHeaderNo;
            public DALExecuteArgs ExecuteArgs;
            public BLLSMInvoiceMaterialHeader Owner;

            /// <summary>
            /// For each row, the matching stock bill gets TakeEffect called on it, then its details
            /// are deleted, then the header itself. The translation header is deleted once, after
            /// the loop ends.
            /// </summary>
            internal void SyncTranslationHeaders(DALExecuteArgs args)
            {
                t_BigID stockBillID = new t_BigID();

                foreach (DataRow row in HeaderRows.Rows)
                {
                    stockBillID = new t_BigID();

                    // Only the first non-null TranslationHeaderNo is kept. For example, with rows
                    // holding null, 7 and 9, the value becomes 7 and the 9 is ignored. A value set
                    // before the call is never replaced.
                    if (!TranslationHeaderNo.Value.HasValue && row["TranslationHeaderNo"] != DBNull.Value)
                    {
                        TranslationHeaderNo.SetValueWithObject(row["TranslationHeaderNo"]);
                    }

                    stockBillID.SetValueWithObject(row["StockBillNo"]);

                    // Details are removed before their header, and both removals come after
                    // TakeEffect for the same bill.
                    Owner.mIMStockBillHeader.TakeEffect(args, stockBillID, new t_ID(-1), new t_Bool((byte)1));
                    Owner.mStockBillDetail.DeleteByHeader(args, stockBillID);
                    Owner.mIMStockBillHeader.Delete(args, stockBillID);
                }

                // This uses the ExecuteArgs field, not the args parameter. It runs even when
                // HeaderRows has no rows, in which case TranslationHeaderNo keeps whatever value
                // it had at the start.
                Owner.mIMTranslationHeader.DALIMTranslationHeader_Delete(ExecuteArgs, TranslationHeaderNo);
            }
        }

        /// <summary>
        /// The caller fills the header fields and SourceRows, then calls ImportInvoiceHeaders. The
        /// new header's number comes back in BillHeaderNo.
        /// </summary>
        private sealed class InvoiceHeaderImporter
        {
            public t_ID NewHeaderId;
            public t_BigID BillHeaderNo;
            public t_nDesc Description;
            public t_Status Status;
            public t_BigID SourceBillNo;
            public t_BigID SourceBillId;
            public t_nUser CreatedBy;
            public t_BigID CustomerId;
            public t_DTSmall BillDate;
            public t_BigDesc Remark;
            public t_nDesc Reference;
            public t_BigID WarehouseId;
            public t_nDesc Contact;
            public t_nDesc Address;
            public t_nDesc Phone;
            public t_DTSmall DueDate;
            public t_nText Notes;
            public t_nDesc Currency;
            public t_Status ApprovalStatus;
            public t_nDesc Carrier;
            public t_Status PaymentStatus;
            public t_Status DeliveryStatus;
            public t_DTSmall ExpiryDate;
            public t_ID TypeId;
            public t_Status ReviewStatus;
            public DataTable SourceRows;
            public BLLSMInvoiceMaterialHeader Owner;

            internal void ImportInvoiceHeaders(DALExecuteArgs args)
            {
                // NewHeaderId is reset to an empty t_ID before the insert, so any value it held
                // before is not passed on.
                t_ID emptyID = new t_ID();
                NewHeaderId.Value = emptyID.Value;

                // A key of 0 is passed in, and the data layer returns the real key through
                // BillHeaderNo. Each detail row inserted below is tied to that header by this key.
                Owner.mSMInvoiceHeader.Insert(args
                    , new t_BigID(0L)
                    , out BillHeaderNo
                    , Description
                    , NewHeaderId
                    , Status
                    , SourceBillNo
                    , SourceBillId
                    , CreatedBy
                    , CustomerId
                    , BillDate
                    , Remark
                    , Reference
                    , WarehouseId
                    , Contact
                    , Address
                    , Phone
                    , DueDate
                    , Notes
                    , Currency
                    , ApprovalStatus
                    , new t_nDesc()
                    , new t_BigID()
                    , Carrier
                    , PaymentStatus
                    , DeliveryStatus
                    , ExpiryDate
                    , TypeId
                    , ReviewStatus
                    , new t_BigID()
                    , new t_BigID());

                // The row index is stored as each detail's sequence value, so three source rows
                // get 0, 1 and 2 in table order.
                int rowIndex = 0;
                t_BigID detailID = new t_BigID();

                foreach (DataRow row in SourceRows.Rows)
                {
                    // Every column named here must exist in SourceRows. The ItemAttrib1 column is
                    // read as the quantity.
                    t_BigID itemNCodeID = new t_BigID(row["ItemNCodeID"]);
                    t_Qty qty = new t_Qty(row["ItemAttrib1"]);
                    t_nDesc itemAttrib4 = new t_nDesc(row["ItemAttrib4"]);
                    t_Qty purchaseQty = new t_Qty(row["PurchaseQty"]);
                    t_ID uomID = new t_ID(row["UOMID"]);
                    t_Qty sndPurchaseQty = new t_Qty(row["SndPurchaseQty"]);
                    t_ID sndUOMID = new t_ID(row["SndUOMID"]);
                    t_Float sndUOMRate = new t_Float(row["SndUOMRate"]);
                    // Convert.ToByte throws if IsLockRate holds DBNull, and that stops the import
                    // partway through.
                    t_Bool isLockRate = new t_Bool(Convert.ToByte(row["IsLockRate"]));
                    t_Price originalBillPrice = new t_Price(row["OriginalBillPrice"]);
                    t_Amount originalTotalAmount = new t_Amount(row["OriginalTotalAmount"]);
                    t_BigDesc description = new t_BigDesc(row["Description"]);
                    t_nDesc childAItemColor = new t_nDesc(row["ChildAItemColor"]);
                    t_nDesc childBItemColor = new t_nDesc(row["ChildBItemColor"]);

                    // OriginalBillPrice and OriginalTotalAmount are passed twice, once as the
                    // original values and again as the later price and amount. The remaining price
                    // and amount arguments are zero. detailID receives the new detail key.
                    Owner.mSMInvoiceMaterialDetail.DALSMInvoiceMaterialDetail_Insert(args
                        , new t_BigID(0L)
                        , out detailID
                        , BillHeaderNo
                        , itemNCodeID
                        , qty
                        , itemAttrib4
                        , purchaseQty
                        , uomID
                        , sndPurchaseQty
                        , sndUOMID
                        , sndUOMRate
                        , isLockRate
                        , originalBillPrice
                        , originalTotalAmount
                        , new t_Float(0m)
                        , description
                        , new t_ID(rowIndex)
                        , new t_Qty()
                        , new t_Price(row["OriginalBillPrice"])
                        , new t_Amount(row["OriginalTotalAmount"])
                        , new t_Price(0m)
                        , new t_Amount(0m)
                        , new t_ID());

                    //插入颜色
                    Owner.mSMInvoiceDetailEX.DALSMInvoiceDetailEX_SaveABChildItemColor
                         (args
                         , detailID
                         , childAItemColor
                         , childBItemColor
                         , new t_Bool(true)
                         );

                    // The index goes up only after both the detail insert and the colour save have
                    // finished for this row.
                    rowIndex++;
                }
            }
        }

    }//Class(结束)


    //namespace(结束)
}
