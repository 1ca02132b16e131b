/*
 * Presentation query for locations that adds filters before the permission base runs the query. It
 * always excludes forbidden codes, restricts to a warehouse when the page gives a parsable
 * WarehouseItemID, and appends any CustomerCriteria text as given. After the base handles a custom
 * action, btnUnForbid opens a further dialog page.
 */
#region Using Directives

using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IUI;

#endregion			

namespace ZalveZa.IM.Presentation
{
    public class IMLocation_Query : ZalveZa.Presentation.PresentationQueryPerm      
	{
        public IMLocation_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
			string strFieldsCriteria = (string)e.FieldsCriteria;
			string strGridCriteria = (string)e.GridCriteria;
			int ToPageIndex = e.ToPageIndex;
			bool ToFirstPage = e.ToFirstPage;
			bool ToLastPage = e.ToLastPage;

            // Joins with " and " only when text exists, so "" becomes "(NCodeForbidden = 0)" and
            // "A = 1" becomes "A = 1 and (NCodeForbidden = 0)".
            if (strGridCriteria != "")
                strGridCriteria += " and ";
            strGridCriteria += "(NCodeForbidden = 0)";

            long lWarehouseItemID = 0;
            // The checks short-circuit; an empty or unparsable value leaves the field criteria
            // unchanged, while "12" adds " WarehouseItemID = 12".
            if (this.PageParms.ContainsKey("WarehouseItemID") && this.PageParms["WarehouseItemID"] != ""
                && long.TryParse(this.PageParms["WarehouseItemID"], out lWarehouseItemID))
            {
                if (strFieldsCriteria != "")
                    strFieldsCriteria += " and ";
                strFieldsCriteria += " WarehouseItemID = " + lWarehouseItemID.ToString();
            }

            if (this.PageParms.ContainsKey("CustomerCriteria") && this.PageParms["CustomerCriteria"] != "")
            {
                if (strGridCriteria != "")
                    strGridCriteria += " and ";
                // The customer text is appended verbatim to the grid criteria.
                strGridCriteria += this.PageParms["CustomerCriteria"];
            }
                    
            // Paging values pass through unchanged; only the two criteria strings differ.
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, ToPageIndex, ToFirstPage, ToLastPage));
        }
		
		#region ByEvent

		protected override void CustomAction(string strAction)
		{
            // The base handles every action first, including btnUnForbid.
            base.CustomAction(strAction);
            if (strAction == "btnUnForbid")
            {
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 31007.ToString(), "_BizObjID", "375", "fTVParentItemID", "5" }));
            }
		}

		#endregion		

	}
}
