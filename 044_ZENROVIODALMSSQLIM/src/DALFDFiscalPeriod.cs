/*
 * Reads and changes fiscal-period rows in SQL Server for the inventory side of the program. It
 * finds the current period or the period for a date, closes and reopens a period, turns year and
 * period numbers into a date range, and checks a period's status. Each method follows the same
 * path: it sets its out arguments to defaults and builds a TSDbParameterCollection. That
 * collection holds the inputs, output parameters created with the true flag, and a LoginName taken
 * from args. The method then runs one inline T-SQL batch through DBHelper.ExecuteNonQuery and
 * copies the output values back into the out arguments. The methods share no fields, but
 * PeriodClose and PeriodUnClose change the rows the other methods read.
 */
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLIM
{
	/// <summary>
	/// * 源文件描述:
	/// 	SQL Server 数据访问层
	/// </summary>
	public class DALFDFiscalPeriod : IDALFDFiscalPeriod
	{
		#region Instance Method
		/// <summary>
		/// 取当前会计期间
		/// </summary>
		/// <param name="args">运行参数。</param>
		/// <param name="SessionID">SessionID</param>
		/// <param name="Model">模块</param>
		/// <param name="FiscalYearID">会计年标识</param>
		/// <param name="FiscalPeriodID">会计期间标识</param>
		/// <param name="FiscalYear">会计年</param>
		/// <param name="FiscalPeriod">会计期间</param>
		/// <param name="DateFrom">期间从</param>
		/// <param name="DateTo">期间到</param>
		/// <param name="LessThanDate">小于日期</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void GetCurrent(
			DALExecuteArgs args,
			t_BigID SessionID,
			t_Status Model,
			out t_ID FiscalYearID,
			out t_ID FiscalPeriodID,
			out t_ID FiscalYear,
			out t_Status FiscalPeriod,
			out t_DTSmall DateFrom,
			out t_DTSmall DateTo,
			out t_DTSmall LessThanDate )
		{
			// The batch picks the period to treat as current for the module chosen by Model: 0
			// reads PeriodStatusIM and 1 reads PeriodStatusST. It first takes the LessThanDate of
			// the latest period, by DateFrom, whose status is 2. If there is none, it returns the
			// earliest period whose status is 0. Otherwise it returns the first period whose
			// DateFrom is on or after that LessThanDate, whatever its status. Example: periods 1
			// and 2 have status 2 and period 3 starts at period 2's LessThanDate, so period 3 is
			// returned.
			TSDbParameterCollection dps = null;
			// A Model other than 0 or 1 matches no row in either status query, so the batch
			// assigns no output at all. FiscalYear is read from FDFiscalYear only after a period
			// row was found, because that lookup needs the FiscalYearID just selected.
			string commandText = null;

			//
			// 初始化输出参数。
			//
			FiscalYearID = default( t_ID );
			// C# requires out arguments to be assigned; these defaults are also the values handed
			// to the output parameters created below.
			FiscalPeriodID = default( t_ID );
			// FiscalYear is typed t_ID but is filled from the FDFiscalYear.FiscalYear column, the
			// year value, not from FiscalYearID.
			FiscalYear = default( t_ID );
			FiscalPeriod = default( t_Status );
			DateFrom = default( t_DTSmall );
			DateTo = default( t_DTSmall );
			LessThanDate = default( t_DTSmall );

			//
			// 创建参数
			//
			dps = new TSDbParameterCollection();
		
			//
			// 创建参数。
			//
		 
			//
			// 创建参数SessionID。
			//
			dps.Add( new TSDbParameter( 
				"SessionID", 
				SessionID ) );
 
			//
			// 创建参数Model。
			//
			dps.Add( new TSDbParameter( 
				"Model", 
				Model ) );
 
			//
			// 创建参数FiscalYearID。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYearID", 
				FiscalYearID,
				true ) );
 
			//
			// 创建参数FiscalPeriodID。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodID", 
				FiscalPeriodID,
				true ) );
 
			//
			// 创建参数FiscalYear。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYear", 
				FiscalYear,
				true ) );
 
			//
			// 创建参数FiscalPeriod。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriod", 
				FiscalPeriod,
				true ) );
 
			//
			// 创建参数DateFrom。
			//
			dps.Add( new TSDbParameter( 
				"DateFrom", 
				DateFrom,
				true ) );
 
			//
			// 创建参数DateTo。
			//
			dps.Add( new TSDbParameter( 
				"DateTo", 
				DateTo,
				true ) );
 
			//
			// 创建参数LessThanDate。
			//
			dps.Add( new TSDbParameter( 
				"LessThanDate", 
				LessThanDate,
				true ) );
		
			//
			// 创建登录名的参数。
			//
			dps.Add( new TSDbParameter( "LoginName", new t_nUser( (string)args.LoginName ) ) );
			
			//
			// 字符串中不要包含 VarChar 变量。
			//
			commandText = @"
