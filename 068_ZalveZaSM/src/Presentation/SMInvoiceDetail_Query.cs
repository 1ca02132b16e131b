/*
 * Query page that appends the page parameter CustomCriterial to the user's field criteria before
 * running the base query.
 */
using System.Data.SqlClient;
using ZalveZa.Presentation;
using ZalveZa.Perm;

namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceDetail_Query : PresentationQuery
    {
        public SMInvoiceDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (PageParms.ContainsKey("CustomCriterial"))
            {
                if (PageParms["CustomCriterial"] != "")
                {
                    // Joins with " and " only when criteria already exist, e.g. "A=1" plus "B=2"
                    // gives "A=1 and B=2"; empty criteria give just "B=2".
                    if (e.FieldsCriteria != "")
                    {
                        e.FieldsCriteria = e.FieldsCriteria + " and ";
                    }

                    e.FieldsCriteria = e.FieldsCriteria + PageParms["CustomCriterial"];
                }
            }

            base.OnPerformQuery(e);
        }
    }
}
