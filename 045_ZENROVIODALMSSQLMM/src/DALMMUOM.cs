/*
 * Reads and writes unit-of-measure data in SQL Server: units in dbo.MMUOM, unit groups in
 * dbo.MMUOMGroup, and the items in dbo.MMItemBase that point at them. Every method builds its own
 * TSDbParameterCollection and runs one parameterised SQL batch through DBHelper. It then either
 * returns the resulting DataTable or reads output parameters back. Queries go through
 * DBHelper.ExecuteQueryUnCommitted, and changes go through DBHelper.ExecuteNonQuery with isLog
 * true; the two IsSysConfig checks use ExecuteNonQuery with isLog false and an output parameter. A
 * group and its base unit point at each other (MMUOM.UOMGroupID and MMUOMGroup.UOMGroupBaseUOMID),
 * so the inserts and the group delete order their statements around that link.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{                
	#region 
	/// <summary>
	/// Holds no fields; each method creates its own parameters and SQL text, so no state carries
	/// from one call to the next.
	/// </summary>
	public class DALMMUOM : IDALMMUOM
    {   
    
        /// <summary>
        /// 获取物料单位
        /// </summary>
		public DataTable GetItemGroup(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID)); 
            // Returns every column of the item row and its group row together. Because of the
            // inner join, an unknown item code, or an item whose UOMGroupID matches no group,
            // gives an empty table. The C# parameter is named ItemNCodeID while the column it is
            // matched against is NCodeItemID.
            sql = @"
select *
from dbo.MMItemBase i
	inner join  dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
where	i.NCodeItemID = @ItemNCodeID
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters); 
        }
        /// <summary>
        /// 获取单位组基础单位
        /// </summary>
		public DataTable GetUOMByGroup(DALExecuteArgs args, t_ID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            // Lists the units flagged as base in the group. IsBaseUOM <> 0 treats any nonzero flag
            // as base, so the table can have zero, one or several rows, and callers must handle
            // each case.
            sql = @"
select	UOMID
from	dbo.MMUOM
where	UOMGroupID = @UOMGroupID	and
	IsBaseUOM <> 0
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters); 
        }
        /// <summary>
        /// 获取单位组辅单位
        /// </summary>
		public DataTable GetUOMByGroup(DALExecuteArgs args, t_ID UOMGroupID,t_ID SndUOMID)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            parameters.Add(new TSDbParameter("SndUOMID", SndUOMID)); 
            // Returns the conversion settings of one unit only if that unit belongs to the given
            // group. A unit from another group yields an empty table rather than its own settings.
            sql = @"
select	ConvertRate,ConvertRateType,ConvertRateDirect
	from	dbo.MMUOM
	where	UOMGroupID = @UOMGroupID	and
		UOMID = @SndUOMID
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters); 
        }
        /// <summary>
        /// 按照指定单位查找单位
        /// </summary>
		public DataTable GetUOMByName(DALExecuteArgs args, t_nDesc UOM)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOM", UOM)); 
            // Exact match on the unit name across all groups, so the same name used in two groups
            // returns two rows.
            sql = @"
select	*
	from	dbo.MMUOM
	where	UOM = @UOM
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters); 
        }

        /// <summary>
        /// 插入新的基本单位
        /// </summary>
		public void InsertUOMGroupAndUOM(DALExecuteArgs args, out t_BigID UOMID,out t_BigID UOMGroupID,t_nDesc UOM,t_nDesc Description)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            // The out values are created before the call so they can be bound as output parameters
            // (third argument true) and then filled from parameters[...] after execution.
            UOMID = new t_BigID();
            UOMGroupID = new t_BigID();
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMID", UOMID,true)); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID,true)); 
            parameters.Add(new TSDbParameter("UOM", UOM)); 
      
            parameters.Add(new TSDbParameter("Description", Description)); 
            // The batch runs in three steps because each table needs the other's new key. The
            // group goes in with UOMGroupBaseUOMID null, and scope_identity() gives its ID; the
            // base unit is inserted under it with ConvertRate 1 and IsBaseUOM 1; then the group is
            // updated to point at that unit. Example: if the group gets ID 7 and the unit ID 30,
            // the group ends with UOMGroupBaseUOMID 30 and the unit with UOMGroupID 7. The group
            // is stored already approved (ApproveStatus 2), and ChangedBy/ApproveBy are the
            // literal 'admin', not args.LoginName.
            sql = @"

insert mmuomgroup 
    (UOMGroup,UOMGroupBaseUOMID,Description,ChangedBy,ChangeTime,
    ApproveStatus,ApproveBy,ApproveTime,IsSysConfig ) 
values(@UOM,null,@Description,'admin',getdate(),
    2,'admin',getdate(),0)
set	@UOMGroupID = scope_identity()

insert mmuom 
    (UOMGroupID,UOM,ConvertRate,IsBaseUOM,
    ConvertRateDirect,ConvertRateType,ConvertRateFormulaDsp,ConvertRateFormula,
    Description,ChangedBy,ChangeTime,DoorConvertRateFormula,IsSysConfig ) 
values
    (@UOMGroupID,@UOM,1.0000000000,1,
    0,0,'','',
    '','admin',getdate(),'',0)
set	@UOMID = scope_identity()

update mmuomgroup
set UOMGroupBaseUOMID = @UOMID
where UOMGroupID = @UOMGroupID

";          
            isLog = true;
            DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,parameters,isLog);
            // Read back only after ExecuteNonQuery returns; until then the out values are still
            // the freshly created t_BigID objects.
            UOMID.SetValueWithObject(parameters["UOMID"].Value);
            UOMGroupID.SetValueWithObject(parameters["UOMGroupID"].Value);
			
        }
		
        /// <summary>
        /// 插增基本单位组
        /// </summary>
		public void InsertUOMGroup(DALExecuteArgs args, out t_BigID UOMGroupID, t_nDesc UOM,  t_nDesc Description)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            UOMGroupID = new t_BigID();
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID,true)); 
            parameters.Add(new TSDbParameter("UOM", UOM)); 
      
            parameters.Add(new TSDbParameter("Description", Description)); 
            // Creates only the group: no unit is inserted, UOMGroupBaseUOMID stays null and the
            // approval columns are not set here. The group therefore has no base unit until
            // DALMMUOM_InsertUOM is called for it with IsBaseUOM 1.
            sql = @"

insert mmuomgroup 
    (UOMGroup,UOMGroupBaseUOMID,Description,ChangedBy,ChangeTime,IsSysConfig ) 
values
    (@UOM,null,@Description,'admin',getdate(),0)
set	@UOMGroupID = scope_identity()
";          
            isLog = true;
            DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,parameters,isLog);
            UOMGroupID.SetValueWithObject(parameters["UOMGroupID"].Value);
			
        }
		

        /// <summary>
        /// 修改基本单位组的单位，描述
        /// </summary>
		public void UpdateUOMGroup(DALExecuteArgs args, t_BigID UOMGroupID, t_nDesc UOM, t_nDesc Description)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            parameters.Add(new TSDbParameter("UOM", UOM)); 
      
            parameters.Add(new TSDbParameter("Description", Description)); 
            sql = @"
/*
declare @UOMID t_BigID

select @UOMID=UOMGroupBaseUOMID
from dbo.MMUOMGroup
where UOMGroupID=@UOMGroupID

update dbo.MMUOM
set UOM=@UOM    
where UOMID = @UOMID
*/
update dbo.MMUOMGroup
set UOMGroup = @UOM,
    Description=@Description
