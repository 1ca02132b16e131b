/*
 * Narrows every query on this page to rows whose BDBillClassID is in a fixed set of three values.
 * It appends that filter to whatever field criteria the user entered and passes the grid criteria
 * and paging settings to the base query unchanged.
 */
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class BDBillCodingRuleSetting_Query : PresentationQuery
    {
        public BDBillCodingRuleSetting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strCriteria = (string)e.FieldsCriteria;
            string strGridCriteria = (string)e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool blnToFirstPage = e.ToFirstPage;
            bool blnToLastPage = e.ToLastPage;

            #region 根据用户操作 更新参数
            // The joining "and" is added only when criteria already exist, so "" becomes just the
            // class filter, while "A=1" becomes "A=1 and BDBillClassID in (11,220,222)".
            if (strCriteria != "")
            {
                strCriteria += " and ";
            }
            strCriteria += "BDBillClassID in (11,220,222)";
            #endregion

            base.OnPerformQuery(new PerformQueryEventArgs(strCriteria, strGridCriteria, intToPageIndex, blnToFirstPage, blnToLastPage));
        }
    }
}
