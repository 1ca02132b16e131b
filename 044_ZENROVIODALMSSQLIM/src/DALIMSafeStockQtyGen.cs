/*
 * Reads and writes safety stock data for items. GetReturnSumStruct returns an empty table that
 * only carries a column layout. GetBillItemSumQty totals approved bill quantities per item and
 * attribute combination over a date range, with the safety settings and unit data for each.
 * GetBillItemQtyByDate breaks one such combination down into daily totals. Update writes safety
 * values back to the item base table or the item-company table, using the same ItemType 3 split
 * that the summary query uses when it reads them. The methods share no state, and each one runs
 * its own SQL through DBHelper with the caller's args.
 */
using DWPUB = CYSAREX.DWPUB;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLIM
{
    public class DALIMSafeStockQtyGen: ZENROVIO.IDALIM.IDALIMSafeStockQtyGen
    {

		/// <summary>
		/// Because of the condition where 1=2 the query never returns rows, so the result has
		/// columns but no data. The zero literals type ItemAttrib1 to ItemAttrib3 as decimals, and
		/// the empty strings type ItemAttrib4 to ItemAttrib6 as text. SndSaftyStorage is
		/// SaftyStorage under a second name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetReturnSumStruct( DALExecuteArgs args )
		{

			string sqlText = @"
select i.NCodeItemID as ItemNCodeID, rtrim(i.NCode) as ItemNCode, rtrim(i.NCodeName) as ItemNCodeName,
		m.UOMID, m.UOM, i.SndUOMID , m2.UOM as SndUOM,
		0.0000000000 as ItemAttrib1,0.0000000000 as ItemAttrib2,0.0000000000 as ItemAttrib3,
		'' as ItemAttrib4, '' as ItemAttrib5, '' as ItemAttrib6, 
		i.SafetyFactor,i.SaftyStorage,i.SaftyStorage SndSaftyStorage, i.PurchasePeriods,
		i.MeterialSeriesNCodeID as ItemPropertyNCodeID01, np1.NCode as ItemPropertyNCode, np1.NCodeName as ItemPropertyName01,
		i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3,
		i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,
		i.ItemSndUOMRate, i.ItemSndUOMRate as SndUOMRate, i.ItemIsLockRate as IsLockRate,
		m2.ConvertRateDirect, m2.ConvertRateType,i.ItemType
from MMItemBase i
	left outer join dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
	left outer join dbo.MMUOM m on
		g.UOMGroupBaseUOMID = m.UOMID
	left outer join dbo.MMUOM m2 on
		i.SndUOMID = m2.UOMID
	left outer join dbo.BDNCode np1 on
		i.MeterialSeriesNCodeID = np1.NCodeItemID
where 1=2
";

			DataTable dt = DBHelper.ExecuteQueryUnCommitted(args,sqlText);
			return dt;
		}

		/// <summary>
		/// The inner query sums detail rows of bill class 121 whose ApproveStatus is nonzero and
		/// whose BillDate lies in the range, both ends included. A red bill counts negatively, so a
		/// normal bill of 10 and a red bill of 4 for the same item give a PureQty of 6. The outer
		/// query adds SaftyStorage_t and SndSaftyStorage_t by calling the two database functions
		/// for each grouped row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetBillItemSumQty( DALExecuteArgs args, DWPUB.BLL.t_DT DateFrom, DWPUB.BLL.t_DT DateTo, DWPUB.BLL.t_BigID ItemPropertyNCodeID01, DWPUB.BLL.t_Status StuffStyle )
		{
			TSDbParameterCollection paraCollection;
			string sqlText;

			// nullif turns attribute values of 0 or '' into null, so detail rows stored with 0 and
			// rows stored with null fall into the same group. For ItemType 3 the SafetyFactor
			// (default 1) and SaftyStorage (default 0) come from MMItemBase and the secondary
			// values are null. For other types all of these come from the matching MMItemCompany
			// row. The series filter passes every item when @ItemPropertyNCodeID01 is null,
			// because the right side then falls back to the item's own value. A value of 0 selects
			// items that have no series.
			sqlText = @"

select i.*,
dbo.FN_MM_ItemCompany_GetQty(ItemNCodeID,ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,0) as SaftyStorage_t, 
dbo.FN_MM_ItemCompany_GetSndQty(ItemNCodeID,ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,0) as SndSaftyStorage_t

from (
select d.ItemNCodeID, nullif(d.ItemAttrib1,0) as ItemAttrib1,nullif(d.ItemAttrib2,0) as ItemAttrib2, nullif(d.ItemAttrib3,0) as ItemAttrib3, 
		nullif(d.ItemAttrib4,'') as ItemAttrib4, nullif(d.ItemAttrib5,'') as ItemAttrib5, nullif(d.ItemAttrib6,'') as ItemAttrib6,	
		i.NCode as ItemNCode, i.NCodeName as ItemNCodeName,
		case when i.ItemType=3 then isnull( i.SafetyFactor,1) else isnull(ic.SafetyFactor,1) end as SafetyFactor, i.PurchasePeriods,case when i.ItemType=3 then isnull( i.SaftyStorage,0) else isnull(ic.SaftyStorage,0) end as ItemSaftyStorage, case when i.ItemType=3 then null else isnull(ic.SndSaftyStorage,0) end  as ItemSndSaftyStorage,
		i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3,
		i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,
		i.ItemSndUOMRate, case when i.ItemType = 3 then null else isnull(ic.SndUOMRate,0) end as SndUOMRate,
        m.UOMID, m.UOM, i.SndUOMID , m2.UOM as SndUOM,
		d.IsLockRate, m2.ConvertRateDirect,m2.ConvertRateType,
		i.MeterialSeriesNCodeID as ItemPropertyNCodeID01, np1.NCode as ItemPropertyNCode, np1.NCodeName as ItemPropertyName01,
		sum((case when b.IsRedBill=0 then 1 else -1 end )*isnull(PureQty,0)) as PureQty, sum((case when b.IsRedBill=0 then 1 else -1 end )*isnull(SndPureQty,0)) as  SndPureQty,i.ItemType
from	dbo.IMStockBillDetail d
		inner join dbo.IMStockBillHeader b on
			d.StockBillNo = b.StockBillNo
		inner join dbo.MMItemBase i on
			d.ItemNCodeID = i.NCodeItemID
        left join dbo.MMItemCompany ic on
            d.ItemNCodeID = ic.ItemNCodeID and isnull(d.ItemAttrib1,0) = isnull(ic.ItemAttrib1,0) and isnull(d.ItemAttrib2,0) = isnull(ic.ItemAttrib2,0) and isnull(d.ItemAttrib3,0) = isnull(ic.ItemAttrib3,0) and isnull(d.ItemAttrib4,'') = isnull(ic.ItemAttrib4,'') and isnull(d.ItemAttrib5,'') = isnull(ic.ItemAttrib5,'') and isnull(d.ItemAttrib6,'') = isnull(ic.ItemAttrib6,'')
		left outer join dbo.MMUOM m on
			 d.UOMID = m.UOMID
		left outer join dbo.MMUOM m2 on
			d.SndUOMID = m2.UOMID
		left outer join dbo.BDNCode np1 on
			i.MeterialSeriesNCodeID = np1.NCodeItemID
where	b.BDBillClassID =121 and
		b.ApproveStatus <>0 and
		b.BillDate>=@DateFrom and
		b.BillDate<=@DateTo and
		
		
		isnull( i.MeterialSeriesNCodeID, 0 ) = isnull( @ItemPropertyNCodeID01, isnull( i.MeterialSeriesNCodeID, 0 ) ) 	

group by d.ItemNCodeID, nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0), nullif(d.ItemAttrib3,0), nullif(d.ItemAttrib4,''), nullif(d.ItemAttrib5,''), nullif(d.ItemAttrib6,''),
		i.NCode, i.NCodeName,
		i.PurchasePeriods,
		isnull( i.SaftyStorage,0), ic.SafetyFactor,i.SafetyFactor,
		i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3,
		i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,
		i.ItemSndUOMRate,ic.SndUOMRate, m.UOMID, m.UOM, i.SndUOMID , m2.UOM,
		d.IsLockRate, m2.ConvertRateDirect, m2.ConvertRateType,
		i.MeterialSeriesNCodeID, np1.NCode, np1.NCodeName,i.SaftyStorage,i.ItemType,ic.SaftyStorage,ic.SndSaftyStorage) i

";

			if( true)
				{
				paraCollection = new TSDbParameterCollection();
				{paraCollection.Add(new TSDbParameter("ItemPropertyNCodeID01",ItemPropertyNCodeID01));}
				paraCollection.Add(new TSDbParameter("DateTo",DateTo));
				paraCollection.Add(new TSDbParameter("DateFrom",DateFrom));
			
			DataTable dt = DBHelper.ExecuteQueryUnCommitted(args,sqlText,paraCollection);
			return dt;
				}
		}

		/// <summary>
		/// Returns one row per calendar day for a single item and attribute combination, in
		/// ascending date order, with the same bill class, approval and red-bill sign rules as the
		/// summary query. Days with no matching bills produce no row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetBillItemQtyByDate( DALExecuteArgs args, DWPUB.BLL.t_DT DateFrom, DWPUB.BLL.t_DT DateTo, DWPUB.BLL.t_BigID ItemNCodeID, DWPUB.BLL.t_Qty ItemAttrib1, DWPUB.BLL.t_Qty ItemAttrib2, DWPUB.BLL.t_Qty ItemAttrib3, DWPUB.BLL.t_nDesc ItemAttrib4, DWPUB.BLL.t_nDesc ItemAttrib5, DWPUB.BLL.t_nDesc ItemAttrib6 )
		{
			TSDbParameterCollection paraCollection;

			// Style 23 formats the date as yyyy-mm-dd and drops the time. Bills at 09:00 and 17:00
			// on one day therefore sum into a single row dated at midnight. Each attribute
			// comparison wraps both sides in isnull, so a null parameter matches detail rows
			// holding either null or 0 (or '' for the text attributes).
			string sqlText = @"

select Convert(Datetime,convert(nvarchar,b.BillDate,23)) as BillDate,
		sum((case when b.IsRedBill=0 then 1 else -1 end )*isnull(PureQty,0)) as PureQty, sum((case when b.IsRedBill=0 then 1 else -1 end )*isnull(SndPureQty,0)) as  SndPureQty
from	dbo.IMStockBillDetail d
		inner join dbo.IMStockBillHeader b on
			d.StockBillNo = b.StockBillNo
where	b.BDBillClassID =121 and
		b.ApproveStatus <>0 and
		b.BillDate>=@DateFrom and
		b.BillDate<=@DateTo and
		d.ItemNCodeID = @ItemNCodeID and
		isnull(d.ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
		isnull(d.ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
		isnull(d.ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
		isnull(d.ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
		isnull(d.ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
		isnull(d.ItemAttrib6,'') = isnull( @ItemAttrib6,'') 
group by  Convert(Datetime,convert(nvarchar,b.BillDate,23))
order by Convert(Datetime,convert(nvarchar,b.BillDate,23))
";
				paraCollection = new TSDbParameterCollection();
				paraCollection.Add(new TSDbParameter("DateFrom",DateFrom));
				paraCollection.Add(new TSDbParameter("DateTo",DateTo));
				paraCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
				paraCollection.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1));
				paraCollection.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2));
				paraCollection.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3));
				paraCollection.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4));
				paraCollection.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5));
				paraCollection.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6));
			
				DataTable dt = DBHelper.ExecuteQueryUnCommitted(args,sqlText,paraCollection);
				return dt;
		}

		/// <summary>
		/// For ItemType 3 only MMItemBase.SaftyStorage is set for the item, and the attribute,
		/// rate, lock and secondary storage arguments have no effect. For any other type, every
		/// MMItemCompany row whose item and attributes match is updated. Null and 0 (or '')
		/// attributes are treated as equal. If no row matches, nothing changes and no row is
		/// inserted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update( DALExecuteArgs args, DWPUB.BLL.t_BigID ItemNCodeID, DWPUB.BLL.t_Qty ItemAttrib1, DWPUB.BLL.t_Qty ItemAttrib2, DWPUB.BLL.t_Qty ItemAttrib3, DWPUB.BLL.t_nDesc ItemAttrib4, DWPUB.BLL.t_nDesc ItemAttrib5, DWPUB.BLL.t_nDesc ItemAttrib6, DWPUB.BLL.t_Bool IsLockRate, DWPUB.BLL.t_Float SndUOMRate, DWPUB.BLL.t_Qty SaftyStorage, DWPUB.BLL.t_Qty SndSaftyStorage, DWPUB.BLL.t_Status ItemType )
		{
			string sqlText;
			TSDbParameterCollection paraCollection;

                    sqlText = @"
if(@ItemType=3)
begin
    Update dbo.MMItemBase
    set SaftyStorage=@SaftyStorage
    where NCodeItemID =@ItemNCodeID
end
else
begin
    Update	dbo.MMItemCompany
    set SndUOMRate= @SndUOMRate, 
	    IsLockRate =@IsLockRate,
        SaftyStorage=@SaftyStorage,
	    SndSaftyStorage = @SndSaftyStorage
    where	ItemNCodeID =@ItemNCodeID	and
		    isnull(ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
		    isnull(ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
		    isnull(ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
		    isnull(ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
		    isnull(ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
		    isnull(ItemAttrib6,'') = isnull(@ItemAttrib6,'') 
end
";
			if( true)
				{
				paraCollection = new TSDbParameterCollection();
				paraCollection.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
				{paraCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));}
				{paraCollection.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1));}
				{paraCollection.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2));}
				{paraCollection.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3));}
				{paraCollection.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4));}
				{paraCollection.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5));}
				{paraCollection.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6));}
				{paraCollection.Add(new TSDbParameter("IsLockRate",IsLockRate));}
				{paraCollection.Add(new TSDbParameter("SndUOMRate",SndUOMRate));}
				{paraCollection.Add(new TSDbParameter("SaftyStorage",SaftyStorage));}
				{paraCollection.Add(new TSDbParameter("SndSaftyStorage",SndSaftyStorage));}
				{paraCollection.Add(new TSDbParameter("ItemType",ItemType));}
			
				DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlText,paraCollection,true);
				}



		}

          /// <summary>	
          /// 构造函数
          /// </summary>
          
          [MethodImpl(MethodImplOptions.NoInlining)]
          public DALIMSafeStockQtyGen()
          {
          }
    }
}
