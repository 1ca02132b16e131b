/*
 * Reads and writes invoice header rows in dbo.RPInvoiceHeader by building inline T-SQL and passing
 * it, with a TSDbParameterCollection, to DBHelper. Reads go through ExecuteQueryUnCommitted and
 * writes through ExecuteNonQuery. Each write that records a user takes the name from
 * args.LoginName, and the audit times come from the server's getdate() rather than the client
 * clock. Insert returns the new key through an output parameter filled from scope_identity().
 * Approve and UnApprove mirror each other. Approve adds the invoice amount to a linked
 * SMInvoiceHeader or IMStockBillHeader row and then marks the header submitted and approved;
 * UnApprove checks status flags, subtracts the same stored amounts and clears those marks.
 */
namespace ZENROVIO.DALMSSQLRP
{
	using System.Data;

	using ZENROVIO.DALProfile;
	using ZENROVIO.IDALRP;
	using CYSAREX.DWPUB.BLL;

	/// <summary>
	/// The class has no fields, so each call is independent and all state lives in args and the
	/// database.
	/// </summary>
	public class DALRPInvoiceHeader : IDALRPInvoiceHeader
	{
		/// <summary>
		/// Returns every column of every dbo.FDCurrency row whose IsNatural is 1. The table is
		/// empty when no row carries the flag and has several rows when more than one does, so a
		/// caller picking a default must handle zero or many rows.
		/// </summary>
		public System.Data.DataTable GetDefaultCurrency(DALProfile.DALExecuteArgs args)
		{
			string sqlString = @"
select *
from dbo.FDCurrency
where IsNatural = 1
";
			// The helper's result is cast to DataTable; the cast throws InvalidCastException if
			// anything else comes back.
			return (System.Data.DataTable)DALProfile.DBHelper.ExecuteQueryUnCommitted(args, sqlString);
		}

		/// <summary>
		/// Adds one header row and reports its identity through InvoiceNo. ChangedBy comes from
		/// args.LoginName and ChangeTime from the server clock. Columns not listed, such as the
		/// amount, approval and cancel columns, take their column defaults or null.
		/// </summary>
		public void Insert(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_BigID BDBillNo, CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID, CYSAREX.DWPUB.BLL.t_ID CurrencyID, CYSAREX.DWPUB.BLL.t_Float ExchangeRate, CYSAREX.DWPUB.BLL.t_DTSmall PaymentDeadline, CYSAREX.DWPUB.BLL.t_DTSmall ReceiveDeadline, CYSAREX.DWPUB.BLL.t_BigID SMInvoiceNo, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_nUser MarkUser, CYSAREX.DWPUB.BLL.t_BigID MarkUserNCodeID, CYSAREX.DWPUB.BLL.t_nUser MakeOutMan, CYSAREX.DWPUB.BLL.t_BigID MakeOutManNCodeID, CYSAREX.DWPUB.BLL.t_BigID ReceiveNo, CYSAREX.DWPUB.BLL.t_BigID StockBillNo, CYSAREX.DWPUB.BLL.t_ID BDBillClassID)
		{
			// An out parameter must be assigned before it is read, so it is given its default
			// here, used to seed the output parameter below, and overwritten after execution.
			InvoiceNo = default(CYSAREX.DWPUB.BLL.t_BigID);
			Description.IsNullToEmpty();

			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			// Only this parameter gets the extra true argument, and it is the one the SQL assigns
			// and the code reads back after execution.
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo, true));
			parameterCollection.Add(new TSDbParameter("BDBillNo", BDBillNo));
			parameterCollection.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			parameterCollection.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			parameterCollection.Add(new TSDbParameter("CurrencyID", CurrencyID));
			parameterCollection.Add(new TSDbParameter("ExchangeRate", ExchangeRate));
			parameterCollection.Add(new TSDbParameter("PaymentDeadline", PaymentDeadline));
			parameterCollection.Add(new TSDbParameter("ReceiveDeadline", ReceiveDeadline));
			parameterCollection.Add(new TSDbParameter("SMInvoiceNo", SMInvoiceNo));
			parameterCollection.Add(new TSDbParameter("Description", Description));
			parameterCollection.Add(new TSDbParameter("MarkUser", MarkUser));
			parameterCollection.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
			parameterCollection.Add(new TSDbParameter("MakeOutMan", MakeOutMan));
			parameterCollection.Add(new TSDbParameter("MakeOutManNCodeID", MakeOutManNCodeID));
			parameterCollection.Add(new TSDbParameter("ReceiveNo", ReceiveNo));
			parameterCollection.Add(new TSDbParameter("StockBillNo", StockBillNo));
			// LoginName is not a method argument; it is built from args so that ChangedBy always
			// reflects the calling session.
			parameterCollection.Add(new TSDbParameter("LoginName", new t_nUser((string)(args.LoginName))));
			parameterCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));

			// scope_identity() returns the identity generated in this batch's own scope, so
			// identities that triggers create in other tables do not end up in @InvoiceNo.
			string sqlString = @"
