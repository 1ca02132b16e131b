/*
 * Stores and reads app floating prices in two places. Per-user, per-item prices live in
 * dbo.AppFloatPrice, and one shared default lives in dbo.SBSystemValue under the fixed key
 * 'AppDefaultFloatPrice'. Each save runs one batch that updates the row when it exists and inserts
 * it otherwise. Each read has the SQL assign @FloatPrice, then copies that value back into the out
 * argument. The class keeps no state: every call builds its own parameters and runs with the
 * caller's args.
 */
using System.Data;
using System.Data.Common;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
    public class DALAppFloatPrice : IDALAppFloatPrice
    {
        /// <summary>
        /// The upsert is keyed on the (T3UserID, ItemNCodeID) pair. CreateTime is set only on
        /// insert and an update changes only FloatPrice, so a repeated save keeps the first
        /// creation time.
        /// </summary>
        public void SaveAppFloatPrice(DALExecuteArgs args, t_BigID T3UserID, t_BigID ItemNCodeID, t_Float FloatPrice)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            #region add new
            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("T3UserID", T3UserID));
            dbParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParams.Add(new TSDbParameter("FloatPrice", FloatPrice));
            strSql = string.Format(@"
if not exists( select 1 from dbo.AppFloatPrice where T3UserID = @T3UserID and ItemNCodeID=@ItemNCodeID )
begin
	Insert into dbo.AppFloatPrice(T3UserID,ItemNCodeID,FloatPrice,CreateTime)
	values(@T3UserID,@ItemNCodeID,@FloatPrice,GETDATE())
end
else
begin
	Update dbo.AppFloatPrice set
	FloatPrice=@FloatPrice
	where T3UserID=@T3UserID and ItemNCodeID=@ItemNCodeID
end

");
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, dbParams, false);
            #endregion
        }
        /// <summary>
        /// This uses the same exists-then-insert-or-update batch, but the key is the literal
        /// 'AppDefaultFloatPrice', so only the value is a parameter.
        /// </summary>
        public void SaveAppDefaultFloatPrice(DALExecuteArgs args, t_Float OrderAPPConfigValue)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("OrderAPPConfigValue", OrderAPPConfigValue));
            strSql = string.Format(@"
if not exists( select 1 from dbo.SBSystemValue where SBSystemKey = 'AppDefaultFloatPrice')
begin
	Insert into dbo.SBSystemValue(SBSystemKey,SBSystemValue)
	values('AppDefaultFloatPrice',@OrderAPPConfigValue)
end
else
begin
	Update dbo.SBSystemValue 
    set SBSystemValue=@OrderAPPConfigValue
	where SBSystemKey = 'AppDefaultFloatPrice'
end

");
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, dbParams, false);
        }
        public void GetAppFloatPrice4ItemNCodeID(DALExecuteArgs args, t_BigID T3UserID, t_BigID ItemNCodeID, out t_Float FloatPrice)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            // An out argument must be assigned before use, and this default is also the
            // parameter's starting value in the next block.
            FloatPrice = default(t_Float);

            #region Get Buy Price
            dbParams = new TSDbParameterCollection();

            dbParams.Add(new TSDbParameter("T3UserID", T3UserID));
            dbParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParams.Add(new TSDbParameter("FloatPrice", FloatPrice, true));

            // If no row matches, SELECT assigns nothing and @FloatPrice keeps the value sent in.
            // If several rows matched, it would end with the last row read.
            strSql = @"
select  @FloatPrice=FloatPrice
from AppFloatPrice 
where T3UserID=@T3UserID and ItemNCodeID=@ItemNCodeID  
";
            DBHelper.ExecuteQueryUnCommitted(args, strSql, dbParams);
            // This must run after the query, because it copies whatever the batch left in the
            // FloatPrice parameter into the out argument.
            FloatPrice.SetValueWithObject(dbParams["FloatPrice"].Value);
            #endregion
        }

        public void GetAppDefaultFloatPrice(DALExecuteArgs args, out t_Float FloatPrice)
        {
            TSDbParameterCollection dbParams = null;
            string strSql = null;

            FloatPrice = default(t_Float);

            #region Get Buy Price
            dbParams = new TSDbParameterCollection();

            dbParams.Add(new TSDbParameter("FloatPrice", FloatPrice, true));

            // This reads the value SaveAppDefaultFloatPrice writes, with the same no-row behaviour
            // as the per-item read.
            strSql = @"
select  @FloatPrice=SBSystemValue
from SBSystemValue 
where SBSystemKey='AppDefaultFloatPrice'
";
            DBHelper.ExecuteQueryUnCommitted(args, strSql, dbParams);
            FloatPrice.SetValueWithObject(dbParams["FloatPrice"].Value);
            #endregion
        }

        #region 构造函数
        public DALAppFloatPrice()
        {

        }
        #endregion
    }
}
