/*
 * Adds the page parameter "_SourceBillFilter" to the field criteria before the base class runs its
 * paged reference query, keeping every paging setting unchanged.
 */
using ZalveZa.Presentation;
using ZalveZa.Base;
using ZalveZa.Utils;

namespace ZalveZa.PM.Presentation
{
    /// <summary>
    /// PurchaseOrderHeaderRef_PresentationQuery
    /// </summary>
    public class PurchaseOrderHeaderRef_Query : PresentationRefSourceQuery
    {
        public PurchaseOrderHeaderRef_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = (string)e.FieldsCriteria;
            string filter = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // ContainsKey is checked before the indexer is read, and an empty value adds nothing.
            if (PageParms.ContainsKey("_SourceBillFilter") && PageParms["_SourceBillFilter"] != "")
            {
                // " and " is added only when criteria already exist, so "" becomes "F" and "X=2"
                // becomes "X=2 and F".
                if (fieldsCriteria != "")
                {
                    fieldsCriteria = fieldsCriteria + " and ";
                }

                fieldsCriteria = fieldsCriteria + PageParms["_SourceBillFilter"];
            }

            // The new args carry the caller's page index and first/last flags as they were.
            PerformQueryEventArgs args = new PerformQueryEventArgs(fieldsCriteria, filter, toPageIndex, toFirstPage, toLastPage);
            base.OnPerformQuery(args);
        }
    }
}
