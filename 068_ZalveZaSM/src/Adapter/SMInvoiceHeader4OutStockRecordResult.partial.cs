/*
 * Builds the result adapter over the supplied grid and, after the base constructor has run, hooks
 * the grid's cell double-click to the handler in the other part of this partial class.
 */
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.IPresentation;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockRecord_Result
    {
        public SMInvoiceHeader4OutStockRecord_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            InitializeEventHandler();
        }
        #region "事件处理"
        private void InitializeEventHandler()
        {
            // Attached once per instance, so each double-click runs the handler once.
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        } 
        #endregion
    }
}
