// Page 38019 (an item's daily stock ledger), opened by the item in/out daily report for one of its rows: the
// page file is lost; the framework's query page over 061's presentation and result adapter. The presentation's
// lost members read the parameters the daily report opens it with (ItemNCode, DateStart/DateEnd, the attribute
// and batch conditions, the grouping flags, ContainUnApprove and ItemType as "1"/"0" and numbers).
using System;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.IM
{
    /// <summary>Page 38019: one item's stock movements by day, between its balances before and after.</summary>
    public class StockDeskBookDaily_q : UIQuery
    {
        public StockDeskBookDaily_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.StockDeskBookDaily_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockDeskBookDaily_Result); }
        }
    }
}

namespace ZalveZa.IM.Presentation
{
    partial class StockDeskBookDaily_Query
    {
        private string Parm(string name)
        {
            string value;
            return PageParms != null && PageParms.TryGetValue(name, out value) ? value : null;
        }

        private string ItemNCode { get { return Parm("ItemNCode"); } }
        private DateTime BeginDate { get { return Convert.ToDateTime(Parm("DateStart")); } }
        private DateTime EndDate { get { return Convert.ToDateTime(Parm("DateEnd")); } }

        private bool _divideByAttribute { get { return Parm("IMBookDivideAttribute") == "1"; } }
        private bool _divideByBatch { get { return Parm("IMBookDivideBatch") == "1"; } }
        private bool _containUnApprove { get { return Parm("ContainUnApprove") == "1"; } }
        private int _itemType { get { int type; int.TryParse(Parm("ItemType"), out type); return type; } }

        /// <summary>The row's attribute and batch conditions, as the daily report words them.</summary>
        private string _divideAttributeCriteria { get { return Parm("Attribute"); } }
        private string _divideBatchCriteria { get { return Parm("Batch"); } }

        // The attribute/batch the user narrows the ledger to, and their boxes: lost with the page; none chosen.
        private string _itemAttriCriteria;
        private string _itemBatchCriteria;
        private System.Windows.Forms.Control txtItemAttri;
        private System.Windows.Forms.Control txtItemBatch;

        // The item's attribute and batch choices, built from the first result.
        private DataTable _getItemAttriTable;
        private DataTable _getItemBatchTable;

        // The item's balance before the first day (procedure 42300), and that procedure's rows.
        private decimal _balancePureQty;
        private decimal _balanceSndPureQty;
        private DataTable _dtFinalResult;
    }
}
