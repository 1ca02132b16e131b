/*
 * Defines a query presenter whose only override, the data query step, has an empty body.
 */
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// SMInvoiceDetailWPSubjectNew_Query 的查询器
    /// </summary>
    public partial class SMInvoiceDetailWPSubjectNew_Query : PresentationQuery
    {
        protected override void OnQueryData(QueryMethodParms parms)
        {
        }
    }
}
