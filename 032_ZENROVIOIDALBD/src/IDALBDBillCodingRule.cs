using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALBD
{
	public interface IDALBDBillCodingRule
	{
		/// <summary>
		/// 新增销售单编码创建规则
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCodingRuleID">销售单编码创建规则ID</param>
		/// <param name="CodingLevel">编码级别</param>
		/// <param name="ItemSourceID">编码项目来源ID</param>
		/// <param name="CodingFormat">编码格式</param>
		/// <param name="CodingLength">编码长度</param>
		/// <param name="FillInSymbol">填充符号</param>
		/// <param name="ReplaceSymbol">替换符号</param>
		/// <param name="BillCodingRuleHeaderNo">销售单编码创建规则表头No</param>
		void Insert(DALExecuteArgs args, out t_BigID BillCodingRuleID, t_BigID BDBillClassID, t_ID CodingLevel, t_BigID ItemSourceID, t_nDesc CodingFormat, t_Qty CodingLength, t_nDesc FillInSymbol, t_nDesc ReplaceSymbol, t_BigID BillCodingRuleHeaderNo);
		/// <summary>
		/// 修改销售单编码创建规则
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCodingRuleID">销售单编码创建规则ID</param>
		/// <param name="CodingLevel">编码级别</param>
		/// <param name="ItemSourceID">编码项目来源ID</param>
		/// <param name="CodingFormat">编码格式</param>
		/// <param name="CodingLength">编码长度</param>
		/// <param name="FillInSymbol">填充符号</param>
		/// <param name="ReplaceSymbol">替换符号</param>
		/// <param name="BillCodingRuleHeaderNo">销售单编码创建规则表头No</param>
		void Update(DALExecuteArgs args, t_BigID BillCodingRuleID, t_BigID BDBillClassID, t_ID CodingLevel, t_BigID ItemSourceID, t_nDesc CodingFormat, t_Qty CodingLength, t_nDesc FillInSymbol, t_nDesc ReplaceSymbol, t_BigID BillCodingRuleHeaderNo);
		/// <summary>
		/// 删除销售单编码创建规则
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCodingRuleID">销售单编码创建规则ID</param>
		void Delete(DALExecuteArgs args, t_BigID BillCodingRuleID);
		/// <summary>
		/// 根据条件取规则
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable BDBillCodingRule_Get(DALExecuteArgs args, t_BigID BDBillClassID);
		/// <summary>
		/// 获取当前最大单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillDate">实际数据日期</param>
		/// <param name="BillCodingID">最大单据引用源ID</param>
		/// <param name="IsAutoAdd">是否循环使用</param>
		/// <param name="BillMaxID">当前编码最大值</param>
		void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, t_DTSmall BillDate, out t_BigID BillCodingID, t_Bool IsAutoAdd, out t_ID BillMaxID);
		/// <summary>
		/// 销售单编码规则表头查询
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <returns>销售单编码规则表头数据集</returns>
		DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, t_BigID BDBillClassID);
		/// <summary>
		/// 获取基础单据编码规则表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBillCodingRuleHeaderFew(DALExecuteArgs args, t_BigID BDBillClassID);
		/// <summary>
		/// 获取销售单分类编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBillClassID(DALExecuteArgs args, t_BigID BDBillClassID);
		/// <summary>
		/// 销售单编码分类
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBillClassIDFew(DALExecuteArgs args, t_BigID BDBillClassID);
		/// <summary>
		/// 取编码项目来源
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDCodingItemSource(DALExecuteArgs args, t_BigID BDBillClassID);
		/// <summary>
		/// 根据选取项从指定单据中获取值
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="PKey">主键名称</param>
		/// <param name="PKeyValue">单据编码ID</param>
		/// <param name="SelectTarget">选择项名称</param>
		DataTable GetValueFromSelectTarget(DALExecuteArgs args, t_Desc PKey, t_BigID PKeyValue, t_Desc SelectTarget);
		/// <summary>
		/// 单据明细单据编码是否已存在
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="InvoiceDetailID">单据明细编码</param>
		/// <param name="BillCoding">单据编码</param>
		bool VerifyDetailCodingExists(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCoding);
		/// <summary>
		/// 更新单据明细单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="InvoiceDetailID">单据明细编码</param>
		/// <param name="BillCoding">单据编码</param>
		void UpdateDetailCoding(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCoding);
		/// <summary>
		/// 单据编码是否已存在...
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码ID</param>
		/// <param name="BillCoding">单据编码</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		bool VerifyBillCodingExists(DALExecuteArgs args, t_BigID BDBillNo, t_Desc BillCoding, t_BigID BDBillClassID);
		/// <summary>
		/// 更新单据单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillNo">单据编码</param>
		/// <param name="BillCoding">单据编码</param>
		void UpdateBillCoding(DALExecuteArgs args, t_BigID BDBillNo, t_Desc BillCoding);
		/// <summary>
		/// 取特定单据规则编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SpecRuleName">取单据规则编码的名称,格示'BDOrder$SaleOutStock'</param>
		/// <returns>返回一个只有一个单据编码值的数据集</returns>
		DataTable GetSpecBillCoding(DALExecuteArgs args, t_Desc SpecRuleName);
		/// <summary>
		/// 通用生成单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		void BuildSpecBillCoding(DALExecuteArgs args, t_Object OBJBillInfo, t_nText SpecRuleSQL, out t_Desc BillCoding);
		/// <summary>
		/// 取单据的相关配置（暂时只有销售单用到了）
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID，在表t_BDBillClass里设置</param>
		/// <param name="BillHeaderTypeFieldName">当前单据的单据类型名称</param>
		/// <param name="BillCodingFont">单据编码显示</param>
		/// <param name="BillHeaderTable">当前单据主要表名信息(带t_前缀）</param>
		void GetBDBillClassConfig(DALExecuteArgs args, t_ID BDBillClassID, ref t_nDesc PKey, ref t_nDesc SelectTarget, ref t_Desc BillHeaderTypeFieldName, ref t_nDesc BillCodingFont, ref t_nDesc BillHeaderTable);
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
		bool VerifyBillCodingExists_New(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding, t_nDesc TableName, t_Desc TableKeyName, t_Desc BillHeaderTypeFieldName, t_ID BDBillClassID);
		/// <summary>
		/// 特定单据规则是否存在
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="SpecRuleName">特定单据规则名称</param>
		bool ExistsSpecRule(DALExecuteArgs args, t_Desc SpecRuleName);
	}
}
