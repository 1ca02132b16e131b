// The fax tasks' page (page 30016, FCInvoiceSendFax_q, as the order lists open it on business object 3200), lost with
// its designer: a query page over its presentation FCSendFax_Query and its result FCSendFax_Result, with the controls
// that result works on created plainly: the fax-box tree on the left, and under the tasks the chosen task's documents
// and its resent copies.
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Fax
{
    public partial class FCInvoiceSendFax_q : UIQueryPerm
    {
        private TreeView tvFaxType;
        private Splitter spltFaxType;
        private Panel pnlReSend;
        private AccessoryListView lstFax;
        private TSDataGridViewExt grdReSendFax;
        private Splitter spltReSend;

        public FCInvoiceSendFax_q(StringDict pageParms)
            : base(pageParms)
        {
            this.tvFaxType = new TreeView { Name = "tvFaxType", Dock = DockStyle.Left, Width = 180 };
            this.spltFaxType = new Splitter { Dock = DockStyle.Left };
            this.lstFax = new AccessoryListView { Name = "lstFax", Dock = DockStyle.Left, Width = 240 };
            this.grdReSendFax = new TSDataGridViewExt { Name = "grdReSendFax", Dock = DockStyle.Fill };
            this.pnlReSend = new Panel { Name = "pnlReSend", Dock = DockStyle.Bottom, Height = 160 };
            this.pnlReSend.Controls.Add(this.grdReSendFax);
            this.pnlReSend.Controls.Add(this.lstFax);
            this.spltReSend = new Splitter { Dock = DockStyle.Bottom };
            // docked after the title and toolbar, before the tasks' grid that fills the rest
            int index = this.Controls.IndexOf(this.grdMain) + 1;
            foreach (Control control in new Control[] { this.spltReSend, this.pnlReSend, this.spltFaxType, this.tvFaxType })
            {
                this.Controls.Add(control);
                this.Controls.SetChildIndex(control, index);
            }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.FCSendFax_Query); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new ZalveZa.SM.Adapter.FCSendFax_Result(this.grdMain, this.tvFaxType, this.lstFax, this.grdReSendFax, this.pnlReSend.Controls);
        }
    }
}
