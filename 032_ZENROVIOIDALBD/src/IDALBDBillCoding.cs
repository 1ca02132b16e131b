using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALBD
{
	/// <summary>
	/// Contract for reading the numbering state of document classes. GetMaxIndex returns the coding
	/// source ID and the current highest index through out parameters and takes IsAutoAdd and
	/// BillDate as inputs, so the result depends on both the flag and the date passed.
	/// GetMaxIndex_New has no date or flag and scopes the lookup by a table name given with its t_
	/// prefix. GetBDBillCodingRuleHeader, GetBDBillCodingRule and the string overload of
	/// GetBDBillClass take a raw where clause, so the caller is responsible for the text of that
	/// filter.
	/// </summary>
	public interface IDALBDBillCoding
	{
		/// <summary>
		/// 获取当前最大单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillCodingID">最大单据引用源ID</param>
		/// <param name="IsAutoAdd">是否循环使用</param>
		/// <param name="BillMaxID">当前编码最大值</param>
		/// <param name="BillDate">实际数据日期</param>
		void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, t_Bool IsAutoAdd, out t_ID BillMaxID, t_DTSmall BillDate);
		/// <summary>
		/// 获取当前最大单据编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillCodingID">最大单据引用源ID</param>
		/// <param name="BillMaxID">当前编码最大值</param>
		/// <param name="InvoiceName">业务单据对应的表名称（带t_前缀)</param>
		void GetMaxIndex_New(DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, out t_ID BillMaxID, t_Desc InvoiceName);
		/// <summary>
		/// 获单据分类单据编码规则表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="where">条件</param>
		/// <returns>单据编码规则表头数据集</returns>
		DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, string where);
		/// <summary>
		/// 获单据单据编码规则
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="where">条件</param>
		/// <returns>单据编码规则数据集</returns>
		DataTable GetBDBillCodingRule(DALExecuteArgs args, string where);
		/// <summary>
		/// 获取单据分类
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="where">过滤条件</param>
		DataTable GetBDBillClass(DALExecuteArgs args, string where);
		/// <summary>
		/// 获取单据分类
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		DataTable GetBDBillClass(DALExecuteArgs args, t_ID BDBillClassID);
	}
}
