using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮预算公式维护数据库接口
    /// </summary>
    public interface IDALWPProgramFormula
    {
        /// <summary>
        /// 预算公式插入
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ProgramFormulaID, t_BigID ProgramID, t_nCode FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, 
            t_Status FormulaType, t_nText FormulaSQL, t_nDesc Description);

        /// <summary>
        /// 预算公式更新
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ProgramFormulaID, t_BigID ProgramID, t_nCode FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, 
            t_Status FormulaType, t_nText FormulaSQL, t_nDesc Description);

        /// <summary>
        /// 预算公式删除
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID ProgramFormulaID);

        /// <summary>
        /// 公式编号与方案的Check
        /// </summary>
        void CheckFormulaCode(DALExecuteArgs args, t_BigID ProgramFormulaID, t_BigID ProgramID, t_nCode FormulaCode);
    }
}
