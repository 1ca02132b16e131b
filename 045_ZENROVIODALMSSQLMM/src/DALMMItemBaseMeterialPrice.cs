/*
 * Keeps one base price in MMItemBaseMeterialPrice. Update and Insert each send two statements in
 * one command: the first clears IsBasePrice on every row, and the second sets it on the single
 * target row, either the existing row being updated or the new row being inserted. GetByTime reads
 * back the rows whose ChangeTime matches exactly.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// 数据访问类:。
    /// </summary>
    public class DALMMItemBaseMeterialPrice : IDALMMItemBaseMeterialPrice
    {
        
        public void Update(DALExecuteArgs args,t_BigID MeterialPriceID,t_Price MeterialPrice,t_nUser ChangeBy,t_DTSmall ChangeTime)
        {
			TSDbParameterCollection dbParas = null;
			string strSQL;
			dbParas = new TSDbParameterCollection();			

			dbParas.Add(new TSDbParameter("MeterialPriceID", MeterialPriceID));
			dbParas.Add(new TSDbParameter("MeterialPrice", MeterialPrice));
			dbParas.Add(new TSDbParameter("ChangeBy", ChangeBy));
			dbParas.Add(new TSDbParameter("ChangeTime", ChangeTime));
			// The first update has no where clause, so every row loses IsBasePrice before the
			// matching row is set to 1. If MeterialPriceID matches no row, the price is not
			// written and no row is left marked as base.
			strSQL=@"

update MMItemBaseMeterialPrice
set IsBasePrice = 0

update MMItemBaseMeterialPrice
set IsBasePrice = 1,
    MeterialPrice = @MeterialPrice,
    ChangeBy = @ChangeBy,
    ChangeTime = @ChangeTime
where MeterialPriceID = @MeterialPriceID
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text, strSQL, dbParas, true);
        }
		
        public void Insert(DALExecuteArgs args,t_Price MeterialPrice,t_nUser ChangeBy,t_DTSmall ChangeTime)
        {
			TSDbParameterCollection dbParas = null;
			string strSQL;
			dbParas = new TSDbParameterCollection();			

			dbParas.Add(new TSDbParameter("MeterialPrice", MeterialPrice));
			dbParas.Add(new TSDbParameter("ChangeBy", ChangeBy));
			dbParas.Add(new TSDbParameter("ChangeTime", ChangeTime));
			// The insert gives no MeterialPriceID and writes IsBasePrice as 1. Because the
			// clearing update runs first, the new row ends up as the only base row.
			strSQL=@"

update MMItemBaseMeterialPrice
set IsBasePrice = 0

insert MMItemBaseMeterialPrice(MeterialPrice,ChangeBy,ChangeTime,IsBasePrice)
values(@MeterialPrice,@ChangeBy,@ChangeTime,1)
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text, strSQL, dbParas, true);
        }
		
        public DataTable GetByTime(DALExecuteArgs args,t_DTSmall ChangeTime)
        {
			TSDbParameterCollection dbParas = null;
			string strSQL;
			dbParas = new TSDbParameterCollection();			

			dbParas.Add(new TSDbParameter("ChangeTime", ChangeTime));
			strSQL=@"
			select *
			from   dbo.MMItemBaseMeterialPrice
			where ChangeTime = @ChangeTime
";
			// Rows are matched by equality on ChangeTime. Only rows stored with exactly that value
			// are returned.
			return DBHelper.ExecuteQueryUnCommitted(args,strSQL, dbParas);
        }
    }
}
