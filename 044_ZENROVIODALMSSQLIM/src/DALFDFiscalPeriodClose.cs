using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// The stock close and unclose of a fiscal period (PeriodStatusIM: 2 closed, 0 open) as DALFDFiscalPeriod's own
    /// statements run them, without the procedures they call that are in no file: the period of a date
    /// (FDFiscalPeriod_GetByDate) is read as DALFDFiscalPeriod.GetByDate reads it, the current period saved as
    /// 049's DALSBConfig.Save writes a setting (SBConfig_Save). The stock book's period totals (IMPeriod_UpdateInOut,
    /// IMPeriod_InitNext, in no file) are written as the stock book page (38006) counts a period: the in and out of
    /// the approved stock bills' lines, the closing at its average cost and the next period's opening; the unclose
    /// clears them with DALFDFiscalPeriod's own statements. The other members are DALFDFiscalPeriod's.
    /// </summary>
    public class DALFDFiscalPeriodClose : DALFDFiscalPeriod, IDALFDFiscalPeriod
    {
        private const string SaveCurrent = @"
update	dbo.SBConfigValue
set	ConfigValue = cast( @FiscalPeriodID_new as nvarchar(100) ),
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ConfigKey = 'IMCurrentFiscalPeriodID'

if	@@rowcount = 0
begin
	insert	dbo.SBConfigValue
	(	ConfigKey, ConfigValue, ChangedBy, ChangeTime )
	values(	'IMCurrentFiscalPeriodID', cast( @FiscalPeriodID_new as nvarchar(100) ), @LoginName, getdate() )
end
";

        /// <summary>Closes the period: refused when it is closed already, when the period before it is open, or when
        /// a stock bill dated in it is unapproved; the period that follows comes back.</summary>
        public new void PeriodClose(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalPeriodID,
            out t_ID FiscalPeriodID_new, out t_Status FiscalPeriod_new, out t_ID FiscalYear_new)
        {
            TSDbParameterCollection dps = Parameters(args, FiscalPeriodID);
            string sql = @"
declare	@FiscalYearID		t_ID
declare	@FiscalPeriod		t_Status
declare	@PeriodStatusIM		t_Status
declare	@LessThanDate		t_DTSmall
declare	@DateFrom		t_DTSmall
declare	@PeriodStatusIM_Last	t_Status
declare	@FiscalYearID_Next	t_ID

select	@FiscalYearID = FiscalYearID,
	@FiscalPeriod = FiscalPeriod,
	@PeriodStatusIM = PeriodStatusIM,
	@LessThanDate = LessThanDate,
	@DateFrom = DateFrom
from	dbo.FDFiscalPeriod
where	FiscalPeriodID = @FiscalPeriodID

if	@PeriodStatusIM = 2
begin
	-- 期间库存已结账，不需要再进行库存结账。
	raiserror( 80000, 11, 1, 68050 ) with seterror
	return
end

select	top 1 @PeriodStatusIM_Last = PeriodStatusIM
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
	raiserror( '本期存在未审核的库存单据，库存结账不成功，需先审核所有的库存单据。', 11, 1, 68058 ) with seterror
	return
end

update	dbo.FDFiscalPeriod
set	PeriodStatusIM = 2
where	FiscalYearID = @FiscalYearID	and
	FiscalPeriod = @FiscalPeriod

select	@FiscalPeriodID_new = FiscalPeriodID,
	@FiscalYearID_Next = FiscalYearID,
	@FiscalPeriod_new = FiscalPeriod
from	dbo.FDFiscalPeriod
where	DateFrom <= @LessThanDate	and
	@LessThanDate < LessThanDate

select	@FiscalYear_new = FiscalYear
from	dbo.FDFiscalYear
where	FiscalYearID = @FiscalYearID_Next
" + StockBookTotals + SaveCurrent;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dps, false);
            Read(dps, out FiscalPeriodID_new, out FiscalPeriod_new, out FiscalYear_new);
        }

        /// <summary>Opens the closed period again, and the period that follows it; the reopened period comes back.</summary>
        public new void PeriodUnClose(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalPeriodID,
            out t_ID FiscalPeriodID_new, out t_Status FiscalPeriod_new, out t_ID FiscalYear_new)
        {
            TSDbParameterCollection dps = Parameters(args, FiscalPeriodID);
            string sql = @"
declare	@FiscalYearID		t_ID
declare	@FiscalPeriod		t_Status
declare	@PeriodStatusIM		t_Status
declare	@LessThanDate		t_DTSmall
declare	@FiscalYearID_Next	t_ID
declare	@FiscalPeriod_Next	t_Status

select	@FiscalYearID = FiscalYearID,
	@FiscalPeriod = FiscalPeriod,
	@PeriodStatusIM = PeriodStatusIM,
	@LessThanDate = LessThanDate
from	dbo.FDFiscalPeriod
where	FiscalPeriodID = @FiscalPeriodID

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

set	@FiscalPeriodID_new = @FiscalPeriodID
set	@FiscalPeriod_new = @FiscalPeriod
select	@FiscalYear_new = FiscalYear
from	dbo.FDFiscalYear
where	FiscalYearID = @FiscalYearID

select	@FiscalYearID_Next = FiscalYearID,
	@FiscalPeriod_Next = FiscalPeriod
from	dbo.FDFiscalPeriod
where	DateFrom <= @LessThanDate	and
	@LessThanDate < LessThanDate

update	dbo.FDFiscalPeriod
set	PeriodStatusIM = 0
where	FiscalYearID = @FiscalYearID_Next	and
	FiscalPeriod = @FiscalPeriod_Next

-- the reopened period's in and out (its year and period are the outputs), then the next period's opening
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
where	FiscalYear = @FiscalYear_new			and
	FiscalPeriod = @FiscalPeriod_new

update	dbo.IMStockBook
set	StartPureQty = 0,
	StartSndPureQty = 0,
	StartCostPrice = 0,
	StartTotalAmount = 0
where	FiscalYear = ( select FiscalYear from dbo.FDFiscalYear where FiscalYearID = @FiscalYearID_Next )	and
	FiscalPeriod = @FiscalPeriod_Next
" + SaveCurrent;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dps, false);
            Read(dps, out FiscalPeriodID_new, out FiscalPeriod_new, out FiscalYear_new);
        }

        /// <summary>The stock book's key: the warehouse, location, item, attributes and batch, nulls matching.</summary>
        private static readonly string[] BookKey = { "WarehouseNCodeID", "LocationNCodeID", "ItemNCodeID", "ItemAttrib1", "ItemAttrib2",
            "ItemAttrib3", "ItemAttrib4", "ItemAttrib5", "ItemAttrib6", "ItemBatch" };

        private static string Key(string alias)
        {
            return string.Join(", ", System.Array.ConvertAll(BookKey, k => alias + k));
        }

        private static string SameKey(string a, string b)
        {
            // the last four (attributes 4 to 6 and the batch) are text
            return string.Join(" and\r\n\t\t", System.Array.ConvertAll(BookKey, k => "isnull( " + a + "." + k + ", " + (System.Array.IndexOf(BookKey, k) >= 6 ? "''" : "0")
                + " ) = isnull( " + b + "." + k + ", " + (System.Array.IndexOf(BookKey, k) >= 6 ? "''" : "0") + " )"));
        }

        /// <summary>The closed period's in and out, its cost prices and closing, and the next period's opening (the
        /// closed period's closing), in dbo.IMStockBook; run inside the close after the next period is read.</summary>
        private static readonly string StockBookTotals = @"
declare	@FiscalYear		t_ID

select	@FiscalYear = FiscalYear
from	dbo.FDFiscalYear
where	FiscalYearID = @FiscalYearID

create table #StockBookInOut (
	WarehouseNCodeID	bigint null,
	LocationNCodeID		bigint null,
	ItemNCodeID		bigint null,
	ItemAttrib1		decimal(18, 4) null,
	ItemAttrib2		decimal(18, 4) null,
	ItemAttrib3		decimal(18, 4) null,
	ItemAttrib4		nvarchar(255) null,
	ItemAttrib5		nvarchar(255) null,
	ItemAttrib6		nvarchar(255) null,
	ItemBatch		nvarchar(255) null,
	InPureQty		decimal(18, 4) null,
	InSndPureQty		decimal(18, 4) null,
	InTotalAmount		decimal(18, 4) null,
	OutPureQty		decimal(18, 4) null,
	OutSndPureQty		decimal(18, 4) null,
	OutTotalAmount		decimal(18, 4) null
)

