using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 物品进销日报表: the fiscal period a report date falls in, and each item's stock balance before
    /// that date, summed from the uncanceled stock bills' lines (dbo.IMStockBillHeader / IMStockBillDetail),
    /// in for the bill classes of stock-in mode 1 or 4, out for 2 or 5.
    /// </summary>
    public class DALItemInOutDailyReport : IDALItemInOutDailyReport
    {
        /// <summary>
        /// Each item's balance (ItemNCodeID, ItemNCode, ItemNCodeName, UOM, SndUOM, BalancePureQty,
        /// BalanceSndPureQty) of the bills dated before StartDate, per attribute (ItemAttrib1-6) and batch
        /// (ItemBatch) when IMBookDivideAttribute / IMBookDivideBatch (empty otherwise), as the item in/out
        /// daily report matches and adds its rows: approved ones only unless ContainUnApprove; within the
        /// item code range, the warehouse and the name part when given.
        /// </summary>
        public DataTable GetIMStockDailyBalance(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_DTSmall StartDate,
            t_nDesc ItemNCodeFrom, t_nDesc ItemNCodeTo, t_Bool IMBookDivideAttribute, t_Bool IMBookDivideBatch,
            t_Status ItemType, t_ID FiscalYear, t_Status FiscalPeriod, t_DTSmall LessThanDate, t_Bool ContainUnApprove, t_BigID WarehouseNCodeID, t_nDesc ItemNCodeName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StartDate", StartDate));
            parameters.Add(new TSDbParameter("ItemNCodeFrom", ItemNCodeFrom));
            parameters.Add(new TSDbParameter("ItemNCodeTo", ItemNCodeTo));
            parameters.Add(new TSDbParameter("ContainUnApprove", ContainUnApprove));
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parameters.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            parameters.Add(new TSDbParameter("IMBookDivideAttribute", IMBookDivideAttribute));
            parameters.Add(new TSDbParameter("IMBookDivideBatch", IMBookDivideBatch));

            string sql = @"
select	d.ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, u.UOM, s.UOM as SndUOM,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib1 end as ItemAttrib1,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib2 end as ItemAttrib2,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib3 end as ItemAttrib3,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib4 end as ItemAttrib4,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib5 end as ItemAttrib5,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib6 end as ItemAttrib6,
	case when isnull( @IMBookDivideBatch, 0 ) <> 0 then d.ItemBatch end as ItemBatch,
	sum( case when t.StockInOutMode in ( 1, 4 ) then isnull( d.PureQty, 0 ) else -isnull( d.PureQty, 0 ) end ) as BalancePureQty,
	sum( case when t.StockInOutMode in ( 1, 4 ) then isnull( d.SndPureQty, 0 ) else -isnull( d.SndPureQty, 0 ) end ) as BalanceSndPureQty
from	dbo.IMStockBillHeader h
	inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo
	inner join dbo.BDBillClass t on t.BDBillClassID = h.BDBillClassID
	inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.MMItemBase m on m.NCodeItemID = d.ItemNCodeID
	left join dbo.MMUOM u on u.UOMGroupID = m.UOMGroupID and u.IsBaseUOM = 1
	left join dbo.MMUOM s on s.UOMID = m.SndUOMID
where	h.IsCanceled = 0	and
	t.StockInOutMode in ( 1, 2, 4, 5 )	and
	h.BillDate < @StartDate	and
	( isnull( @ContainUnApprove, 0 ) <> 0 or h.ApproveStatus = 2 )	and
	( isnull( @ItemNCodeFrom, '' ) = '' or i.NCode >= @ItemNCodeFrom )	and
	( isnull( @ItemNCodeTo, '' ) = '' or i.NCode <= @ItemNCodeTo )	and
	( @WarehouseNCodeID is null or isnull( d.WarehouseNCodeID, h.WarehouseNCodeID ) = @WarehouseNCodeID )	and
	( isnull( @ItemNCodeName, '' ) = '' or i.NCodeName like '%' + @ItemNCodeName + '%' )
group by d.ItemNCodeID, i.NCode, i.NCodeName, u.UOM, s.UOM,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib1 end,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib2 end,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib3 end,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib4 end,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib5 end,
	case when isnull( @IMBookDivideAttribute, 0 ) <> 0 then d.ItemAttrib6 end,
	case when isnull( @IMBookDivideBatch, 0 ) <> 0 then d.ItemBatch end
order by i.NCode
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        /// <summary>
        /// The fiscal year, period and period end (LessThanDate) of the period StartDate falls in; all
        /// three stay empty when no period holds it.
        /// </summary>
        public void CheckFiscalPeriod(DALExecuteArgs args, t_DTSmall StartDate, ref t_ID FiscalYear,
            ref t_Status FiscalPeriod, ref t_DTSmall LessThanDate)
        {
            FiscalYear = new t_ID();
            FiscalPeriod = new t_Status();
            LessThanDate = new t_DTSmall();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StartDate", StartDate));
            parameters.Add(new TSDbParameter("FiscalYear", FiscalYear, true));
            parameters.Add(new TSDbParameter("FiscalPeriod", FiscalPeriod, true));
            parameters.Add(new TSDbParameter("LessThanDate", LessThanDate, true));

            string sql = @"
select	top 1
	@FiscalYear = y.FiscalYear,
	@FiscalPeriod = p.FiscalPeriod,
	@LessThanDate = p.LessThanDate
from	dbo.FDFiscalPeriod p
	inner join dbo.FDFiscalYear y on y.FiscalYearID = p.FiscalYearID
where	p.DateFrom <= @StartDate and p.LessThanDate > @StartDate
order by p.DateFrom
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);

            FiscalYear.SetValueWithObject(parameters["FiscalYear"].Value);
            FiscalPeriod.SetValueWithObject(parameters["FiscalPeriod"].Value);
            LessThanDate.SetValueWithObject(parameters["LessThanDate"].Value);
        }
    }
}
