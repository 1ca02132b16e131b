/*
 * Data access for a tree of fitting package projects, plus stored picture bytes for each project,
 * held in SQL Server. Each method builds an inline T-SQL batch, binds its values as named
 * parameters and runs it through DBHelper with the caller's DALExecuteArgs. Insert and Copy read a
 * new identity back through a ref parameter, and ExistsChildren reads a flag back the same way.
 * Write batches stamp ChangedBy from args.LoginName and ChangedTime from the server clock, except
 * the picture methods. Rows flagged IsLeaf are the only ones Copy will duplicate, together with
 * their variable and fixed item rows.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPFittingPackageProject : IDALWPFittingPackageProject
	{

        #region 客车定置结构图

        /// <summary>
        /// Adds one node under ParentID and returns its new key in FittingPackageProjectID.
        /// scope_identity() yields the identity created by this batch's own insert, so a trigger
        /// inserting elsewhere does not change the value returned.
        /// </summary>
        public void WPFittingPackageProject_Insert(DALExecuteArgs args, ref t_BigID FittingPackageProjectID,
           t_BigID FittingPutModeID, t_nDesc FittingPackageProjectName, t_Bool IsLeaf, t_BigID ParentID)
        {

            TSDbParameterCollection parameters = null;

            string sql = @"
insert	dbo.WPFittingPackageProject
(	FittingPutModeID, FittingPackageProjectName, IsLeaf, ParentID, ChangedBy, ChangedTime )
values(	@FittingPutModeID, @FittingPackageProjectName, @IsLeaf, @ParentID, @LoginName, getdate() )

set	@FittingPackageProjectID = scope_identity()
";

            parameters = new TSDbParameterCollection();
            // The true flag makes this parameter one whose value is read back after execution; the
            // incoming value is only a placeholder.
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID, true));
            parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            parameters.Add(new TSDbParameter("FittingPackageProjectName", FittingPackageProjectName));
            parameters.Add(new TSDbParameter("IsLeaf", IsLeaf));
            parameters.Add(new TSDbParameter("ParentID", ParentID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
            // Copies the database-assigned key into the caller's ref variable; without this the
            // caller keeps its placeholder value.
            FittingPackageProjectID.SetValueWithObject(parameters["FittingPackageProjectID"].Value);

        }


        /// <summary>
        /// Rewrites mode, name and leaf flag of one node. ParentID is bound, but its SET line is
        /// commented out inside the SQL, so a node's position in the tree never changes here.
        /// </summary>
        public void WPFittingPackageProject_Update(DALExecuteArgs args, t_BigID FittingPackageProjectID,
          t_BigID FittingPutModeID, t_nDesc FittingPackageProjectName, t_Bool IsLeaf, t_BigID ParentID)
        {
            TSDbParameterCollection parameters = null;
            string sql = @"
update	dbo.WPFittingPackageProject
set	FittingPutModeID = @FittingPutModeID,
	FittingPackageProjectName = @FittingPackageProjectName,
	IsLeaf = @IsLeaf,
	--ParentID = @ParentID,
	ChangedBy = @LoginName,
	ChangedTime = getdate()
where	FittingPackageProjectID = @FittingPackageProjectID
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            parameters.Add(new TSDbParameter("FittingPackageProjectName", FittingPackageProjectName));
            parameters.Add(new TSDbParameter("IsLeaf", IsLeaf));
            parameters.Add(new TSDbParameter("ParentID", ParentID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }


        /// <summary>
        /// Removes the variable item rows and the fixed item rows of one project before the project
        /// row itself, so no item rows are left pointing at a missing project. Child projects whose
        /// ParentID equals this key and picture rows are not deleted by this batch; ExistsChildren
        /// reports whether such children exist.
        /// </summary>
        public void WPFittingPackageProject_Delete(DALExecuteArgs args, t_BigID FittingPackageProjectID)
        {
            TSDbParameterCollection parameters = null;

            string sql = @"
delete	dbo.WPFittingPackageVariableItem 
where	FittingPackageProjectID = @FittingPackageProjectID

delete	dbo.WPFittingPackageFixedItem 
where	FittingPackageProjectID = @FittingPackageProjectID

delete	dbo.WPFittingPackageProject
where	FittingPackageProjectID = @FittingPackageProjectID
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

        }

        public void WPFittingPackageProject_ExistsChildren(DALExecuteArgs args, t_BigID FittingPackageProjectID, ref t_Bool Exists)
        {
            TSDbParameterCollection parameters = null;
            string sql = @"
set @Exists = 0
if  exists  (select 1 from dbo.WPFittingPackageProject where ParentID = @FittingPackageProjectID)
    set @Exists = 1
";
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parameters.Add(new TSDbParameter("Exists", Exists, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
            Exists.SetValueWithObject(parameters["Exists"].Value);
        }

        /// <summary>
        /// Duplicates a leaf project under a new name and the same ParentID, so the copy becomes a
        /// sibling of the source. For example, source 10 with three variable items and two fixed
        /// items gives a new project, say 25, with three and two item rows pointing at 25. Picture
        /// rows are not copied.
        /// </summary>
        public void WPFittingPackageProject_Copy(DALExecuteArgs args, t_BigID FittingPackageProjectID,t_nDesc FittingPackageProjectNameNew,
            ref t_BigID FittingPackageProjectIDNew)
        {
            TSDbParameterCollection parameters = null;
            string sql = @"
if  not exists (select   1 
                from dbo.WPFittingPackageProject 
                where    FittingPackageProjectID = @FittingPackageProjectID and
                         IsLeaf = 1)
begin
	raiserror( 80001, 11, 1, 60004,'方案已不存在或被复制对象不是方案，不能复制！' )
	return
end

-- 方案
insert	dbo.WPFittingPackageProject
(	FittingPutModeID, FittingPackageProjectName, IsLeaf, ParentID, ChangedBy, ChangedTime )
select  FittingPutModeID, @FittingPackageProjectNameNew, IsLeaf, ParentID,  @LoginName, getdate()
from    dbo.WPFittingPackageProject
where   FittingPackageProjectID = @FittingPackageProjectID

set	@FittingPackageProjectIDNew = scope_identity()

if  @FittingPackageProjectIDNew is null
    return

-- 可变配件
insert	dbo.WPFittingPackageVariableItem
(	FittingPackageProjectID, FittingPutModePlaceID, ItemNCodeID, ItemQty, BOMDoorStructID )
select  @FittingPackageProjectIDNew, FittingPutModePlaceID, ItemNCodeID, ItemQty, BOMDoorStructID
from    dbo.WPFittingPackageVariableItem
where   FittingPackageProjectID = @FittingPackageProjectID

-- 固定配件
insert	dbo.WPFittingPackageFixedItem
(	FittingPackageProjectID, ItemNCodeID, ItemQty, BOMDoorStructID )
select  @FittingPackageProjectIDNew, ItemNCodeID, ItemQty, BOMDoorStructID
from    dbo.WPFittingPackageFixedItem
where   FittingPackageProjectID = @FittingPackageProjectID
";
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parameters.Add(new TSDbParameter("FittingPackageProjectNameNew", FittingPackageProjectNameNew));
            // Read back after execution; it stays null when the guard raises its error or when the
            // insert produced no identity.
            parameters.Add(new TSDbParameter("FittingPackageProjectIDNew", FittingPackageProjectIDNew, true));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // A missing or non-leaf source makes the batch raise an error and return before any
            // insert runs.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
            FittingPackageProjectIDNew.SetValueWithObject(parameters["FittingPackageProjectIDNew"].Value);

        }
       
        #endregion

        #region 客车定置结构图 图片

        /// <summary>
        /// Stores one picture blob for a project and picture unit. No existence check is made, so
        /// calling twice for the same pair adds a second row.
        /// </summary>
        public void WPFittingPackageProjectPicture_Insert(DALExecuteArgs args, t_BigID FittingPackageProjectID,
           t_BigID FittingPutModePictureUnitID, t_Image FittingPackageByte)
        {

            string sql= @"
insert dbo.WPFittingPackageProjectPicture(FittingPackageProjectID,FittingPutModePictureUnitID,FittingPackageByte)
values(@FittingPackageProjectID,@FittingPutModePictureUnitID,@FittingPackageByte)
";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parameters.Add(new TSDbParameter("FittingPutModePictureUnitID", FittingPutModePictureUnitID));
            parameters.Add(new TSDbParameter("FittingPackageByte", FittingPackageByte));
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
      
        }

        /// <summary>
        /// Replaces the bytes of one picture row, chosen by its own PackageProjectPictureID rather
        /// than by project and unit.
        /// </summary>
        public void WPFittingPackageProjectPicture_Update(DALExecuteArgs args, t_BigID PackageProjectPictureID,
          t_Image FittingPackageByte)
        {

            string sql = @"
update dbo.WPFittingPackageProjectPicture
set FittingPackageByte = @FittingPackageByte
where PackageProjectPictureID = @PackageProjectPictureID

";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("PackageProjectPictureID", PackageProjectPictureID));
            parameters.Add(new TSDbParameter("FittingPackageByte", FittingPackageByte));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);

        }

        /// <summary>
        /// Deletes every picture of the project across all picture units in one statement.
        /// </summary>
        public void WPFittingPackageProjectPicture_Delete(DALExecuteArgs args, t_BigID FittingPackageProjectID)
        {

            string sql = @"
delete dbo.WPFittingPackageProjectPicture
where FittingPackageProjectID = @FittingPackageProjectID

";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
           
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);

        }

        /// <summary>
        /// Returns all columns of the picture rows matching both the project and the picture unit.
        /// The result is empty when none match and can hold several rows if Insert was repeated for
        /// the pair.
        /// </summary>
        public DataTable WPFittingPackageProjectPicture_Get(DALExecuteArgs args, t_BigID FittingPackageProjectID,
         t_BigID FittingPutModePictureUnitID)
        {
            string sql = @"
select *
from dbo.WPFittingPackageProjectPicture
where FittingPackageProjectID = @FittingPackageProjectID and
    FittingPutModePictureUnitID = @FittingPutModePictureUnitID

";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parameters.Add(new TSDbParameter("FittingPutModePictureUnitID", FittingPutModePictureUnitID));

            // The DBHelper call returns an object, so the result is cast to DataTable for callers.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);

        }
        #endregion
	}
}
