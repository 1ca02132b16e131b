using System.Data.SqlClient;
using ZalveZa.Presentation;
using ZalveZa.Perm;

namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceDetail_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (PageParms.ContainsKey("CustomCriterial"))
            {
                if (PageParms["CustomCriterial"] != "")
                {
                    if (e.FieldsCriteria != "")
                    {
                        e.FieldsCriteria = e.FieldsCriteria + " and ";
                    }

                    e.FieldsCriteria = e.FieldsCriteria + PageParms["CustomCriterial"];
                }
            }

            base.OnPerformQuery(e);
        }
    }
}