declare	@LessThanDateTemp	t_DTSmall

-- 取得最后一个已结账期间
select	top 1 @LessThanDateTemp = LessThanDate
from	dbo.FDFiscalPeriod
where	( @Model = 0 and PeriodStatusIM = 2 ) or
	( @Model = 1 and PeriodStatusST = 2 ) 
order by DateFrom desc

if	@@rowcount = 0
begin
	-- 取第一个已启用期间
	select	top 1
		@FiscalPeriodID = FiscalPeriodID,
		@FiscalYearID = FiscalYearID,
		@FiscalPeriod = FiscalPeriod,
		@DateFrom = DateFrom,
		@DateTo = DateTo,
		@LessThanDate = LessThanDate
	from	dbo.FDFiscalPeriod
	where	( @Model = 0 and PeriodStatusIM = 0 ) or
		( @Model = 1 and PeriodStatusST = 0 )
	order by DateFrom
	
	if	@@rowcount <> 0
	begin
		select	@FiscalYear = FiscalYear
		from	dbo.FDFiscalYear
		where	FiscalYearID = @FiscalYearID
	end
end
else
begin
	-- 取其下一个期间
	select	top 1 
		@FiscalPeriodID = FiscalPeriodID,
		@FiscalYearID = FiscalYearID,
		@FiscalPeriod = FiscalPeriod,
		@DateFrom = DateFrom,
		@DateTo = DateTo,
		@LessThanDate = LessThanDate
	from	dbo.FDFiscalPeriod
	where	DateFrom >= @LessThanDateTemp
	order by DateFrom	
	
	if	@@rowcount <> 0
	begin
		select	@FiscalYear = FiscalYear
		from	dbo.FDFiscalYear
		where	FiscalYearID = @FiscalYearID
	end
end
";

			//
			// 执行命令。
			//
			DBHelper.ExecuteNonQuery( 
				args, 
				CommandType.Text,
				commandText,
				dps,
				false );

			//
			// 记录相应的返回值。
			//
			FiscalPeriodID.SetValueWithObject( dps["FiscalPeriodID"].Value );
			// Values are matched by name, so each key read here must equal both a name added to
			// dps and the @ name assigned in the batch. Renaming only one side breaks the
			// read-back.
			FiscalYearID.SetValueWithObject( dps["FiscalYearID"].Value );
			FiscalYear.SetValueWithObject( dps["FiscalYear"].Value );
			FiscalPeriod.SetValueWithObject( dps["FiscalPeriod"].Value );
			// DateFrom, DateTo and LessThanDate come from the same row as FiscalPeriodID. The
			// period's span is DateFrom up to but not including LessThanDate, the same rule
			// GetByDate uses.
			DateFrom.SetValueWithObject( dps["DateFrom"].Value );
			DateTo.SetValueWithObject( dps["DateTo"].Value );
			LessThanDate.SetValueWithObject( dps["LessThanDate"].Value );
		}

		/// <summary>
		/// 根据日期返回会计期间
		/// </summary>
		/// <param name="args">运行参数。</param>
		/// <param name="SessionID">SessionID</param>
		/// <param name="FiscalYearID">会计年标识</param>
		/// <param name="FiscalPeriodID">会计期间标识</param>
		/// <param name="FiscalYear">会计年份</param>
		/// <param name="FiscalPeriod">会计期间</param>
		/// <param name="Date">日期</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void GetByDate(
			DALExecuteArgs args,
			t_BigID SessionID,
			out t_ID FiscalYearID,
			out t_ID FiscalPeriodID,
			out t_ID FiscalYear,
			out t_Status FiscalPeriod,
			t_DTSmall Date )
		{
			// The batch finds the period whose half-open range holds Date: DateFrom on or before
			// it and LessThanDate strictly after it. Example: a period starting on the 1st of a
			// month with LessThanDate on the 1st of the next month matches a Date on its last day.
			// A Date equal to LessThanDate falls into the following period.
			TSDbParameterCollection dps = null;
			// When no period covers Date, @@rowcount is 0 and the year lookup is skipped. All four
			// outputs are then left unassigned by the batch.
			string commandText = null;

			//
			// 初始化输出参数。
			//
			FiscalYearID = default( t_ID );
			FiscalPeriodID = default( t_ID );
			FiscalYear = default( t_ID );
			FiscalPeriod = default( t_Status );

			//
			// 创建参数
			//
			dps = new TSDbParameterCollection();
		
			//
			// 创建参数。
			//
		 
			//
			// 创建参数SessionID。
			//
			dps.Add( new TSDbParameter( 
				"SessionID", 
				SessionID ) );
 
			//
			// 创建参数FiscalYearID。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYearID", 
				FiscalYearID,
				true ) );
 
			//
			// 创建参数FiscalPeriodID。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodID", 
				FiscalPeriodID,
				true ) );
 
			//
			// 创建参数FiscalYear。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYear", 
				FiscalYear,
				true ) );
 
			//
			// 创建参数FiscalPeriod。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriod", 
				FiscalPeriod,
				true ) );
 
			//
			// 创建参数Date。
			//
			dps.Add( new TSDbParameter( 
				"Date", 
				Date ) );
		
			//
			// 创建登录名的参数。
			//
			dps.Add( new TSDbParameter( "LoginName", new t_nUser( (string)args.LoginName ) ) );
			
			//
			// 字符串中不要包含 VarChar 变量。
			//
			commandText = @"
