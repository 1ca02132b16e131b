/*
 * Writes customer master data and web-order login accounts to SQL Server by running inline T-SQL
 * batches through DBHelper, each bound to its own TSDbParameterCollection. Insert creates a code
 * row in BDNCode and uses its new identity to key matching rows in BDCustomer and
 * EXCustomerExtend. It returns the final code and id through ref and out arguments.
 * SaveCustomerJoinType and GetCustomJoinType write and read the single 'CustomerJoinType' key in
 * SBSystemValue. WEBOrderUser_Insert adds a login with fixed permission defaults, and
 * WEBOrderUser_ExistsLoginCode reports whether another user already holds a login code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	/// <summary>
	/// Holds no fields, so each call builds its parameters and SQL from scratch and calls do not
	/// depend on one another.
	/// </summary>
	public class DALBDCustomer : IDALBDCustomer
	{
		#region IDALBDCustomer ﾏｵﾍｳｽﾓｿﾚ
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, 
			t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode,
			t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, 
			t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, 
			t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, 
			t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, 
			t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, 
			t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc)
		{
			#region 获取调用参数
			Description.IsNullToEmpty();
			// The caller's login name from args is written to the ChangedBy and CreatedBy columns
			// of BDNCode and to BDCustomer.ChangedBy.
			t_nUser LoginName = new t_nUser((string)args.LoginName);
			#endregion

			#region 输出参数赋值
			// An out argument must be assigned before it can be bound, so an empty t_BigID goes in
			// and is overwritten from the parameter after the batch runs.
			NCodeItemID = new t_BigID();
			#endregion

			#region 参数赋值(添加数据库参数)
			// Besides binding values, the batch turns null text fields into empty strings and
			// divides DefaultDiscountRate by 100, so 15 is stored as 15/100. A null or zero
			// MeterialDiscountRate is stored as 100. CustomerTypeNCodeID, GatherCondNCodeID,
			// CreditLimitAmount and ParentNCodeItemID are declared but never set in the batch, so
			// they are inserted as null, while BankInfo and BankAccountInfo become empty strings.
			TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
			// NCode is both input and output: when blank, the batch derives it from NCodeName with
			// dbo.FN_BDNCode_PY, and it may then gain numeric suffixes, so the caller's value can
			// change.
			prams.Add(new TSDbParameter("NCode", NCode, true));
			prams.Add(new TSDbParameter("NCodeName", NCodeName));
			// Receives scope_identity() from the BDNCode insert, which is also the key of the
			// BDCustomer and EXCustomerExtend rows.
			prams.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));
			prams.Add(new TSDbParameter("Description", Description));
			prams.Add(new TSDbParameter("ShortName", ShortName));
			prams.Add(new TSDbParameter("Address", Address));
			prams.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
			prams.Add(new TSDbParameter("ContactMan", ContactMan));
			prams.Add(new TSDbParameter("PhoneNumber", PhoneNumber));
			prams.Add(new TSDbParameter("FaxNumber", FaxNumber));
			prams.Add(new TSDbParameter("Postalcode", Postalcode));
			prams.Add(new TSDbParameter("PostalAddress", PostalAddress));
			prams.Add(new TSDbParameter("DispatchAddress", DispatchAddress));
			prams.Add(new TSDbParameter("CustomerEmpNCodeID", CustomerEmpNCodeID));
			prams.Add(new TSDbParameter("LoginName", LoginName));
			prams.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo));
			prams.Add(new TSDbParameter("CustomMusterDesc", CustomMusterDesc));
			prams.Add(new TSDbParameter("CustomChange", CustomChange));
			prams.Add(new TSDbParameter("CustomChangeType", CustomChangeType));
			prams.Add(new TSDbParameter("CustomChangeDate", CustomChangeDate));
			prams.Add(new TSDbParameter("CustomSellType", CustomSellType));
			prams.Add(new TSDbParameter("CustomSellBrand", CustomSellBrand));
			prams.Add(new TSDbParameter("CustomSellDes", CustomSellDes));
			prams.Add(new TSDbParameter("DefaultDiscountRate", DefaultDiscountRate));
			prams.Add(new TSDbParameter("GuaranteeAmount", GuaranteeAmount));
			prams.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
			prams.Add(new TSDbParameter("CustomOrderAmountRatePercent", CustomOrderAmountRatePercent));
			prams.Add(new TSDbParameter("IsNeedSubscription", IsNeedSubscription));
			prams.Add(new TSDbParameter("BargainAddress", BargainAddress));
			prams.Add(new TSDbParameter("BargainPhone", BargainPhone));
			prams.Add(new TSDbParameter("AllowOutStockByReceived", AllowOutStockByReceived));
			prams.Add(new TSDbParameter("CustomerBalanceType", CustomerBalanceType));
			prams.Add(new TSDbParameter("CreditLevelNCodeID", CreditLevelNCodeID));
			prams.Add(new TSDbParameter("GroundNCodeID", GroundNCodeID));
			prams.Add(new TSDbParameter("FreightRouteNCodeID", FreightRouteNCodeID));
			prams.Add(new TSDbParameter("ProvinceID", ProvinceID));
			prams.Add(new TSDbParameter("CityID", CityID));
			prams.Add(new TSDbParameter("DistrictID", DistrictID));
			prams.Add(new TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));
			prams.Add(new TSDbParameter("CustomMoreDesc", CustomMoreDesc));
			#region 数据校验
			// If the code class is missing, raiserror is raised and return stops the batch before
			// any insert. Otherwise the code is numbered. With NCode 'ABC' and the highest
			// NCodeItemIDSeq among rows of the class whose NCodeCurrent is 'ABC' being 2, the
			// sequence becomes 3 and the code 'ABC3'. With no such row, the sequence is 0 and the
			// code is unchanged. The while loop then appends '1' for as long as the code exists in
			// the class, so a taken 'ABC3' becomes 'ABC31'. NCodeCurrent keeps the unsuffixed
			// code. BDNCode must be inserted first because its identity keys the other two
			// inserts.
			string sql =
@"
declare	@CustomerTypeNCodeID	t_BigID,
		@BankInfo				t_nDesc,
		@BankAccountInfo		t_nDesc,
		@GatherCondNCodeID		t_BigID,
		@CreditLimitAmount		t_Amount

if	not exists(
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

if isnull(@MeterialDiscountRate,0)=0
begin
    set @MeterialDiscountRate = 100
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

set @BargainAddress = isnull(@BargainAddress,'')
set @BargainPhone = isnull(@BargainPhone,'')
set	@DispatchAddress=isnull(@DispatchAddress,'')
set		@PhoneNumber= isnull( @PhoneNumber, '' )
set		@FaxNumber= isnull( @FaxNumber, '' )
set	@ContactMan= isnull( @ContactMan, '' )
set	@ShortName = isnull( @ShortName, '' )
set	@Address =isnull(@Address,'')
set	@Description = isnull( @Description, '' )
set	@CustomChange = isnull(@CustomChange,'')
set	@CustomChangeType = isnull(@CustomChangeType,'')
set	@CustomSellType	 = isnull(@CustomSellType,'')
set	@CustomSellBrand = isnull(@CustomSellBrand,'')
set	@CustomSellDes	 = isnull(@CustomSellDes,'')
set	@DefaultDiscountRate =  isnull( @DefaultDiscountRate, 0 ) / 100
set	@Postalcode=isnull(@Postalcode,'')
set	@PostalAddress=isnull(@PostalAddress,'')

set	@BankInfo=isnull(@BankInfo,'')
set	@BankAccountInfo = isnull(@BankAccountInfo,'')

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

while exists(select 1 from dbo.BDNCode where NCodeClassID = @NCodeClassID and rtrim(NCode) = rtrim(@NCode))
begin
    set	@NCode = rtrim(@NCode) + '1'
end

set	@NCodeFull = @NCode

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq,CreatedBy,CreateTime)
values(	@NCodeClassID, @NCode, @NCodeName, @NCodeFull, @NCodeNameFull, @Description,
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(),@NCodeItemIDSeq, @LoginName,getdate() )

set	@NCodeItemID = scope_identity()

insert	dbo.BDCustomer
	(	NCodeItemID, ShortName, CustomerTypeNCodeID, Address, RegionNCodeID, ContactMan, CustomerEmpNCodeID,
		PhoneNumber, FaxNumber, Postalcode, PostalAddress, DispatchAddress, BankInfo, BankAccountInfo, ChangedBy, ChangeTime, MobilePhoneNo, GatherCondNCodeID,
		CustomMusterDesc, CreditLimitAmount, DefaultDiscountRate, GuaranteeAmount , MakeBillEmpNCodeID, CustomOrderAmountRatePercent,
        IsNeedSubscription,BargainPhone,BargainAddress, AllowOutStockByReceived,CustomerBalanceType,CreditLevelNCodeID, GroundNCodeID,FreightRouteNCodeID ,ProvinceID,CityID,DistrictID,MeterialDiscountRate,
        NCode, NCodeName, NCodeNameFull,CustomMoreDesc)
values(	@NCodeItemID, @ShortName, @CustomerTypeNCodeID, @Address, @RegionNCodeID, @ContactMan, @CustomerEmpNCodeID,
		@PhoneNumber, @FaxNumber, @Postalcode, @PostalAddress, @DispatchAddress, @BankInfo, @BankAccountInfo, @LoginName, getdate(), @MobilePhoneNo, @GatherCondNCodeID,
		@CustomMusterDesc,@CreditLimitAmount, @DefaultDiscountRate, @GuaranteeAmount , @MakeBillEmpNCodeID, @CustomOrderAmountRatePercent,
        @IsNeedSubscription,@BargainPhone,@BargainAddress, @AllowOutStockByReceived,@CustomerBalanceType,@CreditLevelNCodeID, @GroundNCodeID,@FreightRouteNCodeID,@ProvinceID,@CityID,@DistrictID,@MeterialDiscountRate,
        @NCode, @NCodeName, @NCodeNameFull,@CustomMoreDesc)

insert	dbo.EXCustomerExtend
(	CustomerNCodeID, CustomChange, CustomChangeType, CustomChangeDate, CustomSellType, CustomSellBrand, CustomSellDes)
values
(	@NCodeItemID, @CustomChange, @CustomChangeType, @CustomChangeDate, @CustomSellType, @CustomSellBrand, @CustomSellDes)	
";
			#endregion
			#endregion

			#region 执行动作
			// Runs all three inserts as one text command; the batch either returns early on the
			// missing class or performs every insert in order.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, prams, true );
			#endregion

			#region 结果集赋值
			// TrimEnd strips trailing spaces from the returned code, matching the rtrim
			// comparisons the batch uses when checking for duplicates.
			NCode.SetValueWithObject( ((TSDbParameter)prams["NCode"]).Value.ToString().TrimEnd() );
			// Copies the new BDNCode identity into the out argument; it is set only after the
			// batch runs.
			NCodeItemID.SetValueWithObject( ((TSDbParameter)prams["NCodeItemID"]).Value );
			#endregion
		}

		/// <summary>
		/// Upserts one setting row. If no SBSystemValue row has the key 'CustomerJoinType', one is
		/// inserted; otherwise its value is overwritten, so repeated calls keep a single row as
		/// long as only this method writes the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveCustomerJoinType(DALExecuteArgs args,t_Status CustomerJoinType)
		{
			#region 参数赋值(添加数据库参数)
			TSDbParameterCollection prams = new TSDbParameterCollection();
			if(true)
			{
				prams.Add(new TSDbParameter("CustomerJoinType", CustomerJoinType));
			}
			#region 数据校验
			string sql =
@"
if not exists( select 1 from dbo.SBSystemValue where SBSystemKey = 'CustomerJoinType')
begin
	Insert into dbo.SBSystemValue(SBSystemKey,SBSystemValue)
	values('CustomerJoinType',@CustomerJoinType)
end
else
begin
	Update dbo.SBSystemValue 
    set SBSystemValue=@CustomerJoinType
	where SBSystemKey = 'CustomerJoinType'
end

";
			#endregion
			#endregion

			#region 执行动作
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, prams, false );
			#endregion
		}

		/// <summary>
		/// Reads the setting through an output parameter rather than a result set, which is why
		/// ExecuteNonQuery is enough. When no row has the key, the select assigns nothing and the
		/// parameter keeps the value it was bound with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetCustomJoinType(DALExecuteArgs args,out t_Status CustomerJoinType)
		{
			#region 输出参数赋值
			// Must be assigned before binding; this empty value is what returns when the key has
			// never been saved.
			CustomerJoinType = new t_Status();
			#endregion

			#region 参数赋值(添加数据库参数)
			TSDbParameterCollection prams = new TSDbParameterCollection();
			if(true)
			{
				prams.Add(new TSDbParameter("CustomerJoinType",CustomerJoinType, true));
			}
			#region 数据校验
			string sql =
@"
select @CustomerJoinType=SBSystemValue
from SBSystemValue
where SBSystemKey = 'CustomerJoinType'
";
			#endregion
			#endregion

			#region 执行动作
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, prams, false );
			#endregion

			#region 结果集赋值
			// Converts whatever the output parameter holds after execution, including the
			// unchanged initial value when no row matched.
			CustomerJoinType.SetValueWithObject( ((TSDbParameter)prams["CustomerJoinType"]).Value );
			#endregion
		}

		/// <summary>
		/// Inserts one WEBOrderUser row and returns its identity through the ref UserID. Columns
		/// not taken from arguments get fixed values: OrderPower, CodePower, UserPower, LogPower,
		/// ParmPower and UserOnline are 1. CanAddUser, CanDeleteUser, CanUpdateUser and
		/// CanSeeOnline are 0. OnlineTime is the current time and LoginIP is null. The batch does
		/// not test LoginCode for duplicates; WEBOrderUser_ExistsLoginCode is the method that
		/// answers that question.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WEBOrderUser_Insert(DALExecuteArgs args, ref t_ID UserID, t_NumCode LoginCode, t_nUser UserName, t_Desc Password,
			t_Status Status, t_ID T3UserID, t_nDesc Description, t_Bool CanSeeOrder, t_Bool CanAddOrder, t_Bool CanDeleteOrder, 
			t_Bool CanUpdateOrder, t_Bool CanSubmitOrder, t_Bool CanUploadImage, t_Bool CanSeeLog, t_Bool CanDelLog, t_Bool CanResetOrder, 
			t_Bool CanPrint, t_Bool CanExcel, t_Bool IsDeleteReport, t_Bool IsPreviewReport, t_Bool IsDownReport, t_Bool IsConfigReport, 
			t_Bool IsInsertReport, t_Bool IsUpdateReport, t_Bool IsUpdateReportParm, t_Bool IsAppUser, t_Bool CanReadReferPrice)
		{
			#region 参数赋值(添加数据库参数)
			TSDbParameterCollection prams = new TSDbParameterCollection();
			// The incoming UserID is never read by the batch; it is bound as output only so
			// scope_identity() can be returned.
			prams.Add(new TSDbParameter("UserID", UserID, true));
			prams.Add(new TSDbParameter("LoginCode", LoginCode));
			prams.Add(new TSDbParameter("UserName", UserName));
			// Password is inserted exactly as passed; the batch does no transformation on it.
			prams.Add(new TSDbParameter("Password", Password));
			prams.Add(new TSDbParameter("Status", Status));
			prams.Add(new TSDbParameter("T3UserID", T3UserID));
			prams.Add(new TSDbParameter("Description", Description));
			prams.Add(new TSDbParameter("CanSeeOrder", CanSeeOrder));
			prams.Add(new TSDbParameter("CanAddOrder", CanAddOrder));
			prams.Add(new TSDbParameter("CanDeleteOrder", CanDeleteOrder));
			prams.Add(new TSDbParameter("CanUpdateOrder", CanUpdateOrder));
			prams.Add(new TSDbParameter("CanSubmitOrder", CanSubmitOrder));
			prams.Add(new TSDbParameter("CanUploadImage", CanUploadImage));
			prams.Add(new TSDbParameter("CanSeeLog", CanSeeLog));
			prams.Add(new TSDbParameter("CanDelLog", CanDelLog));
			prams.Add(new TSDbParameter("CanResetOrder", CanResetOrder));
			prams.Add(new TSDbParameter("CanPrint", CanPrint));
			prams.Add(new TSDbParameter("CanExcel", CanExcel));
			prams.Add(new TSDbParameter("IsDeleteReport", IsDeleteReport));
			prams.Add(new TSDbParameter("IsPreviewReport", IsPreviewReport));
			prams.Add(new TSDbParameter("IsDownReport", IsDownReport));
			prams.Add(new TSDbParameter("IsConfigReport", IsConfigReport));
			prams.Add(new TSDbParameter("IsInsertReport", IsInsertReport));
			prams.Add(new TSDbParameter("IsUpdateReport", IsUpdateReport));
			prams.Add(new TSDbParameter("IsUpdateReportParm", IsUpdateReportParm));
			prams.Add(new TSDbParameter("IsAppUser", IsAppUser));
			prams.Add(new TSDbParameter("CanReadReferPrice", CanReadReferPrice));
			#region 数据校验
			string sql =
@"
insert	dbo.WEBOrderUser
(	LoginCode, UserName, Password, Status, T3UserID, Description, OrderPower, CanSeeOrder, CanAddOrder, CanDeleteOrder, CanUpdateOrder, 
	CanSubmitOrder, CanAddUser, CanDeleteUser, CanUpdateUser, CanUploadImage, CanSeeLog, CanDelLog, CodePower, UserPower, LogPower, 
	CanResetOrder, CanPrint, CanExcel, ParmPower, UserOnline, CanSeeOnline, OnlineTime, LoginIP, 
IsDeleteReport,IsPreviewReport,IsDownReport,IsConfigReport,IsInsertReport,IsUpdateReport,IsUpdateReportParm,IsAppUser,CanReadReferPrice)
values(	@LoginCode, @UserName, @Password, @Status, @T3UserID, @Description, 1, @CanSeeOrder, @CanAddOrder, @CanDeleteOrder, @CanUpdateOrder, 
	@CanSubmitOrder, 0, 0, 0, @CanUploadImage, @CanSeeLog, @CanDelLog, 1, 1, 1, @CanResetOrder, @CanPrint, @CanExcel, 1, 1, 0, getdate(), null,
	@IsDeleteReport,@IsPreviewReport,@IsDownReport,@IsConfigReport,@IsInsertReport,@IsUpdateReport,@IsUpdateReportParm, @IsAppUser,@CanReadReferPrice )

set	@UserID = scope_identity()
";
			#endregion
			#endregion

			#region 执行动作
			// The UserID parameter is registered as output, so the scope_identity()
			// assignment is copied back into the ref UserID after the call.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, prams, false );
			UserID.SetValueWithObject( ((TSDbParameter)prams["UserID"]).Value );
			#endregion
		}

		/// <summary>
		/// Excludes the given UserID so that a user keeping their own code is not reported as a
		/// clash. For example, if 'A' is held only by user 5, passing UserID 5 returns false, while
		/// passing 7 returns true. For a new user, pass an id that no row has.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool WEBOrderUser_ExistsLoginCode(DALExecuteArgs args, t_ID UserID, t_NumCode LoginCode)
		{
			#region 参数赋值(添加数据库参数)
			TSDbParameterCollection prams = new TSDbParameterCollection();
			prams.Add(new TSDbParameter("UserID", UserID));
			prams.Add(new TSDbParameter("LoginCode", LoginCode));
			#region 数据校验
			// Selects a constant per matching row, so only whether any row comes back matters, not
			// its content.
			string sql =
@"
select  1
from    dbo.WEBOrderUser
where   UserID <> @UserID and LoginCode = @LoginCode
";
			#endregion
			#endregion

			#region 执行动作
			// The query result is cast to DataTable; the row count is the whole answer.
			DataTable dataTable= (DataTable)DBHelper.ExecuteQueryUnCommitted( args, sql, prams );
			#endregion
			
			#region 结果集赋值
			// A null table or zero rows both count as the code being free and give false.
			if (dataTable != null && dataTable.Rows.Count > 0)
				return true;
			
			return false;
			#endregion
		}
		#endregion
	}
}
