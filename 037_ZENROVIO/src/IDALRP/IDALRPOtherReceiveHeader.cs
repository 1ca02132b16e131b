using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALRP
{
	/// <summary>
	/// 对表 "RPOtherReceiveHeader" 的数据访问类接口
	/// ------------------------------------------------
	/// 创建标识 20130308 从表构架直接生成
	/// 重新生成可能会覆盖本文件的内容
	/// </summary>
    public interface IDALRPOtherReceiveHeader
    {
    
		/// <summary>
		/// 向数据库插入一条记录。
		/// </summary>
		void Insert(DALExecuteArgs args 
			, out t_BigID OtherReceiveNo 
			, t_BigID CustomerNCodeID		// 客户的代码ID
			, t_BigID DepartmentNCodeID		// 部门的代码ID
			, t_BigID MarkUserNCodeID		// 人员的代码ID
			, t_nDesc Description		// 描述
			, t_BigID RefStockBillNo		// 被参考库存单据号码
			, t_Status RefStockBillType		// 被参考库存单据类型
			, t_Status IsRedBill		// 是否红字
			, t_DTSmall BillDate		// 业务日期
			, t_ID BDBillClassID		// 票据类型ID
			, t_nDesc BillCoding		// 票据编码
			, t_BigID SupplierNCodeID		// 供应商的代码ID
			, t_Status RPOtherReceiveUseType		// 其他应收用途类型
			);

		/// <summary>
		/// 更新一条记录（RPOtherReceiveHeader 行记录）。
		/// 如果记录已更改则不执行更新操作。
		/// </summary>
		/// <param name="args"></param>
		void Update(DALExecuteArgs args, t_BigID OtherReceiveNo		// 其他应收单单号
			, t_BigID CustomerNCodeID		// 客户的代码ID
			, t_BigID DepartmentNCodeID		// 部门的代码ID
			, t_BigID MarkUserNCodeID		// 人员的代码ID
			, t_nDesc Description		// 描述
			, t_BigID RefStockBillNo		// 被参考库存单据号码
			, t_Status RefStockBillType		// 被参考库存单据类型
			, t_DTSmall BillDate		// 业务日期
			, t_ID BDBillClassID		// 票据类型ID
			, t_BigID SupplierNCodeID		// 供应商的代码ID
			, t_Status RPOtherReceiveUseType		// 其他应收用途类型
			);
		
		/// <summary>
		/// 删除一条记录（RPOtherReceiveHeader 行记录）。
		/// </summary>
		/// <param name="args"></param>
		void Delete(DALExecuteArgs args, t_BigID OtherReceiveNo		// 其他应收单单号
			);
		
		/// <summary>
		/// 得到应收单明细的数据源
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetRPReceiveDetailByOtherReceiveNo(DALExecuteArgs args, t_BigID OtherReceiveNo);
		/// <summary>
		/// 得到指定OtherReceiveNo记录，用于OR/M加载
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		DataTable GetRPOtherReceiveHeaderByOtherReceiveNo(DALExecuteArgs args, t_BigID OtherReceiveNo);

		#region 草稿/已批准/已配发状态变更动作的实现方法。
		/// <summary>
		/// 提交
		/// </summary>
		void RPOtherReceiveHeader_Submit(DALExecuteArgs args,  t_BigID OtherReceiveNo);
		
		/// <summary>
		/// 批准
		/// </summary>
		void RPOtherReceiveHeader_Approve(DALExecuteArgs args,  t_BigID OtherReceiveNo);
		
		/// <summary>
		/// 收回草稿
		/// </summary>
		void RPOtherReceiveHeader_UnSubmit(DALExecuteArgs args,  t_BigID OtherReceiveNo);
		
		/// <summary>
		/// 收回批准
		/// </summary>
		void RPOtherReceiveHeader_UnApprove(DALExecuteArgs args,  t_BigID OtherReceiveNo);
		#endregion
	}
}
