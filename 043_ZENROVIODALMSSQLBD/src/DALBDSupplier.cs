/*
 * Stores and reads supplier records, each kept as a coded-item row in dbo.BDNCode plus a detail
 * row in dbo.BDSupplier that share the same NCodeItemID. Insert and Update each send one
 * parameterised T-SQL batch that checks the code class, derives the item code from the name with
 * dbo.FN_BDNCode_PY and adds a sequence suffix when another item in the class has the same base
 * code, then writes both tables. Delete removes supplier-item links, the supplier row and the code
 * row in that order. The VerifyIsUserBy methods report whether purchase, stock or payment headers
 * still reference a supplier, and the two getters return supplier data and the supplier class id.
 * The class holds no fields, so calls share no state and need no particular order.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDSupplier : ZENROVIO.IDALBD.IDALBDSupplier
    {
        public void Insert( DALExecuteArgs args, out t_BigID NCodeItemID,  t_ID NCodeClassID,  CYSAREX.DWPUB.BLL.t_NumCode NCode,  CYSAREX.DWPUB.BLL.t_nDesc NCodeName,  CYSAREX.DWPUB.BLL.t_nDesc Description,  CYSAREX.DWPUB.BLL.t_nDesc ShortName,  CYSAREX.DWPUB.BLL.t_nDesc Address,  t_BigID RegionNCodeID,  t_Desc ContactMan,  t_Desc PhoneNumber,  t_Desc FaxNumber,  t_Desc Postalcode,  t_nDesc PostalAddress,  t_nDesc BankInfo,  t_nDesc BankAccountInfo,  t_nUser MobilePhoneNo,  t_BigID SupplierTypeNCodeID,  t_BigID SupplierRegionNCodeID,  t_nDesc WebURL )
        {
			TSDbParameterCollection cmdParms;
			var loginName = args.LoginName;

			// The out parameter must be assigned before the batch runs; the real value is copied
			// from the command parameter after execution.
			NCodeItemID = default(t_BigID);

			#region 清除null值
			// Turns null wrappers into empty text or zero so the batch writes values instead of
			// NULL. NCodeName, WebURL and the two supplier type and region ids are not normalised
			// and are passed as given.
			Description.IsNullToEmpty(); // Null To Empty
			ShortName.IsNullToEmpty(); // Null To Empty
			Address.IsNullToEmpty(); // Null To Empty
			RegionNCodeID.IsNullToZero(); // Null To 0
			ContactMan.IsNullToEmpty(); // Null To Empty
			PhoneNumber.IsNullToEmpty(); // Null To Empty
			FaxNumber.IsNullToEmpty(); // Null To Empty
			Postalcode.IsNullToEmpty(); // Null To Empty
			PostalAddress.IsNullToEmpty(); // Null To Empty
			BankInfo.IsNullToEmpty(); // Null To Empty
			BankAccountInfo.IsNullToEmpty(); // Null To Empty
			MobilePhoneNo.IsNullToEmpty(); // Null To Empty
			#endregion

			#region SQL
// Example of the sequence step: if the derived base is ABC and rows in the same class with
// NCodeCurrent ABC have a highest NCodeItemIDSeq of 2, the new row gets sequence 3 and NCode ABC3.
// If no row matches, the sequence is 0 and NCode stays ABC. NCodeCurrent always keeps the
// unsuffixed base so later lookups still match. If the class id does not exist, error 80000 with
// argument 63220 is raised and nothing is written. New items are level-1 leaves, and
// @ParentNCodeItemID is never assigned, so the parent column gets NULL.
string	SQL = @"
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

select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))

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

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq)
values(	@NCodeClassID, @NCode, @NCodeName, @NCodeFull, @NCodeNameFull, @Description,
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(),@NCodeItemIDSeq )

set	@NCodeItemID = scope_identity()

insert dbo.BDSupplier
    (   NCodeItemID, ShortName, Address, RegionNCodeID, ContactMan, PhoneNumber, FaxNumber, 
        Postalcode, PostalAddress, BankInfo, BankAccountInfo, ChangedBy, ChangeTime, MobilePhoneNo, 
        SupplierTypeNCodeID, SupplierRegionNCodeID,
        NCode, NCodeName, NCodeNameFull, WebURL
    )
values
    (
        @NCodeItemID, @ShortName, @Address, @RegionNCodeID, @ContactMan, @PhoneNumber, @FaxNumber, 
        @Postalcode, @PostalAddress, @BankInfo, @BankAccountInfo, @ChangedBy, @ChangeTime, @MobilePhoneNo, 
        @SupplierTypeNCodeID, @SupplierRegionNCodeID,
        @NCode, @NCodeName, @NCodeNameFull, @WebURL
    )
";
			#endregion

			#region 生成参数

			// Each parameter name matches an @ variable in the batch, so renaming one side alone
			// breaks the binding.
			cmdParms = new TSDbParameterCollection();
		if( true ) 
		{ 
			if( true ) 
			{ 
				cmdParms.Add(new TSDbParameter("LoginName", new t_nUser( loginName ) ) );
				// This parameter is read back after execution, so it carries the scope_identity()
				// value that the batch assigns to @NCodeItemID.
				cmdParms.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true) );
				cmdParms.Add(new TSDbParameter("NCodeClassID", NCodeClassID) );
				cmdParms.Add(new TSDbParameter("NCode", NCode) );
				cmdParms.Add(new TSDbParameter("NCodeName", NCodeName) );
				cmdParms.Add(new TSDbParameter("Description", Description) );
				cmdParms.Add(new TSDbParameter("ShortName", ShortName) );
				cmdParms.Add(new TSDbParameter("Address", Address) );
				cmdParms.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID) );
				cmdParms.Add(new TSDbParameter("ContactMan", ContactMan) );
				cmdParms.Add(new TSDbParameter("PhoneNumber", PhoneNumber) );
				cmdParms.Add(new TSDbParameter("FaxNumber", FaxNumber) );
				cmdParms.Add(new TSDbParameter("Postalcode", Postalcode) );
				cmdParms.Add(new TSDbParameter("PostalAddress", PostalAddress) );
				cmdParms.Add(new TSDbParameter("BankInfo", BankInfo) );
				cmdParms.Add(new TSDbParameter("BankAccountInfo", BankAccountInfo) );
				// BDSupplier takes ChangedBy and ChangeTime from these parameters, so its time
				// comes from this machine's clock, while the BDNCode row uses the server's
				// getdate().
				cmdParms.Add(new TSDbParameter("ChangedBy", new t_nUser( loginName ) ) );
				cmdParms.Add(new TSDbParameter("ChangeTime", new t_DTSmall(System.DateTime.Now ) ) );
				cmdParms.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo) );
				cmdParms.Add(new TSDbParameter("SupplierTypeNCodeID", SupplierTypeNCodeID) );
				cmdParms.Add(new TSDbParameter("SupplierRegionNCodeID", SupplierRegionNCodeID) );
				cmdParms.Add(new TSDbParameter("WebURL", WebURL) );
				// The check, both inserts and the identity assignment run as a single command, so
				// a failed class check returns before either table is written.
				DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, cmdParms, true);
				// Copies the identity produced by the batch into the caller's out wrapper.
				NCodeItemID.SetValueWithObject( cmdParms["NCodeItemID"].Value );

			} 

		} 


			#endregion
        }
        /// <summary>
        /// Changes an existing supplier's code row and detail row, keyed by NCodeItemID. The code
        /// is recomputed only when the name changes; it is refused when the item is approved or
        /// forbidden.
        /// </summary>
        public void Update( DALExecuteArgs args,  t_BigID NCodeItemID,  t_ID NCodeClassID,  CYSAREX.DWPUB.BLL.t_NumCode NCode,  CYSAREX.DWPUB.BLL.t_nDesc NCodeName,  CYSAREX.DWPUB.BLL.t_nDesc Description,  CYSAREX.DWPUB.BLL.t_nDesc ShortName,  CYSAREX.DWPUB.BLL.t_nDesc Address,  t_BigID RegionNCodeID,  t_Desc ContactMan,  t_Desc PhoneNumber,  t_Desc FaxNumber,  t_Desc Postalcode,  t_nDesc PostalAddress,  t_nDesc BankInfo,  t_nDesc BankAccountInfo,  t_nUser MobilePhoneNo,  t_BigID SupplierTypeNCodeID,  t_BigID SupplierRegionNCodeID,  t_nDesc WebURL )
        {
			TSDbParameterCollection cmdParms;
			var loginName = args.LoginName;

			#region 清除null值
			Description.IsNullToEmpty(); // Null To Empty
			ShortName.IsNullToEmpty(); // Null To Empty
			Address.IsNullToEmpty(); // Null To Empty
			RegionNCodeID.IsNullToZero(); // Null To 0
			ContactMan.IsNullToEmpty(); // Null To Empty
			PhoneNumber.IsNullToEmpty(); // Null To Empty
			FaxNumber.IsNullToEmpty(); // Null To Empty
			Postalcode.IsNullToEmpty(); // Null To Empty
			PostalAddress.IsNullToEmpty(); // Null To Empty
			BankInfo.IsNullToEmpty(); // Null To Empty
			BankAccountInfo.IsNullToEmpty(); // Null To Empty
			MobilePhoneNo.IsNullToEmpty(); // Null To Empty
			#endregion

			#region SQL
// The current code row is read first. Approval gives error argument 63248 and the forbidden flag
// gives 63249. If no row has this id, the flags stay NULL, neither check fires, and both updates
// affect zero rows. A new code is built only when the name differs and its derived base differs
// from the stored NCodeCurrent. Example: renaming in a way that yields the same base keeps the old
// NCode and sequence. The duplicate search excludes this item's own row, so an item never counts
// against itself. If the base changes and nothing else matches, the sequence resets to 0 and no
// suffix is added. NCodeFull and NCodeNameFull are always overwritten with the resulting code and
// name.
string	SQL = @"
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
declare	@NCodeApproved		t_Bool

declare	@NCodeOld		t_NumCode
declare	@NCodeNameOld		t_nDesc		
declare	@NCodeCurrentOld	t_NumCode

select	@NCodeOld = NCode,
	@NCodeNameOld = NCodeName,
	@NCodeForbidden = NCodeForbidden,
	@NCodeApproved = NCodeApproved,
	@NCodeCurrentOld = NCodeCurrent,
	@NCodeItemIDSeq =NCodeItemIDSeq,
	@NCodeFull = NCodeFull,
	@NCodeNameFull= NCodeNameFull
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

if	isnull(@NCodeNameOld,'') <> isnull(@NCodeName,'')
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
	set	@NCode = @NCodeOld
	set	@NCodeCurrent = @NCodeCurrentOld
end

set	@NCodeNameFull = @NCodeName
set	@NCodeFull = @NCode

update	dbo.BDNCode
set	NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@NCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = @NCodeItemIDSeq
where	NCodeItemID = @NCodeItemID

update dbo.BDSupplier
set ShortName = @ShortName, 
    Address = @Address, 
    RegionNCodeID = @RegionNCodeID, 
    ContactMan = @ContactMan,
    PhoneNumber = @PhoneNumber, 
    FaxNumber = @FaxNumber, 
    Postalcode = @Postalcode,
    PostalAddress = @PostalAddress, 
    BankInfo = @BankInfo, 
    BankAccountInfo = @BankAccountInfo,
    ChangedBy = @ChangedBy, 
    ChangeTime = @ChangeTime, 
    MobilePhoneNo = @MobilePhoneNo, 
    SupplierTypeNCodeID = @SupplierTypeNCodeID, 
    SupplierRegionNCodeID = @SupplierRegionNCodeID,
    NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	NCode = @NCode,
    WebURL = @WebURL
where	NCodeItemID = @NCodeItemID

";
			#endregion

			#region 生成参数

			cmdParms = new TSDbParameterCollection();
		if( true ) 
		{ 
			if( true ) 
			{ 
				cmdParms.Add(new TSDbParameter("LoginName", new t_nUser( loginName ) ) );
				// Here the id is only an input that selects the rows to read and update.
				cmdParms.Add(new TSDbParameter("NCodeItemID", NCodeItemID) );
				cmdParms.Add(new TSDbParameter("NCodeClassID", NCodeClassID) );
				cmdParms.Add(new TSDbParameter("NCode", NCode) );
				cmdParms.Add(new TSDbParameter("NCodeName", NCodeName) );
				cmdParms.Add(new TSDbParameter("Description", Description) );
				cmdParms.Add(new TSDbParameter("ShortName", ShortName) );
				cmdParms.Add(new TSDbParameter("Address", Address) );
				cmdParms.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID) );
				cmdParms.Add(new TSDbParameter("ContactMan", ContactMan) );
				cmdParms.Add(new TSDbParameter("PhoneNumber", PhoneNumber) );
				cmdParms.Add(new TSDbParameter("FaxNumber", FaxNumber) );
				cmdParms.Add(new TSDbParameter("Postalcode", Postalcode) );
				cmdParms.Add(new TSDbParameter("PostalAddress", PostalAddress) );
				cmdParms.Add(new TSDbParameter("BankInfo", BankInfo) );
				cmdParms.Add(new TSDbParameter("BankAccountInfo", BankAccountInfo) );
				cmdParms.Add(new TSDbParameter("ChangedBy", new t_nUser( loginName ) ) );
				// As in Insert, BDSupplier gets this machine's time; the BDNCode update does not
				// touch its ChangedBy or ChangeTime.
				cmdParms.Add(new TSDbParameter("ChangeTime", new t_DTSmall(System.DateTime.Now ) ) );
				cmdParms.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo) );
				cmdParms.Add(new TSDbParameter("SupplierTypeNCodeID", SupplierTypeNCodeID) );
				cmdParms.Add(new TSDbParameter("SupplierRegionNCodeID", SupplierRegionNCodeID) );
				cmdParms.Add(new TSDbParameter("WebURL", WebURL) );
				DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, cmdParms, true);

			} 

		} 


			#endregion
        }
        /// <summary>
        /// Removes a supplier unless its code row is approved (error argument 63250). It does not
        /// check purchase, stock or payment references; the VerifyIsUserBy methods cover that
        /// separately.
        /// </summary>
        public void Delete( DALExecuteArgs args,  CYSAREX.DWPUB.BLL.t_BigID NCodeItemID,  t_ID NCodeClassID  )
        {
			TSDbParameterCollection cmdParms;
			var loginName = args.LoginName;

			if( true ) 
			{ 
				#region SQL
// Rows that reference the supplier go first: BDSupplierItem links, then the BDSupplier detail,
// then the BDNCode row they point to. The batch uses only @NCodeItemID; an unknown id leaves the
// flag NULL and the deletes remove nothing.
string	SQL = @"
declare	@NCodeApproved		t_Bool

select	@NCodeApproved = NCodeApproved
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if	@NCodeApproved <> 0	
begin
	-- 当前编码已审核，不允许删除。 
	raiserror( 80000, 11, 1, 63250 ) with seterror
	return
end

--删除供应商物料关联
delete dbo.BDSupplierItem
where SupplierNCodeID = @NCodeItemID

delete	dbo.BDSupplier
where	NCodeItemID = @NCodeItemID

delete	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

";
				#endregion

			#region 生成参数
			cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter("LoginName", new t_nUser( loginName ) ) );
			cmdParms.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true) );
			cmdParms.Add(new TSDbParameter("NCodeClassID", NCodeClassID) );
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, cmdParms, true);

			} 

        }
        /// <summary>
        /// Returns true when at least one purchase order header names this supplier. Every matching
        /// row is fetched, and only whether the count is above zero matters.
        /// </summary>
        public bool VerifyIsUserByPurchase(DALExecuteArgs args, t_BigID NCodeItemID)
        {
			TSDbParameterCollection cmdParms;
			string sqlText;

			sqlText = @"
                select 1
                from dbo.PMPurchaseOrderHeader
                where SupplierNCodeID = @SupplierNCodeID
";
			#region 生成参数

			cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter("SupplierNCodeID", NCodeItemID) );
			#endregion

			// The query goes through ExecuteQueryUnCommitted, as in the other read methods here.
			if( DBHelper.ExecuteQueryUnCommitted(args, sqlText, cmdParms).Rows.Count>0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Same test as VerifyIsUserByPurchase, run against stock bill headers.
        /// </summary>
        public bool VerifyIsUserByStockBill(DALExecuteArgs args, t_BigID NCodeItemID)
        {
			TSDbParameterCollection cmdParms;
			string sqlText;

			sqlText = @"
                select 1
                from dbo.IMStockBillHeader
                where SupplierNCodeID = @SupplierNCodeID
";
			#region 生成参数

			cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter("SupplierNCodeID", NCodeItemID) );
			#endregion

			if( DBHelper.ExecuteQueryUnCommitted(args, sqlText, cmdParms).Rows.Count>0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Same test as VerifyIsUserByPurchase, run against payment headers.
        /// </summary>
        public bool VerifyIsUserByRPPaymentHeader(DALExecuteArgs args, t_BigID NCodeItemID)
        {
			TSDbParameterCollection cmdParms;
			string sqlText;

			sqlText = @"
                select 1
                from dbo.RPPaymentHeader
                where SupplierNCodeID = @SupplierNCodeID
";
			#region 生成参数

			cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter("SupplierNCodeID", NCodeItemID) );
			#endregion

			if( DBHelper.ExecuteQueryUnCommitted(args, sqlText, cmdParms).Rows.Count>0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Lists all suppliers with their class id and description taken from BDNCode. The left
        /// join keeps a supplier that has no code row, returning NULL in those two columns. NCode
        /// and NCodeName come from the copies held in BDSupplier. string.Format has no arguments
        /// here, so the text is used as written.
        /// </summary>
        public DataTable DALGetDBSupplier(DALExecuteArgs args)
        {
            string sqlText=string.Format(@"
select 
    sp.NCodeItemID,nc.NCodeClassID,sp.NCode,sp.NCodeName,nc.Description,sp.ShortName,sp.Address,
    sp.RegionNCodeID, sp.ContactMan, sp.PhoneNumber, sp.FaxNumber, sp.Postalcode, sp.PostalAddress, sp.BankInfo,
    sp.BankAccountInfo, sp.MobilePhoneNo, sp.SupplierTypeNCodeID, sp.SupplierRegionNCodeID 
from BDSupplier sp left join BDNCode nc on sp.NCodeItemID = nc.NCodeItemID");
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText);
        }

        /// <summary>
        /// Looks up the supplier class id by a fixed class-name literal. The result may hold zero
        /// or several rows, and choosing among them is left to the caller.
        /// </summary>
        public DataTable DALDBSupplierGetNCodeClass(DALExecuteArgs args)
        {
            string sqlText = string.Format(@"select NCodeClassID from BDNCodeClass where  NCodeClassName = '供应商' ");
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlText);
        }
    }
}
