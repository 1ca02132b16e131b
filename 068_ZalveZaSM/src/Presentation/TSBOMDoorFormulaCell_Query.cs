/*
 * Restricts the query to cells with one BOMDoorFormulaID taken from the page parameter, and leaves
 * the grid criteria as the caller supplied them.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    public class TSBOMDoorFormulaCell_Query : PresentationQuery
    {
        public TSBOMDoorFormulaCell_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fc ="";

            while (true)
            {
                fc = "";

                // If the parameter is missing, the field criteria stay empty and this class adds
                // no filter.
                if (this.PageParms.ContainsKey("BOMDoorFormulaID") == false)
                    break;

                // For example, "12" gives "BOMDoorFormulaID =12". A value that does not parse as a
                // long gives "=null", which matches no row.
                fc = "BOMDoorFormulaID =" + ToSqlId(this.PageParms["BOMDoorFormulaID"]);

                break;
            }


            e.FieldsCriteria = fc;

            base.OnPerformQuery(e);

        }

        private static string ToSqlId(object value)
        {
            long id;
            return long.TryParse(Convert.ToString(value), out id) ? id.ToString() : "null";
        }
    }
}
