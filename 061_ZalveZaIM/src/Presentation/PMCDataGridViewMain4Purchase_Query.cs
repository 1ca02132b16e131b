/*
 * Forwards the grid query to PresentationQueryPerm with totals always requested, dropping grid
 * criteria whenever the first page is requested.
 */
namespace ZalveZa.IM.Presentation
{
    using ZalveZa.Presentation;

    public class PMCDataGridViewMain4Purchase_Query : PresentationQueryPerm
    {
        public PMCDataGridViewMain4Purchase_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            bool flag = e.ToLastPage;
            bool isShowTotal = true;
            string gridCriteria = "";
            if (!e.ToFirstPage)
            {
                gridCriteria = (string) e.GridCriteria;
            }
            string fieldsCriteria = (string) e.FieldsCriteria;
            // Blank field criteria away from the first page become the always-false "1<>1", giving
            // an empty result instead of every row.
            if (!e.ToFirstPage && string.IsNullOrWhiteSpace(fieldsCriteria))
            {
                fieldsCriteria = "1<>1";
            }
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, e.ToPageIndex, flag, isShowTotal));
        }
    }
}
