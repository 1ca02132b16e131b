/*
 * Validates and applies edits to, and deletions of, an RP payment header. Update copies its
 * arguments into a HeaderUpdateState, reads the default currency, the stored header and the
 * supplier balance, and checks the bill status and the bill code. Only then does it run
 * state.UpdateHeader inside ExecuteInTransaction. Delete reads the stored header, checks that the
 * bill may be deleted, and loads the detail tables into a DetailSaveState. It then runs
 * state.SaveDetails the same way. Every lookup table is read from its first row only.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLRP
{
    /// <summary>
    /// BLLRPPaymentHeader
    /// </summary>
    public partial class BLLRPPaymentHeader : BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// 修改RP付款单子信息.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALProfile.DALExecuteArgs args, t_BigID PaymentNo, t_nDesc PaymentName, t_Status PaymentType, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID AccountNCodeID, t_Amount RPBalInitUnPaymentedAmount, t_Amount OriginalPaymentAmount, t_Amount PaymentAmount, t_Amount OriginalDiscountAmount, t_Amount DiscountAmount, t_Float DiscountRate, t_ID DiscountSubjectID, t_nDesc Description, t_Bool IsAutoGen, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Amount CurrentAdvancePayment, t_Amount CurrentShouldPayAmount, t_BigID CustomerNCodeID)
        {
            #region 声明

            // Carries all the values for the write, because UpdateHeader takes no arguments beyond
            // what ExecInTransDelegate supplies and reads everything from this object.
            HeaderUpdateState state;

            /* 币种.          */
            t_ID CurrencyID;

            /* 汇率.          */
            t_Float ExchangeRate;

            /* **************************   */
            /* 是否自动生成         */
            t_Bool IsAutoIndex;

            /* 审核状态     */
            t_Status ApproveStatus;

            /* 是否已完成。          */
            t_Bool IsCompleted, IsCanceled;

            /* 制单人.       */
            t_nUser MarkUser1;

            /* 原预付金额       */
            decimal CurAdvancePayment;

            /* *************************   */
            DataTable PaymentHeaderTable;
            // Only the first row of the header lookup is read, so any further rows for the same
            // PaymentNo are ignored.
            DataRow PaymentHeaderRow;
            /* *************************   */
            DataTable dtCorrespond;
            DataTable dtSupplier;
            DataRow drCorrespond;
            /* *************************   */
            #endregion 声明

            #region 赋值
            state = new HeaderUpdateState();
            // Arguments are stored under the state's own field names, and UpdateHeader reads them
            // by those names. Any change to this mapping must match what UpdateHeader expects.
            state.Owner = this;
            state.ExecuteArgs = args;
            state.HeaderId = PaymentNo;
            state.HeaderStatus = PaymentType;
            state.RelatedId = SupplierNCodeID;
            state.ParentId = DepartmentNCodeID;
            state.StockId = AccountNCodeID;
            state.CashAmount = RPBalInitUnPaymentedAmount;
            state.CardAmount = OriginalPaymentAmount;
            state.ChequeAmount = PaymentAmount;
            state.TransferAmount = OriginalDiscountAmount;
            state.OtherAmount = DiscountAmount;
            state.ExchangeRate = DiscountRate;
            state.CurrencyId = DiscountSubjectID;
            state.Remark = Description;
            state.OperatorUser = MarkUser;
            state.BankAccountId = MarkUserNCodeID;
            state.PaymentDate = BillDate;
            state.ChequeId = SettlementNCodeID;
            state.Memo = CustomDescription;
            state.AdvanceAmount = CurrentAdvancePayment;
            state.RefundAmount = CurrentShouldPayAmount;
            state.CardId = CustomerNCodeID;
            state.BillCode = PaymentName;
            #endregion

            // Start from defaults, so if no currency row comes back these keep their default
            // values.
            CurrencyID = default(t_ID);
            ExchangeRate = default(t_Float);

            // These calls run before any arithmetic below touches these amounts and the rate.
            state.CardAmount.IsNullToZero();
            state.ChequeAmount.IsNullToZero();
            state.Remark.IsNullToEmpty();
            state.OperatorUser.IsNullToEmpty();
            state.TransferAmount.IsNullToZero();
            state.OtherAmount.IsNullToZero();
            state.ExchangeRate.IsNullToZero();
            state.Memo.IsNullToEmpty();

            // The rate comes in as a percentage and is stored as a fraction: for example, a
            // DiscountRate of 15 becomes 0.15.
            state.ExchangeRate.Value = state.ExchangeRate.Value / 100m;
            state.BranchId = default(t_ID);

            IsAutoIndex = default(t_Bool);
            ApproveStatus = default(t_Status);
            IsCompleted = default(t_Bool);
            IsCanceled = default(t_Bool);
            // The current login name, not the MarkUser argument, is what VerifyUpdateBillStatus
            // checks.
            MarkUser1 = new t_nUser((string)GetLoginName(state.ExecuteArgs));
            state.Description = new t_Desc("PaymentNo");
            state.Note = new t_nDesc("RPPaymentHeader");

            //  检查不能同时输入客户与供应商
            if ((state.RelatedId.Value == null) && (state.CardId.Value == null)) { throw new Exception("客户与供应商要输入其中一个。"); }
            if ((state.RelatedId.Value != null) && (state.CardId.Value != null)) { throw new Exception("不能同时输入客户与供应商。"); }

            dtCorrespond = (DataTable)GetDefaultCurrencyViaHeader(mRPPaymentHeader, state.ExecuteArgs);
            try
            {
                //获取币种--可能供应商没有币种，因此提出来，使用默认的本位币
                if (dtCorrespond.Rows.Count > 0)
                {
                    // Currency and rate come from the first returned row only; an empty table
                    // leaves the defaults.
                    CurrencyID.Value = Convert.ToInt32(dtCorrespond.Rows[0]["CurrencyID"]);
                    ExchangeRate.Value = Convert.ToDecimal(dtCorrespond.Rows[0]["ExchangeRate"]);
                }
            }
            finally
            {
                // The table is disposed even if one of the conversions throws.
                if (dtCorrespond != null)
                {
                    DisposeObject(dtCorrespond);
                }
            }

            // If the header row is missing, the previous advance stays zero and every status flag
            // keeps its default value.
            CurAdvancePayment = decimal.Zero;
            PaymentHeaderTable = (DataTable)GetRPPaymentHeaderById(mRPPaymentHeader, state.ExecuteArgs, state.HeaderId);
            try
            {
                if ((PaymentHeaderTable.Rows.Count) > 0)
                {
                    // A null stored advance counts as zero, so the whole new advance is treated as
                    // an increase.
                    CurAdvancePayment = (PaymentHeaderTable.Rows[0]["CurrentAdvancePayment"] != DBNull.Value) ? Convert.ToDecimal(PaymentHeaderTable.Rows[0]["CurrentAdvancePayment"]) : decimal.Zero;
                    PaymentHeaderRow = PaymentHeaderTable.Rows[0];
                    #region
                    // Each column is copied only when it is not DBNull, so a null column leaves
                    // the default value set above.
                    if (PaymentHeaderRow["BDBillClassID"] != DBNull.Value)
                    {
                        state.BranchId.SetValueWithObject(PaymentHeaderRow["BDBillClassID"]);
                    }

                    if (PaymentHeaderRow["BillVersionDone"] != DBNull.Value)
                    {
                        IsAutoIndex.SetValueWithObject(PaymentHeaderRow["BillVersionDone"]);
                    }

                    if (PaymentHeaderRow["ApproveStatus"] != DBNull.Value)
                    {
                        ApproveStatus.SetValueWithObject(PaymentHeaderRow["ApproveStatus"]);
                    }

                    if (PaymentHeaderRow["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted.SetValueWithObject(PaymentHeaderRow["IsCompleted"]);
                    }

                    if (PaymentHeaderRow["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled.SetValueWithObject(PaymentHeaderRow["IsCanceled"]);
                    }
                    #endregion
                }
            }
            finally
            {
                if (PaymentHeaderTable != null)
                { DisposeObject(PaymentHeaderTable); }
            }

            // When only a customer is given, RelatedId has a null value and whatever this lookup
            // returns decides whether the balance block runs.
            dtSupplier = (DataTable)GetSupplierById(mRPPaymentHeader, state.ExecuteArgs, state.RelatedId);
            if (dtSupplier.Rows.Count > 0)
            {
                drCorrespond = dtSupplier.Rows[0];

                #region 进行应付款余额计算

                decimal AdvancePayment = drCorrespond["SupplierAdvancePayment"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(drCorrespond["SupplierAdvancePayment"]);
                decimal ReceiveAmount = drCorrespond["SupplierReceiveAmount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(drCorrespond["SupplierReceiveAmount"]);
                // The available balance is the advance minus the received amount: for example, 500
                // - 200 = 300.
                decimal RPBalAmount = AdvancePayment - ReceiveAmount;
                #endregion

                // Only an increase in the advance is checked against the balance. For example, if
                // the previous advance is 100 and the new one is 400, the increase of 300 needs
                // RPBalAmount of at least 300, or the method throws.
                if (state.AdvanceAmount.Value > CurAdvancePayment)
                {
                    if (RPBalAmount < state.AdvanceAmount.Value - CurAdvancePayment)
                    { throw new Exception("预付金额不足，操作失败！"); }
                }

                // The difference is passed with its sign: an advance lowered from 100 to 40 passes
                // -60. This call runs outside the transaction at the end of the method, before the
                // status and bill-code checks.
                DeductAdvanceAmount(mRPPaymentHeader, state.ExecuteArgs, state.RelatedId, new t_Amount(state.AdvanceAmount.Value - CurAdvancePayment));
            }

            // This overwrites the CurrentShouldPayAmount argument. With CardAmount 1000 and
            // AdvanceAmount 400, RefundAmount becomes 600.
            state.RefundAmount.Value = state.CardAmount.Value - state.AdvanceAmount.Value;

            // Uses the flags read from the stored header, so with no stored row it checks default
            // flags.
            VerifyUpdateBillStatus(mBDBill, state.ExecuteArgs, new t_BigID(0), MarkUser1, IsAutoIndex, ApproveStatus, IsCompleted, IsCanceled);

            // The duplicate-code check is skipped for a null or empty code. Any row returned for
            // the given code aborts with a message naming that code.
            if ((state.BillCode.Value != null) && (state.BillCode.Value.ToString() != ""))
            {
                if (((DataTable)GetNewBDBill(mBDBill, state.ExecuteArgs, new t_Desc(state.BillCode.Value), state.BranchId, state.Description, state.HeaderId, state.Note)).Rows.Count > 0) { throw new Exception((string)("自动编号[" + state.BillCode.Value.ToString() + "]已存在，修改失败")); }
            }

            #region 调用逻辑对象
            /* **********************************************  */
            /* *****更新应付单款子信息       */
            DALProfile.DBHelper.ExecInTransDelegate dlgFunc = new DALProfile.DBHelper.ExecInTransDelegate(state.UpdateHeader);
            // UpdateHeader runs in the transaction only after all the checks above have passed.
            ExecuteInTransaction(state.ExecuteArgs, dlgFunc);
            /* *******************************************   */
            #endregion
        }

        /// <summary>
        /// 删除RP付款单子信息.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALProfile.DALExecuteArgs args, t_BigID PaymentNo)
        {
            #region 定义与赋值
            // Carries PaymentNo, the stored advance, the supplier id and the payment type into
            // SaveDetails.
            DetailSaveState state;
            DataTable dtSupplierItem;
            DataRow drSupplier;

            t_ID BDBillClass;
            t_Status ApproveStatus;

            t_Bool IsAutoGen;
            t_Bool IsCompleted, IsCanceled;

            t_nUser MarkUser;

            state = new DetailSaveState();
            state.Owner = this;
            state.PaymentNo = PaymentNo;
            state.BalanceAmount = default(t_Amount);
            state.HeaderId = default(t_BigID);
            state.DetailStatus = default(t_Status);
            #endregion 定义与赋值

            // It stays zero when the lookup returns null, so a null table and an empty one both
            // end in the "no longer exists" exception.
            int iCount = 0;

            #region  调用逻辑对象
            dtSupplierItem = (DataTable)GetRPPaymentHeaderById(mRPPaymentHeader, args, state.PaymentNo);
            try
            {
                if (dtSupplierItem != null)
                {
                    iCount = Convert.ToInt32(dtSupplierItem.Rows.Count);
                }

                if (iCount == 0)
                {
                    throw new Exception("单据已不存在");
                }
                else
                {
                    if (iCount > 0)
                    {
                        // A fixed bill class value is passed to VerifyBillDelete, unlike Update,
                        // which reads BDBillClassID from the row.
                        BDBillClass = new t_ID(225);
                        IsAutoGen = default(t_Bool);
                        ApproveStatus = default(t_Status);
                        IsCompleted = default(t_Bool);
                        IsCanceled = default(t_Bool);
                        // The delete check is made for the current login name.
                        MarkUser = new t_nUser((string)GetLoginName(args));

                        drSupplier = dtSupplierItem.Rows[0];

                        #region  检查状态

                        // Columns that are DBNull keep the default values assigned above.
                        if (drSupplier["BillVersionDone"] != DBNull.Value)
                        {
                            IsAutoGen.SetValueWithObject(drSupplier["BillVersionDone"]);
                        }

                        if (drSupplier["ApproveStatus"] != DBNull.Value)
                        {
                            ApproveStatus.SetValueWithObject(drSupplier["ApproveStatus"]);
                        }

                        if (drSupplier["IsCompleted"] != DBNull.Value)
                        {
                            IsCompleted.SetValueWithObject(drSupplier["IsCompleted"]);
                        }

                        if (drSupplier["IsCanceled"] != DBNull.Value)
                        {
                            IsCanceled.SetValueWithObject(drSupplier["IsCanceled"]);
                        }

                        if (drSupplier["PaymentType"] != DBNull.Value)
                        {
                            // The stored PaymentType decides below whether the second table is
                            // loaded.
                            state.DetailStatus.SetValueWithObject(drSupplier["PaymentType"]);
                        }

                        #endregion

                        // This must come before the state fields are filled, so a bill that may
                        // not be deleted throws before any table is loaded.
                        VerifyBillDelete(mBDBill, args, new t_BigID(0), MarkUser, BDBillClass, IsAutoGen, ApproveStatus, IsCompleted, IsCanceled);

                        // The stored advance and the supplier id are taken as the values for
                        // SaveDetails.
                        state.BalanceAmount.SetValueWithObject(dtSupplierItem.Rows[0]["CurrentAdvancePayment"]);
                        state.HeaderId.SetValueWithObject(dtSupplierItem.Rows[0]["SupplierNCodeID"]);
                    }
                }
            }
            finally
            {
                // The header table is disposed whether the checks pass or throw.
                if (dtSupplierItem != null)
                {
                    DisposeObject(dtSupplierItem);
                }
            }

            // The field names are used as they stand: StockBillTable receives the payment details,
            // and PaymentDetailTable receives the stock bills.
            state.StockBillTable = (DataTable)GetPaymentDetailsByHeader(mRPPaymentDetail, args, state.PaymentNo);
            state.PaymentDetailTable = null;
            // Only a payment type of 2 loads the stock bills. For any other type,
            // PaymentDetailTable stays null and SaveDetails sees null.
            if (state.DetailStatus.Value == 2)
            {
                state.PaymentDetailTable = (DataTable)GetStockBillByPaymentNo(mRPPaymentHeader, args, state.PaymentNo);
            }

            DALProfile.DBHelper.ExecInTransDelegate dlgFunc = new DALProfile.DBHelper.ExecInTransDelegate(state.SaveDetails);
            // SaveDetails runs in a single transaction, using the tables and values gathered
            // above.
            ExecuteInTransaction(args, dlgFunc);
            #endregion
        }

    }

}
