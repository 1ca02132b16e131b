/*
 * Query page that adds fixed conditions to the user's field criteria before handing the query to
 * the base class. A non-empty CriteriaFilter set by the caller is joined with "and", and every
 * query is then limited to BillModifyStatus>=2. Paging and grid criteria pass through unchanged.
 */
using ZalveZa.UIBase;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
namespace ZalveZa.SM.Presentation
{
    public class ModifyApplyBill_Query : PresentationQuery
    {
        public ModifyApplyBill_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        public string CriteriaFilter { set; private get; }
        
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string whereClause = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage, toLastPage = e.ToLastPage;
            
            #region 固定条件
            if (this.CriteriaFilter != "")
            {
                if (whereClause != "")
                    whereClause = whereClause +" and "+ this.CriteriaFilter;
                else
                    whereClause = whereClause + this.CriteriaFilter;
            }
            // Example: field criteria "A=1" with filter "B=2" gives "A=1 and B=2 and
            // BillModifyStatus>=2". With both empty, the clause is just "BillModifyStatus>=2".
            if (whereClause != "")
               whereClause = whereClause + " and " ;

            whereClause = whereClause  +"BillModifyStatus>=2";
            #endregion

            base.OnPerformQuery(new PerformQueryEventArgs(whereClause, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

    }
}
