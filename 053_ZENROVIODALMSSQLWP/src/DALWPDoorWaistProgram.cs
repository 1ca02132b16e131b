/*
 * Writes rows of the WPDoorWaistProgram table through full insert, full update, delete, and a
 * narrow update of the IsForbidden flag alone. Insert and update stamp each row with the login
 * name from args.LoginName and the database server's getDate() time. Before binding, they pass
 * IsForbidden and Description through IsNullToZero and IsNullToEmpty. Each call builds its own
 * parameter collection and runs one text command through DBHelper.ExecuteNonQuery, and insert
 * hands back the new scope_identity() value through its out argument.
 */
namespace ZENROVIO.DALMSSQLWP {
    using System.Data;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;
    
    
    /// <summary>
    /// WP门腰线程序资料访问类。
    /// </summary>
    public class DALWPDoorWaistProgram : ZENROVIO.IDALWP.IDALWPDoorWaistProgram {
        
        /// <summary>
        /// 插入记录，并返回新记录的标识。
        /// </summary>
        public void WPDoorWaistProgram_Insert(DALExecuteArgs args, out t_BigID DoorWaistProgramID, t_nDesc DoorWaistProgramName, t_BigID DoorStructSeriesLevelID, t_Bool IsForbidden, t_Image DoorWaistSerialize, t_nDesc Description, t_Image DoorWaistImage) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            DoorWaistProgramID = default(t_BigID);
            // These calls run before the parameters are built, so whatever they change is already
            // in place when the values are bound.
            IsForbidden.IsNullToZero();
            Description.IsNullToEmpty();
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("DoorWaistProgramID", DoorWaistProgramID, true));
            inputParameter.Add(new TSDbParameter("DoorWaistProgramName", DoorWaistProgramName));
            inputParameter.Add(new TSDbParameter("DoorStructSeriesLevelID", DoorStructSeriesLevelID));
            inputParameter.Add(new TSDbParameter("IsForbidden", IsForbidden));
            inputParameter.Add(new TSDbParameter("DoorWaistSerialize", DoorWaistSerialize));
            inputParameter.Add(new TSDbParameter("Description", Description));
            // ChangedBy is not a method argument; it always comes from the login in args, so
            // callers cannot choose it.
            inputParameter.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            inputParameter.Add(new TSDbParameter("DoorWaistImage", DoorWaistImage));
            // The DoorStructSeriesLevelID argument is stored in the DoorWaistProgramLevelID
            // column. ChangeTime takes the database server's clock, not the caller's.
            SQLString = @"
insert dbo.WPDoorWaistProgram(DoorWaistProgramName, DoorWaistProgramLevelID, IsForbidden,
	DoorWaistSerialize, Description, ChangedBy, ChangeTime, DoorWaistImage)
values(@DoorWaistProgramName, @DoorStructSeriesLevelID, @IsForbidden,
	@DoorWaistSerialize, @Description, @ChangedBy, getDate(), @DoorWaistImage)

set @DoorWaistProgramID = scope_identity()
";
            // Passes false as the last argument, as the update and delete in this class do,
            // whereas UpdateIsForbidden and the chart methods pass true.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, false);
            // The new ID is read from the collection only after the command has run.
            DoorWaistProgramID.SetValueWithObject(((TSDbParameter)inputParameter["DoorWaistProgramID"]).Value);
        }
        
        /// <summary>
        /// 更新记录。
        /// </summary>
        public void WPDoorWaistProgram_Update(DALExecuteArgs args, t_BigID DoorWaistProgramID, t_nDesc DoorWaistProgramName, t_Bool IsForbidden, t_Image DoorWaistSerialize, t_nDesc Description, t_Image DoorWaistImage) {
            // Update has no level argument and its SQL leaves DoorWaistProgramLevelID untouched,
            // so the level set at insert stays as it was.
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            IsForbidden.IsNullToZero();
            Description.IsNullToEmpty();
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("DoorWaistProgramID", DoorWaistProgramID));
            inputParameter.Add(new TSDbParameter("DoorWaistProgramName", DoorWaistProgramName));
            inputParameter.Add(new TSDbParameter("IsForbidden", IsForbidden));
            inputParameter.Add(new TSDbParameter("DoorWaistSerialize", DoorWaistSerialize));
            inputParameter.Add(new TSDbParameter("Description", Description));
            inputParameter.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            inputParameter.Add(new TSDbParameter("DoorWaistImage", DoorWaistImage));
            SQLString = @"
update  dbo.WPDoorWaistProgram
set     DoorWaistProgramName = @DoorWaistProgramName,
		IsForbidden = @IsForbidden,
		DoorWaistSerialize = @DoorWaistSerialize,
		Description = @Description,
		ChangedBy = @ChangedBy,
		ChangeTime = getDate(),
		DoorWaistImage = @DoorWaistImage
where   DoorWaistProgramID = @DoorWaistProgramID
";
            // The row count is not checked, so an unknown DoorWaistProgramID changes nothing and
            // raises no error from this method.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, false);
        }
        
        /// <summary>
        /// 按主键删除记录。
        /// </summary>
        public void WPDoorWaistProgram_Delete(DALExecuteArgs args, t_BigID DoorWaistProgramID) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("DoorWaistProgramID", DoorWaistProgramID));
            SQLString = @"
delete  dbo.WPDoorWaistProgram
where   DoorWaistProgramID = @DoorWaistProgramID
";
            // A missing key deletes nothing and is not reported here.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, false);
        }
        
        /// <summary>
        /// 更新禁用状态。
        /// </summary>
        public void WPDoorWaistProgram_UpdateIsForbidden(DALExecuteArgs args, t_BigID DoorWaistProgramID, t_Bool IsForbidden) {
            // Unlike the full update, this binds IsForbidden as passed, without IsNullToZero, and
            // it leaves ChangedBy and ChangeTime unchanged.
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("DoorWaistProgramID", DoorWaistProgramID));
            inputParameter.Add(new TSDbParameter("IsForbidden", IsForbidden));
            SQLString = @"
update dbo.WPDoorWaistProgram
set   IsForbidden = @IsForbidden
where DoorWaistProgramID = @DoorWaistProgramID
";
            // Passes true as the last argument, unlike the other writes in this class.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
        }
    }
}
