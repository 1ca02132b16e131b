/*
 * Passes a query request to the base class unchanged: OnPerformQuery copies the fields criteria,
 * grid criteria and paging flags into new PerformQueryEventArgs and adds no filter.
 */
using ZalveZa.Presentation;

namespace ZalveZa.AM.Presentation
{
    /// <summary>
    /// Class of MonthArea4ItemProperty_Query.
    /// </summary>
    public partial class MonthArea4ItemProperty_Query : PresentationQuery
    {
        #region Methods

        /// <summary>
        /// Perform Query action.
        /// </summary>
        /// <param name="e">Instance of PerformQueryEventArgs</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // A direct cast, so a non-string FieldsCriteria throws InvalidCastException and a null
            // one passes through as null.
            string sFieldsCriteria = (string)e.FieldsCriteria;
            string sGridCriteria = (string)e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            base.OnPerformQuery(new PerformQueryEventArgs(sFieldsCriteria, sGridCriteria, iToPageIndex, bToFirstPage, bToLastPage));
        }

        #endregion
    }
}
