/*
 * Builds the finished-product query text and adds DoorParmColumnHelper columns to the result and
 * criteria configuration. OnPerformQuery joins the user's field criteria, the optional
 * CustomFilter page parameter and a fixed stock and invoice condition with " And ". It then sends
 * them to the base query with the grid criteria and paging flags unchanged. The three config
 * overrides each run the base method first and then let the helper extend its args.
 */
namespace ZalveZa.SM.Presentation
{
    using ZalveZa.Helper;
    using ZalveZa.Plugin;
    using ZalveZa.PageCommon;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;

    public class FinishProduct_Query : PresentationQueryPerm
    {
        public FinishProduct_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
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

            // Example: field criteria "A=1" and CustomFilter "B=2" give "A=1 And B=2 And
            // PreferenceBill=4 and …"; with neither, only the fixed condition remains.
            strSql = e.FieldsCriteria;
            gridCriteria = e.GridCriteria;
            toPageIndex = e.ToPageIndex;
            toFirstPage = e.ToFirstPage;
            toLastPage = e.ToLastPage;
            // CustomFilter is added only when the key exists and its value is not empty.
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
            // The joiner is added only when text already precedes it, so the result never starts
            // with " And ".
            if (strSql != "")
            {
                strSql += " And ";
            }
            strSql += "PreferenceBill=4 and InStockStatus=2 and FinishProductUnUsedInvoiceQty>0 and OutStockStatus=0";
            // A new args object carries the combined criteria; the other four values pass through
            // as received.
            base.OnPerformQuery(new PerformQueryEventArgs(strSql, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // The base populates args before the helper; the true flag is passed only on the
            // result-config call.
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
    }
}
