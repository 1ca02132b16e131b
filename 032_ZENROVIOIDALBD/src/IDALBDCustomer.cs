using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALBD
{
	/// <summary>
	/// 客商表
	/// </summary>
	public interface IDALBDCustomer
	{
		/// <summary>
		/// 插入一条数据记录
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="NCodeClassID">分类ID</param>
		/// <param name="NCode">项目编码</param>
		/// <param name="NCodeName">项目名称</param>
		/// <param name="Description">描述</param>
		/// <param name="ShortName">客商简称</param>
		/// <param name="Address">地址</param>
		/// <param name="RegionNCodeID">辖区</param>
		/// <param name="ContactMan">联系人</param>
		/// <param name="PhoneNumber">办公电话</param>
		/// <param name="FaxNumber">传真机号码</param>
		/// <param name="Postalcode">邮政编码</param>
		/// <param name="PostalAddress">邮寄地址</param>
		/// <param name="DispatchAddress">送货地址</param>
		/// <param name="CustomerEmpNCodeID">客户定义的公司业务员</param>
		/// <param name="MobilePhoneNo">手机号码</param>
		/// <param name="CustomMusterDesc">客户型号描述</param>
		/// <param name="CustomChange">客户变更类型</param>
		/// <param name="CustomChangeType">客户变更类型</param>
		/// <param name="CustomChangeDate">客户变更日期</param>
		/// <param name="CustomSellType">客户品类</param>
		/// <param name="CustomSellBrand">客户品牌</param>
		/// <param name="CustomSellDes">客户是否新客户</param>
		/// <param name="DefaultDiscountRate">默认折扣率</param>
		/// <param name="GuaranteeAmount">担保金额</param>
		/// <param name="MakeBillEmpNCodeID">制单人</param>
		/// <param name="CustomOrderAmountRatePercent">订货量的返利比例</param>
		/// <param name="IsNeedSubscription">是否需要守款预约</param>
		/// <param name="BargainAddress">谈判地点</param>
		/// <param name="BargainPhone">谈判电话</param>
		/// <param name="AllowOutStockByReceived">是否允许按收款额出库</param>
		/// <param name="CustomerBalanceType">客户签订的付款方式</param>
		/// <param name="CreditLevelNCodeID">信用等级</param>
		/// <param name="GroundNCodeID">地面类型</param>
		/// <param name="FreightRouteNCodeID">送货路线</param>
		/// <param name="ProvinceID">省份ID</param>
		/// <param name="CityID">城市ID</param>
		/// <param name="DistrictID">县区ID</param>
		/// <param name="SerialCode">客户平台编码</param>
		void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc, t_nDesc SerialCode);
		/// <summary>
		/// 更新一条数据记录
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="NCodeClassID">分类ID</param>
		/// <param name="NCode">项目编码</param>
		/// <param name="NCodeName">项目名称</param>
		/// <param name="Description">描述</param>
		/// <param name="ShortName">客商简称</param>
		/// <param name="Address">地址</param>
		/// <param name="RegionNCodeID">辖区</param>
		/// <param name="ContactMan">联系人</param>
		/// <param name="PhoneNumber">办公电话</param>
		/// <param name="FaxNumber">传真机号码</param>
		/// <param name="Postalcode">邮政编码</param>
		/// <param name="PostalAddress">邮寄地址</param>
		/// <param name="DispatchAddress">送货地址</param>
		/// <param name="CustomerEmpNCodeID">客户定义的公司业务员</param>
		/// <param name="MobilePhoneNo">手机号码</param>
		/// <param name="CustomMusterDesc">客户型号描述</param>
		/// <param name="CustomChange">客户变更类型</param>
		/// <param name="CustomChangeType">客户变更类型</param>
		/// <param name="CustomChangeDate">客户变更日期</param>
		/// <param name="CustomSellType">客户品类</param>
		/// <param name="CustomSellBrand">客户品牌</param>
		/// <param name="CustomSellDes">客户是否新客户</param>
		/// <param name="DefaultDiscountRate">默认折扣率</param>
		/// <param name="GuaranteeAmount">担保金额</param>
		/// <param name="MakeBillEmpNCodeID">制单人</param>
		/// <param name="CustomOrderAmountRatePercent">订货量的返利比例</param>
		/// <param name="IsNeedSubscription">是否需要守款预约</param>
		/// <param name="BargainAddress">谈判地点</param>
		/// <param name="BargainPhone">谈判电话</param>
		/// <param name="AllowOutStockByReceived">是否允许按收款额出库</param>
		/// <param name="CustomerBalanceType">客户签订的付款方式</param>
		/// <param name="CreditLevelNCodeID">信用等级</param>
		/// <param name="GroundNCodeID">地面类型</param>
		/// <param name="FreightRouteNCodeID">送货路线</param>
		/// <param name="ProvinceID">省份ID</param>
		/// <param name="CityID">城市ID</param>
		/// <param name="DistrictID">县区ID</param>
		/// <param name="SerialCode">客户平台编码</param>
		void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_BigID CustomerEmpNCodeID, t_nDesc MobilePhoneNo, t_nText CustomMusterDesc, t_nDesc CustomChange, t_nDesc CustomChangeType, t_DTSmall CustomChangeDate, t_nDesc CustomSellType, t_nDesc CustomSellBrand, t_nDesc CustomSellDes, t_Float DefaultDiscountRate, t_Amount GuaranteeAmount, t_BigID MakeBillEmpNCodeID, t_Float CustomOrderAmountRatePercent, t_Bool IsNeedSubscription, t_nDesc BargainAddress, t_Desc BargainPhone, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID, t_BigID GroundNCodeID, t_BigID FreightRouteNCodeID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID, t_Float MeterialDiscountRate, t_BigDesc CustomMoreDesc, t_nDesc SerialCode);
		/// <summary>
		/// 删除一条数据记录
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="NCodeClassID">分类ID</param>
		void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID);
		/// <summary>
		/// 更新传真机号码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">客户ID</param>
		/// <param name="FaxNumber">传真机号码</param>
		void UpdateFaxNumber(DALExecuteArgs args, t_BigID NCodeItemID, t_Desc FaxNumber);
		/// <summary>
		/// 插入客商数据记录-生产界面用
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="Address">地址</param>
		/// <param name="CustomSellBrand">客户品牌</param>
		/// <param name="ContactMan">联系人</param>
		/// <param name="PhoneNumber">办公电话</param>
		/// <param name="FaxNumber">传真机号码</param>
		/// <param name="Postalcode">邮政编码</param>
		/// <param name="PostalAddress">邮寄地址</param>
		/// <param name="DispatchAddress">送货地址</param>
		/// <param name="BargainPhone">谈判电话</param>
		/// <param name="BargainAddress">谈判地点</param>
		/// <param name="Description">描述</param>
		/// <param name="IsNeedSubscription">是否需要守款预约</param>
		/// <param name="CustomOrderAmountRatePercent">订货量的返利比例</param>
		/// <param name="AllowOutStockByReceived">是否允许按收款额出库</param>
		/// <param name="CustomerBalanceType">客户签订的付款方式</param>
		/// <param name="CreditLevelNCodeID">信用等级</param>
		void Insert_1(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc Address, t_nDesc CustomSellBrand, t_nDesc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc DispatchAddress, t_Desc BargainPhone, t_nDesc BargainAddress, t_nDesc Description, t_Bool IsNeedSubscription, t_Float CustomOrderAmountRatePercent, t_Bool AllowOutStockByReceived, t_Status CustomerBalanceType, t_BigID CreditLevelNCodeID);
		/// <summary>
		/// 更新所在辖区
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="ProvinceID">省份ID</param>
		/// <param name="CityID">城市ID</param>
		/// <param name="DistrictID">县区ID</param>
		void UpdateArea(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID ProvinceID, t_BigID CityID, t_BigID DistrictID);
		/// <summary>
		/// 根据客户名称和类型获取客户ID
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeName">客户名称</param>
		/// <param name="NCodeClassID">项目编码分类ID</param>
		DataTable GetCustomerNCodeItemID(DALExecuteArgs args, t_nDesc NCodeName, t_ID NCodeClassID);
		/// <summary>
		/// 保存新增客户时，为默认权限客户赋权操作
		/// 遍历默认权限客户集合：为用户赋权，第一条赋权数据执行插入操作后，为赋权字段赋值，赋权字段非空时做更新操作；
		/// </summary>
		/// <param name="args">数据库参数</param>
		/// <param name="UserID">登录用户</param>
		/// <param name="PermissionCustomerID">新增客户ID集</param>
		/// <param name="NCodeItemID">数据集</param>
		void DealAutoAddCustomerRight(DALExecuteArgs args, t_ID UserID, t_BigID PermissionCustomerID, t_BigID NCodeItemID);
		/// <summary>
		/// 通过客户平台编码获取客户ID
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SerialCode">客户平台编码</param>
		DataTable DALBDCustomer_GetBySerialCode(DALExecuteArgs args, t_nDesc SerialCode);
		/// <summary>
		/// 客商档案前台保持订货赊销特殊处理
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="IsUseOrderCredit">是否启用订货赊销</param>
		/// <param name="OrderCreditAmount">订货授信额度</param>
		void DALBDCustomer_SaveOrderCredit(DALExecuteArgs args, t_BigID NCodeItemID, t_Bool IsUseOrderCredit, t_Amount OrderCreditAmount);
		/// <summary>
		/// 订货赊销额使用额度
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="IncomeType">收入/支出类型</param>
		/// <param name="Amount">授信金额</param>
		void DALBDCustomer_UpdateOrderCreditUsed(DALExecuteArgs args, t_BigID NCodeItemID, t_ID IncomeType, t_Amount Amount);
		/// <summary>
		/// 查询客户订货赊销信息
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		DataTable DALBDCustomer_GetCustomerOrderCreditInfo(DALExecuteArgs args, t_BigID NCodeItemID);
		/// <summary>
		/// 查询客户已使用的赊销额
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="NCodeItemID">项目ID</param>
		/// <param name="OrderCreditAmountUsed">已授信金额</param>
		void DALBDCustomer_GetOrderCreditAmountUsedByCustomer(DALExecuteArgs args, t_BigID NCodeItemID, out t_Amount OrderCreditAmountUsed);
		/// <summary>
		/// 重置单据的赊销额使用情况
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		void DALBDCustomer_ResetInvoiceOrderCreditAmount(DALExecuteArgs args);
	}
}
