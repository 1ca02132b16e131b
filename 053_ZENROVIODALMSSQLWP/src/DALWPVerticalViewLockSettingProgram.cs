/*
 * Stores lock setting schemes and the factory series linked to them in two SQL Server tables, each
 * method sending one parameterised T-SQL batch through DBHelper.ExecuteNonQuery. Scheme rows hold
 * a door structure series, a name and the lock setting info, and their insert stamps ChangeTime
 * with the server clock. Series rows tie a factory series to one scheme. Series inserts and
 * updates refuse a factory series that is already tied to a different scheme. Each method builds
 * its own parameter collection, so no state is shared between calls.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPVerticalViewLockSettingProgram : IDALWPVerticalViewLockSettingProgram
    {

        #region 方案
        /// <summary>
        /// Inserts a scheme and hands back its new identity. The identity comes from
        /// scope_identity(), which ignores identities created outside this batch's scope.
        /// </summary>
        public void WPVerticalViewLockSettingProgram_Insert(DALExecuteArgs args, ref t_BigID VerticalViewLockSettingProgramID, t_BigID DoorStructSeriesID, t_nDesc ProgramName, t_BigDesc LockSettingInfo)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;
            // Assigning through ref replaces the caller's reference, so the caller's original
            // t_BigID object is left untouched and only this fresh instance receives the identity.
            VerticalViewLockSettingProgramID = new t_BigID();
            param = new TSDbParameterCollection();

            cmdText = @"
INSERT dbo.WPVerticalViewLockSettingProgram (DoorStructSeriesID, ProgramName, LockSettingInfo, ChangeTime)
VALUES
(@DoorStructSeriesID, @ProgramName, @LockSettingInfo, getdate())
set @VerticalViewLockSettingProgramID = scope_identity()
";
            // The trailing true is set only on the identity parameter, which is the value read
            // back after execution.
            param.Add(new TSDbParameter("VerticalViewLockSettingProgramID", VerticalViewLockSettingProgramID, true));
            param.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            param.Add(new TSDbParameter("ProgramName", ProgramName));
            param.Add(new TSDbParameter("LockSettingInfo", LockSettingInfo));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);
            // Reads the identity value after the batch has run and converts it into the t_BigID
            // with SetValueWithObject.
            VerticalViewLockSettingProgramID.SetValueWithObject(((TSDbParameter)param["VerticalViewLockSettingProgramID"]).Value);

        }

        /// <summary>
        /// Changes only LockSettingInfo. ProgramName is changed by
        /// WPVerticalViewLockSettingProgram_UpdateName, and ChangeTime is not refreshed. An unknown
        /// ID matches no row and raises no error.
        /// </summary>
        public void WPVerticalViewLockSettingProgram_Update(DALExecuteArgs args, t_BigID VerticalViewLockSettingProgramID, t_BigDesc LockSettingInfo)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;
            param = new TSDbParameterCollection();

            cmdText = @"
UPDATE dbo.WPVerticalViewLockSettingProgram 
SET LockSettingInfo = @LockSettingInfo
WHERE VerticalViewLockSettingProgramID = @VerticalViewLockSettingProgramID
";
            param.Add(new TSDbParameter("VerticalViewLockSettingProgramID", VerticalViewLockSettingProgramID));
            param.Add(new TSDbParameter("LockSettingInfo", LockSettingInfo));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);


        }

        /// <summary>
        /// Removes only the scheme row. This statement does not delete series rows that point at
        /// the scheme.
        /// </summary>
        public void WPVerticalViewLockSettingProgram_Delete(DALExecuteArgs args, t_BigID VerticalViewLockSettingProgramID)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;

            param = new TSDbParameterCollection();

            cmdText = @"
DELETE dbo.WPVerticalViewLockSettingProgram 
WHERE VerticalViewLockSettingProgramID = @VerticalViewLockSettingProgramID";
            param.Add(new TSDbParameter("VerticalViewLockSettingProgramID", VerticalViewLockSettingProgramID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);

        }
        #endregion

        #region 系列
        /// <summary>
        /// The guard looks only for the same factory series under another scheme. For example, if
        /// series 7 is already under scheme 3, inserting (5, 7) hits raiserror, and return stops
        /// the insert. Inserting (3, 7) again passes the guard and adds a second row.
        /// </summary>
        public void WPVerticalViewLockSettingSeries_Insert(DALExecuteArgs args, ref t_BigID VerticalViewLockSettingSeriesID, t_BigID VerticalViewLockSettingProgramID, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;
            param = new TSDbParameterCollection();

            cmdText = @"
if exists (select 1 from dbo.WPVerticalViewLockSettingSeries 
	where FactorySeriesID = @FactorySeriesID and VerticalViewLockSettingProgramID <> @VerticalViewLockSettingProgramID)
begin
	raiserror( 80001, 11, 1, 60004,'系列已设置，不能重复！' )
	return
end

INSERT dbo.WPVerticalViewLockSettingSeries (VerticalViewLockSettingProgramID, FactorySeriesID)
VALUES
(@VerticalViewLockSettingProgramID, @FactorySeriesID)

set @VerticalViewLockSettingSeriesID = scope_identity()
";
            // Unlike the scheme insert, the ref argument is not replaced, so the identity is
            // written into the caller's own object.
            param.Add(new TSDbParameter("VerticalViewLockSettingSeriesID", VerticalViewLockSettingSeriesID, true));
            param.Add(new TSDbParameter("VerticalViewLockSettingProgramID", VerticalViewLockSettingProgramID));
            param.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);
            VerticalViewLockSettingSeriesID.SetValueWithObject(((TSDbParameter)param["VerticalViewLockSettingSeriesID"]).Value);

        }

        public void WPVerticalViewLockSettingSeries_Update(DALExecuteArgs args, t_BigID VerticalViewLockSettingSeriesID, t_BigID VerticalViewLockSettingProgramID, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;

            param = new TSDbParameterCollection();

            // Same guard as the insert, but skipping this row itself, so moving a series to a scheme
            // that another row already claims for it is refused before the update runs.
            cmdText = @"
if exists (select 1 from dbo.WPVerticalViewLockSettingSeries 
	where FactorySeriesID = @FactorySeriesID and VerticalViewLockSettingProgramID <> @VerticalViewLockSettingProgramID
	and VerticalViewLockSettingSeriesID <> @VerticalViewLockSettingSeriesID)
begin
	raiserror( 80001, 11, 1, 60004,'系列已设置，不能重复！' )
	return
end

UPDATE dbo.WPVerticalViewLockSettingSeries 
SET VerticalViewLockSettingProgramID = @VerticalViewLockSettingProgramID,
    FactorySeriesID = @FactorySeriesID
WHERE VerticalViewLockSettingSeriesID = @VerticalViewLockSettingSeriesID
";
            param.Add(new TSDbParameter("VerticalViewLockSettingSeriesID", VerticalViewLockSettingSeriesID));
            param.Add(new TSDbParameter("VerticalViewLockSettingProgramID", VerticalViewLockSettingProgramID));
            param.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);

        }

        /// <summary>
        /// Removes one series link by its own ID and leaves the scheme unchanged.
        /// </summary>
        public void WPVerticalViewLockSettingSeries_Delete(DALExecuteArgs args, t_BigID VerticalViewLockSettingSeriesID)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;
            param = new TSDbParameterCollection();

            cmdText = @"
DELETE dbo.WPVerticalViewLockSettingSeries
WHERE VerticalViewLockSettingSeriesID = @VerticalViewLockSettingSeriesID
";
            param.Add(new TSDbParameter("VerticalViewLockSettingSeriesID", VerticalViewLockSettingSeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);

        }

        /// <summary>
        /// Parameters are bound by name, so adding them before the command text is set has no
        /// effect on the result. Only ProgramName changes, and ChangeTime stays as it was.
        /// </summary>
        public void WPVerticalViewLockSettingProgram_UpdateName(DALExecuteArgs args, t_BigID VerticalViewLockSettingProgramID, t_nDesc ProgramName)
        {
            TSDbParameterCollection param = null;
            string cmdText = string.Empty;
            param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("VerticalViewLockSettingProgramID", VerticalViewLockSettingProgramID));

            param.Add(new TSDbParameter("ProgramName", ProgramName));

            cmdText = @"
UPDATE dbo.WPVerticalViewLockSettingProgram
SET ProgramName = @ProgramName
WHERE VerticalViewLockSettingProgramID = @VerticalViewLockSettingProgramID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, param, true);

        }
        #endregion

        #region 构造、析构
        /// <summary>
        /// 构造
        /// </summary>
        public DALWPVerticalViewLockSettingProgram()
        {
        }
        #endregion
    }
}
