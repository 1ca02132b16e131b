/*
 * Maintains rows of dbo.BDNCode, a tree of coded items grouped by NCodeClassID, by sending inline
 * T-SQL batches through DBHelper. Each method builds its batch text, binds named parameters whose
 * names match the @variables in the batch, executes it, and for in/out parameters reads the final
 * value back from the collection. Rows point to a parent through ParentNCodeItemID and carry
 * dotted paths in NCodeFull and NCodeNameFull, which Insert and Update build from the parent row.
 * Forbid, UnForbid and UnForbidMulti reach descendants by matching NCode against the item's code
 * followed by a dot. The approved and forbidden flags decide what Update and Delete will accept,
 * and refusals are raised inside the batches with raiserror.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
     /// <summary>
     /// Implements IDALBDNCode and has no fields, so calls share no state in memory. Everything
     /// they coordinate through lives in the BDNCode row and related tables.
     /// </summary>
     public class DALBDNCode : IDALBDNCode
     {
          ///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///<param name="NCodeClassID"><para>NCodeClassID</para></param>
		///<param name="NCode"><para>NCode</para></param>
		///<param name="NCodeName"><para>NCodeName</para></param>
		///<param name="Description"><para>Description</para></param>
		///<param name="ParentNCodeItemID"><para>ParentNCodeItemID</para></param>
		///<param name="NCodeIsLeaf"><para>NCodeIsLeaf</para></param>
		///<param name="IsFromDirect"><para>IsFromDirect</para></param>
		/// </summary>
		public void Insert( DALExecuteArgs args,
			out t_BigID		NCodeItemID,
			t_ID		NCodeClassID,
			ref t_NumCode		NCode,
			t_nDesc		NCodeName,
			t_nDesc		Description,
			t_BigID		ParentNCodeItemID,
			t_Bool		NCodeIsLeaf,
			t_Bool		IsFromDirect )
		{
			TSDbParameterCollection parameters = null;

			// The code written is always derived from NCodeName by FN_BDNCode_PY, and the value
			// passed in NCode is overwritten. If that function yields an empty code, the name
			// itself is used. NCodeCurrent keeps this base code. NCodeItemIDSeq is one more than
			// the highest seq among rows of the class with the same trimmed NCodeCurrent, or 0 if
			// there are none; a positive seq is appended. The while loop then adds 2, 3… until
			// NCode is unused in the class. Example: "AB" free gives "AB"; if "AB" is taken, it
			// gives "AB2".
			string sql = @"
declare	@Index		int
declare	@IndexTemp	int
declare	@NCodeTemp	t_nDesc
declare	@NCodeUpper	t_nDesc
declare	@NCodeMUpper	t_nDesc	

declare	@NCodeApproved		t_Bool
declare @NCodeForbidden		t_Bool

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeCurrent	t_nDesc
declare	@NCodeLevel	t_SmallID

declare	@ParentNCodeIsLeaf	t_Bool
declare	@NCodeItemIDSeq t_BigID

set @NCodeName = rtrim(@NCodeName)
set	@Index = 0
set	@NCodeTemp = @NCode
set	@IndexTemp = charindex( '.', @NCodeTemp )
set	@NCodeLevel = 1
set	@Description = isnull( @Description, '' )

if	not exists(
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

select @NCode = rtrim(dbo.FN_BDNCode_PY(rtrim(@NCodeName)))

if isnull(@NCode,'')=''
begin
    set @NCode = @NCodeName
end

-- 特殊符号校验
if	charindex('''', @NCode) > 0 or charindex('''', @NCodeName) > 0
begin
	--	编码及名称不允许存在特殊符号“{0}”
	raiserror( 80001, 11, 1, 63365, '''' )
	--return 80001
end
	
if	charindex(',', @NCode) > 0 or charindex(',', @NCodeName) > 0
begin
	--	编码及名称不允许存在特殊符号“{0}”
	raiserror( 80001, 11, 1, 63365, ',' )
	--return 80001
end	


-- 检查编码是否包含Windows系统不允许的符号 --
--if( @NCode like '%\%' or @NCode like '%/%' or @NCode like '%:%' or
--    @NCode like '%*%' or @NCode like '%?%' or @NCode like '%""%' or
--    @NCode like '%<%' or @NCode like '%>%' or @NCode like '%|%')
--begin
--    -- 发生错误：{0}
--	raiserror( 80000, 11, 1, 90000 ) with seterror
--	return
--end

-- 检查编码是否包含Windows系统不允许的符号 --

set	@NCodeCurrent = @NCode

select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
from	dbo.BDNCode
where	NCodeClassID= @NCodeClassID and
	rtrim(NCodeCurrent) = @NCode
order by NCodeItemIDSeq desc

if	@@rowcount <> 0
begin
	set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
end
else
begin
	set	@NCodeItemIDSeq =0
end

set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)

if	@NCodeItemIDSeq>0
begin
	set	@NCode = rtrim(@NCode)+ rtrim(ltrim(str(@NCodeItemIDSeq)))
end	

declare	@NCodeNameFullUpper	t_nLongDesc
declare	@NCodeFullUpper		t_nLongDesc
declare	@NCodeIsLeafUpper	t_Bool
if	isnull(@ParentNCodeItemID,0)=0
begin
	set	@NCodeFull= @NCode
	set	@NCodeNameFull = @NCodeName
end
else
begin
	select	@NCodeNameFullUpper = NCodeNameFull,			
			@NCodeFullUpper = NCodeFull,
			@NCodeLevel = NCodeLevel,
			@NCodeIsLeafUpper = NCodeIsLeaf
	from	dbo.BDNCode
	where	NCodeItemID = @ParentNCodeItemID

	set	@NCodeNameFull = rtrim( @NCodeNameFullUpper ) + '.' + @NCodeName
	set	@NCodeFull=  rtrim(@NCodeFullUpper)+'.'+@NCode
	set	@NCodeLevel = @NCodeLevel + 1
end
set	@ParentNCodeItemID = nullif(@ParentNCodeItemID,0)

declare @NCode_t		t_nDesc,
		@NCodeSeq		t_ID
set @NCode_t = rtrim(@NCode)
set @NCodeSeq = 1

while exists(select 1 from dbo.BDNCode 
			where	NCode = @NCode_t and 
					NCodeClassID = @NCodeClassID)
begin
	set @NCodeSeq = @NCodeSeq + 1
	set @NCode_t = rtrim(@NCode) + cast(@NCodeSeq as varchar(100))
end

set @NCode = @NCode_t

insert	dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, NCodeItemIDSeq,
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime,CreatedBy,CreateTime )
values(	@NCodeClassID, @NCode, @NCodeName, @NCodeFull, @NCodeNameFull, @Description, @NCodeItemIDSeq, 
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(),@LoginName,getdate() )

set	@NCodeItemID = scope_identity()

if  @IsFromDirect <> 0
begin
	update	dbo.BDNCode
	set	NCodeApproved = 2,
		NCodeApproveBy = @LoginName
	where	NCodeItemID = @NCodeItemID
end
";
			// Parameter names must match the @variables in the batch. LoginName comes from args
			// and is written to CreatedBy, ChangedBy and, for direct entries, NCodeApproveBy.
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeClassID", NCodeClassID ));
			NCodeItemID = new t_BigID();
			// Bound with the true flag and read back after execution, so the batch's
			// scope_identity() value reaches the caller's out parameter.
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID, true ));
			// NCode is bound as a copy and read back at the end, so the caller's ref value becomes
			// the code the batch finally stored, suffixes included.
			parameters.Add( new TSDbParameter("NCode", new t_nDesc(NCode.Value), true ));
			parameters.Add( new TSDbParameter("NCodeName", NCodeName ));
			parameters.Add( new TSDbParameter("Description", Description ));
			parameters.Add( new TSDbParameter("ParentNCodeItemID", ParentNCodeItemID ));
			parameters.Add( new TSDbParameter("NCodeIsLeaf", NCodeIsLeaf ));
			parameters.Add( new TSDbParameter("IsFromDirect", IsFromDirect ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
			NCodeItemID.SetValueWithObject( parameters["NCodeItemID"].Value );
			// Read back after the batch runs: the code may differ from the input through pinyin
			// generation, the seq suffix and the uniqueness loop.
			NCode.SetValueWithObject( parameters["NCode"].Value );
		}

		///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///<param name="NCode"><para>NCode</para></param>
		///<param name="NCodeName"><para>NCodeName</para></param>
		///<param name="Description"><para>Description</para></param>
		///<param name="ParentNCodeItemID"><para>ParentNCodeItemID</para></param>
		///<para>在数据库中不存在的属性:IsFromDirect</para>
		///</summary>
		public void Update( DALExecuteArgs args,
			t_BigID		NCodeItemID,
			ref t_NumCode		NCode,
			t_nDesc		NCodeName,
			t_nDesc		Description,
			t_BigID		ParentNCodeItemID,
			t_Bool		IsFromDirect )
		{
			TSDbParameterCollection parameters = null;

			// Loads the stored row first. @ParentNCodeItemID is overwritten from that row, so the
			// parent cannot be changed here and the parameter value passed in is ignored. An
			// approved or forbidden row is refused. A new code is worked out only when the name or
			// code differs from the stored one. If only the name changed, the code is regenerated
			// from the new name. If the result matches the old NCodeCurrent, the old code is kept.
			// Otherwise the seq and full paths are rebuilt, skipping this row in the seq lookup
			// and the uniqueness loop.
			string sql = @"
declare	@NCodeFull	t_nLongDesc
declare	@NCodeClassID		t_ID
declare	@NCodeNameFull		t_nLongDesc
declare	@NCodeLevel		t_SmallID
declare	@NCodeForbidden		t_Bool
declare	@NCodeApproved		t_Bool
declare	@NCodeCurrent	t_nDesc
declare	@NCodeItemIDSeq t_BigID

declare	@NCodeNameFullUpper	t_nLongDesc
declare	@NCodeFullUpper	t_nLongDesc

set	@Description = isnull( @Description, '' )

declare	@NCodeOld		t_nDesc
declare	@NCodeNameOld		t_nDesc	
declare	@NCodeCurrentOld	t_nDesc

select	@NCodeOld = NCode,
	@NCodeNameOld = NCodeName,
	@NCodeForbidden = NCodeForbidden,
	@NCodeApproved = NCodeApproved,
	@NCodeCurrentOld = NCodeCurrent,
	@NCodeItemIDSeq =NCodeItemIDSeq,
	@NCodeFull = NCodeFull,
	@NCodeNameFull= NCodeNameFull,
	@ParentNCodeItemID = ParentNCodeItemID,
	@NCodeClassID = NCodeClassID
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if	@NCodeApproved <> 0	
begin
	-- 当前编码已审核，不允许修改。 
	raiserror( 80000, 11, 1, 63248 ) with seterror
	return
end

if	@NCodeForbidden <> 0 
begin
	-- 当前编码已禁用，不允许修改。 
	raiserror( 80000, 11, 1, 63249 ) with seterror
	return
end

if	isnull(@NCodeNameOld,'') <> isnull(@NCodeName,'') or isnull(@NCodeOld,'')<>isnull(@NCode,'')
begin
    if isnull(@NCodeOld,'')=isnull(@NCode,'')
    begin
	    select @NCode = rtrim(dbo.FN_BDNCode_PY(rtrim(@NCodeName)))
    end
	set	@NCodeCurrent = @NCode

	if	@NCodeCurrentOld <> @NCodeCurrent
	begin
		select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
		from	dbo.BDNCode
		where	NCodeClassID= @NCodeClassID and
				NCodeItemID <>@NCodeItemID and
			rtrim(NCodeCurrent) = @NCode
		order by NCodeItemIDSeq desc

		if	@@rowcount <> 0
		begin
			set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
		end
		else
		begin
			set	@NCodeItemIDSeq =0
		end
		set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)
		if	@NCodeItemIDSeq>0
		begin
			set	@NCode = rtrim(@NCode)+ ltrim(str(@NCodeItemIDSeq))
		end	

		if isnull(@ParentNCodeItemID,0) <>0
		begin
			select	@NCodeNameFullUpper = NCodeNameFull,
				@NCodeFullUpper=NCodeFull
			from	dbo.BDNCode
			where	NCodeItemID = @ParentNCodeItemID
		end
		set	@NCodeFullUpper = isnull(@NCodeFullUpper,'')

		set	@NCodeFull = rtrim(@NCodeFullUpper) + 
			case when @NCodeFullUpper = '' then '' else '.' end + @NCode
		set	@NCodeNameFull = rtrim(isnull(@NCodeNameFullUpper,'')) + 
			(case when isnull(@NCodeNameFullUpper,'') = '' then '' else '.' end) + @NCodeName
	end
	else
	begin
		set	@NCode = @NCodeOld
		set	@NCodeCurrent = @NCodeCurrentOld
	end
end
else
begin
	set	@NCode = @NCodeOld
	set	@NCodeCurrent = @NCodeCurrentOld
end

-- 特殊符号校验
if	charindex('''', @NCode) > 0 or charindex('''', @NCodeName) > 0
begin
	--	编码及名称不允许存在特殊符号“{0}”
	raiserror( 80001, 11, 1, 63365, '''' )
	--return 80001
end
	
if	charindex(',', @NCode) > 0 or charindex(',', @NCodeName) > 0
begin
	--	编码及名称不允许存在特殊符号“{0}”
	raiserror( 80001, 11, 1, 63365, ',' )
	--return 80001
end	


declare @NCode_t		t_nDesc,
		@NCodeSeq		t_ID
set @NCode_t = rtrim(@NCode)
set @NCodeSeq = 1
while exists(select 1 from dbo.BDNCode 
			where	NCode = @NCode_t and 
					NCodeClassID = @NCodeClassID and
					NCodeItemID <> @NCodeItemID)
begin
	set @NCodeSeq = @NCodeSeq + 1
	set @NCode_t = @NCode + cast(@NCodeSeq as varchar(10))
end

set @NCode = @NCode_t

-- 检查编码是否包含Windows系统不允许的符号 --
--if( @NCode like '%\%' or @NCode like '%/%' or @NCode like '%:%' or
--    @NCode like '%*%' or @NCode like '%?%' or @NCode like '%""%' or
--    @NCode like '%<%' or @NCode like '%>%' or @NCode like '%|%')
--begin
--    -- 发生错误：{0}
--	raiserror( 80000, 11, 1, 90000 ) with seterror
--	return
--end

-- 检查编码是否包含Windows系统不允许的符号 --

update	dbo.BDNCode
set	NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@NCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = @NCodeItemIDSeq
where	NCodeItemID = @NCodeItemID

";
			// NCodeClassID is not passed; the batch reads it from the stored row. IsFromDirect is
			// bound, but the batch never reads it.
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));
			parameters.Add( new TSDbParameter("NCode", new t_nDesc(NCode.Value), true ));
			parameters.Add( new TSDbParameter("NCodeName", NCodeName ));
			parameters.Add( new TSDbParameter("Description", Description ));
			parameters.Add( new TSDbParameter("ParentNCodeItemID", ParentNCodeItemID ));
			parameters.Add( new TSDbParameter("IsFromDirect", IsFromDirect ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
			// The batch replaces @ParentNCodeItemID with the stored parent, so reading it back
			// reports the row's actual parent to the caller.
			ParentNCodeItemID.SetValueWithObject( parameters["ParentNCodeItemID"].Value );
			// Returns the code actually written. It may be the old code, a regenerated one, or one
			// with a suffix.
			NCode.SetValueWithObject( parameters["NCode"].Value );
		}

		///<summary>
		/// 进行数据操作
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		/// </summary>
		public void Delete( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// The order of the checks matters. Children block the delete first. Then per-class
			// reference checks, each keyed on one fixed class ID, refuse codes still used by other
			// tables. For class 1025, the BDDoorStruct extension rows are removed. Only after that
			// is the approved flag checked, and then the row is deleted. Class 2012 also clears
			// WMWorkTeamDetail rows. The BDAccessory filter (type 0, file name '1') is the same
			// one GetNCodeImageStr reads.
			string sql = @"

if	exists(	select	NCodeItemID
		from	dbo.BDNCode
		where	ParentNCodeItemID = @NCodeItemID )
begin
	-- 当前编码存在下级编码，不允许删除当前编码。 
	raiserror( 80000, 11, 1, 63004 ) with seterror
	return
end

declare	@NCodeApproved		t_Bool
declare @NCodeClassID		t_ID
declare @NCodeName		t_nDesc
declare @Msg			t_nDesc

select	@NCodeApproved = NCodeApproved,
		@NCodeClassID = NCodeClassID,
		@NCodeName = rtrim(NCodeName)
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if(@NCodeClassID=1025)
begin
	if exists(	select 1
				from dbo.MMBOMDoorDetail
				where BOMDoorStructID = @NCodeItemID)
	begin
		set @Msg = '结构描述['+@NCodeName+']已生成过公式，无法删除！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end

    if exists(	select 1
				from dbo.SLBOMDoorStruct
				where BOMDoorStructID = @NCodeItemID)
	begin
		set @Msg = '结构描述['+@NCodeName+']属于窗型预设结构描述，无法删除，可通过禁用功能将其禁用！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end

    if exists(	select 1
				from dbo.BDNCOde
				where   NCodeItemID = @NCodeItemID  and
                        isnull(NCodeItemRefID,0) > 0)
	begin
		set @Msg = '结构描述['+@NCodeName+']属于系统预设结构描述，无法删除，可通过禁用功能将其禁用！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end

    --删除扩展表数据
    delete dbo.BDDoorStruct
    where NCodeItemID = @NCodeItemID
end
else if(@NCodeClassID=6)
begin
	if exists(	select 1
				from dbo.SMInvoiceHeader
				where CustomerNCodeID = @NCodeItemID)
	begin
		set @Msg = '客户['+@NCodeName+']已生成过单据，无法删除！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end
end
else if(@NCodeClassID=9)
begin
	if exists(	select 1
				from dbo.SMInvoiceHeader
				where MarkUserNCodeID = @NCodeItemID)
	begin
		set @Msg = '职员['+@NCodeName+']已生成过单据，无法删除！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end
end
else if(@NCodeClassID=2066)
begin
	if exists(	select 1
				from dbo.BDCustomer
				where GroundNCodeID = @NCodeItemID)
	begin
		set @Msg = '存在相关客户已关联该货场['+@NCodeName+']，无法删除！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end
end
else if(@NCodeClassID=2065)
begin
	if exists(	select 1
				from dbo.BDCustomer
				where FreightRouteNCodeID = @NCodeItemID)
	begin
		set @Msg = '存在相关客户已关联该货运路线['+@NCodeName+']，无法删除！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end
end
else if(@NCodeClassID = 1)
begin
    if exists(select 1
                from dbo.IMStockBillHeader
                where DepartmentNCodeID= @NCodeItemID)
    begin
        set @Msg ='该部门已关联有库存单，无法删除'
        raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
    end
            
end
else
begin
    if exists(	select 1
				from dbo.BDNCode
				where ParentNCodeItemID = @NCodeItemID)
	begin
		set @Msg = '该分级存在相关联的内容，无法删除！'
		raiserror( 80001, 11, 1, 60004,@Msg ) with seterror
		return
	end
/*
    declare @ParentNCodeItemID      bigint
    
    select @ParentNCodeItemID = ParentNCodeItemID
    from dbo.BDNCode
    where NCodeItemID = @NCodeItemID

    update dbo.BDNCode
    set ParentNCodeItemID = @ParentNCodeItemID
    where  ParentNCodeItemID = @NCodeItemID*/
