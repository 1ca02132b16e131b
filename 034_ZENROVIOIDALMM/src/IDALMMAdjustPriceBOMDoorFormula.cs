using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
	/// <summary>
	/// 调价单-门型公式
	/// </summary>
	public interface IDALMMAdjustPriceBOMDoorFormula
	{
		#region 增删改查

		/// <summary>
		/// 增加
        /// <param name="args">执行SQL所需基础参数</param>
        ///        <param name="ProjectID">项目Id=》UUID</param> 
        ///        <param name="FormulaCode">公式编码=》编码</param> 
        ///        <param name="FormulaName">名称=》名称</param> 
        ///        <param name="FormulaDBType">数据格式=》数据格式</param> 
        ///        <param name="FormulaType">公式类型=》公式类型</param> 
        ///        <param name="FormulaValue">程序其他计算时使用的值，与JSP中的值一致；=》值</param> 
        ///        <param name="FormulaSQL">门型公式改写后的SQL语句=》门型公式改写后的SQL语句</param> 
        ///        <param name="BOMDoorParmID">关联参数key字段=》门型参数ID</param>
		void Insert(DALExecuteArgs args,out t_BigID BOMDoorFormulaID,
		t_BigID ProjectID, t_nCode FormulaCode, t_nDesc FormulaName,
		t_Status FormulaDBType, t_Status FormulaType, 
		t_nDesc FormulaValue, t_Formula FormulaSQL, t_BigID BOMDoorParmID);
		
		/// <summary>
		/// 修改
        /// <param name="args">执行SQL所需基础参数</param>
        ///        <param name="BOMDoorFormulaID">UUID=》门型公式表主键</param> 
        ///        <param name="ProjectID">项目Id=》UUID</param> 
        ///        <param name="FormulaCode">公式编码=》编码</param> 
        ///        <param name="FormulaName">名称=》名称</param> 
        ///        <param name="FormulaDBType">数据格式=》数据格式</param> 
        ///        <param name="FormulaType">公式类型=》公式类型</param> 
        ///        <param name="FormulaValue">程序其他计算时使用的值，与JSP中的值一致；=》值</param> 
        ///        <param name="FormulaSQL">门型公式改写后的SQL语句=》门型公式改写后的SQL语句</param>
		void Update(DALExecuteArgs args,t_BigID BOMDoorFormulaID,
		t_BigID ProjectID, t_nCode FormulaCode, t_nDesc FormulaName,
		t_Status FormulaDBType, t_Status FormulaType, 
		t_nDesc FormulaValue, t_Formula FormulaSQL);
		
		/// <summary>
		/// 删除
        /// <param name="args">执行SQL所需基础参数</param>
        /// <param name="BOMDoorFormulaID">UUID=》门型公式表主键</param>
		void Delete(DALExecuteArgs args, t_BigID BOMDoorFormulaID);

		/// <summary>
		/// 在详情中修改
        /// <param name="args">执行SQL所需基础参数</param>
        ///        <param name="BOMDoorFormulaID">UUID=》门型公式表主键</param> 
        ///        <param name="FormulaCode">公式编码=》编码</param> 
        ///        <param name="FormulaName">名称=》名称</param> 
        ///        <param name="FormulaValue">程序其他计算时使用的值=》值</param> 
        ///        <param name="ProjectID">项目Id=》UUID</param>
		void UpdateInDetail(DALExecuteArgs args, t_BigID BOMDoorFormulaID,
		t_nCode FormulaCode, t_nDesc FormulaName,
		t_nDesc FormulaValue, t_BigID ProjectID);

		/// <summary>
		/// 复制
        /// <param name="args">执行SQL所需基础参数</param>
        ///        <param name="BOMDoorFormulaID">新门型公式表主键</param> 
        ///        <param name="SourceBOMDoorFormulaID">来源门型公式表主键</param> 
        ///        <param name="FormulaCode">公式编码=》编码</param> 
        ///        <param name="FormulaName">名称=》名称</param> 
        ///        <param name="ProjectID">项目Id=》UUID</param>
		void Copy(DALExecuteArgs args, out t_BigID BOMDoorFormulaID,
		t_BigID SourceBOMDoorFormulaID, t_Code FormulaCode,
		t_nDesc FormulaName, t_BigID ProjectID);

		/// <summary>
		/// 修改公式SQL
        /// <param name="args">执行SQL所需基础参数</param>
        ///        <param name="BOMDoorFormulaID">UUID=》门型公式表主键</param> 
        ///        <param name="FormulaSQL">门型公式改写后的SQL语句</param>
		void UpdateSQL(DALExecuteArgs args, t_BigID BOMDoorFormulaID, t_nText FormulaSQL);
		
		#endregion 增删改查
	}
}
