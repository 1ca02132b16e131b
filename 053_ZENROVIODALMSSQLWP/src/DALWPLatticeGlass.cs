/*
 * Writes rows of dbo.WPLatticeGlass in SQL Server with inline parameterized T-SQL: insert, update
 * by id, or delete by id. A row holds a name, a width and height, two fixed-size flags, an item
 * code id, a full image and a thumbnail image. Each method collects its values in a fresh
 * TSDbParameterCollection, adds the caller's login from args for the audit columns, and executes
 * through DBHelper.ExecuteNonQuery with the same args. The insert reads the new identity back into
 * its out parameter after execution.
 */
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPLatticeGlass : IDALWPLatticeGlass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALWPLatticeGlass_Insert(
            DALExecuteArgs args,
            out t_BigID LatticeGlassID,
            t_nDesc LatticeGlassName,
            t_Float GlassWidth,
            t_Float GlassHeight,
            t_Bool IsFixedWidth,
            t_Bool IsFixedHeight,
            t_BigID ItemNCodeID,
            t_Image GlassImage,
            t_Image GlassThumbnailImage)
        {
            TSDbParameterCollection tsparament = null;
            string tssql = null;
            // The out parameter has to be assigned before it can go into the parameter collection;
            // this default is overwritten once the insert has run.
            LatticeGlassID = default(t_BigID);
            // The insert and the identity assignment run as one command, so scope_identity() sees
            // this insert; the login fills both CreatedBy and ChangedBy, and getdate() fills both
            // time columns.
            tssql = @"
insert dbo.WPLatticeGlass
    (LatticeGlassName, GlassWidth, GlassHeight, 
    IsFixedWidth, IsFixedHeight, ItemNCodeID, GlassImage, GlassThumbnailImage,
    CreatedBy, CreateTime, ChangedBy, ChangeTime)
values
    (@LatticeGlassName, @GlassWidth, @GlassHeight, 
    @IsFixedWidth, @IsFixedHeight, @ItemNCodeID, @GlassImage, @GlassThumbnailImage, 
    @LoginName, getdate(), @LoginName, getdate())

set @LatticeGlassID = scope_identity()
";
            tsparament = new TSDbParameterCollection();
            // This is the only parameter built with the third argument true, and its value is read
            // back after execution.
            tsparament.Add(new TSDbParameter("LatticeGlassID", LatticeGlassID, true));
            tsparament.Add(new TSDbParameter("LatticeGlassName", LatticeGlassName));
            tsparament.Add(new TSDbParameter("GlassWidth", GlassWidth));
            tsparament.Add(new TSDbParameter("GlassHeight", GlassHeight));
            tsparament.Add(new TSDbParameter("IsFixedWidth", IsFixedWidth));
            tsparament.Add(new TSDbParameter("IsFixedHeight", IsFixedHeight));
            tsparament.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            tsparament.Add(new TSDbParameter("GlassImage", GlassImage));
            tsparament.Add(new TSDbParameter("GlassThumbnailImage", GlassThumbnailImage));
            tsparament.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, tssql, tsparament, true);
            // The lookup key has to match the name used when the parameter was added, or the
            // as-cast gives null and reading .Value throws a NullReferenceException.
            LatticeGlassID.SetValueWithObject((tsparament["LatticeGlassID"] as TSDbParameter).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALWPLatticeGlass_Update(
            DALExecuteArgs args,
            t_BigID LatticeGlassID,
            t_nDesc LatticeGlassName,
            t_Float GlassWidth,
            t_Float GlassHeight,
            t_Bool IsFixedWidth,
            t_Bool IsFixedHeight,
            t_BigID ItemNCodeID,
            t_Image GlassImage,
            t_Image GlassThumbnailImage)
        {
            TSDbParameterCollection tsparament = null;
            string tssql = null;
            // Every data column is replaced from the arguments, including both images, so a caller
            // that changes only the name must still pass the current values of the other columns
            // or they are overwritten; CreatedBy and CreateTime are left as they are.
            tssql = @"
Update dbo.WPLatticeGlass
set LatticeGlassName = @LatticeGlassName,
    GlassWidth = @GlassWidth,
    GlassHeight = @GlassHeight,
    IsFixedWidth = @IsFixedWidth,
    IsFixedHeight = @IsFixedHeight,
    ItemNCodeID = @ItemNCodeID,
    GlassImage = @GlassImage,
    GlassThumbnailImage = @GlassThumbnailImage,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where  LatticeGlassID = @LatticeGlassID
";
            tsparament = new TSDbParameterCollection();
            // Parameter names in the collection must match the @ names in the SQL text, and this
            // one selects the row in the where clause.
            tsparament.Add(new TSDbParameter("LatticeGlassID", LatticeGlassID));
            tsparament.Add(new TSDbParameter("LatticeGlassName", LatticeGlassName));
            tsparament.Add(new TSDbParameter("GlassWidth", GlassWidth));
            tsparament.Add(new TSDbParameter("GlassHeight", GlassHeight));
            tsparament.Add(new TSDbParameter("IsFixedWidth", IsFixedWidth));
            tsparament.Add(new TSDbParameter("IsFixedHeight", IsFixedHeight));
            tsparament.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            tsparament.Add(new TSDbParameter("GlassImage", GlassImage));
            tsparament.Add(new TSDbParameter("GlassThumbnailImage", GlassThumbnailImage));
            tsparament.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, tssql, tsparament, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALWPLatticeGlass_Delete(
            DALExecuteArgs args,
            t_BigID LatticeGlassID)
        {
            TSDbParameterCollection tsparament = null;
            string tssql = null;
            // Removes at most the one row with this id, and an unknown id leaves the table
            // unchanged without this method reporting it.
            tssql = @"
delete dbo.WPLatticeGlass
where LatticeGlassID = @LatticeGlassID
";
            tsparament = new TSDbParameterCollection();
            tsparament.Add(new TSDbParameter("LatticeGlassID", LatticeGlassID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, tssql, tsparament, true);
        }
    }
}