select	@FiscalPeriodID = FiscalPeriodID,
	@FiscalYearID = FiscalYearID,
	@FiscalPeriod = FiscalPeriod
from	dbo.FDFiscalPeriod
where	DateFrom <= @Date	and
	@Date < LessThanDate

if	@@rowcount <> 0
begin
	select	@FiscalYear = FiscalYear
	from	dbo.FDFiscalYear
	where	FiscalYearID = @FiscalYearID
end
";

			//
			// 执行命令。
			//
			DBHelper.ExecuteNonQuery( 
				args, 
				CommandType.Text,
				commandText,
				dps,
				false );

			//
			// 记录相应的返回值。
			//
			FiscalPeriodID.SetValueWithObject( dps["FiscalPeriodID"].Value );
			// FiscalYear is only filled when a period row supplied FiscalYearID, so it can be set
			// only when FiscalPeriodID is.
			FiscalYearID.SetValueWithObject( dps["FiscalYearID"].Value );
			FiscalYear.SetValueWithObject( dps["FiscalYear"].Value );
			FiscalPeriod.SetValueWithObject( dps["FiscalPeriod"].Value );
		}

		/// <summary>
		/// 关闭会计期间
		/// </summary>
		/// <param name="args">运行参数。</param>
		/// <param name="SessionID">SessionID</param>
		/// <param name="FiscalPeriodID">会计期间</param>
		/// <param name="FiscalPeriodID_new">会计期间_new</param>
		/// <param name="FiscalPeriod_new">会计期间_new</param>
		/// <param name="FiscalYear_new">会计年份_new</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void PeriodClose(
			DALExecuteArgs args,
			t_BigID SessionID,
			t_ID FiscalPeriodID,
			out t_ID FiscalPeriodID_new,
			out t_Status FiscalPeriod_new,
			out t_ID FiscalYear_new )
		{
			// The batch loads the period by FiscalPeriodID and refuses to close it if its
			// PeriodStatusIM is already 2. It also refuses unless the latest earlier period,
			// meaning the one whose DateTo is before this DateFrom, has status 2 or 9. It refuses
			// again if any unapproved, uncanceled stock bill with StockInOutMode 1 or 2 is dated
			// from DateFrom up to but not including LessThanDate. Each refusal is a raiserror
			// followed by return, so no rows change.
			TSDbParameterCollection dps = null;
			// Once the checks pass, the batch runs dbo.IMPeriod_UpdateInOut for the period's dates
			// and sets PeriodStatusIM to 2 on the row with the same FiscalYearID and FiscalPeriod.
			// It finds the next period as the one containing this LessThanDate through
			// dbo.FDFiscalPeriod_GetByDate, then runs dbo.IMPeriod_InitNext from this period into
			// that one. Last it saves the next period's ID as 'IMCurrentFiscalPeriodID'. A nonzero
			// return from any procedure stops the batch, and the batch itself does not undo
			// earlier steps.
			string commandText = null;

			//
			// 初始化输出参数。
			//
			FiscalPeriodID_new = default( t_ID );
			FiscalPeriod_new = default( t_Status );
			// If no earlier period exists, @PeriodStatusIM_Last stays NULL, and NULL not in (2, 9)
			// is not true. The first period can therefore be closed without the predecessor check
			// failing.
			FiscalYear_new = default( t_ID );

			//
			// 创建参数
			//
			dps = new TSDbParameterCollection();
		
			//
			// 创建参数。
			//
		 
			//
			// 创建参数SessionID。
			//
			dps.Add( new TSDbParameter( 
				"SessionID", 
				SessionID ) );
 
			//
			// 创建参数FiscalPeriodID。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodID", 
				FiscalPeriodID ) );
 
			//
			// 创建参数FiscalPeriodID_new。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodID_new", 
				FiscalPeriodID_new,
				true ) );
 
			//
			// 创建参数FiscalPeriod_new。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriod_new", 
				FiscalPeriod_new,
				true ) );
 
			//
			// 创建参数FiscalYear_new。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYear_new", 
				FiscalYear_new,
				true ) );
		
			//
			// 创建登录名的参数。
			//
			dps.Add( new TSDbParameter( "LoginName", new t_nUser( (string)args.LoginName ) ) );
			
			//
			// 字符串中不要包含 VarChar 变量。
			//
			commandText = @"
