/*
 * Limits the button query to the selected business object's buttons, leaving out separator entries
 * and a fixed list of toolbar and navigation actions, and returns nothing when no object is
 * selected. It copies the event's criteria, grid criteria, page index and first/last page flags
 * into locals, then builds the where text. It passes a new event carrying the same paging values
 * to the base class.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Common;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.Presentation;
using ZalveZa.Event;
using ZalveZa.PageCommon.UserConfig;
using System.Data.SqlClient;

namespace ZalveZa.SBBase.Presentation
{
    public partial class ERP_BizMTButton_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string strWhere;
            string strGridCriteria;
            int intPageIndex;
            bool blnToFirstPage;
            bool blnToLastPage;
            strWhere = e.FieldsCriteria;
            strGridCriteria = e.GridCriteria;
            intPageIndex = e.ToPageIndex;
            blnToFirstPage = e.ToFirstPage;
            blnToLastPage = e.ToLastPage;
            if (mstrstrBizObjID != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " and ";
                }
                // The object ID is formatted in without quotes, so ID 12 gives "BizObjID = 12 and
                // ...", appended after any existing criteria.
                strWhere = strWhere + string.Format("\r\nBizObjID = {0} " + " and MTButtonText <> '\\' " + "and MTButtonAction not in ('btnReflash','btnFilter',\r\n'PreviewReport','PageConfig','GenReportTemp','ReportTemplateConfig1','ReportTemplateConfig2','DirectPrint','btnMoreNew','NavigateFirst','NavigatePrevious',\r\n'NavigateNext','NavigateLast','Copy','Match','btnMore')", mstrstrBizObjID);
            }
            else
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " and ";
                }
                // No row satisfies 1=0, so the query returns an empty result until a business
                // object is set.
                strWhere = strWhere + "1=0";
            }
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(strWhere, strGridCriteria, intPageIndex, blnToFirstPage, blnToLastPage));
        }
    }
}