insert	dbo.RPInvoiceHeader
(	BDBillNo,
	SupplierNCodeID, DepartmentNCodeID, CurrencyID, ExchangeRate, 
	PaymentDeadline, ReceiveDeadline, SMInvoiceNo, Description, 
	MarkUser, MarkUserNCodeID, MakeOutMan, MakeOutManNCodeID, ChangedBy, ChangeTime, ReceiveNo, StockBillNo,BDBillClassID )
values
(	@BDBillNo, 
	@SupplierNCodeID,@DepartmentNCodeID, @CurrencyID, @ExchangeRate, 
	@PaymentDeadline, @ReceiveDeadline, @SMInvoiceNo, @Description, 
	@MarkUser, @MarkUserNCodeID, @MakeOutMan, @MakeOutManNCodeID, @LoginName, getdate(), @ReceiveNo, @StockBillNo, @BDBillClassID)

set	@InvoiceNo = scope_identity()
";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);

			// Reads the output value back from the collection by name. This must run after
			// ExecuteNonQuery, because before it the parameter still holds the default assigned
			// above.
			InvoiceNo.SetValueWithObject(((TSDbParameter)parameterCollection["InvoiceNo"]).Value);
		}

		/// <summary>
		/// Rewrites the editable fields of the header with this InvoiceNo. BDBillNo, currency,
		/// exchange rate, the receive and stock links and the bill class are left unchanged, and
		/// the amount columns are handled by UpdateInvoiceHeaderAmount. If no row matches, nothing
		/// changes and this SQL raises no error.
		/// </summary>
		public void Update(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID,
			CYSAREX.DWPUB.BLL.t_DTSmall PaymentDeadline, CYSAREX.DWPUB.BLL.t_DTSmall ReceiveDeadline, CYSAREX.DWPUB.BLL.t_BigID SMInvoiceNo, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_nUser MarkUser,
			CYSAREX.DWPUB.BLL.t_BigID MarkUserNCodeID, CYSAREX.DWPUB.BLL.t_nUser MakeOutMan, CYSAREX.DWPUB.BLL.t_BigID MakeOutManNCodeID)
		{
			Description.IsNullToEmpty();

			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameterCollection.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			parameterCollection.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			parameterCollection.Add(new TSDbParameter("PaymentDeadline", PaymentDeadline));
			parameterCollection.Add(new TSDbParameter("ReceiveDeadline", ReceiveDeadline));
			parameterCollection.Add(new TSDbParameter("SMInvoiceNo", SMInvoiceNo));
			parameterCollection.Add(new TSDbParameter("Description", Description));
			parameterCollection.Add(new TSDbParameter("MarkUser", MarkUser));
			parameterCollection.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
			parameterCollection.Add(new TSDbParameter("MakeOutMan", MakeOutMan));
			parameterCollection.Add(new TSDbParameter("MakeOutManNCodeID", MakeOutManNCodeID));
			parameterCollection.Add(new TSDbParameter("LoginName", new t_nUser((string)(args.LoginName))));

			string sqlString = @"
update	dbo.RPInvoiceHeader
set	SupplierNCodeID = @SupplierNCodeID, 
	DepartmentNCodeID = @DepartmentNCodeID, 
	PaymentDeadline = @PaymentDeadline, 
	ReceiveDeadline = @ReceiveDeadline, 
	SMInvoiceNo = @SMInvoiceNo,
	Description = @Description,
	MarkUser = @MarkUser,
	MarkUserNCodeID = @MarkUserNCodeID,
	MakeOutMan = @MakeOutMan,
	MakeOutManNCodeID = @MakeOutManNCodeID,
	ChangedBy = @LoginName, 
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Both statements run in one command text, with the detail rows deleted before the header
		/// so that no detail row is left referring to a header that is gone.
		/// </summary>
		public void Delete(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

			string sqlString = @"
            
-- 删除明细
delete	dbo.RPInvoiceDetail
where	InvoiceNo = @InvoiceNo

-- 删除单头
delete	dbo.RPInvoiceHeader
where	InvoiceNo = @InvoiceNo
            ";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Returns all columns of the header with the given InvoiceNo, or an empty table if none
		/// matches.
		/// </summary>
		public System.Data.DataTable GetHeader(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

			string sqlString = @"
            select *
            from dbo.RPInvoiceHeader
            where InvoiceNo = @InvoiceNo
            ";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parameterCollection);
		}

		/// <summary>
		/// Applies a delta rather than setting totals: each amount column loses the value passed as
		/// ...4Org and gains the value passed as ...4Current. For example, InvoiceAmount 500 with
		/// TotalAmount4Org 200 and TotalAmount4Current 350 becomes 500 - 200 + 350 = 650. The Real
		/// columns move by the same pair, and the Original columns by the Original pair. SQL
		/// arithmetic with null yields null, so a null column or parameter leaves that column null.
		/// </summary>
		public void UpdateInvoiceHeaderAmount(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, 
			t_Amount TotalAmount4Current, t_Amount TotalAmount4Org, 
			t_Amount OriginalTotalAmount4Org, t_Amount OriginalTotalAmount4Current)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameterCollection.Add(new TSDbParameter("TotalAmount4Current", TotalAmount4Current));
			parameterCollection.Add(new TSDbParameter("TotalAmount4Org", TotalAmount4Org));
			parameterCollection.Add(new TSDbParameter("OriginalTotalAmount4Org", OriginalTotalAmount4Org));
			parameterCollection.Add(new TSDbParameter("OriginalTotalAmount4Current", OriginalTotalAmount4Current));

			string sqlString = @"
            update	dbo.RPInvoiceHeader
            set	InvoiceAmount = InvoiceAmount - @TotalAmount4Org + @TotalAmount4Current,
	            InvoiceAmountReal = InvoiceAmountReal - @TotalAmount4Org + @TotalAmount4Current,
	            OriginalInvoiceAmount = OriginalInvoiceAmount - @OriginalTotalAmount4Org + @OriginalTotalAmount4Current,
	            OriginalInvoiceAmountReal = OriginalInvoiceAmountReal - @OriginalTotalAmount4Org + @OriginalTotalAmount4Current
            where	InvoiceNo = @InvoiceNo
            ";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Returns the suppliers referenced by invoice headers whose common bill row in dbo.BDBill
		/// passes the status filter, with the region name taken from dbo.BDNCode. The left join
		/// keeps suppliers without a region, giving them a null RegionNCodeName, and the in
		/// subquery lists each supplier once however many invoices it has.
		/// </summary>
		public System.Data.DataTable GetRPInvoiceSupplier(DALProfile.DALExecuteArgs args)
		{
			// Because and binds tighter than or, the filter reads as (ApproveStatus 0 and
			// IsCompleted 0) or (ApproveStatus 2 and ReceivedAmount differing from InvoiceAmount,
			// with nulls counted as 0).
			string sqlString = @"
            select  s.*, rn.NCodeName as RegionNCodeName
            from dbo.BDSupplier s
                left outer join dbo.BDNCode rn on
                    rn.NCodeItemID = s.SupplierRegionNCodeID
            where s.NCodeItemID in (
                select SupplierNCodeID 
                from dbo.RPInvoiceHeader h
                    inner join dbo.BDBill b on
                        b.BDBillNo = h.BDBillNo
                where   b.ApproveStatus=0 and
                        b.IsCompleted = 0 or
                        (b.ApproveStatus=2 and isnull(ReceivedAmount,0)<>isnull(InvoiceAmount,0)))
            ";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString);
		}

		/// <summary>
		/// Builds a supplier list from a table or view named by the caller. When SelectTarget.Value
		/// is null or empty, it returns a single row of three nulls with the same column names, so
		/// consumers still receive NCodeItemID, NCodeName and RegionNCodeName.
		/// </summary>
		public System.Data.DataTable GetRPInvoiceSupplier(DALProfile.DALExecuteArgs args, t_Desc SelectTarget,
			t_BigDesc Criteria)
		{
			string sqlString, criteria;
			string selectTarget = SelectTarget.Value;

			if (string.IsNullOrEmpty(selectTarget))
			{
				sqlString = @"
select  null as NCodeItemID, null as NCodeName, null as RegionNCodeName";
			}
			else
			{
				// Criteria is inserted as raw SQL text after where, so it must be a complete
				// condition over the target's columns. Null or empty text produces no where
				// clause, and every row is returned.
				criteria = string.IsNullOrEmpty(Criteria.Value) ? string.Empty : "where  " + Criteria.Value;
				// The target name is wrapped in square brackets with each ] doubled, so a name
				// like Sup]View becomes [Sup]]View] and is read as one identifier in the dbo
				// schema. distinct folds repeated suppliers into one row.
				sqlString = string.Format(@"
select  distinct 
		SupplierNCodeID as NCodeItemID,
		SupplierNCodeName as NCodeName,
		SupplierRegionNCodeName as RegionNCodeName
from	dbo.{0}
{1} ", "[" + selectTarget.Replace("]", "]]") + "]", criteria);
			}

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString);
		}

		/// <summary>
		/// Posts the invoice amount to at most one linked document and then marks the header
		/// submitted and approved. A non-zero SMInvoiceNo takes priority, and StockBillNo is then
		/// ignored. On an SM invoice, class 202 adds to the receive columns and every other class
		/// adds to the payment columns. On a stock bill, only class 201 changes ChargeAmount.
		/// </summary>
		public void Approve(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID InvoiceNo, t_BigID SMInvoiceNo, t_ID BDBillClassID, t_Amount InvoiceAmount, t_BigID StockBillNo, t_Bool IsRedBill, t_Amount OriginalInvoiceAmount)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("SessionID", SessionID));
			// The name is wrapped as t_nDesc here, not as the t_nUser used by Insert and Update;
			// it fills VersionDoneBy, ApproveBy and ChangedBy.
			parameterCollection.Add(new TSDbParameter("LoginName", new t_nDesc((string)(args.LoginName))));
			parameterCollection.Add(new TSDbParameter("LockerID", LockerID));
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameterCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			parameterCollection.Add(new TSDbParameter("SMInvoiceNo", SMInvoiceNo));
			parameterCollection.Add(new TSDbParameter("InvoiceAmount", InvoiceAmount));
			parameterCollection.Add(new TSDbParameter("StockBillNo", StockBillNo));
			parameterCollection.Add(new TSDbParameter("IsRedBill", IsRedBill));
			parameterCollection.Add(new TSDbParameter("OriginalInvoiceAmount", OriginalInvoiceAmount));

			// The amounts come from the arguments, not the stored header, while UnApprove later
			// subtracts the stored InvoiceAmount and OriginalInvoiceAmount, so the two must agree
			// for the linked totals to return to where they started. isnull makes a missing link
			// number or total count as 0. Worked case: ChargeAmount 100, InvoiceAmount 30 and
			// IsRedBill 1 give 100 + (-1)*30 = 70; with IsRedBill 0 the result is 130.
			string sqlString = @"