-- 校验期间状态
declare @Return         int
declare @LockerID         int

declare	@FiscalYearID		t_ID
declare	@FiscalYear		t_ID
declare	@FiscalPeriod		t_Status
declare	@PeriodStatusIM		t_Status
declare	@LessThanDate		t_DTSmall
declare	@DateFrom		t_DTSmall
declare	@DateTo			t_DTSmall

declare	@FiscalYearID_Last	t_ID
declare	@FiscalPeriod_Last	t_Status
declare	@PeriodStatusIM_Last	t_Status
 
declare	@FiscalYearID_Next	t_ID
declare	@FiscalYear_Next	t_ID
declare	@FiscalPeriod_Next	t_Status
declare	@FiscalPeriodID_Next	t_ID

select	@FiscalYearID = FiscalYearID,
	@FiscalPeriod = FiscalPeriod,
	@PeriodStatusIM = PeriodStatusIM,
 	@LessThanDate = LessThanDate,
 	@DateFrom = DateFrom,
	@DateTo = DateTo
from	dbo.FDFiscalPeriod
where	FiscalPeriodID = @FiscalPeriodID

select	@FiscalYear = FiscalYear
from	dbo.FDFiscalYear
where	FiscalYearID = @FiscalYearID

if	@PeriodStatusIM = 2
begin
	-- 期间库存已结账，不需要再进行库存结账。
	raiserror( 80000, 11, 1, 68050 ) with seterror
	return
end

-- 校验上一期间已结账
select	top 1 
	@FiscalYearID_Last = FiscalYearID,
	@FiscalPeriod_Last = FiscalPeriod,
	@PeriodStatusIM_Last = PeriodStatusIM
from	dbo.FDFiscalPeriod
where	DateTo < @DateFrom
order by DateFrom desc

if	@PeriodStatusIM_Last not in ( 2, 9 )
begin
	-- 上一期间库存未结账，本期间不允许进行库存结账。
	raiserror( 80000, 11, 1, 68055 ) with seterror
	return
end

if exists(	select	h.StockBillNo
		from	dbo.IMStockBillHeader h
			inner join dbo.BDBillClass t on
				h.BDBillClassID = t.BDBillClassID
		where	h.ApproveStatus = 0		and			
			h.IsCanceled = 0		and
			h.BillDate >= @DateFrom		and
			h.BillDate < @LessThanDate	and 
			( t.StockInOutMode = 1		or
			  t.StockInOutMode = 2	)
	)
begin
	-- 本期存在未审核的库存单据！库存结账不成功！
	raiserror( '本期存在未审核的库存单据，库存结账不成功，需先审核所有的库存单据。', 11, 1, 68058 ) with seterror
	return
end

-- ***********************************
-- 写入本期收入额，发出额
exec	@Return = dbo.IMPeriod_UpdateInOut
		@SessionID, @LoginName,	@LockerID,
		@DateFrom, @LessThanDate, @FiscalYear, @FiscalPeriod

if	@Return <> 0
	return
-- ***********************************

-- ***********************************
-- 更新状态
update	dbo.FDFiscalPeriod
set	PeriodStatusIM = 2
where	FiscalYearID = @FiscalYearID	and
	FiscalPeriod = @FiscalPeriod
	
-- ***********************************

exec	@Return = dbo.FDFiscalPeriod_GetByDate
		@SessionID, @LoginName,
		@FiscalYearID_Next output,
		@FiscalPeriodID_Next output,
		@FiscalYear_Next output,
		@FiscalPeriod_Next output,
		@LessThanDate

if	@Return <> 0
	return

set	@FiscalPeriodID_new = @FiscalPeriodID_Next
set	@FiscalPeriod_new = @FiscalPeriod_Next
set	@FiscalYear_new = @FiscalYear_Next

-- ***********************************
-- 写入下一期间期初额
exec	@Return = dbo.IMPeriod_InitNext
		@SessionID, @LoginName, @LockerID,
		@FiscalYear, @FiscalPeriod,
		@FiscalYear_Next, @FiscalPeriod_Next

if	@Return <> 0
	return
-- ***********************************

-- 更新当前会计期间
declare	@ConfigValue		t_nDesc
set	@ConfigValue = cast( @FiscalPeriodID_new as nvarchar(100) )

exec	@Return = dbo.SBConfig_Save
		@SessionID,
		@LoginName,
		0,
		'IMCurrentFiscalPeriodID',
		@ConfigValue,
		null		-- @ConfigSort 
		
if	@Return <> 0
	return