end

if	@NCodeApproved <> 0 
begin
	-- 当前编码已审核，不允许删除。 
	raiserror( 80000, 11, 1, 63250 ) with seterror
	return
end

-- 删除
delete	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if(@NCodeClassID=2012)
begin
	delete	dbo.WMWorkTeamDetail
    where	WorkTeamNCodeID = @NCodeItemID
end

--删除图片
delete dbo.BDAccessory
where AccessoryBillID = @NCodeItemID and AccessoryBillType = 0 and AccessoryFileName = '1'

";
			// LoginName is bound even though the delete batch does not reference it.
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		/// </summary>
		public void Approve( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Refuses when NCodeApproved is nonzero. A missing ID passes the check and the updates
			// touch no rows. Approval stores 2 and the approver, and marks every MMBOMDoorHeader
			// row whose ItemNCodeID is this item as approved at the current time.
			string sql = @"
if exists(select 1
		from	dbo.BDNCode
		where	NCodeItemID = @NCodeItemID and
			NCodeApproved <>0)
begin
	-- 该项已审核。
	raiserror( 80000, 11, 1, 63251 ) with seterror
	return
end

update	dbo.BDNCode
set	NCodeApproved = 2,
	NCodeApproveBy = @LoginName
where	NCodeItemID = @NCodeItemID

--产品公式
update dbo.MMBOMDoorHeader
set ApproveStatus = 2,
    ApproveBy = @LoginName,
    ApproveTime = getdate()
where	ItemNCodeID = @NCodeItemID
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		/// </summary>
		public void UnApprove( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// The reverse of Approve. It refuses only when the flag is already 0, resets the flag
			// and approver, and clears approval status, approver and time on the linked
			// MMBOMDoorHeader rows.
			string sql = @"
if exists(select 1
		from	dbo.BDNCode
		where	NCodeItemID = @NCodeItemID and
			NCodeApproved =0)
begin
	-- 当前编码未审核，不允许反审核。 
	raiserror( 80000, 11, 1, 63253 ) with seterror
	return
end

update	dbo.BDNCode
set	NCodeApproved = 0,
	NCodeApproveBy = ''
where	NCodeItemID = @NCodeItemID

--产品公式
update dbo.MMBOMDoorHeader
set ApproveStatus = 0,
    ApproveBy = '',
    ApproveTime = NULL
where	ItemNCodeID = @NCodeItemID
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		/// </summary>
		public void Forbid( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Descendants are rows of the same class whose NCode starts with this code plus a dot.
			// Code "A" matches "A.1" and "A.1.2" but not "AB". They get only NCodeForbidden = 1,
			// without ForbidBy or ForbidTime. The sp_executesql calls take the code as a
			// parameter, not as text spliced in. After each call, a nonzero @@error prints the
			// statement and stops the batch. For class 3 only, linked MMBOMDoorHeader rows lose
			// PostInUse and MMItemBase status 2 becomes 1, for the item and, if it is not a leaf,
			// its descendants.
			string sql = @"
declare	@NCodeForbidden		t_Bool
declare	@NCodeClassID		t_BigID
declare	@NCode			t_NumCode
declare	@NCodeIsLeaf		t_Bool

select	@NCodeForbidden  = NCodeForbidden,
	@NCodeClassID = NCodeClassID,
	@NCode = NCode,
	@NCodeIsLeaf = NCodeIsLeaf
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID 
	
				
if	@NCodeForbidden <>0
begin
	-- 该项已禁用。
	raiserror( 80000, 11, 1, 63252 ) with seterror
	return
end

update	dbo.BDNCode
set	NCodeForbidden = 1,
    NCodeForbidBy=@LoginName,
    NCodeForbidTime=getdate()
where	NCodeItemID = @NCodeItemID

declare	@SQL		nvarchar(4000)	
declare	@ErrorNum			int
	
if	@NCodeIsLeaf = 0
begin
	set	@SQL = ' update dbo.BDNCode '+
	' set	NCodeForbidden = 1 ' +
	' where	 NCodeClassID = @NCodeClassID and '+
	' NCode like rtrim(@NCode)+''.''+''%'''
	
	exec	sp_executesql @SQL, N'@NCodeClassID bigint, @NCode nvarchar(4000)', @NCodeClassID, @NCode

	set	@ErrorNum = @@error

	if	@ErrorNum <> 0
	begin		
		print	'错误发生于：' +@SQL
		return
	end
end

if	@NCodeClassID = 3
begin
	update	dbo.MMBOMDoorHeader
	set	PostInUse = 0,
		ChangedBy = @LoginName,
		ChangeTime = getdate()
	where	ItemNCodeID = @NCodeItemID and
		PostInUse <> 0
		
	update	dbo.MMItemBase
	set	ItemBOMDoorUseStatus = 1
	where	NCodeItemID= @NCodeItemID and
		ItemBOMDoorUseStatus = 2
		
	if	@NCodeIsLeaf = 0
	begin
		
		set	@SQL = ' update	 h ' +
		' set	PostInUse = 0, ChangedBy = rtrim(@LoginName), ChangeTime = getdate()' +
		'from dbo.MMBOMDoorHeader h inner join dbo.BDNCode n on h.ItemNCodeID = n.NCodeItemID'+
		' where	 h.PostInUse <> 0 and NCodeClassID =3 and '+
		' NCode like rtrim(@NCode)+''.''+''%'''
		
		exec	sp_executesql @SQL, N'@LoginName nvarchar(4000), @NCode nvarchar(4000)', @LoginName, @NCode

		set	@ErrorNum = @@error

		if	@ErrorNum <> 0
		begin		
			print	'错误发生于：' +@SQL
			return
		end
		
		set	@SQL = ' update	 h ' +
		' set	ItemBOMDoorUseStatus = 1' +
		'from MMItemBase h inner join dbo.BDNCode n on h.NCodeItemID = n.NCodeItemID'+
		' where	 ItemBOMDoorUseStatus =2 and NCodeClassID = 3 and '+
		' n.NCode like rtrim(@NCode)+''.''+''%'''
		
		exec	sp_executesql @SQL, N'@NCode nvarchar(4000)', @NCode

		set	@ErrorNum = @@error

		if	@ErrorNum <> 0
		begin		
			print	'错误发生于：' +@SQL
			return
		end
	end
end
";
			// Only the login and item ID are bound; the class, code and leaf flag are read from
			// the row inside the batch.
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		/// </summary>
		public void UnForbid( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Refuses when the item is not forbidden. For a non-leaf item, descendants are cleared
			// first with the same NCode-plus-dot match as Forbid, then the item itself.
			// NCodeForbidBy and NCodeForbidTime are left as stored.
			string sql = @"
if exists(select 1
		from	dbo.BDNCode
		where	NCodeItemID = @NCodeItemID and
			NCodeForbidden =0)
begin
	-- 当前编码没有被禁用，不能反禁用。
	raiserror( 80000, 11, 1, 63254 ) with seterror
	return
end
--将下级反禁用
declare	@NCodeForbidden		t_Bool
declare	@NCodeClassID		t_BigID
declare	@NCode			t_NumCode
declare	@NCodeIsLeaf		t_Bool

select	@NCodeForbidden  = NCodeForbidden,
	@NCodeClassID = NCodeClassID,
	@NCode = NCode,
	@NCodeIsLeaf = NCodeIsLeaf
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID 
	
if	@NCodeIsLeaf = 0
begin
	declare	@SQL		nvarchar(4000)	
	declare	@ErrorNum			int
	set	@SQL = ' update dbo.BDNCode '+
	' set	NCodeForbidden = 0 ' +
	' where	 NCodeClassID = @NCodeClassID and '+
	' NCode like rtrim(@NCode)+''.''+''%'''
	
	exec	sp_executesql @SQL, N'@NCodeClassID bigint, @NCode nvarchar(4000)', @NCodeClassID, @NCode

	set	@ErrorNum = @@error

	if	@ErrorNum <> 0
	begin		
		print	'错误发生于：' +@SQL
		return
	end
end
	
update	dbo.BDNCode
set	NCodeForbidden = 0
where	NCodeItemID = @NCodeItemID
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 进行数据操作
		///<param name="LoginName"><para>登录名</para></param>
		///<param name="NCodeItemIDStr"><para>NCodeItemIDStr</para></param>
		/// </summary>
		public void UnForbidMulti( DALExecuteArgs args,
			t_nDesc		NCodeItemIDStr )
		{
			TSDbParameterCollection parameters = null;

			// Splits @NCodeItemIDStr on commas. Example "12,34": the first pass takes "12" and
			// leaves "34"; the second finds no comma, takes "34", and breaks because @Index_ID is
			// 0. Empty items such as the middle of "12,,34" are skipped, and a non-numeric item
			// makes the bigint cast fail. The first ID that is not forbidden raises the error and
			// returns, so later IDs are not processed. Here each row is cleared before its leaf
			// flag is read, the opposite order to UnForbid.
			string sql = @"
set	@NCodeItemIDStr = isnull( @NCodeItemIDStr, '' )

declare	@Index_ID	int
declare	@IDStrFront	varchar(20)
declare	@NCodeItemID	t_BigID

if	@NCodeItemIDStr = ''
	return

while(1 = 1)
begin
	set	@Index_ID = charindex( ',', @NCodeItemIDStr )

	if	@Index_ID > 0 
	begin
		set	@IDStrFront = substring( @NCodeItemIDStr, 1, @Index_ID - 1 )
		set	@NCodeItemIDStr = substring( @NCodeItemIDStr, @Index_ID + 1, len(@NCodeItemIDStr) - @Index_ID )
	end
	else
	begin
		set	@IDStrFront = @NCodeItemIDStr
		set	@NCodeItemIDStr = ''
	end

	if	@IDStrFront<>''
	begin
		set	@NCodeItemID = cast (@IDStrFront as bigint)
		if exists(select 1
				from	dbo.BDNCode
				where	NCodeItemID = @NCodeItemID and
					NCodeForbidden =0)
		begin
			-- 当前编码没有被禁用，不能反禁用。
			raiserror( 80000, 11, 1, 63254 ) with seterror
			return
		end

		update	dbo.BDNCode
		set	NCodeForbidden = 0
		where	NCodeItemID = @NCodeItemID
		
		--将下级反禁用
		declare	@NCodeForbidden		t_Bool
		declare	@NCodeClassID		t_BigID
		declare	@NCode			t_NumCode
		declare	@NCodeIsLeaf		t_Bool

		select	@NCodeForbidden  = NCodeForbidden,
			@NCodeClassID = NCodeClassID,
			@NCode = NCode,
			@NCodeIsLeaf = NCodeIsLeaf
		from	dbo.BDNCode
		where	NCodeItemID = @NCodeItemID 
			
		if	@NCodeIsLeaf = 0
		begin
			declare	@SQL		nvarchar(4000)	
			declare	@ErrorNum			int
			set	@SQL = ' update dbo.BDNCode '+
			' set	NCodeForbidden = 0 ' +
			' where	 NCodeClassID = @NCodeClassID and '+
			' NCode like rtrim(@NCode)+''.''+''%'''
			
			exec	sp_executesql @SQL, N'@NCodeClassID bigint, @NCode nvarchar(4000)', @NCodeClassID, @NCode

			set	@ErrorNum = @@error

			if	@ErrorNum <> 0
			begin		
				print	'错误发生于：' +@SQL
				return
			end
		end
	end
	

	if	@Index_ID <= 0
			break
end

";
			// The IDs travel as one comma-separated t_nDesc string, so the batch does the
			// splitting.
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("LoginName", new t_nUser(args.LoginName) ));
			parameters.Add( new TSDbParameter("NCodeItemIDStr", NCodeItemIDStr ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 进行数据操作
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///<param name="NCodeName"><para>NCodeName</para></param>
		///<param name="NCodeClassID"><para>NCodeClassID</para></param>
		/// </summary>
		public bool VerifyIfExists( DALExecuteArgs args,
			t_BigID		NCodeItemID,
			t_nDesc		NCodeName,
			t_ID		NCodeClassID )
		{
			TSDbParameterCollection parameters = null;

			// With @NCodeItemID NULL, any row of the class with this name counts, which suits a
			// new item. Otherwise the item's own row is excluded, so an edit that keeps its name
			// does not find itself.
			string sql = @"
				if @NCodeItemID is null
				begin
					select 1
					from dbo.BDNCode
					where	NCodeName = @NCodeName and
							NCodeClassID = @NCodeClassID
				end
				else
				begin
					select 1
					from dbo.BDNCode
					where	NCodeName = @NCodeName and
							NCodeClassID = @NCodeClassID and
							NCodeItemID<>@NCodeItemID
				end
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			// The name is upper-cased before it is bound, so the stored NCodeName is compared with
			// the upper-case form.
			NCodeName.Value = NCodeName.Value.ToUpper();
			parameters.Add( new TSDbParameter("NCodeName", NCodeName ));
			parameters.Add( new TSDbParameter("NCodeClassID", NCodeClassID ));

			// Returns true when the query yields at least one row.
			return ((DataTable)DBHelper.ExecuteQueryUnCommitted( args, sql, parameters )).Rows.Count > 0;
		}

		///<summary>
		/// 查询数据
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///<para>结果集包含的属性:NCodeItemID,NCodeClassID,NCode,NCodeCurrent,ParentNCodeItemID,NCodeName,NCodeApproved,NCodeForbidden,NCodeIsLeaf,NCodeIsDetail,NCodeFull,NCodeLevel,NCodeNameFull,Description,NCodeDeleted,NCodeItemRefID,NCodeItemIDSeq,NCodeApproveBy,ChangedBy,ChangeTime,IsHasNCodeImage,CreatedBy,CreateTime,NCodeForbidBy,NCodeForbidTime</para>
		///</summary>
		public DataTable GetNCodeByID( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Returns every column of the matching row. When the ID does not exist, the table is
			// empty rather than null.
			string sql = @"select * from dbo.BDNCode where NCodeItemID = @NCodeItemID";

			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, sql, parameters );
		}

		///<summary>
		/// 检查数据是否存在
		///<param name="BOMDoorParmID"><para>BOMDoorParmID</para></param>
		///<param name="NCodeName"><para>NCodeName</para></param>
		///<para>输出属性:NCodeItemID</para>
		///</summary>
		public void GetNCodeItemIDByParmID( DALExecuteArgs args,
			t_BigID		BOMDoorParmID,
			t_nDesc		NCodeName,
			out t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Finds the code with this name in the class that the given MMBOMDoorParm row points
			// to. If several rows match, the assignment keeps one of them. If none match,
			// @NCodeItemID is not assigned and keeps the bound value.
			string sql = @"
			    select @NCodeItemID = n.NCodeItemID
                from dbo.BDNCode n
                    inner join dbo.MMBOMDoorParm m on
                        n.NCodeClassID = m.NCodeClassID
                where m.BOMDoorParmID = @BOMDoorParmID and
                        n.NCodeName = @NCodeName

                
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("BOMDoorParmID", BOMDoorParmID ));

			parameters.Add( new TSDbParameter("NCodeName", NCodeName ));
			// A fresh t_BigID is bound as in/out, so a miss returns its unset value rather than an
			// earlier result.
			NCodeItemID = new t_BigID();
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID, true ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
			NCodeItemID.SetValueWithObject( parameters["NCodeItemID"].Value );
		}

		///<summary>
		/// 检查数据是否存在
		///<param name="ParmCodeContent"><para>公式内容</para></param>
		///<param name="NCodeName"><para>结构代码名称</para></param>
		///<para>输出属性:NCodeItemID</para>
		///</summary>
		public void GetParmIDByParmCodeContent( DALExecuteArgs args,
			t_ID		ParmCodeContent,
			t_nDesc		NCodeName,
			out t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Works like GetNCodeItemIDByParmID, but selects the MMBOMDoorParm rows by
			// ParmCodeContent instead of by ID. It returns a BDNCode NCodeItemID, not a parm ID.
			string sql = @"
			    select @NCodeItemID = n.NCodeItemID
                from dbo.BDNCode n
                    inner join dbo.MMBOMDoorParm m on
                        n.NCodeClassID = m.NCodeClassID
                where m.ParmCodeContent = @ParmCodeContent and
                        n.NCodeName = @NCodeName
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("ParmCodeContent", ParmCodeContent ));

			parameters.Add( new TSDbParameter("NCodeName", NCodeName ));
			NCodeItemID = new t_BigID();
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID, true ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
			NCodeItemID.SetValueWithObject( parameters["NCodeItemID"].Value );
		}

		///<summary>
		/// 获取数据
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///</summary>
		public string GetNCodeImageStr( DALExecuteArgs args,
			t_BigID		NCodeItemID )
		{
			TSDbParameterCollection parameters = null;

			// Uses the same type 0, file name '1' filter that Delete removes, so it reads the
			// item's single picture record.
			string sql = @"
			    select AccessoryContent
                from dbo.BDAccessory
                where AccessoryBillID = @NCodeItemID and AccessoryBillType = 0 and AccessoryFileName = '1'
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			// Only the first row is used. TrimEnd with an empty char array strips trailing white
			// space, and a DBNull content yields "" through ToString.
			DataTable oDataTable = (DataTable)DBHelper.ExecuteQueryUnCommitted( args, sql, parameters );
			if( oDataTable.Rows.Count > 0 )
				return ((oDataTable).Rows[0])["AccessoryContent"].ToString().TrimEnd(new char[]{});
			return "";
		}

		///<summary>
		/// 更新数据
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///<param name="IsHasNCodeImage"><para>是否有分级图片</para></param>
		/// </summary>
		public void MarkerNCodeImage( DALExecuteArgs args,
			t_BigID		NCodeItemID,
			t_Bool		IsHasNCodeImage )
		{
			TSDbParameterCollection parameters = null;

			// Only sets the IsHasNCodeImage flag; the picture itself is stored in BDAccessory and
			// is not touched here.
			string sql = @"
			    update dbo.BDNCode
                set IsHasNCodeImage = @IsHasNCodeImage
                where NCodeItemID = @NCodeItemID
                ";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			// Applied before binding so that a value without content is stored as 0.
			IsHasNCodeImage.IsNullToZero();
			parameters.Add( new TSDbParameter("IsHasNCodeImage", IsHasNCodeImage ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		/// 查询数据
		///<param name="bdncodenameStr"><para>bdncodeIDStr</para></param>
		///<param name="NCodeClassID"><para>NCodeClassID</para></param>
		///</summary>
		public DataTable GetNCodeIamgeByName( DALExecuteArgs args,
			t_BigDesc		bdncodenameStr,
			t_ID		NCodeClassID )
		{
			// The result is the table variable. bdncodename holds each name exactly as it was
			// passed, not trimmed. Unlike GetNCodeImageStr, there is no AccessoryFileName filter,
			// so every type 0 attachment of the item is returned. If several codes share a name,
			// the variable assignment keeps one of them.
			TSDbParameterCollection parameters = null;

			// Names are comma-separated and each is matched on its trimmed NCodeName within the
			// class. If a name is not found, @NCodeItemID and @bdncode stay null, because they are
			// cleared before each select, so no rows are written for it. One output row is written for each
			// picture attachment found.
			string sql = @"
declare	 @temp table (	bdncode 		nvarchar(200),
			bdncodename 		nvarchar(200),
			AccessoryContent	ntext)

declare	@DetailIDFront			nvarchar(200)
declare	@Index_ID			int

declare	@NCodeItemID			t_BigID
declare	@bdncode			t_nDesc

if	isnull( @bdncodenameStr, '' ) <> ''
begin
	while	(1 = 1)
	begin
		set	@Index_ID = charindex(',',@bdncodenameStr)

		if	@Index_ID > 0 
		begin
			set	@DetailIDFront = substring( @bdncodenameStr, 1, @Index_ID - 1 )
			set	@bdncodenameStr = substring( @bdncodenameStr, @Index_ID + 1, len(@bdncodenameStr) - @Index_ID )
		end
		else
		begin
			set	@DetailIDFront = @bdncodenameStr
			set	@bdncodenameStr = ''
		end

		if	@DetailIDFront <>''
		begin

			set	@NCodeItemID = null
			set	@bdncode = null

			select	@NCodeItemID = NCodeItemID, @bdncode = ncode
			from	dbo.BDNCode
			where	rtrim( NCodeName ) = rtrim( @DetailIDFront ) and  NCodeClassID = @NCodeClassID

			insert	@temp
			(	bdncode, bdncodename, AccessoryContent	)
			select	@bdncode, @DetailIDFront ,AccessoryContent
			from	dbo.BDAccessory
			where	AccessoryBillID = @NCodeItemID and 
				AccessoryBillType = 0	-- 编辑项目图片
		end

		if	@Index_ID <= 0 
			break
	end
end

select *
from	@temp
";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("bdncodenameStr", bdncodenameStr));
			parameters.Add( new TSDbParameter("NCodeClassID", NCodeClassID ));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, sql, parameters );
		}

		///<summary>
		/// 更新数据
		///<param name="OptionData"><para>OptionData</para></param>
		///<param name="NCodeClassID"><para>NCodeClassID</para></param>
		///<param name="NCodeItemID"><para>NCodeItemID</para></param>
		///<param name="NCodeIsLeaf"><para>NCodeIsLeaf</para></param>
		///<param name="NCodeIsLeaf_O"><para>NCodeIsLeaf_O</para></param>
		/// </summary>
		public void APPUploadDataRecord_Update( DALExecuteArgs args,
			t_Status		OptionData,
			t_ID		NCodeClassID,
			t_BigID		NCodeItemID,
			t_Bool		NCodeIsLeaf,
			t_Bool		NCodeIsLeaf_O )
		{
			TSDbParameterCollection parameters = null;

			// Does nothing when the Z_APPUploadDataRecord table is missing. For a non-leaf class 3
			// item, it continues only when @OptionData is 1 and the leaf flag differs from
			// NCodeIsLeaf_O, and then sends 3; otherwise it returns. A stored 3 is kept unless the
			// new value is 2. Example: stored 3 and new 1 stays 3; stored 3 and new 2 becomes 2.
			// Class 3 also updates the DataRecordType 1 row.
			string sql = @"

if not EXISTS (SELECT 1 FROM sysobjects WHERE name = 'Z_APPUploadDataRecord')
	return

if	@NCodeClassID = 3 and @NCodeIsLeaf = 0
begin
	if	@OptionData = 1 and @NCodeIsLeaf <> @NCodeIsLeaf_O
		set	@OptionData = 3
	else
		return
end
	
update	dbo.Z_APPUploadDataRecord
set	ChangeTime = getdate(),
	OptionData = case when OptionData = 3 and @OptionData <> 2 then 3 else @OptionData end
where	NCodeItemID = @NCodeItemID and NCodeClassID = @NCodeClassID and DataRecordType = 0

if	@NCodeClassID = 3
begin
	update	dbo.Z_APPUploadDataRecord
	set	ChangeTime = getdate(),
		OptionData = case when OptionData = 3 and @OptionData <> 2 then 3 else @OptionData end
	where	NCodeItemID = @NCodeItemID and NCodeClassID = @NCodeClassID and DataRecordType = 1
end
                ";
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter("OptionData", OptionData ));

			parameters.Add( new TSDbParameter("NCodeClassID", NCodeClassID ));

			parameters.Add( new TSDbParameter("NCodeItemID", NCodeItemID ));

			parameters.Add( new TSDbParameter("NCodeIsLeaf", NCodeIsLeaf ));

			parameters.Add( new TSDbParameter("NCodeIsLeaf_O", NCodeIsLeaf_O ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
		}

		///<summary>
		///生成编码。
		///<param name="NCodeName"><para>NCodeName</para></param>
		///</summary>
		public void DALBDNCode_GenNCodeByName(
			DALExecuteArgs		args,
			ref t_NumCode		NCode,
			t_nDesc		NCodeName )
		{
			TSDbParameterCollection parameters = null;

			// Returns only the raw FN_BDNCode_PY result. Unlike Insert, it does not trim it or add
			// a seq or uniqueness suffix, so the code it gives can already be in use.
			string sql = @"
select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))
";
			parameters = new TSDbParameterCollection();
			// NCode is bound directly as in/out and read back, so the caller's ref value is
			// replaced with the generated code.
			parameters.Add( new TSDbParameter("NCode", NCode, true ));

			parameters.Add( new TSDbParameter("NCodeName", NCodeName ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parameters, true );
            NCode.SetValueWithObject(parameters["NCode"].Value);
		}

     }
}