set nocount on

-- ***********************************
-- 校验记录锁
--declare	@Return		t_ID

--exec	@Return = dbo.SBLocker_CheckNotZero
--		@LockerID, @SessionID, @LoginName, 'RPInvoiceHeader'

--if	@Return <> 0
--	return
	
if	isnull(@SMInvoiceNo,0) <> 0
begin
	if @BDBillClassID = 202	--应收费用
	begin
		update	dbo.SMInvoiceHeader
		set	OriginalRPReceiveAmount = isnull(OriginalRPReceiveAmount,0) + @OriginalInvoiceAmount,
			RPReceiveAmount	=isnull(RPReceiveAmount,0)+@InvoiceAmount
		where	InvoiceNo = @SMInvoiceNo 
	end
	else
	begin
		update	dbo.SMInvoiceHeader
		set	OriginalRPPaymentAmount = isnull(OriginalRPPaymentAmount,0) + @OriginalInvoiceAmount,
			RPPaymentAmount	=isnull(RPPaymentAmount,0)+@InvoiceAmount
		where	InvoiceNo = @SMInvoiceNo 
	end
end 	
else if isnull(@StockBillNo,0) <> 0
begin
	if	@BDBillClassID = 201	--应付费用
	begin
		update	dbo.IMStockBillHeader
		set	ChargeAmount = isnull(ChargeAmount,0) +(case when @IsRedBill= 0 then 1 else -1 end )* @InvoiceAmount
		where	StockBillNo = @StockBillNo 
	end