where UOMGroupID = @UOMGroupID

";          
           
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
        }

        /// <summary>
        /// 依单位组的ID删除单位及单位组及相关资料
        /// </summary>
		public void DeleteByUOMGroupID(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            // The order follows the two-way link between a group and its units. First the group's
            // base-unit pointer is cleared, so no group row points at a unit being removed. Then
            // every unit carrying the group ID is deleted, and the group row goes last. No
            // item-usage check happens in this batch; CheckUOMGroupIsUsed is a separate call.
            sql = @"
update MMUOMGroup
set UOMGroupBaseUOMID = null
where UOMGroupID=@UOMGroupID

delete MMUOM
where UOMGroupID=@UOMGroupID

delete MMUOMGroup
where UOMGroupID=@UOMGroupID
";          
           
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
			
        }

        /// <summary>
        /// 插入新的单位
        /// </summary>
		public void DALMMUOM_InsertUOM(DALExecuteArgs args, out t_BigID UOMID, t_BigID UOMGroupID, t_nDesc UOM, t_Bool IsBaseUOM)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            UOMID = new t_BigID();
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMID", UOMID,true)); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            parameters.Add(new TSDbParameter("UOM", UOM)); 
      
            parameters.Add(new TSDbParameter("IsBaseUOM", IsBaseUOM)); 
      
            // ChangedBy comes from the caller's login name, whereas InsertUOMGroupAndUOM writes
            // 'admin'.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName))); 
            // Each new unit starts with ConvertRate 1 and empty formulas. The group's
            // UOMGroupBaseUOMID is moved to the new unit only when @IsBaseUOM is 1. The IsBaseUOM
            // flags of the group's other units are left as they are by this batch.
            sql = @"
