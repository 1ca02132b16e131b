/*
 * Limits the query grid to one invoice detail. It replaces the grid criteria with an
 * InvoiceDetailID equality test.
 */
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public partial class SMGlassFrame_Query : PresentationQuery
    {      
        public SMGlassFrame_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // An InvoiceDetailID of 42 gives "InvoiceDetailID=42". Field criteria on e are left
            // unchanged.
            e.GridCriteria="InvoiceDetailID="+InvoiceDetailID;
            base.OnPerformQuery(e);
        }  
    }
}