end
--***********************************************
--信用额度的剩余金额
--if	@BDBillClassID =202
--begin
--	update	dbo.BDCustomer
--	set	CreditApproveAmount = isnull(CreditApproveAmount,0) + (case when @IsRedBill =0 then isnull(@InvoiceAmount,0) else (-1)*isnull(@InvoiceAmount,0) end)
--	where	NCodeItemID = @CustomerNCodeID
--end
--***********************************************	
--提交
update	dbo.RPInvoiceHeader
set	BillVersionDone = 1,
	VersionDoneBy = @LoginName,
	VersionDoneTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
--审核
update	dbo.RPInvoiceHeader
set	ApproveStatus = 2,
	ApproveBy = @LoginName,
	ApproveTime = getdate(),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Reverses Approve using values read from the stored header rather than from arguments. It
		/// stops with raiserror when IsVerified or BalanceStatus is non-zero, or when
		/// TurnVerifyInvoieNo is set and IsAllow is null or 0; a non-zero IsAllow skips only that
		/// last check. It then subtracts from the same linked document Approve would choose, clears
		/// approval and submission, and increments BillVersion.
		/// </summary>
		public void UnApprove(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID, t_BigID InvoiceNo, t_Bool IsAllow)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("SessionID", SessionID));
			parameterCollection.Add(new TSDbParameter("LoginName", new t_nDesc((string)(args.LoginName))));
			parameterCollection.Add(new TSDbParameter("LockerID", LockerID));
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameterCollection.Add(new TSDbParameter("IsAllow", IsAllow));

			// Each raiserror with seterror reports the error to the client and sets @@ERROR, and
			// the return after it ends the batch before any update runs. If InvoiceNo matches no
			// header, the select leaves every variable null, both link branches are skipped, and
			// the final updates touch no rows. Reversing the stock case: ChargeAmount 70,
			// InvoiceAmount 30 and IsRedBill 1 give 70 - (-1)*30 = 100, restoring the value from
			// before Approve.
			string sqlString = @"