";

			//
			// 执行命令。
			//
			DBHelper.ExecuteNonQuery( 
				args, 
				CommandType.Text,
				commandText,
				dps,
				false );

			//
			// 记录相应的返回值。
			//
			FiscalPeriodID_new.SetValueWithObject( dps["FiscalPeriodID_new"].Value );
			// The new outputs describe the period that follows the closed one. Example: closing a
			// period whose LessThanDate is the 1st of a month returns the period that starts on
			// that day.
			FiscalPeriod_new.SetValueWithObject( dps["FiscalPeriod_new"].Value );
			FiscalYear_new.SetValueWithObject( dps["FiscalYear_new"].Value );
		}

		/// <summary>
		/// 会计期间反关闭
		/// </summary>
		/// <param name="args">运行参数。</param>
		/// <param name="SessionID">SessionID</param>
		/// <param name="FiscalPeriodID">会计期间</param>
		/// <param name="FiscalPeriodID_new">会计期间_new</param>
		/// <param name="FiscalPeriod_new">会计期间_new</param>
		/// <param name="FiscalYear_new">会计年份_new</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void PeriodUnClose(
			DALExecuteArgs args,
			t_BigID SessionID,
			t_ID FiscalPeriodID,
			out t_ID FiscalPeriodID_new,
			out t_Status FiscalPeriod_new,
			out t_ID FiscalYear_new )
		{
			// The batch reopens a period. It refuses with raiserror when the period's
			// PeriodStatusIM is not 2. It also refuses when the next period, the one containing
			// this period's LessThanDate, still has status 2. Closed periods must therefore be
			// reopened from the latest backwards. Example: with periods 1 and 2 closed, reopening
			// 1 fails until 2 has been reopened.
			TSDbParameterCollection dps = null;
			// After the checks, the batch sets this period's status to 0 and zeroes the In and Out
			// quantity, price and amount columns and EndCostPrice of its IMStockBook rows. It then
			// sets the next period's status to 0, zeroes that period's Start columns, and saves
			// this period's ID as 'IMCurrentFiscalPeriodID'. IMStockBook rows are matched by the
			// year value FiscalYear, while FDFiscalPeriod rows are matched by FiscalYearID.
			string commandText = null;

			//
			// 初始化输出参数。
			//
			FiscalPeriodID_new = default( t_ID );
			// Unlike in PeriodClose, these outputs name the reopened period itself, which becomes
			// current again. They are set before the stock-book updates, so a later failing
			// procedure call still leaves them filled.
			FiscalPeriod_new = default( t_Status );
			FiscalYear_new = default( t_ID );

			//
			// 创建参数
			//
			dps = new TSDbParameterCollection();
		
			//
			// 创建参数。
			//
		 
			//
			// 创建参数SessionID。
			//
			dps.Add( new TSDbParameter( 
				"SessionID", 
				SessionID ) );
 
			//
			// 创建参数FiscalPeriodID。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodID", 
				FiscalPeriodID ) );
 
			//
			// 创建参数FiscalPeriodID_new。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodID_new", 
				FiscalPeriodID_new,
				true ) );
 
			//
			// 创建参数FiscalPeriod_new。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriod_new", 
				FiscalPeriod_new,
				true ) );
 
			//
			// 创建参数FiscalYear_new。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYear_new", 
				FiscalYear_new,
				true ) );
		
			//
			// 创建登录名的参数。
			//
			dps.Add( new TSDbParameter( "LoginName", new t_nUser( (string)args.LoginName ) ) );
			
			//
			// 字符串中不要包含 VarChar 变量。
			//
			commandText = @"
-- 校验期间状态
declare @Return         int
declare @LockerID         int
declare	@FiscalYearID		t_ID
declare	@FiscalYear		t_ID
declare	@FiscalPeriod		t_Status
declare	@PeriodStatusIM		t_Status
declare	@LessThanDate		t_DTSmall
declare	@FiscalYearID_Next	t_ID
declare	@FiscalYear_Next	t_ID
declare	@FiscalPeriod_Next	t_Status

select	@FiscalYearID = FiscalYearID,
	@FiscalPeriod = FiscalPeriod,
	@PeriodStatusIM = PeriodStatusIM,
	@LessThanDate = LessThanDate
from	dbo.FDFiscalPeriod
where	FiscalPeriodID = @FiscalPeriodID

select	@FiscalYear = FiscalYear
from	dbo.FDFiscalYear
where	FiscalYearID = @FiscalYearID

if	@PeriodStatusIM <> 2
begin
	-- 期间库存未结账，不需要进行库存反结账。
	raiserror( 80000, 11, 1, 68051 ) with seterror
	return
end

if exists(	select	FiscalPeriodID
		from	dbo.FDFiscalPeriod
		where	DateFrom <= @LessThanDate	and
			@LessThanDate < LessThanDate	and
			PeriodStatusIM = 2
	)
