/*
 * Writes rows of dbo.WPLatticeFittingHeader in SQL Server with inline parameterized T-SQL: insert
 * a new row, update one by id, or delete one by id. Each method builds its own
 * TSDbParameterCollection, adds the caller's login from args as the audit user, and runs the
 * statement through DBHelper.ExecuteNonQuery with the same args. Only the insert hands a value
 * back, which is the new row's identity.
 */
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPLatticeFittingHeader : IDALWPLatticeFittingHeader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALWPLatticeFittingHeader_Insert(
            DALExecuteArgs args,
            out t_BigID LatticeFittingHeaderID,
            t_BigID FittingHeaderName,
            t_Image FittingHeaderImage)
        {
            TSDbParameterCollection tsparament = null;
            string tssql = null;
            // An out parameter must be assigned before it is used, so the default value is only
            // the starting value of the id parameter and is replaced once the statement has run.
            LatticeFittingHeaderID = default(t_BigID);
            // scope_identity() returns the identity generated in this scope, so a trigger that
            // inserts into another table does not change the id handed back; CreatedBy and
            // ChangedBy get the same login and both times come from getdate(), so a new row reads
            // as created and last changed by the same user.
            tssql = @"
insert dbo.WPLatticeFittingHeader
    (FittingHeaderName, FittingHeaderImage, ChangedBy, ChangeTime, CreatedBy, CreateTime)
values
    (@FittingHeaderName, @FittingHeaderImage, @LoginName, getdate(), @LoginName, getdate())

set @LatticeFittingHeaderID = scope_identity()
";
            tsparament = new TSDbParameterCollection();
            // Only this parameter gets the third argument true, and it is the one whose value is
            // read back after execution.
            tsparament.Add(new TSDbParameter("LatticeFittingHeaderID", LatticeFittingHeaderID, true));
            tsparament.Add(new TSDbParameter("FittingHeaderName", FittingHeaderName));
            tsparament.Add(new TSDbParameter("FittingHeaderImage", FittingHeaderImage));
            tsparament.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, tssql, tsparament, true);
            // The lookup name must match the name added above; otherwise the as-cast yields null
            // and reading .Value throws a NullReferenceException.
            LatticeFittingHeaderID.SetValueWithObject((tsparament["LatticeFittingHeaderID"] as TSDbParameter).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALWPLatticeFittingHeader_Update(
            DALExecuteArgs args,
            t_BigID LatticeFittingHeaderID,
            t_BigID FittingHeaderName,
            t_Image FittingHeaderImage)
        {
            TSDbParameterCollection tsparament = null;
            string tssql = null;
            // Only the name, image and change-audit columns are overwritten, so CreatedBy and
            // CreateTime keep their insert values; an id that matches no row changes nothing, and
            // this method does not check the affected-row count.
            tssql = @"
Update dbo.WPLatticeFittingHeader
set FittingHeaderName = @FittingHeaderName,
    FittingHeaderImage = @FittingHeaderImage,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where  LatticeFittingHeaderID = @LatticeFittingHeaderID
";
            tsparament = new TSDbParameterCollection();
            tsparament.Add(new TSDbParameter("LatticeFittingHeaderID", LatticeFittingHeaderID));
            tsparament.Add(new TSDbParameter("FittingHeaderName", FittingHeaderName));
            tsparament.Add(new TSDbParameter("FittingHeaderImage", FittingHeaderImage));
            tsparament.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, tssql, tsparament, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALWPLatticeFittingHeader_Delete(
            DALExecuteArgs args,
            t_BigID LatticeFittingHeaderID)
        {
            TSDbParameterCollection tsparament = null;
            string tssql = null;
            // An id that matches no row deletes nothing, and the affected-row count is not
            // returned.
            tssql = @"
delete dbo.WPLatticeFittingHeader
where LatticeFittingHeaderID = @LatticeFittingHeaderID
";
            tsparament = new TSDbParameterCollection();
            tsparament.Add(new TSDbParameter("LatticeFittingHeaderID", LatticeFittingHeaderID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, tssql, tsparament, true);
        }
    }
}