set nocount on

-- ***********************************
-- 校验记录锁
--declare	@Return		t_ID

--exec	@Return = dbo.SBLocker_CheckNotZero
--		@LockerID, @SessionID, @LoginName, 'RPInvoiceHeader'

--if	@Return <> 0
--	return	
-- ***********************************

-- 校验发票的可操作性
--exec	@Return = dbo.RPInvoiceHeader_VerifyStatus
--		@InvoiceNo

--if	@Return <> 0
--	return	
	
if 	exists(	select	InvoiceNo
		from	dbo.RPInvoiceHeader
		where	InvoiceNo = @InvoiceNo	and
				IsVerified <> 0	)
begin
	-- 所选发票已进行结算，无法执行反审核操作。
	raiserror( 80000, 11, 1, 66012 ) with seterror
	return 
end

if 	exists(	select	InvoiceNo
		from	dbo.RPInvoiceHeader
		where	InvoiceNo = @InvoiceNo	and
			BalanceStatus <> 0	)
begin
	-- 所选发票已进行结算，无法执行反审核操作。
	raiserror( 80000, 11, 1, 66012 ) with seterror
	return 
end

-- 读取对应的公用单号
declare	@BDBillNo			t_BigID
declare	@BDBillClassID			t_ID
declare	@IsRedBill			t_Status
declare	@ProductionTaskNo		t_BigID
declare	@SMInvoiceNo			t_BigID
declare	@InvoiceAmount			t_Amount
declare	@OriginalInvoiceAmount		t_Amount
declare	@CustomerNCodeID	t_BigID
declare	@TurnVerifyInvoieNo	t_BigID
declare	@StockBillNo			t_BigID