insert dbo.MMUOM 
    (UOMGroupID,UOM,ConvertRate,IsBaseUOM,
    ConvertRateDirect,ConvertRateType,ConvertRateFormulaDsp,ConvertRateFormula,
    Description,ChangedBy,ChangeTime,DoorConvertRateFormula,IsSysConfig ) 
values
    (@UOMGroupID,@UOM,1.0000000000,@IsBaseUOM,
    0,0,'','',
    '',@LoginName,getdate(),'',0)
set	@UOMID = scope_identity()

if ( @IsBaseUOM=1 )
begin
    update dbo.MMUOMGroup
    set UOMGroupBaseUOMID = @UOMID
    where UOMGroupID = @UOMGroupID 
end

";          
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
            UOMID.SetValueWithObject(parameters["UOMID"].Value);


        }
		

        /// <summary>
        /// 修改单位
        /// </summary>
		public void DALMMUOM_UpdateUOM(DALExecuteArgs args, t_BigID UOMID, t_nDesc UOM)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMID", UOMID)); 
      
            parameters.Add(new TSDbParameter("UOM", UOM)); 
            // Renames a single unit by ID. Its group row keeps its own UOMGroup name, even when
            // this unit is the group's base unit.
            sql = @"
update dbo.MMUOM
set UOM=@UOM    
where UOMID = @UOMID
";          
           
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
        }
		

        /// <summary>
        /// 删除单位
        /// </summary>
		public void DALMMUOM_DeleteUOM(DALExecuteArgs args, t_BigID UOMID)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMID", UOMID)); 
            // Removes only the MMUOM row. MMUOMGroup rows are left as they are, including a
            // UOMGroupBaseUOMID that points at this unit.
            sql = @"
