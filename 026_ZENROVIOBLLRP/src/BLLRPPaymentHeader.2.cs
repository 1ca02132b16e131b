/*
 * Prepares and saves one payment header. Parameters are copied into a HeaderSaveState object,
 * missing amounts and texts are normalized, and the discount rate is scaled. A payment must name a
 * supplier or a customer, but not both. The default currency is then looked up, and a one-row
 * DataTable of header values is given to the bill-coding rule to get a bill number; Verify_New is
 * the fallback when coding returns none. The state object's SaveHeader then runs in a transaction,
 * and the saved key and bill number are handed back through the out parameters.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALRP;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        /// <summary>
        /// 向指定数据库插入一条记录
        /// </summary>
        /// <param name="args">用于数据库执行的参数集，可通过调用DALExecuteArgsFactory.FactoryDALExecuteArgs(string DatabaseObject)生成该对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert
            (DALExecuteArgs args,
             // PK Field: PaymentNo, bigint,
             out t_BigID PaymentNo,
             // 单据摘要描述, nvarchar(50),
             out t_nDesc PaymentName,
             // 单据类型：1-付款单、2-预付款单, smallint,
             t_Status PaymentType,
             // 供应商内码, bigint,
             t_BigID SupplierNCodeID,
             // 采购/订购部门内码, bigint,
             t_BigID DepartmentNCodeID,
             // 应付账款科目内码, bigint,
             t_BigID AccountNCodeID,
             // 初始未付款金额, decimal,
             t_Amount RPBalInitUnPaymentedAmount,
             // 应付款金额, decimal,
             t_Amount OriginalPaymentAmount,
             // 付款金额, decimal,
             t_Amount PaymentAmount,
             // 折扣金额, decimal,
             t_Amount OriginalDiscountAmount,
             // 折扣金额, decimal,
             t_Amount DiscountAmount,
             // 折扣/折扣率, decimal,
             t_Float DiscountRate,
             // 折扣科目id, int,
             t_ID DiscountSubjectID,
             // 单据说明, nvarchar(200),
             t_nDesc Description,
             // NULL, bit,
             t_Bool IsAutoGen,
             // 制单用户名, varchar(10),
             t_nUser MarkUser,
             // 制单用户内码, bigint,
             t_BigID MarkUserNCodeID,
             // 单据日期, smalldatetime,
             t_DTSmall BillDate,
             // 采购订单内码, bigint,
             t_BigID PurchaseOrderNo,
             // 基金帐户内码, bigint,
             t_BigID FundBookID,
             // 结算方式, bigint,
             t_BigID SettlementNCodeID,
             // 打印自定义描述, nvarchar(50),
             t_nDesc CustomDescription,
             // 当前预收（付）款金额, decimal,
             t_Amount CurrentAdvancePayment,
             // 当前应付账款余额, decimal,
             t_Amount CurrentShouldPayAmount,
             // 客户内码, bigint,
             t_BigID CustomerNCodeID,
             // 存放每张单据单号的字符串, nvarchar(max),
             t_BigDesc StockBillNoStr
             
            )
        {
            // o carries every value the later steps and SaveHeader read; any field not set in this
            // method reaches SaveHeader unset.
            var o = new HeaderSaveState();

            #region o

            o.Owner = this;
            // Parameters map onto fields whose names differ, e.g. SupplierNCodeID goes to
            // ParentBillId, CustomerNCodeID to StockBillId and DiscountRate to ExchangeRate. The
            // table columns below are filled back from these fields, so changing this mapping
            // changes what each column receives.
            o.ParentBillId = SupplierNCodeID;
            o.PaidAmount = CurrentAdvancePayment;
            o.BalanceAmount = CurrentShouldPayAmount;
            o.TotalAmount = OriginalPaymentAmount;
            o.PaymentStatus = PaymentType;
            o.ReferenceId = DepartmentNCodeID;
            o.SupplierId = AccountNCodeID;
            o.DiscountAmount = RPBalInitUnPaymentedAmount;
            o.TaxAmount = PaymentAmount;
            o.ChargeAmount = OriginalDiscountAmount;
            o.RoundingAmount = DiscountAmount;
            o.ExchangeRate = DiscountRate;
            o.CurrencyId = DiscountSubjectID;
            o.Remark = Description;
            o.OperatorUser = MarkUser;
            o.BankAccountId = MarkUserNCodeID;
            o.PaymentDate = BillDate;
            o.ChequeId = PurchaseOrderNo;
            o.CardId = FundBookID;
            o.ProjectId = SettlementNCodeID;
            o.Memo = CustomDescription;
            o.StockBillId = CustomerNCodeID;
            o.DelimitedText = StockBillNoStr;
            // BranchId and InterestRate start empty and get values only when the default-currency
            // lookup below returns a row.
            o.BranchId = new t_ID();
            o.InterestRate = new t_Float();

            // PaymentNo and PaymentName are out values and start empty; the out key and the
            // returned bill number are only filled after the transaction succeeds.
            PaymentNo = new t_BigID();
            PaymentName = new t_nDesc();

            // Only these ten fields are normalized. DiscountAmount (from
            // RPBalInitUnPaymentedAmount), the ids and the date are left as passed, so a null
            // among them leaves its column DBNull below. ExchangeRate is normalized before it is
            // divided by 100, so an input of 15 is stored as 0.15.
            o.TotalAmount.IsNullToZero();
            o.TaxAmount.IsNullToZero();
            o.Remark.IsNullToEmpty();
            o.OperatorUser.IsNullToEmpty();
            o.ChargeAmount.IsNullToZero();
            o.RoundingAmount.IsNullToZero();
            o.ExchangeRate.IsNullToZero();
            o.Memo.IsNullToEmpty();
            o.PaidAmount.IsNullToZero();
            o.BalanceAmount.IsNullToZero();

            // 折扣率按百分比换算
            o.ExchangeRate.Value = o.ExchangeRate.Value / 100m;

            #region 客户与供应商校验

            // Exactly one of SupplierNCodeID (held in ParentBillId) and CustomerNCodeID (held in
            // StockBillId) must have a value. Both null throws here and both set throws just
            // below, so execution continues only with one party given.
            if (o.ParentBillId.Value == null && o.StockBillId.Value == null)
            {
                throw new Exception("客户与供应商要输入其中一个。");
            }
            if (o.ParentBillId.Value != null && o.StockBillId.Value != null)
            {
                throw new Exception("不能同时输入客户与供应商。");
            }

            #endregion

            #region 判断货币折算汇率

            // Only the first returned row is used: its CurrencyID goes to BranchId and its
            // ExchangeRate to InterestRate. With zero rows both keep their empty values. The using
            // block disposes the table after it is read.
            using (var dt = (DataTable)GetDefaultCurrencyViaHeader(mRPPaymentHeader, args))
            {
                if (dt.Rows.Count > 0)
                {
                    o.BranchId.Value = Convert.ToInt32(dt.Rows[0]["CurrencyID"]);
                    o.InterestRate.Value = Convert.ToDecimal(dt.Rows[0]["ExchangeRate"]);
                }
            }
            // HeaderId starts empty. It is passed to the coding rule and, after SaveHeader has
            // run, read back as the new key.
            o.HeaderId = new t_BigID();

            #endregion

            o.BillNo = new t_nDesc();
            // CashierId is fixed at 9 and is the id passed to GetBillClassCoding,
            // CreateBillCoding_New (widened to t_BigID) and Verify_New, so all three calls work
            // with the same value. ApprovalStatus starts at 0.
            o.CashierId = new t_ID(9);
            o.ApprovalStatus = new t_Status(0);

            t_Table billCodingTab = new t_Table((DataTable)GetBillClassCoding(mBDBillCoding, args, o.CashierId));

            // These two plain strings are only stored on o here; nothing else in this method reads
            // them.
            o.Description = new t_Desc("PaymentNo");
            o.Note = new t_nDesc("RPPaymentHeader");

            #region 构造单据主表数据

            // The one-row table mirrors the header columns and is the detail table given to
            // CreateBillCoding_New. CustomerNCodeID and StockBillNoStr have no column in it.
            var dtRPInventoryRecBill = new DataTable();
            dtRPInventoryRecBill.Columns.Add("PaymentName", typeof(string));
            dtRPInventoryRecBill.Columns.Add("PaymentType", typeof(short));
            dtRPInventoryRecBill.Columns.Add("SupplierNCodeID", typeof(long));
            dtRPInventoryRecBill.Columns.Add("DepartmentNCodeID", typeof(long));
            dtRPInventoryRecBill.Columns.Add("AccountNCodeID", typeof(long));
            dtRPInventoryRecBill.Columns.Add("RPBalInitUnPaymentedAmount", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("OriginalPaymentAmount", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("PaymentAmount", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("DiscountAmount", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("DiscountRate", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("DiscountSubjectID", typeof(int));
            dtRPInventoryRecBill.Columns.Add("Description", typeof(string));
            dtRPInventoryRecBill.Columns.Add("IsAutoGen", typeof(bool));
            dtRPInventoryRecBill.Columns.Add("MarkUser", typeof(string));
            dtRPInventoryRecBill.Columns.Add("MarkUserNCodeID", typeof(long));
            dtRPInventoryRecBill.Columns.Add("BillDate", typeof(DateTime));
            dtRPInventoryRecBill.Columns.Add("PurchaseOrderNo", typeof(long));
            dtRPInventoryRecBill.Columns.Add("FundBookID", typeof(long));
            dtRPInventoryRecBill.Columns.Add("SettlementNCodeID", typeof(long));
            dtRPInventoryRecBill.Columns.Add("CustomDescription", typeof(string));
            dtRPInventoryRecBill.Columns.Add("CurrentAdvancePayment", typeof(decimal));
            dtRPInventoryRecBill.Columns.Add("CurrentShouldPayAmount", typeof(decimal));

            // The row is added to the table before it is filled. Each column is set only when its
            // source value is non-null; otherwise it stays DBNull.
            var drRPInventoryRecBill = dtRPInventoryRecBill.NewRow();
            dtRPInventoryRecBill.Rows.Add(drRPInventoryRecBill);

            // PaymentName at this point is the out parameter that was reset above, not caller
            // input, so this column takes whatever that new t_nDesc holds.
            if (PaymentName.Value != null)
                drRPInventoryRecBill["PaymentName"] = PaymentName.Value;
            if (o.PaymentStatus.Value != null)
                drRPInventoryRecBill["PaymentType"] = o.PaymentStatus.Value;
            if (o.ParentBillId.Value != null)
                drRPInventoryRecBill["SupplierNCodeID"] = o.ParentBillId.Value;
            if (o.ReferenceId.Value != null)
                drRPInventoryRecBill["DepartmentNCodeID"] = o.ReferenceId.Value;
            if (o.SupplierId.Value != null)
                drRPInventoryRecBill["AccountNCodeID"] = o.SupplierId.Value;
            if (o.DiscountAmount.Value != null)
                drRPInventoryRecBill["RPBalInitUnPaymentedAmount"] = o.DiscountAmount.Value;
            if (o.TotalAmount.Value != null)
                drRPInventoryRecBill["OriginalPaymentAmount"] = o.TotalAmount.Value;
            if (o.TaxAmount.Value != null)
                drRPInventoryRecBill["PaymentAmount"] = o.TaxAmount.Value;
            if (o.ChargeAmount.Value != null)
                drRPInventoryRecBill["OriginalDiscountAmount"] = o.ChargeAmount.Value;
            if (o.RoundingAmount.Value != null)
                drRPInventoryRecBill["DiscountAmount"] = o.RoundingAmount.Value;
            if (o.ExchangeRate.Value != null)
                drRPInventoryRecBill["DiscountRate"] = o.ExchangeRate.Value;
            if (o.CurrencyId.Value != null)
                drRPInventoryRecBill["DiscountSubjectID"] = o.CurrencyId.Value;
            if (o.Remark.Value != null)
                drRPInventoryRecBill["Description"] = o.Remark.Value;
            // IsAutoGen is read straight from the parameter, not through o, and is not normalized
            // beforehand.
            if (IsAutoGen.Value != null)
                drRPInventoryRecBill["IsAutoGen"] = IsAutoGen.Value;
            if (o.OperatorUser.Value != null)
                drRPInventoryRecBill["MarkUser"] = o.OperatorUser.Value;
            if (o.BankAccountId.Value != null)
                drRPInventoryRecBill["MarkUserNCodeID"] = o.BankAccountId.Value;
            if (o.PaymentDate.Value != null)
                drRPInventoryRecBill["BillDate"] = o.PaymentDate.Value;
            if (o.ChequeId.Value != null)
                drRPInventoryRecBill["PurchaseOrderNo"] = o.ChequeId.Value;
            if (o.CardId.Value != null)
                drRPInventoryRecBill["FundBookID"] = o.CardId.Value;
            if (o.ProjectId.Value != null)
                drRPInventoryRecBill["SettlementNCodeID"] = o.ProjectId.Value;
            if (o.Memo.Value != null)
                drRPInventoryRecBill["CustomDescription"] = o.Memo.Value;
            if (o.PaidAmount.Value != null)
                drRPInventoryRecBill["CurrentAdvancePayment"] = o.PaidAmount.Value;
            if (o.BalanceAmount.Value != null)
                drRPInventoryRecBill["CurrentShouldPayAmount"] = o.BalanceAmount.Value;

            // AcceptChanges commits the added row, so its state is Unchanged rather than Added
            // when the table is handed on.
            dtRPInventoryRecBill.AcceptChanges();

            #endregion

            #region 获取单据流水号

            var detailTab = new t_Table(dtRPInventoryRecBill);
            var billTypeID = new t_ID();
            t_Bool isBillCodingWork = default(t_Bool);

            // Asks the coding rule for a bill number, passing the still-empty HeaderId, the coding
            // table and the one-row detail table. BillNo goes by ref and may come back filled.
            mBDBillCodingRule.CreateBillCoding_New(
                args,
                new t_BigID(o.CashierId.Value),
                o.HeaderId,
                billCodingTab,
                detailTab,
                new t_Desc(),
                ref o.BillNo,
                new t_Bool(0),
                out isBillCodingWork);

            // If coding left BillNo null or an empty string, Verify_New is called with the bill
            // date as a second way to fill it. When the first call succeeds, Verify_New is
            // skipped.
            if (o.BillNo.Value == null || o.BillNo.Value.ToString() == "")
            {
                mBDBillCoding.Verify_New(args, o.CashierId, o.PaymentDate, billCodingTab, ref o.BillNo, out billTypeID);
            }

            #endregion

            #region 单据主表插入

            // SaveHeader runs through ExecuteInTransaction with the same args. If it throws, the
            // exception reaches the caller and the two assignments below are skipped.
            DBHelper.ExecInTransDelegate insertExecutor = new DBHelper.ExecInTransDelegate(o.SaveHeader);
            ExecuteInTransaction(args, insertExecutor);

            // The key and bill number are copied out only after the save returns. PaymentNo takes
            // o.HeaderId as SaveHeader left it, and PaymentName takes the number from coding or
            // Verify_New.
            PaymentNo.Value = o.HeaderId.Value;
            PaymentName.Value = o.BillNo.Value;

            #endregion

            #endregion
        }
    }
}
