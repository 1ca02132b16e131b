using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Collections.Generic;
namespace ZENROVIO.IBLLMM
{
    /// <summary>  标准料制车间计算：公式-参数除去BOM的无用参数 </summary>
    public interface IBLLMakeDoorParmFormula
    {
        #region 计算公式-参数除去BOM的无用参数
        /// <summary> 计算公式-参数除去BOM的无用参数 </summary>
        void MakeDoorParmFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Bool IsGenByBOMDoor);
        #endregion

        #region 公式相关字段获取参数
        /// <summary> 公式相关字段获取参数 </summary>
        List<string> GetFormulaRelateParm(string strCode, string strFormula, out string strFormulaInSP, List<string> lstParms, List<string> lstFormulaCode);
        #endregion

    }
}
