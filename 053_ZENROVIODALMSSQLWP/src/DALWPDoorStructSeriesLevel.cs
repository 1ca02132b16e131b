/*
 * Stores and reads the levels of a tree of door/window structure series in
 * dbo.WPDoorStructSeriesLevel, with each row pointing to its parent through
 * ParentDoorStructSeriesLevelID. Every method builds an inline T-SQL batch, binds its arguments by
 * name into a TSDbParameterCollection and runs it through DBHelper with the caller's
 * DALExecuteArgs. Insert and Delete keep the tree consistent inside SQL. A row may only go under
 * an existing non-leaf parent, and may only be removed when it has no children and no
 * dbo.WPWindowHeader rows refer to it. A broken rule raises error 80001 and ends the batch.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB;


namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 窗型分类数据库访问类。
	/// </summary>
	public class DALWPDoorStructSeriesLevel : IDALWPDoorStructSeriesLevel
	{
		/// <summary>
		/// 插入一条记录。
		/// </summary>
		public void WPDoorStructSeriesLevel_Insert(DALExecuteArgs args,out t_BigID DoorStructSeriesLevelID,t_nDesc DoorStructSeriesLevelName,t_BigID ParentDoorStructSeriesLevelID,t_Bool LevelIsLeaf,t_BigID DoorStructSeriesID)
		{
			// The parent ID is adjusted before it is bound. When the parent is null, the SQL skips
			// the existence check, and the leaf check matches nothing because a comparison with
			// null is never true, so the row is inserted as a root.
			ParentDoorStructSeriesLevelID.NullIfZero();
			LevelIsLeaf.IsNullToZero();
			// This is a fresh holder for the new identity. It is bound with the extra true flag,
			// and after the batch runs it is filled from that parameter's Value.
			DoorStructSeriesLevelID = new t_BigID();
			TSDbParameterCollection parameterCollection = null;

			// Each raiserror uses severity 11 and is followed by return, so a failed check stops
			// the batch before the insert. For example, a parent whose LevelIsLeaf is 1 passes the
			// existence check but fails the second one. scope_identity() gives the identity
			// created by this insert.
			string sqlCmd = @"
if(@ParentDoorStructSeriesLevelID is not null)
begin
    if not exists (select 1 from dbo.WPDoorStructSeriesLevel where DoorStructSeriesLevelID = @ParentDoorStructSeriesLevelID)
    begin
        raiserror( 80001, 11, 1, 60004,'上级窗型分类不存在，不能添加！' )
        return
    end
end

if exists (select 1 from dbo.WPDoorStructSeriesLevel where DoorStructSeriesLevelID = @ParentDoorStructSeriesLevelID and LevelIsLeaf <> 0)
begin
    raiserror( 80001, 11, 1, 60004,'上级窗型是叶分类，不能添加！' )
    return
end

insert dbo.WPDoorStructSeriesLevel(DoorStructSeriesLevelName, ParentDoorStructSeriesLevelID, LevelIsLeaf, DoorStructSeriesID)
values(@DoorStructSeriesLevelName, @ParentDoorStructSeriesLevelID, @LevelIsLeaf, @DoorStructSeriesID)

set @DoorStructSeriesLevelID = scope_identity()
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesLevelID",DoorStructSeriesLevelID,true));
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesLevelName",DoorStructSeriesLevelName));
			parameterCollection.Add(new TSDbParameter("ParentDoorStructSeriesLevelID",ParentDoorStructSeriesLevelID));
			parameterCollection.Add(new TSDbParameter("LevelIsLeaf",LevelIsLeaf));
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesID",DoorStructSeriesID));

			DBHelper.ExecuteNonQuery(args,CommandType.Text , sqlCmd, parameterCollection,false);

			// The parameter is looked up by the same name used when binding, and its value is
			// copied into the out argument.
			DoorStructSeriesLevelID.SetValueWithObject(((TSDbParameter)parameterCollection["DoorStructSeriesLevelID"]).Value);
			return;
		}
		/// <summary>
		/// 修改窗型分类。
		/// </summary>
		public void WPDoorStructSeriesLevel_Update(DALExecuteArgs args,t_BigID DoorStructSeriesLevelID,t_nDesc DoorStructSeriesLevelName,t_BigID ParentDoorStructSeriesLevelID,t_Bool LevelIsLeaf,t_BigID DoorStructSeriesID)
		{
			TSDbParameterCollection parameterCollection = null;
			// Only the name column is written; the parent link, leaf flag and series stay as they
			// were at insert.
			string sqlCmd = @"
update  dbo.WPDoorStructSeriesLevel
set     DoorStructSeriesLevelName = @DoorStructSeriesLevelName
where   DoorStructSeriesLevelID = @DoorStructSeriesLevelID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesLevelID",DoorStructSeriesLevelID));
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesLevelName",DoorStructSeriesLevelName));
			parameterCollection.Add(new TSDbParameter("ParentDoorStructSeriesLevelID",ParentDoorStructSeriesLevelID));
			parameterCollection.Add(new TSDbParameter("LevelIsLeaf",LevelIsLeaf));
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesID",DoorStructSeriesID));

			DBHelper.ExecuteNonQuery(args,CommandType.Text , sqlCmd, parameterCollection ,false);

			return;
		}
		/// <summary>
		/// 删除窗型分类。
		/// </summary>
		public void WPDoorStructSeriesLevel_Delete(DALExecuteArgs args,t_BigID DoorStructSeriesLevelID)
		{
			TSDbParameterCollection parameterCollection = null;
			// Children are checked before window headers. If either exists, the batch raises 80001
			// and returns with the row left in place.
			string sqlCmd = @"
if exists (select 1 from dbo.WPDoorStructSeriesLevel where ParentDoorStructSeriesLevelID = @DoorStructSeriesLevelID)
begin
    raiserror( 80001, 11, 1, 60004,'下级窗型分类已设置，不能删除！' )
    return
end

if exists (select 1 from dbo.WPWindowHeader where DoorStructSeriesLevelID = @DoorStructSeriesLevelID)
begin
    raiserror( 80001, 11, 1, 60004,'已添加窗型，不能删除！' )
    return
end

delete  dbo.WPDoorStructSeriesLevel
where   DoorStructSeriesLevelID = @DoorStructSeriesLevelID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesLevelID",DoorStructSeriesLevelID));


			DBHelper.ExecuteNonQuery(args,CommandType.Text , sqlCmd, parameterCollection ,false);

			return;
		}
		/// <summary>
		/// 按属性查找。
		/// </summary>
		public System.Data.DataTable WPDoorStructSeriesLevel_Get(DALExecuteArgs args,t_BigID DoorStructSeriesLevelID)
		{
			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add(new TSDbParameter("DoorStructSeriesLevelID",DoorStructSeriesLevelID));

			string sqlCmd = @"
select *
from    dbo.WPDoorStructSeriesLevel
where	DoorStructSeriesLevelID = @DoorStructSeriesLevelID
";

			// Returns the rows with that ID as a DataTable, which has no rows when the ID does not
			// exist.
			DataTable dt=(DataTable)DBHelper.ExecuteQuery(args,sqlCmd, parameterCollection,DBHelper.enQueryTransType.Normal);

			return dt;
		}
	}
}
