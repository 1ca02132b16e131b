/*
 * Changes the lifecycle state of a payment document: it can undo completion, void the document and
 * undo a void. It also provides supplier and referenced-bill lookups and two private checks on
 * advance amounts. Each state method reads the header row by PaymentNo and copies its non-null
 * status columns into typed locals. It throws if the row is missing, builds the acting user from
 * the login name and runs a Verify check. UnComplete then updates the header directly, while
 * Cancel and UnCancel load the detail rows first and pass a context object's method to
 * DBHelper.ExecInTransaction. UnCancel also checks each linked stock receipt's unpaid balance
 * before anything is restored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZENROVIO.BLLCommon;
using TSDAL = ZENROVIO.IDALRP;
using ZENROVIO.DALProfile;
using TSPUB = CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        #region 修改单据状态
        /// <summary>
        /// 撤销审核/决定/终结
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="PaymentNo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnComplete(DALExecuteArgs args, TSPUB.t_BigID SessionID, TSPUB.t_BigID PaymentNo)
        {
            //status data
            TSPUB.t_ID BDBillClassID = default(TSPUB.t_ID);
            // Status values start at their defaults; a DBNull column leaves its value at the
            // default, so the verification receives the default rather than an error.
            TSPUB.t_Bool BillVersionDone = default(TSPUB.t_Bool);
            TSPUB.t_Bool IsCanceled = default(TSPUB.t_Bool);
            TSPUB.t_Status ApproveStatus = default(TSPUB.t_Status);
            TSPUB.t_Bool IsCompleted = default(TSPUB.t_Bool);
            // Assigned only after the query block, from the login name in args.
            TSPUB.t_nUser CompleteRecordUserID;

            using (DataTable DT = (DataTable)mRPPaymentHeader.Query_RPPaymentHeader(args, PaymentNo))
            {
                // An empty result means the header no longer exists, and the method throws before
                // any verification or update.
                if (DT.Rows.Count > 0)
                {
                    // Only the first row is read, since the query selects by PaymentNo.
                    DataRow DR = DT.Rows[0];
                    if (DR["BDBillClassID"] != DBNull.Value)
                        BDBillClassID.SetValueWithObject(DR["BDBillClassID"]);
                    if (DR["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(DR["BillVersionDone"]);
                    if (DR["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(DR["ApproveStatus"]);
                    if (DR["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(DR["IsCompleted"]);
                    if (DR["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(DR["IsCanceled"]);
                }
                else
                    throw new Exception("单据已不存在");
            }
            // The login name is cast to string and wrapped as the user handed to the verification.
            CompleteRecordUserID = new TSPUB.t_nUser((string)GetLoginName(args));
            // The update follows this call, so any exception from the check stops the undo before
            // the header changes.
            VerifyBillUnComplete(mBDBill, args, SessionID, CompleteRecordUserID, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // Unlike Cancel and UnCancel, this update is not wrapped in ExecInTransaction.
            UnCompletePaymentHeader(mRPPaymentHeader, args, PaymentNo);
        }
        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="PaymentNo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Cancel(DALExecuteArgs args, TSPUB.t_BigID SessionID, TSPUB.t_BigID PaymentNo)
        {
            TSPUB.t_ID BDBillClassID = default(TSPUB.t_ID);
            TSPUB.t_Bool BillVersionDone = default(TSPUB.t_Bool);
            TSPUB.t_Bool IsCanceled = default(TSPUB.t_Bool);
            TSPUB.t_Status ApproveStatus = default(TSPUB.t_Status);
            TSPUB.t_Bool IsCompleted = default(TSPUB.t_Bool);
            TSPUB.t_nUser CompleteRecordUserID;
            DBHelper.ExecInTransDelegate deleg;
            // The context carries this instance, the header number and a second id into
            // CancelPayment, which runs later as the transaction delegate.
            CancelContext context = new CancelContext();
            context.owner = this;
            context.headerNo = PaymentNo;
            // Starts at the default and is filled from the header's SupplierNCodeID column below.
            context.detailNo = default(TSPUB.t_BigID);

            using (DataTable DT = (DataTable)mRPPaymentHeader.Query_RPPaymentHeader(args, context.headerNo))
            {
                if (DT.Rows.Count > 0)
                {
                    //get row
                    //把干系人ID缓存起来
                    context.detailNo.Value = Convert.ToInt64(DT.Rows[0]["SupplierNCodeID"]);
                    DataRow DR = DT.Rows[0];
                    //set status data
                    if (DR["BDBillClassID"] != DBNull.Value)
                        BDBillClassID.SetValueWithObject(DR["BDBillClassID"]);
                    if (DR["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(DR["BillVersionDone"]);
                    if (DR["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(DR["ApproveStatus"]);
                    if (DR["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(DR["IsCompleted"]);
                    if (DR["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(DR["IsCanceled"]);
                }
                else
                    throw new Exception("单据已不存在");
            }
            CompleteRecordUserID = new TSPUB.t_nUser((string)GetLoginName(args));
            // Receives the same five status values as the undo-completion check; detail rows are
            // fetched only after it returns.
            VerifyBillCancel(mBDBill, args, SessionID, CompleteRecordUserID, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // Detail rows are loaded before the transaction opens and reach CancelPayment through
            // sourceRows.
            context.sourceRows = (DataTable)GetPaymentDetailsByHeader(mRPPaymentDetail, args, context.headerNo);
            deleg = new DBHelper.ExecInTransDelegate(context.CancelPayment);
            // CancelPayment runs inside ExecInTransaction with the same args, so its writes share
            // one transaction.
            ZENROVIO.DALProfile.DBHelper.ExecInTransaction(args, deleg);
        }
        /// <summary>
        /// 撤销作废
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="PaymentNo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnCancel(DALExecuteArgs args, TSPUB.t_BigID SessionID, TSPUB.t_BigID PaymentNo)
        {
            TSPUB.t_ID BDBillClassID = default(TSPUB.t_ID);
            TSPUB.t_Bool BillVersionDone = default(TSPUB.t_Bool);
            TSPUB.t_Bool IsCanceled = default(TSPUB.t_Bool);
            TSPUB.t_Status ApproveStatus = default(TSPUB.t_Status);
            TSPUB.t_Bool IsCompleted = default(TSPUB.t_Bool);
            TSPUB.t_nUser CompleteRecordUserID;
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate deleg;
            // Plays the same role for UnCancel as CancelContext does for Cancel: PaymentHeaderId
            // is the payment and HeaderId receives SupplierNCodeID.
            PaymentRowRestorer restorer = new PaymentRowRestorer();
            restorer.Owner = this;
            restorer.PaymentHeaderId = PaymentNo;
            restorer.HeaderId = default(TSPUB.t_BigID);
            // These three locals are reused across loop iterations and overwritten for each
            // matching detail row.
            decimal PaymentAmount = 0.0M;
            decimal PaidAmount = 0.0M;
            string StockBillCoding = "";

            using (DataTable DT = (DataTable)mRPPaymentHeader.Query_RPPaymentHeader(args, restorer.PaymentHeaderId))
            {
                if (DT.Rows.Count > 0)
                {
                    //get row
                    //把干系人ID缓存起来
                    restorer.HeaderId.Value = Convert.ToInt64(DT.Rows[0]["SupplierNCodeID"]);
                    DataRow DR = DT.Rows[0];
                    //set status data
                    if (DR["BDBillClassID"] != DBNull.Value)
                        BDBillClassID.SetValueWithObject(DR["BDBillClassID"]);
                    if (DR["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(DR["BillVersionDone"]);
                    if (DR["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(DR["ApproveStatus"]);
                    if (DR["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(DR["IsCompleted"]);
                    if (DR["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(DR["IsCanceled"]);
                }
                else
                    throw new Exception("单据已不存在");
            }
            CompleteRecordUserID = new TSPUB.t_nUser((string)GetLoginName(args));
            // Only IsCompleted and IsCanceled are passed here; the other three status values are
            // read but not used by this check.
            VerifyBillUnCancel(mBDBill, args, SessionID, CompleteRecordUserID, IsCompleted, IsCanceled);
            #region 关闭检查
            // 检查采购入库单未收款金额
            restorer.DetailTable = (DataTable)GetPaymentDetailsByHeader(mRPPaymentDetail, args, restorer.PaymentHeaderId);
            // Rows are checked against the receipt's current balance. Rows pointing at the same
            // receipt are summed, so together they must stay within the balance.
            Dictionary<long, decimal> RestoredByReceipt = new Dictionary<long, decimal>();
            foreach (DataRow DR in restorer.DetailTable.Rows)
            {
                // Only rows with PaymentType 1, PaymentDetailType 8 and a positive InvoiceNo are
                // checked; all others pass straight through.
                int PaymentType = Convert.ToInt16(DR["PaymentType"]);
                int PaymentDetailType = Convert.ToInt16(DR["PaymentDetailType"]);
                long InvoiceNo = Convert.ToInt64(DR["InvoiceNo"]);
                decimal RealPaymentAmount = Convert.ToDecimal(DR["RealPaymentAmount"]);
                if (PaymentType == 1 && PaymentDetailType == 8 && InvoiceNo > 0)
                {
                    // InvoiceNo is used as the id of the stock receipt header.
                    using (DataTable DT = (DataTable)GetStockBillHeaderById(mRPPaymentDetail, args, new TSPUB.t_BigID(InvoiceNo)))
                    {
                        // A receipt that cannot be found is skipped, so its rows are not limited.
                        if (DT.Rows.Count > 0)
                        {
                            DataRow DR1 = DT.Rows[0];
                            PaymentAmount = Convert.ToDecimal(DR1["HeaderTotalAmount"]);
                            PaidAmount = Convert.ToDecimal(DR1["GenPaymentTotalAmount"]);
                            StockBillCoding = DR1["BillCoding"].ToString().TrimEnd();
                            // The unpaid balance is HeaderTotalAmount minus GenPaymentTotalAmount,
                            // and it must cover the RealPaymentAmount of this row plus earlier rows
                            // for the same receipt. For example, a total
                            // of 1000 with 700 already paid leaves 300, so a row paying 350 blocks
                            // the undo and a row paying 300 passes.
                            decimal RestoredAmount;
                            // With two rows on one receipt whose total is 1000 and paid amount is
                            // 700, a first row of 200 gives 200 and passes, and a second row of
                            // 150 gives 350, which exceeds 300 and throws.
                            RestoredByReceipt.TryGetValue(InvoiceNo, out RestoredAmount);
                            RestoredAmount += RealPaymentAmount;
                            RestoredByReceipt[InvoiceNo] = RestoredAmount;
                            // The balance is re-read per row but nothing is written before the
                            // transaction, so it stays the same across rows and only the running
                            // sum grows.
                            if (PaymentAmount - PaidAmount < RestoredAmount)
                            {
                                throw new Exception("采购入库单[" + StockBillCoding + "]未收款金额小于当前付款单的付款金额，无法取消作废。");
                            }
                        }
                    }
                }
            }
            #endregion
            // Reached only when every checked row passes; a throw in the loop leaves the data
            // untouched.
            deleg = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(restorer.RestoreDetails);
            ZENROVIO.DALProfile.DBHelper.ExecInTransaction(args, deleg);
        }
        #endregion

        #region 扩展接口
        /// <summary>
        /// 获取采购入库单的供应商
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UseCriteria"></param>
        /// <param name="SelectTarget"></param>
        /// <param name="Criteria"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetStockBillSupplier(DALExecuteArgs args, TSPUB.t_Bool UseCriteria, TSPUB.t_Desc SelectTarget, TSPUB.t_BigDesc Criteria)
        {
            // The t_Bool value is taken as a nullable byte; null or zero falls to the else branch,
            // and any nonzero value takes the criteria path.
            byte? PaymentDetailType = UseCriteria.Value;
            if (PaymentDetailType.HasValue && Convert.ToBoolean((object)UseCriteria.Value))
            {
                DataTable DT = (DataTable)mRPPaymentHeader.GetStockBillSupplier(args, SelectTarget, Criteria);
                StringBuilder sb = new StringBuilder();
                // The id list starts with "0" so the string is never empty and each id can be
                // prefixed with a comma, e.g. ids 5 and 9 give "0,5,9".
                sb.Append("0");
                foreach (DataRow dr in DT.Rows)
                {
                    // Null and DBNull ids are left out of the list.
                    if (dr["NCodeItemID"] != null && dr["NCodeItemID"] != DBNull.Value)
                        sb.AppendFormat(",{0}", dr["NCodeItemID"]);
                }
                using (DataTable DTExt = (DataTable)mRPPaymentHeader.GetDT_EXT(args, new TSPUB.t_BigDesc(sb.ToString())))
                {
                    foreach (DataRow DR in DTExt.Rows)
                    {
                        // The id is concatenated into the Select filter; only the first matching
                        // supplier row receives RegionNCodeName.
                        DataRow[] rows = DT.Select("NCodeItemID = " + DR["NCodeItemID"]);
                        if (rows.Length > 0)
                            rows[0]["RegionNCodeName"] = DR["RegionNCodeName"];
                    }
                }
                // Marks the region edits as unchanged before the table is handed to
                // SetSelectResult.
                DT.AcceptChanges();
                SetSelectResult(args, DT);
            }
            else
                SetSelectResult(args, GetStockBillSupplierByArgs(mRPPaymentHeader, args));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetStockRefBill(DALExecuteArgs args, TSPUB.t_nDesc StockBillNoStr, out DataTable DTRefPurchase, out DataTable DTRefPayment)
        {
            // Both tables are queried with the same bill number string and returned through out
            // parameters rather than SetSelectResult.
            DTRefPurchase = (DataTable)mRPPaymentHeader.GetStockRefPurchase(args, StockBillNoStr);
            DTRefPayment = (DataTable)mRPPaymentHeader.GetStockRefPayment(args, StockBillNoStr);
        }
        #endregion

        /// <summary>
        /// Project: 预付处理的自动结算
        /// 内容：预付处理的自动结算
        /// </summary>
        /// <param name="o"></param>
        /// <param name="Criteria"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateAdvancePayment(DALExecuteArgs o, TSPUB.t_BigID Criteria)
        {
            // When no row is found, nothing is checked or updated.
            DataTable dtRPPaymentHeader = (DataTable)GetSupplierById(mRPPaymentHeader, o, Criteria);
            if (dtRPPaymentHeader.Rows.Count > 0)
            {
                DataRow dr = dtRPPaymentHeader.Rows[0];
                // A DBNull received amount counts as 0.
                decimal supplierReceiveAmount = dr["SupplierReceiveAmount"] == DBNull.Value ? 0.0M : Convert.ToDecimal(dr["SupplierReceiveAmount"]);
                TSPUB.t_Amount sumAdvanceAmount = default(TSPUB.t_Amount);
                // The summed advance amount is filled in through the ref parameter.
                mRPPaymentHeader.GetSUMAdvanceAmount(o, Criteria, ref sumAdvanceAmount);
                decimal? isSumAdvanceAmount = sumAdvanceAmount.Value;
                // A comparison with a null sum is false, so no exception is thrown. For example, a
                // sum of 500 against 600 received throws, and 600 against 600 passes.
                if (isSumAdvanceAmount < supplierReceiveAmount)
                    throw new Exception("预付金额小于已收金额，操作失败！");
                // The header is updated only after the check passes.
                mRPPaymentHeader.UpdateRPPaymentHeader_AddSupplierAdvancePayment(o, Criteria, sumAdvanceAmount);
            }
        }
        /// <summary>
        /// Project: 预收处理的自动结算
        /// 内容：预收处理的自动结算
        /// </summary>
        /// <param name="o"></param>
        /// <param name="Criteria"></param>
        /// <param name="PaymentAgainstRefund"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateAdvanceReceipt(DALExecuteArgs o, TSPUB.t_BigID Criteria, TSPUB.t_Amount PaymentAgainstRefund)
        {
            // A missing Criteria value ends the method with no lookup or update.
            if (!Criteria.Value.HasValue)
                return;
            DataTable dtRPPaymentHeader = (DataTable)GetSupplierById(mRPPaymentHeader, o, Criteria);
            if (dtRPPaymentHeader.Rows.Count > 0)
            {
                DataRow dr = dtRPPaymentHeader.Rows[0];
                decimal supplierAdvancePayment;
                if (dr["SupplierAdvancePayment"] == System.DBNull.Value)
                    supplierAdvancePayment = decimal.Zero;
                else
                    supplierAdvancePayment = Convert.ToDecimal(dr["SupplierAdvancePayment"]);

                decimal supplierReceiveAmount = dr["SupplierReceiveAmount"] == DBNull.Value ? 0.0M : Convert.ToDecimal(dr["SupplierReceiveAmount"]);

                // Available advance is the advance minus the received amount: 1000 advanced with
                // 400 received leaves 600, so an offset of 700 throws and 600 passes.
                if (supplierAdvancePayment - supplierReceiveAmount < PaymentAgainstRefund.Value)  //付款单的预付金额相对已收金额小于采购单已结算的退款预付冲抵金额
                {
                    throw new Exception("预收金额不足，操作失败！");
                }
                // The header is updated only after the available amount covers
                // PaymentAgainstRefund.
                mRPPaymentHeader.UpdateRPPaymentHeader(o, Criteria, PaymentAgainstRefund);
            }
        }
    }
}