delete MMUOM
where UOMID=@UOMID
";          
           
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
			
        }

        /// <summary>
        /// 检查单位组是否被引用
        /// </summary>
		public bool CheckUOMGroupIsUsed(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            // Only whether any row comes back matters: one item using the group is enough to
            // return true, and zero rows return false. Items are matched on UOMGroupID only; use
            // as an item's secondary unit is checked by CheckUOMIsUsed.
            sql = @"
select 1 from dbo.MMItemBase
where UOMGroupID = @UOMGroupID
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters).Rows.Count > 0;
        }
        
        /// <summary>
        /// 校验指定单位组的IsSysConfig字段值是否为1
        /// </summary>
		public bool VeriyUOMGroupIFIsSysConfig(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
      
            t_Bool IsSysConfig = new t_Bool();
            parameters.Add(new TSDbParameter("IsSysConfig", IsSysConfig,true)); 
      
            // The value comes back through the output parameter, not a result set, which is why
            // ExecuteNonQuery is used here. isnull turns a null column into 0, which reads as
            // false. If no group row matches, the assignment never runs, and the result depends on
            // the value the output parameter started with.
            sql = @"
select @IsSysConfig = isnull(IsSysConfig,0)
from dbo.MMUOMGroup
where UOMGroupID = @UOMGroupID
";          
           
            isLog = false;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);

            // Convert.ToBoolean reads any nonzero value as true, so a stored 1 gives true and 0
            // gives false.
            return Convert.ToBoolean(parameters["IsSysConfig"].Value);
			
        }
        
        /// <summary>
        /// 读取指定单位组的相关单位列表
        /// </summary>
		public DataTable GetUOMByUOMGroupID(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
                  
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            // Returns every unit of the group, base and non-base alike; an unknown group ID gives
            // an empty table.
            sql = @"
select	*
from	dbo.MMUOM
where	UOMGroupID = @UOMGroupID
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters); 
        }


        /// <summary>
        ///  校验单位是否被物料用作辅单位
        /// </summary>
		public bool CheckUOMIsUsed(DALExecuteArgs args, t_BigID UOMID)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMID", UOMID)); 
            // Only SndUOMID is compared, so a unit that items reach only through their UOMGroupID
            // is not counted here.
            sql = @"
select	1
from	dbo.MMItemBase
where	SndUOMID = @UOMID
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters).Rows.Count > 0;
        }

        /// <summary>
        /// 校验指定单位的IsSysConfig字段值是否为1
        /// </summary>
		public bool VeriyUOMIFIsSysConfig(DALExecuteArgs args, t_BigID UOMID)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMID", UOMID)); 
      
            t_Bool IsSysConfig = new t_Bool();
            parameters.Add(new TSDbParameter("IsSysConfig", IsSysConfig,true)); 
      
            // Same output-parameter pattern as VeriyUOMGroupIFIsSysConfig, applied to one unit row
            // in MMUOM; an unmatched UOMID leaves the parameter at its starting value.
            sql = @"
select @IsSysConfig = isnull(IsSysConfig,0)
from dbo.MMUOM
where UOMID = @UOMID
";          
           
            isLog = false;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);

            return Convert.ToBoolean(parameters["IsSysConfig"].Value);
			
        }

        /// <summary>
        /// 批准
        /// </summary>
		public void DALMMUOM_Approve(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
      
            parameters.Add(new TSDbParameter("ApproveBy", new t_nUser(args.LoginName))); 
            // Approval sets status 2 and records the caller's login and the server time.
            // InsertUOMGroupAndUOM writes the same status directly when it creates a group.
            sql = @"
update dbo.MMUOMGroup
set ApproveStatus = 2,	
    ApproveBy = @ApproveBy,
    ApproveTime = getdate()
where UOMGroupID = @UOMGroupID
";          
           
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
			
        }
		
        /// <summary>
        /// 弃审
        /// </summary>
		public void DALMMUOM_UnApprove(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
            bool isLog;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            // Reverses DALMMUOM_Approve: status 0, ApproveBy set to an empty string rather than
            // null, and ApproveTime set to null.
            sql = @"
update dbo.MMUOMGroup
set ApproveStatus = 0,	
    ApproveBy = '',
    ApproveTime = null
where UOMGroupID = @UOMGroupID
";          
           
            isLog = true;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, isLog);
			
        }

        /// <summary>
        ///按照ID查找对应的单位组
        ///</summary>
        public DataTable GetUOMGroupByID(DALExecuteArgs args, t_BigID UOMGroupID)
        {
            TSDbParameterCollection parameters;
            string sql;
          
            parameters = new TSDbParameterCollection(); 
            parameters.Add(new TSDbParameter("UOMGroupID", UOMGroupID)); 
            // Returns all columns of the group, including UOMGroupBaseUOMID and the approval
            // fields; an unknown ID gives an empty table.
            sql = @"
select	*
from	dbo.MMUOMGroup
where	UOMGroupID = @UOMGroupID
";          
           
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters); 

        }
	
    }

	#endregion 
	
}
