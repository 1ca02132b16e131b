/*
 * Records a receive-amount (collection) header for a customer and runs the checks around it.
 * BLLSMReceiveAmount_AutoFlow is the entry point. It checks customer permission unless the call is
 * a deposit recharge, then gets a bill name through billCoding. For receive type 2 it runs Update
 * and the advance-balance checks inside one transaction delegate. Update can check that linked
 * production orders are not in a modify state, enforces that the total equals advance plus payment
 * when the shop-right flag is 1, and then writes the header through mSMReceiveAmount. The advance
 * checks read the customer row for the session, compare balances and write an adjusted amount
 * back, after the header write in the same delegate.
 */
using System;
using System.Runtime.CompilerServices;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSL;
using InvoiceCompletion;


namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// (开票系统) - [SMReceiveAmount] 业务逻辑层基类
    /// </summary>
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {

        #region 添加收款方案
        /// <summary>
        /// (添加)收款方案
        ///     1、应收列表-收款：主要用于正常销售可能存在预收时候的使用情况
        ///     2、收款方案-添加：主要用于未发票单据录入及已发票补录发票时的录入（OriginalReceiveAmount必须大于0）
        ///     3、保证金充值订单，保证金充值折扣需要联动保证金金额
        /// </summary>
        /// <param name="SessionID">会话编号</param>
        /// <param name="LoginName">登录员工</param>
        /// <param name="ReceiveNo">收款单号</param>
        /// <param name="ReceiveName">收款单名称</param>
        /// <param name="CustomerNCodeID">客户Code</param>
        /// <param name="OriginalReceiveAmount">客户应有全款</param>
        /// <param name="OriginalDiscountAmount">让利金额</param>
        /// <param name="DiscountRate">让利比例</param>
        /// <param name="AccountNCodeID">多账户Code</param>
        /// <param name="MarkUserNCodeID">制单员工</param>
        /// <param name="Description">摘要</param>
        /// <param name="BillDate">制单日期</param>
        /// <param name="OriginalShouldReceiveAmount">应收总金额</param>
        /// <param name="OriginalRefundAmount">应退总金额</param>
        /// <param name="CurrentAdvanceAmount">预收款抵扣</param>
        /// <param name="CurrentShouldReceiveAmount">本次客户支付金额</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//提示编译器不要内联
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args,
                             CYSAREX.DWPUB.BLL.t_BigID SessionID,
                             CYSAREX.DWPUB.BLL.t_nUser LoginName,
                             CYSAREX.DWPUB.BLL.t_BigID ReceiveNo,
                             CYSAREX.DWPUB.BLL.t_nDesc ReceiveName,
                             CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID,
                             CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID,
                             CYSAREX.DWPUB.BLL.t_Amount OriginalReceiveAmount,
                             CYSAREX.DWPUB.BLL.t_Amount OriginalDiscountAmount,
                             CYSAREX.DWPUB.BLL.t_Float DiscountRate,
                             CYSAREX.DWPUB.BLL.t_BigID AccountNCodeID,
                             CYSAREX.DWPUB.BLL.t_nDesc Description,
                             CYSAREX.DWPUB.BLL.t_BigID MarkUserNCodeID,
                             CYSAREX.DWPUB.BLL.t_DTSmall BillDate,
                             CYSAREX.DWPUB.BLL.t_BigID SettlementNCodeID,
                             CYSAREX.DWPUB.BLL.t_nDesc CustomDescription,
                             CYSAREX.DWPUB.BLL.t_Status ReceiveType,
                             CYSAREX.DWPUB.BLL.t_Amount OriginalShouldReceiveAmount,
                             CYSAREX.DWPUB.BLL.t_Amount OriginalRefundAmount,
                             CYSAREX.DWPUB.BLL.t_Amount CurrentAdvanceAmount,
                             CYSAREX.DWPUB.BLL.t_Amount CurrentShouldReceiveAmount,
                             CYSAREX.DWPUB.BLL.t_Bool IsIngoreModify,
                             CYSAREX.DWPUB.BLL.t_Amount BeforeReceiveAmount,
                             CYSAREX.DWPUB.BLL.t_Amount AfterReceiveAmount)
        {
            // Filled by the shop-right query below and read only by the total-amount check.
            CYSAREX.DWPUB.BLL.t_Bool WAuthReceipt_ShopCodeView_select;
            // These three values are normalized before any .Value is read, because the sum check
            // and the IsIngoreModify test below read them.
            CurrentAdvanceAmount.IsNullToZero();
            CurrentShouldReceiveAmount.IsNullToZero();
            IsIngoreModify.IsNullToZero();

            #region 验证开票
            // Zero means the edit-lock check runs; BLLSMReceiveAmount_AutoFlow passes 1, so on
            // that path no linked production order is checked here.
            if (IsIngoreModify.Value == 0)
            {
                // Lists the detail rows of this receipt, using the login name taken from args
                // rather than the LoginName parameter.
                foreach (DataRow dr in ((DataTable)FetchDetail(mSMReceiveAmount, args, default(CYSAREX.DWPUB.BLL.t_BigID), new CYSAREX.DWPUB.BLL.t_nUser((string)GetLoginName(args)), ReceiveNo)).Rows)
                {
                    // A null OtherReceiveNo counts as 0.
                    Int64 OtherReceiveNo = dr["OtherReceiveNo"] == DBNull.Value ? 0 : Convert.ToInt64(dr["OtherReceiveNo"]);
                    // Only rows not tied to another receipt number lead to a production-order
                    // check; rows with a nonzero OtherReceiveNo are skipped.
                    if (OtherReceiveNo == 0)
                    {
                        // Throws when that order's details are in modify status 1, 2 or 3, which
                        // stops the update before the header is written.
                        VerifyHeaderIsModify(args, new CYSAREX.DWPUB.BLL.t_BigID(dr["InvoiceNo"]));
                    }
                }
            }
            #endregion

            #region 验证商铺
            IBLLSBApplicationShop appBLL = (IBLLSBApplicationShop)GetBLLObject(1010900);
            WAuthReceipt_ShopCodeView_select = default(CYSAREX.DWPUB.BLL.t_Bool);
            // The right is returned only through the out flag.
            appBLL.GetSBApplicationShopRight(args, new CYSAREX.DWPUB.BLL.t_Desc(""), out WAuthReceipt_ShopCodeView_select);
            #endregion

            #region 验证总金额
            // The balance rule applies only when the flag is exactly 1; any other value lets
            // unequal amounts through.
            if (WAuthReceipt_ShopCodeView_select.Value == 1)
            {
                // Example: a total of 1000 with advance 300 and payment 700 passes, while advance
                // 300 and payment 600 sum to 900 and throw. Both parts were normalized above, so a
                // missing advance counts as 0.
                if (OriginalReceiveAmount.Value != (CurrentAdvanceAmount.Value + CurrentShouldReceiveAmount.Value))
                    throw new Exception("[应收总金额]必须与[预收款]和[本次客户支付金额]的合计值一致！");
            }
            #endregion

            #region 添加
            // The header write is wrapped in a delegate so ExecuteInTransaction can run it; all
            // checks above run before and outside it.
            DBHelper.ExecInTransDelegate Method_1 = delegate(DALExecuteArgs transArgs)
            {
                // Every incoming value goes to the header as given; nothing here recalculates the
                // amounts.
                mSMReceiveAmount.UpdateHeader(args, SessionID, LoginName, ReceiveNo, ReceiveName,
                                        CustomerNCodeID, DepartmentNCodeID, OriginalReceiveAmount,
                                        OriginalDiscountAmount, DiscountRate, AccountNCodeID,
                                        Description, MarkUserNCodeID, BillDate, SettlementNCodeID,
                                        CustomDescription, ReceiveType, OriginalShouldReceiveAmount,
                                        OriginalRefundAmount, CurrentAdvanceAmount, CurrentShouldReceiveAmount,
                                        BeforeReceiveAmount, AfterReceiveAmount);
            };
            ExecuteInTransaction(args, Method_1);
            #endregion
        }
        #endregion

        #region 添加(第N+1次)
        /// <summary>
        /// 添加(第N+1次)
        /// </summary>
        /// <param name="args">上下文语句参数</param>
        /// <param name="SessionID">会话编号</param>
        /// <param name="CurrentShouldReceiveAmount">本次客户支付金额</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//提示编译器不要内联
        private void CheckAdvanceSufficient(DALExecuteArgs args, t_BigID SessionID, t_Amount CurrentShouldReceiveAmount)
        {
            //验证本次支付金额+客户预收余额<=预收款抵扣
            DataTable dt = (DataTable)FetchCustomer(mSMReceiveAmount, args, SessionID);
            // Only the first returned row is used; an empty result means the session has no
            // customer, and the method throws.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // A null balance or payment counts as 0.
                decimal dclCustomerAdvanceReceived = dr["CustomerAdvanceReceived"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["CustomerAdvanceReceived"]);//制单会话号最近一次客户余额
                decimal dcl2 = dr["CustomerPaymentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["CustomerPaymentAmount"]);//客户本次支付金额
                // The available advance is the latest balance minus what the customer has already
                // paid, for example 500 − 200 = 300.
                decimal dcl = dclCustomerAdvanceReceived - dcl2;
                // With 300 available, a payment of 300 passes and 350 throws, because the test is
                // strictly less-than.
                if (dcl < CurrentShouldReceiveAmount.Value)
                {
                    throw new Exception("预收金额不足，操作失败！");
                }
                // This call is reached only after the balance check has passed.
                DeductAdvance(mSMReceiveAmount, args, SessionID, CurrentShouldReceiveAmount);
            }
            else
                throw new Exception("该客户不存在，操作失败！");
        }
        #endregion

        #region 添加(第一次)
        /// <summary>
        /// 添加(第一次)
        /// </summary>
        /// <param name="args">上下文语句参数</param>
        /// <param name="SessionID">会话编号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//提示编译器不要内联
        private void CheckAdvanceCoversPayments(DALExecuteArgs args, t_BigID SessionID)
        {
            // Filled by GetSUMAdvanceAmount below.
            t_Amount CurrentAdvanceAmount = default(t_Amount);
            DataTable dt = (DataTable)FetchCustomer(mSMReceiveAmount, args, SessionID);
            // Unlike CheckAdvanceSufficient, an empty customer result is not an error here; the
            // method returns without updating anything.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                decimal dcl2 = dr["CustomerPaymentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["CustomerPaymentAmount"]);//客户本次支付金额
                // Sums the advance amounts for the session; that total is compared with the paid
                // amount and then written back.
                mSMReceiveAmount.GetSUMAdvanceAmount(args, SessionID, out CurrentAdvanceAmount);
                decimal? dclCurrentAdvanceAmount = CurrentAdvanceAmount.Value;//之前叠加的预收总金额

                // If the summed value is null, this lifted comparison is false, so no exception is
                // thrown and the update still runs. Example: a summed advance of 800 against 1000
                // paid throws, and 1000 against 1000 passes.
                if (dclCurrentAdvanceAmount < dcl2)
                    throw new Exception("预收金额小于已支付金额，操作失败！");
                //更新相加值
                UpdateCustomerAdvance(mSMReceiveAmount, args, SessionID, CurrentAdvanceAmount);
            }
        }
        #endregion

        #region 验证是否已经修改
        /// <summary>
        /// 验证是否已经修改
        /// </summary>
        /// <param name="args">上下文语句参数</param>
        /// <param name="InvoiceNo">生产单号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//提示编译器不要内联
        public void VerifyHeaderIsModify(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            // Passes a default session id, so the lookup is keyed by InvoiceNo.
            foreach (DataRow dr in ((DataTable)FetchInvoiceDetailsByInvoiceNo(mSMInvoiceDetail, args, default(t_BigID), InvoiceNo)).Rows)
            {
                // Rows without a detail id are ignored, so an order with no detail rows never
                // throws.
                if (dr["InvoiceDetailID"] != DBNull.Value)
                {
                    // A null status counts as 0 and passes; Convert.ToInt16 throws if the stored
                    // value is outside the Int16 range.
                    int ModifyStatus = dr["DetailModifyStatus"] == DBNull.Value ? 0 : Convert.ToInt16(dr["DetailModifyStatus"]);
                    // DBNull.ToString yields an empty string, and TrimEnd with an empty array
                    // strips trailing white space, so the message shows the brand without padding.
                    string ShopList = dr["CustomBrand"].ToString().TrimEnd(new char[0]);
                    // Statuses 1, 2 and 3 all raise the same message; any other value, including
                    // 0, lets the loop go on to the next detail.
                    if (ModifyStatus == 1)
                        throw new Exception("生产单[" + ShopList + "]正处于改单状态，本次操作无效！");
                    if (ModifyStatus == 2)
                        throw new Exception("生产单[" + ShopList + "]正处于改单状态，本次操作无效！");
                    if (ModifyStatus == 3)
                        throw new Exception("生产单[" + ShopList + "]正处于改单状态，本次操作无效！");
                }
            }
        }
        #endregion

        #region 制单
        /// <summary>
        /// 制单
        /// </summary>
        /// <param name="args">上下文语句参数</param>
        /// <param name="mInvoiceNo">发票执行单号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//提示编译器不要内联
        private void SaveInvoiceHeader(DALExecuteArgs args, t_BigID mInvoiceNo)
        {
            t_Bool IsMakeBill;
            // Runs first because it produces the IsMakeBill flag that the next call consumes.
            CompletionUpdater.RefreshInvoiceCompletion(args, mInvoiceNo, out IsMakeBill);
            // Applies that completion flag to the invoice header with the same order number.
            AutoCompleteInvoiceHeader(mSMInvoiceHeader, args, mInvoiceNo, IsMakeBill);
        }
        #endregion

        #region 添加(付款方案)
        /// <summary>
        /// 添加(付款方案)
        /// </summary>
        /// <param name="args">上下文语句参数</param>
        /// <param name="SessionID">会话编号</param>
        /// <param name="LoginName">登录员工</param>
        /// <param name="ReceiveNo">收款单号</param>
        /// <param name="ReceiveName">收款单名称</param>
        /// <param name="CustomerNCodeID">客户Code</param>
        /// <param name="OriginalReceiveAmount">客户应有全款</param>
        /// <param name="OriginalDiscountAmount">让利金额</param>
        /// <param name="DiscountRate">让利比例</param>
        /// <param name="AccountNCodeID">多账户Code</param>
        /// <param name="MarkUserNCodeID">制单员工</param>
        /// <param name="Description">摘要</param>
        /// <param name="BillDate">制单日期</param>
        /// <param name="SettlementNCodeID">结算方式Code</param>
        /// <param name="CustomDescription">自定义摘要</param>
        /// <param name="CurrentAdvanceAmount">预收款抵扣</param>
        /// <param name="CurrentShouldReceiveAmount">本次客户支付金额</param>
        /// <param name="OriginalShouldReceiveAmount">应收总金额</param>
        /// <param name="OriginalRefundAmount">应退总金额</param>
        /// <param name="ReceiveType">收款类型</param>
        /// <param name="BeforeReceiveAmount">收款前欠款</param>
        /// <param name="AfterReceiveAmount">收款后欠款</param>
        /// <param name="IsWebOrder">是否保证金充值</param>
        /// <param name="InvoiceNoStr">保证金充值生产单</param>
        [MethodImpl(MethodImplOptions.NoInlining)]//提示编译器不要内联
        public void BLLSMReceiveAmount_AutoFlow(ZENROVIO.DALProfile.DALExecuteArgs args,
                                                CYSAREX.DWPUB.BLL.t_BigID SessionID,
                                                CYSAREX.DWPUB.BLL.t_nUser LoginName,
                                                out CYSAREX.DWPUB.BLL.t_BigID ReceiveNo,
                                                out CYSAREX.DWPUB.BLL.t_nDesc ReceiveName,
                                                CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID,
                                                CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID,
                                                CYSAREX.DWPUB.BLL.t_Amount OriginalReceiveAmount,
                                                CYSAREX.DWPUB.BLL.t_Amount OriginalDiscountAmount,
                                                CYSAREX.DWPUB.BLL.t_Float DiscountRate,
                                                CYSAREX.DWPUB.BLL.t_BigID AccountNCodeID,
                                                CYSAREX.DWPUB.BLL.t_nDesc Description,
                                                CYSAREX.DWPUB.BLL.t_BigID MarkUserNCodeID,
                                                CYSAREX.DWPUB.BLL.t_DTSmall BillDate,
                                                CYSAREX.DWPUB.BLL.t_BigID SettlementNCodeID,
                                                CYSAREX.DWPUB.BLL.t_nDesc CustomDescription,
                                                CYSAREX.DWPUB.BLL.t_Amount CurrentAdvanceAmount,
                                                CYSAREX.DWPUB.BLL.t_Amount CurrentShouldReceiveAmount,
                                                ref CYSAREX.DWPUB.BLL.t_Amount OriginalShouldReceiveAmount,
                                                ref CYSAREX.DWPUB.BLL.t_Amount OriginalRefundAmount,
                                                CYSAREX.DWPUB.BLL.t_Status ReceiveType,
                                                CYSAREX.DWPUB.BLL.t_Amount BeforeReceiveAmount,
                                                CYSAREX.DWPUB.BLL.t_Amount AfterReceiveAmount,
                                                CYSAREX.DWPUB.BLL.t_Bool IsWebOrder,
                                                CYSAREX.DWPUB.BLL.t_BigDesc InvoiceNoStr)
        {
            #region 验证
            // A null flag is treated as 0, a normal order. A nonzero value marks a deposit
            // recharge: it skips the permission check and selects the other advance check inside
            // the transaction.
            IsWebOrder.IsNullToZero();
            if (!Convert.ToBoolean(IsWebOrder.Value))
            {
                //经办单位权限
                VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), CustomerNCodeID, new t_Status((byte)4));
            }
            // Normalized before the delegate runs, so the CurrentAdvanceAmount.Value > 0 test and
            // the sum check inside Update read set values.
            CurrentAdvanceAmount.IsNullToZero();
            CurrentShouldReceiveAmount.IsNullToZero();
            #endregion

            // Out parameters must be assigned on every path, including when ReceiveType is not 2.
            ReceiveNo = default(CYSAREX.DWPUB.BLL.t_BigID);
            ReceiveName = default(CYSAREX.DWPUB.BLL.t_nDesc);
            CYSAREX.DWPUB.BLL.t_BigID mReceiveNo = default(CYSAREX.DWPUB.BLL.t_BigID);
            CYSAREX.DWPUB.BLL.t_nDesc mReceiveName = default(CYSAREX.DWPUB.BLL.t_nDesc);
            // Working copies of the ref amounts; they go to Update and are copied back into the
            // caller's values only after the transaction call returns.
            CYSAREX.DWPUB.BLL.t_Amount mOriginalShouldReceiveAmount = new CYSAREX.DWPUB.BLL.t_Amount(OriginalShouldReceiveAmount.Value);
            CYSAREX.DWPUB.BLL.t_Amount mOriginalRefundAmount = new CYSAREX.DWPUB.BLL.t_Amount(OriginalRefundAmount.Value);

            // The same form id is used for GetBillClass and for Verify_New below.
            CYSAREX.DWPUB.BLL.t_ID FormID = new CYSAREX.DWPUB.BLL.t_ID(8);
            DataTable dt1 = (DataTable)GetBillClass(billCoding, args, FormID);
            // Wraps the bill-class table so it can be handed to Verify_New.
            CYSAREX.DWPUB.BLL.t_Table Form = new CYSAREX.DWPUB.BLL.t_Table(dt1);

            #region 添加
            // Only receive type 2 writes anything; for other types the method only returns the
            // number and name it holds.
            if (ReceiveType.Value == 2)
            {
                CYSAREX.DWPUB.BLL.t_ID mCodingID = default(CYSAREX.DWPUB.BLL.t_ID);
                // Fills mReceiveName by ref with the bill name; mCodingID comes back as an out
                // value and is not read afterwards.
                billCoding.Verify_New(args, new CYSAREX.DWPUB.BLL.t_ID(8), BillDate, Form, ref mReceiveName, out mCodingID);

                // Update and the advance checks share this delegate, so an exception from any
                // check surfaces from ExecuteInTransaction after the header write has already been
                // issued in it.
                DBHelper.ExecInTransDelegate Method_1 = delegate(DALExecuteArgs transArgs)
                {
                    // Passes 1 for IsIngoreModify, which skips Update's production-order modify
                    // check on this path. Update still enforces the total-amount rule when the
                    // shop flag is 1.
                    Update(args,
                        SessionID,
                        LoginName,
                        mReceiveNo,
                        mReceiveName,
                        CustomerNCodeID,
                        DepartmentNCodeID,
                        OriginalReceiveAmount,
                        OriginalDiscountAmount,
                        DiscountRate,
                        AccountNCodeID,
                        Description,
                        MarkUserNCodeID,
                        BillDate,
                        SettlementNCodeID,
                        CustomDescription,
                        ReceiveType,
                        mOriginalShouldReceiveAmount,
                        mOriginalRefundAmount,
                        CurrentAdvanceAmount,
                        CurrentShouldReceiveAmount,
                        1,
                        BeforeReceiveAmount,
                        AfterReceiveAmount);
                    // Normal orders touch the advance only when an advance deduction above 0 was
                    // entered. Deposit recharges always run the header completion and the
                    // sufficiency check.
                    if (!Convert.ToBoolean(IsWebOrder.Value))
                    {
                        //正常开票客户预收更新
                        if (CurrentAdvanceAmount.Value > 0)
                        {
                            //验证客户预收余额
                            CheckAdvanceCoversPayments(args, SessionID);
                        }
                    }
                    else
                    {
                        //保证金开票客户预收更新
                        SaveInvoiceHeader(args, new t_BigID(InvoiceNoStr.Value));
                        // Runs after SaveInvoiceHeader, so the invoice header completion has
                        // already been issued when an insufficient advance throws.
                        CheckAdvanceSufficient(args, SessionID, CurrentShouldReceiveAmount);
                    }
                };
                ExecuteInTransaction(args, Method_1);

                // Copies the working amounts back into the ref parameters; these lines run only on
                // the type-2 path, once the transaction call returns without throwing.
                OriginalShouldReceiveAmount.SetValueWithObject((object)mOriginalShouldReceiveAmount.Value);
                OriginalRefundAmount.SetValueWithObject((object)mOriginalRefundAmount.Value);
            }
            // Returns mReceiveNo and mReceiveName as they stand after the add. ReceiveName carries
            // the name from Verify_New only when the type is 2.
            ReceiveNo.SetValueWithObject((object)mReceiveNo.Value);
            ReceiveName.SetValueWithObject((object)mReceiveName.Value);
            #endregion
        }
        #endregion
    }
}
