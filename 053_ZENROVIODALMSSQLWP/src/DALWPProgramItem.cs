/*
 * Writes rows of dbo.WPProgramItem, which pair a ProgramID with an ItemNCodeID, by running inline
 * SQL through DBHelper.ExecuteNonQuery. Insert and Update first check in SQL whether another row
 * already holds the ItemNCodeID, and raise error 80001 before writing if so. This keeps each item
 * code in at most one row. Insert hands the new identity back through an output parameter.
 */
using System.Linq;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPProgramItem : IDALWPProgramItem
    {
        /// <summary>
        /// The new ProgramItemID comes from scope_identity() and is read back from the parameter
        /// collection after the command runs.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProgramItemID, t_BigID ProgramID, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection tsDbParameters = null;
            string sql = @"
if exists (select 1 from dbo.WPProgramItem where ItemNCodeID = @ItemNCodeID)
begin
	raiserror( 80001, 11, 1, 60004,'物料已设置，不能重复！' )
	return
end

insert dbo.WPProgramItem(ProgramID, ItemNCodeID)
values(@ProgramID, @ItemNCodeID)

set @ProgramItemID = scope_identity()
"
;

            // An out argument must be assigned before use, and this default is also the value
            // bound to the parameter before the SQL sets it.
            ProgramItemID = default(t_BigID);

            tsDbParameters = new TSDbParameterCollection();
            tsDbParameters.Add(new TSDbParameter("ProgramItemID", ProgramItemID, true));
            tsDbParameters.Add(new TSDbParameter("ProgramID", ProgramID));
            tsDbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            int result = DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, tsDbParameters, true);
            // Copies the identity that the SQL assigned to @ProgramItemID into the caller's out
            // argument.
            ProgramItemID.SetValueWithObject(((TSDbParameter)tsDbParameters["ProgramItemID"]).Value);

        }

        /// <summary>
        /// The duplicate check skips the row being updated. For example, row 5 keeping item code 9
        /// passes, but moving row 5 to a code held by row 6 raises the error.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProgramItemID, t_BigID ProgramID, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection tsDbParameters = null;
            string sql = @"
if exists (select 1 from dbo.WPProgramItem 
	where ItemNCodeID = @ItemNCodeID and ProgramItemID <> @ProgramItemID)
begin
	raiserror( 80001, 11, 1, 60004,'物料已设置，不能重复！' )
	return
end

update  dbo.WPProgramItem
set     ProgramID = @ProgramID,
        ItemNCodeID = @ItemNCodeID
where ProgramItemID = @ProgramItemID
"
;

            tsDbParameters = new TSDbParameterCollection();
            tsDbParameters.Add(new TSDbParameter("ProgramItemID", ProgramItemID));
            tsDbParameters.Add(new TSDbParameter("ProgramID", ProgramID));
            tsDbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            int result = DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, tsDbParameters, true);

        }

        /// <summary>
        /// An ID with no matching row deletes nothing, and the returned row count is not checked.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProgramItemID)
        {
            TSDbParameterCollection tsDbParameters = null;
            string sql = @"
delete  dbo.WPProgramItem
where   ProgramItemID = @ProgramItemID
"
;

            tsDbParameters = new TSDbParameterCollection();
            tsDbParameters.Add(new TSDbParameter("ProgramItemID", ProgramItemID));

            int result = DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, tsDbParameters, true);

        }

    }
}