select	@BDBillNo = h.BDBillNo,
	@BDBillClassID = BDBillClassID,
	@IsRedBill = IsRedBill,
	@SMInvoiceNo = SMInvoiceNo,
	@InvoiceAmount = InvoiceAmount,
	@OriginalInvoiceAmount = OriginalInvoiceAmount,
	@CustomerNCodeID = CustomerNCodeID,
	@TurnVerifyInvoieNo = TurnVerifyInvoieNo,
	@StockBillNo = StockBillNo
from	dbo.RPInvoiceHeader h 
where	InvoiceNo = @InvoiceNo
--***************************************
set	@IsAllow = isnull(@IsAllow,0)

if	@IsAllow =0 and isnull(@TurnVerifyInvoieNo,0) <> 0
begin
	if @BDBillClassID=202
	begin
		-- 本单据是通过应收款转销生成，只能在应收款转销的界面上反转销！
		raiserror( 80000, 11, 1, 69239 ) with seterror
		return 
	end
	else
	begin
		-- 本单据是通过应付款转销生成，只能在应付款转销的界面上反转销！
		raiserror( 80000, 11, 1, 69240 ) with seterror
		return 
	end
end
--**************************************************
/*
if	@BDBillClassID = 201	and
	@IsRedBill = 0
begin
	-- 校验当前发票明细是否已关联生成红字发票
	declare	Detail_Cursor cursor local static read_only
	for	select	ProductionTaskNo
		from	dbo.RPInvoiceDetail
		where	InvoiceNo = @InvoiceNo

	open	Detail_Cursor

	while	1 = 1
	begin
		fetch next from Detail_Cursor
		into	@ProductionTaskNo

		if	@@fetch_status <> 0
			break
			
		if	@ProductionTaskNo is not null	and
			@ProductionTaskNo <> 0
		begin
			if exists(	select	ProductionTaskNo
					from	dbo.PTProductionTask
					where	ProductionTaskNo = @ProductionTaskNo	and
						PaymentedBillRedCharge <> 0	)
			begin
				-- 当前发票已经关联生成红字发票，无法反审核。
				raiserror( 80000, 11, 1, 69045 )
				return 
			end
		end
	end

	close Detail_Cursor
	deallocate Detail_Cursor
end
*/

-- 执行公用单据的反审核
--exec	@Return = dbo.BDBill_UnApprove
--		@SessionID, @LoginName, @BDBillNo

--if	@Return <> 0
--	return	
	
-- ****************************************
-- 更新相关单据行的数量
-- ****************************************
--exec	@Return = dbo.BDBill_RefApprove
--		@SessionID, @LoginName,
--		@BDBillClassID, @InvoiceNo,
--		0			-- @ApproveStatus -- 0 反审; 1 审核

--if	@Return <> 0
--	return	
	
