using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public class SMGlassFrame_Query : PresentationQuery
    {      
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            e.GridCriteria="InvoiceDetailID="+InvoiceDetailID;
            base.OnPerformQuery(e);
        }  
    }
}
