using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class BDNCodeTreeReturn_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string where = e.GridCriteria;
            if (PageParms.ContainsKey("CustomerCriteria"))
            {
                if (PageParms["CustomerCriteria"] != "")
                {
                    if (where != "")
                    {
                        where = where + " and ";
                    }
                    where = where + PageParms["CustomerCriteria"];
                }
            }
            base.OnPerformQuery(new PerformQueryEventArgs(e.FieldsCriteria, where, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }
    }
}
