/*
 * Records a translation header and then, depending on the IsPosted and IsValid flags, builds one
 * or two pairs of stock bill headers from the rows in Rows, giving each header one detail line per
 * matching row. Each header is then approved and made effective. The IsPosted pair uses rows whose
 * ItemType is 1 and stores its header ids in the CustomerId and WarehouseId fields. The IsValid
 * pair uses rows whose ItemType is 3 and keeps its ids in locals. Every call shares the same
 * DALExecuteArgs o. Every stock bill header is linked through UpdateTranslationHeaderNo to the one
 * HeaderId produced first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryBD;
using System.Data;
using ZENROVIO.IDALIM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase 
    {
        private sealed partial class BillHelpers
        {
            /// <summary>
            /// 生成库存单据并审核生效
            /// </summary>
            /// <param name="o"></param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void PostStockBills(DALExecuteArgs o)
            {
                #region 生成翻译单
                // Runs first and unconditionally, because HeaderId comes back from this insert and
                // every UpdateTranslationHeaderNo call below needs it. The translation header is
                // written even when both IsPosted and IsValid are false, in which case nothing
                // else happens.
                Owner.mIMTranslationHeader.DALIMTranslationHeader_Insert(o, out HeaderId, Description);
                #endregion

                // The IsPosted pass writes its two new header ids into the CustomerId and
                // WarehouseId fields, not into locals, so those fields hold the new ids once this
                // block has run.
                if (IsPosted)
                {
                    #region 生成库存单据
                    // CustomerId goes in by ref and receives the new header's id, which the detail
                    // inserts and approve calls below use as the header key. This header and the
                    // next differ in their first two arguments and in the third, 129 here and 109
                    // next. The rest are constants or empty values, with status byte 1 where the
                    // IsValid headers pass 3.
                    Owner.mIMStockBillHeader.IMStockBillHeader_Insert(o,
                        ref CustomerId,
                        ItemId,
                        new t_ID(129),
                        new t_BigID(),
                        new t_BigID(),
                        new t_BigID(),
                        Description,
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_Status(),
                        new t_Status(),
                        new t_nDesc(""),
                        new t_BigID(),
                        new t_nDesc(""),
                        new t_nDesc(""),
                        new t_Status((byte)1),
                        new t_nDesc(),
                        new t_BigID(),
                        new t_Status((byte)0),
                        DocumentDate,
                        new t_nDesc(""),
                        new t_Qty(),
                        new t_Status());
                    // Must come after the insert so that CustomerId already holds the new header
                    // id. It links that header to the translation header created above.
                    UpdateTranslationHeaderNo(Owner.mIMStockBillHeader, o, CustomerId, HeaderId);

                    // Second header of the pair. WarehouseId is overwritten by ref with its new
                    // id, and LocationId and the value 109 distinguish it from the first.
                    Owner.mIMStockBillHeader.IMStockBillHeader_Insert(o,
                        ref WarehouseId,
                        LocationId,
                        new t_ID(109),
                        new t_BigID(),
                        new t_BigID(),
                        new t_BigID(),
                        Description,
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_Status(),
                        new t_Status(),
                        new t_nDesc(""),
                        new t_BigID(),
                        new t_nDesc(""),
                        new t_nDesc(""),
                        new t_Status((byte)1),
                        new t_nDesc(),
                        new t_BigID(),
                        new t_Status((byte)0),
                        DocumentDate,
                        new t_nDesc(""),
                        new t_Qty(),
                        new t_Status());
                    // Same linking step for the WarehouseId header, again after its insert has
                    // filled in the id.
                    UpdateTranslationHeaderNo(Owner.mIMStockBillHeader, o, WarehouseId, HeaderId);
                    #endregion

                    #region 生成库存单据明细
                    // Walks every row of Rows and filters by ItemType inside the loop. The same
                    // rows are walked again with a different filter in the IsValid block, so one
                    // row can never feed both pairs.
                    IEnumerator items = (IEnumerator)GetRowEnumerator(GetRows(Rows));
                    // The finally releases the enumerator even if an insert throws midway. The
                    // exception still propagates, so the approve and take-effect steps below are
                    // skipped for these headers.
                    try
                    {
                        while (MoveNextRow(items))
                        {
                            DataRow row = (DataRow)GetCurrent(items);

                            // A DBNull ItemType counts as 0, which neither loop accepts. For
                            // example, ItemType 1 is taken here, 3 only in the IsValid loop, and 2
                            // or null in neither.
                            int type = GetColumnValue(row, "ItemType") == DBNull.Value ? 0 : ToInt(GetColumnValue(row, "ItemType"));
                            if (type != 1)
                            {
                                continue;
                            }

                            // New locals are created per row, so no value from one row carries
                            // into the next. tmpMaterialPriceID is default-constructed and is
                            // passed to both inserts as is.
                            t_BigID tmpDetailID = new t_BigID();
                            t_BigID tmpMaterialPriceID = new t_BigID();
                            // The column values are wrapped as they come from the row. The same
                            // item code, attributes, units and unit rate go to both detail
                            // inserts, so the two bills get matching lines.
                            t_BigID tmpItemNCodeID = new t_BigID(GetColumnValue(row, "ItemNCodeID"));
                            t_Qty tmpItemAttrib1 = new t_Qty(GetColumnValue(row, "ItemAttrib1"));
                            t_nDesc tmpItemAttrib4 = new t_nDesc(GetColumnValue(row, "ItemAttrib4"));
                            t_Qty tmpInvoiceQty = new t_Qty(GetColumnValue(row, "InvoiceQty"));
                            t_Qty tmpSndInvoiceQty = new t_Qty(GetColumnValue(row, "SndInvoiceQty"));
                            t_ID tmpUOMID = new t_ID(GetColumnValue(row, "UOMID"));
                            t_ID tmpSndUOMID = new t_ID(GetColumnValue(row, "SndUOMID"));
                            t_Float tmpSndUOMRate = new t_Float(GetColumnValue(row, "SndUOMRate"));
                            // Price and amount are fixed at zero, so these stock lines carry
                            // quantities but no value.
                            t_Price tmpPrice = new t_Price(0m);
                            t_Amount tmpMoney = new t_Amount(0m);

                            // Each quantity is passed twice to each insert, and InvoiceQty a third
                            // time next to tmpUOMID further down the list. Both are therefore run
                            // through IsNullToZero once here, before either insert uses them.
                            tmpInvoiceQty.IsNullToZero();
                            tmpSndInvoiceQty.IsNullToZero();

                            // Line under the header whose id is now in CustomerId, with ItemId and
                            // StockId. Of the pair, only this line passes tmpPrice and tmpMoney in
                            // its price and amount slots, though both are zero. The out
                            // tmpDetailID is overwritten by the next insert.
                            Owner.mStockBillDetail.IMStockBillDetail_Insert(o,
                                out tmpDetailID,
                                CustomerId,
                                ItemId,
                                StockId,
                                tmpItemNCodeID,
                                tmpItemAttrib1,
                                new t_Qty(),
                                new t_Qty(),
                                tmpItemAttrib4,
                                new t_nDesc(),
                                new t_nDesc(),
                                tmpUOMID,
                                tmpInvoiceQty,
                                tmpInvoiceQty,
                                tmpSndUOMID,
                                tmpSndUOMRate,
                                tmpSndInvoiceQty,
                                tmpSndInvoiceQty,
                                new t_Status(),
                                new t_Price(0m),
                                tmpPrice,
                                new t_Price(0m),
                                new t_Price(0m),
                                tmpMoney,
                                new t_Amount(0m),
                                new t_nDesc(""),
                                new t_BigID(),
                                new t_BigID(),
                                new t_nDesc(""),
                                new t_Bool(),
                                new t_Bool((byte)1),
                                tmpUOMID,
                                tmpInvoiceQty,
                                new t_Status(),
                                new t_Price(),
                                new t_Amount(),
                                new t_ID(),
                                new t_Qty(),
                                new t_Amount(),
                                new t_Qty(),
                                new t_Qty(),
                                new t_nDesc(),
                                new t_Qty(),
                                new t_Price(),
                                new t_Amount(),
                                tmpMaterialPriceID,
                                BatchId,
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID());

                            // Matching line under the WarehouseId header, with LocationId and
                            // UnitId. Every price and amount slot is a literal zero, and the same
                            // BatchId is used.
                            Owner.mStockBillDetail.IMStockBillDetail_Insert(o,
                                out tmpDetailID,
                                WarehouseId,
                                LocationId,
                                UnitId,
                                tmpItemNCodeID,
                                tmpItemAttrib1,
                                new t_Qty(),
                                new t_Qty(),
                                tmpItemAttrib4,
                                new t_nDesc(),
                                new t_nDesc(),
                                tmpUOMID,
                                tmpInvoiceQty,
                                tmpInvoiceQty,
                                tmpSndUOMID,
                                tmpSndUOMRate,
                                tmpSndInvoiceQty,
                                tmpSndInvoiceQty,
                                new t_Status(),
                                new t_Price(0m),
                                new t_Price(0m),
                                new t_Price(0m),
                                new t_Price(0m),
                                new t_Amount(0m),
                                new t_Amount(0m),
                                new t_nDesc(""),
                                new t_BigID(),
                                new t_BigID(),
                                new t_nDesc(""),
                                new t_Bool(),
                                new t_Bool((byte)1),
                                tmpUOMID,
                                tmpInvoiceQty,
                                new t_Status(),
                                new t_Price(),
                                new t_Amount(),
                                new t_ID(),
                                new t_Qty(),
                                new t_Amount(),
                                new t_Qty(),
                                new t_Qty(),
                                new t_nDesc(),
                                new t_Qty(),
                                new t_Price(),
                                new t_Amount(),
                                tmpMaterialPriceID,
                                BatchId,
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID());
                        }
                    }
                    finally
                    {
                        // Only an enumerator that implements IDisposable is handed to
                        // DisposeEnumerator. Any other kind is left as it is.
                        IDisposable disposable = items as IDisposable;
                        if (disposable != null)
                        {
                            DisposeEnumerator(disposable);
                        }
                    }
                    #endregion

                    #region 审核并生效库存单据
                    // Runs only after every detail line has been inserted, so each header is
                    // approved with its full set of lines. The CustomerId bill is approved and
                    // made effective before the WarehouseId bill is touched.
                    ApproveHeader(Owner.mIMStockBillHeader, o, CustomerId);
                    // TakeEffectHeader follows ApproveHeader for the same id. Both take-effect
                    // calls in this method pass the same constants, t_ID(1) and a t_Bool of 1.
                    TakeEffectHeader(Owner.mIMStockBillHeader, o, CustomerId, new t_ID(1), new t_Bool((byte)1));
                    // Same approve-then-take-effect order for the second header of the pair.
                    ApproveHeader(Owner.mIMStockBillHeader, o, WarehouseId);
                    TakeEffectHeader(Owner.mIMStockBillHeader, o, WarehouseId, new t_ID(1), new t_Bool((byte)1));
                    #endregion
                }

                // The IsValid pass does not depend on IsPosted. It may run alone or after the
                // IsPosted pass, and it builds another header pair from the ItemType 3 rows
                // without touching the CustomerId or WarehouseId fields.
                if (IsValid)
                {
                    // Both ids start empty and are filled by ref in the two header inserts below.
                    // They then key the detail lines and approval calls for this pair only.
                    t_BigID tmpTaxStockBillID = new t_BigID();
                    t_BigID tmpSupplierStockBillID = new t_BigID();

                    #region 生成库存单据
                    // Same argument list as the IsPosted headers, except that the id is a local,
                    // the second argument is TaxId and the status byte is 3 instead of 1. The 129
                    // and 109 split matches the first pair.
                    Owner.mIMStockBillHeader.IMStockBillHeader_Insert(o,
                        ref tmpTaxStockBillID,
                        TaxId,
                        new t_ID(129),
                        new t_BigID(),
                        new t_BigID(),
                        new t_BigID(),
                        Description,
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_Status(),
                        new t_Status(),
                        new t_nDesc(""),
                        new t_BigID(),
                        new t_nDesc(""),
                        new t_nDesc(""),
                        new t_Status((byte)3),
                        new t_nDesc(),
                        new t_BigID(),
                        new t_Status((byte)0),
                        DocumentDate,
                        new t_nDesc(""),
                        new t_Qty(),
                        new t_Status());
                    // When both flags are true, all four headers are linked to the single HeaderId
                    // from the translation insert.
                    UpdateTranslationHeaderNo(Owner.mIMStockBillHeader, o, tmpTaxStockBillID, HeaderId);

                    // Supplier header of the pair. It uses SupplierId and the value 109, and its
                    // id lands in tmpSupplierStockBillID.
                    Owner.mIMStockBillHeader.IMStockBillHeader_Insert(o,
                        ref tmpSupplierStockBillID,
                        SupplierId,
                        new t_ID(109),
                        new t_BigID(),
                        new t_BigID(),
                        new t_BigID(),
                        Description,
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_nUser(""),
                        new t_BigID(),
                        new t_Status(),
                        new t_Status(),
                        new t_nDesc(""),
                        new t_BigID(),
                        new t_nDesc(""),
                        new t_nDesc(""),
                        new t_Status((byte)3),
                        new t_nDesc(),
                        new t_BigID(),
                        new t_Status((byte)0),
                        DocumentDate,
                        new t_nDesc(""),
                        new t_Qty(),
                        new t_Status());
                    // Links the supplier header to the translation header once its id is known.
                    UpdateTranslationHeaderNo(Owner.mIMStockBillHeader, o, tmpSupplierStockBillID, HeaderId);
                    #endregion

                    #region 生成库存单据明细
                    // A fresh enumerator over Rows, since the one from the IsPosted block has
                    // already been disposed. The rows are read again from the start.
                    IEnumerator items = (IEnumerator)GetRowEnumerator(GetRows(Rows));
                    try
                    {
                        while (MoveNextRow(items))
                        {
                            DataRow row = (DataRow)GetCurrent(items);

                            // Same DBNull-to-0 rule as the first loop, but only ItemType 3 rows
                            // pass here.
                            int type = GetColumnValue(row, "ItemType") == DBNull.Value ? 0 : ToInt(GetColumnValue(row, "ItemType"));
                            if (type != 3)
                            {
                                continue;
                            }

                            // As in the first loop, every value is rebuilt per row from that row's
                            // columns, and price and amount start at zero.
                            t_BigID tmpDetailID = new t_BigID();
                            t_BigID tmpMaterialPriceID = new t_BigID();
                            t_BigID tmpItemNCodeID = new t_BigID(GetColumnValue(row, "ItemNCodeID"));
                            t_Qty tmpItemAttrib1 = new t_Qty(GetColumnValue(row, "ItemAttrib1"));
                            t_nDesc tmpItemAttrib4 = new t_nDesc(GetColumnValue(row, "ItemAttrib4"));
                            t_Qty tmpInvoiceQty = new t_Qty(GetColumnValue(row, "InvoiceQty"));
                            t_Qty tmpSndInvoiceQty = new t_Qty(GetColumnValue(row, "SndInvoiceQty"));
                            t_ID tmpUOMID = new t_ID(GetColumnValue(row, "UOMID"));
                            t_ID tmpSndUOMID = new t_ID(GetColumnValue(row, "SndUOMID"));
                            t_Float tmpSndUOMRate = new t_Float(GetColumnValue(row, "SndUOMRate"));
                            t_Price tmpPrice = new t_Price(0m);
                            t_Amount tmpMoney = new t_Amount(0m);

                            // Normalized once before either insert, for the same reason as in the
                            // IsPosted loop, since each quantity is passed several times.
                            tmpInvoiceQty.IsNullToZero();
                            tmpSndInvoiceQty.IsNullToZero();

                            // Line under the tax header with TaxId and ParentId. Like the first
                            // line of the IsPosted pair, it carries the zero tmpPrice and tmpMoney
                            // in its price and amount slots.
                            Owner.mStockBillDetail.IMStockBillDetail_Insert(o,
                                out tmpDetailID,
                                tmpTaxStockBillID,
                                TaxId,
                                ParentId,
                                tmpItemNCodeID,
                                tmpItemAttrib1,
                                new t_Qty(),
                                new t_Qty(),
                                tmpItemAttrib4,
                                new t_nDesc(),
                                new t_nDesc(),
                                tmpUOMID,
                                tmpInvoiceQty,
                                tmpInvoiceQty,
                                tmpSndUOMID,
                                tmpSndUOMRate,
                                tmpSndInvoiceQty,
                                tmpSndInvoiceQty,
                                new t_Status(),
                                new t_Price(0m),
                                tmpPrice,
                                new t_Price(0m),
                                new t_Price(0m),
                                tmpMoney,
                                new t_Amount(0m),
                                new t_nDesc(""),
                                new t_BigID(),
                                new t_BigID(),
                                new t_nDesc(""),
                                new t_Bool(),
                                new t_Bool((byte)1),
                                tmpUOMID,
                                tmpInvoiceQty,
                                new t_Status(),
                                new t_Price(),
                                new t_Amount(),
                                new t_ID(),
                                new t_Qty(),
                                new t_Amount(),
                                new t_Qty(),
                                new t_Qty(),
                                new t_nDesc(),
                                new t_Qty(),
                                new t_Price(),
                                new t_Amount(),
                                tmpMaterialPriceID,
                                BatchId,
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID());

                            // Line under the supplier header with SupplierId and LinkId, with
                            // literal zero prices. Both lines use the same BatchId as the IsPosted
                            // lines.
                            Owner.mStockBillDetail.IMStockBillDetail_Insert(o,
                                out tmpDetailID,
                                tmpSupplierStockBillID,
                                SupplierId,
                                LinkId,
                                tmpItemNCodeID,
                                tmpItemAttrib1,
                                new t_Qty(),
                                new t_Qty(),
                                tmpItemAttrib4,
                                new t_nDesc(),
                                new t_nDesc(),
                                tmpUOMID,
                                tmpInvoiceQty,
                                tmpInvoiceQty,
                                tmpSndUOMID,
                                tmpSndUOMRate,
                                tmpSndInvoiceQty,
                                tmpSndInvoiceQty,
                                new t_Status(),
                                new t_Price(0m),
                                new t_Price(0m),
                                new t_Price(0m),
                                new t_Price(0m),
                                new t_Amount(0m),
                                new t_Amount(0m),
                                new t_nDesc(""),
                                new t_BigID(),
                                new t_BigID(),
                                new t_nDesc(""),
                                new t_Bool(),
                                new t_Bool((byte)1),
                                tmpUOMID,
                                tmpInvoiceQty,
                                new t_Status(),
                                new t_Price(),
                                new t_Amount(),
                                new t_ID(),
                                new t_Qty(),
                                new t_Amount(),
                                new t_Qty(),
                                new t_Qty(),
                                new t_nDesc(),
                                new t_Qty(),
                                new t_Price(),
                                new t_Amount(),
                                tmpMaterialPriceID,
                                BatchId,
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID(),
                                new t_BigID());
                        }
                    }
                    finally
                    {
                        // Disposes the second enumerator on every exit path. An exception from an
                        // insert above still reaches the caller after this runs.
                        IDisposable disposable = items as IDisposable;
                        if (disposable != null)
                        {
                            DisposeEnumerator(disposable);
                        }
                    }
                    #endregion

                    #region 审核并生效库存单据
                    // The tax bill is approved and made effective before the supplier bill. Each
                    // runs only after all ItemType 3 lines are in place.
                    ApproveHeader(Owner.mIMStockBillHeader, o, tmpTaxStockBillID);
                    // Same constant take-effect arguments as in the IsPosted pass.
                    TakeEffectHeader(Owner.mIMStockBillHeader, o, tmpTaxStockBillID, new t_ID(1), new t_Bool((byte)1));
                    // Approves the supplier header, again only after all of its lines have been
                    // inserted.
                    ApproveHeader(Owner.mIMStockBillHeader, o, tmpSupplierStockBillID);
                    TakeEffectHeader(Owner.mIMStockBillHeader, o, tmpSupplierStockBillID, new t_ID(1), new t_Bool((byte)1));
                    #endregion
                }
            }
        }
    }
}
