using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALBD
{
	/// <summary>
	/// Contract for the coding rule header of a document class, holding its flags for user editing,
	/// automatic numbering, repeat allowance and add and create types. Insert returns the new
	/// header number through an out parameter, and that number is what rule lines store as
	/// BillCodingRuleHeaderNo. UpdateBillCoding takes BillCodingID and BillMaxID by ref, so the
	/// caller must pass values it has already read, for example from GetMaxIndex, and then use the
	/// values returned after the call rather than the ones it passed in.
	/// </summary>
	public interface IDALBDBillCodingRuleHeader
	{
		/// <summary>
		/// 新增单据编码创建规则表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCodingRuleHeaderNo">销售单编码创建规则表头No</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="AllowUserEditBillCoding">允许用户编辑销售编码</param>
		/// <param name="UseBillCodingRule">使用编码规则自动生成编码</param>
		/// <param name="BillNoAddType">单据编码添加方式</param>
		/// <param name="CodingDescription">单据编码描述</param>
		/// <param name="CodingCreateType">编码创建方式</param>
		/// <param name="AllowRepeat">允许重复</param>
		void Insert(DALExecuteArgs args, out t_BigID BillCodingRuleHeaderNo, t_BigID BDBillClassID, t_Bool AllowUserEditBillCoding, t_Bool UseBillCodingRule, t_Status BillNoAddType, t_nDesc CodingDescription, t_Status CodingCreateType, t_Bool AllowRepeat);
		/// <summary>
		/// 修改单据编码创建规则表头
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCodingRuleHeaderNo">销售单编码创建规则表头No</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="AllowUserEditBillCoding">允许用户编辑销售编码</param>
		/// <param name="UseBillCodingRule">使用编码规则自动生成编码</param>
		/// <param name="BillNoAddType">单据编码添加方式</param>
		/// <param name="CodingDescription">单据编码描述</param>
		/// <param name="CodingCreateType">编码创建方式</param>
		/// <param name="AllowRepeat">允许重复</param>
		void Update(DALExecuteArgs args, t_BigID BillCodingRuleHeaderNo, t_BigID BDBillClassID, t_Bool AllowUserEditBillCoding, t_Bool UseBillCodingRule, t_Status BillNoAddType, t_nDesc CodingDescription, t_Status CodingCreateType, t_Bool AllowRepeat);
		/// <summary>
		/// 保存销售单编码
		/// </summary>
		/// <param name="args">执行数据库命令参数</param>
		/// <param name="BillCodingID">最大单据引用源ID</param>
		/// <param name="BDBillClassID">单据分类ID</param>
		/// <param name="BillMaxID">当前单据编码</param>
		void UpdateBillCoding(DALExecuteArgs args, ref t_BigID BillCodingID, t_BigID BDBillClassID, ref t_ID BillMaxID);
	}
}
