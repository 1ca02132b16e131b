using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
	/// <summary>
	/// 调价单-配置方法详情单
	/// </summary>
	public interface IDALMMAdjustPriceBOMDoorDetail
	{
		#region 增删改查

		/// <summary>
		/// 增加
        /// <param name="args">执行SQL所需基础参数</param>
        /// <param name="ConditionFormula">条件公式=》条件（6-3）WHERE</param>
        ///        <param name="ValueFormula">值=》条件（6-3）THEN</param> 
        ///        <param name="ProjectID">项目Id=》项目GUID</param>
		void Insert(DALExecuteArgs args,out t_BigID BOMDoorFormulaDetailID,
		t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, 
		t_nDesc ValueFormula, t_BigID ProjectID,t_ID RowIndex);
		
		/// <summary>
		/// 修改
        /// <param name="args">执行SQL所需基础参数</param>
        ///        <param name="BOMDoorFormulaDetailID">GUID=》门型公式详情表key字段</param>
        ///        <param name="BOMDoorFormulaID">门型公式表ID=》门型公式表ID</param> 
        ///        <param name="ConditionFormula">条件公式=》条件（6-3）WHERE</param> 
        ///        <param name="ValueFormula">值=》条件（6-3）THEN</param> 
        ///        <param name="ProjectID">项目Id=》项目GUID</param> 
        ///        <param name="RowIndex"></param>
		void Update(DALExecuteArgs args,t_BigID BOMDoorFormulaDetailID, 
		t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, 
		t_nDesc ValueFormula, t_BigID ProjectID,t_ID RowIndex);
		
		/// <summary>
		/// 删除
        /// <param name="args">执行SQL所需基础参数</param>
        /// <param name="BOMDoorFormulaDetailID">GUID=》门型公式详情表key字段</param>
		void Delete(DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID);
		
		#endregion 增删改查
	}
}
