using System.Collections.Generic;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// WPFormula 
    /// </summary>
    public partial interface IBLLWPFormula : IBLLBase
    {
        /// <summary>
        /// WPFormula_GetCalParm
        /// </summary>
        void WPFormula_GetCalParm(DALExecuteArgs args, t_BigID FormulaID, t_BigDesc FormulaIDStr, t_BigID AutoID, t_Status FormulaParmType, t_Status FormulaParmInitType, out t_Table FormulaParm);
        /// <summary>
        /// 参数改变触发重算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMParmCodeStr">参数列</param>
        /// <param name="BOMDoorParmValueStr">参数列值</param>
        /// <param name="BOMDoorParmDBType">传入参数类型1是双精度浮点，2是浮点型</param>
        /// <param name="FormulaCodes">返回公式ID</param>
        /// <param name="FormulaCodeValues">返回结果集</param>
        void WPFormula_CalTempByChangeParm(DALExecuteArgs args, t_Table Formula, t_nText BOMParmCodeStr, t_nText BOMDoorParmValueStr, t_nText BOMDoorParmDBType, out t_nText FormulaCodes, out t_nText FormulaCodeValues);
        /// <summary>
        /// 生成单个公式
        /// </summary>
        /// <param name="GenerateSQL">产生公式SQL语句</param>
        /// <param name="FormulaID">公式ID </param>
        /// <param name="lstRelateParm">用到的参数编码</param>
        void WPFormula_GetFormula(DALExecuteArgs args, t_BigID FormulaID, ref t_nText GenerateSQL, List<string> listFixationParmCode, List<string> lisCodeCal, out List<string> lstRelateParm, string strParmCode);
      
    }
}
