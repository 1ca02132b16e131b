using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWebOrder
{
    /// <summary>
    /// Read-only queries behind door parameter limits, hardware code ranges and formula expansion.
    /// Every member takes the call context in DALExecuteArgs and returns rows as a DataTable,
    /// except GetFormulaParmValue, which returns the expanded formula text.
    /// </summary>
    public interface IDALMMBOMDoorParmLimitSet
    {
        /// <summary>
        /// 查询门参数
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetDoorParm(DALExecuteArgs args);

        /// <summary>
        /// 查询五金代码范围
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strNCodeClassIDStr"></param>
        /// <returns></returns>
        DataTable GetParmNCode(DALExecuteArgs args, string strNCodeClassIDStr);

        /// <summary>
        /// 获取五金代码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strTemp"></param>
        /// <returns></returns>
        DataTable GetNCode4Item(DALExecuteArgs args, string strTemp);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetParmLimit(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetRelateLimitData(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetRelateLimitDataCriteria(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetItem4JS(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetItemGroup(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetItemRelate(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetNCode4ItemAll(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetMMBOMDoorParmValue(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetMMBOMDoorParmGoupDetail(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetMMBOMDoorParm(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetBOMDoorParmFormulaAsConstant(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetBOMDoorHeaderFormulaAsConstant(DALExecuteArgs args);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetDoorParmGroupFormulaAsConstant(DALExecuteArgs args);

        /// <summary>
        /// 获得公式展开后的内容
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strCode"></param>
        /// <param name="strFormula"></param>
        /// <param name="lstParms"></param>
        /// <param name="lstParmsValue"></param>
        /// <param name="listFixationDBType"></param>
        /// <param name="CurrentCodeDBType"></param>
        /// <returns></returns>
        string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula,
            List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType, int CurrentCodeDBType);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strDoorParmGroupHeaderIDs"></param>
        /// <returns></returns>
        DataTable GetGroupDetailParm(DALExecuteArgs args, string strDoorParmGroupHeaderIDs);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strBOMDoorHeaderIDs"></param>
        /// <returns></returns>
        DataTable GetBOMDoorParm(DALExecuteArgs args, string strBOMDoorHeaderIDs);

        /// <summary>
        /// 查询产品样板
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetBOMDoorHeader(DALExecuteArgs args);
    }
}
