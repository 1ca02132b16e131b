/*
 * Adjusts the grid query before passing it to the base PresentationQueryPerm. Totals are always
 * requested, and grid criteria are dropped on a jump to the first page. When the page parameter
 * _BizObjID is 447, a WarehouseItemType and BDBillClassID filter is added to the field criteria.
 * Edit forms open as dialogs.
 */
namespace ZalveZa.IM.Presentation
{
    using ZalveZa.Presentation;

    public class IMOuterOrderInStock_Query : PresentationQueryPerm
    {
        public IMOuterOrderInStock_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = (string) e.FieldsCriteria;
            bool toLastPage = e.ToLastPage;
            // Totals are requested whatever the incoming args ask for.
            bool isShowTotal = true;
            string str2 = string.Empty;
            string gridCriteria = "";
            // On a jump to the first page the grid criteria stay empty, so only the field criteria
            // apply.
            if (!e.ToFirstPage)
            {
                gridCriteria = (string) e.GridCriteria;
            }
            if (base.PageParms.ContainsKey("_BizObjID") && (base.PageParms["_BizObjID"] == "447"))
            {
                // The joiner is added only when earlier criteria exist, so an empty criteria
                // string never starts with "and".
                if (!string.IsNullOrWhiteSpace(fieldsCriteria))
                {
                    str2 = str2 + " and ";
                }
                string billClassID = base.PageParms.ContainsKey("BDBillClassID") ? base.PageParms["BDBillClassID"] : "108";
                int classID;
                // A missing or non-numeric BDBillClassID falls back to 108, and only the parsed
                // int reaches the query text; e.g. "abc" yields " WarehouseItemType = 0 and
                // BDBillClassID = 108".
                if (!int.TryParse(billClassID, out classID))
                {
                    classID = 108;
                }
                str2 = str2 + string.Format(" WarehouseItemType = 0 and BDBillClassID = {0}", classID);
            }
            fieldsCriteria = fieldsCriteria + str2;
            int toPageIndex = e.ToPageIndex;
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toLastPage, isShowTotal));
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            args.ShowInDialog = true;
            base.OnUIShowEdit(args);
        }
    }
}
