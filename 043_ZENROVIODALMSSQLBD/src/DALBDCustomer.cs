/*
 * Creates, changes, deletes and looks up customer records in SQL Server. Each method builds a
 * fresh TSDbParameterCollection, embeds a literal T-SQL batch and passes both, with the caller's
 * DALExecuteArgs, to DBHelper. A customer is stored as a BDNCode row (code, name, approval and
 * forbidden flags) plus a BDCustomer row under the same NCodeItemID, with further fields in
 * EXCustomerExtend. Insert and Update write these tables in one batch and derive a code that is
 * unique within the code class. The order-credit methods keep OrderCreditAmount,
 * OrderCreditAmountUsed and OrderCreditAmountRemain on BDCustomer, either by adjusting them in
 * place (save, use) or by recomputing them from SMInvoiceHeader (reset).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALBD;

/* 
    功能名称:客户资料表(BDCustomer)
    说    明:系统的客户资料表
*/

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// Has no fields, so calls share nothing but the database. The name given to each TSDbParameter
    /// matches an @-variable in that method's batch, and the read-backs after execution look
    /// parameters up by the same names. Renaming only one side breaks that link.
    /// </summary>
    public class DALBDCustomer : IDALBDCustomer
    {
        #region 新增操作

        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="NCodeItemID">项目ID(系统生成[sub:SequenceMaster ID])</param>
        /// <param name="NCodeClassID">编码类型ID(系统预定义)</param>
        /// <param name="NCode">项目编码(系统生成)</param>
        /// <param name="NCodeName">项目名称</param>
        /// <param name="Description">描述</param>
        /// <param name="ShortName">简称</param>
        /// <param name="Address">地址</param>
        /// <param name="RegionNCodeID">所属区域(客户所属区域)</param>
        /// <param name="ContactMan">联系人</param>
        /// <param name="PhoneNumber">联系电话</param>
        /// <param name="FaxNumber">传真</param>
        /// <param name="Postalcode">邮编</param>
        /// <param name="PostalAddress">通讯地址</param>
        /// <param name="DispatchAddress">发货地址</param>
        /// <param name="CustomerEmpNCodeID">客户专员(本公司内对此客户服务的专门人员)</param>
        /// <param name="MobilePhoneNo">联系手机</param>
        /// <param name="CustomMusterDesc">客户印象</param>
        /// <param name="CustomChange">客户异动记录</param>
        /// <param name="CustomChangeType">客户异动类型</param>
        /// <param name="CustomChangeDate">客户异动时间</param>
        /// <param name="CustomSellType">销售产品类别</param>
        /// <param name="CustomSellBrand">销售品牌</param>
        /// <param name="CustomSellDes">销售点面积及数量</param>
        /// <param name="DefaultDiscountRate">默认折扣率%</param>
        /// <param name="GuaranteeAmount">赊销控制</param>
        /// <param name="MakeBillEmpNCodeID">经营代表(本公司与客户交易的负责人)</param>
        /// <param name="CustomOrderAmountRatePercent">订单预收比例</param>
        /// <param name="IsNeedSubscription">是否需要预订</param>
        /// <param name="BargainAddress">收货地址</param>
        /// <param name="BargainPhone">收货电话</param>
        /// <param name="AllowOutStockByReceived">收款额优先于发票额发货</param>
        /// <param name="CustomerBalanceType">客户资金状况</param>
        /// <param name="CreditLevelNCodeID">客户信誉等级</param>
        /// <param name="GroundNCodeID">所属板块</param>
        /// <param name="FreightRouteNCodeID">运输路线</param>
        /// <param name="ProvinceID">所属省份</param>
        /// <param name="CityID">所属城市</param>
        /// <param name="DistrictID">所属县/区</param>
        /// <param name="MeterialDiscountRate">零售折扣</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert
        (
            DALExecuteArgs args,
            out t_BigID NCodeItemID,
            t_ID NCodeClassID,
            ref t_NumCode NCode,
            t_nDesc NCodeName,
            t_nDesc Description,
            t_nDesc ShortName,
            t_nDesc Address,
            t_BigID RegionNCodeID,
            t_nDesc ContactMan,
            t_Desc PhoneNumber,
            t_Desc FaxNumber,
            t_Desc Postalcode,
            t_nDesc PostalAddress,
            t_nDesc DispatchAddress,
            t_BigID CustomerEmpNCodeID,
            t_nDesc MobilePhoneNo,
            t_nText CustomMusterDesc,
            t_nDesc CustomChange,
            t_nDesc CustomChangeType,
            t_DTSmall CustomChangeDate,
            t_nDesc CustomSellType,
            t_nDesc CustomSellBrand,
            t_nDesc CustomSellDes,
            t_Float DefaultDiscountRate,
            t_Amount GuaranteeAmount,
            t_BigID MakeBillEmpNCodeID,
            t_Float CustomOrderAmountRatePercent,
            t_Bool IsNeedSubscription,
            t_nDesc BargainAddress,
            t_Desc BargainPhone,
            t_Bool AllowOutStockByReceived,
            t_Status CustomerBalanceType,
            t_BigID CreditLevelNCodeID,
            t_BigID GroundNCodeID,
            t_BigID FreightRouteNCodeID,
            t_BigID ProvinceID,
            t_BigID CityID,
            t_BigID DistrictID,
            t_Float MeterialDiscountRate,
            t_BigDesc CustomMoreDesc,
            t_nDesc SerialCode
        )
        {
            // Only caller values and the login name are passed in. The batch declares its own
            // locals for customer type, bank details, gathering condition and credit limit.
            TSDbParameterCollection parameters = null;
            string sql = (null);         // SQL 命令字符串
             
            // The batch also turns a NULL @Description into '', so BDNCode.Description is written
            // as a string in both cases.
            Description.IsNullToEmpty();

            // An out argument must be assigned before the parameter can be built from it. This
            // default goes into the batch, and the real ID is copied in from the parameter after
            // execution.
            NCodeItemID = default(t_BigID);

            parameters = new TSDbParameterCollection();

            // The extra true flag marks this parameter as one the code reads back after execution.
            // The batch sets @NCodeItemID to scope_identity() right after the BDNCode insert, and
            // that value is reused as the key of the BDCustomer and EXCustomerExtend rows.
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));         // Table t_BigID NOT NULL
            // The batch checks this class against BDNCodeClass before writing anything. An unknown
            // class raises error 80000 and returns, so no table is touched.
            parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            // Also read back after execution. The batch may replace the caller's code with one
            // generated from the name and extend it with a sequence number or trailing '1's, so
            // the ref argument can come back different from what was sent.
            parameters.Add(new TSDbParameter("NCode", NCode, true));         // Table t_NumCode NOT NULL
            // When NCode is blank, the generated code comes from FN_BDNCode_PY on the
            // right-trimmed name. The name is also stored unchanged as NCodeName and NCodeNameFull
            // in both BDNCode and BDCustomer.
            parameters.Add(new TSDbParameter("NCodeName", NCodeName));         // Table t_nDesc NOT NULL
            parameters.Add(new TSDbParameter("Description", Description));         // Table t_nDesc NOT NULL
            parameters.Add(new TSDbParameter("ShortName", ShortName));     // Table t_nDesc
            parameters.Add(new TSDbParameter("Address", Address));     // Table t_nDesc
            parameters.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("ContactMan", ContactMan));     // Table t_nDesc
            parameters.Add(new TSDbParameter("PhoneNumber", PhoneNumber));     // Table t_Desc
            parameters.Add(new TSDbParameter("FaxNumber", FaxNumber));     // Table t_Desc
            parameters.Add(new TSDbParameter("Postalcode", Postalcode));     // Table t_Desc
            parameters.Add(new TSDbParameter("PostalAddress", PostalAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("DispatchAddress", DispatchAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomerEmpNCodeID", CustomerEmpNCodeID));     // Table t_BigID
            // Taken from args rather than from a parameter of this method. It is stamped as
            // ChangedBy and CreatedBy on BDNCode and as ChangedBy on BDCustomer.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            parameters.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomMusterDesc", CustomMusterDesc));     // Table t_nText
            parameters.Add(new TSDbParameter("CustomChange", CustomChange));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomChangeType", CustomChangeType));     // Table t_nDesc
            // This date and the CustomChange and CustomSell text values go only into the
            // EXCustomerExtend row. Unlike the text values, the date is not replaced with '' when
            // NULL.
            parameters.Add(new TSDbParameter("CustomChangeDate", CustomChangeDate));     // Table t_DTSmall
            parameters.Add(new TSDbParameter("CustomSellType", CustomSellType));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomSellBrand", CustomSellBrand));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomSellDes", CustomSellDes));     // Table t_nDesc
            // Passed as a percentage. The batch stores isnull(value,0)/100, so 15 is stored as
            // 0.15 and NULL as 0.
            parameters.Add(new TSDbParameter("DefaultDiscountRate", DefaultDiscountRate));     // Table t_Float
            parameters.Add(new TSDbParameter("GuaranteeAmount", GuaranteeAmount));     // Table t_Amount
            parameters.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("CustomOrderAmountRatePercent", CustomOrderAmountRatePercent));     // Table t_Float
            parameters.Add(new TSDbParameter("IsNeedSubscription", IsNeedSubscription));     // Table t_Bool
            parameters.Add(new TSDbParameter("BargainAddress", BargainAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("BargainPhone", BargainPhone));     // Table t_Desc
            parameters.Add(new TSDbParameter("AllowOutStockByReceived", AllowOutStockByReceived));     // Table t_Bool
            parameters.Add(new TSDbParameter("CustomerBalanceType", CustomerBalanceType));     // Table t_Status
            parameters.Add(new TSDbParameter("CreditLevelNCodeID", CreditLevelNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("GroundNCodeID", GroundNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("FreightRouteNCodeID", FreightRouteNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("ProvinceID", ProvinceID));     // Table t_BigID
            parameters.Add(new TSDbParameter("CityID", CityID));     // Table t_BigID
            parameters.Add(new TSDbParameter("DistrictID", DistrictID));     // Table t_BigID
            // The batch replaces NULL or 0 with 100, so 0 cannot be stored through this method. 85
            // is stored as 85 and is not divided like DefaultDiscountRate.
            parameters.Add(new TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));     // Table t_Float
            parameters.Add(new TSDbParameter("CustomMoreDesc", CustomMoreDesc));     // Table t_BigDesc
            // Stored as '' when NULL. DALBDCustomer_GetBySerialCode finds customers by this value,
            // and nothing here checks it for duplicates.
            parameters.Add(new TSDbParameter("SerialCode", SerialCode));     // Table t_nDesc

            // Order inside the batch: check that the class exists, apply defaults and turn NULL
            // text into '', derive @NCode, check for clashes, insert BDNCode, take the identity,
            // then insert BDCustomer and EXCustomerExtend with it. The class check must come first
            // because its return is the only early exit. The locals @ParentNCodeItemID,
            // @NCodeIsLeaf = 1 and @NCodeLevel = 1 are written as given into BDNCode.
            sql = @"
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
set	@SerialCode=isnull(@SerialCode,'')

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
        NCode, NCodeName, NCodeNameFull,CustomMoreDesc, SerialCode)
values(	@NCodeItemID, @ShortName, @CustomerTypeNCodeID, @Address, @RegionNCodeID, @ContactMan, @CustomerEmpNCodeID,
		@PhoneNumber, @FaxNumber, @Postalcode, @PostalAddress, @DispatchAddress, @BankInfo, @BankAccountInfo, @LoginName, getdate(), @MobilePhoneNo, @GatherCondNCodeID,
		@CustomMusterDesc,@CreditLimitAmount, @DefaultDiscountRate, @GuaranteeAmount , @MakeBillEmpNCodeID, @CustomOrderAmountRatePercent,
        @IsNeedSubscription,@BargainPhone,@BargainAddress, @AllowOutStockByReceived,@CustomerBalanceType,@CreditLevelNCodeID, @GroundNCodeID,@FreightRouteNCodeID,@ProvinceID,@CityID,@DistrictID,@MeterialDiscountRate,
        @NCode, @NCodeName, @NCodeNameFull,@CustomMoreDesc, @SerialCode)

insert	dbo.EXCustomerExtend
(	CustomerNCodeID, CustomChange, CustomChangeType, CustomChangeDate, CustomSellType, CustomSellBrand, CustomSellDes)
values
(	@NCodeItemID, @CustomChange, @CustomChangeType, @CustomChangeDate, @CustomSellType, @CustomSellBrand, @CustomSellDes)	
";
            // Code derivation, traced. Name "ABC" with NCode blank gives @NCode =
            // FN_BDNCode_PY('ABC'), say 'X'. The highest NCodeItemIDSeq among rows of the class
            // whose NCodeCurrent is 'X' is looked up: no row gives seq 0 and code 'X'; a highest
            // seq of 2 gives seq 3 and code 'X3'. ltrim strips the padding that str adds. If 'X3'
            // already exists, '1' is appended until the code is free ('X31', then 'X311').
            // NCodeCurrent keeps the base 'X'.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

            // Copies the identity that the batch assigned after inserting BDNCode into the
            // caller's out argument.
            NCodeItemID.SetValueWithObject(parameters["NCodeItemID"].Value);
            // TrimEnd removes trailing blanks, in line with the rtrim the batch applies whenever
            // it compares codes.
            NCode.SetValueWithObject(parameters["NCode"].Value.ToString().TrimEnd());
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert_1
        (
            DALExecuteArgs args,
            t_BigID NCodeItemID, t_nDesc Address, t_nDesc CustomSellBrand, t_nDesc ContactMan, t_Desc PhoneNumber
            , t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_Desc BargainPhone
            ,t_nDesc BargainAddress, t_nDesc Description, t_Bool IsNeedSubscription, t_Float CustomOrderAmountRatePercent
            , t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID
        )
        {
            // Writes one BDCustomer row for an item ID the caller supplies. There is no BDNCode or
            // EXCustomerExtend row, no class check and no code derivation, and
            // MeterialDiscountRate is always 100.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            // Description goes into BDCustomer here, whereas Insert and Update write it to
            // BDNCode.
            Description.IsNullToEmpty();

            parameters = new TSDbParameterCollection();

            // Passed in as the key of the new BDCustomer row. It is also read back at the end,
            // after the batch sets @NCodeItemID to scope_identity().
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));         // Table t_BigID NOT NULL
            parameters.Add(new TSDbParameter("Address", Address));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomSellBrand", CustomSellBrand));     // Table t_nDesc
            parameters.Add(new TSDbParameter("ContactMan", ContactMan));     // Table t_nDesc
            parameters.Add(new TSDbParameter("PhoneNumber", PhoneNumber));     // Table t_Desc
            parameters.Add(new TSDbParameter("FaxNumber", FaxNumber));     // Table t_Desc
            parameters.Add(new TSDbParameter("Postalcode", Postalcode));     // Table t_Desc
            parameters.Add(new TSDbParameter("PostalAddress", PostalAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("DispatchAddress", DispatchAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("BargainPhone", BargainPhone));     // Table t_Desc
            parameters.Add(new TSDbParameter("BargainAddress", BargainAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("Description", Description));     // Table t_nDesc
            parameters.Add(new TSDbParameter("IsNeedSubscription", IsNeedSubscription));     // Table t_Bool
            parameters.Add(new TSDbParameter("CustomOrderAmountRatePercent", CustomOrderAmountRatePercent));     // Table t_Float
            parameters.Add(new TSDbParameter("AllowOutStockByReceived", AllowOutStockByReceived));     // Table t_Bool
            parameters.Add(new TSDbParameter("CustomerBalanceType", CustomerBalanceType));     // Table t_Status
            parameters.Add(new TSDbParameter("CreditLevelNCodeID", CreditLevelNCodeID));     // Table t_BigID

            // Only the listed columns plus MeterialDiscountRate get values, and no other
            // BDCustomer column is set by this insert. The pieces are joined without spaces, so
            // the boundary between the column list, "values" and "set" depends on the parentheses
            // around them.
            sql ="insert	dbo.BDCustomer"+
                "(NCodeItemID,Address,CustomSellBrand,ContactMan,PhoneNumber,FaxNumber,Postalcode,PostalAddress,"+
                "DispatchAddress,BargainPhone,BargainAddress,Description,IsNeedSubscription,CustomOrderAmountRatePercent,AllowOutStockByReceived,CustomerBalanceType,CreditLevelNCodeID, MeterialDiscountRate)"+
                "values"+
                "(@NCodeItemID,@Address,@CustomSellBrand,@ContactMan,@PhoneNumber,@FaxNumber,@Postalcode,@PostalAddress,"+
                "@DispatchAddress,@BargainPhone,@BargainAddress,@Description,@IsNeedSubscription,@CustomOrderAmountRatePercent,@AllowOutStockByReceived,@CustomerBalanceType,@CreditLevelNCodeID,100)"+
                "set	@NCodeItemID = scope_identity()";
            // Runs the insert and the scope_identity() assignment as a single command.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

            // Copies the batch's final @NCodeItemID into the argument object, after
            // scope_identity() has replaced the value that was sent.
            NCodeItemID.SetValueWithObject(parameters["NCodeItemID"].Value);
        }

        #endregion

        #region 更新操作

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="NCode"></param>
        /// <param name="NCodeName"></param>
        /// <param name="Description"></param>
        /// <param name="ShortName"></param>
        /// <param name="Address"></param>
        /// <param name="RegionNCodeID"></param>
        /// <param name="ContactMan"></param>
        /// <param name="PhoneNumber"></param>
        /// <param name="FaxNumber"></param>
        /// <param name="Postalcode"></param>
        /// <param name="PostalAddress"></param>
        /// <param name="DispatchAddress"></param>
        /// <param name="CustomerEmpNCodeID"></param>
        /// <param name="MobilePhoneNo"></param>
        /// <param name="CustomMusterDesc"></param>
        /// <param name="CustomChange"></param>
        /// <param name="CustomChangeType"></param>
        /// <param name="CustomChangeDate"></param>
        /// <param name="CustomSellType"></param>
        /// <param name="CustomSellBrand"></param>
        /// <param name="CustomSellDes"></param>
        /// <param name="DefaultDiscountRate"></param>
        /// <param name="GuaranteeAmount"></param>
        /// <param name="MakeBillEmpNCodeID"></param>
        /// <param name="CustomOrderAmountRatePercent"></param>
        /// <param name="IsNeedSubscription"></param>
        /// <param name="BargainAddress"></param>
        /// <param name="BargainPhone"></param>
        /// <param name="AllowOutStockByReceived"></param>
        /// <param name="CustomerBalanceType"></param>
        /// <param name="CreditLevelNCodeID"></param>
        /// <param name="GroundNCodeID"></param>
        /// <param name="FreightRouteNCodeID"></param>
        /// <param name="ProvinceID"></param>
        /// <param name="CityID"></param>
        /// <param name="DistrictID"></param>
        /// <param name="MeterialDiscountRate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update
        (
            DALExecuteArgs args,
            t_BigID NCodeItemID,
            t_ID NCodeClassID,
            ref t_NumCode NCode,
            t_nDesc NCodeName,
            t_nDesc Description,
            t_nDesc ShortName,
            t_nDesc Address,
            t_BigID RegionNCodeID,
            t_nDesc ContactMan,
            t_Desc PhoneNumber,
            t_Desc FaxNumber,
            t_Desc Postalcode,
            t_nDesc PostalAddress,
            t_nDesc DispatchAddress,
            t_BigID CustomerEmpNCodeID,
            t_nDesc MobilePhoneNo,
            t_nText CustomMusterDesc,
            t_nDesc CustomChange,
            t_nDesc CustomChangeType,
            t_DTSmall CustomChangeDate,
            t_nDesc CustomSellType,
            t_nDesc CustomSellBrand,
            t_nDesc CustomSellDes,
            t_Float DefaultDiscountRate,
            t_Amount GuaranteeAmount,
            t_BigID MakeBillEmpNCodeID,
            t_Float CustomOrderAmountRatePercent,
            t_Bool IsNeedSubscription,
            t_nDesc BargainAddress,
            t_Desc BargainPhone,
            t_Bool AllowOutStockByReceived,
            t_Status CustomerBalanceType,
            t_BigID CreditLevelNCodeID,
            t_BigID GroundNCodeID,
            t_BigID FreightRouteNCodeID,
            t_BigID ProvinceID,
            t_BigID CityID,
            t_BigID DistrictID,
            t_Float MeterialDiscountRate,
            t_BigDesc CustomMoreDesc,
            t_nDesc SerialCode
        )
        {
            // Takes the same values as Insert, but NCodeItemID is an input that selects the rows
            // to change. NCode is ref because the batch may derive a new code and send it back.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            // The batch again turns a NULL @Description into '' before it writes
            // BDNCode.Description.
            Description.IsNullToEmpty();

            parameters = new TSDbParameterCollection();

            // Every statement in the batch filters on this ID: the BDNCode read and update, the
            // BDCustomer update, and the EXCustomerExtend update or insert.
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));         // Table t_BigID NOT NULL
            parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            // Read back after execution. The caller may get its own code back, the old stored
            // code, or a newly derived and extended one, depending on the branch traced at the
            // execute call.
            parameters.Add(new TSDbParameter("NCode", NCode, true));         // Table t_NumCode NOT NULL
            // The batch compares this with the stored right-trimmed name. A different name, or a
            // blank NCode, makes it derive the code again from this name.
            parameters.Add(new TSDbParameter("NCodeName", NCodeName));         // Table t_nDesc NOT NULL
            parameters.Add(new TSDbParameter("Description", Description));         // Table t_nDesc NOT NULL
            parameters.Add(new TSDbParameter("ShortName", ShortName));     // Table t_nDesc
            parameters.Add(new TSDbParameter("Address", Address));     // Table t_nDesc
            parameters.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("ContactMan", ContactMan));     // Table t_nDesc
            parameters.Add(new TSDbParameter("PhoneNumber", PhoneNumber));     // Table t_Desc
            parameters.Add(new TSDbParameter("FaxNumber", FaxNumber));     // Table t_Desc
            parameters.Add(new TSDbParameter("Postalcode", Postalcode));     // Table t_Desc
            parameters.Add(new TSDbParameter("PostalAddress", PostalAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("DispatchAddress", DispatchAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomerEmpNCodeID", CustomerEmpNCodeID));     // Table t_BigID
            // Stamped as BDCustomer.ChangedBy. The BDNCode update sets only ChangeTime, so
            // BDNCode.ChangedBy keeps its old value.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            parameters.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomMusterDesc", CustomMusterDesc));     // Table t_nText
            parameters.Add(new TSDbParameter("CustomChange", CustomChange));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomChangeType", CustomChangeType));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomChangeDate", CustomChangeDate));     // Table t_DTSmall
            parameters.Add(new TSDbParameter("CustomSellType", CustomSellType));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomSellBrand", CustomSellBrand));     // Table t_nDesc
            parameters.Add(new TSDbParameter("CustomSellDes", CustomSellDes));     // Table t_nDesc
            // Divided by 100 on each Update as in Insert, so the caller must send the percentage
            // again (20 is stored as 0.2). Sending back the stored 0.2 would store 0.002.
            parameters.Add(new TSDbParameter("DefaultDiscountRate", DefaultDiscountRate));     // Table t_Float
            parameters.Add(new TSDbParameter("GuaranteeAmount", GuaranteeAmount));     // Table t_Amount
            parameters.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("CustomOrderAmountRatePercent", CustomOrderAmountRatePercent));     // Table t_Float
            parameters.Add(new TSDbParameter("IsNeedSubscription", IsNeedSubscription));     // Table t_Bool
            parameters.Add(new TSDbParameter("BargainAddress", BargainAddress));     // Table t_nDesc
            parameters.Add(new TSDbParameter("BargainPhone", BargainPhone));     // Table t_Desc
            parameters.Add(new TSDbParameter("AllowOutStockByReceived", AllowOutStockByReceived));     // Table t_Bool
            parameters.Add(new TSDbParameter("CustomerBalanceType", CustomerBalanceType));     // Table t_Status
            parameters.Add(new TSDbParameter("CreditLevelNCodeID", CreditLevelNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("GroundNCodeID", GroundNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("FreightRouteNCodeID", FreightRouteNCodeID));     // Table t_BigID
            parameters.Add(new TSDbParameter("ProvinceID", ProvinceID));     // Table t_BigID
            parameters.Add(new TSDbParameter("CityID", CityID));     // Table t_BigID
            parameters.Add(new TSDbParameter("DistrictID", DistrictID));     // Table t_BigID
            // NULL or 0 becomes 100, the same as in Insert.
            parameters.Add(new TSDbParameter("MeterialDiscountRate", MeterialDiscountRate));     // Table t_Float
            parameters.Add(new TSDbParameter("CustomMoreDesc", CustomMoreDesc));     // Table t_BigDesc
            parameters.Add(new TSDbParameter("SerialCode", SerialCode));     // Table t_nDesc

            // After the class check, the batch reads the stored code, name, flags, sequence and
            // full values for NCodeItemID. An approved or forbidden code raises error 80000 and
            // returns before any update. If no BDNCode row matches, the flags stay NULL, both <> 0
            // tests are not true, and the batch goes on. Text fields, including the bank locals,
            // become '' when NULL; ShortName is set twice with the same effect.
            sql = @"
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

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeCurrent	t_NumCode
declare	@NCodeItemIDSeq t_BigID
declare	@NCodeNameFullUpper	t_nLongDesc
declare	@NCodeFullUpper	t_nLongDesc
declare	@NCodeForbidden		t_Bool
declare	@NCodeApproved		t_Bool

if isnull(@MeterialDiscountRate,0)=0
begin
    set @MeterialDiscountRate = 100
end
set	@DispatchAddress=isnull(@DispatchAddress,'')
set	@PhoneNumber= isnull( @PhoneNumber, '' )
set	@FaxNumber= isnull( @FaxNumber, '' )
set	@ContactMan= isnull( @ContactMan, '' )
set	@ShortName = isnull( @ShortName, '' )
set	@Address =isnull(@Address,'')
set @BargainAddress = isnull(@BargainAddress,'')
set @BargainPhone = isnull(@BargainPhone,'')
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
set @ShortName = isnull(@ShortName,'')
set @SerialCode = isnull(@SerialCode,'')

declare	@NCodeOld		t_NumCode
declare	@NCodeNameOld		t_nDesc	
declare	@NCodeCurrentOld	t_NumCode

select	@NCodeOld = NCode,
	@NCodeNameOld = rtrim(NCodeName),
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
	--set	@NCode = @NCodeOld
	--set	@NCodeCurrent = @NCodeCurrentOld
    set	@NCodeCurrent = @NCode
end

set	@NCodeNameFull = @NCodeName


while exists(select 1 from dbo.BDNCode where NCodeClassID = @NCodeClassID and rtrim(NCode) =rtrim(@NCode) and NCodeItemID <> @NCodeItemID)
begin
    set	@NCode = rtrim(@NCode) + '1'
end

set	@NCodeFull = @NCode

update	dbo.BDNCode
set	NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@NCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = @NCodeItemIDSeq,
	ChangeTime = getdate()
where	NCodeItemID = @NCodeItemID

set	@Address =isnull(@Address,'')

update	dbo.BDCustomer
set	ShortName = @ShortName,
	CustomerTypeNCodeID = @CustomerTypeNCodeID,
	Address = @Address,
	RegionNCodeID = @RegionNCodeID,
	ContactMan = @ContactMan,
	PhoneNumber = @PhoneNumber,
	FaxNumber = @FaxNumber,
	Postalcode = @Postalcode,
	PostalAddress = @PostalAddress,
	DispatchAddress = @DispatchAddress,
	BankInfo = @BankInfo,
	BankAccountInfo = @BankAccountInfo,
	CustomerEmpNCodeID = @CustomerEmpNCodeID,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	MobilePhoneNo = @MobilePhoneNo,
	GatherCondNCodeID = @GatherCondNCodeID,
	CustomMusterDesc = @CustomMusterDesc,
	CreditLimitAmount = @CreditLimitAmount,
	DefaultDiscountRate = @DefaultDiscountRate,
	GuaranteeAmount = @GuaranteeAmount,
	MakeBillEmpNCodeID = @MakeBillEmpNCodeID, 
	CustomOrderAmountRatePercent = @CustomOrderAmountRatePercent,
    IsNeedSubscription = @IsNeedSubscription,
    BargainAddress = @BargainAddress,
    BargainPhone = @BargainPhone,
    AllowOutStockByReceived = @AllowOutStockByReceived,
    CustomerBalanceType = @CustomerBalanceType,
    CreditLevelNCodeID = @CreditLevelNCodeID,
    GroundNCodeID = @GroundNCodeID,
    FreightRouteNCodeID = @FreightRouteNCodeID,
    ProvinceID = @ProvinceID,
    CityID = @CityID,
    DistrictID = @DistrictID,
    MeterialDiscountRate = @MeterialDiscountRate,
    NCodeNameFull = @NCodeNameFull,
	NCode = @NCode,
	NCodeName = @NCodeName,
    CustomMoreDesc=@CustomMoreDesc, 
    SerialCode = @SerialCode
where	NCodeItemID = @NCodeItemID

update dbo.EXCustomerExtend
set	CustomChange = @CustomChange,
	CustomChangeType = @CustomChangeType,
	CustomSellType	 = @CustomSellType,
	CustomSellBrand = @CustomSellBrand,
	CustomSellDes	 = @CustomSellDes,
	CustomChangeDate = @CustomChangeDate
where	CustomerNCodeID = @NCodeItemID

if	@@rowcount = 0
begin
	insert dbo.EXCustomerExtend
	(CustomerNCodeID,CustomChange,CustomChangeType,  CustomSellType, CustomSellBrand,CustomSellDes, CustomChangeDate)
	values
	(@NCodeItemID,@CustomChange,@CustomChangeType,  @CustomSellType, @CustomSellBrand,@CustomSellDes, @CustomChangeDate)
end
";
            // Code cases, traced with stored name "A", stored code 'X2' and stored NCodeCurrent
            // 'X'. Renamed to "B" with FN_BDNCode_PY giving 'Y': 'Y' differs from 'X', so the
            // sequence is looked up among other rows with base 'Y', giving 'Y' or 'Y'+seq. Renamed
            // to something whose base is still 'X': the code stays 'X2'. Name unchanged and NCode
            // 'Q' supplied: 'Q' becomes both the code and NCodeCurrent, and the old sequence is
            // kept. In every case '1' is then appended while another row in the class holds the
            // code.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);

            // Copies the NCodeItemID parameter's value back into the argument object, which the
            // batch does not reassign.
            NCodeItemID.SetValueWithObject(parameters["NCodeItemID"].Value);
            // Hands the final code, with trailing blanks removed, back through the ref argument so
            // the caller can show the code actually stored.
            NCode.SetValueWithObject(parameters["NCode"].Value.ToString().TrimEnd());
        }
        #endregion

        #region 删除操作

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeClassID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete
        (
            DALExecuteArgs args,
            t_BigID NCodeItemID,
            t_ID NCodeClassID
        )
        {
            // Refuses approved codes and customers that appear on receipt or invoice headers.
            // Otherwise it removes the customer's BDCustomer, BDNCode and SBPermissionCustomerData
            // rows.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            // The approval check, the two existence checks and all three deletes are keyed on this
            // ID.
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));         // Table t_BigID NOT NULL
            parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            // A missing BDNCode row leaves @NCodeApproved NULL; the <> 0 test is then not true and
            // the batch goes on to the other checks. One RPReceiveHeader or SMInvoiceHeader row
            // whose CustomerNCodeID equals the item raises error 80000 and returns before any
            // delete. Rows in SBPermissionCustomerData are matched by PermissionObjectDataID, not
            // by a customer column.
            sql = @"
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

if exists(	select	ReceiveNo
		from	dbo.RPReceiveHeader
		where	CustomerNCodeID = @NCodeItemID	)	or
   exists(	select	InvoiceNo
		from	dbo.SMInvoiceHeader
		where	CustomerNCodeID = @NCodeItemID	)	
begin
	-- 当前客户在系统中存在相关单据，无法删除！
	raiserror( 80000, 11, 1, 63111 )
	return
end

delete	dbo.BDCustomer
where	NCodeItemID = @NCodeItemID

delete	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

delete dbo.SBPermissionCustomerData
where PermissionObjectDataID =  @NCodeItemID

";
            // Runs the checks and deletes as one command, so a raised error stops it before the
            // first delete.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }
        #endregion

        #region 更新操作

        /// <summary>
        /// 更新传真时调用该方法
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <param name="FaxNumber"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateFaxNumber(DALExecuteArgs args, t_BigID NCodeItemID, t_Desc FaxNumber)
        {
            // Changes only BDCustomer.FaxNumber and then stamps BDNCode.ChangedBy and ChangeTime.
            // It does not read the approval or forbidden flags, so approved codes can be changed
            // this way.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            parameters.Add(new TSDbParameter("FaxNumber", FaxNumber));

            // The two updates are separate statements. If the ID matches no row, both affect
            // nothing and no error is raised.
            sql = @"
update dbo.BDCustomer
set FaxNumber = @FaxNumber
where NCodeItemID = @NCodeItemID

update dbo.BDNCode
set ChangedBy = @LoginName,
    ChangeTime = getdate()
where NCodeItemID = @NCodeItemID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// 修改省市区的值
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <param name="ProvinceID"></param>
        /// <param name="CityID"></param>
        /// <param name="DistrictID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateArea(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID)
        {
            // Overwrites the three area columns with the values given. Unlike UpdateFaxNumber, it
            // stamps neither ChangedBy nor ChangeTime and has no LoginName parameter.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            parameters.Add(new TSDbParameter("ProvinceID", ProvinceID));
            parameters.Add(new TSDbParameter("CityID", CityID));
            parameters.Add(new TSDbParameter("DistrictID", DistrictID));

            // All three columns are set together, so a caller changing only the city must still
            // pass the current province and district.
            sql = @"
update dbo.BDCustomer
set ProvinceID=@ProvinceID,
CityID=@CityID,
DistrictID=@DistrictID
where NCodeItemID=@NCodeItemID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }
        #endregion

        #region 查询操作

        /// <summary>
        /// 获取客户资料NCodeItemID(为销售开单而用,在视图的基础上加的一层)
        /// </summary>
        /// <param name="NCodeName"></param>
        /// <param name="NCodeClassID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetCustomerNCodeItemID(DALExecuteArgs args, t_nDesc NCodeName, t_ID NCodeClassID)
        {
            // Returns whole BDNCode rows whose name and class match exactly. Insert does not check
            // names for duplicates, so the table can hold zero, one or several rows, and the
            // caller must handle each case.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeName", NCodeName));
            parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            sql = @"
select * from dbo.BDNCode
where   NCodeName=@NCodeName        and
        NCodeClassID=@NCodeClassID
";
            // SQL Server's = ignores trailing spaces in strings, so a name differing only by
            // trailing blanks still matches.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }


        /// <summary>
        /// 根据客户经营代表ItemID自动添加数据权限(新增客户)
        /// </summary>
        /// <param name="PermissionCustomerID">客户数据权限表ID</param>
        /// <param name="UserID">源用户ID</param>
        /// <param name="NCodeItemID">客户ItemID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DealAutoAddCustomerRight(DALExecuteArgs args, t_ID UserID, t_BigID PermissionCustomerID, t_BigID NCodeItemID)
        {
            // Adds the customer to the permission list PermissionCustomerID, at most once.
            TSDbParameterCollection parameters = null;
            string sql = null;         // SQL 命令字符串
             
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("UserID", UserID));

            parameters.Add(new TSDbParameter("PermissionCustomerID", PermissionCustomerID));
            parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            // The insert selects from BDCustomer, so an ID that is not a customer adds nothing.
            // The not-in subquery skips customers already in the list, so a repeated call does not
            // add a second row. Only the insert runs; the query below it is commented out.
            sql = @"
--将新添的客户保存于客户数据权限设置的所有客户清单中
--鉴于“根据客户创建人匹配对应用户的所有客户清单中”操作权限，新添的客户自动进入所有客户清单中 

               insert dbo.SBPermissionCustomerRight(CustomerNCodeID, PermissionCustomerID)
               select c.NCodeItemID,@PermissionCustomerID
                from dbo.BDCustomer c   
                where c.NCodeItemID not in (select CustomerNCodeID
                                            from dbo.SBPermissionCustomerRight r
                                            where PermissionCustomerID = @PermissionCustomerID) and
                        c.NCodeItemID = @NCodeItemID

--显示客户数据权限设置数据
               -- select c.NCodeItemID as CustomerNCodeID,c.NCode as CustomerNCode,c.NCodeName as CustomerNCodeName,
               --     nr.NCodeItemID as RegionNCodeID,nr.NCodeName as RegionNCodeName,
               --     bde.NCodeItemID as CustomerEmpNCodeID,bde.NCodeName as CustomerEmpNCodeName,
               --     be.NCodeItemID as MakeBillEmpNCodeID,be.NCodeName as MakeBillEmpNCodeName
               -- from BDCustomer c
	           --     left outer join dbo.BDNCode nt on
		       --         c.CustomerTypeNCodeID = nt.NCodeItemID
	           --     left outer join dbo.BDNCode nr on
		       --         c.RegionNCodeID = nr.NCodeItemID
	           --     left outer join dbo.BDEmployee bde on
		        --        c.CustomerEmpNCodeID = bde.NCodeItemID
	           --     left outer join dbo.BDNCode ced on
		        --            bde.DepartmentNCodeID =  ced.NCodeItemID
	          --      left outer join dbo.BDNCode gcd on
		       --         c.GatherCondNCodeID =  gcd.NCodeItemID
	          --      left outer join dbo.EXCustomerExtend ex on
		      --          c.NCodeItemID = ex.CustomerNCodeID
	          --      left outer join dbo.BDEmployee be on
		     --           c.MakeBillEmpNCodeID = be.NCodeItemID
             --   where	
	          --      ( nt.NCodeClassID = 1017 or nt.NCodeClassID is null )	and	-- 客户类型
	          --      ( nr.NCodeClassID = 1005 or nr.NCodeClassID is null )	and	-- 客户区域
	           --     ( ced.NCodeClassID = 1 or ced.NCodeClassID is null ) and
               --     c.NCodeItemID not in (  select CustomerNCodeID 
                --                            from SBPermissionCustomerRight r
                 --                               inner join SBPermissionCustomer c on
                 --                                   c.PermissionCustomerID = r.PermissionCustomerID
                  --                          where c.UserID = @UserID)
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }
        #endregion



        /// <summary>
        /// 获取客户资料By 客民编号
        /// </summary>
        /// <param name="SerialCode"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable DALBDCustomer_GetBySerialCode(
            DALExecuteArgs args,
            t_nDesc SerialCode
            )
        {
            // Returns the ID, the customer specialist's ID and name, the dispatch address and the
            // address of each customer whose SerialCode matches.
            TSDbParameterCollection parameters = null;
            string sql = (null);
             
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SerialCode", SerialCode));
            
            // The left join keeps customers that have no BDEmployee match, with
            // CustomerEmpNCodeName NULL. SerialCode is not unique in the shown code, so several
            // rows can come back.
            sql = @"
select 
c.NCodeItemID as CustomerNCodeID,c.CustomerEmpNCodeID,
e.NCodeName as CustomerEmpNCodeName, c.DispatchAddress, c.Address
from BDCustomer c
left join BDEmployee e on
	c.CustomerEmpNCodeID=e.NCodeItemID
where SerialCode = @SerialCode
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }


        #region 客户订单信用额度相关

        /// <summary>
        /// 保存客户订单信用额度
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <param name="IsUseOrderCredit"></param>
        /// <param name="OrderCreditAmount"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALBDCustomer_SaveOrderCredit(
            DALExecuteArgs args,
            t_BigID NCodeItemID,
            t_Bool IsUseOrderCredit, /*是否启用信用额度*/
            t_Amount OrderCreditAmount /*订单信用额度*/
            )
        {
            // Stores the on/off switch and the new credit amount, and shifts the remaining credit
            // by the change in amount so that credit already used stays counted.
            TSDbParameterCollection parameters = (null);
            string sql = null;
             
            parameters  = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID",NCodeItemID));
            parameters.Add(new TSDbParameter("IsUseOrderCredit",IsUseOrderCredit));
            parameters.Add(new TSDbParameter("OrderCreditAmount",OrderCreditAmount));

            // The old amount is read first, with NULL treated as 0, because the update overwrites
            // it. Example: old amount 100, remaining 30, new amount 200; remaining becomes 30 +
            // (200 - 100) = 130. Lowering the amount to 50 instead gives 30 - 50 = -20, and
            // nothing here stops a negative result.
            sql = @"
declare @OrderCreditAmount_Old t_Amount

select @OrderCreditAmount_Old = isnull( OrderCreditAmount, 0 )
from  dbo.BDCustomer
where  NCodeItemID = @NCodeItemID

Update dbo.BDCustomer
set IsUseOrderCredit = @IsUseOrderCredit,   /*是否启用信用额度*/
    OrderCreditAmount = @OrderCreditAmount,/*订单信用额度*/
    OrderCreditAmountRemain = isnull(OrderCreditAmountRemain, 0) + (@OrderCreditAmount - @OrderCreditAmount_Old )  /*订单信用额度余额 + (订单信用额度增长值)ps:第1次订单信用额度100,后修改订单信用额度200,则 订单信用额度余额 需要再加上两次的增值增100*/
where NCodeItemID = @NCodeItemID
";
            // The update is sent through ExecuteQueryUnCommitted; its return value is ignored.
            DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }



        /// <summary>
        /// 订单使用信用额度时(更新客户已用额度,剩余额度)
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <param name="IncomeType"></param>
        /// <param name="Amount"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALBDCustomer_UpdateOrderCreditUsed(
            DALExecuteArgs args,
            t_BigID NCodeItemID,
            t_ID IncomeType,/*类型 1确认为操作 -1反确认为操作*/
            t_Amount Amount /*金额*/
            )
        {
            // Moves Amount between used and remaining credit in one update. IncomeType 1 charges
            // the amount and -1 returns it.
            TSDbParameterCollection parameters = (null);
            string sql = null;

            parameters  = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID",NCodeItemID));
            parameters.Add(new TSDbParameter("IncomeType",IncomeType));
            parameters.Add(new TSDbParameter("Amount",Amount));

            // Example: used 300, remaining 700, Amount 50. IncomeType 1 gives used 350 and
            // remaining 650; -1 gives 250 and 750. The total used + remaining stays the same, with
            // NULL counted as 0. Any other IncomeType scales the change, so 2 would charge 100.
            sql = @"
Update dbo.BDCustomer
set OrderCreditAmountUsed = isnull(OrderCreditAmountUsed,0) + @IncomeType * @Amount,
    OrderCreditAmountRemain = isnull(OrderCreditAmountRemain,0) - @IncomeType * @Amount
where NCodeItemID = @NCodeItemID
";
            DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }


        /// <summary>
        /// 根据客户获取订单信用额度及剩余额度数据
        /// </summary>
        /// <param name="NCodeItemID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable DALBDCustomer_GetCustomerOrderCreditInfo(
            DALExecuteArgs args,
            t_BigID NCodeItemID
            )
        {
            // Returns the switch and the remaining credit for one customer, with NULL read as 0.
            // An unknown ID gives an empty table rather than zeros.
            TSDbParameterCollection parameters = (null);
            string sql = (null);

            parameters  = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID",NCodeItemID));

            // This reads only the stored remaining amount. It does not recompute anything from
            // invoices, which DALBDCustomer_ResetInvoiceOrderCreditAmount does.
            sql = @"
select  isnull(c.IsUseOrderCredit, 0) as IsUseOrderCredit , 
    isnull(c.OrderCreditAmountRemain, 0) as OrderCreditAmountRemain
from dbo.BDCustomer c
where NCodeItemID = @NCodeItemID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }


        /// <summary>
        /// 通过客户计算订单已用额度
        /// </summary>
        /// <param name="OrderCreditAmountUsed"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALBDCustomer_GetOrderCreditAmountUsedByCustomer(
            DALExecuteArgs args,
            t_BigID NCodeItemID,
            out t_Amount OrderCreditAmountUsed
            )
        {
            TSDbParameterCollection parameters = (null);
            string sql = (null);
            DataTable dtResult = null;
            // Decimal sums from the single result row, used only to compute the difference.
            decimal OriginalInvoiceAmount = 0,OriginalReceivedAmount = 0;

            OrderCreditAmountUsed = default(t_Amount);
            // The out value starts at its default and is then passed to IsNullToZero before the
            // query. If no invoice qualifies, that value is what the caller gets.
            OrderCreditAmountUsed.IsNullToZero();

            parameters  = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeItemID",NCodeItemID));

            // An invoice counts only if InvoiceHeaderType (NULL treated as 0) is 1,
            // GatheringStatus <> 2, BillVersionDone = 1, ApproveStatus = 2 and IsCanceled <> 1. A
            // NULL GatheringStatus or IsCanceled fails its <> test and drops the row. The query
            // filters on one customer and groups by customer, so it returns at most one row.
            // Unlike the reset method, it ignores the TSMaterialVerifyOrderCreditAmountTime
            // setting and IsAllowOutStock.
            sql = @"
select 
    sum(OriginalReceivedAmount) as OriginalReceivedAmount, 
    sum(OriginalInvoiceAmount) as OriginalInvoiceAmount, 
    CustomerNCodeID 
from 
    SMInvoiceHeader 
where 
    isnull(InvoiceHeaderType,0) = 1 and CustomerNCodeID = @NCodeItemID and GatheringStatus <> 2 and BillVersionDone = 1 and ApproveStatus = 2 and IsCanceled <> 1 
group by 
CustomerNCodeID";

            dtResult = (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,parameters);
            // An empty result means no qualifying invoices. The method returns with the out value
            // left as set before the query.
            if (dtResult.Rows.Count <= 0)
            {
                return;
            }
            else
            {
                DataRow objResult = dtResult.Rows[0];
                OriginalReceivedAmount = Convert.ToDecimal(objResult["OriginalReceivedAmount"]);
                OriginalInvoiceAmount = Convert.ToDecimal(objResult["OriginalInvoiceAmount"]);

                // Example: invoices total 1000 and receipts 400, so credit used is 600.
                // Overpayment gives a negative value (receipts 1200 give -200).
                OrderCreditAmountUsed.SetValueWithObject(OriginalInvoiceAmount - OriginalReceivedAmount);  /*订单已用额度 = 订单总金额(发票未税金额) - 收款金额(收款额)*/
            }
        }


        /// <summary>
        /// 重置订单额度(默认启用信用额度的客户)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALBDCustomer_ResetInvoiceOrderCreditAmount(DALExecuteArgs args)
        {
            // Recomputes used and remaining credit for every customer whose IsUseOrderCredit is 1,
            // in one batch with no parameters.
            TSDbParameterCollection parameters = null;
            string sql = null;

            parameters = new TSDbParameterCollection();

            // The setting is read from SBConfigValue. Only when that finds no row is it read from
            // SBConfig.DefaultValue. @@rowcount must be tested right after the first select,
            // before any other statement resets it.
            sql = @"
-- 0确认时占用已用额度、1允许发货时占用已用额度
Declare @TSMaterialVerifyOrderCreditAmountTime t_nDesc

select	@TSMaterialVerifyOrderCreditAmountTime = ConfigValue
from	dbo.SBConfigValue
where	ConfigKey = 'TSMaterialVerifyOrderCreditAmountTime'

if	@@rowcount = 0
begin
	select	@TSMaterialVerifyOrderCreditAmountTime = DefaultValue
	from	dbo.SBConfig
	where	ConfigKey = 'TSMaterialVerifyOrderCreditAmountTime'
end

select 
    sum(sm.OriginalReceivedAmount) as OriginalReceivedAmount, 
    sum(sm.OriginalInvoiceAmount) as OriginalInvoiceAmount, 
    sm.CustomerNCodeID 
    into #tempResult 
from 
    SMInvoiceHeader sm 
inner join 
    BDCustomer bc on sm.CustomerNCodeID = bc.NCodeItemID
where 
    isnull(sm.InvoiceHeaderType,0) = 1 and sm.GatheringStatus <> 2 and isnull(bc.IsUseOrderCredit,0) = 1 and 
    sm.BillVersionDone = 1 and sm.ApproveStatus = 2 and sm.IsCanceled <> 1 and 
    ( isnull(@TSMaterialVerifyOrderCreditAmountTime, '0') = '0' or 
    ( isnull(@TSMaterialVerifyOrderCreditAmountTime, '0') = '1' and sm.IsAllowOutStock = 1 ))
group by 
    CustomerNCodeID

Update bc 
set 
    OrderCreditAmountUsed = isnull(sm.OriginalInvoiceAmount,0) - isnull(sm.OriginalReceivedAmount,0),                                                 /*订单已用额度*/
    OrderCreditAmountRemain = isnull(bc.OrderCreditAmount, 0) - (isnull(sm.OriginalInvoiceAmount,0) - isnull(sm.OriginalReceivedAmount,0))       
    /*OrderCreditAmountRemain(订单信用额度余额) = 订单信用额度 - 订单已用额度*/
from dbo.BDCustomer bc 
    left join #tempResult sm on bc.NCodeItemID = sm.CustomerNCodeID 
where isnull(bc.IsUseOrderCredit,0) = 1 

";
            // Mode '0' or NULL counts every qualifying invoice; '1' counts only those with
            // IsAllowOutStock = 1. Any other value matches no invoice, so used becomes 0. The left
            // join means a credit-enabled customer with no qualifying invoice also gets used 0 and
            // remaining equal to its full amount. Example: amount 5000, invoices 1200, receipts
            // 200; used becomes 1000 and remaining 4000.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        #endregion
    }
}
