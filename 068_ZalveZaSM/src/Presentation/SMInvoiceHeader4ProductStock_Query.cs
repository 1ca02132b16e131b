/*
 * Declares a permission-checked presentation query that adds no behaviour of its own, passing page
 * parameters and controls straight to its base.
 */
namespace ZalveZa.SM.Presentation
{
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Presentation;

    public class SMInvoiceHeader4ProductStock_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4ProductStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