begin
	-- 下一期间库存已结账，本期间不允许进行库存反结账。
	raiserror( '下一期间库存已结账，本期间不允许进行库存反结账，需先对下一期间进行库存反结账。', 11, 1 ) with seterror
	return
end

update	dbo.FDFiscalPeriod
set	PeriodStatusIM = 0
where	FiscalYearID = @FiscalYearID	and
	FiscalPeriod = @FiscalPeriod

-- 取回当前期间
set	@FiscalPeriodID_new = @FiscalPeriodID
set	@FiscalPeriod_new = @FiscalPeriod
set	@FiscalYear_new = @FiscalYear

update	dbo.IMStockBook
set	InPureQty = 0,
	InSndPureQty = 0,
	InCostPrice = 0,
	InTotalAmount = 0,
	OutPureQty = 0,
	OutSndPureQty = 0,
	OutCostPrice = 0,
	OutTotalAmount = 0,
	EndCostPrice = 0
from	dbo.IMStockBook
where	FiscalYear = @FiscalYear			and
	FiscalPeriod = @FiscalPeriod

exec	@Return = dbo.FDFiscalPeriod_GetByDate
		@SessionID, @LoginName,
		@FiscalYearID_Next output,
		null,
		@FiscalYear_Next output,
		@FiscalPeriod_Next output,
		@LessThanDate

if	@Return <> 0
	return

-- ***********************************
-- 更新下一个期间状态
update	dbo.FDFiscalPeriod
set	PeriodStatusIM = 0
where	FiscalYearID = @FiscalYearID_Next	and
	FiscalPeriod = @FiscalPeriod_Next
	
-- ***********************************

update	dbo.IMStockBook
set	StartPureQty = 0,
	StartSndPureQty = 0,
	StartCostPrice = 0,
	StartTotalAmount = 0
from	dbo.IMStockBook
where	FiscalYear = @FiscalYear_Next		and
	FiscalPeriod = @FiscalPeriod_Next

-- 更新当前会计期间
declare	@ConfigValue		t_nDesc
set	@ConfigValue = cast( @FiscalPeriodID_new as nvarchar(100) )

exec	@Return = dbo.SBConfig_Save
		@SessionID,
		@LoginName,
		0,
		'IMCurrentFiscalPeriodID',
		@ConfigValue,
		null		-- @ConfigSort 
		
if	@Return <> 0
	return
