/*
 * Reads and writes the parameter values stored per factory series in dbo.WPFactorySeriesParmValue,
 * with every call going through DBHelper along with the caller's DALExecuteArgs. Saving is an
 * upsert keyed on the pair of ConstParmID and FactorySeriesID, and it hands back the row's ID
 * through an output parameter. Deleting works on that row ID. One query lists every constant
 * parameter of a door structure series next to any value stored for a factory series, and another
 * returns the stored value for a single pair.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 产品设计参数定义设置
    /// FactorySeriesParmValue
    /// </summary>
    public class DALWPFactorySeriesParmValue : IDALWPFactorySeriesParmValue
    {
        #region 基本接口的具体实现
        /// <summary>
        /// 保存(WPFactorySeriesParmValue)表数据,已存在则更新,否则新增
        /// </summary>
        public void WPFactorySeriesParmValue_Save(DALExecuteArgs args, ref t_BigID FactorySeriesParmValueID, t_BigID FactorySeriesID, t_Formula SeriesParmValue, t_BigID ConstParmID)
        {
            // The ref ID is cleared first and receives the inserted row's ID from the batch.
            // After an update the caller gets the existing row's ID back.
            FactorySeriesParmValueID = default(t_BigID);
            SeriesParmValue.IsNullToEmpty();

            TSDbParameterCollection paramCollection = null;
            string sql = "";
            paramCollection = new TSDbParameterCollection();
            // This is added as an output before the batch runs so either branch can assign the
            // row's ID to it. It is read back after execution.
            paramCollection.Add(new TSDbParameter("FactorySeriesParmValueID", FactorySeriesParmValueID, true));
            // The pair of ConstParmID and FactorySeriesID picks the branch: an existing row has
            // its value overwritten and its ID copied into the variable in the same UPDATE, while
            // a new row takes its ID from scope_identity(), which returns the identity generated
            // in this batch's scope.
            sql = @"
if exists (select 1 from dbo.WPFactorySeriesParmValue where ConstParmID = @ConstParmID and FactorySeriesID = @FactorySeriesID)
begin
    update dbo.WPFactorySeriesParmValue
    set SeriesParmValue = @SeriesParmValue, @FactorySeriesParmValueID = FactorySeriesParmValueID
    where ConstParmID = @ConstParmID and FactorySeriesID = @FactorySeriesID
end
else
begin
    insert dbo.WPFactorySeriesParmValue(FactorySeriesID, SeriesParmValue, ConstParmID)
    values(@FactorySeriesID, @SeriesParmValue, @ConstParmID)
    set @FactorySeriesParmValueID = scope_identity()
end
";
            paramCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            paramCollection.Add(new TSDbParameter("SeriesParmValue", SeriesParmValue));
            paramCollection.Add(new TSDbParameter("ConstParmID", ConstParmID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, true);
            // The output value is only filled after ExecuteNonQuery returns, so it is read from
            // the collection here and converted back into the ref argument.
            FactorySeriesParmValueID.SetValueWithObject(paramCollection["FactorySeriesParmValueID"].Value);
        }

        /// <summary>
        /// 删除(WPFactorySeriesParmValue)表数据
        /// </summary>
        public void WPFactorySeriesParmValue_Delete(DALExecuteArgs args, t_BigID FactorySeriesParmValueID)
        {
            TSDbParameterCollection paramCollection = null;
            string sql = "";

            paramCollection = new TSDbParameterCollection();
            // An ID that matches no row deletes nothing and raises no SQL error.
            sql = @"
delete dbo.WPFactorySeriesParmValue
where FactorySeriesParmValueID = @FactorySeriesParmValueID
";
            paramCollection.Add(new TSDbParameter("FactorySeriesParmValueID", FactorySeriesParmValueID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paramCollection, true);
        }


        /// <summary>
        /// The query starts from WPConstParm and left joins the stored values, so each parameter of
        /// the door structure series appears even when nothing is saved for it. For example, if
        /// three parameters exist and one has a value, three rows come back and two of them have a
        /// null FactorySeriesParmValueID and SeriesParmValue 0.
        /// </summary>
        public DataTable GetWPFactorySeriesParmValues(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID DoorStructSeriesID)
        {
            // Both IDs are formatted straight into the SQL text below rather than passed as
            // parameters.
            FactorySeriesID.IsNullToZero();
            DoorStructSeriesID.IsNullToZero();
            // The FactorySeriesID test sits in the ON clause, not in WHERE, so parameters without
            // a matching value are kept instead of filtered out.
            return (DataTable)(DBHelper.ExecuteQueryUnCommitted(args,
                string.Format(@"
select f.FactorySeriesParmValueID,f.FactorySeriesID,isnull(f.SeriesParmValue,0) as SeriesParmValue,f.ConstParmID,c.ConstParmCode,c.ConstParmName
from dbo.WPConstParm c 
    left join dbo.WPFactorySeriesParmValue f on
        c.ConstParmID = f.ConstParmID and 
        f.FactorySeriesID={0}
where c.DoorStructSeriesID={1}", FactorySeriesID.Value
                , DoorStructSeriesID.Value)));
        }

        /// <summary>
        /// This filters on the same pair that Save uses as its key, so an empty table means no
        /// value has been saved for that parameter in that series.
        /// </summary>
        public DataTable WPFactorySeriesParmValue_GetFew(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID ConstParmID)
        {
            TSDbParameterCollection paramCollection = null;
            string sql = "";

            paramCollection = new TSDbParameterCollection();
            sql = @"
select  ConstParmID, SeriesParmValue
from    dbo.WPFactorySeriesParmValue
where   FactorySeriesID = @FactorySeriesID and ConstParmID = @ConstParmID
";
            paramCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            paramCollection.Add(new TSDbParameter("ConstParmID", ConstParmID));

            return (DataTable)(DBHelper.ExecuteQuery(
                args,
                sql,
                paramCollection,
                DBHelper.enQueryTransType.Normal));
        }
        #endregion
    }
}
