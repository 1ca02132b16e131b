/*
 * Groups the five tables that make up a formula data source, for item levels, BOM header and
 * detail, and SN and unit formulas, so they can be passed as one object. Each table can be
 * replaced through its property.
 */
using System.Data;

namespace ZalveZa.PageCommon.IArgs
{
    public class TFFormulaDataSourceArgs
    {
        private DataTable _DTItemLevel;
        private DataTable _DTBOMHeader;
        private DataTable _DTBOMDetail;
        private DataTable _DTSNFormula;
        private DataTable _DTUnitFormula;

        public DataTable DTItemLevel { get { return _DTItemLevel; } set { _DTItemLevel = value; } }

        public DataTable DTBOMHeader { get { return _DTBOMHeader; } set { _DTBOMHeader = value; } }

        public DataTable DTBOMDetail { get { return _DTBOMDetail; } set { _DTBOMDetail = value; } }

        public DataTable DTSNFormula { get { return _DTSNFormula; } set { _DTSNFormula = value; } }

        public DataTable DTUnitFormula { get { return _DTUnitFormula; } set { _DTUnitFormula = value; } }

        /// <summary>
        /// The unit-formula table comes before the SN-formula table here, the reverse of the field
        /// and property order. Positional callers must pass them in this order, or the two tables
        /// swap.
        /// </summary>
        public TFFormulaDataSourceArgs(DataTable dtItemLevel, DataTable dtBOMHeader, DataTable dtBOMDetail, DataTable dtUnitFormula, DataTable dtSNFormula)
        {
            _DTItemLevel = dtItemLevel;
            _DTBOMHeader = dtBOMHeader;
            _DTBOMDetail = dtBOMDetail;
            _DTUnitFormula = dtUnitFormula;
            _DTSNFormula = dtSNFormula;
        }
    }
}
