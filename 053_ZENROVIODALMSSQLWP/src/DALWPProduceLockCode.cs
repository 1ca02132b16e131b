/*
 * Stores, rewrites and removes rows of dbo.WPProduceLockCode through parameterised SQL text run by
 * DBHelper.ExecuteNonQuery. Each method builds a TSDbParameterCollection whose names match the
 * @placeholders in its command. Insert and update also stamp the row with args.LoginName as
 * ChangedBy and the server clock as ChangeTime. Insert is the only method that returns data: it
 * reads back the key the database generated.
 */
using System.Data;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// DALWPProduceLockCode数据访问层。
    /// </summary>
    public class DALWPProduceLockCode : IDALWPProduceLockCode
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="args">执行所需参数</param>
        /// <param name="ProduceLockCodeID">锁形加工代码ID</param>
		/// <param name="FactorySeriesLockConfigID">钢种级系列锁形配置ID</param>
		/// <param name="LocationType">定位类型</param>
		/// <param name="ProduceFaceType">加工面类型</param>
		/// <param name="ProduceFittingGCodeID">加工配合G代码ID</param>
		/// <param name="ProduceX">加工中心坐标X</param>
		/// <param name="ProduceY">加工中心坐标Y</param>
		/// <param name="ProduceDepth">加工深度</param>
        public void InsertCode(DALExecuteArgs args, out t_BigID ProduceLockCodeID , t_BigID FactorySeriesLockConfigID , t_Status LocationType , t_Status ProduceFaceType , t_BigID ProduceFittingGCodeID , t_Float ProduceX , t_Float ProduceY , t_Float ProduceDepth )
        {
            // An out parameter must be assigned before it is used, so the default value is only a
            // placeholder sent in the key parameter and is overwritten after the command runs.
            ProduceLockCodeID = default(t_BigID);

            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // The key is built with the extra true flag, unlike every other parameter, and it is
            // the one read back after execution.
            parameters.Add(new TSDbParameter("ProduceLockCodeID", ProduceLockCodeID, true));
			parameters.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID));
			parameters.Add(new TSDbParameter("LocationType", LocationType));
			parameters.Add(new TSDbParameter("ProduceFaceType", ProduceFaceType));
			parameters.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID));
			parameters.Add(new TSDbParameter("ProduceX", ProduceX));
			parameters.Add(new TSDbParameter("ProduceY", ProduceY));
			parameters.Add(new TSDbParameter("ProduceDepth", ProduceDepth));
			// The login name from args becomes the audit user, so callers must fill args.LoginName
			// before inserting.
			parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            // The key column is left out of the column list, so the database assigns it, and
            // scope_identity() picks up the identity created by this insert rather than one
            // created by a trigger.
            const string commandText =
@"
insert dbo.WPProduceLockCode( FactorySeriesLockConfigID, LocationType, ProduceFaceType, 
    ProduceFittingGCodeID, ProduceX, ProduceY, ProduceDepth, ChangedBy, ChangeTime)
values( @FactorySeriesLockConfigID, @LocationType, @ProduceFaceType, 
    @ProduceFittingGCodeID, @ProduceX, @ProduceY, @ProduceDepth, @ChangeBy, getdate())

set @ProduceLockCodeID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
            // This copies the value the batch assigned to @ProduceLockCodeID into the caller's out
            // variable.
            ProduceLockCodeID.SetValueWithObject(parameters["ProduceLockCodeID"].Value);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpdateCode(DALExecuteArgs args, t_BigID ProduceLockCodeID , t_Status LocationType , t_Status ProduceFaceType , t_BigID ProduceFittingGCodeID , t_Float ProduceX , t_Float ProduceY , t_Float ProduceDepth )
        {
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("ProduceLockCodeID", ProduceLockCodeID));
			parameters.Add(new TSDbParameter("LocationType", LocationType));
			parameters.Add(new TSDbParameter("ProduceFaceType", ProduceFaceType));
			parameters.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID));
			parameters.Add(new TSDbParameter("ProduceX", ProduceX));
			parameters.Add(new TSDbParameter("ProduceY", ProduceY));
			parameters.Add(new TSDbParameter("ProduceDepth", ProduceDepth));
			parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            // FactorySeriesLockConfigID is never changed here, so a code stays attached to the
            // configuration it was inserted with. An ID that matches no row updates nothing and
            // raises no SQL error.
            const string commandText =
@"
update dbo.WPProduceLockCode
set LocationType = @LocationType,
    ProduceFaceType = @ProduceFaceType,
    ProduceFittingGCodeID = @ProduceFittingGCodeID,
    ProduceX = @ProduceX,
    ProduceY = @ProduceY,
    ProduceDepth = @ProduceDepth,
    ChangedBy = @ChangeBy,
    ChangeTime = getdate()
where ProduceLockCodeID = @ProduceLockCodeID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeleteCode(DALExecuteArgs args, t_BigID ProduceLockCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ProduceLockCodeID", ProduceLockCodeID));

            // Only the row with this key is removed. A missing ID deletes nothing without raising
            // a SQL error.
            const string commandText =
@"
delete dbo.WPProduceLockCode
where ProduceLockCodeID = @ProduceLockCodeID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
        }
    }

}
