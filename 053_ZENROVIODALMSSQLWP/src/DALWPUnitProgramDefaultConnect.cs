/*
 * Saves and deletes rows of dbo.WPUnitProgramDefaultConnect using inline T-SQL run through
 * DBHelper.ExecuteNonQuery. The save upserts by UnitProgramID and hands the row key back through
 * its ref argument. The delete removes a row by that key.
 */
namespace ZENROVIO.DALMSSQLWP {
    using System.Data;


    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public class DALWPUnitProgramDefaultConnect : ZENROVIO.IDALWP.IDALWPUnitProgramDefaultConnect  {
        
        public void WPUnitProgramDefaultConnect_Save(ZENROVIO.DALProfile.DALExecuteArgs args, ref  t_BigID UnitProgramDefaultConnectID, t_BigID UnitProgramID,t_nCode UnitConnectCode,t_nDesc UnitConnectDesc)
        { 
            TSDbParameterCollection parms  = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("UnitProgramDefaultConnectID", UnitProgramDefaultConnectID, true));
            parms.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            // UnitConnectCode is only written and never matched on, so a second save for the same
            // UnitProgramID overwrites the code and description instead of adding a row.
            parms.Add(new TSDbParameter("UnitConnectCode", UnitConnectCode));
            parms.Add(new TSDbParameter("UnitConnectDesc", UnitConnectDesc));
            // Both branches assign @UnitProgramDefaultConnectID, so after an update the
            // ID read back is that of the existing row.
            string commandText = 
@"
if  exists  (select 1 from dbo.WPUnitProgramDefaultConnect
             where  UnitProgramID = @UnitProgramID) --and UnitConnectCode = @UnitConnectCode
begin
    update dbo.WPUnitProgramDefaultConnect
    set UnitConnectCode = @UnitConnectCode,
        UnitConnectDesc = @UnitConnectDesc
    where UnitProgramID = @UnitProgramID
    select @UnitProgramDefaultConnectID = UnitProgramDefaultConnectID from dbo.WPUnitProgramDefaultConnect where UnitProgramID = @UnitProgramID
end
else
begin
    insert dbo.WPUnitProgramDefaultConnect(UnitProgramID, UnitConnectCode,UnitConnectDesc)  --, UnitConnectType
    values(@UnitProgramID, @UnitConnectCode,@UnitConnectDesc)    --, @UnitConnectType
    set @UnitProgramDefaultConnectID = scope_identity()
end
"; 

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parms, true);
            // This runs after execution and copies the value the script assigned into the caller's
            // ref ID. On insert that value comes from scope_identity(); on update it is the
            // existing row's key.
            UnitProgramDefaultConnectID.SetValueWithObject(((TSDbParameter)(parms["UnitProgramDefaultConnectID"])).Value);
        }
        
        public void WPUnitProgramDefaultConnect_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID UnitProgramDefaultConnectID) { 
            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("UnitProgramDefaultConnectID", UnitProgramDefaultConnectID));
            string commandText = 
@"
delete dbo.WPUnitProgramDefaultConnect
where UnitProgramDefaultConnectID = @UnitProgramDefaultConnectID
"; 
            // Rows are matched on the key alone; if no row has that key, the statement deletes
            // nothing.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parms, true);
        }
        
    }//end class
}//end namespace