insert	#StockBookInOut
select	" + Key("d.") + @",
	sum( case when t.StockInOutMode in ( 1, 4 ) then isnull( d.PureQty, 0 ) else 0 end ),
	sum( case when t.StockInOutMode in ( 1, 4 ) then isnull( d.SndPureQty, 0 ) else 0 end ),
	sum( case when t.StockInOutMode in ( 1, 4 ) then isnull( d.TotalAmount, 0 ) else 0 end ),
	sum( case when t.StockInOutMode in ( 2, 5 ) then isnull( d.PureQty, 0 ) else 0 end ),
	sum( case when t.StockInOutMode in ( 2, 5 ) then isnull( d.SndPureQty, 0 ) else 0 end ),
	sum( case when t.StockInOutMode in ( 2, 5 ) then isnull( d.TotalAmount, 0 ) else 0 end )
from	dbo.IMStockBillDetail d
	inner join dbo.IMStockBillHeader h on
		h.StockBillNo = d.StockBillNo
	inner join dbo.BDBillClass t on
		t.BDBillClassID = h.BDBillClassID
where	h.ApproveStatus = 2		and
	h.IsCanceled = 0		and
	h.BillDate >= @DateFrom		and
	h.BillDate < @LessThanDate	and
	t.StockInOutMode in ( 1, 2, 4, 5 )
