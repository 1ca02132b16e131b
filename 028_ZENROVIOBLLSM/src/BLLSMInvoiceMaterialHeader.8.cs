/*
 * Generates material-sale bill codes and moves an invoice header through four states: allow
 * production, revoke production, complete, and un-complete. Each public operation loads the header
 * row by invoice number through mSMInvoiceHeader and checks the current user's permission for the
 * invoice's customer. It then turns nullable status columns into integers that default to 0,
 * rejects invalid states by throwing, and writes the new state. The header table is disposed in a
 * finally block, and only after that does each operation call
 * mBLLAutoFlesh.BLLAutoFlesh_AddProduceByInvoiceNo. That call also runs when no header row was
 * found, but not when a check throws. GenerateBillNumber fills an empty code from the bill date
 * and a probed sequence number.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using System.Data;

using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        #region ===============================    公共成员    ========================================

        #region  ===================  单号生成函数  ==================

        /// <summary>
        /// GenerateBillNumber
        /// </summary>
        private void GenerateBillNumber(DALExecuteArgs args, ref t_nDesc InvoiceCode, t_Table SM_InvoiceHeader)
        {
            // Generation only happens when the incoming code is empty; a code the caller already
            // supplied is kept unchanged.
            if (InvoiceCode.Value != "")
            {
                return;
            }

            string sprefix = "";
            DataTable table = SM_InvoiceHeader.Value;
            String sdate;
            t_DTSmall lt_Date;

            // Reads BillDate from the first row, so the header table must contain at least one row
            // whose BillDate converts to a date; otherwise the row index or the conversion throws.
            lt_Date = new t_DTSmall(table.Rows[0]["BillDate"]);
            DateTime billDate = Convert.ToDateTime(table.Rows[0]["BillDate"]);

            sdate = billDate.ToString("yyMMdd");
            // The "yyMMdd" format gives six digits (two-digit year, month, day), so the prefix is
            // always "W" followed by those six digits, seven characters in all.
            sprefix = "W" + sdate;

            t_Desc lt_Code = default(t_Desc);
            t_ID lt_MaxID = default(t_ID);
            // The data layer supplies a starting sequence number for this prefix and date; the
            // loop below treats it only as a first candidate, not as a guaranteed free number.
            mSMInvoiceHeader.SMInvoiceHeader_GetMaxID4eMaterialSell(args, new t_Desc(sprefix), lt_Date, out lt_MaxID);

            // Probes candidate codes until VerifyInvoiceName finds no existing row, adding 1 each
            // time. Single-digit numbers get a leading zero, so 7 becomes prefix_07 while 123
            // stays prefix_123. Example: if prefix_07 exists and prefix_08 does not, the code
            // becomes prefix_08. The loop has no upper bound and ends only when a free code is
            // found.
            while (true)
            {
                string sno = lt_MaxID.Value.ToString();
                if (sno.Length == 1)
                {
                    sno = "0" + sno;
                }
                lt_Code.Value = sprefix + "_" + sno;

                // The verification result is cast to DataTable, so that method must return a
                // DataTable here or the cast throws.
                if (((DataTable)VerifyInvoiceName(mSMInvoiceHeader, args, lt_Code)).Rows.Count <= 0)
                {
                    break;
                }
                lt_MaxID.Value = lt_MaxID.Value + 1;
            }
            // The result reaches the caller through the ref parameter; nothing is returned.
            InvoiceCode.Value = lt_Code.Value;
        }
        #endregion
        #endregion

        #region 操作方法

        #region  磅码业务操作

        #region 磅码单-允许生产
        /// <summary>
        /// 磅码单-允许生产
        /// </summary>
        public void SMInvoiceMaterialHeader_AllowInStock(DALExecuteArgs args,
                                     t_BigID SessionID,
                                     t_BigID InvoiceNo)
        {
            // Declared outside the try so the finally block can dispose it; the null check covers
            // a data-layer exception thrown before the assignment.
            DataTable SM_InvoiceHeaderRow = null;
            try
            {
                int IsApprove;
                int IsAllowProduce;
                int PriceSelect;
                int BillVersionDone;

                SM_InvoiceHeaderRow = mSMInvoiceHeader.SMInvoiceHeader_GetInfoRowBySMInvoiceNo(args, InvoiceNo);
                // When no header exists for InvoiceNo, nothing is checked or updated, yet the
                // auto-scheduling call after the finally block still runs.
                if (SM_InvoiceHeaderRow.Rows.Count > 0)
                {
                    //检查用户订单权限
                    t_nUser user = new t_nUser(Funs.SysUserCode(args));
                    t_BigID customerId = new t_BigID(SM_InvoiceHeaderRow.Rows[0]["CustomerNCodeID"]);
                    // The customer permission check, with status 4, comes before any status is
                    // read or changed.
                    mSBPermissionCustomerData.DataCustomerPermission_PostPermission_ByUser(args, user, customerId, new t_Status(4));

                    //审核状态
                    if (SM_InvoiceHeaderRow.Rows[0]["ApproveStatus"] == DBNull.Value || SM_InvoiceHeaderRow.Rows[0]["ApproveStatus"].ToString().TrimEnd() == "")
                    {
                        IsApprove = 0;
                    }
                    else
                    {
                        IsApprove = int.Parse(SM_InvoiceHeaderRow.Rows[0]["ApproveStatus"].ToString().TrimEnd());
                    }

                    //磅码版本确认
                    if (SM_InvoiceHeaderRow.Rows[0]["BillVersionDone"] == DBNull.Value || SM_InvoiceHeaderRow.Rows[0]["BillVersionDone"].ToString().TrimEnd() == "")
                    {
                        BillVersionDone = 0;
                    }
                    else
                    {
                        BillVersionDone = int.Parse(SM_InvoiceHeaderRow.Rows[0]["BillVersionDone"].ToString().TrimEnd());
                    }

                    //允许生产状态
                    if (SM_InvoiceHeaderRow.Rows[0]["IsAllowProduce"] == DBNull.Value || SM_InvoiceHeaderRow.Rows[0]["IsAllowProduce"].ToString().TrimEnd() == "")
                    {
                        IsAllowProduce = 0;
                    }
                    else
                    {
                        IsAllowProduce = int.Parse(SM_InvoiceHeaderRow.Rows[0]["IsAllowProduce"].ToString().TrimEnd());
                    }

                    //收款状态
                    int GatheringStatus = SM_InvoiceHeaderRow.Rows[0]["GatheringStatus"] != DBNull.Value ? Convert.ToInt32(SM_InvoiceHeaderRow.Rows[0]["GatheringStatus"]) : 0;

                    // PreferenceBill is read into PriceSelect; the checks below accept only the
                    // value 4.
                    if (SM_InvoiceHeaderRow.Rows[0]["PreferenceBill"] == DBNull.Value || SM_InvoiceHeaderRow.Rows[0]["PreferenceBill"].ToString().TrimEnd() == "")
                    {
                        PriceSelect = 0;
                    }
                    else
                    {
                        PriceSelect = int.Parse(SM_InvoiceHeaderRow.Rows[0]["PreferenceBill"].ToString().TrimEnd());
                    }

                    // The checks run in a fixed order: bill version notice done (1), approved (2),
                    // PreferenceBill 4, and production not yet allowed (0). The first one that
                    // fails decides the message. Example: BillVersionDone 1, ApproveStatus 2,
                    // PreferenceBill 4 and IsAllowProduce 1 pass the first three checks and fail
                    // on the last.
                    if (BillVersionDone != 1)
                    {
                        throw new Exception("该订单并未磅码通知，无法允许生产！");
                    }
                    if (IsApprove != 2)
                    {
                        throw new Exception("该订单并未磅码确认，无法允许生产！");
                    }
                    if (PriceSelect != 4)
                    {
                        throw new Exception("该订单不是生产订单，无法允许生产！");
                    }
                    if (IsAllowProduce != 0)
                    {
                        throw new Exception("该订单已经允许生产，无需再次允许生产！");
                    }

                    // Stamps the current time from Funs.DateTimeNow as the allow time.
                    mSMInvoiceHeader.SMInvoiceHeader_AllowProduce(args, SessionID, InvoiceNo, new t_DTSmall(Funs.DateTimeNow));
                }
            }
            finally
            {
                if (SM_InvoiceHeaderRow != null)
                    SM_InvoiceHeaderRow.Dispose();
            }

            //调用自动排产功能
            mBLLAutoFlesh.BLLAutoFlesh_AddProduceByInvoiceNo(args, InvoiceNo, default(t_BigID), new t_Status(0));
        }
        #endregion

        #region 磅码单-取消允许生产
        /// <summary>
        /// 磅码单-取消允许生产
        /// </summary>
        public void SMInvoiceMaterialHeader_UnAllowInStock(DALExecuteArgs args,
                                     t_BigID SessionID,
                                     t_BigID InvoiceNo)
        {
            //已生成入库单的订单不能取消允许生产
            if (mSMInvoiceHeader.SMInvoiceHeader_GetAllInfoBalanceEndByInvoiceNo(args, InvoiceNo))
            {
                // This stock-in check runs before the header is loaded, so such an invoice is
                // rejected before the customer permission check takes place.
                throw new Exception("该型材销售单已生成入库单,不能取消允许生产.");
            }

            DataTable SM_InvoiceHeaderRow = null;
            try
            {
                SM_InvoiceHeaderRow = mSMInvoiceHeader.SMInvoiceHeader_GetInfoRowBySMInvoiceNo(args, InvoiceNo);
                if (SM_InvoiceHeaderRow.Rows.Count > 0)
                {
                    //检查用户订单权限
                    t_nUser user = new t_nUser(Funs.SysUserCode(args));
                    t_BigID customerId = new t_BigID(SM_InvoiceHeaderRow.Rows[0]["CustomerNCodeID"]);
                    mSBPermissionCustomerData.DataCustomerPermission_PostPermission_ByUser(args, user, customerId, new t_Status(4));

                    // Uses the same null-or-blank-means-0 rule as the allow path, written as a
                    // conditional expression.
                    int IsApprove = SM_InvoiceHeaderRow.Rows[0]["ApproveStatus"] != DBNull.Value && SM_InvoiceHeaderRow.Rows[0]["ApproveStatus"].ToString().TrimEnd() != "" ? int.Parse(SM_InvoiceHeaderRow.Rows[0]["ApproveStatus"].ToString().TrimEnd()) : 0;

                    int IsIsAllowProduce = SM_InvoiceHeaderRow.Rows[0]["IsAllowProduce"] != DBNull.Value && SM_InvoiceHeaderRow.Rows[0]["IsAllowProduce"].ToString().TrimEnd() != "" ? int.Parse(SM_InvoiceHeaderRow.Rows[0]["IsAllowProduce"].ToString().TrimEnd()) : 0;

                    int BillVersionDone;
                    if (SM_InvoiceHeaderRow.Rows[0]["BillVersionDone"] == DBNull.Value || SM_InvoiceHeaderRow.Rows[0]["BillVersionDone"].ToString().TrimEnd() == "")
                    {
                        BillVersionDone = 0;
                    }
                    else
                    {
                        BillVersionDone = int.Parse(SM_InvoiceHeaderRow.Rows[0]["BillVersionDone"].ToString().TrimEnd());
                    }

                    // Unlike the allow path, there is no PreferenceBill check. The invoice needs
                    // version notice 1 and approval 2, and any non-zero IsAllowProduce counts as
                    // allowed.
                    if (BillVersionDone != 1)
                    {
                        throw new Exception("该订单并未磅码通知，无法反允许生产！");
                    }
                    if (IsApprove != 2)
                    {
                        throw new Exception("该订单并未磅码确认，无法反允许生产！");
                    }
                    if (IsIsAllowProduce == 0)
                    {
                        throw new Exception("该订单并不处于允许生产状态，无法进行反允许生产操作！");
                    }

                    // Clears the allowed state; the scheduling call below then runs with the same
                    // arguments as in the allow path.
                    mSMInvoiceHeader.SMInvoiceHeader_UnAllowProduce(args, SessionID, InvoiceNo);
                }
            }
            finally
            {
                if (SM_InvoiceHeaderRow != null)
                    SM_InvoiceHeaderRow.Dispose();
            }

            mBLLAutoFlesh.BLLAutoFlesh_AddProduceByInvoiceNo(args, InvoiceNo, default(t_BigID), new t_Status(0));
        }
        #endregion

        #region 磅码单-结束订单
        /// <summary>
        /// 结束订单
        /// </summary>
        public void SMInvoiceMaterialHeader_Complete(DALExecuteArgs args,
                                     t_BigID SessionID,
                                     t_BigID InvoiceNo)
        {

            DataTable SM_InvoiceHeaderRow = null;
            try
            {
                SM_InvoiceHeaderRow = mSMInvoiceHeader.SMInvoiceHeader_GetInfoRowBySMInvoiceNo(args, InvoiceNo);
                if (SM_InvoiceHeaderRow.Rows.Count > 0)
                {
                    int IsCompleted;

                    //检查用户订单权限
                    t_nUser user = new t_nUser(Funs.SysUserCode(args));
                    DataRow dr = SM_InvoiceHeaderRow.Rows[0];
                    t_BigID customerId = new t_BigID(dr["CustomerNCodeID"]);
                    mSBPermissionCustomerData.DataCustomerPermission_PostPermission_ByUser(args, user, customerId, new t_Status(4));

                    // A null IsCompleted counts as 0. Convert.ToInt32 is used instead of
                    // int.Parse, so a boolean column value of true converts to 1. Any non-zero
                    // value means the invoice is already completed and is rejected.
                    if (dr["IsCompleted"] == DBNull.Value)
                    {
                        IsCompleted = 0;
                    }
                    else
                    {
                        IsCompleted = Convert.ToInt32(dr["IsCompleted"]);
                    }

                    if (IsCompleted != 0)
                    {
                        throw new Exception("该订单已结单，无法再次结单。");
                    }

                    // Sets the completed flag through t_Bool(1); the same update with t_Bool(0)
                    // reverses it in the un-complete path.
                    mSMInvoiceHeader.SMInvoiceHeader_UpdateCompleted(args, InvoiceNo, new t_Bool(1));
                }
            }
            finally
            {
                if (SM_InvoiceHeaderRow != null)
                    SM_InvoiceHeaderRow.Dispose();
            }

            mBLLAutoFlesh.BLLAutoFlesh_AddProduceByInvoiceNo(args, InvoiceNo, default(t_BigID), new t_Status(0));
        }
        #endregion

        #region 磅码单-反结单
        /// <summary>
        /// 反结单
        /// </summary>
        public void SMInvoiceMaterialHeader_UnComplete(DALExecuteArgs args,
                                     t_BigID SessionID,
                                     t_BigID InvoiceNo)
        {
            DataTable table = null;
            try
            {
                //订单状态
                int IsCompleted;
                int ApproveStatus;
                int IsClearZero;
                int InvoiceDispatchStatus;
                int IsAllowOutStock;
                int BillVersionDone;
                int GatheringStatus;
                long RefundStatus;
                decimal PaymentAmount;
                decimal RefundAmount;
                // All status values below come from this single header row, read once before any
                // check runs.
                table = mSMInvoiceHeader.SMInvoiceHeader_GetInfoRowBySMInvoiceNo(args, InvoiceNo);

                if (table.Rows.Count > 0)
                {
                    DataRow SM_InvoiceHeaderTable;

                    SM_InvoiceHeaderTable = table.Rows[0];

                    //检查用户订单权限
                    t_nUser user = new t_nUser(Funs.SysUserCode(args));
                    t_BigID customerId = new t_BigID(SM_InvoiceHeaderTable["CustomerNCodeID"]);
                    mSBPermissionCustomerData.DataCustomerPermission_PostPermission_ByUser(args, user, customerId, new t_Status(4));

                    //订单的结单状态
                    IsCompleted = SM_InvoiceHeaderTable["IsCompleted"] != DBNull.Value ? Convert.ToInt32(SM_InvoiceHeaderTable["IsCompleted"]) : 0;

                    // IsClearZero holds PreferenceBill. The value 21 selects the refund-oriented
                    // checks further down, and any other value selects the shipping check.
                    IsClearZero = SM_InvoiceHeaderTable["PreferenceBill"] == DBNull.Value ? 0 : Convert.ToInt32(SM_InvoiceHeaderTable["PreferenceBill"]);

                    //订单是否允许出库
                    IsAllowOutStock = SM_InvoiceHeaderTable["IsAllowOutStock"] != DBNull.Value && SM_InvoiceHeaderTable["IsAllowOutStock"].ToString().TrimEnd() != "" ? int.Parse(SM_InvoiceHeaderTable["IsAllowOutStock"].ToString().TrimEnd()) : 0;

                    //订单的审核状态
                    ApproveStatus = SM_InvoiceHeaderTable["ApproveStatus"] != DBNull.Value && SM_InvoiceHeaderTable["ApproveStatus"].ToString().TrimEnd() != "" ? int.Parse(SM_InvoiceHeaderTable["ApproveStatus"].ToString().TrimEnd()) : 0;

                    //磅码的金额情况
                    PaymentAmount = SM_InvoiceHeaderTable["OriginalInvoiceAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(SM_InvoiceHeaderTable["OriginalInvoiceAmount"]);

                    //收款的金额情况
                    RefundAmount = SM_InvoiceHeaderTable["OriginalPaymentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(SM_InvoiceHeaderTable["OriginalPaymentAmount"]);//已收款额

                    //订单的发票发车情况
                    InvoiceDispatchStatus = SM_InvoiceHeaderTable["InvoiceDispatchStatus"] != DBNull.Value ? Convert.ToInt32(SM_InvoiceHeaderTable["InvoiceDispatchStatus"]) : 0;

                    //订单的磅码版本情况    
                    if (SM_InvoiceHeaderTable["BillVersionDone"] == DBNull.Value || SM_InvoiceHeaderTable["BillVersionDone"].ToString().TrimEnd() == "")
                    {
                        BillVersionDone = 0;
                    }
                    else
                    {
                        BillVersionDone = int.Parse(SM_InvoiceHeaderTable["BillVersionDone"].ToString().TrimEnd());
                    }

                    //订单的收款情况
                    if (SM_InvoiceHeaderTable["GatheringStatus"] == DBNull.Value)
                    {
                        GatheringStatus = 0;
                    }
                    else
                    {
                        GatheringStatus = Convert.ToInt32(SM_InvoiceHeaderTable["GatheringStatus"]);
                    }

                    //订单的预收款情况
                    RefundStatus = SM_InvoiceHeaderTable["ReceiveNo"] == DBNull.Value ? -1 : Convert.ToInt64(SM_InvoiceHeaderTable["ReceiveNo"]); // 收单内码 -1-没有预收款

                    // Only exactly 1 counts as completed here, so values such as 0 or 2 are both
                    // rejected.
                    if (IsCompleted != 1)
                    {
                        throw new Exception("该订单并未结单，无法反结单！");
                    }

                    // For bills other than 21, un-completing is refused only when all four
                    // conditions hold: approved 2, gathering 2, outbound allowed 1 and dispatch 2.
                    // Example: the same row with InvoiceDispatchStatus 1 passes.
                    if (IsClearZero != 21 && ApproveStatus == 2 && GatheringStatus == 2 && IsAllowOutStock == 1 && InvoiceDispatchStatus == 2)
                    {
                        throw new Exception("该订单已磅码确认、完款和允许发货而且已完全出库，无法反结单！");
                    }

                    // Applies only to approved bills of type 21. An invoice amount of 500 with 500
                    // received is rejected, while 500 with 300 received passes. An invoice amount
                    // of 0 never triggers the first check. Any non-null ReceiveNo is rejected.
                    if (IsClearZero == 21 && ApproveStatus == 2)
                    {
                        //订单的付款情况
                        if (PaymentAmount != 0 && PaymentAmount <= RefundAmount)
                        {
                            throw new Exception("该订单已磅码确认而且已完全退款，无法反结单！");
                        }
                        if (RefundStatus != -1)
                        {
                            throw new Exception("该订单已磅码确认而且已转预收款，无法反结单！");
                        }
                    }
                    // Reaching this line means every applicable check passed; the completed flag
                    // is cleared.
                    mSMInvoiceHeader.SMInvoiceHeader_UpdateCompleted(args, InvoiceNo, new t_Bool(0));
                }
            }
            finally
            {
                if (table != null)
                    table.Dispose();
            }

            // Runs after the table is disposed, including when the header row was not found, but
            // not after a rejection.
            mBLLAutoFlesh.BLLAutoFlesh_AddProduceByInvoiceNo(args, InvoiceNo, default(t_BigID), new t_Status(0));
        }
        #endregion
        #endregion

        #endregion
    }
}
