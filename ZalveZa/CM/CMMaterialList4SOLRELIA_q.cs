// Page 46013 (the material list of chosen orders, TSCMSaleOrderListQueryer opens it with BOMHeaderIDStr,
// InvoiceDetailIDStr and Action): a quick-button query page over CMMaterialList4SOLRELIA_Query, its toolbar
// CMMaterialList4SOLRELIA_Button and its result CMMaterialList4SOLRELIA_Result, which takes the page's tree of
// material types (checkboxes, left of the grid) with the grid, as SM's material list page builds its own.
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Adapter;
using ZalveZa.CM.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.CM
{
    public class CMMaterialList4SOLRELIA_q : UIQueryFast
    {
        private Panel pnlTV;
        private TreeView tvNCode;
        private Splitter splitter1;

        public CMMaterialList4SOLRELIA_q(StringDict pageParms)
            : base(pageParms)
        {
            this.pnlTV = new Panel();
            this.tvNCode = new TreeView();
            this.splitter1 = new Splitter();
            this.SuspendLayout();
            this.tvNCode.BorderStyle = BorderStyle.FixedSingle;
            this.tvNCode.CheckBoxes = true;
            this.tvNCode.Dock = DockStyle.Fill;
            this.tvNCode.Name = "tvNCode";
            this.pnlTV.Controls.Add(this.tvNCode);
            this.pnlTV.Dock = DockStyle.Left;
            this.pnlTV.Name = "pnlTV";
            this.pnlTV.Width = 200;
            this.splitter1.Dock = DockStyle.Left;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTV);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.pnlTV, 0);
            this.ResumeLayout(false);
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(CMMaterialList4SOLRELIA_Query); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(CMMaterialList4SOLRELIA_Button); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new CMMaterialList4SOLRELIA_Result(tvNCode, grdMain);
        }
    }
}
