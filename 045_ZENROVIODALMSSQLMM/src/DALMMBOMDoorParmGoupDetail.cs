/*
 * Stores the detail rows of a door parameter group. Each row links one parameter (BOMDoorParmID)
 * to a group header (DoorParmGroupHeaderID) and holds that parameter's editor layout and a verify
 * flag. Insert and Update run a T-SQL batch that first checks the row and writes only if the
 * checks pass. Delete and UpdateParmLocation act on a single row by its detail ID, and
 * GetParmGoupDetail reads every row of one header. Each method builds a TSDbParameterCollection
 * whose names match the @-variables in its SQL and hands it to DBHelper.
 */
using System;
using System.Linq;
using System.Data;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    public class DALMMBOMDoorParmGoupDetail : IDALMMBOMDoorParmGoupDetail 
    {
        /// <summary>
        /// 添加一个新的参数组明细。
        /// </summary>
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID DoorParmGoupDetailID, CYSAREX.DWPUB.BLL.t_BigID DoorParmGroupHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_Status EditorWidth, CYSAREX.DWPUB.BLL.t_Bool BOMDoorParmIsVerify, CYSAREX.DWPUB.BLL.t_Status EditorRow, CYSAREX.DWPUB.BLL.t_Status EditorColumn)
        {
            // The batch rejects a parameter already present under the same header, then rejects
            // one whose ParamType is non-zero; each case raises error 80000 (message arguments
            // 63311 or 63344) and returns before the insert. If BOMDoorParmID has no row in
            // MMBOMDoorParm, @ParamType stays null, isnull turns it into 0, and the insert goes
            // ahead. scope_identity() yields the identity created by this insert in this batch.
            const string sql = @"
if exists( select 1
		from	dbo.MMBOMDoorParmGoupDetail
		where	BOMDoorParmID = @BOMDoorParmID and
			DoorParmGroupHeaderID = @DoorParmGroupHeaderID)
begin
	--同一个参数组里不能定义相同的参数
	raiserror( 80000,11,1,63311) with seterror
	return
end	

declare @ParamType	t_Status

select	 @ParamType = ParamType
from	dbo.MMBOMDoorParm
where	BOMDoorParmID = @BOMDoorParmID

if	isnull(	@ParamType, 0) <> 0
begin
	--该参数为常量参数，不能添加到参数组中！
	raiserror(80000,11,1, 63344) with seterror
	return
end	
		
insert	dbo.MMBOMDoorParmGoupDetail
(	DoorParmGroupHeaderID, BOMDoorParmID,  EditorWidth, BOMDoorParmIsVerify,EditorRow,EditorColumn)
values
(	@DoorParmGroupHeaderID, @BOMDoorParmID,  @EditorWidth, @BOMDoorParmIsVerify,@EditorRow,@EditorColumn)

set	@DoorParmGoupDetailID = scope_identity()

";
            BOMDoorParmIsVerify.IsNullToZero();
            DoorParmGoupDetailID = default(t_BigID);
            TSDbParameterCollection dc = new TSDbParameterCollection();
            dc.Add(new TSDbParameter("DoorParmGoupDetailID", DoorParmGoupDetailID, true));
            dc.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            dc.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            dc.Add(new TSDbParameter("EditorWidth", EditorWidth));
            dc.Add(new TSDbParameter("BOMDoorParmIsVerify", BOMDoorParmIsVerify));
            dc.Add(new TSDbParameter("EditorRow", EditorRow));
            dc.Add(new TSDbParameter("EditorColumn", EditorColumn));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dc, true);
            // The value is copied only when the batch assigned an identity; if it is DBNull,
            // DoorParmGoupDetailID keeps its default.
            if (((TSDbParameter)dc["DoorParmGoupDetailID"]).Value != DBNull.Value)
                DoorParmGoupDetailID.Value = Convert.ToInt64(((TSDbParameter)dc["DoorParmGoupDetailID"]).Value);
        }

        
        /// <summary>
        /// 修改参数组明细
        /// </summary>
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorParmGoupDetailID, CYSAREX.DWPUB.BLL.t_BigID DoorParmGroupHeaderID , CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_Status EditorWidth, CYSAREX.DWPUB.BLL.t_Bool BOMDoorParmIsVerify)
        {
            // The duplicate check skips the row being edited (DoorParmGoupDetailID <>
            // @DoorParmGoupDetailID), so saving a row with its own parameter unchanged passes.
            // Moving it to a parameter already in the target group fails with 63311. EditorRow and
            // EditorColumn are not written here; UpdateParmLocation changes those.
            const string sql = @"
declare	@BOMDoorParmID_o	t_BigID

if exists( select 1
		from	dbo.MMBOMDoorParmGoupDetail
		where	DoorParmGoupDetailID <> @DoorParmGoupDetailID	and
			DoorParmGroupHeaderID = @DoorParmGroupHeaderID	and
			BOMDoorParmID = @BOMDoorParmID)
begin
	--同一个参数组里不能定义相同的参数
	raiserror( 80000,11,1,63311) with seterror
	return
end



declare	@IsDisplay	t_Bool
declare @ParamType	t_Status

select	@IsDisplay= IsDisplay,
	@ParamType = ParamType
from	dbo.MMBOMDoorParm
where	BOMDoorParmID = @BOMDoorParmID

if	isnull(	@ParamType, 0) <> 0
begin
	--该参数为常量参数，不能添加到参数组中！
	raiserror(80000,11,1, 63344) with seterror
	return
end	

update	dbo.MMBOMDoorParmGoupDetail
set	DoorParmGroupHeaderID = @DoorParmGroupHeaderID,
	BOMDoorParmID 	= @BOMDoorParmID,
	EditorWidth	= @EditorWidth,
	BOMDoorParmIsVerify = @BOMDoorParmIsVerify
where	DoorParmGoupDetailID = @DoorParmGoupDetailID	";
            BOMDoorParmIsVerify.IsNullToZero();
            TSDbParameterCollection dc = new TSDbParameterCollection();
            dc.Add(new TSDbParameter("DoorParmGoupDetailID", DoorParmGoupDetailID));
            dc.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            dc.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            dc.Add(new TSDbParameter("EditorWidth", EditorWidth));
            dc.Add(new TSDbParameter("BOMDoorParmIsVerify", BOMDoorParmIsVerify));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dc, true);
        }

        /// <summary>
        ///     删除一条参数组明细
        ///</summary>
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorParmGoupDetailID)
        {
            // Runs no checks; an ID with no matching row deletes nothing and raises no error.
            const string sql = @"
delete	dbo.MMBOMDoorParmGoupDetail
where	DoorParmGoupDetailID = @DoorParmGoupDetailID

";
            TSDbParameterCollection dc = new TSDbParameterCollection();
            dc.Add(new TSDbParameter("DoorParmGoupDetailID", DoorParmGoupDetailID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dc, true);
        }

        public DataTable GetParmGoupDetail(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID DoorParmGroupHeaderID)
        {
            // Returns every detail row of one header, including EditorHeight and BOMDoorParmAlias,
            // which Insert and Update in this class do not set.
            const string sql = @"
select d.DoorParmGoupDetailID, d.DoorParmGroupHeaderID, d.BOMDoorParmID, 
    d.EditorRow, d.EditorColumn, d.EditorWidth, d.EditorHeight,
    d.BOMDoorParmAlias, d.BOMDoorParmIsVerify
from dbo.MMBOMDoorParmGoupDetail d
where	DoorParmGroupHeaderID = @DoorParmGroupHeaderID
";
            TSDbParameterCollection dc = new TSDbParameterCollection();
            dc.Add(new TSDbParameter("DoorParmGroupHeaderID", DoorParmGroupHeaderID));
            // The DBHelper result is cast directly to DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dc);
        }

        public void UpdateParmLocation(DALExecuteArgs args, t_BigID DoorParmGoupDetailID, t_Status EditorWidth, t_Status EditorHeight, t_Status EditorRow, t_Status EditorColumn)
        {
            // Writes only the four layout columns and runs none of the duplicate or ParamType
            // checks. Group and parameter are left unchanged, so those checks are not needed here.
            const string sql = @"
            update dbo.MMBOMDoorParmGoupDetail
            set EditorWidth = @EditorWidth,
                EditorRow = @EditorRow,
                EditorColumn = @EditorColumn,
                EditorHeight = @EditorHeight
            where DoorParmGoupDetailID = @DoorParmGoupDetailID
            ";
            TSDbParameterCollection dc = null;
            dc = new TSDbParameterCollection();
            dc.Add(new TSDbParameter("DoorParmGoupDetailID", DoorParmGoupDetailID));
            dc.Add(new TSDbParameter("EditorWidth", EditorWidth));
            dc.Add(new TSDbParameter("EditorHeight", EditorHeight));
            dc.Add(new TSDbParameter("EditorRow", EditorRow));
            dc.Add(new TSDbParameter("EditorColumn", EditorColumn));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dc, true);
        }
    
    }
}