if	isnull(@SMInvoiceNo,0) <> 0
begin
	if @BDBillClassID = 202	--应收费用
	begin
		update	dbo.SMInvoiceHeader
		set	OriginalRPReceiveAmount = isnull(OriginalRPReceiveAmount,0) - @OriginalInvoiceAmount,
			RPReceiveAmount	=isnull(RPReceiveAmount,0)-@InvoiceAmount
		where	InvoiceNo = @SMInvoiceNo 
	end
	else
	begin
		update	dbo.SMInvoiceHeader
		set	OriginalRPPaymentAmount = isnull(OriginalRPPaymentAmount,0) - @OriginalInvoiceAmount,
			RPPaymentAmount	=isnull(RPPaymentAmount,0)-@InvoiceAmount
		where	InvoiceNo = @SMInvoiceNo 
	end
end 
else if isnull(@StockBillNo,0) <> 0
begin
	if	@BDBillClassID = 201	--应付费用
	begin
		update	dbo.IMStockBillHeader
		set	ChargeAmount = isnull(ChargeAmount,0) - (case when @IsRedBill= 0 then 1 else -1 end )* @InvoiceAmount
		where	StockBillNo = @StockBillNo 
	end
end	
--***********************************************
--信用额度的剩余金额
--if	@BDBillClassID =202
--begin
--	update	dbo.BDCustomer
--	set	CreditApproveAmount = isnull(CreditApproveAmount,0) - (case when @IsRedBill =0 then isnull(@InvoiceAmount,0) else (-1)*isnull(@InvoiceAmount,0) end)
--	where	NCodeItemID = @CustomerNCodeID
--end
--***********************************************	
--反审核
update	dbo.RPInvoiceHeader
set	ApproveStatus = 0,
	ApproveBy = '',
	ApproveTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
--反提交
update	dbo.RPInvoiceHeader
set	BillVersionDone = 0,
	BillVersion = BillVersion + 1,
	VersionDoneBy = '',
	VersionDoneTime = null,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	InvoiceNo = @InvoiceNo
";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Sets the cancel flag and records who cancelled and when. It does not check approval
		/// state and leaves amounts and linked documents alone. Calling it again only rewrites
		/// CancelBy and CancelTime.
		/// </summary>
		public void Cancel(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo)
		{
			t_nUser CancelBy = new t_nUser((string)(args.LoginName));

			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameterCollection.Add(new TSDbParameter("CancelBy", CancelBy));

			string sqlString = @"
update h
set IsCanceled = 1,
    CancelBy = @CancelBy,
    CancelTime = getdate()
from    dbo.RPInvoiceHeader h
where   InvoiceNo = @InvoiceNo";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Clears the cancel flag and resets CancelBy to an empty string and CancelTime to null,
		/// the same cleared values UnApprove writes to its user and time columns.
		/// </summary>
		public void UnCancel(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

			string sqlString = @"
update h
set IsCanceled = 0,
    CancelBy = '',
    CancelTime = null
from    dbo.RPInvoiceHeader h
where InvoiceNo = @InvoiceNo";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Writes BillCoding exactly as given, with no uniqueness test; that test is done by
		/// GetHeaderByBillCoding.
		/// </summary>
		public void RPInvoiceHeaderUpdateBillCoding(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc BillCoding)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameterCollection.Add(new TSDbParameter("BillCoding", BillCoding));

			string sqlString = @"
update	dbo.RPInvoiceHeader
set	BillCoding = @BillCoding 
where	InvoiceNo = @InvoiceNo
";

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, parameterCollection, true);
		}

		/// <summary>
		/// Returns one row for each other non-cancelled header already using BillCoding, so an
		/// empty table means the code is free. A null InvoiceNo checks against all headers, as for
		/// a new invoice, while a non-null one excludes that invoice so re-saving it does not match
		/// itself. Cancelled headers never block reuse, and a null BillCoding matches nothing
		/// because = null is never true.
		/// </summary>
		public DataTable GetHeaderByBillCoding(DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc BillCoding)
		{
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("BillCoding", BillCoding));
			parameterCollection.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

			string sqlString = @"
            select 1 
            from dbo.RPInvoiceHeader 
            where BillCoding = @BillCoding and IsCanceled = 0 and 
                  ( @InvoiceNo is null or InvoiceNo <> @InvoiceNo )";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parameterCollection);
		}

	}
}
