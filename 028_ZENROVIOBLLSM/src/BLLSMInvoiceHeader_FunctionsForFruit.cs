/*
 * Spreads pending per-category quantities, held on the shared Session, across the rows of a detail
 * table and posts each row's share to the stock-location service. There are seven categories: door
 * frame, door leaf, glass, fitting, board, waist and other. A positive pending amount fills rows
 * in table order, up to each row's unstocked room. A zero or negative amount is applied whole to
 * the current row and may not exceed what that row already has in stock. Each category's Session
 * field is decremented or zeroed as it is consumed, so later rows see only what earlier rows left.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.BLL;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        private sealed partial class DetailBuffer
        {
            /// <summary>
            /// 按明细分摊退货数量，并更新库位入库数
            /// </summary>
            internal void ApplyReturnQuantities(DALExecuteArgs o)
            {
                // Rows are visited in table order, and that order decides which details absorb a
                // positive amount first, because the Session counters carry over from one row to
                // the next.
                foreach (DataRow row in Table.Rows)
                {
                    // The detail id names the row for ModifyInStockSN, and Convert throws here if
                    // the column is DBNull, unlike the quantity columns below, which fall back to
                    // 0.
                    long detailId = System.Convert.ToInt64(row["InvoiceDetailID"]);
                    System.Convert.ToInt64(row["InvoiceNo"]);

                    // Fact quantities are the totals each category may reach for this detail, and
                    // DBNull counts as 0, so a missing value leaves no room for a positive amount.
                    int factFram = row["FactFramSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactFramSNQty"]);
                    int factFan = row["FactFanSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactFanSNQty"]);
                    int factGlass = row["FactGlassSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactGlassSNQty"]);
                    int factBoard = row["FactBoardSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactBoardSNQty"]);
                    int factWaist = row["FactWaistSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactWaistSNQty"]);
                    int factFitting = row["FactFittingSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactFittingSNQty"]);
                    int factOther = row["FactOtherSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["FactOtherSNQty"]);

                    // In-stocked quantities are what this detail already holds, again with DBNull
                    // read as 0. They bound both the room left for a positive amount and the size
                    // of a negative one.
                    int inStockedFram = row["InStockedFramSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedFramSNQty"]);
                    int inStockedFan = row["InStockedFanSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedFanSNQty"]);
                    int inStockedGlass = row["InStockedGlassSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedGlassSNQty"]);
                    int inStockedWaist = row["InStockedWaistSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedWaistSNQty"]);
                    int inStockedBoard = row["InStockedBoardSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedBoardSNQty"]);
                    int inStockedFitting = row["InStockedFittingSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedFittingSNQty"]);
                    int inStockedOther = row["InStockedOhterSNQty"] == DBNull.Value ? 0 : System.Convert.ToInt32(row["InStockedOhterSNQty"]);

                    //门框
                    int framQty;
                    // Session.HeaderId holds the door-frame amount still to place. The same
                    // pattern repeats below with DetailId for leaves, BillId for glass, VersionId
                    // for fittings, ParentId for boards, OwnerId for waists and TargetId for
                    // other.
                    int? remaining = Session.HeaderId.Value;
                    // Positive amounts are split across rows, while zero and negative amounts take
                    // the else branch.
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        // Room left on this row is fact minus in-stocked, e.g. fact 6 and
                        // in-stocked 2 give a capacity of 4.
                        int capacity = factFram - inStockedFram;
                        // With 10 pending and capacity 4, the row takes 4 and 6 stays on the
                        // Session for the next row. With 3 pending, the row takes all 3 and the
                        // counter is zeroed.
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            framQty = capacity;
                            Session.HeaderId.Value = Session.HeaderId.Value - capacity;
                        }
                        else
                        {
                            framQty = remaining.Value;
                            Session.HeaderId.Value = 0;
                        }
                    }
                    else
                    {
                        // A negative amount is applied in full to this one row, so its size may
                        // not exceed the row's in-stocked count. For example, -3 against 5 in
                        // stock passes, but -3 against 2 throws. By then, earlier rows have
                        // already been posted and this row's earlier categories have already
                        // changed their Session counters.
                        if (-remaining.Value > inStockedFram)
                        {
                            throw new Exception("门框退货数超出已入库数，无法执行退货操作！");
                        }
                        // Zero also lands here and gives a share of 0, which is how rows after a
                        // counter is zeroed receive nothing. Zeroing after a negative amount means
                        // it is never carried on to a second row.
                        framQty = remaining.Value;
                        Session.HeaderId.Value = 0;
                    }

                    //门扇
                    int fanQty;
                    // Door leaves follow the frame rules exactly, with DetailId as the pending
                    // counter and the leaf columns as bounds.
                    remaining = Session.DetailId.Value;
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        int capacity = factFan - inStockedFan;
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            fanQty = capacity;
                            Session.DetailId.Value = Session.DetailId.Value - capacity;
                        }
                        else
                        {
                            fanQty = remaining.Value;
                            Session.DetailId.Value = 0;
                        }
                    }
                    else
                    {
                        if (-remaining.Value > inStockedFan)
                        {
                            throw new Exception("门扇退货数超出已入库数，无法执行退货操作！");
                        }
                        fanQty = remaining.Value;
                        Session.DetailId.Value = 0;
                    }

                    //玻璃
                    int glassQty;
                    // Glass uses the same rules, with BillId as the counter and the glass columns
                    // as bounds.
                    remaining = Session.BillId.Value;
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        int capacity = factGlass - inStockedGlass;
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            glassQty = capacity;
                            Session.BillId.Value = Session.BillId.Value - capacity;
                        }
                        else
                        {
                            glassQty = remaining.Value;
                            Session.BillId.Value = 0;
                        }
                    }
                    else
                    {
                        if (-remaining.Value > inStockedGlass)
                        {
                            throw new Exception("玻璃退货数超出已入库数，无法执行退货操作！");
                        }
                        glassQty = remaining.Value;
                        Session.BillId.Value = 0;
                    }

                    //配件
                    int fittingQty;
                    // Fittings are computed fourth here but passed sixth to ModifyInStockSN, with
                    // VersionId as the counter.
                    remaining = Session.VersionId.Value;
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        int capacity = factFitting - inStockedFitting;
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            fittingQty = capacity;
                            Session.VersionId.Value = Session.VersionId.Value - capacity;
                        }
                        else
                        {
                            fittingQty = remaining.Value;
                            Session.VersionId.Value = 0;
                        }
                    }
                    else
                    {
                        if (-remaining.Value > inStockedFitting)
                        {
                            throw new Exception("配件退货数超出已入库数，无法执行退货操作！");
                        }
                        fittingQty = remaining.Value;
                        Session.VersionId.Value = 0;
                    }

                    //板材
                    int boardQty;
                    // Boards use ParentId as the counter and the board columns as bounds, under
                    // the same split and limit rules.
                    remaining = Session.ParentId.Value;
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        int capacity = factBoard - inStockedBoard;
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            boardQty = capacity;
                            Session.ParentId.Value = Session.ParentId.Value - capacity;
                        }
                        else
                        {
                            boardQty = remaining.Value;
                            Session.ParentId.Value = 0;
                        }
                    }
                    else
                    {
                        if (-remaining.Value > inStockedBoard)
                        {
                            throw new Exception("板材退货数超出已入库数，无法执行退货操作！");
                        }
                        boardQty = remaining.Value;
                        Session.ParentId.Value = 0;
                    }

                    //腰头
                    int waistQty;
                    // Waists use OwnerId as the counter and the waist columns as bounds, under the
                    // same split and limit rules.
                    remaining = Session.OwnerId.Value;
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        int capacity = factWaist - inStockedWaist;
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            waistQty = capacity;
                            Session.OwnerId.Value = Session.OwnerId.Value - capacity;
                        }
                        else
                        {
                            waistQty = remaining.Value;
                            Session.OwnerId.Value = 0;
                        }
                    }
                    else
                    {
                        if (-remaining.Value > inStockedWaist)
                        {
                            throw new Exception("腰头退货数超出已入库数，无法执行退货操作！");
                        }
                        waistQty = remaining.Value;
                        Session.OwnerId.Value = 0;
                    }

                    //其他
                    int otherQty;
                    // The other category uses TargetId and the other columns, under the same split
                    // and limit rules.
                    remaining = Session.TargetId.Value;
                    if (remaining.GetValueOrDefault() > 0)
                    {
                        int capacity = factOther - inStockedOther;
                        if (remaining.GetValueOrDefault() > capacity)
                        {
                            otherQty = capacity;
                            Session.TargetId.Value = Session.TargetId.Value - capacity;
                        }
                        else
                        {
                            otherQty = remaining.Value;
                            Session.TargetId.Value = 0;
                        }
                    }
                    else
                    {
                        if (-remaining.Value > inStockedOther)
                        {
                            throw new Exception("其他退货数超出已入库数，无法执行退货操作！");
                        }
                        otherQty = remaining.Value;
                        Session.TargetId.Value = 0;
                    }

                    //库位商品数量
                    t_Bool enabled;
                    // The seven shares are passed in the order frame, leaf, glass, board, waist,
                    // fitting, other, which differs from the order they are computed above. Adding
                    // or reordering a category must keep these argument positions matched.
                    // Negative shares are passed through unchanged.
                    Session.DetailSnService.ModifyInStockSN(o, Session.HeaderBigId, new t_BigID(detailId),
                        new t_ID(framQty),
                        new t_ID(fanQty),
                        new t_ID(glassQty),
                        new t_ID(boardQty),
                        new t_ID(waistQty),
                        new t_ID(fittingQty),
                        new t_ID(otherQty),
                        out enabled, new t_nDesc(""));

                    // Runs once per row, after that row's stock change, with the same header id
                    // and description each time.
                    UpdateInvoiceHeaderInStockDesc(Session.Owner.mSMInvoiceHeader, o, Session.HeaderBigId, Session.Description);
                }
            }
        }
    }
}
