// Page 31001 (customers, filtered by the region tree on their left): the framework's query page over
// BDCustomer_Query and its result BDCustomer_Result, with the region tree and the selected region's label that
// the result fills and reads.
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class BDCustomer_q : UIQuery
    {
        private readonly TreeView tvRegion = new TreeView();
        private readonly Label lblRegion = new Label();

        public BDCustomer_q(StringDict pageParms)
            : base(pageParms)
        {
            Panel pnlRegion = new Panel { Dock = DockStyle.Left, Width = 200 };
            tvRegion.Dock = DockStyle.Fill;
            tvRegion.HideSelection = false;
            tvRegion.LabelEdit = true;
            lblRegion.Dock = DockStyle.Top;
            lblRegion.Height = 20;
            pnlRegion.Controls.Add(tvRegion);
            pnlRegion.Controls.Add(lblRegion);
            this.Controls.Add(pnlRegion);
            // laid out just before the grid, so the tree takes the left of the grid's room only
            this.Controls.SetChildIndex(pnlRegion, this.Controls.GetChildIndex(this.grdMain) + 1);
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDCustomer_Query); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            BDCustomer_Result result = new BDCustomer_Result(this.grdMain);
            result.AttachRegionTree(tvRegion, lblRegion);
            return result;
        }
    }
}
