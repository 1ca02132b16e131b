/*
 * Reverses the approval of a stock bill, and confirms unit prices on one.
 * IMStockBillHeader_UnApprove reads the bill's header row and runs a chain of guard checks:
 * summary-bill origin, linked invoice headers for some bill classes, the fiscal period, payments,
 * settlement, price confirmation, receivable records and the period's closing status. It then
 * calls BillUnApproveVerify and hands the actual reversal to StockBillInvoker.RunUnApprove through
 * ExecInTrans. Every guard throws before the transactional step is started. ApprovePrice checks
 * approval, completion and earlier confirmation on the header row before delegating to
 * ApprovePrice2.
 */
namespace ZENROVIO.BLLIM
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IBLLIM;
    using CYSAREX.DWPUB.BLL;

    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void IMStockBillHeader_UnApprove(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_BigID StockBillNo)
        {
            // The invoker carries the bill id, bill class and optional order table into
            // RunUnApprove, so all three must be set before the delegate is built.
            StockBillInvoker invoker = new StockBillInvoker();
            invoker.Owner = this;
            invoker.BillId = StockBillNo;
            CYSAREX.DWPUB.BLL.t_BigID warehouseNCodeID = default(CYSAREX.DWPUB.BLL.t_BigID);
            CYSAREX.DWPUB.BLL.t_BigID customerNCodeID = default(CYSAREX.DWPUB.BLL.t_BigID);
            CYSAREX.DWPUB.BLL.t_Status isRedBill = default(CYSAREX.DWPUB.BLL.t_Status);
            // StatusValue receives BDBillClassID from the header row; it keeps its default when no
            // row is returned.
            invoker.StatusValue = default(CYSAREX.DWPUB.BLL.t_ID);
            CYSAREX.DWPUB.BLL.t_DTSmall BillDate = default(CYSAREX.DWPUB.BLL.t_DTSmall);
            // These three flags start at 0, so a null column or a missing row does not trip the
            // settlement or price-confirmation guards.
            CYSAREX.DWPUB.BLL.t_Bool isBalanced = new CYSAREX.DWPUB.BLL.t_Bool(new byte?(0));
            CYSAREX.DWPUB.BLL.t_Status balanceStatus = new CYSAREX.DWPUB.BLL.t_Status(new byte?(0));
            CYSAREX.DWPUB.BLL.t_Bool isApprovePrice = new CYSAREX.DWPUB.BLL.t_Bool(new byte?(0));
            decimal payTotalAmount = 0M;
            CYSAREX.DWPUB.BLL.t_Bool billVersionDone = default(CYSAREX.DWPUB.BLL.t_Bool);
            CYSAREX.DWPUB.BLL.t_Status approveStatus = default(CYSAREX.DWPUB.BLL.t_Status);
            CYSAREX.DWPUB.BLL.t_Bool isCompleted = default(CYSAREX.DWPUB.BLL.t_Bool);
            CYSAREX.DWPUB.BLL.t_Bool isCanceled = default(CYSAREX.DWPUB.BLL.t_Bool);
            CYSAREX.DWPUB.BLL.t_nUser user = new CYSAREX.DWPUB.BLL.t_nUser((string)GetLoginName(args));

            // Only the first returned row is read. The finally block disposes the table even when
            // a guard inside the try throws.
            DataTable table = (DataTable)GetStockBillHeader2(this.mIMStockBillHeader, args, invoker.BillId);
            try
            {
                if (table.Rows.Count > 0)
                {
                    DataRow bill = table.Rows[0];
                    invoker.StatusValue.Value = Convert.ToInt32(bill["BDBillClassID"]);
                    isRedBill.Value = Convert.ToByte(Convert.ToInt16(bill["IsRedBill"]));
                    // CustomerNCodeID may be null and then stays at its default; WarehouseNCodeID
                    // and BillDate are converted with no null check.
                    if (bill["CustomerNCodeID"] != DBNull.Value)
                    {
                        customerNCodeID.Value = Convert.ToInt64(bill["CustomerNCodeID"]);
                    }
                    warehouseNCodeID.Value = Convert.ToInt64(bill["WarehouseNCodeID"]);
                    BillDate.Value = Convert.ToDateTime(bill["BillDate"]);
                    // A null flag maps to 0. For example, IsBalanced null with BalanceStatus 1
                    // still blocks the un-approval, because the check tests either flag.
                    isBalanced.Value = bill["IsBalanced"] == DBNull.Value ? (byte)0 : Convert.ToByte(bill["IsBalanced"]);
                    balanceStatus.Value = bill["BalanceStatus"] == DBNull.Value ? (byte)0 : Convert.ToByte(bill["BalanceStatus"]);
                    payTotalAmount = bill["AddPaymentTotalAmount"] == DBNull.Value ? 0M : Convert.ToDecimal(bill["AddPaymentTotalAmount"]);
                    // IsApprovePrice is converted directly, so a null value here makes
                    // Convert.ToByte throw.
                    isApprovePrice = new CYSAREX.DWPUB.BLL.t_Bool(new byte?(Convert.ToByte(bill["IsApprovePrice"])));
                    // These four values are assigned only when the column is non-null, and are
                    // later handed to BillUnApproveVerify.
                    if (bill["BillVersionDone"] != DBNull.Value)
                    {
                        billVersionDone.SetValueWithObject(bill["BillVersionDone"]);
                    }
                    if (bill["ApproveStatus"] != DBNull.Value)
                    {
                        approveStatus.SetValueWithObject(bill["ApproveStatus"]);
                    }
                    if (bill["IsCompleted"] != DBNull.Value)
                    {
                        isCompleted.SetValueWithObject(bill["IsCompleted"]);
                    }
                    if (bill["IsCanceled"] != DBNull.Value)
                    {
                        isCanceled.SetValueWithObject(bill["IsCanceled"]);
                    }
                    // A bill carrying a TicketHeaderID was produced from a summary bill and can
                    // never be un-approved here.
                    if (bill["TicketHeaderID"] != DBNull.Value)
                    {
                        throw new Exception("此单据由汇总单[" + bill["TicketHeaderID"].ToString() + "]生成,不允许反审核");
                    }
                }
            }
            finally
            {
                if (table != null)
                {
                    table.Dispose();
                }
            }

            // Linked invoice headers are inspected only for these two bill classes.
            if (invoker.StatusValue.Value == 121 || invoker.StatusValue.Value == 101)
            {
                DataTable returnTable = (DataTable)GetSmInvoiceHeaderInfo(this.mIMStockBillHeader, args, invoker.BillId);
                try
                {
                    foreach (DataRow row in returnTable.Rows)
                    {
                        int preferenceBill = row["PreferenceBill"] == DBNull.Value ? 0 : Convert.ToInt32(row["PreferenceBill"]);
                        int invoiceHeaderType = row["InvoiceHeaderType"] == DBNull.Value ? 0 : Convert.ToInt32(row["InvoiceHeaderType"]);
                        int rowApproveStatus = row["ApproveStatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["ApproveStatus"]);
                        // All three values must match for the block to apply. Type 1 with
                        // preference 4 and status 2 throws, while the same row with status 1
                        // passes.
                        if (invoiceHeaderType == 1 && preferenceBill == 4 && rowApproveStatus == 2)
                        {
                            throw new Exception("该库存单关联的型材销售单已磅码确认，无法执行反审核操作！请先反磅码通知相应单据后再操作。");
                        }
                    }
                }
                finally
                {
                    if (returnTable != null)
                    {
                        returnTable.Dispose();
                    }
                }
            }

            // The fiscal-year restriction runs first, ahead of the payment, settlement and price
            // checks.
            OnlyCurrentFiscalStockBillCanApprove(args, BillDate);
            // Any positive AddPaymentTotalAmount blocks the operation; a null value was mapped to
            // 0 and passes.
            if (payTotalAmount > 0M)
            {
                throw new Exception("所选库存单已生成付款单，无法执行反审核操作！请先删除关联的付款单。");
            }
            if (isBalanced.Value == 1 || balanceStatus.Value == 1)
            {
                throw new Exception("所选库存单已结算，无法执行反审核操作！");
            }
            if (isApprovePrice.Value == 1)
            {
                throw new Exception("该库存单已执行确认单价，无法执行反审核操作！");
            }
            // The && short-circuits, so the receivable lookup runs only for class 122 bills.
            if (invoker.StatusValue.Value == 122 && ((DataTable)GetRpOtherReceiveHeaderByStockBillNo(this.mIMStockBillHeader, args, invoker.BillId)).Rows.Count > 0)
            {
                throw new Exception("该销售出库单已挂账，无法执行反审核操作！请删除挂账单据再执行此操作");
            }

            CYSAREX.DWPUB.BLL.t_ID nYear = default(CYSAREX.DWPUB.BLL.t_ID);
            CYSAREX.DWPUB.BLL.t_Status nPeriod = default(CYSAREX.DWPUB.BLL.t_Status);
            CYSAREX.DWPUB.BLL.t_Bool flag3 = default(CYSAREX.DWPUB.BLL.t_Bool);
            CYSAREX.DWPUB.BLL.t_Status periodStatus = default(CYSAREX.DWPUB.BLL.t_Status);
            CYSAREX.DWPUB.BLL.t_Status status2 = default(CYSAREX.DWPUB.BLL.t_Status);
            // The period comes from the bill date. A bill dated in month 7 of some year is checked
            // as period 7 of that year.
            nYear.Value = BillDate.Value.Value.Year;
            nPeriod.Value = Convert.ToByte(BillDate.Value.Value.Month);
            // An empty id is passed, and only periodStatus is examined afterwards. Status 2 means
            // the period is closed.
            this.mIDALFDFiscalPeriod.ValidateStatus(args, default(CYSAREX.DWPUB.BLL.t_BigID), nYear, nPeriod, out flag3, out periodStatus, out status2);
            if (periodStatus.Value == 2)
            {
                throw new Exception("该会计期间已经结账，无法执行反审核操作！");
            }

            // The bill id is passed as text in the description argument, together with the state
            // values read from the header row.
            BillUnApproveVerify(this.mBDBill, args, SessionID, user, invoker.StatusValue, billVersionDone, approveStatus, isCompleted, isCanceled, BillDate, new CYSAREX.DWPUB.BLL.t_Desc(invoker.BillId.Value.ToString()));
            approveStatus.SetValueWithObject(0);
            // OrderTable is cleared first, so only class 108 bills carry the purchase detail rows
            // into RunUnApprove.
            invoker.OrderTable = null;
            if (invoker.StatusValue.Value == 108)
            {
                invoker.OrderTable = (DataTable)GetDetailBy4Purcharse2(this.mIMStockBillHeader, args, invoker.BillId);
            }
            // RunUnApprove runs inside ExecInTrans, so the reversal steps share one transaction.
            DBHelper.ExecInTransDelegate executeProc = new DBHelper.ExecInTransDelegate(invoker.RunUnApprove);
            ExecInTrans(args, executeProc);
        }

        /// <summary>
        /// Confirms unit prices on an approved, open bill that has not been price-confirmed yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApprovePrice(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID StockBillNo)
        {
            DataTable table = (DataTable)GetStockBillHeader2(this.mIMStockBillHeader, args, StockBillNo);
            try
            {
                if (table.Rows.Count > 0)
                {
                    // ApproveStatus is passed to the t_Status constructor as a raw object, while
                    // the two flags go through Convert.ToByte.
                    CYSAREX.DWPUB.BLL.t_Status tStatus = new CYSAREX.DWPUB.BLL.t_Status(table.Rows[0]["ApproveStatus"]);
                    CYSAREX.DWPUB.BLL.t_Bool isCompleted = new CYSAREX.DWPUB.BLL.t_Bool(new byte?(Convert.ToByte(table.Rows[0]["IsCompleted"])));
                    CYSAREX.DWPUB.BLL.t_Bool isCheckedPrice = new CYSAREX.DWPUB.BLL.t_Bool(new byte?(Convert.ToByte(table.Rows[0]["IsApprovePrice"])));
                    // The checks run in order: not yet approved, then already completed, then
                    // already price-confirmed. The first one that fails throws.
                    if (tStatus.Value == 0)
                    {
                        throw new Exception("该库存单未审核，无法确认单价，请先审核该入库单。");
                    }
                    if (isCompleted.Value == 1)
                    {
                        throw new Exception("该库存单已结单，无法确认单价，请先对该入库单进行反结单操作。");
                    }
                    if (isCheckedPrice.Value == 1)
                    {
                        throw new Exception("该库存单已执行确认单价，无法重复执行确认单价。");
                    }
                }
            }
            finally
            {
                if (table != null)
                {
                    table.Dispose();
                }
            }
            // The checks sit inside the row-count branch, so ApprovePrice2 is also called when no
            // header row is returned.
            ApprovePrice2(this.mIMStockBillHeader, args, StockBillNo);
        }
    }
}
