/*
 * Replaces the field criteria of the door item query with a page parameter or a fixed filter,
 * while keeping the caller's grid criteria and paging settings.
 */
#region

using ZalveZa.Presentation;

#endregion

namespace ZalveZa.BD.Presentation
{
    internal class MMWPDoorItem_Query : PresentationQuery
    {
        public MMWPDoorItem_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strCriteria;
            string strGridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // When CustomCriteria is present it is used exactly as given, even if empty, and the
            // fixed item type and series filter is not applied.
            if (PageParms.ContainsKey("CustomCriteria") == true)
            {
                strCriteria = PageParms["CustomCriteria"];
            }
            else
            {
                strCriteria = "ItemType in ( 30,40) and WPDoorStructSeriesID in (1,2,3,4,6,7)";
            }

            // A new argument object carries the chosen criteria together with the copied paging
            // values, instead of changing e.
            base.OnPerformQuery(new PerformQueryEventArgs(strCriteria, strGridCriteria, toPageIndex, toFirstPage, toLastPage));
        }
    }
}
