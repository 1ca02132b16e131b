/*
 * Stores and changes rows of the per-account cash ledger table dbo.CMFundBook by binding named
 * TSDbParameters to SQL text and running it through DBHelper.ExecuteNonQuery. Insert keeps the
 * ledger consistent: it checks the amounts, places the new row in day order and in debit-side or
 * credit-side order, computes its running balance from the row before it, and moves the balances
 * of every later row of the account by the same net amount. Update writes the passed values as
 * they are, and Delete removes one row; neither adjusts other rows. The class holds no fields, and
 * each call builds its own parameter collection. The constructor only calls the partial OnCreated
 * hook.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALRP;

namespace ZENROVIO.DALMSSQLRP
{
	/// <summary>
	/// 资金账簿的数据访问类文件
	/// </summary>
	public partial class DALCMFundBook : IDALCMFundBook
	{
		/// <summary>
		/// 数据访问方法：增加记录
		/// </summary>
		/// <param name="args">数据访问方法运行的参数（指明数据库连接）</param>
		/// <param name="CreditAmount">贷方金额</param>
		/// <param name="BookDate">记账日期</param>
		/// <param name="AcceptAccountNCodeID">对方账户NCode</param>
		/// <param name="DebitAmount">借方金额</param>
		/// <param name="FiscalPeriodID">会计期间ID</param>
		/// <param name="CurrencyID">币种ID</param>
		/// <param name="BalanceAmount">结余</param>
		/// <param name="SettlementNCodeID">结算方式NCode</param>
		/// <param name="SettleNumber">票据号</param>
		/// <param name="SettleDate">票据日期</param>
		/// <param name="SupplierNCodeID">供应商NCode</param>
		/// <param name="CustomerNCodeID">客户NCode</param>
		/// <param name="DigestContent">业务摘要</param>
		/// <param name="Description">备注</param>
		/// <param name="BookCheckStatus">月结状态</param>
		/// <param name="BookCheckDate">月结日期（对于月结后反月结操作，保存上一次月结日期）</param>
		/// <param name="IsInitalLine">期初建账行（如果是期初建账行，则不生成凭证）</param>
		/// <param name="BaseBalanceAmount">本位币余额</param>
		/// <param name="PeriodDCSeq">会计期间内，借贷方同时不为零的行的序号</param>
		/// <param name="DateSeq">当天序号</param>
		/// <param name="BelongFundBookID">归属资金账簿ID</param>
		/// <param name="BaseCreditAmount">本位币贷方金额</param>
		/// <param name="BaseDebitAmount">本位币借方金额</param>
		/// <param name="AccountNCodeID">帐户NCode</param>
		/// <param name="FundBookID">出纳账簿ID</param>
		/// <param name="ExchangeRate">本位币汇率</param>
		/// <param name="FundBookType">出纳账簿分类</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DALCMFundBook_Insert(ZENROVIO.DALProfile.DALExecuteArgs args , out t_BigID FundBookID , t_BigID AccountNCodeID , t_ID FiscalPeriodID , t_ID CurrencyID , t_DTSmall BookDate , t_ID DateSeq , t_ID PeriodDCSeq , t_Amount DebitAmount , t_Amount CreditAmount , t_Amount BalanceAmount , t_Amount BaseDebitAmount , t_Amount BaseCreditAmount , t_Amount BaseBalanceAmount , t_BigID SettlementNCodeID , t_Desc SettleNumber , t_DTSmall SettleDate , t_BigID SupplierNCodeID , t_BigID CustomerNCodeID , t_nDesc DigestContent , t_nDesc Description , t_Bool BookCheckStatus , t_DTSmall BookCheckDate , t_Bool IsInitalLine, t_Bool QueryOnly , t_BigID AcceptAccountNCodeID , t_BigID BelongFundBookID , t_Float ExchangeRate , t_Status FundBookType)
		{
			// C# requires an out argument to be assigned before return, and this default is also
			// the starting value of the FundBookID parameter added next.
			FundBookID = default(t_BigID);
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			// The batch ends by setting @FundBookID to scope_identity(), and the value is read
			// back from this same parameter after execution.
			parameters.Add(new TSDbParameter("FundBookID", FundBookID, true));
			parameters.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));
			parameters.Add(new TSDbParameter("FiscalPeriodID", FiscalPeriodID));
			// When dbo.FDAccount has a row whose NCodeItemID equals the account, the batch
			// replaces this value with that account's CurrencyID. With no matching row, the select
			// assigns nothing and the passed value is kept.
			parameters.Add(new TSDbParameter("CurrencyID", CurrencyID));
			// The batch truncates BookDate to midnight before any comparison, so a 15:30 entry is
			// grouped with all other entries of that day.
			parameters.Add(new TSDbParameter("BookDate", BookDate));
			// If null, the row goes after the day's last non-initial row: the highest DateSeq plus
			// one, or 1 on an empty day. If a value is given, the row takes that position; with
			// rows 1, 2, 3 on the day and DateSeq 2, the old 2 and 3 become 3 and 4.
			parameters.Add(new TSDbParameter("DateSeq", DateSeq));
			// The batch discards this value. It takes the highest PeriodDCSeq among earlier rows
			// of the same fiscal period on the same side (debit or credit) and adds one, or uses 1
			// if there are none. It then raises same-side rows at or above that number by one;
			// with debit rows 1, 2, 3 and the new debit placed after row 2, it gets 3 and the old
			// 3 becomes 4.
			parameters.Add(new TSDbParameter("PeriodDCSeq", PeriodDCSeq));
			// Null debit and credit are treated as 0. Exactly one of them must be non-zero;
			// otherwise the batch raises error 80000 with argument 72001 and returns before
			// writing anything.
			parameters.Add(new TSDbParameter("DebitAmount", DebitAmount));
			parameters.Add(new TSDbParameter("CreditAmount", CreditAmount));
			parameters.Add(new TSDbParameter("BalanceAmount", BalanceAmount));
			// Each base-currency amount must be non-zero exactly where its matching amount is
			// non-zero. Otherwise error 80000 with argument 72012 is raised and the batch returns
			// before any write.
			parameters.Add(new TSDbParameter("BaseDebitAmount", BaseDebitAmount));
			parameters.Add(new TSDbParameter("BaseCreditAmount", BaseCreditAmount));
			parameters.Add(new TSDbParameter("BaseBalanceAmount", BaseBalanceAmount));
			parameters.Add(new TSDbParameter("SettlementNCodeID", SettlementNCodeID));
			parameters.Add(new TSDbParameter("SettleNumber", SettleNumber));
			parameters.Add(new TSDbParameter("SettleDate", SettleDate));
			parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
			parameters.Add(new TSDbParameter("DigestContent", DigestContent));
			parameters.Add(new TSDbParameter("Description", Description));
			parameters.Add(new TSDbParameter("BookCheckStatus", BookCheckStatus));
			parameters.Add(new TSDbParameter("BookCheckDate", BookCheckDate));
			parameters.Add(new TSDbParameter("IsInitalLine", IsInitalLine));
			parameters.Add(new TSDbParameter("QueryOnly", QueryOnly));
			// The batch sets both @AcceptAccountNCodeID and @BelongFundBookID to null before
			// inserting, so the values passed for these two are never stored.
			parameters.Add(new TSDbParameter("AcceptAccountNCodeID", AcceptAccountNCodeID));
			parameters.Add(new TSDbParameter("BelongFundBookID", BelongFundBookID));
			parameters.Add(new TSDbParameter("ExchangeRate", ExchangeRate));
			// A null type is stored as 0.
			parameters.Add(new TSDbParameter("FundBookType", FundBookType));
			// The login name fills both CreatedBy and ChangedBy of the new row.
			parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
			// the batch writes the entry's voucher, which no caller gives: none
			parameters.Add(new TSDbParameter("VoucherGroupNameAndNumber", new t_nDesc()));
			// The previous balance comes from the nearest earlier non-initial row of the account,
			// ordered by BookDate, DateSeq and FundBookID, and is 0 if no such row exists. The new
			// balance is that value plus debit minus credit, and the base columns follow the same
			// rule. After the insert, every later row of the account is shifted by the same net
			// amount. For example, with a previous balance of 500 and a debit of 200, the row
			// stores 700 and a later row holding 900 becomes 1100.
			const string sql =
@"
set	@FundBookType = isnull(@FundBookType, 0)
set	@AcceptAccountNCodeID = null
set	@BelongFundBookID = null

declare	@Return			int
declare	@Now			t_DTSmall
declare	@BalanceAmountLast	t_Amount
declare	@DateSeqMax		t_ID
declare	@AccountType		t_Status
declare	@NotInputBookDate	tinyint
declare	@BaseBalanceAmountLast	t_Amount
declare	@CMManualBaseAmount	t_Bool
declare	@NativeCurrency		t_ID

set	@Now = getdate()
set	@DebitAmount = isnull( @DebitAmount, 0 )
set	@CreditAmount = isnull( @CreditAmount, 0 )

if	@DebitAmount = 0 and @CreditAmount = 0 or
	@DebitAmount <> 0 and @CreditAmount <> 0
begin
	-- 借贷金额必须且只能输入一个。
	raiserror( 80000, 11, 1, 72001 ) with seterror
	return 80000
end

select	@AccountType = AccountType,
	@CurrencyID = CurrencyID
from	dbo.FDAccount
where	NCodeItemID = @AccountNCodeID

set @BookDate = dateadd(day,datediff(day,0,@BookDate),0)
if	( @DebitAmount = 0 and isnull( @BaseDebitAmount, 0 ) <> 0 ) or
	( @DebitAmount <> 0 and isnull( @BaseDebitAmount, 0 ) = 0 ) or
	( @CreditAmount = 0 and isnull( @BaseCreditAmount, 0 ) <> 0 ) or
	( @CreditAmount <> 0 and isnull( @BaseCreditAmount, 0 ) = 0 )
begin
	-- 借贷方本位币金额与借贷方金额必须不为0。
	raiserror( 80000, 11, 1, 72012 ) with seterror
	return 80000
end


-- 读取当次输入的记账日期最后一行的结余、序号
if	@DateSeq is null
begin
	-- 读取结余
	select	top 1 
		@BalanceAmountLast = BalanceAmount,
		@BaseBalanceAmountLast = BaseBalanceAmount
	from	dbo.CMFundBook
	where	AccountNCodeID = @AccountNCodeID	and
		IsInitalLine = 0			and
		BookDate <= @BookDate		--FiscalPeriodID <= @FiscalPeriodID
	order by BookDate desc, DateSeq desc, FundBookID desc		
	
	if	@@rowcount = 0
	begin
		set	@BalanceAmountLast = 0
		set	@BaseBalanceAmountLast = 0
	end
	
	-- 读取序号
	select	top 1 
		@DateSeqMax = DateSeq
	from	dbo.CMFundBook
	where	AccountNCodeID = @AccountNCodeID	and
		IsInitalLine = 0			and
		BookDate = @BookDate
	order by DateSeq desc, FundBookID desc
	
	if	@@rowcount = 0
	begin
		set	@DateSeqMax = 1
	end
	else
		set	@DateSeqMax = @DateSeqMax + 1	
end
else	-- 读取当次输入的记账日期、当日序号的上一行的结余
begin
	set	@DateSeqMax = @DateSeq
	
	select	top 1 
		@BalanceAmountLast = BalanceAmount,
		@BaseBalanceAmountLast = BaseBalanceAmount
	from	dbo.CMFundBook
	where	AccountNCodeID = @AccountNCodeID	and
		IsInitalLine = 0			and
		( ( BookDate = @BookDate and DateSeq < @DateSeq ) or 
		  ( BookDate < @BookDate ) )
	order by BookDate desc, DateSeq desc, FundBookID desc
	
	if	@@rowcount = 0
	begin
		--select	@BalanceAmountLast = InitialAmount,
		--	@BaseBalanceAmountLast = BaseInitialAmount
		--from	dbo.CMFundLedger
		--where	FiscalPeriodID = @FiscalPeriodID	and
		--	AccountNCodeID = @AccountNCodeID
		
		--if	@@rowcount = 0
		begin
			set	@BalanceAmountLast = 0
			set	@BaseBalanceAmountLast = 0
		end
	end
		
	-- 如果存在相同记账日期、序号的行，则将该行及其后的序号加一
	if	exists(	select	FundBookID
			from	dbo.CMFundBook
			where	AccountNCodeID = @AccountNCodeID	and
				IsInitalLine = 0			and
				BookDate = @BookDate			and
				DateSeq = @DateSeq )
	begin
		update	dbo.CMFundBook
		set	DateSeq = DateSeq + 1
		where	AccountNCodeID = @AccountNCodeID	and
			IsInitalLine = 0			and
			BookDate = @BookDate			and
			DateSeq >= @DateSeq
	end
end
			
-- 读取 PeriodDCSeq
set	@PeriodDCSeq = null

select	@PeriodDCSeq = max( PeriodDCSeq )
from	dbo.CMFundBook
where	AccountNCodeID = @AccountNCodeID	and
	IsInitalLine = 0			and
	FiscalPeriodID = @FiscalPeriodID	and
	( ( BookDate = @BookDate and DateSeq < @DateSeqMax ) or 
	  ( BookDate < @BookDate ) )		and
	((@DebitAmount <> 0 and DebitAmount <> 0 ) or ( @CreditAmount <> 0 and CreditAmount <> 0 ))
	
if	@PeriodDCSeq is null
begin
	set	@PeriodDCSeq = 1
end
else
begin
	set	@PeriodDCSeq = @PeriodDCSeq + 1
end

if	exists(	select	PeriodDCSeq
		from	dbo.CMFundBook
		where	AccountNCodeID = @AccountNCodeID	and
			IsInitalLine = 0			and
			FiscalPeriodID = @FiscalPeriodID	and
			PeriodDCSeq >= @PeriodDCSeq		and
			( @DebitAmount <> 0 and DebitAmount <> 0 or @CreditAmount <> 0 and CreditAmount <> 0 ) )
begin
	update	dbo.CMFundBook
	set	PeriodDCSeq = PeriodDCSeq + 1
	where	AccountNCodeID = @AccountNCodeID	and
		IsInitalLine = 0			and
		FiscalPeriodID = @FiscalPeriodID	and
		PeriodDCSeq >= @PeriodDCSeq		and
		( @DebitAmount <> 0 and DebitAmount <> 0 or @CreditAmount <> 0 and CreditAmount <> 0 )
end

declare	@Count			t_ID
declare	@InitialAmount		t_Amount
declare	@BaseInitialAmount	t_Amount

select	@Count = count(*)
from	dbo.CMFundBook
where	AccountNCodeID = @AccountNCodeID	and
	IsInitalLine = 0			and
	BookDate <= @BookDate

-- 计算当前行的结余:1.判断如果此帐户，没有日记账的记录，则就读取日记账期初余额，否则，就读取上一行余额进行累加
if	@Count = 0
begin
	set	@BalanceAmount =isnull(@InitialAmount, 0) + isnull(@DebitAmount, 0) - isnull(@CreditAmount, 0) -- 删掉 isnull(@InitialAmount, 0) +
	set	@BaseBalanceAmount = isnull(@BaseInitialAmount, 0) + isnull(@BaseDebitAmount, 0) - isnull( @BaseCreditAmount, 0 )
end
else
begin
	begin
		set	@BalanceAmount = isnull(@BalanceAmountLast, 0) + isnull(@DebitAmount, 0) - isnull(@CreditAmount, 0)
		set	@BaseBalanceAmount = isnull( @BaseBalanceAmountLast, 0 ) + isnull( @BaseDebitAmount, 0 ) - isnull( @BaseCreditAmount, 0 )
	end
end

-- 添加新行
insert	dbo.CMFundBook
(	FiscalPeriodID, AccountNCodeID, CurrencyID, BookDate, DateSeq, PeriodDCSeq,
	DebitAmount, CreditAmount, BalanceAmount, 
	BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount,
	SettlementNCodeID, SettleNumber, SettleDate, SupplierNCodeID, CustomerNCodeID, DigestContent, 
	CreatedBy, CreateTime, IsInitalLine, 
	Description, ChangedBy, ChangeTime,
	AcceptAccountNCodeID, BelongFundBookID, VoucherGroupNameAndNumber, ExchangeRate, FundBookType )
values(	@FiscalPeriodID, @AccountNCodeID, @CurrencyID, @BookDate, @DateSeqMax, @PeriodDCSeq,
	@DebitAmount, @CreditAmount, @BalanceAmount, 
	isnull( @BaseDebitAmount, 0 ), isnull( @BaseCreditAmount, 0 ), isnull( @BaseBalanceAmount, 0 ),
	@SettlementNCodeID, @SettleNumber, @SettleDate, @SupplierNCodeID, @CustomerNCodeID, @DigestContent, 
	@LoginName, @Now, 0, 
	@Description, @LoginName, @Now,
	@AcceptAccountNCodeID, @BelongFundBookID, @VoucherGroupNameAndNumber, @ExchangeRate, @FundBookType )

set	@FundBookID = scope_identity()

-- 读取当前期间的结束日期
declare	@CurrentPeriodDate	t_DTSmall
declare	@CurrentDateFrom	t_DTSmall

select	@CurrentPeriodDate = LessThanDate,
	@CurrentDateFrom = DateFrom
from	dbo.FDFiscalPeriod
where	FiscalPeriodID = @FiscalPeriodID

-- 更新新增行后面的流水帐的结余
update	dbo.CMFundBook
set	BalanceAmount = isnull(BalanceAmount, 0) + @DebitAmount - @CreditAmount, --
	BaseBalanceAmount = isnull( BaseBalanceAmount, 0 ) + isnull( @BaseDebitAmount, 0 ) - isnull( @BaseCreditAmount, 0 )
where	AccountNCodeID = @AccountNCodeID	and
	( ( BookDate = @BookDate and DateSeq > @DateSeqMax ) or 
	  ( BookDate > @BookDate ) )

";
			// The checks, the renumbering, the insert and the balance shift all run as one command
			// text in this order. A rejected entry therefore returns 80000 before any row is
			// renumbered or changed.
			DBHelper.ExecuteNonQuery(args, CommandType.Text , sql , parameters, true);
			// Copies the identity of the inserted row, which the batch put into @FundBookID, into
			// the out argument. Until this line runs, the caller's variable holds only the default
			// value.
			FundBookID.SetValueWithObject(((TSDbParameter)parameters["FundBookID"]).Value);
		}


		/// <summary>
		/// 数据访问方法：更新记录
		/// </summary>
		/// <param name="args">数据访问方法运行的参数（指明数据库连接）</param>
		/// <param name="CreditAmount">贷方金额</param>
		/// <param name="BookDate">记账日期</param>
		/// <param name="AcceptAccountNCodeID">对方账户NCode</param>
		/// <param name="DebitAmount">借方金额</param>
		/// <param name="FiscalPeriodID">会计期间ID</param>
		/// <param name="CurrencyID">币种ID</param>
		/// <param name="BalanceAmount">结余</param>
		/// <param name="SettlementNCodeID">结算方式NCode</param>
		/// <param name="SettleNumber">票据号</param>
		/// <param name="SettleDate">票据日期</param>
		/// <param name="SupplierNCodeID">供应商NCode</param>
		/// <param name="CustomerNCodeID">客户NCode</param>
		/// <param name="DigestContent">业务摘要</param>
		/// <param name="Description">备注</param>
		/// <param name="BookCheckStatus">月结状态</param>
		/// <param name="BookCheckDate">月结日期（对于月结后反月结操作，保存上一次月结日期）</param>
		/// <param name="IsInitalLine">期初建账行（如果是期初建账行，则不生成凭证）</param>
		/// <param name="BaseBalanceAmount">本位币余额</param>
		/// <param name="PeriodDCSeq">会计期间内，借贷方同时不为零的行的序号</param>
		/// <param name="DateSeq">当天序号</param>
		/// <param name="BelongFundBookID">归属资金账簿ID</param>
		/// <param name="BaseCreditAmount">本位币贷方金额</param>
		/// <param name="BaseDebitAmount">本位币借方金额</param>
		/// <param name="AccountNCodeID">帐户NCode</param>
		/// <param name="FundBookID">出纳账簿ID</param>
		/// <param name="ExchangeRate">本位币汇率</param>
		/// <param name="FundBookType">出纳账簿分类</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DALCMFundBook_Update(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID FundBookID , t_BigID AccountNCodeID , t_ID FiscalPeriodID , t_ID CurrencyID , t_DTSmall BookDate , t_ID DateSeq , t_ID PeriodDCSeq , t_Amount DebitAmount , t_Amount CreditAmount , t_Amount BalanceAmount , t_Amount BaseDebitAmount , t_Amount BaseCreditAmount , t_Amount BaseBalanceAmount , t_BigID SettlementNCodeID , t_Desc SettleNumber , t_DTSmall SettleDate , t_BigID SupplierNCodeID , t_BigID CustomerNCodeID , t_nDesc DigestContent , t_nDesc Description , t_Bool BookCheckStatus , t_DTSmall BookCheckDate , t_Bool IsInitalLine, t_Bool QueryOnly , t_BigID AcceptAccountNCodeID , t_BigID BelongFundBookID , t_Float ExchangeRate , t_Status FundBookType)
		{
			// Update overwrites every listed column of the row given by FundBookID with exactly
			// the passed values. It does not validate, truncate BookDate or recompute anything.
			// The caller must therefore supply a balance, DateSeq and PeriodDCSeq that fit the
			// neighbouring rows, because later rows keep their stored balances when an amount
			// changes here.
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("FundBookID", FundBookID));
			parameters.Add(new TSDbParameter("AccountNCodeID", AccountNCodeID));
			parameters.Add(new TSDbParameter("FiscalPeriodID", FiscalPeriodID));
			parameters.Add(new TSDbParameter("CurrencyID", CurrencyID));
			parameters.Add(new TSDbParameter("BookDate", BookDate));
			parameters.Add(new TSDbParameter("DateSeq", DateSeq));
			parameters.Add(new TSDbParameter("PeriodDCSeq", PeriodDCSeq));
			parameters.Add(new TSDbParameter("DebitAmount", DebitAmount));
			parameters.Add(new TSDbParameter("CreditAmount", CreditAmount));
			parameters.Add(new TSDbParameter("BalanceAmount", BalanceAmount));
			parameters.Add(new TSDbParameter("BaseDebitAmount", BaseDebitAmount));
			parameters.Add(new TSDbParameter("BaseCreditAmount", BaseCreditAmount));
			parameters.Add(new TSDbParameter("BaseBalanceAmount", BaseBalanceAmount));
			parameters.Add(new TSDbParameter("SettlementNCodeID", SettlementNCodeID));
			parameters.Add(new TSDbParameter("SettleNumber", SettleNumber));
			parameters.Add(new TSDbParameter("SettleDate", SettleDate));
			parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
			parameters.Add(new TSDbParameter("DigestContent", DigestContent));
			parameters.Add(new TSDbParameter("Description", Description));
			parameters.Add(new TSDbParameter("BookCheckStatus", BookCheckStatus));
			parameters.Add(new TSDbParameter("BookCheckDate", BookCheckDate));
			parameters.Add(new TSDbParameter("IsInitalLine", IsInitalLine));
			parameters.Add(new TSDbParameter("QueryOnly", QueryOnly));
			parameters.Add(new TSDbParameter("AcceptAccountNCodeID", AcceptAccountNCodeID));
			parameters.Add(new TSDbParameter("BelongFundBookID", BelongFundBookID));
			parameters.Add(new TSDbParameter("ExchangeRate", ExchangeRate));
			parameters.Add(new TSDbParameter("FundBookType", FundBookType));
			parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
			// Unlike Insert, this text stores IsInitalLine, QueryOnly, BookCheckStatus,
			// BookCheckDate, AcceptAccountNCodeID and BelongFundBookID as passed. An unknown
			// FundBookID matches no row, and the statement itself changes nothing and raises no
			// error.
			const string sql =
@"
update dbo.CMFundBook
set AccountNCodeID = @AccountNCodeID,
    FiscalPeriodID = @FiscalPeriodID,
    CurrencyID = @CurrencyID,
    BookDate = @BookDate,
    DateSeq = @DateSeq,
    PeriodDCSeq = @PeriodDCSeq,
    DebitAmount = @DebitAmount,
    CreditAmount = @CreditAmount,
    BalanceAmount = @BalanceAmount,
    BaseDebitAmount = @BaseDebitAmount,
    BaseCreditAmount = @BaseCreditAmount,
    BaseBalanceAmount = @BaseBalanceAmount,
    SettlementNCodeID = @SettlementNCodeID,
    SettleNumber = @SettleNumber,
    SettleDate = @SettleDate,
    SupplierNCodeID = @SupplierNCodeID,
    CustomerNCodeID = @CustomerNCodeID,
    DigestContent = @DigestContent,
    Description = @Description,
    BookCheckStatus = @BookCheckStatus,
    BookCheckDate = @BookCheckDate,
    IsInitalLine = @IsInitalLine,
    QueryOnly = @QueryOnly,
    AcceptAccountNCodeID = @AcceptAccountNCodeID,
    BelongFundBookID = @BelongFundBookID,
    ExchangeRate = @ExchangeRate,
    FundBookType = @FundBookType
where FundBookID = @FundBookID
";
			// Runs the single update statement. Only the one row is touched, so any resequencing
			// or rebalancing of other entries has to be done elsewhere.
			DBHelper.ExecuteNonQuery(args, CommandType.Text , sql , parameters, true);
		}


		/// <summary>
		/// 数据访问方法：删除记录
		/// </summary>
		/// <param name="args">数据访问方法运行的参数（指明数据库连接）</param>
		/// <param name="FundBookID">出纳账簿ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DALCMFundBook_Delete(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID FundBookID)
		{
			// Delete needs only the row's identity, and the parameter name must match @FundBookID
			// in the text below.
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("FundBookID", FundBookID));
			const string sql =
@"
Delete dbo.CMFundBook
where FundBookID = @FundBookID
";
			// Removes just this row. Later rows of the account keep their stored balances, DateSeq
			// and PeriodDCSeq values, so gaps or stale balances remain unless another step adjusts
			// them. An unknown FundBookID deletes nothing.
			DBHelper.ExecuteNonQuery(args, CommandType.Text , sql , parameters, true);
		}


		/// <summary>
		/// 构造函数
		/// </summary>
		public DALCMFundBook()
		{
		    // Every instance runs the OnCreated hook once, at construction.
		    OnCreated();
		}

		/// <summary>
		/// A partial hook without a body here. If no other part of the class implements it, the
		/// call in the constructor has no effect.
		/// </summary>
		partial void OnCreated();
	}
}
