/*
 * Queries calculation formulas by copying the door header id into the stored-procedure parameter
 * row and filtering on formula type when the page supplies one.
 */
using System.Data;
using System.Globalization;
using ZalveZa.Presentation;


namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 计算公式查询类
    /// </summary>
    public class SMPieceFormula_Query : PresentationQuery
    {
        public SMPieceFormula_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Round-trips the text through long with invariant culture, so "-7" stays "-7" and
        /// non-numeric text throws.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        protected override System.Data.DataTable MakeListPageBySPParmTable()
        {
            System.Data.DataTable dt;
            dt = base.MakeListPageBySPParmTable();

            // Only the first parameter row gets the value, and only when the base table has a row;
            // the row needs a BOMDoorHeaderID column, or the assignment throws.
            if (dt.Rows.Count > 0)
            {
                if (PageParms.ContainsKey("BOMDoorHeaderID"))
                { dt.Rows[0]["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"]; }
            }
            return dt;
        }
        /// <summary>
        /// isnull maps a missing formula type to 0, so type "0" also matches rows with no type; an
        /// empty or absent value adds no condition.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            //设置COMM_Process执行任务的查询条件
            string sGridCriteria = "";
            //组合查询条件
            if (PageParms.ContainsKey("BOMFormulaType") && PageParms["BOMFormulaType"] != "")
                sGridCriteria += "isnull(BOMFormulaType,0)=" + ToSqlNumber(PageParms["BOMFormulaType"]);

            e.FieldsCriteria = sGridCriteria;
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }
    }
}
