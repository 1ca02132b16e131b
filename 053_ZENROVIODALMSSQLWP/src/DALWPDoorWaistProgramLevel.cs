/*
 * Maintains the WPDoorWaistProgramLevel tree of categories, where each level may name a parent
 * level and LevelIsLeaf marks levels that may not take children. Insert checks the parent inside
 * the same SQL batch before adding a row and hands back the new identity. Delete refuses to remove
 * a level that still has child levels or programs in WPDoorWaistProgram, and Update only renames a
 * level.
 */
using System.Data.SqlClient;
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPDoorWaistProgramLevel : IDALWP.IDALWPDoorWaistProgramLevel
    {
        #region WPDoorWaistProgramLevel

        public void WPDoorWaistProgramLevel_Insert(DALExecuteArgs args,
            out t_BigID DoorWaistProgramLevelID,
            t_nDesc DoorWaistProgramLevelName,
            t_BigID ParentDoorWaistProgramLevelID,
            t_Bool LevelIsLeaf)
        {
            ParentDoorWaistProgramLevelID.NullIfZero();
            LevelIsLeaf.IsNullToZero();
            DoorWaistProgramLevelID = new t_BigID();

            var para = new TSDbParameterCollection();

            // A NULL parent skips both parent checks and inserts a root level, because the second
            // test compares ID = NULL, which is never true. For example, a parent 9 that does not
            // exist raises the first error, and a parent 5 that exists with LevelIsLeaf 1 raises
            // the second. In each case, return stops the batch before the insert. Severity 11
            // makes raiserror an error rather than an informational message.
            string sqlText = @"
if(@ParentDoorWaistProgramLevelID is not null)
begin
    if not exists (select 1 from dbo.WPDoorWaistProgramLevel where DoorWaistProgramLevelID = @ParentDoorWaistProgramLevelID)
    begin
        raiserror( 80001, 11, 1, 60004,'上级方案分类不存在，不能添加！' )
        return
    end
end

if exists (select 1 from dbo.WPDoorWaistProgramLevel where DoorWaistProgramLevelID = @ParentDoorWaistProgramLevelID and LevelIsLeaf <> 0)
begin
    raiserror( 80001, 11, 1, 60004,'上级方案分类是叶分类，不能添加！' )
    return
end

insert dbo.WPDoorWaistProgramLevel(DoorWaistProgramLevelName, ParentDoorWaistProgramLevelID, LevelIsLeaf)
values(@DoorWaistProgramLevelName, @ParentDoorWaistProgramLevelID, @LevelIsLeaf)

set @DoorWaistProgramLevelID = scope_identity()
";

            para.Add(new TSDbParameter("DoorWaistProgramLevelName", DoorWaistProgramLevelName));
            para.Add(new TSDbParameter("ParentDoorWaistProgramLevelID", ParentDoorWaistProgramLevelID));
            para.Add(new TSDbParameter("LevelIsLeaf", LevelIsLeaf));

            para.Add(new TSDbParameter("DoorWaistProgramLevelID", DoorWaistProgramLevelID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, para, false);

            // The new ID comes from scope_identity() in the batch and is read back from the
            // parameter's value after execution.
            DoorWaistProgramLevelID.SetValueWithObject(((TSDbParameter)para["DoorWaistProgramLevelID"]).Value);
        }

        public void WPDoorWaistProgramLevel_Update(DALExecuteArgs args,
            t_BigID DoorWaistProgramLevelID,
            t_nDesc DoorWaistProgramLevelName)
        {
            var para = new TSDbParameterCollection();

            string sqlText = @"
update  dbo.WPDoorWaistProgramLevel
set     DoorWaistProgramLevelName = @DoorWaistProgramLevelName
where   DoorWaistProgramLevelID = @DoorWaistProgramLevelID
";

            para.Add(new TSDbParameter("DoorWaistProgramLevelName", DoorWaistProgramLevelName));

            para.Add(new TSDbParameter("DoorWaistProgramLevelID", DoorWaistProgramLevelID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, para, false);
        }

        public void WPDoorWaistProgramLevel_Delete(DALExecuteArgs args,
            t_BigID DoorWaistProgramLevelID)
        {
            var para = new TSDbParameterCollection();

            // Child levels are checked before attached programs, so a level that has both reports
            // the child-level error. No row is deleted unless both checks pass, and an ID with no
            // row deletes nothing.
            string sqlText = @"
if exists (select 1 from dbo.WPDoorWaistProgramLevel where ParentDoorWaistProgramLevelID = @DoorWaistProgramLevelID)
begin
    raiserror( 80001, 11, 1, 60004,'下级方案分类已设置，不能删除！' )
    return
end

if exists (select 1 from dbo.WPDoorWaistProgram where DoorWaistProgramLevelID = @DoorWaistProgramLevelID)
begin
    raiserror( 80001, 11, 1, 60004,'已添加方案，不能删除！' )
    return
end

delete  dbo.WPDoorWaistProgramLevel
where   DoorWaistProgramLevelID = @DoorWaistProgramLevelID
";

            para.Add(new TSDbParameter("DoorWaistProgramLevelID", DoorWaistProgramLevelID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, para, false);
        }

        #endregion
    }
}
