using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALBD
{
	public interface IDALBDBill
	{
		/// <summary>
		/// 获取销售单表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillNo, t_BigID BDBillClassID);
		/// <summary>
		/// 获取销售单表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillClassID);
		/// <summary>
		/// 获取销售单表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		DataTable GetBDBill(DALExecuteArgs args, t_BigID BDBillNo);
		/// <summary>
		/// 审核销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_Bool TSBillUseApproveMulti);
		/// <summary>
		/// 撤销销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 反关闭销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 录入销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillDate">单据日期</param>
		/// <param name="IsRedBill">是否红单</param>
		/// <param name="OverrideFlowType">单据流向</param>
		void Create(DALExecuteArgs args, t_BigID SessionID, out t_BigID BDBillNo, t_ID BDBillClassID, t_DTSmall BillDate, t_Status IsRedBill, t_ID OverrideFlowType);
		/// <summary>
		/// 删除销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 删除销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		void Delete(DALExecuteArgs args, t_BigID BDBillNo);
		/// <summary>
		/// 提交销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void Submit(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 反审核销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_Bool TSBillUseApproveMulti);
		/// <summary>
		/// 反撤销销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void UnCancel(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 关闭销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 反提交销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		void UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo);
		/// <summary>
		/// 更新销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">用户SessionID</param>
		/// <param name="BDBillNo">单据编码</param>
		/// <param name="BillDate">单据日期</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_DTSmall BillDate, t_ID BDBillClassID);
		/// <summary>
		/// 更新销售单
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		/// <param name="BillCoding">单据编码</param>
		void Update(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding);
		/// <summary>
		/// 保存销售单版本标志
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		void VerifyUpdateStatus(DALExecuteArgs args, t_BigID BDBillNo);
		/// <summary>
		/// 获取销售发票表头信息
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="InvoiceNo">销售发票编码</param>
		DataTable GetInvoiceHeader(DALExecuteArgs args, t_BigID InvoiceNo);
		/// <summary>
		/// 根据BDBillClassID获取销售分类基础信息
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBillClassID(DALExecuteArgs args, t_ID BDBillClassID);
		/// <summary>
		/// 反写来源单据
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillHeaderID">单据编码</param>
		/// <param name="BillDetailID">来源单据编码</param>
		void RefWriteBack(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID, t_BigID BillDetailID);
		/// <summary>
		/// 反审核反写源单据
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillHeaderID">单据编码</param>
		/// <param name="ApproveStatus">单据审核状态</param>
		void RefApprove(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID, t_ID ApproveStatus);
		/// <summary>
		/// 删除明细时做的操作
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillDetailID">单据编码</param>
		void RefDetailDel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillDetailID);
		/// <summary>
		/// 删除单据
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillHeaderID">单据编码</param>
		void RefCancelDel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID);
		/// <summary>
		/// 反撤销反写源单据
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillHeaderID">单据编码</param>
		void RefUnCancel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID);
		/// <summary>
		/// 赋版本号缓存
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		void BillVersion4CM(DALExecuteArgs args, t_BigID BDBillNo);
		/// <summary>
		/// 撤销赋版本号缓存
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		void UnBillVersion4CM(DALExecuteArgs args, t_BigID BDBillNo);
		/// <summary>
		/// 单据审核校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">登录SessionID</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">原料单审核状态</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		/// <param name="BillDate">单据日期</param>
		void Bill_ApproveVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate);
		/// <summary>
		/// 撤销作废单据校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">sessionid</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">审核状态</param>
		/// <param name="IsCompleted">单据关闭标志</param>
		/// <param name="IsCanceled">单据作废标志</param>
		void Bill_CancelVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 反关闭单据校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">登录SessionID</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">原料单审核状态</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		void Bill_CompleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 单据录入校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">sessionid</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillDate">单据日期</param>
		void Bill_CreateVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_DTSmall BillDate);
		/// <summary>
		/// 单据删除校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">sessionid</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">原料单审核状态</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		void Bill_DeleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 单据提交校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">sessionid</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">审核状态</param>
		/// <param name="IsCompleted">单据关闭标志</param>
		/// <param name="IsCanceled">单据作废标志</param>
		void Bill_SubmitVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 反审核单据校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">登录SessionID</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">原料单审核状态</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		/// <param name="BillDate">单据日期</param>
		/// <param name="HeaderPKeyValue">单据编码</param>
		void Bill_UnApproveVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate, t_Desc HeaderPKeyValue);
		/// <summary>
		/// 反撤销作废单据校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">sessionid</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">审核状态</param>
		/// <param name="IsCompleted">单据关闭标志</param>
		/// <param name="IsCanceled">单据作废标志</param>
		void Bill_UnCompleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 反提交单据校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">登录SessionID</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">原料单审核状态</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		void Bill_UnSubmitVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 单据更新校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">sessionid</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillDate">单据日期</param>
		void Bill_UpdateVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_DTSmall BillDate);
		/// <summary>
		/// 更新标志检查
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">登录SessionID</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="BillVersionDone">单据版本标志</param>
		/// <param name="ApproveStatus">原料单审核状态</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		void Bill_VerifyUpdateStatus(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 单据反撤销校验
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SessionID">登录SessionID</param>
		/// <param name="LoginName">登录名称</param>
		/// <param name="IsCompleted">单据关闭状态</param>
		/// <param name="IsCanceled">单据作废状态</param>
		void Bill_UnCancelVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool IsCompleted, t_Bool IsCanceled);
		/// <summary>
		/// 检查单据编码是否被使用...
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码ID</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="TableName">当前单据对应表名（带t_前缀）</param>
		/// <param name="TableKeyName">当前单据编码（带t_前缀）</param>
		/// <param name="BillHeaderTypeFieldName">当前单据的单据类型字段名称</param>
		/// <param name="BDBillClassID">单据类型ID</param>
		void BDBill_CheckCoding(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding, t_nDesc TableName, t_nDesc TableKeyName, t_Desc BillHeaderTypeFieldName, t_ID BDBillClassID);
		/// <summary>
		/// 通用取单据信息（单据类型为字符串时)
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="BDBillClassID">单据类型ID</param>
		/// <param name="TableName">单据的表名</param>
		/// <returns>返回所取单据信息</returns>
		DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName);
		/// <summary>
		/// 通用取单据信息
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="TableKeyNameValue">取单唯一性能名称值</param>
		/// <param name="TableName">取单的数据表名</param>
		/// <param name="TableKeyName">单据编码</param>
		/// <returns>返回所取单据信息</returns>
		DataTable GetBDBill_New(DALExecuteArgs args, t_BigID TableKeyNameValue, t_nDesc TableName, t_Desc TableKeyName);
		/// <summary>
		/// 通用取单据信息(新增加一个这个单据编码名称参数)
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="BDBillClassID">单据类型ID</param>
		/// <param name="TableKeyName">单据编码的字段名</param>
		/// <param name="TableKeyNameValue">单径编码值</param>
		/// <param name="TableName">单据的表名</param>
		/// <returns>返回所取单据信息</returns>
		DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_Desc TableKeyName, t_BigID TableKeyNameValue, t_nDesc TableName);
		/// <summary>
		/// 通用更新单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="TableKeyName">取单唯一性能名称</param>
		/// <param name="TableKeyValue">除当值唯一性的表里当前值</param>
		/// <param name="TableName">更新字段的表名</param>
		/// <param name="ExtBillCodingName">其它单据编码名称</param>
		void UpdateBillCoding_New(DALExecuteArgs args, t_nDesc BillCoding, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName, t_Desc ExtBillCodingName);
		/// <summary>
		/// 赋版本号缓存
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="TableKeyName">取单据唯一性的名称</param>
		/// <param name="TableKeyValue">除当值唯一性的表里当前值</param>
		/// <param name="TableName">保存记录的表名</param>
		void Bill_Version4CM(DALExecuteArgs args, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName);
		/// <summary>
		/// 撤销赋版本号缓存
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="TableKeyName">取单据唯一性的名称</param>
		/// <param name="TableKeyValue">除当值唯一性的表里当前值</param>
		/// <param name="TableName">保存记录的表名</param>
		void Bill_UnVersion4CM(DALExecuteArgs args, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName);
		/// <summary>
		/// 检查单据编码是否被使用
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="BDBillClassID">单据类型</param>
		/// <param name="TableName">保存表名</param>
		bool CheckCoding(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName);
	}
}
