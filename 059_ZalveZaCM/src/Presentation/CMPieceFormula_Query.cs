/*
 * Copies the BOM door header ID page parameter into the first stored-procedure parameter row when
 * both exist; query and result handling go straight to the base page.
 */
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.CM.Presentation
{
    public partial class CMPieceFormula_Query : PresentationQuery
    {
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dt = base.MakeListPageBySPParmTable();
            if (dt.Rows.Count > 0)
            {
                // Without the key the row keeps whatever value the base table gave it.
                if (PageParms.ContainsKey("BOMDoorHeaderID"))
                {
                    dt.Rows[0]["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"];
                }
            }
            return dt;
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }
    }
}
