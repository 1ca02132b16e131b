// Returned orders (SMInvoiceHeader4Retrun_Result of page 30003, SMInvoiceHeader4Retrun_q): the
// result's (grid, customer list) constructor the page calls with its customer list view, which it sets up for
// returned orders (as its siblings' results set up theirs) and whose filter event re-runs the query; and its lost fields typed from their use: the create switch, the customer filter set from
// the list's filter event ("" falls back to the list's filter), the repaint flag after binding, and the
// result-criteria list (a ListView, as SMInvoiceHeader4InStock_Result declares its customer list).
using System.Windows.Forms;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Retrun_Result
    {
        private CustomerListView cus;
        private bool _isCreate;
        private string Args__ = "";
        private bool _IsFinishSetDataSource;
        private ListView lvCTMSearchResultInquiryCriteria;

        public SMInvoiceHeader4Retrun_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, CustomerListView customerListView)
            : base(dataGrid)
        {
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
            cus = customerListView;
            cus.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.Return);
            cus.QueryFilterEvent += new Controls.CustomerListViewModel.QueryFilterEventHandle(cus_QueryFilterEvent);
        }
    }
}
