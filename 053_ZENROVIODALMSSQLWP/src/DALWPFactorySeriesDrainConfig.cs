/*
 * Stores and removes the drain configuration of one factory series in
 * dbo.WPFactorySeriesDrainConfig, using hand-written parameterised T-SQL run through
 * DBHelper.ExecuteNonQuery. Saving runs one batch that updates the row keyed by FactorySeriesID
 * and inserts it only if nothing was updated. The new row identity comes back through the ref
 * argument. Deleting removes rows by the same key. Each method builds its own
 * TSDbParameterCollection, whose names must match the @-placeholders in its SQL text, and passes
 * the caller's DALExecuteArgs unchanged to the helper.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Holds no fields, so every call stands alone and shares nothing with other calls beyond what
    /// DBHelper and the passed arguments provide.
    /// </summary>
    public class DALWPFactorySeriesDrainConfig : IDALWPFactorySeriesDrainConfig
    {
        /// <summary>
        /// 保存工艺流程线的排液配置参数
        /// </summary>
        public void WPFactorySeriesDrainConfig_Save
            (DALExecuteArgs args,
             t_BigID SessionID, ref t_BigID FactorySeriesDrainConfigID,
             t_BigID FactorySeriesID, t_Bool IsUseActivityDrainConfig, t_Bool IsUseFixedDrainConfig
            , t_Status ActivityDrainConfigType
            , t_Bool ActivityDrainUse1, t_Qty ActivityCleanerWidthFrom1, t_Qty ActivityCleanerWidthTo1
            , t_Bool ActivityDrainUse2, t_Qty ActivityCleanerWidthFrom2, t_Qty ActivityCleanerWidthTo2, t_Qty ActivityPointToCenterWidth2
            , t_Bool ActivityDrainUse3, t_Qty ActivityCleanerWidthFrom3, t_Qty ActivityCleanerWidthTo3, t_Qty ActivityPointToCenterWidth3
            , t_Bool ActivityDrainUse4, t_Qty ActivityCleanerWidthFrom4, t_Qty ActivityCleanerWidthTo4, t_Qty ActivityPointToCenterWidth4, t_Qty ActivityPointToCenterWidth
            , t_Bool FixedDrainUse1, t_Qty FixedCleanerWidthFrom1, t_Qty FixedCleanerWidthTo1
            , t_Bool FixedDrainUse2, t_Qty FixedCleanerWidthFrom2, t_Qty FixedCleanerWidthTo2, t_Qty FixedPointToCenterWidth2
            , t_Bool FixedDrainUse3, t_Qty FixedCleanerWidthFrom3, t_Qty FixedCleanerWidthTo3, t_Qty FixedPointToCenterWidth3
            , t_Bool FixedDrainUse4, t_Qty FixedCleanerWidthFrom4, t_Qty FixedCleanerWidthTo4, t_Qty FixedPointToCenterWidth4
            )
        {
            // A new collection is built on every call, so parameters from one save can never leak
            // into another.
            TSDbParameterCollection tsParams = new TSDbParameterCollection();
            // The update runs first and @@rowcount is tested straight after it, so no statement
            // may be placed between them or the count would describe that statement instead. For
            // example, if a row for the series exists, one row is updated, the count is 1 and the
            // insert is skipped; with no row the count is 0, a row is inserted and its identity is
            // assigned. The SET list, insert columns, values list and the Add calls below must
            // stay aligned when a field is added or removed.
            string sql = @"
update	dbo.WPFactorySeriesDrainConfig
set		--FactorySeriesID = @FactorySeriesID,
		IsUseActivityDrainConfig = @IsUseActivityDrainConfig,
		IsUseFixedDrainConfig = @IsUseFixedDrainConfig,
		ActivityDrainConfigType = @ActivityDrainConfigType,
		ActivityDrainUse1 = @ActivityDrainUse1,
		ActivityCleanerWidthFrom1 = @ActivityCleanerWidthFrom1,
		ActivityCleanerWidthTo1 = @ActivityCleanerWidthTo1,
		ActivityDrainUse2 = @ActivityDrainUse2,
		ActivityCleanerWidthFrom2 = @ActivityCleanerWidthFrom2,
		ActivityCleanerWidthTo2 = @ActivityCleanerWidthTo2,
		ActivityPointToCenterWidth2 = @ActivityPointToCenterWidth2,
		ActivityDrainUse3 = @ActivityDrainUse3,
		ActivityCleanerWidthFrom3 = @ActivityCleanerWidthFrom3,
		ActivityCleanerWidthTo3 = @ActivityCleanerWidthTo3,
		ActivityPointToCenterWidth3 = @ActivityPointToCenterWidth3,
		ActivityDrainUse4 = @ActivityDrainUse4,
		ActivityCleanerWidthFrom4 = @ActivityCleanerWidthFrom4,
		ActivityCleanerWidthTo4 = @ActivityCleanerWidthTo4,
		ActivityPointToCenterWidth4 = @ActivityPointToCenterWidth4,
		ActivityPointToCenterWidth = @ActivityPointToCenterWidth,
		FixedDrainUse1 = @FixedDrainUse1,
		FixedCleanerWidthFrom1 = @FixedCleanerWidthFrom1,
		FixedCleanerWidthTo1 = @FixedCleanerWidthTo1,
		FixedDrainUse2 = @FixedDrainUse2,
		FixedCleanerWidthFrom2 = @FixedCleanerWidthFrom2,
		FixedCleanerWidthTo2 = @FixedCleanerWidthTo2,
		FixedPointToCenterWidth2 = @FixedPointToCenterWidth2,
		FixedDrainUse3 = @FixedDrainUse3,
		FixedCleanerWidthFrom3 = @FixedCleanerWidthFrom3,
		FixedCleanerWidthTo3 = @FixedCleanerWidthTo3,
		FixedPointToCenterWidth3 = @FixedPointToCenterWidth3,
		FixedDrainUse4 = @FixedDrainUse4,
		FixedCleanerWidthFrom4 = @FixedCleanerWidthFrom4,
		FixedCleanerWidthTo4 = @FixedCleanerWidthTo4,
		FixedPointToCenterWidth4 = @FixedPointToCenterWidth4
where	FactorySeriesID = @FactorySeriesID

if  @@rowcount = 0 
begin
    insert	dbo.WPFactorySeriesDrainConfig
    (	FactorySeriesID, IsUseActivityDrainConfig, IsUseFixedDrainConfig
        , ActivityDrainConfigType
        , ActivityDrainUse1, ActivityCleanerWidthFrom1, ActivityCleanerWidthTo1
        , ActivityDrainUse2, ActivityCleanerWidthFrom2, ActivityCleanerWidthTo2, ActivityPointToCenterWidth2
        , ActivityDrainUse3, ActivityCleanerWidthFrom3, ActivityCleanerWidthTo3, ActivityPointToCenterWidth3
        , ActivityDrainUse4, ActivityCleanerWidthFrom4, ActivityCleanerWidthTo4, ActivityPointToCenterWidth4, ActivityPointToCenterWidth
        , FixedDrainUse1, FixedCleanerWidthFrom1, FixedCleanerWidthTo1
        , FixedDrainUse2, FixedCleanerWidthFrom2, FixedCleanerWidthTo2, FixedPointToCenterWidth2
        , FixedDrainUse3, FixedCleanerWidthFrom3, FixedCleanerWidthTo3, FixedPointToCenterWidth3
        , FixedDrainUse4, FixedCleanerWidthFrom4, FixedCleanerWidthTo4, FixedPointToCenterWidth4
    )
    values(	@FactorySeriesID, @IsUseActivityDrainConfig, @IsUseFixedDrainConfig
            , @ActivityDrainConfigType
            , @ActivityDrainUse1, @ActivityCleanerWidthFrom1, @ActivityCleanerWidthTo1
            , @ActivityDrainUse2, @ActivityCleanerWidthFrom2, @ActivityCleanerWidthTo2, @ActivityPointToCenterWidth2
            , @ActivityDrainUse3, @ActivityCleanerWidthFrom3, @ActivityCleanerWidthTo3, @ActivityPointToCenterWidth3
            , @ActivityDrainUse4, @ActivityCleanerWidthFrom4, @ActivityCleanerWidthTo4, @ActivityPointToCenterWidth4, @ActivityPointToCenterWidth
            , @FixedDrainUse1, @FixedCleanerWidthFrom1, @FixedCleanerWidthTo1
            , @FixedDrainUse2, @FixedCleanerWidthFrom2, @FixedCleanerWidthTo2, @FixedPointToCenterWidth2
            , @FixedDrainUse3, @FixedCleanerWidthFrom3, @FixedCleanerWidthTo3, @FixedPointToCenterWidth3
            , @FixedDrainUse4, @FixedCleanerWidthFrom4, @FixedCleanerWidthTo4, @FixedPointToCenterWidth4
        )

    set	@FactorySeriesDrainConfigID = scope_identity()
end";

            // This is the only parameter the batch assigns, and only on the insert path. It is
            // registered with the extra true flag and read back after execution, so on the update
            // path whatever value it holds afterwards is still copied into the ref argument.
            tsParams.Add(new TSDbParameter("FactorySeriesDrainConfigID", FactorySeriesDrainConfigID, true));

            // FactorySeriesID is both the update key and an inserted value. Because it is left out
            // of the SET list, saving never moves an existing row to another series.
            tsParams.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            tsParams.Add(new TSDbParameter("IsUseActivityDrainConfig", IsUseActivityDrainConfig));
            tsParams.Add(new TSDbParameter("IsUseFixedDrainConfig", IsUseFixedDrainConfig));
            tsParams.Add(new TSDbParameter("ActivityDrainConfigType", ActivityDrainConfigType));
            // Every @-placeholder in the batch needs an entry here. If one is left out, SQL Server
            // rejects the batch with an undeclared-variable error and neither the update nor the
            // insert runs.
            tsParams.Add(new TSDbParameter("ActivityDrainUse1", ActivityDrainUse1));
            // Slot 1 in both the activity and fixed groups has only From/To widths; the
            // point-to-center width columns start at slot 2.
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthFrom1", ActivityCleanerWidthFrom1));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthTo1", ActivityCleanerWidthTo1));
            tsParams.Add(new TSDbParameter("ActivityDrainUse2", ActivityDrainUse2));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthFrom2", ActivityCleanerWidthFrom2));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthTo2", ActivityCleanerWidthTo2));
            tsParams.Add(new TSDbParameter("ActivityPointToCenterWidth2", ActivityPointToCenterWidth2));
            tsParams.Add(new TSDbParameter("ActivityDrainUse3", ActivityDrainUse3));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthFrom3", ActivityCleanerWidthFrom3));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthTo3", ActivityCleanerWidthTo3));
            tsParams.Add(new TSDbParameter("ActivityPointToCenterWidth3", ActivityPointToCenterWidth3));
            tsParams.Add(new TSDbParameter("ActivityDrainUse4", ActivityDrainUse4));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthFrom4", ActivityCleanerWidthFrom4));
            tsParams.Add(new TSDbParameter("ActivityCleanerWidthTo4", ActivityCleanerWidthTo4));
            tsParams.Add(new TSDbParameter("ActivityPointToCenterWidth4", ActivityPointToCenterWidth4));
            // This overall activity point-to-center width is separate from the per-slot values 2
            // to 4, and the fixed group has no matching column.
            tsParams.Add(new TSDbParameter("ActivityPointToCenterWidth", ActivityPointToCenterWidth));
            // The fixed group repeats the activity slot layout for slots 1 to 4, without the
            // overall width.
            tsParams.Add(new TSDbParameter("FixedDrainUse1", FixedDrainUse1));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthFrom1", FixedCleanerWidthFrom1));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthTo1", FixedCleanerWidthTo1));
            tsParams.Add(new TSDbParameter("FixedDrainUse2", FixedDrainUse2));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthFrom2", FixedCleanerWidthFrom2));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthTo2", FixedCleanerWidthTo2));
            tsParams.Add(new TSDbParameter("FixedPointToCenterWidth2", FixedPointToCenterWidth2));
            tsParams.Add(new TSDbParameter("FixedDrainUse3", FixedDrainUse3));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthFrom3", FixedCleanerWidthFrom3));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthTo3", FixedCleanerWidthTo3));
            tsParams.Add(new TSDbParameter("FixedPointToCenterWidth3", FixedPointToCenterWidth3));
            tsParams.Add(new TSDbParameter("FixedDrainUse4", FixedDrainUse4));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthFrom4", FixedCleanerWidthFrom4));
            tsParams.Add(new TSDbParameter("FixedCleanerWidthTo4", FixedCleanerWidthTo4));
            tsParams.Add(new TSDbParameter("FixedPointToCenterWidth4", FixedPointToCenterWidth4));

            // The whole update-or-insert batch goes to the server as a single text command, so the
            // @@rowcount test sees the update from the same batch.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, tsParams, true);

            // Copies the parameter value back into the caller's ref variable after execution,
            // which is how a newly inserted row's scope_identity() reaches the caller.
            FactorySeriesDrainConfigID.SetValueWithObject(tsParams["FactorySeriesDrainConfigID"].Value);
        }

        /// <summary>
        /// 删除工艺流程线的排液配置参数
        /// </summary>
        public void WPFactorySeriesDrainConfig_Delete
            (DALExecuteArgs args,
             t_BigID SessionID, t_BigID FactorySeriesID)
        {
            // Delete uses its own collection with a single parameter, because the statement needs
            // nothing beyond the series key.
            TSDbParameterCollection tsParams = new TSDbParameterCollection();
            // Removes every row for the series. When no row matches, the statement affects nothing
            // and raises no error, so deleting a series twice is harmless.
            string sql = @"
delete	dbo.WPFactorySeriesDrainConfig
where	FactorySeriesID = @FactorySeriesID
";

            // The name must match @FactorySeriesID in the statement; no output parameter is
            // registered because the delete returns nothing.
            tsParams.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            // Runs the delete through the same helper and argument pattern as the save, so both
            // methods act on the database in the same way.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, tsParams, true);
        }


    }
}
