/*
 * Nested helper classes of the invoice serial-number business object. One reverses an outbound
 * posting for a serial code: it removes the outbound record, removes matching inbound records when
 * any are found, resets the invoice's outbound status, lets the detail auto-complete and starts a
 * refresh. Another walks a table of serial codes, syncs each code's outbound plan, sorts codes
 * into two quoted lists by sync result, tallies per-detail quantities by code type, then writes
 * one plan per detail. The builder's public fields must all be set before BuildOutStockPlan runs.
 * A third class only holds a detail table, a quantity map and the owning object.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;

using ZENROVIO.BLLCommon;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Tools;

using ZENROVIO.IBLLSN;

namespace ZENROVIO.BLLSN
{
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        #region =====内部类=====
        /// <summary>
        /// 序列号反出库处理
        /// </summary>
        private sealed partial class InvoiceUnOutStockState
        {
            /// <summary>
            /// 反出库,抵消入库记录,更新发货单状态并刷新
            /// </summary>
            internal void ExecuteUnOutStock(DALExecuteArgs args)
            {
                // The outbound record is undone first so that the inbound lookup below sees the
                // state after reversal.
                BllHolder.Owner.mInvoiceSN.UnOutStockBySNCode(args, BllHolder.SNCodeDesc);
                // The using block disposes the table once the row check is done.
                using (DataTable lInStockList = BllHolder.Owner.mInvoiceSN.GetUnOutStockInStock(args, BllHolder.SNCodeDesc))
                {
                    if (lInStockList.Rows.Count > 0)
                    {
                        // The inbound reversal runs only when at least one inbound row exists; an
                        // empty table skips it.
                        BllHolder.Owner.UnInStockBySNCode(args, BllHolder.SNCodeDesc);
                    }
                }
                // Status reset and auto-complete run only after the stock records are reversed.
                BllHolder.Owner.mInvoiceSN.ModifySMInvoiceUnOutStockStatus(args, InvoiceId);
                BllHolder.Owner.mBLLSMInvoiceDetail.BillAutoComplete(args, DetailId);
                // The refresh uses the holder's execute args rather than the args passed in, with
                // an empty ID and status 0.
                BllHolder.Owner.mBLLAutoFlesh.StartReFlesh(BllHolder.ExecuteArgs, default(t_BigID), InvoiceId, new t_Status((byte?)0));
                return;
            }
        }

        /// <summary>
        /// 生成出库计划
        /// </summary>
        private sealed class OutStockPlanBuilder
        {
            /// <summary>
            /// Each row must supply InvoiceDetailID, SNCode and SNCodeType, which are read by name.
            /// </summary>
            public DataTable SNCodeTable;
            public t_DTSmall DocumentType;
            /// <summary>
            /// Comma-separated quoted codes whose sync returned 1; an empty string starts the list
            /// without a leading comma.
            /// </summary>
            public string SqlInClause;
            /// <summary>
            /// Keyed by detail ID; the map must exist before building, since entries are added to
            /// it.
            /// </summary>
            public Dictionary<long, OBJOutStockQty> OutStockQtys;
            /// <summary>
            /// Collects codes without children whose sync did not return 1.
            /// </summary>
            public string OtherSqlClause;
            public BLLInvoiceSN InvoiceBll;

            /// <summary>
            /// 按序列号同步出库计划并汇总各明细的出库数量
            /// </summary>
            internal void BuildOutStockPlan(DALExecuteArgs args)
            {
                t_Bool lResult = default(t_Bool);
                foreach (DataRow lRow in SNCodeTable.Rows)
                {
                    t_BigID lDetailID = new t_BigID(lRow["InvoiceDetailID"]);
                    t_Code lSNCode = new t_Code(lRow["SNCode"]);
                    int lSNCodeType = Convert.ToInt16(lRow["SNCodeType"]);
                    DataTable lChildList = InvoiceBll.mInvoiceSN.GetChildSN(args, new t_nDesc(lSNCode.Value));
                    // When a code has children, each child is synced and counted on its own.
                    if (lChildList.Rows.Count > 0)
                    {
                        foreach (DataRow lChild in lChildList.Rows)
                        {
                            t_Code lChildSNCode = new t_Code(lChild["SNCode"]);
                            int lChildSNCodeType = Convert.ToInt16(lChild["SNCodeType"]);
                            t_BigID lChildDetailID = new t_BigID(lChild["InvoiceDetailID"]);
                            InvoiceBll.mInvoiceSN.SynchroOutStockPlan(args, lChildSNCode, DocumentType, out lResult);
                            if (lResult.Value == 1)
                            {
                                // A child that syncs adds its own code to the list.
                                SqlInClause = AppendSNCode(SqlInClause, lChildSNCode.Value);
                                AddOutStockQty(lChildDetailID.Value.Value, lChildSNCodeType);
                            }
                        }
                        // The parent is synced after its children, but its result is not added to
                        // either list and it is not counted.
                        InvoiceBll.mInvoiceSN.SynchroOutStockPlan(args, lSNCode, DocumentType, out lResult);
                    }
                    else
                    {
                        InvoiceBll.mInvoiceSN.SynchroOutStockPlan(args, lSNCode, DocumentType, out lResult);
                        if (lResult.Value == 1)
                        {
                            SqlInClause = AppendSNCode(SqlInClause, lSNCode.Value);
                            AddOutStockQty(lDetailID.Value.Value, lSNCodeType);
                        }
                        else
                        {
                            OtherSqlClause = AppendSNCode(OtherSqlClause, lSNCode.Value);
                        }
                    }
                }

                // One plan call per detail, passing the totals in the order all, frame, fan,
                // glass, board, waist, fitting, other.
                foreach (KeyValuePair<long, OBJOutStockQty> lItem in OutStockQtys)
                {
                    InvoiceBll.mBLLSMInvoiceDetail.OutStockPlan(args, default(t_BigID), new t_BigID(lItem.Key),
                        new t_Qty((decimal)lItem.Value.OutStockAll),
                        new t_Qty((decimal)lItem.Value.OutStockFrame),
                        new t_Qty((decimal)lItem.Value.OutStockFan),
                        new t_Qty((decimal)lItem.Value.OutStockGlass),
                        new t_Qty((decimal)lItem.Value.OutStockBoard),
                        new t_Qty((decimal)lItem.Value.OutStockWaist),
                        new t_Qty((decimal)lItem.Value.OutStockFitting),
                        new t_Qty((decimal)lItem.Value.OutStockOther),
                        DocumentType);
                }
            }

            /// <summary>
            /// 按序列号类型累加明细的出库数量
            /// </summary>
            private void AddOutStockQty(long iDetailID, int iSNCodeType)
            {
                // Exactly one flag is 1 for types 0 through 6; for example, type 2 sets only
                // lGlass. Any other type leaves all flags 0 and raises only the total.
                int lFrame = iSNCodeType == 0 ? 1 : 0;
                int lFan = iSNCodeType == 1 ? 1 : 0;
                int lGlass = iSNCodeType == 2 ? 1 : 0;
                int lWaist = iSNCodeType == 3 ? 1 : 0;
                int lBoard = iSNCodeType == 4 ? 1 : 0;
                int lFitting = iSNCodeType == 5 ? 1 : 0;
                int lOther = iSNCodeType == 6 ? 1 : 0;
                // An existing detail gets each counter raised by its flag; a new detail starts
                // with total 1 and the flags as its counts.
                if (OutStockQtys.ContainsKey(iDetailID))
                {
                    OBJOutStockQty lQty = OutStockQtys[iDetailID];
                    lQty.OutStockAll++;
                    lQty.OutStockFrame += lFrame;
                    lQty.OutStockFan += lFan;
                    lQty.OutStockGlass += lGlass;
                    lQty.OutStockBoard += lBoard;
                    lQty.OutStockWaist += lWaist;
                    lQty.OutStockFitting += lFitting;
                    lQty.OutStockOther += lOther;
                }
                else
                {
                    OBJOutStockQty lQty = new OBJOutStockQty();
                    lQty.OutStockAll = 1;
                    lQty.OutStockFrame = lFrame;
                    lQty.OutStockFan = lFan;
                    lQty.OutStockGlass = lGlass;
                    lQty.OutStockWaist = lWaist;
                    lQty.OutStockBoard = lBoard;
                    lQty.OutStockFitting = lFitting;
                    lQty.OutStockOther = lOther;
                    OutStockQtys.Add(iDetailID, lQty);
                }
            }

            /// <summary>
            /// 将序列号以引号形式追加到列表
            /// </summary>
            private static string AppendSNCode(string iClause, string iSNCode)
            {
                // For example, appending B'C to 'A' gives 'A','B''C'.
                if (iClause != "")
                {
                    iClause = iClause + ",";
                }
                // Single quotes are doubled and a null code becomes an empty quoted value.
                return iClause + "'" + (iSNCode ?? "").Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// 出库实际数据
        /// </summary>
        private sealed partial class OutStockFactContext
        {
            /// <summary>
            /// Filled by the caller; this class itself only carries these values.
            /// </summary>
            public DataTable DetailTable;
            public Dictionary<long, OBJOutStockQty> OutStockQtyMap;
            public BLLInvoiceSN InvoiceBll;
        }
        #endregion
    }
}
