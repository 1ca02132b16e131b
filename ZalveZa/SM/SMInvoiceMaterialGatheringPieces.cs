// Material sale settlement (SMInvoiceMaterialGathering_q, MaterialSell): its result's lost filter fields and
// (grid, filter) constructor, as its sibling SMInvoiceMaterialInStock_Result holds them (the filter's query event
// re-runs the query with its condition; its fixed filter is the condition before any query), which also hooks the
// result's payment-progress formatting to the grid (nothing else did); and its query's lost
// fields: the result adapter taken from AdapterResult on first use, the receipt and payment tables its actions
// fill, and the receive-without-selection switch (set by no file: off).
using System.Data;
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialGathering_Result
    {
        private MaterialSellFilter ucl;
        private string fixedFilter;

        public SMInvoiceMaterialGathering_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : base(dataGrid)
        {
            ucl = filter;
            ucl.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(ucl_CirterialEvent);
            grdMain.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceMaterialGathering_Query
    {
        private Adapter.SMInvoiceMaterialGathering_Result resultAdapter;
        private DataTable tbReceive;
        private DataTable tbMain;
        private bool receiveWithoutSelection;
    }
}