group by " + Key("d.") + @"

insert	dbo.IMStockBook
(	FiscalYear, FiscalPeriod, " + Key("") + @" )
select	@FiscalYear, @FiscalPeriod, " + Key("x.") + @"
from	#StockBookInOut x
where	not exists(	select	1
			from	dbo.IMStockBook b
			where	b.FiscalYear = @FiscalYear	and
				b.FiscalPeriod = @FiscalPeriod	and
		" + SameKey("b", "x") + @" )

update	b
set	InPureQty = x.InPureQty,
	InSndPureQty = x.InSndPureQty,
	InTotalAmount = x.InTotalAmount,
	OutPureQty = x.OutPureQty,
	OutSndPureQty = x.OutSndPureQty,
	OutTotalAmount = x.OutTotalAmount
from	dbo.IMStockBook b
	inner join #StockBookInOut x on
		" + SameKey("b", "x") + @"
where	b.FiscalYear = @FiscalYear	and
	b.FiscalPeriod = @FiscalPeriod

update	dbo.IMStockBook
set	InCostPrice = case when InPureQty <> 0 then InTotalAmount / InPureQty else 0 end,
	OutCostPrice = case when OutPureQty <> 0 then OutTotalAmount / OutPureQty else 0 end,
	EndCostPrice = case when StartPureQty + InPureQty - OutPureQty <> 0
		then ( StartTotalAmount + InTotalAmount - OutTotalAmount ) / ( StartPureQty + InPureQty - OutPureQty ) else 0 end
where	FiscalYear = @FiscalYear	and
	FiscalPeriod = @FiscalPeriod

drop table #StockBookInOut

if	@FiscalPeriod_new is not null
begin
	insert	dbo.IMStockBook
	(	FiscalYear, FiscalPeriod, " + Key("") + @" )
	select	@FiscalYear_new, @FiscalPeriod_new, " + Key("b.") + @"
	from	dbo.IMStockBook b
	where	b.FiscalYear = @FiscalYear	and
		b.FiscalPeriod = @FiscalPeriod	and
		not exists(	select	1
				from	dbo.IMStockBook n
				where	n.FiscalYear = @FiscalYear_new		and
					n.FiscalPeriod = @FiscalPeriod_new	and
		" + SameKey("n", "b") + @" )

	update	n
	set	StartPureQty = b.StartPureQty + b.InPureQty - b.OutPureQty,
		StartSndPureQty = b.StartSndPureQty + b.InSndPureQty - b.OutSndPureQty,
		StartCostPrice = b.EndCostPrice,
		StartTotalAmount = b.StartTotalAmount + b.InTotalAmount - b.OutTotalAmount
	from	dbo.IMStockBook n
		inner join dbo.IMStockBook b on
			" + SameKey("n", "b") + @"
	where	b.FiscalYear = @FiscalYear		and
		b.FiscalPeriod = @FiscalPeriod		and
		n.FiscalYear = @FiscalYear_new		and
		n.FiscalPeriod = @FiscalPeriod_new
end
";

        private static TSDbParameterCollection Parameters(DALExecuteArgs args, t_ID FiscalPeriodID)
        {
            TSDbParameterCollection dps = new TSDbParameterCollection();
            dps.Add(new TSDbParameter("FiscalPeriodID", FiscalPeriodID));
            dps.Add(new TSDbParameter("FiscalPeriodID_new", default(t_ID), true));
            dps.Add(new TSDbParameter("FiscalPeriod_new", default(t_Status), true));
            dps.Add(new TSDbParameter("FiscalYear_new", default(t_ID), true));
            dps.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            return dps;
        }

        private static void Read(TSDbParameterCollection dps, out t_ID FiscalPeriodID_new, out t_Status FiscalPeriod_new, out t_ID FiscalYear_new)
        {
            FiscalPeriodID_new = new t_ID();
            FiscalPeriod_new = new t_Status();
            FiscalYear_new = new t_ID();
            FiscalPeriodID_new.SetValueWithObject(dps["FiscalPeriodID_new"].Value);
            FiscalPeriod_new.SetValueWithObject(dps["FiscalPeriod_new"].Value);
            FiscalYear_new.SetValueWithObject(dps["FiscalYear_new"].Value);
        }
    }
}
