/*
 * Query page that limits every search to records that are neither completed nor canceled, then
 * passes it to the base class with paging and grid settings unchanged.
 */
using ZalveZa.UIBase;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
namespace ZalveZa.SM.Presentation
{
    public class ModifyBillCenter_Query : PresentationQuery
    {
        public ModifyBillCenter_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
       protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string whereClause = "";  string gridCriteria = null;  int toPageIndex = 0; bool toFirstPage = false; bool toLastPage = false;

            whereClause = e.FieldsCriteria;
            gridCriteria = e.GridCriteria;
            toPageIndex = e.ToPageIndex;
            toFirstPage = e.ToFirstPage;
            toLastPage = e.ToLastPage;

            #region 个性化条件处理
            if (whereClause != "")
            {
                whereClause = whereClause + " and ";
            }
            // isnull treats a missing flag as 0, so rows whose IsCompleted or IsCanceled is null
            // stay in the results. For example, "A=1" becomes "A=1 and isnull(IsCompleted,0)=0 and
            // isnull(IsCanceled,0)=0".
            whereClause = whereClause + "isnull(IsCompleted,0)=0 and isnull(IsCanceled,0)=0";
            #endregion
            base.OnPerformQuery(new PerformQueryEventArgs(whereClause, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

    }
}