";

			//
			// 执行命令。
			//
			DBHelper.ExecuteNonQuery( 
				args, 
				CommandType.Text,
				commandText,
				dps,
				false );

			//
			// 记录相应的返回值。
			//
			FiscalPeriodID_new.SetValueWithObject( dps["FiscalPeriodID_new"].Value );
			// This ID is the same value the batch cast to nvarchar(100) and saved as the config
			// entry.
			FiscalPeriod_new.SetValueWithObject( dps["FiscalPeriod_new"].Value );
			FiscalYear_new.SetValueWithObject( dps["FiscalYear_new"].Value );
		}

		/// <summary>
		/// 取期间范围
		/// </summary>
		/// <param name="args">运行参数。</param>
		/// <param name="SessionID">SessionID</param>
		/// <param name="FiscalYearFrom">会计年从</param>
		/// <param name="FiscalPeriodFrom">会计期间从</param>
		/// <param name="FiscalYearTo">会计年到</param>
		/// <param name="FiscalPeriodTo">会计期间到</param>
		/// <param name="DateFrom">日期从</param>
		/// <param name="DateTo">日期到</param>
		/// <param name="LessThanDate">小于日期</param>
		/// <param name="PeriodFromType">期间从类型</param>
		/// <param name="PeriodToType">期间到类型</param>
		/// <param name="PeriodStatusIM">进销存期间状态</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void GetDateRange(
			DALExecuteArgs args,
			t_BigID SessionID,
			t_ID FiscalYearFrom,
			t_Status FiscalPeriodFrom,
			t_ID FiscalYearTo,
			t_Status FiscalPeriodTo,
			out t_DTSmall DateFrom,
			out t_DTSmall DateTo,
			out t_DTSmall LessThanDate,
			out t_Status PeriodFromType,
			out t_Status PeriodToType,
			out t_Status PeriodStatusIM )
		{
			// The batch turns a from-year/period and a to-year/period into dates; the years are
			// year values, not FiscalYearIDs. DateFrom comes from the start period, while DateTo,
			// LessThanDate and PeriodStatusIM all come from the end period. Each @@rowcount test
			// refers to the year lookup just above it, not to the period lookup.
			TSDbParameterCollection dps = null;
			// Both type flags start at 0. An unknown from-year sets PeriodFromType to 1 and leaves
			// DateFrom unassigned. An unknown to-year sets PeriodToType to 2 and leaves the end
			// values unassigned. A known year with an unknown period number keeps its flag at 0
			// while the dates stay unassigned, so a 0 flag alone does not prove a date was found.
			string commandText = null;

			//
			// 初始化输出参数。
			//
			DateFrom = default( t_DTSmall );
			DateTo = default( t_DTSmall );
			LessThanDate = default( t_DTSmall );
			PeriodFromType = default( t_Status );
			PeriodToType = default( t_Status );
			PeriodStatusIM = default( t_Status );

			//
			// 创建参数
			//
			dps = new TSDbParameterCollection();
		
			//
			// 创建参数。
			//
		 
			//
			// 创建参数SessionID。
			//
			dps.Add( new TSDbParameter( 
				"SessionID", 
				SessionID ) );
 
			//
			// 创建参数FiscalYearFrom。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYearFrom", 
				FiscalYearFrom ) );
 
			//
			// 创建参数FiscalPeriodFrom。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodFrom", 
				FiscalPeriodFrom ) );
 
			//
			// 创建参数FiscalYearTo。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYearTo", 
				FiscalYearTo ) );
 
			//
			// 创建参数FiscalPeriodTo。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriodTo", 
				FiscalPeriodTo ) );
 
			//
			// 创建参数PeriodFromType。
			//
			dps.Add( new TSDbParameter( 
				"PeriodFromType", 
				PeriodFromType,
				true ) );
 
			//
			// 创建参数PeriodToType。
			//
			dps.Add( new TSDbParameter( 
				"PeriodToType", 
				PeriodToType,
				true ) );
 
			//
			// 创建参数PeriodStatusIM。
			//
			dps.Add( new TSDbParameter( 
				"PeriodStatusIM", 
				PeriodStatusIM,
				true ) );
 
			//
			// 创建参数DateFrom。
			//
			dps.Add( new TSDbParameter( 
				"DateFrom", 
				DateFrom,
				true ) );
 
			//
			// 创建参数DateTo。
			//
			dps.Add( new TSDbParameter( 
				"DateTo", 
				DateTo,
				true ) );
 
			//
			// 创建参数LessThanDate。
			//
			dps.Add( new TSDbParameter( 
				"LessThanDate", 
				LessThanDate,
				true ) );
		
			//
			// 创建登录名的参数。
			//
			dps.Add( new TSDbParameter( "LoginName", new t_nUser( (string)args.LoginName ) ) );
			
			//
			// 字符串中不要包含 VarChar 变量。
			//
			commandText = @"
set	@PeriodFromType = 0
set	@PeriodToType = 0

declare	@Return			int
declare	@FiscalYearIDFrom	t_ID
declare	@FiscalYearIDTo		t_ID

select	@FiscalYearIDFrom = FiscalYearID
from	dbo.FDFiscalYear
where	FiscalYear = @FiscalYearFrom

if	@@rowcount <> 0
begin
	select	@DateFrom = DateFrom
	from	dbo.FDFiscalPeriod
	where	FiscalYearID = @FiscalYearIDFrom	and
		FiscalPeriod = @FiscalPeriodFrom
end
else
	set	@PeriodFromType = 1

select	@FiscalYearIDTo = FiscalYearID
from	dbo.FDFiscalYear
where	FiscalYear = @FiscalYearTo

if	@@rowcount <> 0
begin
	select	@DateTo = DateTo,
		@LessThanDate = LessThanDate,
        @PeriodStatusIM = PeriodStatusIM
	from	dbo.FDFiscalPeriod
	where	FiscalYearID = @FiscalYearIDTo	and
		FiscalPeriod = @FiscalPeriodTo
end
else
    set	@PeriodToType = 2
