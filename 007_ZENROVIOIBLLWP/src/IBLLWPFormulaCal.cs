using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗公式计算
    /// </summary>
    public interface IBLLWPFormulaCal
    {
        /// <summary>
        /// 针对门窗生成子框/扇/联系梃/扣槽/子框扣槽数据规则的公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="bGetGenerateSQL">是否获取GenerateSQL</param>
        /// <param name="bIsCheckFormula">是否校验公式</param>
        /// <param name="FormulaParmType">表达式类型</param>
        /// <param name="BOMHeaderID">BOMHeaderID</param>
        /// <param name="BOMDoorHeaderID">门窗BOMHeaderID</param>
        /// <param name="ProgramID">项目方案ID</param>
        /// <param name="FormulaParmTypeRefID">该表达式引用的实体ID:比如门窗时是WPWindowHeaderID</param>
        /// <param name="listFixationParmCode">固定已知的参数编码</param>
        /// <param name="listFixationParmValue">固定已知的参数的值</param>
        /// <param name="dtWPFormula">门窗所有公式</param>
        /// <param name="dicCodeAndDBType_WPFormula">整个表达式计算的固定值的编码与类型</param>
        /// <param name="dicCodeAndValue_WPFormula">整个表达式计算的固定值的编码与值</param>
        void NewFormulaCal(DALExecuteArgs args, bool bGetGenerateSQL, bool bIsCheckFormula,
            t_Status FormulaParmType, t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID ProgramID,
            t_BigID FormulaParmTypeRefID, List<int> listFixationDBType, List<string> listFixationParmCode,
            List<string> listFixationParmValue, DataTable dtWPFormula,
            out Dictionary<string, int> dicCodeAndDBType_WPFormula,
            out Dictionary<string, string> dicCodeAndValue_WPFormula);

        /// <summary>
        /// 针对门窗选材规则的公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="bIsCheckFormula">是否校验公式</param>
        /// <param name="BOMHeaderID">BOMHeaderID</param>
        /// <param name="BOMDoorHeaderID">门窗BOMHeaderID</param>
        /// <param name="ProgramID">项目方案ID</param>
        /// <param name="listFixationParmCode">固定已知的参数编码</param>
        /// <param name="listFixationParmValue">固定已知的参数的值</param>
        /// <param name="dtWPFormula">门窗所有材料规则公式</param>
        /// <param name="dicCodeAndDBType_WPFormula">整个表达式计算的固定值的编码与类型</param>
        /// <param name="dicCodeAndValue_WPFormula">整个表达式计算的固定值的编码与值</param>
        void NewFormulaCal_MT(DALExecuteArgs args, bool bIsCheckFormula,
            t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID ProgramID,
            List<int> listFixationDBType, List<string> listFixationParmCode,
            List<string> listFixationParmValue, DataTable dtWPFormula,
            out Dictionary<string, int> dicCodeAndDBType_WPFormula,
            out Dictionary<string, string> dicCodeAndValue_WPFormula);
    }
}
