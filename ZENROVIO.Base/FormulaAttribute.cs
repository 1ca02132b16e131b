using System;
using System.Data;
using System.Text;

namespace ZENROVIO.Base.Common.Attribute
{
    /// <summary>The formula-text helpers BLLWPFormula calls (obfuscated f1.cwb/cwf; TransFormula and BuildBOMParmSQL
    /// in its other pieces): turning a formula part into SQL and building the CASE text of parameter conditions.
    /// Their rules are in no file.</summary>
    public static class FormulaAttribute
    {
        public static string cwb(string formulaCode, string partName, string formula)
        {
            throw new NotSupportedException("The formula translation rule is not available.");
        }

        public static StringBuilder cwf(DataTable parmConditions, object parmCode, object doorParmDBType, string elseValueFormula)
        {
            throw new NotSupportedException("The parameter-condition SQL rule is not available.");
        }
    }
}