";

			//
			// 执行命令。
			//
			DBHelper.ExecuteNonQuery( 
				args, 
				CommandType.Text,
				commandText,
				dps,
				false );

			//
			// 记录相应的返回值。
			//
			PeriodFromType.SetValueWithObject( dps["PeriodFromType"].Value );
			PeriodToType.SetValueWithObject( dps["PeriodToType"].Value );
			PeriodStatusIM.SetValueWithObject( dps["PeriodStatusIM"].Value );
			DateFrom.SetValueWithObject( dps["DateFrom"].Value );
			DateTo.SetValueWithObject( dps["DateTo"].Value );
			LessThanDate.SetValueWithObject( dps["LessThanDate"].Value );
		}

		/// <summary>
		/// 校验状态
		/// </summary>
		/// <param name="args">运行参数。</param>
		/// <param name="SessionID">SessionID</param>
		/// <param name="FiscalYear">会计年</param>
		/// <param name="FiscalPeriod">会计期间</param>
		/// <param name="IsStartPeriod">是否启用期间</param>
		/// <param name="PeriodStatusIM">进销存期间状态</param>
		/// <param name="PeriodStatusIM_Last">进销存期间状态_Last</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void ValidateStatus(
			DALExecuteArgs args,
			t_BigID SessionID,
			t_ID FiscalYear,
			t_Status FiscalPeriod,
			out t_Bool IsStartPeriod,
			out t_Status PeriodStatusIM,
			out t_Status PeriodStatusIM_Last )
		{
			// The batch reports facts about the period given by year value and period number.
			// IsStartPeriod is 1 when that period is the first, by FiscalPeriodID, among periods
			// whose PeriodStatusIM is 1 or 2. If no such period exists, the start variables stay
			// NULL, the comparison is not true and IsStartPeriod is 0.
			TSDbParameterCollection dps = null;
			// PeriodStatusIM is the given period's own status. Only when it is not 2 does the
			// batch read PeriodStatusIM_Last from the latest period whose LessThanDate is on or
			// before the given DateFrom, the period just before it. PeriodStatusIM_Last stays
			// unassigned when the status is 2, when there is no earlier period, or when the period
			// is missing, since NULL <> 2 is not true.
			string commandText = null;

			//
			// 初始化输出参数。
			//
			IsStartPeriod = default( t_Bool );
			PeriodStatusIM = default( t_Status );
			PeriodStatusIM_Last = default( t_Status );

			//
			// 创建参数
			//
			dps = new TSDbParameterCollection();
		
			//
			// 创建参数。
			//
		 
			//
			// 创建参数SessionID。
			//
			dps.Add( new TSDbParameter( 
				"SessionID", 
				SessionID ) );
 
			//
			// 创建参数FiscalYear。
			//
			dps.Add( new TSDbParameter( 
				"FiscalYear", 
				FiscalYear ) );
 
			//
			// 创建参数FiscalPeriod。
			//
			dps.Add( new TSDbParameter( 
				"FiscalPeriod", 
				FiscalPeriod ) );
 
			//
			// 创建参数IsStartPeriod。
			//
			dps.Add( new TSDbParameter( 
				"IsStartPeriod", 
				IsStartPeriod,
				true ) );
 
			//
			// 创建参数PeriodStatusIM。
			//
			dps.Add( new TSDbParameter( 
				"PeriodStatusIM", 
				PeriodStatusIM,
				true ) );
 
			//
			// 创建参数PeriodStatusIM_Last。
			//
			dps.Add( new TSDbParameter( 
				"PeriodStatusIM_Last", 
				PeriodStatusIM_Last,
				true ) );
		
			//
			// 创建登录名的参数。
			//
			dps.Add( new TSDbParameter( "LoginName", new t_nUser( (string)args.LoginName ) ) );
			
			//
			// 字符串中不要包含 VarChar 变量。
			//
			commandText = @"
declare	@DateFrom		t_DTSmall
declare	@StartFiscalYear	t_ID
declare	@StartFiscalPeriod	t_Status

select	top 1 
	@StartFiscalYear = y.FiscalYear,
	@StartFiscalPeriod = p.FiscalPeriod
from	dbo.FDFiscalPeriod p
	inner join dbo.FDFiscalYear y on
		p.FiscalYearID = y.FiscalYearID
where	PeriodStatusIM = 1	or
	PeriodStatusIM = 2
order 	by FiscalPeriodID

if	@StartFiscalYear = @FiscalYear	and
	@StartFiscalPeriod = @FiscalPeriod
	set	@IsStartPeriod = 1
else
	set	@IsStartPeriod = 0

select	@PeriodStatusIM = p.PeriodStatusIM,
	@DateFrom = p.DateFrom
from	dbo.FDFiscalPeriod p
	inner join dbo.FDFiscalYear y on
		p.FiscalYearID = y.FiscalYearID	
where	y.FiscalYear = @FiscalYear		and
	p.FiscalPeriod = @FiscalPeriod

if	@PeriodStatusIM <> 2
begin
	select	top 1
		@PeriodStatusIM_Last = PeriodStatusIM
	from	dbo.FDFiscalPeriod
	where	LessThanDate <= @DateFrom
	order	by DateFrom desc
end
";

			//
			// 执行命令。
			//
			DBHelper.ExecuteNonQuery( 
				args, 
				CommandType.Text,
				commandText,
				dps,
				false );

			//
			// 记录相应的返回值。
			//
			IsStartPeriod.SetValueWithObject( dps["IsStartPeriod"].Value );
			// IsStartPeriod is always set by the batch to 1 or 0, unlike the two status outputs,
			// which can come back unassigned.
			PeriodStatusIM.SetValueWithObject( dps["PeriodStatusIM"].Value );
			PeriodStatusIM_Last.SetValueWithObject( dps["PeriodStatusIM_Last"].Value );
		}

		#endregion

	}

}
