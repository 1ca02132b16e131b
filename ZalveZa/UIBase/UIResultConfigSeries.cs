// UIResultConfigSeries' column updates under the names the presentations call them: a column's print width and its
// show order (the show order also carries whether it is shown) in the query's config page.
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
    public partial class UIResultConfigSeries : UIPageBase
    {
        public void FreshResultConfigWidth(PresentationQuery query, string strColName, decimal decWidth_rpt) { CSTUpdateColWidth(query, strColName, decWidth_rpt); }
        public void SetResultGridWidth(PresentationQuery query, string strColName, decimal decWidth_rpt) { CSTUpdateColWidth(query, strColName, decWidth_rpt); }
        public void FreshResultConfigOrder(PresentationQuery query, string strColName, int iShowSeq) { CSTUpdateColShowSeq(query, strColName, iShowSeq); }
        public void SetResultGridIsShow(PresentationQuery query, string strColName, int iShowSeq) { CSTUpdateColShowSeq(query, strColName, iShowSeq); }
    }
}
