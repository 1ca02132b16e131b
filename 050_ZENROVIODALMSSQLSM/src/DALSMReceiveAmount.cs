/*
 * Stores and moves receipt documents in SQL Server: every method builds an SQL batch and runs it
 * through DBHelper with the caller's DALExecuteArgs, and the class keeps no state between calls.
 * Headers live in RPReceiveHeader and lines in RPReceiveDetail. HeaderApprove writes line amounts
 * back into SMInvoiceHeader or RPOtherReceiveHeader, and HeaderUnApprove reverses that.
 * InsertHeader, UpdateHeader and HeaderDelete keep BDCustomer.CreditApproveAmount in step with
 * each header's OriginalReceiveAmount: saving lowers it, and a change or delete raises it back.
 * DALSMReceiveAmount_GenFundBook and DALSMReceiveAmount_DeleteFundBook link and unlink one
 * CMFundBook row per header, while the SMReceiveAmount_ methods only set status columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
//流行系统的公用和基础模块
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// Summary description for DALMSSQLSMSMReceiveAmount
    /// </summary>
    public class DALSMReceiveAmount : IDALSMReceiveAmount
    {
        /// <summary>
        /// 将逗号分隔的单号串整理为只含数字的列表
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private static string ToIdList(string idList)
        {
            // Each comma-separated piece is trimmed of spaces, then of single quotes, and kept
            // only if it parses as a long, so " '12', 34 ,x" becomes "12,34". A piece that fails
            // to parse is dropped without error. Duplicates are kept, and an SQL IN list treats
            // them as one value. Because each kept piece is re-printed from the parsed number,
            // only digits and a leading minus sign reach the SQL text.
            List<string> ids = new List<string>();
            if (!string.IsNullOrEmpty(idList))
            {
                foreach (string item in idList.Split(','))
                {
                    long id;
                    if (long.TryParse(item.Trim().Trim('\''), out id))
                    {
                        ids.Add(id.ToString());
                    }
                }
            }
            // When nothing parses, the literal null is returned. The caller's "in ({0})" then
            // becomes "in (null)", which is valid SQL and matches no row, where an empty "in ()"
            // would not parse.
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "null";
        }

        /// <summary>
        /// 取得发票的未收金额
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="strInvoiceNo"></param>
        /// <param name="UnReceiveAmount"></param>
        public void GetUnRecieveAmount(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, string strInvoiceNo, out decimal UnReceiveAmount)
        {
            // The out value is set to 0 first, so it is defined even when the query gives no table
            // or no rows.
            UnReceiveAmount = 0;
            string strSQL = @"
select  sum(isnull(InvoiceAmount,0) - isnull(GenReceivedAmount,0)) as UnReceiveAmount
from dbo.SMInvoiceHeader
where	InvoiceNo in ({0})";

            // The invoice numbers are spliced into the IN list only after ToIdList has reduced
            // them to plain numbers, because a whole list cannot go in as one parameter here. An
            // invoice listed twice still counts once, since IN matches each invoice row once.
            strSQL = string.Format(strSQL, ToIdList(strInvoiceNo));
            // The query result is cast to DataTable; a null result or an empty table leaves
            // UnReceiveAmount at 0.
            DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The sum uses InvoiceAmount minus GenReceivedAmount, not the Original* columns.
                // An aggregate without GROUP BY always returns one row, and when no invoice
                // matches that row holds DBNull, whose ToString() is empty, so the result stays 0.
                // Example: invoices of 1000 with 600 generated and 500 with none give 400 + 500 =
                // 900.
                UnReceiveAmount = dt.Rows[0]["UnReceiveAmount"].ToString().TrimEnd() == "" ? 0 : Convert.ToDecimal(dt.Rows[0]["UnReceiveAmount"]);
            }
        }

        /// <summary>
        /// 插入单头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        /// <param name="ReceiveName"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="DepartmentNCodeID"></param>
        /// <param name="OriginalReceiveAmount"></param>
        /// <param name="OriginalDiscountAmount"></param>
        /// <param name="DiscountRate"></param>
        /// <param name="AccountNCodeID"></param>
        /// <param name="Description"></param>
        /// <param name="MarkUserNCodeID"></param>
        /// <param name="BillDate"></param>
        /// <param name="SettlementNCodeID"></param>
        /// <param name="CustomDescription"></param>
        /// <param name="ReceiveType"></param>
        /// <param name="OriginalShouldReceiveAmount"></param>
        /// <param name="OriginalRefundAmount"></param>
        /// <param name="ReceiveDailySeq"></param>
        /// <param name="CurrentAdvanceAmount"></param>
        /// <param name="CurrentShouldReceiveAmount"></param>
        /// <param name="BeforeReceiveAmount"></param>
        /// <param name="AfterReceiveAmount"></param>
        public void InsertHeader(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID ReceiveNo, t_nDesc ReceiveName, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_Amount OriginalReceiveAmount, t_Amount OriginalDiscountAmount, t_Float DiscountRate, t_BigID AccountNCodeID, t_nDesc Description, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Status ReceiveType, t_Amount OriginalShouldReceiveAmount, t_Amount OriginalRefundAmount, t_ID ReceiveDailySeq, t_Amount CurrentAdvanceAmount, t_Amount CurrentShouldReceiveAmount, t_Amount BeforeReceiveAmount, t_Amount AfterReceiveAmount)
        {
            // ReceiveNo is an out parameter, so it must be assigned before use. The empty t_BigID
            // is bound as the output parameter and is filled after the batch runs.
            ReceiveNo = new t_BigID();
            // Each parameter name matches an @variable in the batch below. The batch reassigns
            // several of them, such as the amounts, texts and the rate, before it uses them, so
            // the values stored can differ from the values passed.
            TSDbParameterCollection p = new TSDbParameterCollection();
            //单据日期
            p.Add(new TSDbParameter("BillDate", BillDate));
            //供应商需要用到
            p.Add(new TSDbParameter("ReceiveName", ReceiveName));
            //客户
            p.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            p.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            //原币的收款金额
            p.Add(new TSDbParameter("OriginalReceiveAmount", OriginalReceiveAmount));
            //总计折扣额
            p.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            //总计折扣率
            p.Add(new TSDbParameter("DiscountRate", DiscountRate));
            //结算科目
            p.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));
            //附言
            p.Add(new TSDbParameter("CustomDescription", CustomDescription));
            //备注
            p.Add(new TSDbParameter("Description", Description));
            //经办人
            p.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));

            //填写人
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            //结算方式
            p.Add(new TSDbParameter("SettlementNCodeID", SettlementNCodeID));
            //收款单类型
            p.Add(new TSDbParameter("ReceiveType", ReceiveType));

            // These two amounts are bound, but the batch sets both to 0 before the insert, so the
            // stored values are 0 whatever the caller passes.
            p.Add(new TSDbParameter("OriginalShouldReceiveAmount", OriginalShouldReceiveAmount));
            p.Add(new TSDbParameter("OriginalRefundAmount", OriginalRefundAmount));
            p.Add(new TSDbParameter("SessionID", SessionID));
            p.Add(new TSDbParameter("ReceiveDailySeq", ReceiveDailySeq));
            p.Add(new TSDbParameter("CurrentAdvanceAmount", CurrentAdvanceAmount));
            p.Add(new TSDbParameter("CurrentShouldReceiveAmount", CurrentShouldReceiveAmount));
            p.Add(new TSDbParameter("BeforeReceiveAmount", BeforeReceiveAmount));
            p.Add(new TSDbParameter("AfterReceiveAmount", AfterReceiveAmount));


            // The third argument marks ReceiveNo as an output parameter. The batch assigns
            // @ReceiveNo from scope_identity(), and the value is read back from p after execution.
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo, true));

            // The order inside the batch matters. NULL inputs are replaced by 0 or an empty string
            // first. The duplicate check runs before anything is written. scope_identity() is read
            // right after the insert, and only then is the customer's CreditApproveAmount lowered
            // by the receipt amount, for example from 1000 to 700 for a receipt of 300. The rate
            // is stored divided by 100, so 5 becomes 0.05. ReceiveName is written into both
            // ReceiveName and BillCoding, so a second header of bill class 8 with the same name is
            // rejected.
            string strSQL = @"

set	@OriginalReceiveAmount = isnull( @OriginalReceiveAmount, 0 )
set	@Description = isnull( @Description, '' )
set	@OriginalDiscountAmount = isnull( @OriginalDiscountAmount, 0 )
set	@DiscountRate = isnull( @DiscountRate, 0 ) / 100
set	@CustomDescription = isnull( @CustomDescription, '' )

set	@OriginalShouldReceiveAmount = 0
set	@OriginalRefundAmount= 0

declare	@BDBillClassID		t_ID

set	@BDBillClassID = 8	-- 收款单
			

if	exists(select 1
		from	dbo.RPReceiveHeader
		where	BillCoding = @ReceiveName and
			    BDBillClassID = @BDBillClassID)
begin
	--自动编号已存在，修改失败
	raiserror( 80000, 11, 1, 62100 ) with seterror
	return
end

insert	dbo.RPReceiveHeader
(	ReceiveName, ReceiveDailySeq, ReceiveType, AccountNCodeID,
	CustomerNCodeID, DepartmentNCodeID,OriginalReceiveAmount,
	OriginalDiscountAmount, DiscountRate,  SettlementNCodeID, CustomDescription,
	Description,  MarkUserNCodeID, ChangedBy, ChangeTime,OriginalShouldReceiveAmount, OriginalRefundAmount,
    CurrentAdvanceAmount, CurrentShouldReceiveAmount,
    IsRedBill, BDBillClassID, CreatedBy, CreateTime, BillDate, BillCoding,BeforeReceiveAmount,AfterReceiveAmount, BillVersion)
values
(	@ReceiveName, @ReceiveDailySeq, @ReceiveType, @AccountNCodeID,
	@CustomerNCodeID, @DepartmentNCodeID,  @OriginalReceiveAmount, 
	@OriginalDiscountAmount, @DiscountRate,@SettlementNCodeID, @CustomDescription,
	@Description, @MarkUserNCodeID, @LoginName, getdate(),@OriginalShouldReceiveAmount,@OriginalRefundAmount,
    @CurrentAdvanceAmount, @CurrentShouldReceiveAmount,
    0, @BDBillClassID, @LoginName, getdate(), @BillDate, @ReceiveName,@BeforeReceiveAmount,@AfterReceiveAmount,1)

set	@ReceiveNo = scope_identity()

update	dbo.BDCustomer
set	CreditApproveAmount = isnull(CreditApproveAmount,0) - isnull(@OriginalReceiveAmount,0)
where	NCodeItemID = @CustomerNCodeID	
";
            // If the duplicate check raises its error, the batch returns before the insert and the
            // credit update, so neither table changes.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
            // The identity assigned in the batch is copied from the output parameter into
            // ReceiveNo. That value is the key every other header method here takes as ReceiveNo.
            ReceiveNo.SetValueWithObject(((TSDbParameter)p["ReceiveNo"]).Value);
        }

        /// <summary>
        /// 更新一条单头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        /// <param name="ReceiveName"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="DepartmentNCodeID"></param>
        /// <param name="OriginalReceiveAmount"></param>
        /// <param name="OriginalDiscountAmount"></param>
        /// <param name="DiscountRate"></param>
        /// <param name="AccountNCodeID"></param>
        /// <param name="Description"></param>
        /// <param name="MarkUserNCodeID"></param>
        /// <param name="BillDate"></param>
        /// <param name="SettlementNCodeID"></param>
        /// <param name="CustomDescription"></param>
        /// <param name="ReceiveType"></param>
        /// <param name="OriginalShouldReceiveAmount"></param>
        /// <param name="OriginalRefundAmount"></param>
        /// <param name="CurrentAdvanceAmount"></param>
        /// <param name="CurrentShouldReceiveAmount"></param>
        /// <param name="BeforeReceiveAmount"></param>
        /// <param name="AfterReceiveAmount"></param>
        public void UpdateHeader(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo, t_nDesc ReceiveName, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_Amount OriginalReceiveAmount, t_Amount OriginalDiscountAmount, t_Float DiscountRate, t_BigID AccountNCodeID, t_nDesc Description, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Status ReceiveType, t_Amount OriginalShouldReceiveAmount, t_Amount OriginalRefundAmount, t_Amount CurrentAdvanceAmount, t_Amount CurrentShouldReceiveAmount, t_Amount BeforeReceiveAmount, t_Amount AfterReceiveAmount)
        {
            // Unlike InsertHeader, ReceiveNo goes in as a plain input and picks the row to change.
            // BillCoding, ReceiveDailySeq and the creation columns keep the values InsertHeader
            // wrote.
            TSDbParameterCollection p = new TSDbParameterCollection();
            //单据日期
            p.Add(new TSDbParameter("BillDate", BillDate));
            //客户
            p.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            p.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            //原币的收款金额
            p.Add(new TSDbParameter("OriginalReceiveAmount", OriginalReceiveAmount));
            //总计折扣额
            p.Add(new TSDbParameter("OriginalDiscountAmount", OriginalDiscountAmount));
            //总计折扣率
            p.Add(new TSDbParameter("DiscountRate", DiscountRate));
            //结算科目
            p.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));
            //附言
            p.Add(new TSDbParameter("CustomDescription", CustomDescription));
            //备注
            p.Add(new TSDbParameter("Description", Description));
            //经办人
            p.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));

            //填写人
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            //供应商需要用到
            p.Add(new TSDbParameter("ReceiveName", ReceiveName));
            //单据的编码
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));
            //结算方式
            p.Add(new TSDbParameter("SettlementNCodeID", SettlementNCodeID));
            //收款单类型
            p.Add(new TSDbParameter("ReceiveType", ReceiveType));

            p.Add(new TSDbParameter("OriginalShouldReceiveAmount", OriginalShouldReceiveAmount));
            p.Add(new TSDbParameter("OriginalRefundAmount", OriginalRefundAmount));
            p.Add(new TSDbParameter("SessionID", SessionID));
            p.Add(new TSDbParameter("CurrentAdvanceAmount", CurrentAdvanceAmount));
            p.Add(new TSDbParameter("CurrentShouldReceiveAmount", CurrentShouldReceiveAmount));
            p.Add(new TSDbParameter("BeforeReceiveAmount", BeforeReceiveAmount));
            p.Add(new TSDbParameter("AfterReceiveAmount", AfterReceiveAmount));

            // The old amount must be read before the update overwrites it, because the credit
            // adjustment uses the difference. For example, old 100 and new 150 lower
            // CreditApproveAmount by 50, and new 80 raises it by 20. The old amount goes back to the
            // old customer and the new amount is taken from @CustomerNCodeID. ReceiveName and ReceiveType are passed in but this
            // statement does not change them.
            string strSQL = @"
declare	@OldOriginalReceiveAmount	t_Amount
declare	@OldCustomerNCodeID	t_BigID

select	@OldOriginalReceiveAmount  = OriginalReceiveAmount,
	@OldCustomerNCodeID = CustomerNCodeID
from dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

set	@OriginalReceiveAmount = isnull( @OriginalReceiveAmount, 0 )
set	@Description = isnull( @Description, '' )
set	@OriginalDiscountAmount = isnull( @OriginalDiscountAmount, 0 )
set	@DiscountRate = isnull( @DiscountRate, 0 ) / 100
set	@CustomDescription = isnull( @CustomDescription, '' )

update	dbo.RPReceiveHeader
set	BillDate = @BillDate,
    AccountNCodeID= @AccountNCodeID,
	CustomerNCodeID = @CustomerNCodeID, 
	DepartmentNCodeID = @DepartmentNCodeID,
	OriginalReceiveAmount = @OriginalReceiveAmount,
	OriginalDiscountAmount =@OriginalDiscountAmount,
	DiscountRate =@DiscountRate,  
	SettlementNCodeID = @SettlementNCodeID, 
	CustomDescription = @CustomDescription,
	Description = @Description,  
	MarkUserNCodeID = @MarkUserNCodeID, 
	ChangedBy =@LoginName, 
	ChangeTime = getdate(),
    CurrentAdvanceAmount = @CurrentAdvanceAmount,
    CurrentShouldReceiveAmount = @CurrentShouldReceiveAmount,
	BeforeReceiveAmount = @BeforeReceiveAmount,
	AfterReceiveAmount = @AfterReceiveAmount,
	BillVersion = BillVersion + 1 
where	ReceiveNo= @ReceiveNo

update	dbo.BDCustomer
set	CreditApproveAmount = isnull(CreditApproveAmount,0) + isnull(@OldOriginalReceiveAmount,0)
where	NCodeItemID = @OldCustomerNCodeID

update	dbo.BDCustomer
set	CreditApproveAmount = isnull(CreditApproveAmount,0) - isnull(@OriginalReceiveAmount,0)
where	NCodeItemID = @CustomerNCodeID	
";
            // DiscountRate is divided by 100 again, so UpdateHeader must get the same percentage
            // form as InsertHeader, for example 5 for 5%. Each save raises BillVersion by one, the
            // same counter SMReceiveAmount_UnSubmit raises. The isnull steps apply only to the new
            // amount; the old amount gets its own isnull in the credit update, so a stored NULL
            // counts as 0 when it is handed back.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

        /// <summary>
        /// 提交单据(校验会审过程)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        public void HeaderSubmit(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // This method only checks the receipt, and its batch writes no table. Marking the
            // version as done is a separate step in SMReceiveAmount_Submit.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("SessionID", SessionID));
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            // The batch runs three checks in order. Receipts of ReceiveType 1 or 9 need at least
            // one detail. Each detail's invoice must belong to the header's customer. The header's
            // ReceiveAmount, the base-currency column rather than OriginalReceiveAmount, must
            // equal the sum of the details' RealReceiveAmount. Example: a header of 500 with
            // details of 200 and 300 passes, while details of 200 and 250 sum to 450 and raise
            // 69051.
            string strSQL = @"
declare	@HeaderReceiveAmount		t_Amount
declare	@DetailReceiveAmount		t_Amount
declare	@RealReceiveAmount		t_Amount
declare	@OriginalHeaderReceiveAmount	t_Amount
declare	@OriginalDetailReceiveAmount	t_Amount
declare	@OriginalRealReceiveAmount	t_Amount
declare	@CustomerNCode4ReceiveHeader	t_BigID
declare	@CustomerNCode4InvoiceHeader	t_BigID
declare	@ReceiveDetailType		t_Status
declare	@InvoiceNo			t_BigID
declare	@ReceiveType			t_Status

select	@HeaderReceiveAmount = isnull( ReceiveAmount, 0 ),
	@OriginalHeaderReceiveAmount = isnull( OriginalReceiveAmount, 0 ),
	@CustomerNCode4ReceiveHeader = CustomerNCodeID,
	@ReceiveType = ReceiveType
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

-- ***********************************
-- 校验是否有明细，付款及付款退款需要有明细
if	@ReceiveType = 1 or	@ReceiveType = 9
begin
	if not exists(select	1
			from	dbo.RPReceiveDetail
			where	ReceiveNo = @ReceiveNo)
	begin
		-- 提交单据时未成功!请输入至少一条明细
		raiserror( 80000, 11, 1, 66112 ) with seterror
		return
	end	
end

declare	Detail_Cursor cursor local static read_only
for	select	RealReceiveAmount, OriginalRealReceiveAmount, InvoiceNo,ReceiveDetailType
	from	dbo.RPReceiveDetail
	where	ReceiveNo = @ReceiveNo

open	Detail_Cursor

while	1 = 1
begin
	fetch next from Detail_Cursor
	into	@RealReceiveAmount, @OriginalRealReceiveAmount,  @InvoiceNo,@ReceiveDetailType 

	if	@@fetch_status <> 0
		break

	set	@DetailReceiveAmount = isnull( @DetailReceiveAmount, 0 ) + isnull( @RealReceiveAmount, 0 )

--校验客户是否一致	

	select	@CustomerNCode4InvoiceHeader = CustomerNCodeID
	from	dbo.SMInvoiceHeader h
	where	InvoiceNo = @InvoiceNo

	
	if	@CustomerNCode4ReceiveHeader <> @CustomerNCode4InvoiceHeader
	begin
		-- 所选发票客户与当前应收应付单据单头客户不一致。
		raiserror( 80000, 11, 1, 69008 )
		return
	end
end

close Detail_Cursor
deallocate Detail_Cursor

if	@HeaderReceiveAmount <> @DetailReceiveAmount
begin
	-- 收款单的收款金额（本位币）必须与所有明细的实收金额（本位币）合计相等。
	raiserror( 80000, 11, 1, 69051 )
	return
end
";
            // When a detail has no invoice, the select finds no row and leaves the customer
            // variable unchanged, and a NULL customer compares as unknown. Such details therefore
            // never raise 69008. When there are no details at all, the running sum stays NULL, the
            // final <> is unknown, and the totals check passes.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 审核单据(回写发票过程)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        public void HeaderApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // Each detail's limit is checked against source amounts that are read again in every
            // loop iteration, after earlier details have updated them. Two details on the same
            // invoice are therefore checked together: with an invoice of 1000 and 700 received, a
            // detail of 200 passes (900), and a following detail of 150 fails (1050).
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("SessionID", SessionID));
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            // Approval writes every detail back to its source. A detail linked by InvoiceNo
            // updates SMInvoiceHeader, and one linked only by OtherReceiveNo updates
            // RPOtherReceiveHeader. Type 1 details add to the received amounts and are rejected if
            // that would exceed the document total. All other detail types subtract abs() of the
            // amount, so the sign stored on a refund detail makes no difference. A raiserror stops
            // the batch, and details already handled stay updated unless the caller's transaction
            // rolls back. The call of RPInvoiceDetail_UpdateReceiveAmount, a procedure in no file,
            // stands commented out.
            string strSQL = @"
declare	@ReceiveType		t_Status
declare	@OriginalReceiveAmount	t_Amount
declare	@OriginalDiscountAmount	t_Amount
declare	@CustomerNCodeID	t_BigID
declare	@CustomerNCodeName	t_nDesc
declare	@BillDate		t_DTSmall
declare	@AccountNCodeID		t_BigID
declare @DepartmentNCodeID	t_BigID
declare	@Return			t_ID

select	@ReceiveType = ReceiveType,
	@OriginalReceiveAmount = OriginalReceiveAmount,
	@OriginalDiscountAmount = OriginalDiscountAmount,
	@CustomerNCodeID = CustomerNCodeID,
	@CustomerNCodeName = rtrim(cn.NCodeName),
	@BillDate = BillDate,
	@AccountNCodeID = AccountNCodeID,
	@DepartmentNCodeID = DepartmentNCodeID
from	dbo.RPReceiveHeader rh
	left outer join dbo.BDCustomer cn on
		cn.NCodeItemID = rh.CustomerNCodeID
where	ReceiveNo = @ReceiveNo

declare	@errorStrs	nvarchar(100)

-- ***********************************
-- 更新相关发票的已收（已付）款金额
declare	@InvoiceNo			t_BigID
declare @OtherReceiveNo     t_BigID
declare	@DetailReceiveAmount		t_Amount
declare	@DetailOriginalReceiveAmount	t_Amount
declare	@OriginalInvoiceAmount		t_Amount
declare	@ReceiveDetailType		t_Status
declare	@OriginalReceivedAmount		t_Amount
declare	Detail_Cursor cursor local static read_only
for	select	InvoiceNo,OtherReceiveNo, OriginalRealReceiveAmount, OriginalRealReceiveAmount, ReceiveDetailType
	from	dbo.RPReceiveDetail
	where	ReceiveNo = @ReceiveNo

open	Detail_Cursor

while	1 = 1
begin
	fetch next from Detail_Cursor
	into	@InvoiceNo, @OtherReceiveNo, @DetailReceiveAmount, @DetailOriginalReceiveAmount, @ReceiveDetailType

	if	@@fetch_status <> 0
		break
    if @InvoiceNo is not null
    begin
	    select	@OriginalInvoiceAmount = OriginalInvoiceAmount,
		    @OriginalReceivedAmount = OriginalReceivedAmount		
	    from	dbo.SMInvoiceHeader
	    where	InvoiceNo = @InvoiceNo
    end
    else if @OtherReceiveNo is not null
    begin
        select	@OriginalInvoiceAmount = isnull(OriginalInvoiceAmount,0),
		    @OriginalReceivedAmount = isnull(OriginalReceivedAmount,0)
	    from	dbo.RPOtherReceiveHeader
	    where	OtherReceiveNo = @OtherReceiveNo
    end

	if	@ReceiveDetailType =1--应收款
	begin
			if	@OriginalReceivedAmount + @DetailOriginalReceiveAmount > @OriginalInvoiceAmount
			begin
				set	@errorStrs = '订单已 收款金额不能大于订单的合计金额'
				raiserror( 80001, 11, 1, 60004,@errorStrs )
				return
			end
			else if @InvoiceNo is not null
			begin
				update	dbo.SMInvoiceHeader
				set	ReceivedAmount = isnull(ReceivedAmount,0) + @DetailReceiveAmount,
					OriginalReceivedAmount = isnull(OriginalReceivedAmount,0) + @DetailOriginalReceiveAmount
				where	InvoiceNo = @InvoiceNo
			end
            else if @OtherReceiveNo is not null
            begin
                update	dbo.RPOtherReceiveHeader
				set	OriginalReceivedAmount = isnull(OriginalReceivedAmount,0) + @DetailOriginalReceiveAmount
				where	OtherReceiveNo = @OtherReceiveNo
            end

--            exec    @Return = dbo.RPInvoiceDetail_UpdateReceiveAmount
--                        @SessionID,
--	                    @LoginName,
--	                    null,   --@LockerID	t_BigID,
--	                    @ReceiveNo,
--	                    @InvoiceNo,
--                        @OtherReceiveNo,
--	                    @ReceiveType,
--	                    1,  --@IsApprove	t_Bool,
--	                    1,   --@NeedUpdate	t_Bool,
--                        @ReceiveDetailType
--            if  @Return <> 0
--                return
	end	
	else			 --收款退款
	begin
            if @InvoiceNo is not null
			begin
		        update	dbo.SMInvoiceHeader
		        set	ReceivedAmount = isnull(ReceivedAmount,0) - abs(@DetailReceiveAmount),
			        OriginalReceivedAmount = isnull(OriginalReceivedAmount,0) - abs(@DetailOriginalReceiveAmount)
		        where	InvoiceNo = @InvoiceNo
            end
            else if @OtherReceiveNo is not null
            begin
                update	dbo.RPOtherReceiveHeader
                set	OriginalReceivedAmount = isnull(OriginalReceivedAmount,0) - abs(@DetailOriginalReceiveAmount)
		        where	OtherReceiveNo = @OtherReceiveNo
            end

--        exec    @Return = dbo.RPInvoiceDetail_UpdateReceiveAmount
--                        @SessionID,
--	                    @LoginName,
--	                    null,   --@LockerID	t_BigID,
--	                    @ReceiveNo,
--	                    @InvoiceNo,
--                        @OtherReceiveNo,
--	                    9,  --@ReceiveType	t_Status,
--	                    1,  --@IsApprove	t_Bool,
--	                    1,   --@NeedUpdate	t_Bool
--                        @ReceiveDetailType
--        if  @Return <> 0
--            return
	end
end
close Detail_Cursor
deallocate Detail_Cursor

";
            // The RPOtherReceiveHeader read wraps both amounts in isnull, so a NULL there counts
            // as 0 in the limit check. Every update in this batch also applies isnull to the
            // stored received amount, so a NULL received amount starts from 0.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 保存预收款补差后的金额
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveDetailID"></param>
        /// <param name="AdvancedPaymentAmount"></param>
        public void DetailAdvanceApportion(DALExecuteArgs args, t_BigID ReceiveDetailID, t_Amount AdvancedPaymentAmount)
        {
            // Overwrites AdvancedPaymentAmount on the one detail line chosen by ReceiveDetailID.
            // The row count is not checked, so an ID that matches no row updates nothing and
            // raises no error.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("AdvancedPaymentAmount", AdvancedPaymentAmount));
            p.Add(new TSDbParameter("ReceiveDetailID", ReceiveDetailID));

            string strSQL = @"
update dbo.RPReceiveDetail
set AdvancedPaymentAmount = @AdvancedPaymentAmount
where ReceiveDetailID = @ReceiveDetailID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 销单据(删除回写)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        public void HeaderUnApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // The amounts come from the same RPReceiveDetail column HeaderApprove used, so the
            // reversal matches the approval only while those detail rows are unchanged.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("SessionID", SessionID));
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            // Reversal of HeaderApprove, detail by detail. Type 1 details take their amounts back
            // off the source. Refund details put abs() of their amounts back on, and are rejected
            // with 69012 if the received total would then exceed the document total. The call of
            // RPInvoiceDetail_UpdateReceiveAmount (IsApprove = 0), a procedure in no file, stands
            // commented out as in HeaderApprove.
            string strSQL = @"
-- 读取对应的公用单号
declare	@Return			t_ID
declare	@ReceiveType		t_Status
declare	@OriginalReceiveAmount	t_Amount
declare	@CustomerNCodeID		t_BigID

select	@ReceiveType = ReceiveType,
	@OriginalReceiveAmount = OriginalReceiveAmount,
	@CustomerNCodeID = CustomerNCodeID
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

--*****************************************
-- 更新相关发票的已收（已付）款金额
declare	@InvoiceNo			t_BigID
declare @OtherReceiveNo   t_BigID
declare	@DetailReceiveAmount		t_Amount
declare	@DetailOriginalReceiveAmount	t_Amount
declare	@ReceiveDetailType		t_Status
declare	@OriginalInvoiceAmount		t_Amount
declare	@OriginalReceivedAmount		t_Amount

--declare	@ReceiveType		t_Status

declare	Detail_Cursor cursor local static read_only
for	select	InvoiceNo, OtherReceiveNo, OriginalRealReceiveAmount, OriginalRealReceiveAmount, ReceiveDetailType--,ReceiveType
	from	dbo.RPReceiveDetail
	where	ReceiveNo = @ReceiveNo

open	Detail_Cursor

while	1 = 1
begin
	fetch next from Detail_Cursor
	into	@InvoiceNo,@OtherReceiveNo, @DetailReceiveAmount, @DetailOriginalReceiveAmount, @ReceiveDetailType--,@ReceiveType	

	if	@@fetch_status <> 0
		break

	if @ReceiveDetailType = 1 -- 应收款
	begin
        if @InvoiceNo is not null 
        begin
		    update	dbo.SMInvoiceHeader
		    set	ReceivedAmount = isnull(ReceivedAmount,0) - @DetailReceiveAmount,
			    OriginalReceivedAmount =isnull( OriginalReceivedAmount,0) - @DetailOriginalReceiveAmount
		    where	InvoiceNo = @InvoiceNo
        end
        else if @OtherReceiveNo is not null and @ReceiveDetailType <>2
        begin
            update	dbo.RPOtherReceiveHeader
		    set	OriginalReceivedAmount = isnull(OriginalReceivedAmount,0) - @DetailOriginalReceiveAmount
		    where	OtherReceiveNo = @OtherReceiveNo
        end

        else if @OtherReceiveNo is not null and @ReceiveDetailType =2
        begin
            update	dbo.RPOtherReceiveHeader
		    set	OriginalReceivedAmount = isnull(OriginalReceivedAmount,0)
		    where	OtherReceiveNo = @OtherReceiveNo
        end

--        exec    @Return = dbo.RPInvoiceDetail_UpdateReceiveAmount
--                        @SessionID,
--	                    @LoginName,
--	                    null,   --@LockerID	t_BigID,
--	                    @ReceiveNo,
--	                    @InvoiceNo,
--                        @OtherReceiveNo,
--	                    @ReceiveType,
--	                    0,  --@IsApprove	t_Bool,
--	                    1,   --@NeedUpdate	t_Bool,
--                        @ReceiveDetailType
--        if  @Return <> 0
--                return

	end
	else	-- 收款退款
	begin
            if @InvoiceNo is not null
            begin
			    select		@OriginalInvoiceAmount = OriginalInvoiceAmount,
							    @OriginalReceivedAmount = OriginalReceivedAmount		
			    from	dbo.SMInvoiceHeader
			    where	InvoiceNo = @InvoiceNo
			end
            else if @OtherReceiveNo is not null
            begin
                select		@OriginalInvoiceAmount = OriginalInvoiceAmount,
							    @OriginalReceivedAmount = OriginalReceivedAmount		
			    from	dbo.RPOtherReceiveHeader
			    where	OtherReceiveNo = @OtherReceiveNo

            end
			if	@OriginalReceivedAmount + abs(@DetailOriginalReceiveAmount) > @OriginalInvoiceAmount and @ReceiveDetailType <>2
			begin
				-- 蓝字销售发票的收款金额不能大于发票的合计金额
				raiserror( 80000, 11, 1, 69012 )
				return
			end
			else if @InvoiceNo is not null
			begin
				update	dbo.SMInvoiceHeader
				set	ReceivedAmount = ReceivedAmount + abs(@DetailReceiveAmount),
					OriginalReceivedAmount = OriginalReceivedAmount + abs(@DetailOriginalReceiveAmount)
				where	InvoiceNo = @InvoiceNo
			end
            else if @OtherReceiveNo is not null 
            begin
                update	dbo.RPOtherReceiveHeader
				set	OriginalReceivedAmount = OriginalReceivedAmount + abs(@DetailOriginalReceiveAmount)
				where	OtherReceiveNo = @OtherReceiveNo
            end

--            exec    @Return = dbo.RPInvoiceDetail_UpdateReceiveAmount
--                       @SessionID,
--	                   @LoginName,
--	                   null,   --@LockerID	t_BigID,
--	                   @ReceiveNo,
--	                   @InvoiceNo,
--                       @OtherReceiveNo,
--	                   9,  --@ReceiveType	t_Status,
--	                   0,  --@IsApprove	t_Bool,
--	                   1,   --@NeedUpdate	t_Bool
--                       @ReceiveDetailType
--            if  @Return <> 0
--                return

	end
end	
close Detail_Cursor
deallocate Detail_Cursor

";
            // Example for a refund detail stored as -100 on an invoice with a total of 1000 and
            // 950 received: abs() gives 100, 950 + 100 = 1050 exceeds 1000, and the batch stops
            // with 69012. Details of type 2 skip that limit check and still add back abs() of
            // their amount. Type 1 details are taken off with no limit check.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

        /// <summary>
        /// 删除一条单头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        public void HeaderDelete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // The header's amount and customer are read before the delete, because afterwards they
            // are gone. The amount is then handed back to that customer's CreditApproveAmount,
            // which undoes what InsertHeader or the last UpdateHeader took off; a credit of 700
            // after a 300 receipt returns to 1000. This batch does not touch the rows in
            // RPReceiveDetail.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("SessionID", SessionID));
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = string.Format(@"
declare	@OriginalReceiveAmount	t_Amount
declare	@CustomerNCodeID		t_BigID
select	@OriginalReceiveAmount  = OriginalReceiveAmount,
		@CustomerNCodeID = CustomerNCodeID
from dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

update	dbo.BDCustomer
set	CreditApproveAmount = isnull(CreditApproveAmount,0) + isnull(@OriginalReceiveAmount,0)
where	NCodeItemID = @CustomerNCodeID	
-- 删除单头
delete	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

", ReceiveNo.Value);
            // If no header matches, both variables stay NULL, the customer update matches no row,
            // and the delete removes nothing.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

        /// <summary>
        /// 显示一条单头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        /// <returns></returns>
        public DataTable GetHeader(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // ReceiveNo.Value is formatted straight into the SQL text rather than bound as a
            // parameter. Every column of the matching header comes back.
            string strSQL = string.Format(@"
select	*
from	dbo.RPReceiveHeader r
where	ReceiveNo	={0}", ReceiveNo.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }


        /// <summary>
        /// 显示一条单头(发票预收抵扣使用)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        /// <returns></returns>
        public DataTable GetHeaderFew(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // Only the columns needed for advance deduction are returned. They are the customer,
            // the advance and receive amounts, BillVersionDone (set by SMReceiveAmount_Submit),
            // ApproveStatus (set by the approve methods), IsCompleted and IsCanceled.
            string strSQL = string.Format(@"
select CustomerNCodeID, CurrentAdvanceAmount, BDBillClassID, BillVersionDone,
       ApproveStatus, IsCompleted, IsCanceled, BillDate, ReceiveType,
       OriginalReceiveAmount
from    dbo.RPReceiveHeader r
where   ReceiveNo  ={0}", ReceiveNo.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }
        /// <summary>
        /// 显示一个收款单的所有明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReceiveNo"></param>
        /// <returns></returns>
        public DataTable GetDetail(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo)
        {
            // The left join keeps detail lines that have no invoice, such as lines for other
            // receivables. For them InvoiceHeaderType comes back as 0 through isnull, the same
            // value as an invoice whose type is NULL. DALSMReceiveAmount_VerifyIFMaterialHeader
            // tests this column for the value 1.
            string strSQL = string.Format(@"
select rd.ReceiveDetailID, rd.InvoiceNo, rd.OriginalRealReceiveAmount, rd.ReceiveType, 
    rd.OriginalRealReceiveAmount, rd.OtherReceiveNo, isnull(sh.InvoiceHeaderType, 0) as InvoiceHeaderType
from RPReceiveDetail rd
left join SMInvoiceHeader sh on
    sh.InvoiceNo = rd.InvoiceNo
where ReceiveNo  = {0}", ReceiveNo.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }
        /// <summary>
        /// 显示客户的信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <returns></returns>
        public DataTable GetCustomer(DALExecuteArgs args, t_BigID CustomerNCodeID)
        {
            // Returns every BDCustomer column for one customer, matched on NCodeItemID, the same
            // key the customer updates in this class use.
            string strSQL = string.Format(@"
select  *
from    dbo.BDCustomer c 
where   c.NCodeItemID  ={0}", CustomerNCodeID.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 显示客户的信息(只显示需要的字段)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <returns></returns>
        public DataTable GetCustomerFew(DALExecuteArgs args, t_BigID CustomerNCodeID)
        {
            // Returns the two advance totals in one row. CustomerAdvanceReceived is written by
            // UpateCustomerAdvance, and CustomerPaymentAmount is raised by
            // DeductCustomerAdvanceAmount.
            string strSQL = string.Format(@"
select  CustomerAdvanceReceived,CustomerPaymentAmount
from    dbo.BDCustomer c 
where   c.NCodeItemID  ={0}", CustomerNCodeID.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }
        /// <summary>
        /// 扣减客户预收款的金额，供收款单抵扣时使用
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="CurrentAdvanceAmount"></param>
        public void DeductCustomerAdvanceAmount(DALExecuteArgs args, t_BigID CustomerNCodeID, t_Amount CurrentAdvanceAmount)
        {
            CurrentAdvanceAmount.IsNullToZero();
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            p.Add(new TSDbParameter("CurrentAdvanceAmount", CurrentAdvanceAmount));

            // The amount is added to CustomerPaymentAmount, with a NULL column counted as 0; for
            // example, 200 stored plus 50 gives 250. CustomerAdvanceReceived is not changed here.
            string strSQL = @"
            update dbo.BDCustomer
            set CustomerPaymentAmount = isnull(CustomerPaymentAmount,0) + @CurrentAdvanceAmount
            where NCodeItemID = @CustomerNCodeID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

        /// <summary>
        /// 客户可用的预收款的总和
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="CustomerAdvanceReceived">出参ref</param>
        public void GetSUMAdvanceAmount(DALExecuteArgs args, t_BigID CustomerNCodeID, out t_Amount CustomerAdvanceReceived)
        {
            // A new t_Amount is bound as an output parameter (third argument true). The select
            // assigns it, and the value is copied back from p after execution.
            CustomerAdvanceReceived = new t_Amount();
            TSDbParameterCollection p = new TSDbParameterCollection();

            p.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            p.Add(new TSDbParameter("CustomerAdvanceReceived", CustomerAdvanceReceived, true));

            // Only headers with ReceiveType 2 and ApproveStatus 2 count. SMReceiveAmount_Approve
            // sets that status and SMReceiveAmount_UnApprove resets it to 0, so an unapproved
            // receipt drops out of this total. Example: approved type 2 receipts of 300 and 200
            // give 500. With no matching header, sum() yields NULL.
            string strSQL = @"            
select  @CustomerAdvanceReceived = sum(isnull(OriginalReceiveAmount,0))
from    dbo.RPReceiveHeader h
where   h.CustomerNCodeID = @CustomerNCodeID and
		h.ReceiveType = 2 and
		h.ApproveStatus = 2

";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p, false);
            CustomerAdvanceReceived.SetValueWithObject(((TSDbParameter)p["CustomerAdvanceReceived"]).Value);
            CustomerAdvanceReceived.IsNullToZero();
        }

        /// <summary>
        /// 更新客户预收的金额
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="CustomerAdvanceReceived"></param>
        public void UpateCustomerAdvance(DALExecuteArgs args, t_BigID CustomerNCodeID, t_Amount CustomerAdvanceReceived)
        {
            // Replaces CustomerAdvanceReceived with the given value instead of adding to it, so
            // the caller has to pass a full total, such as the one GetSUMAdvanceAmount computes.
            // DeductCustomerAdvanceAmount, by contrast, adds to its column.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            p.Add(new TSDbParameter("CustomerAdvanceReceived", CustomerAdvanceReceived));

            string strSQL = @"update c
	set CustomerAdvanceReceived = @CustomerAdvanceReceived
	from dbo.BDCustomer c
	where NCodeItemID = @CustomerNCodeID";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 取得其他应收单信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OtherReceiveNo"></param>
        /// <returns></returns>
        public DataTable GetRPOtherReceiveHeaderByOtherReceiveNo(DALExecuteArgs args, t_BigID OtherReceiveNo)
        {
            // Unlike GetHeader and GetCustomer, the key goes in as a bound parameter rather than
            // being formatted into the text. The join to RPReceiveDetail is commented out, so
            // details do not multiply the rows returned.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("OtherReceiveNo", OtherReceiveNo));

            string strSQL = @"
select  * 
from    dbo.RPOtherReceiveHeader h
        -- inner join dbo.RPReceiveDetail c on
        --    c.OtherReceiveNo= h.OtherReceiveNo
where   h.OtherReceiveNo = @OtherReceiveNo
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, p);
        }

        /// <summary>
        /// 取得其他应收单信息(只显示需要的字段)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OtherReceiveNo"></param>
        /// <returns></returns>
        public DataTable GetRPOtherReceiveHeaderByOtherReceiveNoFew(DALExecuteArgs args, t_BigID OtherReceiveNo)
        {
            // Returns only the received and total amounts, the pair that HeaderApprove and
            // HeaderUnApprove compare when they check a detail against an other receivable.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("OtherReceiveNo", OtherReceiveNo));

            string strSQL = @"
select  OriginalReceivedAmount,OriginalInvoiceAmount
from    dbo.RPOtherReceiveHeader h
where   h.OtherReceiveNo = @OtherReceiveNo
";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, p);
        }

        /// <summary>
        /// 审核 回写标志
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void SMReceiveAmount_Approve(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // Sets ApproveStatus to 2 and stamps the approver and change columns. It checks
            // nothing and writes no amounts; the amount write-back happens in HeaderApprove.
            // ApproveStatus 2 is the value GetSUMAdvanceAmount counts.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = @"
update	dbo.RPReceiveHeader
set	ApproveStatus = 2,
	ApproveBy = @LoginName,
	ApproveTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ReceiveNo = @ReceiveNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 销审 回写标志
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void SMReceiveAmount_UnApprove(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // Sets ApproveStatus back to 0, blanks ApproveBy with an empty string and clears
            // ApproveTime to NULL. After this, GetSUMAdvanceAmount no longer counts the receipt.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = @"
update	dbo.RPReceiveHeader
set	ApproveStatus = 0,
	ApproveBy = '',
	ApproveTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ReceiveNo = @ReceiveNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 提交 回写标志
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void SMReceiveAmount_Submit(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // Marks the current version as done with BillVersionDone = 1 and records who did it
            // and when. The checks run separately in HeaderSubmit.
            TSDbParameterCollection p = new TSDbParameterCollection();

            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = @"
update	dbo.RPReceiveHeader
set	BillVersionDone = 1,
	VersionDoneBy = @LoginName,
	VersionDoneTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ReceiveNo = @ReceiveNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

        /// <summary>
        /// 弃审跳转方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void SMReceiveAmount_UnSubmit(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // Clears the done mark and raises BillVersion by one, so the version that was marked
            // done is no longer the current one. UpdateHeader raises the same counter on each
            // save.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = @"
update	dbo.RPReceiveHeader
set	BillVersionDone = 0,
	BillVersion = BillVersion + 1,
	VersionDoneBy = '',
	VersionDoneTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ReceiveNo = @ReceiveNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

        /// <summary>
        /// 单据中是否含有特征表的单据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        /// <returns></returns>
        public bool DALSMReceiveAmount_VerifyIFMaterialHeader(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // The inner join drops details that have no invoice. The result is true only when at
            // least one detail's invoice has InvoiceHeaderType 1.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = @"
select 1 from dbo.RPReceiveDetail d
inner join SMInvoiceHeader sh on
    sh.InvoiceNo = d.InvoiceNo
where d.ReceiveNo = @ReceiveNo and
    sh.InvoiceHeaderType = 1
";

            DataTable dtbl = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, p);
            // Any returned row means true. A receipt whose details all point to other receivables
            // gives false.
            return dtbl.Rows.Count > 0;
        }


        /// <summary>
        /// 生成出纳流水帐
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void DALSMReceiveAmount_GenFundBook(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // Creates at most one CMFundBook row per receipt and links it through
            // RPReceiveHeader.FundBookID. DALSMReceiveAmount_DeleteFundBook undoes both steps.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            // An entry is made only when the header has an account and a non-zero
            // OriginalDiscountAmount. The fiscal period is looked up from BillDate through
            // FDFiscalPeriod_GetByDate. The side of the entry depends on ReceiveType: 1 debits the
            // amount, 9 credits it, and 2 debits a positive amount or credits a negative one after
            // negating it, so -80 becomes a credit of 80. Any other type leaves both sides NULL.
            string strSQL = @"
declare	@Return		t_ID
declare	@BillDate		t_DTSmall
declare	@OriginalDiscountAmount	t_Amount
declare	@AccountNCodeID		t_BigID
declare	@CustomerNCodeID	t_BigID
declare	@ReceiveType		t_Status

declare	@FundBookID		t_BigID
	
declare	@FiscalYearID		t_ID
declare	@FiscalPeriodID		t_ID
declare	@FiscalYear		t_ID
declare	@FiscalPeriod		t_Status
	
declare	@BookDate		t_DTSmall
declare	@DateSeq		t_ID
declare	@DebitAmount		t_Amount
declare	@CreditAmount		t_Amount
declare	@BaseDebitAmount	t_Amount
declare	@BaseCreditAmount	t_Amount
declare	@SettlementNCodeID	t_BigID
declare	@SettleNumber		t_Desc
declare	@SettleDate		t_DTSmall
declare	@SupplierNCodeID	t_BigID
declare	@Description		t_nDesc
declare	@DigestContent		t_nDesc
declare	@FundType		t_Status	-- 0-现金/银行；1－现金；2－银行

select	@BillDate = BillDate,
        @Description = Description,
        @OriginalDiscountAmount = OriginalDiscountAmount,
        @CustomerNCodeID = CustomerNCodeID,
        @AccountNCodeID = AccountNCodeID,
        @ReceiveType = ReceiveType
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo
	
if isnull( @AccountNCodeID, 0 ) <> 0 and isnull(@OriginalDiscountAmount, 0) <> 0
begin
    exec	@Return = dbo.FDFiscalPeriod_GetByDate
		    0,
		    @LoginName,
		    @FiscalYearID output,
		    @FiscalPeriodID output,
		    @FiscalYear output,
		    @FiscalPeriod output,
		    @BillDate
	
    set	@BookDate = @BillDate
		
    if	@ReceiveType = 1
    begin
	    set	@DebitAmount = @OriginalDiscountAmount
	    set	@BaseDebitAmount = @OriginalDiscountAmount
    end
    else	if	@ReceiveType = 9 
    begin
	    -- 收款退款　现金日记帐时，金额正确应显示于贷方
	    set	@CreditAmount = @OriginalDiscountAmount
	    set	@BaseCreditAmount = @OriginalDiscountAmount
    end	
    else	if	@ReceiveType = 2 
    begin
	    --预收款：金额为负数时，对应日记帐的贷方金额;正数对应借方金额
	    if	isnull(@OriginalDiscountAmount, 0) > 0
	    begin
		    set	@DebitAmount = @OriginalDiscountAmount
		    set	@BaseDebitAmount = @OriginalDiscountAmount
	    end
	    else	if	isnull(@OriginalDiscountAmount, 0) < 0
	    begin
		    set	@CreditAmount = -@OriginalDiscountAmount
		    set	@BaseCreditAmount = -@OriginalDiscountAmount
	    end
    end

    set	@FundType = 0
	
    if not	exists ( select 1
			    from 	dbo.CMFundBook fb 
			    inner join dbo.RPReceiveHeader rh on
			  	    fb.FundBookID = rh.FundBookID
			    where	ReceiveNo = @ReceiveNo)
    begin
	    exec	@Return	 = CMFundBook_Insert 
			    0,
			    @LoginName,
			    @FundBookID output,
			    @FiscalPeriodID,
			    @AccountNCodeID,
			    @BookDate,
			    @DateSeq, 
			    @DebitAmount,
			    @CreditAmount,
			    @BaseDebitAmount,
			    @BaseCreditAmount, 
			    @SettlementNCodeID,
			    @SettleNumber,
			    @SettleDate,
			    @SupplierNCodeID,
			    @CustomerNCodeID,
			    @DigestContent,
			    @Description,
			    @FundType,
			    null,			--@AcceptAccountNCodeID
			    null,			--@BelongFundBookID
			    null,			--@VoucherGroupNameAndNumber
			    1,           --@ExchangeRate
			    0		--@FundBookType

	    update	dbo.CMFundBook
	    set	QueryOnly = 1
	    where	FundBookID = @FundBookID
		
	    update	dbo.RPReceiveHeader
	    set	FundBookID = @FundBookID
	    where	ReceiveNo = @ReceiveNo
    end
end
";
            // The not-exists check on the header's linked FundBookID stops a repeated call from
            // inserting a second row. After the insert, the new row is marked QueryOnly = 1 and
            // its ID is stored on the header.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 删除出纳流水账记录
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void DALSMReceiveAmount_DeleteFundBook(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // The batch runs only when the header has both an account and a linked FundBookID, so
            // a call for a receipt without a fund book entry changes nothing.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            // The steps undo DALSMReceiveAmount_GenFundBook. The header link is cleared first,
            // QueryOnly is set back to 0, and then CMFundBook_Delete removes the row.
            string strSQL = @"
declare	@Return		t_ID
declare	@AccountNCodeID		t_BigID
declare	@FundBookID		t_BigID

select	
	@AccountNCodeID = AccountNCodeID,
	@FundBookID = FundBookID
from	dbo.RPReceiveHeader
where	ReceiveNo = @ReceiveNo

-- 删除未审核的出纳日记账记录
if	isnull( @AccountNCodeID, 0 ) <> 0	and
	isnull( @FundBookID, 0 ) <> 0
begin
	update	dbo.RPReceiveHeader
	set	FundBookID = null
	where	ReceiveNo = @ReceiveNo
	
	update	dbo.CMFundBook
	set	QueryOnly = 0
	where	FundBookID = @FundBookID

	exec	@Return	 = CMFundBook_Delete 
			0,  --@SessionID
			@LoginName,
			0,  --@LockerID
			@FundBookID
end
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }


        /// <summary>
        /// 收款单－获取未收未付发票
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <returns></returns>
        public DataTable GetUnRecieveBill(DALExecuteArgs args, t_BigID CustomerNCodeID)
        {
            // Lists one customer's open source documents in a single result. Sales invoices come
            // first with BillTypeSeq 1 and InvoiceNo set, then other receivables of
            // RPOtherReceiveUseType 1 with BillTypeSeq 2 and OtherReceiveNo set. A document is
            // listed while its total exceeds the amount already generated into receipts: a total
            // of 1000 with 600 generated shows 400, and with 1000 generated it drops out.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            string strSQL = @"
select 
    1 as BillTypeSeq, h.InvoiceNo, null as OtherReceiveNo, h.BillDate,
    h.OriginalInvoiceAmount,                                                                                    --单据金额
    h.OriginalReceivedAmount,                                                                                   --已收款金额
    h.OriginalGenReceivedAmount as OriginalDetailReceivedAmount,                                                --已生成收款单金额
    isnull(h.OriginalInvoiceAmount,0)- isnull(h.OriginalGenReceivedAmount,0) as UnOriginalGenReceivedAmount     --未生成收款单金额
from SMInvoiceHeader h
where h.PreferenceBill <> 21 and isnull(h.OriginalInvoiceAmount,0)- isnull(h.OriginalGenReceivedAmount,0) > 0
    and h.CustomerNCodeID=@CustomerNCodeID and IsCompleted <> 1 and IsCanceled <> 1
union all
--其他应收单
select	
    2 as BillTypeSeq, null as InvoiceNo, h.OtherReceiveNo, h.BillDate,
	h.OriginalInvoiceAmount,                                                                                    --单据金额
    h.OriginalReceivedAmount,                                                                                   --已收款金额
    h.OriginalGenReceivedAmount,                                                                                --已生成收款单金额
	isnull(h.OriginalInvoiceAmount,0) - isnull(h.OriginalGenReceivedAmount,0) as  UnOriginalGenReceivedAmount   --未生成收款单金额
from RPOtherReceiveHeader h
where	RPOtherReceiveUseType=1 and isnull(h.OriginalInvoiceAmount,0)- isnull(h.OriginalGenReceivedAmount,0) > 0
    and h.CustomerNCodeID=@CustomerNCodeID and IsCompleted <> 1 and IsCanceled <> 1";

            // UNION ALL takes its column names from the first select, so the second branch's
            // OriginalGenReceivedAmount arrives as OriginalDetailReceivedAmount. Tests such as
            // IsCompleted <> 1 are unknown for NULL, so rows whose IsCompleted, IsCanceled or
            // PreferenceBill is NULL are left out.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, p);
        }

        /// <summary>
        /// 收款单－获取未收未付详细信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNoStr"></param>
        /// <returns></returns>
        public DataTable GetUnRecieveBill4Detail(DALExecuteArgs args, t_nDesc InvoiceNoStr)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();

            // A null InvoiceNoStr returns this empty DataTable, which has no columns, and no query
            // runs.
            DataTable dt = new DataTable();
            string strSQL;
            if (InvoiceNoStr != null)
            {
                // The invoice numbers pass through ToIdList before they are spliced into the IN
                // list; if none parse, the list becomes null and no lines come back. Only lines
                // with an open amount are listed: a line of 300 with 120 received appears, and one
                // with 300 received does not.
                strSQL = string.Format(@"
select 
	InvoiceNo, InvoiceDetailID,
	isnull(OriginalTotalAmount,0) as OriginalTotalAmount,  --金额 
	isnull(OriginalReceiveTotalAmountReal, 0) as DetailOriginalRealReceiveAmount -- 发票明细已收金额  
from 
	SMInvoiceDetail 
where 
	--条件明细金额 - 明细已收金额 > 0
	isnull(OriginalTotalAmount,0) - isnull(OriginalReceiveTotalAmountReal, 0) > 0 
and InvoiceNo in ({0})", ToIdList(Convert.ToString(InvoiceNoStr.Value)));

                p.Add(new TSDbParameter("InvoiceNoStr", InvoiceNoStr));

                return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, p);
            }
            return dt;
        }


        /// <summary>
        /// 收发通知单－生成收款单时取消自动匹配
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ReceiveNo"></param>
        public void DALSMReceiveAmount_UnAutoReceiveBill(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            // Removes all detail rows of the receipt together with their source links and leaves
            // the RPReceiveHeader row in place. Amounts already written back by HeaderApprove and
            // the customer's credit are not changed.
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            p.Add(new TSDbParameter("ReceiveNo", ReceiveNo));

            string strSQL = @"
--先删除右侧明细
delete from RPReceiveDetailSourceDetail where ReceiveNo = @ReceiveNo
--再删除左侧单头
delete from RPReceiveDetail where ReceiveNo = @ReceiveNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, p);
        }

    }
}
