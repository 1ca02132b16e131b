/*
 * Writes rows of dbo.WPPreParm through DBHelper, with insert, update and delete each building a
 * parameterized SQL text command and a TSDbParameterCollection. Insert handles two ID schemes: for
 * PreParmType 0 it picks the ID itself, one above the current maximum of that type, and otherwise
 * the table's identity supplies it. Either way the new ID comes back to the caller through the
 * PreParmID parameter. Update and Delete find the row by PreParmID.
 */
namespace ZENROVIO.DALMSSQLWP
{
    using System.Data;
    using ZENROVIO.IDALWP;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public class DALWPPreParm : IDALWPPreParm
    {
        /// <param name="args">数据库连接下文参数</param>
        public void Insert(DALExecuteArgs args, out t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description, t_Status PreParmType)
        {
            // An out parameter must be assigned before it is used, so the default is what gets
            // sent in as the parameter's starting value.
            PreParmID = default(t_BigID);

            // Trace for type 0: existing type 0 IDs 3 and 7 give 8, and no type 0 rows gives
            // isnull 0 + 1 = 1. IDENTITY_INSERT is on only around that insert, so an explicit ID
            // can go into the identity column.
            string sql = @"
if  @PreParmType = 0
begin
    select  @PreParmID = max(PreParmID)
    from    dbo.WPPreParm
    where   PreParmType = 0

    set @PreParmID = isnull(@PreParmID, 0) + 1
    
    set IDENTITY_INSERT wppreparm on 
    insert dbo.WPPreParm(PreParmID, ParmCode, ParmName, DoorParmDBType, ParmSQL, Description, PreParmType)
    values(@PreParmID, @ParmCode, @ParmName, @DoorParmDBType, @ParmSQL, @Description, @PreParmType)
    set IDENTITY_INSERT wppreparm off
end
else
begin
    insert dbo.WPPreParm(ParmCode, ParmName, DoorParmDBType, ParmSQL, Description, PreParmType)
    values(@ParmCode, @ParmName, @DoorParmDBType, @ParmSQL, @Description, @PreParmType)

    set @PreParmID = scope_identity()
end

";

            TSDbParameterCollection pc = new TSDbParameterCollection();

            // Unlike the other parameters this one is added with true, and it is read back from pc
            // after the command runs.
            pc.Add(new TSDbParameter("PreParmID", PreParmID, true));

            pc.Add(new TSDbParameter("ParmCode", ParmCode));

            pc.Add(new TSDbParameter("ParmName", ParmName));

            pc.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));

            pc.Add(new TSDbParameter("ParmSQL", ParmSQL));

            pc.Add(new TSDbParameter("Description", Description));

            pc.Add(new TSDbParameter("PreParmType", PreParmType));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pc, true);

            // Copies the ID that the SQL assigned into the caller's PreParmID.
            PreParmID.SetValueWithObject(pc["PreParmID"].Value);
        }

        /// <param name="args">数据库连接下文参数</param>
        public void Update(DALExecuteArgs args, t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description)
        {
            // PreParmType is not in the set list, so an update never moves a row between the two
            // ID schemes.
            string sql = @"
update  dbo.WPPreParm
set     ParmCode = @ParmCode,
        ParmName = @ParmName,
        DoorParmDBType = @DoorParmDBType,
        ParmSQL = @ParmSQL,
        Description = @Description
where   PreParmID = @PreParmID
";

            TSDbParameterCollection pc = new TSDbParameterCollection();

            pc.Add(new TSDbParameter("PreParmID", PreParmID));

            pc.Add(new TSDbParameter("ParmCode", ParmCode));

            pc.Add(new TSDbParameter("ParmName", ParmName));

            pc.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));

            pc.Add(new TSDbParameter("ParmSQL", ParmSQL));

            pc.Add(new TSDbParameter("Description", Description));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pc, true);

        }

        /// <param name="args">数据库连接下文参数</param>
        public void Delete(DALExecuteArgs args, t_BigID PreParmID)
        {
            // If no row has that PreParmID, the statement deletes nothing.
            string sql = @"
delete  dbo.WPPreParm
where   PreParmID = @PreParmID
";

            TSDbParameterCollection pc = new TSDbParameterCollection();

            pc.Add(new TSDbParameter("PreParmID", PreParmID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, pc, true);

        }
    }
}
