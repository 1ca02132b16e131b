/*
 * Narrows a grid query by adding a filter taken from the page parameters to the grid's own
 * criteria, then hands the combined text to the base query.
 */
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class BDNCodeTreeReturn_Query : PresentationQuery
    {
        public BDNCodeTreeReturn_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string where = e.GridCriteria;
            if (PageParms.ContainsKey("CustomerCriteria"))
            {
                if (PageParms["CustomerCriteria"] != "")
                {
                    // The " and " joiner is added only when both parts are non-empty: grid
                    // criteria "A=1" with filter "B=2" gives "A=1 and B=2", while empty grid
                    // criteria gives just "B=2".
                    if (where != "")
                    {
                        where = where + " and ";
                    }
                    where = where + PageParms["CustomerCriteria"];
                }
            }
            // Only the where text changes, so fields and paging settings pass through unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(e.FieldsCriteria, where, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }
    }
}
