using ZalveZa.BaseType;
using ZalveZa.PageCommon.Controls;

// Page 38025 (material stock-out bills): the members the page and its result adapter use and that were lost
// with their other pieces (the adapter's designer piece is a user control's and stays pending).
namespace ZalveZa.IM.MaterialSell
{
    partial class IMMaterialOutStockBill_q
    {
        /// <summary>The factory's constructor: lays the page out and builds its stock-out filter beside grdMain.</summary>
        public IMMaterialOutStockBill_q(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
            InitFilter();
        }
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class IMMaterialOutStockBill_Result
    {
        private MaterialSellFilter materialSellFilter;

        /// <summary>
        /// The list over the page's grid and its filter (as the page creates it): the filter's query re-runs the
        /// list, a double-click opens the bill, cells grey while the filter says the bills are done.
        /// </summary>
        public IMMaterialOutStockBill_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : base(dataGrid)
        {
            materialSellFilter = filter;
            materialSellFilter.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(this.onQueryPartner_QueryFilterEvent);
            dataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdQueryResult_CellFormatting);
            dataGrid.DoubleClick += new System.EventHandler(this.onGrdQueryResultCellDoubleClick);
        }
    }
}
