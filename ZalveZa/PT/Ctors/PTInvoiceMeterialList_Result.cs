// PTInvoiceMeterialList_Result's constructor, lost with its designer piece: the form the material list page
// creates it in (PTInvoiceMeterialList_q: its product structure tree and its main grid). The tree's check
// handler is joined here: it takes itself off and back on around its own check changes.
namespace ZalveZa.PT.Adapter
{
    partial class PTInvoiceMeterialList_Result
    {
        private System.Windows.Forms.TreeView treeview;

        public PTInvoiceMeterialList_Result(System.Windows.Forms.TreeView treeview, ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.treeview = treeview;
            this.treeview.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(treeview_AfterCheck);
        }
    }
}
