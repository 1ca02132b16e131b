/*
 * Writes door-structure series verification data to SQL Server. The data has three parts: a
 * configuration row keyed by door-structure series and four pull/push flags, window rows, and
 * forbidden-unit rows, where the window and forbidden-unit rows point back to a configuration
 * through SeriesVerifyConfigID. Every method builds a fresh TSDbParameterCollection and a
 * parameterised SQL text, then passes both, with the caller's DALExecuteArgs unchanged, to
 * DBHelper.ExecuteNonQuery. Insert methods hand back the new identity through an out argument.
 * None of the delete statements touch any table but their own. The compare method copies a
 * matching configuration's windows and forbidden units onto a factory series.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Sql server门型结构系列校验配置数据操作的实现类
    /// </summary>
    public class DALWPDoorStructSeriesVerify : IDALWPDoorStructSeriesVerify
    {
        /// <summary>
		/// 通过数据操作参数调用insert语句，插入门型结构系列校验配置，返回新的配置ID
		/// </summary>
        public void WPDoorStructSeriesVerifyConfig_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyConfigID, t_Status PullDoorType, t_Status PushTrackType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			// An out argument must be assigned before it is used, so this default is only the seed
			// bound to the output parameter below, and it is replaced once the batch has run.
			SeriesVerifyConfigID = default(t_BigID);

			parms = new TSDbParameterCollection();

			// Added with the true flag as the parameter the batch assigns; its name must match
			// both @SeriesVerifyConfigID in the SQL and the lookup in parms after execution.
			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID, true));

            // scope_identity() returns the identity produced by this insert in the same scope, so
            // identity values created by any trigger on the table are not picked up as the new
            // configuration ID.
            cmdText = @"
insert dbo.WPDoorStructSeriesVerifyConfig (PullDoorType ,PushTrackType, IsPullContainScreen, IsPushContainScreen, DoorStructSeriesID)
values (@PullDoorType ,@PushTrackType, @IsPullContainScreen, @IsPushContainScreen, @DoorStructSeriesID)

set @SeriesVerifyConfigID = scope_identity()
";

			parms.Add(new TSDbParameter("PullDoorType", PullDoorType));

			parms.Add(new TSDbParameter("PushTrackType", PushTrackType));

			parms.Add(new TSDbParameter("IsPullContainScreen", IsPullContainScreen));

			parms.Add(new TSDbParameter("IsPushContainScreen", IsPushContainScreen));

			parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);

			// The assigned value exists only after ExecuteNonQuery returns, so this read must stay
			// after the call; the lookup key has to match the name used when the parameter was
			// added.
			SeriesVerifyConfigID.SetValueWithObject(((TSDbParameter)parms["SeriesVerifyConfigID"]).Value);
        }
        /// <summary>
		/// 通过数据操作参数调用update语句，更新门型结构系列校验配置
		/// </summary>
        public void WPDoorStructSeriesVerifyConfig_Update(DALExecuteArgs args, t_BigID SeriesVerifyConfigID, t_Status PullDoorType, t_Status PushTrackType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			parms = new TSDbParameterCollection();

            // Overwrites all five columns, so a caller changing one field must still pass the
            // current values of the others; an ID with no matching row updates nothing and raises
            // no error here.
            cmdText = @"
update dbo.WPDoorStructSeriesVerifyConfig set
    PullDoorType = @PullDoorType,
    PushTrackType = @PushTrackType,
    IsPullContainScreen = @IsPullContainScreen,
    IsPushContainScreen = @IsPushContainScreen,
    DoorStructSeriesID = @DoorStructSeriesID
where SeriesVerifyConfigID = @SeriesVerifyConfigID
";

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));

			parms.Add(new TSDbParameter("PullDoorType", PullDoorType));

			parms.Add(new TSDbParameter("PushTrackType", PushTrackType));

			parms.Add(new TSDbParameter("IsPullContainScreen", IsPullContainScreen));

			parms.Add(new TSDbParameter("IsPushContainScreen", IsPushContainScreen));

			parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用delete语句，删除门型结构系列校验配置
		/// </summary>
        public void WPDoorStructSeriesVerifyConfig_Delete(DALExecuteArgs args, t_BigID SeriesVerifyConfigID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			parms = new TSDbParameterCollection();

            // Removes only the configuration row; windows and forbidden units that carry this
            // SeriesVerifyConfigID stay in place unless the two DeleteBySeriesVerifyConfigID
            // methods are also called.
            cmdText = @"
delete dbo.WPDoorStructSeriesVerifyConfig where SeriesVerifyConfigID = @SeriesVerifyConfigID
";

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用insert语句，插入门型结构系列校验窗口，返回新的窗口ID
		/// </summary>
        public void WPDoorStructSeriesVerifyWindow_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyWindowID, 
            t_BigID SeriesVerifyConfigID, t_Image WindowSerialize,  t_Image WindowImage)
        {
            TSDbParameterCollection parms = null;
 
			string cmdText = null;

			SeriesVerifyWindowID = default(t_BigID);

			parms = new TSDbParameterCollection();

			// Same output pattern as the configuration insert: seeded with a default, flagged with
			// true, and read back by name after execution.
			parms.Add(new TSDbParameter("SeriesVerifyWindowID", SeriesVerifyWindowID, true));

            // Both window columns take t_Image values, so the serialized window and its picture
            // are stored as they are passed, next to the owning configuration ID.
            cmdText = @"
insert dbo.WPDoorStructSeriesVerifyWindow (SeriesVerifyConfigID, WindowSerialize, WindowImage)
values (@SeriesVerifyConfigID, @WindowSerialize, @WindowImage)

set @SeriesVerifyWindowID = scope_identity()
";

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));

			parms.Add(new TSDbParameter("WindowSerialize", WindowSerialize));

			parms.Add(new TSDbParameter("WindowImage", WindowImage));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);

			// Must run after ExecuteNonQuery, because only then does the output parameter hold the
			// identity assigned by scope_identity().
			SeriesVerifyWindowID.SetValueWithObject(((TSDbParameter)parms["SeriesVerifyWindowID"]).Value);
        }
        /// <summary>
		/// 通过数据操作参数调用update语句，更新门型结构系列校验窗口
		/// </summary>
        public void WPDoorStructSeriesVerifyWindow_Update(DALExecuteArgs args, t_BigID SeriesVerifyWindowID, 
            t_BigID SeriesVerifyConfigID, t_Image WindowSerialize,  t_Image WindowImage)
        {
            TSDbParameterCollection parms = null;
 
			string cmdText = null;

			parms = new TSDbParameterCollection();

            // SeriesVerifyConfigID is overwritten along with both image columns, so this update
            // can also move a window to a different configuration.
            cmdText = @"
update dbo.WPDoorStructSeriesVerifyWindow set
    SeriesVerifyConfigID = @SeriesVerifyConfigID,
    WindowSerialize = @WindowSerialize,
    WindowImage = @WindowImage
where SeriesVerifyWindowID = @SeriesVerifyWindowID
";

			parms.Add(new TSDbParameter("SeriesVerifyWindowID", SeriesVerifyWindowID));

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));

			parms.Add(new TSDbParameter("WindowSerialize", WindowSerialize));

			parms.Add(new TSDbParameter("WindowImage", WindowImage));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用delete语句，按窗口ID删除门型结构系列校验窗口
		/// </summary>
        public void WPDoorStructSeriesVerifyWindow_Delete(DALExecuteArgs args, t_BigID SeriesVerifyWindowID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			parms = new TSDbParameterCollection();

            cmdText = @"
delete dbo.WPDoorStructSeriesVerifyWindow where SeriesVerifyWindowID = @SeriesVerifyWindowID
";

			parms.Add(new TSDbParameter("SeriesVerifyWindowID", SeriesVerifyWindowID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用delete语句，按配置ID删除门型结构系列校验窗口
		/// </summary>
        public void WPDoorStructSeriesVerifyWindow_DeleteBySeriesVerifyConfigID(DALExecuteArgs args, t_BigID SeriesVerifyConfigID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			parms = new TSDbParameterCollection();

            // Deletes every window of the given configuration in one statement, whether that is
            // zero rows or many.
            cmdText = @"
delete dbo.WPDoorStructSeriesVerifyWindow where SeriesVerifyConfigID = @SeriesVerifyConfigID
";

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用insert语句，插入门型结构系列校验禁用单元，返回新的禁用单元ID
		/// </summary>
        public void WPDoorStructSeriesVerifyForbidUnit_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyForbidUnitID, 
            t_BigID SeriesVerifyConfigID, t_BigID UnitProgramID)
        {
            TSDbParameterCollection parms = null;
 
			string cmdText = null;

			SeriesVerifyForbidUnitID = default(t_BigID);

			parms = new TSDbParameterCollection();

			// Output parameter for the new forbidden-unit identity, registered before the others
			// and read back after execution, as in the other inserts.
			parms.Add(new TSDbParameter("SeriesVerifyForbidUnitID", SeriesVerifyForbidUnitID, true));

            cmdText = @"
insert dbo.WPDoorStructSeriesVerifyForbidUnit (SeriesVerifyConfigID, UnitProgramID)
values (@SeriesVerifyConfigID, @UnitProgramID)

set @SeriesVerifyForbidUnitID = scope_identity()
";

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));

			parms.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);

			SeriesVerifyForbidUnitID.SetValueWithObject(((TSDbParameter)parms["SeriesVerifyForbidUnitID"]).Value);
        }
        /// <summary>
		/// 通过数据操作参数调用update语句，更新门型结构系列校验禁用单元
		/// </summary>
        public void WPDoorStructSeriesVerifyForbidUnit_Update(DALExecuteArgs args, t_BigID SeriesVerifyForbidUnitID, 
            t_BigID SeriesVerifyConfigID, t_BigID UnitProgramID)
        {
            TSDbParameterCollection parms = null;
 
			string cmdText = null;

			parms = new TSDbParameterCollection();

            // Rewrites both the owning configuration and the unit reference for the row chosen by
            // SeriesVerifyForbidUnitID; a non-matching ID leaves the table unchanged.
            cmdText = @"
update dbo.WPDoorStructSeriesVerifyForbidUnit set
    SeriesVerifyConfigID = @SeriesVerifyConfigID,
    UnitProgramID = @UnitProgramID
where SeriesVerifyForbidUnitID = @SeriesVerifyForbidUnitID
";

			parms.Add(new TSDbParameter("SeriesVerifyForbidUnitID", SeriesVerifyForbidUnitID));

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));

			parms.Add(new TSDbParameter("UnitProgramID", UnitProgramID));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用delete语句，按禁用单元ID删除门型结构系列校验禁用单元
		/// </summary>
        public void WPDoorStructSeriesVerifyForbidUnit_Delete(DALExecuteArgs args, t_BigID SeriesVerifyForbidUnitID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			parms = new TSDbParameterCollection();

            cmdText = @"
delete dbo.WPDoorStructSeriesVerifyForbidUnit where SeriesVerifyForbidUnitID = @SeriesVerifyForbidUnitID
";

			parms.Add(new TSDbParameter("SeriesVerifyForbidUnitID", SeriesVerifyForbidUnitID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 通过数据操作参数调用delete语句，按配置ID删除门型结构系列校验禁用单元
		/// </summary>
        public void WPDoorStructSeriesVerifyForbidUnit_DeleteBySeriesVerifyConfigID(DALExecuteArgs args, t_BigID SeriesVerifyConfigID)
        {
            TSDbParameterCollection parms = null;

            string cmdText = null;

			parms = new TSDbParameterCollection();

            // Together with the window variant, this clears all child rows that point at one
            // configuration; it deletes zero or many rows and leaves the configuration row itself
            // alone.
            cmdText = @"
delete dbo.WPDoorStructSeriesVerifyForbidUnit where SeriesVerifyConfigID = @SeriesVerifyConfigID
";

			parms.Add(new TSDbParameter("SeriesVerifyConfigID", SeriesVerifyConfigID));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
        /// <summary>
		/// 查找与条件匹配的门型结构系列校验配置，将其校验窗口和禁用单元复制到工厂系列
		/// </summary>
        public void WPDoorStructSeriesVerifyConfig_Compare(DALExecuteArgs args, t_BigID DoorStructSeriesID, 
            t_BigID FactorySeriesID, t_Status PullDoorType, t_Status PushTrackType, t_Status IsPullContainScreen, t_Status IsPushContainScreen)
        {
            TSDbParameterCollection parms = null;
 
			string cmdText = null;

			parms = new TSDbParameterCollection();

            // Runs as one batch. It first finds a configuration whose DoorStructSeriesID equals
            // the argument and whose four flags match. It then copies that configuration's windows
            // into WPFactorySeriesValidateWindow and its forbidden units into
            // WPFactorySeriesForbidUnit under @FactorySeriesID. Because isnull(...,0) is applied
            // on both sides, NULL and 0 compare equal. If several rows match, the variable keeps a
            // value from one of them in no defined order. If none match, it stays NULL and both
            // inserts add no rows. Existing factory rows are not removed, so each call appends
            // copies.
            cmdText = @"
declare @SeriesVerifyConfigID t_BigID

select @SeriesVerifyConfigID = svc.SeriesVerifyConfigID 
from dbo.WPDoorStructSeriesVerifyConfig svc
where DoorStructSeriesID = @DoorStructSeriesID
and isnull(PullDoorType,0) = isnull(@PullDoorType,0)
and isnull(PushTrackType,0) = isnull(@PushTrackType,0)
and isnull(IsPullContainScreen,0) = isnull(@IsPullContainScreen,0)
and isnull(IsPushContainScreen,0) = isnull(@IsPushContainScreen,0)

insert into dbo.WPFactorySeriesValidateWindow (FactorySeriesID, WindowSerialize, WindowImage)
select @FactorySeriesID, WindowSerialize, WindowImage 
from dbo.WPDoorStructSeriesVerifyWindow
where SeriesVerifyConfigID = @SeriesVerifyConfigID

insert into dbo.WPFactorySeriesForbidUnit (FactorySeriesID, UnitProgramID)
select @FactorySeriesID, UnitProgramID
from dbo.WPDoorStructSeriesVerifyForbidUnit
where SeriesVerifyConfigID = @SeriesVerifyConfigID
";

			parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

			parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

			// The four flag values are only compared, never stored; because of isnull on both
			// sides, passing 0 also matches configurations whose column is NULL.
			parms.Add(new TSDbParameter("PullDoorType", PullDoorType));

			parms.Add(new TSDbParameter("PushTrackType", PushTrackType));

			parms.Add(new TSDbParameter("IsPullContainScreen", IsPullContainScreen));

			parms.Add(new TSDbParameter("IsPushContainScreen", IsPushContainScreen));

			// Nothing is read back, so the caller cannot tell from this method whether a
			// configuration matched or how many rows were copied.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parms, true);
        }
    }
}
