// BLLWPFormula.WPFormula_Get, which BLLWPFormulaSingleCondition, BLLWPFormulaMoreCondition and
// BLLWPFormulaMoreVariableDetail call: the only piece that holds it, src/BLLWPFormula.9.cs, is another code
// generation still pending. This is the same pass-through to the DAL; when .9 comes into the build, drop this file.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula
    {
        /// <summary>取得一資料明細 (the formula's row).</summary>
        public DataTable WPFormula_Get(DALExecuteArgs dalArg, t_BigID FormulaID)
        {
            return idal.WPFormula_Get(dalArg, FormulaID);
        }
    }
}
