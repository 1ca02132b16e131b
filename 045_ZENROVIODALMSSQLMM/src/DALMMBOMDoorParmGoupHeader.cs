/*
 * Reads and writes parameter group header rows in dbo.MMBOMDoorParmGoupHeader. Each method builds
 * a parameter collection and inline T-SQL, then runs it through DBHelper with the caller's
 * DALExecuteArgs. Insert returns the new identity through an out argument. Copy adds an existing
 * group's detail rows under a header ID supplied by the caller, for example one returned by
 * Insert. Delete refuses while dbo.MMBOMDoorHeader still references the group, and VerifyIfExists
 * checks for a duplicate code or name while ignoring the record being edited.
 */
using System.Data;

using ZENROVIO;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLMM
{
    public class DALMMBOMDoorParmGoupHeader : ZENROVIO.IDALMM.IDALMMBOMDoorParmGoupHeader
    {
        /// <summary>
        /// 插入
        /// </summary>		
        public void Insert(DALExecuteArgs args, out t_BigID DoorParmGroupHeaderID, t_Code DoorParmGroupHeaderCode, t_nDesc DoorParmGroupHeaderName)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            DoorParmGroupHeaderID = new t_BigID();
            DoorParmGroupHeaderName.IsNullToEmpty();
            dbParameterCollection = new TSDbParameterCollection();
            // This parameter gets the extra true flag because the SQL assigns scope_identity() to
            // it, and its value is read back into the out argument after the command runs.
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID, true));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderCode", DoorParmGroupHeaderCode));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderName", DoorParmGroupHeaderName));
            // scope_identity() returns the identity generated in the current scope, so inserts
            // made by a trigger on another table do not change the returned ID.
            strSQL = @"

insert	dbo.MMBOMDoorParmGoupHeader
(	DoorParmGroupHeaderCode, DoorParmGroupHeaderName )
values(	@DoorParmGroupHeaderCode, @DoorParmGroupHeaderName )

set	@DoorParmGroupHeaderID = scope_identity()

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameterCollection, true);
            DoorParmGroupHeaderID.SetValueWithObject(dbParameterCollection["DoorParmGroupHeaderID"].Value);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID, t_Code DoorParmGroupHeaderCode, t_nDesc DoorParmGroupHeaderName)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            DoorParmGroupHeaderName.IsNullToEmpty();
            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderCode", DoorParmGroupHeaderCode));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderName", DoorParmGroupHeaderName));
            // Only the row with the given ID is changed. An ID that matches no row changes nothing
            // and does not raise an error.
            strSQL = @"

update	dbo.MMBOMDoorParmGoupHeader
set	DoorParmGroupHeaderCode = @DoorParmGroupHeaderCode,
	DoorParmGroupHeaderName = @DoorParmGroupHeaderName
where	DoorParmGroupHeaderID = @DoorParmGroupHeaderID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameterCollection, true);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            // The reference check runs first: if any door header uses the group, raiserror at
            // severity 11 reports it and return skips both deletes, leaving all rows intact.
            // Detail rows are removed before the header so no detail is left pointing at a deleted
            // header ID.
            strSQL = @"

if	exists( select 1
		from dbo.MMBOMDoorHeader
		where	DoorParmGroupHeaderID = @DoorParmGroupHeaderID	)
begin
	--该参数组已被公式BOM所使用，不能修改
	raiserror(80000, 11,1, 63315) with seterror
	return
end

delete	dbo.MMBOMDoorParmGoupDetail
where	DoorParmGroupHeaderID = @DoorParmGroupHeaderID

delete	dbo.MMBOMDoorParmGoupHeader
where	DoorParmGroupHeaderID = @DoorParmGroupHeaderID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameterCollection, true);
        }

        /// <summary>
        /// 复制
        /// </summary>
        public void Copy(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID, t_BigID DoorParmGroupHeaderIDOld)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderIDOld", DoorParmGroupHeaderIDOld));
            // Each detail row of the old group is copied under the new ID with the same
            // BOMDoorParmID and editor row, column and width. No header row is copied or created
            // here, and existing rows under the new ID stay, so calling twice for the same pair
            // inserts each row twice.
            strSQL = @"

declare	
	@DoorParmGoupDetailID		t_BigID,
	@BOMDoorParmID			t_BigID,
	@EditorRow			t_Status,
	@EditorColumn			t_Status,
	@EditorWidth			t_Status
-- 
-- select	@DoorParmGroupHeaderCode = DoorParmGroupHeaderCode,
-- 	@DoorParmGroupHeaderName = DoorParmGroupHeaderName
-- from	dbo.MMBOMDoorParmGoupHeader
-- where	DoorParmGroupHeaderID = @DoorParmGroupHeaderID

insert 	dbo.MMBOMDoorParmGoupDetail
(	DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth )
select 	@DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth
from	dbo.MMBOMDoorParmGoupDetail d
where 	d.DoorParmGroupHeaderID = @DoorParmGroupHeaderIDOld 

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameterCollection, true);
        }

        /// <summary>
        /// 验证记录是否已经存在
        /// </summary>
        public bool VerifyIfExists(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID, t_Code DoorParmGroupHeaderCode, t_nDesc DoorParmGroupHeaderName)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            // The ID goes through IsNullToZero before binding, so the <> comparison has a value
            // even when the record has no ID yet.
            DoorParmGroupHeaderID.IsNullToZero();
            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderCode", DoorParmGroupHeaderCode));
            dbParameterCollection.Add(new TSDbParameter("DoorParmGroupHeaderName", DoorParmGroupHeaderName));
            // rtrim lets padded stored values match, so a stored code 'D01  ' equals the parameter
            // 'D01'. Excluding the record's own ID means saving row 7 with its own unchanged code
            // is not reported. A match on either code or name in any other row counts as a
            // duplicate.
            strSQL = @"

	select 1 
	from dbo.MMBOMDoorParmGoupHeader
	where (rtrim(DoorParmGroupHeaderCode) = @DoorParmGroupHeaderCode or
			rtrim(DoorParmGroupHeaderName) = @DoorParmGroupHeaderName) and
			DoorParmGroupHeaderID <> @DoorParmGroupHeaderID


";
            DataTable dt = DBHelper.ExecuteQueryUnCommitted(args, strSQL, dbParameterCollection);
            // Only whether a row comes back matters, not what it contains.
            if(dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        public DALMMBOMDoorParmGoupHeader()
        {

        }
    }
}
