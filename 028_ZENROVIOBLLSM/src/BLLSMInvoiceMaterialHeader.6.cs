/*
 * Holds the stock-bill helpers and the approval reversal for the partial
 * BLLSMInvoiceMaterialHeader class. InsertStockBills writes one stock bill header and one detail
 * line per row of a detail table, then takes that bill through submit, approve and take-effect.
 * ResetStockBill undoes this: it reverses the effect, then deletes the details and the header.
 * SMInvoiceMaterialHeader_UnApprove reads the invoice header row and throws if the invoice is
 * already allowed to ship or is not yet approved. It then gathers header defaults, item lines, a
 * config value and the customer's credit flag into an UnApproveContext and runs that context's
 * ProcessUnApproval inside a transaction.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
namespace ZENROVIO.BLLSM
{
	/// <summary>
    /// 材料订单头
	/// </summary>	
	public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase 	
	{
        /// <summary>
        /// 按明细生成库存单并提交、审核、生效
        /// </summary>
        private void InsertStockBills(DALExecuteArgs args, t_BigID SessionID, t_BigID SourceBillID, t_nDesc BillDesc, DataTable dtDetail, t_BigID StockID, t_BigID StockLocationID, t_ID BillClassID, t_Status BillStatus, t_nDesc Remark, t_Status BillType)
        {
            // Starts as the default value and is filled through ref by the header insert. Every
            // detail row and the later submit, approve and effect calls use the ID returned there.
            t_BigID StockBillID = default(t_BigID);
            t_DTSmall BillDate = new t_DTSmall(DateTime.Now);
            mIMStockBillHeader.IMStockBillHeader_Insert(args, ref StockBillID, StockID, BillClassID, default(t_BigID), default(t_BigID), default(t_BigID), Remark, default(t_BigID), new t_nUser(""), default(t_BigID), new t_nUser(""), default(t_BigID), new t_nUser(""), default(t_BigID), default(t_Status), default(t_Status), new t_nDesc(""), default(t_BigID), new t_nDesc(""), new t_nDesc(""), BillStatus, default(t_nDesc), default(t_BigID), new t_Status((byte)0), BillDate, new t_nDesc(""), default(t_Qty), BillType);
            // Starts at -1 and is incremented before each insert, so three detail rows get
            // sequence numbers 0, 1 and 2.
            int Sequence = -1;
            foreach (DataRow dr in dtDetail.Rows)
            {
                t_BigID StockBillDetailID = default(t_BigID);
                t_BigID InvoiceDetailID = new t_BigID(dr["InvoiceDetailID"]);
                t_BigID ItemNCodeID = new t_BigID(dr["ItemNCodeID"]);
                t_Qty ItemAttrib1 = new t_Qty(dr["ItemAttrib1"]);
                t_nDesc ItemAttrib4 = new t_nDesc(dr["ItemAttrib4"]);
                t_Qty SndInvoiceQty = new t_Qty(dr["SndInvoiceQty"]);
                t_ID UOMID = new t_ID(dr["UOMID"]);
                t_ID SndUOMID = new t_ID(dr["SndUOMID"]);
                t_Float SndUOMRate = new t_Float(dr["SndUOMRate"]);
                t_Qty InvoiceQty = new t_Qty(dr["InvoiceQty"]);
                t_Price StockPrice = new t_Price(dr["StockPrice"]);
                // Computed from the values as read, before the null-to-zero step on the quantities
                // below. For example, price 2.5 and quantity 4 give an amount of 10.
                t_Amount StockAmount = new t_Amount(StockPrice.Value * InvoiceQty.Value);
                t_Qty WallThickness = new t_Qty(dr["WallThickness"]);
                t_Qty AllCube = new t_Qty(dr["AllCube"]);
                // Both quantities are set to zero when null, so the detail insert always receives
                // numbers for them.
                InvoiceQty.IsNullToZero();
                SndInvoiceQty.IsNullToZero();
                Sequence++;
                // InvoiceQty fills several quantity slots and UOMID is passed twice.
                // InvoiceDetailID and SourceBillID link each stock line back to the invoice line
                // and the source bill.
                mStockBillDetail.IMStockBillDetail_Insert(args, out StockBillDetailID, StockBillID, StockID, StockLocationID, ItemNCodeID, ItemAttrib1, default(t_Qty), default(t_Qty), ItemAttrib4, default(t_nDesc), default(t_nDesc), UOMID, InvoiceQty, InvoiceQty, SndUOMID, SndUOMRate, SndInvoiceQty, SndInvoiceQty, default(t_Status), new t_Price(0m), StockPrice, new t_Price(0m), new t_Price(0m), StockAmount, new t_Amount(0m), new t_nDesc(""), default(t_BigID), default(t_BigID), new t_nDesc(""), default(t_Bool), new t_Bool((byte)1), UOMID, InvoiceQty, default(t_Status), default(t_Price), default(t_Amount), new t_ID(Sequence), WallThickness, default(t_Amount), default(t_Qty), default(t_Qty), default(t_nDesc), AllCube, default(t_Price), default(t_Amount), InvoiceDetailID, SourceBillID, default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID));
            }
            // The three steps run in this order on the same bill. The effect call passes 1 here,
            // while ResetStockBill passes -1 to reverse it.
            SubmitStockBill(mIMStockBillHeader, args, StockBillID);
            ApproveStockBill(mIMStockBillHeader, args, StockBillID);
            TakeStockBillEffect(mIMStockBillHeader, args, StockBillID, new t_ID(1), new t_Bool((byte)1));
        }

        /// <summary>
        /// 取消库存单生效并删除库存单
        /// </summary>
        private void ResetStockBill(DALExecuteArgs args, t_BigID StockBillID)
        {
            // The effect is reversed first, while the bill and its details still exist. The
            // details are then removed before their header.
            TakeStockBillEffect(mIMStockBillHeader, args, StockBillID, new t_ID(-1), new t_Bool((byte)1));
            DeleteDetailsByHeader(mStockBillDetail, args, StockBillID);
            DeleteStockBillHeader(mIMStockBillHeader, args, StockBillID);
        }

        /// <summary>
        /// 反材料磅码确认
        /// </summary>       
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        public void SMInvoiceMaterialHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // OrderId receives the SessionID argument and is later passed to UnapproveBillVerify
            // as the bill to update.
            InvoiceApprovalState invoiceState = new InvoiceApprovalState();
            invoiceState.Header = this;
            invoiceState.InvoiceId = InvoiceNo;
            invoiceState.OrderId = SessionID;
            // Amount stays zero when OriginalInvoiceAmount is null or blank in the header row.
            invoiceState.Amount = new t_Amount(0m);//订单原订单金额
            invoiceState.CustomerId = new t_BigID();//客户
            invoiceState.Status = new t_Status();//订单类型   
            //获取当前订单明细的价格，客户
            DataTable dtInvoiceHeader = (DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, invoiceState.InvoiceId);
            // The finally block disposes the header table whether the checks below throw or the
            // reversal completes.
            try
            {
                // With no header row for the invoice, the method returns without any check, update
                // or exception.
                if (dtInvoiceHeader.Rows.Count > 0)
                {
                    UnApproveContext unApproveContext = new UnApproveContext();
                    unApproveContext.Context = invoiceState;
                    // The customer permission check runs before any of the invoice state checks
                    // below.
                    VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(dtInvoiceHeader.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));
                    if (dtInvoiceHeader.Rows[0]["OriginalInvoiceAmount"] != DBNull.Value && dtInvoiceHeader.Rows[0]["OriginalInvoiceAmount"].ToString().Trim() != "")
                    {
                        unApproveContext.Context.Amount.Value = Convert.ToDecimal(dtInvoiceHeader.Rows[0]["OriginalInvoiceAmount"]);
                    }
                    unApproveContext.Context.CustomerId.Value = dtInvoiceHeader.Rows[0]["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(dtInvoiceHeader.Rows[0]["CustomerNCodeID"]);
                    // PreferenceBill sets Status, which selects the later branches: 0 and 4
                    // trigger stock validation and the detail table, 4 and 21 pick how item lines
                    // are loaded.
                    unApproveContext.Context.Status.Value = Convert.ToByte(dtInvoiceHeader.Rows[0]["PreferenceBill"]);
                    int IsAllowOutStock = 0;/*是否允许订单出库*/
                    // A null or blank value counts as 0, and a stored "1" gives 1.
                    IsAllowOutStock = dtInvoiceHeader.Rows[0]["IsAllowOutStock"] == DBNull.Value || dtInvoiceHeader.Rows[0]["IsAllowOutStock"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtInvoiceHeader.Rows[0]["IsAllowOutStock"].ToString());
                    /*订单审批状态ID:INSTATUS（0未审批、1已审批）*/
                    int ApproveStatus = dtInvoiceHeader.Rows[0]["ApproveStatus"] == DBNull.Value || dtInvoiceHeader.Rows[0]["ApproveStatus"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtInvoiceHeader.Rows[0]["ApproveStatus"].ToString());
                    int BillVersionDone = dtInvoiceHeader.Rows[0]["BillVersionDone"] == DBNull.Value || dtInvoiceHeader.Rows[0]["BillVersionDone"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtInvoiceHeader.Rows[0]["BillVersionDone"].ToString());
                    //是否允许订单出库
                    if (IsAllowOutStock != 0)
                    {
                        // Any nonzero IsAllowOutStock blocks the reversal, and this is checked
                        // before the approval state.
                        throw (new Exception("该订单已允许发货，无法进行反磅码确认！"));
                    }
                    if (ApproveStatus == 0)
                    {
                        // An invoice whose ApproveStatus is 0 or missing has nothing to reverse.
                        throw (new Exception("该订单未磅码确认，无法进行反磅码确认！"));
                    }
                    //取出单据默认值
                    t_ID BDBillClassID = new t_ID();
                    t_Bool BillVersionDoneSet = new t_Bool();
                    t_Status ApproveStatusSet = new t_Status();
                    t_Bool IsCompleted = new t_Bool();
                    t_Bool IsCanceled = new t_Bool();
                    t_DTSmall BillDate = new t_DTSmall();
                    t_nUser BillUser = new t_nUser((string)GetLoginName(args));
                    //订单状态
                    t_Status InvoiceInStockStatus = new t_Status();
                    t_Status InvoiceHeaderType = new t_Status();
                    if (dtInvoiceHeader.Rows[0]["BDBillClassID"] != DBNull.Value)
                    {
                        BDBillClassID.SetValueWithObject(dtInvoiceHeader.Rows[0]["BDBillClassID"]);
                    }
                    if (dtInvoiceHeader.Rows[0]["BillVersionDone"] != DBNull.Value)
                    {
                        BillVersionDoneSet.SetValueWithObject(dtInvoiceHeader.Rows[0]["BillVersionDone"]);
                    }
                    if (dtInvoiceHeader.Rows[0]["ApproveStatus"] != DBNull.Value)
                    {
                        ApproveStatusSet.SetValueWithObject(dtInvoiceHeader.Rows[0]["ApproveStatus"]);
                    }
                    if (dtInvoiceHeader.Rows[0]["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted.SetValueWithObject(dtInvoiceHeader.Rows[0]["IsCompleted"]);
                    }
                    if (dtInvoiceHeader.Rows[0]["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled.SetValueWithObject(dtInvoiceHeader.Rows[0]["IsCanceled"]);
                    }
                    if (dtInvoiceHeader.Rows[0]["BillDate"] != DBNull.Value)
                    {
                        BillDate.SetValueWithObject(dtInvoiceHeader.Rows[0]["BillDate"]);
                    }
                    // Unlike the values above, these two are set without a DBNull check.
                    InvoiceInStockStatus.SetValueWithObject(dtInvoiceHeader.Rows[0]["InvoiceInStockStatus"]);
                    InvoiceHeaderType.SetValueWithObject(dtInvoiceHeader.Rows[0]["InvoiceHeaderType"]);
                    string BillCoding = (string)(dtInvoiceHeader.Rows[0]["BillCoding"].ToString().Trim());
                    t_SmallID VirtualInTimeID;
                    // Only for header type 1 with Status 0: if a stock bill of class 122 exists
                    // for the invoice, the reversal aborts. The message names BillCoding and the
                    // invoice ID.
                    if (InvoiceHeaderType.Value == 1)
                    {
                        if (unApproveContext.Context.Status.Value == 0 && StockBillExists(mSMInvoiceHeader, args, unApproveContext.Context.InvoiceId, new t_ID(122)))
                        {
                            throw (new Exception("订单编号[" + BillCoding + "][" + unApproveContext.Context.InvoiceId.Value.ToString() + "]存在库存单，操作取消。"));
                        }
                    }
                    // Auxiliary stock is validated for Status 0 or 4 unless the class's
                    // creditCheckSkipped field is set.
                    if (unApproveContext.Context.Status.Value == 0 || unApproveContext.Context.Status.Value == 4)
                    {
                        if (!creditCheckSkipped)
                        {
                            ValidateAuxiliaryStock(args, unApproveContext.Context.InvoiceId, new t_Bool((byte)0));
                        }
                    }
                    //更新订单单据头
                    UnapproveBillVerify(mBDBill, args, unApproveContext.Context.OrderId, BillUser, BDBillClassID, BillVersionDoneSet, ApproveStatusSet,
                        IsCompleted, IsCanceled, BillDate, new t_Desc(unApproveContext.Context.InvoiceId.Value.ToString()));
                    // ItemLines stays null unless Status is 4 or 21. Each of those loads lines
                    // with a different query, and 21 filters by class 109.
                    unApproveContext.ItemLines = null;
                    if (unApproveContext.Context.Status.Value == 4)
                    { 
                        unApproveContext.ItemLines = (DataTable)GetAutoGenCode(mSMInvoiceHeader, args, unApproveContext.Context.InvoiceId);
                    }
                    else if (unApproveContext.Context.Status.Value == 21)
                    {
                        unApproveContext.ItemLines = (DataTable)GetAutoGenCodeByClassId(mSMInvoiceHeader, args, unApproveContext.Context.InvoiceId, new t_ID(109));
                    }

                    unApproveContext.Sequence = new t_BigID();
                    VirtualInTimeID = new t_SmallID();
                    // Reads the config entry TSMaterialVerifyOrderCreditAmountTime into the
                    // context's Sequence and into VirtualInTimeID.
                    mSBConfig.GetBigint(args, new t_BigID(0L), new t_Desc("TSMaterialVerifyOrderCreditAmountTime"), out unApproveContext.Sequence, out VirtualInTimeID);
                    // IsCutoff defaults to false and takes the customer's IsUseOrderCredit flag
                    // only when a credit row is found.
                    unApproveContext.IsCutoff = new t_Bool((byte)0);

                    //是否使用订单信用管理
                    using (DataTable dtCustomerType = (DataTable)GetCustomerCreditInfo(mBDCustomer, args, unApproveContext.Context.CustomerId))
                    {
                        if (dtCustomerType.Rows.Count > 0)
                        {
                            DataRow dr = dtCustomerType.Rows[0];
                            unApproveContext.IsCutoff = new t_Bool(Convert.ToByte(dr["IsUseOrderCredit"]));
                        }
                    }

                    // DetailTable is loaded only for Status 0 or 4, and stays null otherwise.
                    unApproveContext.DetailTable = null;
                    if (unApproveContext.Context.Status.Value == 0 || unApproveContext.Context.Status.Value == 4)
                    {
                        unApproveContext.DetailTable = (DataTable)GetTranslationHeaderNo(mSMInvoiceHeader, args, unApproveContext.Context.InvoiceId);
                    }

                    // All reads and checks happen before this point, so ProcessUnApproval works
                    // only from the prepared context inside the transaction.
                    DBHelper.ExecInTransDelegate ExecDeleteDelegate = new DBHelper.ExecInTransDelegate(unApproveContext.ProcessUnApproval);
                    //开启事务
                    ExecuteInTransaction(args, ExecDeleteDelegate);
                    // Auto refresh starts only after the transactional call has returned without
                    // throwing.
                    StartAutoFlesh(mBLLAutoFlesh, args, unApproveContext.Context.InvoiceId, default(t_BigID), new t_Status((byte)0));
                }
            }
            finally
            {
                // The null check covers a header query that returned no table.
                if (dtInvoiceHeader != null)
                {
                    dtInvoiceHeader.Dispose();
                }
            }
        }

    }
}
