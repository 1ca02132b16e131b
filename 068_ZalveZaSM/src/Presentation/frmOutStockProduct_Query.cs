/*
 * Restricts the outbound-stock product query to rows with OutStockStatus above zero. It joins the
 * user's field criteria, an optional non-empty CustomFilter page parameter and that fixed
 * condition with " And ", in that order.
 */
namespace ZalveZa.SM.Presentation
{
    using ZalveZa.Helper;
    using ZalveZa.Plugin;
    using ZalveZa.PageCommon;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;

    public class frmOutStockProduct_Query : PresentationQueryPerm
    {
        public frmOutStockProduct_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strSql = null;
            string gridCriteria = null;
            int toPageIndex = 0;
            bool toFirstPage = false;
            bool toLastPage = false;

            strSql = e.FieldsCriteria;
            gridCriteria = e.GridCriteria;
            toPageIndex = e.ToPageIndex;
            toFirstPage = e.ToFirstPage;
            toLastPage = e.ToLastPage;
            // The filter is skipped when the key is absent or its value is empty.
            if (this.PageParms.ContainsKey("CustomFilter"))
            {
                if ((this.PageParms["CustomFilter"] != ""))
                {
                    if (strSql != "")
                    {
                        strSql += " And ";
                    }
                    strSql += this.PageParms["CustomFilter"];
                }
            }
            // Example: empty field criteria and no filter give only "OutStockStatus > 0"; "A=1"
            // gives "A=1 And OutStockStatus > 0".
            if (strSql != "")
            {
                strSql += " And ";
            }
            strSql += "OutStockStatus > 0";
            // The grid criteria and paging flags are forwarded as received; only the field
            // criteria are rebuilt.
            base.OnPerformQuery(new PerformQueryEventArgs(strSql, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }
    }
}
