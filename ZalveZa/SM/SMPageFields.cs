// Fields of SM pages that their pieces use and no piece declares, typed from their use.
namespace ZalveZa.SM.ModifyBill
{
    public partial class ModifyBillCenter_q
    {
        /// <summary>The grid row whose figures were read last; -1 before any row was read.</summary>
        private int gridSelectedIndex = -1;
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4PrintHeaderNo_Query
    {
        /// <summary>The stock-out document numbers (a list for an IN clause) the query is limited to; nothing in
        /// the files fills it, so the query applies no limit.</summary>
        private string outStockHeaderNos = "";
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class BDEditBOMHeaderParmForbiddenToNetOrder_Query
    {
        /// <summary>The BOM door header whose parameters the page lists: the BOMDoorHeaderID its opener
        /// (TSBillParmPanelEx, page 30067) passes.</summary>
        private long HeaderID
        {
            get { return PageParms.ContainsKey("BOMDoorHeaderID") ? System.Convert.ToInt64(PageParms["BOMDoorHeaderID"]) : 0; }
        }

        /// <summary>1 when the page was opened from WP, as its opener passes IsFromWP.</summary>
        private int IsFromWP
        {
            get { return PageParms.ContainsKey("IsFromWP") ? System.Convert.ToInt32(PageParms["IsFromWP"]) : 0; }
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMeterialList_Result
    {
        /// <summary>Set once the first data bind has built the series tree; later binds keep the user's ticks.</summary>
        private bool bFirstTime;
    }
}
