/*
 * Stores each warehouse as a pair of rows, one in dbo.BDNCode and one in dbo.IMWarehouse, joined
 * by NCodeItemID. Every method fills a TSDbParameterCollection, runs an inline T-SQL batch through
 * DBHelper, and reads back any output parameters the batch sets. Insert and Update take the code
 * from dbo.FN_BDNCode_PY on the name when needed, add a sequence suffix, then append '1' until no
 * other row in the class has that NCode. VerifyBeforeDelete raises errors when locations,
 * balances, stock bills that are not canceled, or item defaults point at the warehouse. Delete
 * runs no such checks itself.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    public class DALIMWarehouse : IDALIMWarehouse
    {

        /// <summary>
        /// NCodeItemID returns the identity of the new BDNCode row, which is also used as the
        /// IMWarehouse key. NCode goes in as the requested code, possibly empty, and comes back as
        /// the final stored code.
        /// </summary>
        public void DALIMWarehouse_Insert( DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, 
            t_nDesc NCodeName, t_Status WarehouseItemType, t_Status WarehouseType,t_nDesc Description )
        {
            TSDbParameterCollection parameters = null;

            // An out parameter must be assigned before it is passed, so the default value goes in
            // and the batch overwrites @NCodeItemID from scope_identity().
            NCodeItemID = default(t_BigID);

            parameters = new TSDbParameterCollection();
            
            // NCodeItemID and NCode are the only parameters built with true, and they are the two
            // read back after execution.
            parameters.Add( 
                new TSDbParameter( "NCodeItemID", NCodeItemID, true ) );
            parameters.Add( 
                new TSDbParameter( "NCodeClassID", NCodeClassID ) );
            parameters.Add( 
                new TSDbParameter( "NCode", NCode, true ) );
            parameters.Add( 
                new TSDbParameter( "NCodeName", NCodeName ) );
            parameters.Add( 
                new TSDbParameter( "Description", Description ) );
            parameters.Add( 
                new TSDbParameter( "WarehouseItemType", WarehouseItemType ) );
            parameters.Add( 
                new TSDbParameter( "WarehouseType", WarehouseType ) );
            // The caller's login is written to both ChangedBy and CreatedBy in BDNCode and to
            // ChangedBy in IMWarehouse.
            parameters.Add( 
                new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ) );

            // If the class is missing, the batch raises error 80000 and returns before any insert.
            // Example: with an empty NCode the name yields 'ABC'. If rows in the class with
            // NCodeCurrent 'ABC' have a highest NCodeItemIDSeq of 2, the seq becomes 3 and the
            // code becomes 'ABC3'. With no such rows the seq is 0 and the code stays 'ABC'.
            // NCodeFull is captured before the while loop, so a '1' added by the loop appears in
            // NCode but not in NCodeFull.
            string sql=@"
if	not exists(	
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

declare	@ParentNCodeItemID	t_BigID
declare	@NCodeIsLeaf		t_Bool
declare	@NCodeLevel		t_SmallID
declare	@NCodeItemIDSeq t_BigID

set		@NCodeIsLeaf=1
set		@NCodeLevel = 1

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeCurrent	t_NumCode

if isnull(@NCode,'')=''
begin
    select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))
end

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
	set	@NCode = rtrim(@NCode)+ ltrim(str(@NCodeItemIDSeq))
end	

set	@NCodeNameFull = @NCodeName
set	@NCodeFull = @NCode

while exists(select 1 from dbo.BDNCode where NCodeClassID = @NCodeClassID and rtrim(NCode) = rtrim(@NCode))
begin
    set	@NCode = rtrim(@NCode) + '1'
end

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq,CreatedBy,CreateTime)
values(	@NCodeClassID, @NCode, @NCodeName, @NCodeFull, @NCodeNameFull, @Description,
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(), @NCodeItemIDSeq, @LoginName,getdate() )

set	@NCodeItemID = scope_identity()

insert dbo.IMWarehouse
    ( NCodeItemID, WarehouseType, HouseKeeper, Address, LocationManage, 
    ChangedBy, ChangeTime, IsVerifyINStock,  WarehouseItemType, 
    NCode, NCodeName )
values
    ( @NCodeItemID, @WarehouseType, '', '', 1,
      @LoginName, getdate() ,1,  @WarehouseItemType, 
    @NCode, @NCodeName  )

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

            // The returned NCode can differ from the input because of the sequence suffix or the
            // appended '1' characters.
            NCodeItemID.SetValueWithObject(parameters["NCodeItemID"].Value);
            NCode.SetValueWithObject(parameters["NCode"].Value);
        }





        /// <summary>
        /// Changes only IMWarehouse.DefaultLocationNCodeID. An unknown NCodeItemID simply updates
        /// no rows.
        /// </summary>
        public void DALIMWarehouse_UpdateDefaultLocation( DALExecuteArgs args, t_BigID NCodeItemID,t_BigID DefaultLocationNCodeID )
        {
            TSDbParameterCollection parameters = null;

            parameters = new TSDbParameterCollection();
            
            parameters.Add( 
                new TSDbParameter( "NCodeItemID", NCodeItemID ) );
            parameters.Add( 
                new TSDbParameter( "DefaultLocationNCodeID", DefaultLocationNCodeID ) );

            string sql=@"
update dbo.IMWarehouse
set DefaultLocationNCodeID = @DefaultLocationNCodeID
where NCodeItemID = @NCodeItemID
";

            DBHelper.ExecuteQuery(args, sql, parameters);
        }

        /// <summary>
        /// The code is rebuilt only when the name changed or NCode is empty. If the rebuilt code
        /// equals the stored NCodeCurrent, the old NCode and its suffix are kept. Otherwise a new
        /// sequence is computed, excluding this row. Example: a rename yields 'XYZ' against an old
        /// current of 'ABC', and another row has current 'XYZ' with seq 0, so the seq becomes 1 and
        /// the code becomes 'XYZ1'. If the name is unchanged and NCode is given, the caller's code
        /// is stored as NCodeCurrent and the old seq is kept.
        /// </summary>
        public void DALIMWarehouse_Update( DALExecuteArgs args,  t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, 
            t_BigID DefaultLocationNCodeID,t_Status WarehouseItemType, t_Status WarehouseType,  t_nDesc Description )
        {
            TSDbParameterCollection parameters = null;


            parameters = new TSDbParameterCollection();
            
            parameters.Add( 
                new TSDbParameter( "NCodeItemID", NCodeItemID ) );
            parameters.Add( 
                new TSDbParameter( "NCodeClassID", NCodeClassID ) );
            parameters.Add( 
                new TSDbParameter( "NCode", NCode, true ) );
            parameters.Add( 
                new TSDbParameter( "NCodeName", NCodeName ) );
            parameters.Add( 
                new TSDbParameter( "DefaultLocationNCodeID", DefaultLocationNCodeID ) );
            parameters.Add( 
                new TSDbParameter( "WarehouseItemType", WarehouseItemType ) );
            parameters.Add( 
                new TSDbParameter( "WarehouseType", WarehouseType ) );
            parameters.Add( 
                new TSDbParameter( "Description", Description ) );
            parameters.Add( 
                new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ) );

            // When no BDNCode row matches, @NCodeForbidden stays null, the forbidden check does
            // not fire, and both updates affect zero rows. Unlike Insert, this batch also
            // overwrites DefaultLocationNCodeID with the value passed in.
            string sql=@"
if	not exists(	
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeCurrent	t_NumCode
declare	@NCodeItemIDSeq t_BigID
declare	@NCodeNameFullUpper	t_nLongDesc
declare	@NCodeFullUpper	t_nLongDesc
declare	@NCodeForbidden		t_Bool

declare	@NCodeOld		t_NumCode
declare	@NCodeNameOld		t_nDesc	
declare	@NCodeCurrentOld	t_NumCode

select	@NCodeOld = NCode,
	@NCodeNameOld = rtrim(NCodeName),
	@NCodeForbidden = NCodeForbidden,
	@NCodeCurrentOld = NCodeCurrent,
	@NCodeItemIDSeq =NCodeItemIDSeq,
	@NCodeFull = NCodeFull,
	@NCodeNameFull= NCodeNameFull
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if	@NCodeForbidden <> 0 
begin
	-- 当前编码已禁用，不允许修改。 
	raiserror( 80000, 11, 1, 63249 ) with seterror
	return
end

if	isnull(@NCodeNameOld,'') <> isnull(@NCodeName,'') or isnull(@NCode,'')=''
begin
	select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))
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

	end
	else
	begin
		set	@NCode = @NCodeOld
		set	@NCodeCurrent = @NCodeCurrentOld
	end
end
else
begin
    set	@NCodeCurrent = @NCode
end

set	@NCodeNameFull = @NCodeName
set	@NCodeFull = @NCode

while exists(select 1 from dbo.BDNCode where NCodeClassID = @NCodeClassID and rtrim(NCode) =rtrim(@NCode) and NCodeItemID <> @NCodeItemID)
begin
    set	@NCode = rtrim(@NCode) + '1'
end

update	dbo.BDNCode
set	NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@NCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = @NCodeItemIDSeq,
    ChangedBy = @LoginName,
	ChangeTime = getdate()
where	NCodeItemID = @NCodeItemID

update dbo.IMWarehouse
set NCode = @NCode,
    NCodeName = @NCodeName,
    DefaultLocationNCodeID = @DefaultLocationNCodeID,
    WarehouseItemType = @WarehouseItemType,
    WarehouseType = @WarehouseType,
    ChangedBy = @LoginName,
	ChangeTime = getdate()
where NCodeItemID = @NCodeItemID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true  );

            // NCode is read back because the batch may replace the caller's value, just as in
            // Insert.
            NCode.SetValueWithObject(parameters["NCode"].Value);
        }







        /// <summary>
        /// Both deletes run regardless of references from locations, balances, bills or items.
        /// Those checks live in DALIMWarehouse_VerifyBeforeDelete.
        /// </summary>
        public void DALIMWarehouse_Delete( DALExecuteArgs args, t_BigID NCodeItemID )
        {
            TSDbParameterCollection parameters=null;


            parameters = new TSDbParameterCollection();
            
            parameters.Add( 
                new TSDbParameter( "NCodeItemID", NCodeItemID ) );

            string sql=@"
delete dbo.BDNCode  
where NCodeItemID = @NCodeItemID

delete dbo.IMWarehouse
where NCodeItemID = @NCodeItemID 
";
            DBHelper.ExecuteQuery(args, sql, parameters);
        }

        public void DALIMWarehouse_VerifyBeforeDelete( DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection parameters=null;

            parameters = new TSDbParameterCollection();
            
            parameters.Add( 
                new TSDbParameter( "NCodeItemID", NCodeItemID ) );

            // The checks run in order: locations first, then balances or bills that are not
            // canceled, then item defaults. The first that matches raises error 80000 with its own
            // argument and returns, so only one error is reported per call.
            string sql=@"
if exists(	select	NCodeItemID
		from	dbo.IMLocation
		where	WarehouseItemID = @NCodeItemID	)
begin
	-- 当前仓库已存在仓位定义，无法删除。
	raiserror( 80000, 11, 1, 64047 ) with seterror
	return 
end	

if exists(	select	BalStockWarehouseID
		from	dbo.IMBalWarehouse
		where	WarehouseNCodeID = @NCodeItemID	)	or
   exists(	select	StockBillDetailID
		from	dbo.IMStockBillDetail d
			inner join dbo.IMStockBillHeader h on
				d.StockBillNo = h.StockBillNo
		where	h.WarehouseNCodeID = @NCodeItemID	and
			h.IsCanceled = 0			)	
begin
	-- 当前仓库已经存在初始化库存信息，或者生成过相关的业务单据，无法删除。
	raiserror( 80000, 11, 1, 64120 ) with seterror
	return 
end

if exists(	select	NCodeItemID
	from	dbo.MMItemBase
	where	DefaultWarehouseNCodeID = @NCodeItemID	)	or
   exists(	select	ItemCompanyID
	from	dbo.MMItemCompany
	where	DefaultWarehouseNCodeID = @NCodeItemID	)	
begin
	-- 当前仓库已被物料定义或者物料设置关联为缺省仓库，无法删除。
	raiserror( 80000, 11, 1, 64119 )
	return 
end
";
            DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        //CHECK是不是系统默认的仓库
        public bool DALIMWarehouse_VerifyIFSystemDefault(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection parameters = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(
                new TSDbParameter("NCodeItemID", NCodeItemID));

            // Returns true only when the warehouse row exists and IsSystemDefault is 1. A missing
            // row or any other flag value gives false.
            string sql = @"select 1 from dbo.IMWarehouse where NCodeItemID = @NCodeItemID and IsSystemDefault = 1";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters).Rows.Count > 0;
        }
    }
}
