namespace ZENROVIO.IDALWP
{
    using System.Data;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 公式计算Common数据操作层接口
    /// </summary>
    public interface IDALWPFormulaCal
    {
        /// <summary>
        /// 公式计算InsertUpdate
        /// </summary>
        /// <param name="BOMHeaderID">BOM表头ID</param>
        /// <param name="FormulaID">公式ID</param>
        /// <param name="FormulaValue">公式计算值</param>
        void WPFormulaValue_InsertUpdate(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID FormulaID, t_Formula FormulaValue);
        /// <summary>
        /// 公式计算Del
        /// </summary>
        /// <param name="BOMHeaderID">BOM表头ID</param>
        void WPFormulaValue_Clear(DALExecuteArgs args, t_BigID BOMHeaderID);

        /// <summary>
        /// The table that FormulaParmTypeRefID points to depends on FormulaParmType, so always pass
        /// the matching pair.
        /// </summary>
        DataTable GetFormulaParmTypeRef(DALExecuteArgs args, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType);
    }
}
