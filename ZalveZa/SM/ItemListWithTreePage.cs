// Items with the category tree (page 30022, ItemListWithTree_q): the page no file holds, written from its sibling
// SMInvoiceMeterialListFast_q (the framework query page with a tree panel docked left of the grid, handed to the
// result with the grid), and the result's lost fields, typed from their use.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public class ItemListWithTree_q : UIQuery
    {
        private Panel pnlTV;
        private TreeView tvCode;
        private Splitter splitter1;

        public ItemListWithTree_q(StringDict pageParms)
            : base(pageParms)
        {
            this.pnlTV = new Panel();
            this.tvCode = new TreeView();
            this.splitter1 = new Splitter();
            this.pnlTV.SuspendLayout();
            this.SuspendLayout();
            this.pnlTV.Controls.Add(this.tvCode);
            this.pnlTV.Dock = DockStyle.Left;
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Size = new System.Drawing.Size(200, 465);
            this.tvCode.BorderStyle = BorderStyle.FixedSingle;
            this.tvCode.Dock = DockStyle.Fill;
            this.tvCode.Name = "tvCode";
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 465);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTV);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlTV, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.pnlTV.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.ItemListWithTree_Result); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            Adapter.ItemListWithTree_Result result = new Adapter.ItemListWithTree_Result(grdMain);
            result.tvCode = this.tvCode;
            return result;
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class ItemListWithTree_Result
    {
        /// <summary>The page's category tree.</summary>
        internal TreeView tvCode;

        /// <summary>Set once the tree has been built on the first data bind.</summary>
        private bool isInitTV;

        /// <summary>The tree's nodes by their ID.</summary>
        private Dictionary<long, TreeNode> dicTreeNode;
    }
}
