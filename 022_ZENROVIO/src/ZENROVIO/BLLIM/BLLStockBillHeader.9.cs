/*
 * Writes inbound stock bill headers through the mIMStockBillHeader data object. It inserts and
 * updates header rows from a t_Table, deletes a bill together with its details and its mBDBill
 * reference, and approves or reverses approval. Every public method has the same shape: BLLT.TRUN
 * gets UpdatePRODCommitted and a BLLT.DAL callback run at ReadCommitted isolation, and every data
 * call inside that callback receives the same e argument. Approve and UnApprove follow one
 * sequence: change the header, call TakeEffect with a direction value, then, for a StatusValue of
 * 108, recompute a status for each outer order header from its ordered and in-stock quantities.
 * Each catch rethrows the caught exception unchanged.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLIM;

using DALFactoryIM = ZENROVIO.DALFactoryIM;
using IDALIM = ZENROVIO.IDALIM;
using DALFactoryPT = ZENROVIO.DALFactoryPT;

using DALProfile = ZENROVIO.DALProfile;
using DALTransaction = ZENROVIO.DBWork.DALTransaction;

using ZENROVIO.Base;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactorySM;
using System.Reflection.Emit;
using CYSAREX.RMT.Base;

using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 功能描述:入库订单头业务实现类
    /// </summary>
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        /// <summary>
        /// 增加到暂存。
        /// </summary>
        /// <param name="StockBillHeaderObj">支持赋值的对象。</param>
        /// <param name="StockBillHeaderTable">入库单头表</param>
        public void AddToTemp(object StockBillHeaderObj, CYSAREX.DWPUB.BLL.t_Table  StockBillHeaderTable)
        {
            try
            {
                // TRUN takes the repository setting first and the work second. Only what runs
                // inside the BLLT.DAL callback shares the e argument, so any write that must go
                // with this insert belongs inside the callback.
                BLLT.TRUN(ZENROVIO.DALTransaction.DALTransactionRepository.UpdatePRODCommitted,
                    #region BLLT.TRUN
              Sender => BLLT.DAL(e =>
                        {
                            #region t_Table
                                // Each table column is copied into a typed local. The local names
                                // do not match the columns they hold: OrderId holds BillNoRuleID
                                // and ItemId holds AddTime. Only each local's position in the
                                // insert call decides which parameter it fills, so reordering
                                // these lines is harmless but reordering the arguments is not.
                                t_BigID BillId = StockBillHeaderTable.StockBillHeaderID;
                                t_BigID OrderId = StockBillHeaderTable.BillNoRuleID;
                                t_ID TypeId = StockBillHeaderTable.BillCode;
                                t_BigID SourceId = StockBillHeaderTable.BillType;
                                t_BigID TargetId = StockBillHeaderTable.StockBillTypeID;
                                t_BigID ContractId = StockBillHeaderTable.WarehouseID;
                                t_nDesc Remark = StockBillHeaderTable.Description;
                                t_BigID WarehouseId = StockBillHeaderTable.OperatorID;
                                t_nUser CreatorUser = StockBillHeaderTable.AddUserID;
                                t_BigID ItemId = StockBillHeaderTable.AddTime;
                                t_nUser CheckerUser = StockBillHeaderTable.EditUserID;
                                t_BigID LocationId = StockBillHeaderTable.EditTime;
                                t_nUser ApproverUser = StockBillHeaderTable.ApproverID;
                                t_BigID ProductId = StockBillHeaderTable.ApproveTime;
                                t_Status Status = StockBillHeaderTable.Status;
                                t_Status AuditStatus = StockBillHeaderTable.UsedStatus;
                                t_nDesc Note = StockBillHeaderTable.CanceledReason;
                                t_BigID SupplierId = StockBillHeaderTable.CanceledTime;
                                t_nDesc Description = StockBillHeaderTable.WMSBillCode;
                                t_nDesc Summary = StockBillHeaderTable.WMSBillCreateFailedReason;
                                t_Status ReviewStatus = StockBillHeaderTable.WMSBillCreateStatus;
                                t_nDesc Comment = StockBillHeaderTable.ReCommitReason;
                                t_BigID ReferenceId = StockBillHeaderTable.ReCommitTime;
                                t_Status ActiveStatus = StockBillHeaderTable.ActiveStatus;
                                t_DTSmall BillDate = StockBillHeaderTable.PlanDate;
                                t_nDesc Reference = StockBillHeaderTable.SupplierCustomerBillCode;
                                t_Qty Quantity = StockBillHeaderTable.TotalQty;
                                t_Status ProcessStatus = StockBillHeaderTable.TransportMode;
                            #endregion
                            // The 28 values are passed positionally, in the order the locals were
                            // read, from StockBillHeaderID through TransportMode. BillId is passed
                            // by ref, so the insert can write a value back into the local.
                            this.mIMStockBillHeader.IMStockBillHeader_Insert(e, ref BillId, OrderId, TypeId, SourceId, TargetId, ContractId, Remark, WarehouseId, CreatorUser, ItemId, CheckerUser, LocationId, ApproverUser, ProductId, Status, AuditStatus, Note, SupplierId, Description, Summary, ReviewStatus, Comment, ReferenceId, ActiveStatus, BillDate, Reference, Quantity, ProcessStatus);
                        }, System.Data.IsolationLevel.ReadCommitted)
                    #endregion
                );
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the caught exception with its original stack trace, so
                // callers see the failure from inside TRUN exactly as raised.
                throw;
            }
        }

        /// <summary>
        /// 更新到暂存。
        /// </summary>
        /// <param name="StockBillHeaderObj">支持赋值的对象。</param>
        /// <param name="StockBillHeaderTable">入库单头表</param>
        public  void UpdateToTemp(object StockBillHeaderObj, CYSAREX.DWPUB.BLL.t_Table StockBillHeaderTable)
        {
            try
            {
                BLLT.TRUN(ZENROVIO.DALTransaction.DALTransactionRepository.UpdatePRODCommitted,
                    #region BLLT.TRUN
              Sender => BLLT.DAL(e =>
                        {
                            #region t_Table
                                // This is the same column-to-local copy as AddToTemp, but over a
                                // different set of columns. BillCode and ActiveStatus are not read
                                // here, while SupplierCustomerID is. Some local names also carry
                                // other columns than in AddToTemp: TypeId holds SupplierCustomerID
                                // here but BillCode there.
                                t_BigID HeaderId = StockBillHeaderTable.StockBillHeaderID;
                                t_BigID DetailId = StockBillHeaderTable.BillNoRuleID;
                                t_BigID ProfileId = StockBillHeaderTable.BillType;
                                t_BigID SiteId = StockBillHeaderTable.StockBillTypeID;
                                t_BigID SupplierId = StockBillHeaderTable.WarehouseID;
                                t_nDesc Remark = StockBillHeaderTable.Description;
                                t_BigID ProductId = StockBillHeaderTable.OperatorID;
                                t_nUser CreatorUser = StockBillHeaderTable.AddUserID;
                                t_BigID ItemId = StockBillHeaderTable.AddTime;
                                t_nUser CheckerUser = StockBillHeaderTable.EditUserID;
                                t_BigID LocationId = StockBillHeaderTable.EditTime;
                                t_nUser ApproverUser = StockBillHeaderTable.ApproverID;
                                t_BigID ReferenceId = StockBillHeaderTable.ApproveTime;
                                t_Status Status = StockBillHeaderTable.Status;
                                t_Status AuditStatus = StockBillHeaderTable.UsedStatus;
                                t_nDesc Note = StockBillHeaderTable.CanceledReason;
                                t_BigID OrderId = StockBillHeaderTable.CanceledTime;
                                t_nDesc Description = StockBillHeaderTable.WMSBillCode;
                                t_nDesc Summary = StockBillHeaderTable.WMSBillCreateFailedReason;
                                t_Status ReviewStatus = StockBillHeaderTable.WMSBillCreateStatus;
                                t_nDesc Comment = StockBillHeaderTable.ReCommitReason;
                                t_BigID SourceId = StockBillHeaderTable.ReCommitTime;
                                t_DTSmall BillDate = StockBillHeaderTable.PlanDate;
                                t_ID TypeId = StockBillHeaderTable.SupplierCustomerID;
                                t_nDesc Reference = StockBillHeaderTable.SupplierCustomerBillCode;
                                t_Qty Quantity = StockBillHeaderTable.TotalQty;
                                t_Status ProcessStatus = StockBillHeaderTable.TransportMode;
                            #endregion
                            // Update takes 27 values positionally, starting with HeaderId
                            // (StockBillHeaderID). The remaining values must stay in the order the
                            // locals are read above.
                            mIMStockBillHeader.Update(e, HeaderId, DetailId, ProfileId, SiteId, SupplierId, Remark, ProductId, CreatorUser, ItemId, CheckerUser, LocationId, ApproverUser, ReferenceId, Status, AuditStatus, Note, OrderId, Description, Summary, ReviewStatus, Comment, SourceId, BillDate, TypeId, Reference, Quantity, ProcessStatus);
                        }, System.Data.IsolationLevel.ReadCommitted)
                    #endregion
                );


            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, as in AddToTemp.
                throw;
            }

        }

        /// <summary>
        /// 删除单据。
        /// </summary>
        /// <param name="BillId">入库单头的业务ID</param>
        /// <param name="BillType">单据类型主键。</param>
        public  void DeleteBill(t_BigID BillId,t_ID BillType)
        {
            try
            {
                BLLT.TRUN(ZENROVIO.DALTransaction.DALTransactionRepository.UpdatePRODCommitted,
                    #region BLLT.TRUN
              Sender => BLLT.DAL(e =>
                        {
                            #region 依次删除单据确认表、入库单身表、入库单头表
                            // All three deletions use the same e inside one callback: first the
                            // mBDBill reference keyed by BillType and BillId, then the detail rows
                            // by header id, then the header itself. The region label fixes this
                            // order as confirmation, details, header, so keep it when adding
                            // steps.
                            this.mBDBill.RefCancelDel(e, BillType, BillId);
                            this.mStockBillDetail.DeleteByHeader(e, BillId);
                            this.mIMStockBillHeader.Delete(e, BillId);
                            #endregion
                        }, System.Data.IsolationLevel.ReadCommitted)
                    #endregion
                );
            }
            catch (Exception ex)
            {
                // Rethrows unchanged.
                throw;
            }
        }

        /// <summary>
        /// 审批。
        /// </summary>
        /// <param name="BillId">入库单头的业务ID。</param>
        /// <param name="StatusValue">单据类型。</param>
        public  object   Approve(t_BigID BillId, t_ID StatusValue)
        {
            try
            {
                // A single t_Status is created before the transaction and reused for every
                // outer-order row. Every branch below sets it before the update call, so no value
                // carries over from the previous row.
                t_Status StatusField = new t_Status();
                // OrderTable starts as null and is the value Approve returns. The
                // purchase-quantity loop below runs only when it is not null.
                DataTable OrderTable = null;

                BLLT.TRUN(ZENROVIO.DALTransaction.DALTransactionRepository.UpdatePRODCommitted,
                    #region BLLT.TRUN
              Sender => BLLT.DAL(e =>
                        {
                            #region 更新入库单头，增加“审批人，审批日期” 
                            // The header changes first, inside the same callback as the TakeEffect
                            // call and the status updates that follow.
                            mIMStockBillHeader.IMStockBillHeader_Approve(e,BillId);
                            #endregion

                            #region 外单更新状态并启动审核进度
                            // TakeEffect receives the bill id, a t_ID of 1 and a t_Bool of 1.
                            // UnApprove makes the same call with -1 in place of 1.
                            this.TakeEffect(e, BillId, new t_ID(1), new t_Bool(1));
                            #endregion

                            // The outer-order and purchase updates run only when StatusValue.Value
                            // is 108. For any other value, the callback ends after TakeEffect.
                            if (StatusValue.Value == 108)
                            {
                                #region 多次入库，更新订单状态为“部分完成”。
                                // The using block disposes the query result when the loop finishes
                                // or throws.
                                using (DataTable dtBill = this.mIMStockBillHeader.GetPTOuterOrderHeader_OrderInStockStatus(e, BillId))
                                {
                                    // Each row supplies OuterOrderHeaderNo, SndInStockQty and
                                    // SndOrderQty. An empty result means no outer-order status is
                                    // written.
                                    if (dtBill.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dtBill.Rows)
                                        {
                                            // Both quantities read DBNull as zero, so a row with
                                            // no in-stock value falls into the first branch below.
                                            decimal inStockQty = dr["SndInStockQty"] != DBNull.Value ? Convert.ToDecimal(dr["SndInStockQty"]) : decimal.Zero;
                                            decimal orderQty = dr["SndOrderQty"] != DBNull.Value ? Convert.ToDecimal(dr["SndOrderQty"]) : decimal.Zero;
                                            // The status comes from the two quantities: in-stock 0
                                            // gives 0, in-stock equal to ordered gives 2, and
                                            // anything else gives 1. For example, ordered 100 with
                                            // in-stock 40 gives 1, 100 of 100 gives 2, and 100
                                            // with 0 gives 0. Ordered 0 with in-stock 5 gives 1,
                                            // and 120 in stock against 100 ordered also gives 1,
                                            // because only exact equality yields 2.
                                            if (inStockQty == decimal.Zero)
                                            {
                                                StatusField.SetValueWithObject(0);
                                            }
                                            else if (orderQty == inStockQty)
                                            {
                                                StatusField.SetValueWithObject(2);
                                            }
                                            else
                                            {
                                                StatusField.SetValueWithObject(1);
                                            }
                                            // One status update runs per row, keyed by
                                            // OuterOrderHeaderNo wrapped in a t_BigID, with the
                                            // status just chosen.
                                            this.outerOrderHeader.PTOuterOrderHeader_UpdateStatus(e, new t_BigID(dr["OuterOrderHeaderNo"]), StatusField);
                                        }
                                    }
                                }
                                #endregion

                                #region 更新采购（确认到仓库数量）
                                // For each row, UpdatePurchaseInQty receives
                                // PurchaseOrderDetailID, PureQty and SndPureQty, all within the
                                // same callback as the status updates.
                                if (OrderTable != null)
                                {
                                    foreach (DataRow dr in OrderTable.Rows)
                                    {
                                        //更新“采购确认到仓库数量”
                                        this.mIMStockBillHeader.UpdatePurchaseInQty(e, new t_BigID(dr["PurchaseOrderDetailID"]), new t_Qty(dr["PureQty"]), new t_Qty(dr["SndPureQty"]));
                                    }
                                }
                                #endregion
                            }
                        }, System.Data.IsolationLevel.ReadCommitted)
                    #endregion
             );
                // The return runs only after TRUN completes. Callers get the table typed as
                // object, so they must cast it back to DataTable and handle null.
                return OrderTable;
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, so no value is returned on failure.
                throw;
            }
        }

        /// <summary>
        /// 反审批。
        /// </summary>
        /// <param name="BillId">入库单头的业务ID。</param>
        /// <param name="StatusValue">单据类型。</param>
        public void UnApprove(t_BigID BillId, t_ID StatusValue)
        {
            try
            {
                // OrderTable here is local only, since UnApprove returns nothing. It gates the
                // purchase loop the same way as in Approve.
                DataTable OrderTable = null;

                BLLT.TRUN(ZENROVIO.DALTransaction.DALTransactionRepository.UpdatePRODCommitted,
                    #region BLLT.TRUN
              Sender => BLLT.DAL(e =>
                        {
                            #region 更新入库单头，取消“审批人，审批日期”
                            // This mirrors Approve step for step: the header changes first, then
                            // TakeEffect runs, then the 108 branch.
                            mIMStockBillHeader.IMStockBillHeader_UnApprove(e, BillId);
                            #endregion

                            #region 更新外单状态为“反审批后状态”
                            // The only difference from Approve's call is -1 instead of 1 as the
                            // t_ID; the t_Bool of 1 is the same.
                            this.TakeEffect(e, BillId, new t_ID(-1), new t_Bool(1));
                            #endregion

                            // Under 108, statuses are derived from whatever quantities the query
                            // returns at this point in the callback, which is after the header
                            // change and TakeEffect above.
                            if (StatusValue.Value == 108)
                            {
                                #region 多次入库，更新订单状态为“部分完成”。
                                // Disposed at the end of the using block, as in Approve.
                                using (DataTable dtBill = mIMStockBillHeader.GetPTOuterOrderHeader_OrderInStockStatus(e, BillId))
                                {
                                    if (dtBill.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dtBill.Rows)
                                        {
                                            // Unlike Approve, a new t_Status is created for each
                                            // row. Both forms give the same result because every
                                            // branch sets the value before it is used.
                                            t_Status UpdateStatus = new t_Status();
                                            // The DBNull-to-zero rule and the thresholds match
                                            // Approve: 0 in stock gives 0, equal gives 2,
                                            // otherwise 1. For example, 30 of 100 still in stock
                                            // after the reversal gives 1.
                                            decimal inStockQty = dr["SndInStockQty"] != DBNull.Value ? Convert.ToDecimal(dr["SndInStockQty"]) : decimal.Zero;
                                            decimal orderQty = dr["SndOrderQty"] != DBNull.Value ? Convert.ToDecimal(dr["SndOrderQty"]) : decimal.Zero;
                                            if (inStockQty == decimal.Zero)
                                            {
                                                UpdateStatus.SetValueWithObject(0);
                                            }
                                            else if (orderQty == inStockQty)
                                            {
                                                UpdateStatus.SetValueWithObject(2);
                                            }
                                            else
                                            {
                                                UpdateStatus.SetValueWithObject(1);
                                            }
                                            // One update runs per outer order header, with the
                                            // status just derived.
                                            this.outerOrderHeader.PTOuterOrderHeader_UpdateStatus(e, new t_BigID(dr["OuterOrderHeaderNo"]), UpdateStatus);
                                        }
                                    }
                                }
                                #endregion

                                #region 更新采购（确认到仓库数量）
                                // This is the same purchase-quantity loop as in Approve, with the
                                // same three columns and the same gate on OrderTable.
                                if (OrderTable != null)
                                {
                                    foreach (DataRow dr in OrderTable.Rows)
                                    {
                                        //更新“采购确认到仓库数量”
                                        this.mIMStockBillHeader.UpdatePurchaseInQty(e, new t_BigID(dr["PurchaseOrderDetailID"]), new t_Qty(dr["PureQty"]), new t_Qty(dr["SndPureQty"]));
                                    }
                                }
                                #endregion
                            }
                        }, System.Data.IsolationLevel.ReadCommitted)
                    #endregion
                );
            }
            catch (Exception ex)
            {
                // Rethrows unchanged with the original stack trace.
                throw;
            }
        }
    }

}
