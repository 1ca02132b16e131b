/*
 * A query presenter that adds an optional page-supplied criteria string to the grid condition,
 * then passes the query on to the base class.
 */
using ZalveZa.UIBase;

namespace ZalveZa.RP.Presentation
{
    public class RPPaymentHeader_Query:ZalveZa.Presentation.PresentationQueryPerm
    {
        public RPPaymentHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region PresentationQueryPerm 成员

        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string sSQL = e.FieldsCriteria;
            string sCondition = e.GridCriteria;

            int iPageIndex = e.ToPageIndex;
            bool bFirstPage = e.ToFirstPage;
            bool bLastPage = e.ToLastPage;

            // Skips the join if the key is absent or its value is empty.
            if (this.PageParms.ContainsKey("CustomCriteria") && this.PageParms["CustomCriteria"]!="")
            {
                // The condition starts with " and " only when it already has text, so an empty
                // grid condition becomes just the bracketed criteria.
                if (sCondition != "")
                {
                    sCondition += " and ";
                }
                // For example, grid "A=1" and criteria "B=2 or C=3" give "A=1 and (B=2 or C=3)".
                // The brackets stop the or from loosening the and.
                sCondition += "(" + this.PageParms["CustomCriteria"] + ")";
            }        
            
            // The field SQL and paging values pass through unchanged.
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(sSQL, sCondition, iPageIndex, bFirstPage, bLastPage));

        }

        #endregion
    }
}
