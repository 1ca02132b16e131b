// The constructors of SM pages that the page factory calls (new X(StringDict)) and no piece declares, with
// the designer container their InitializeComponent sets: the framework page's constructor, then the page's
// designer code. Blocks of pages still pending stay under SM_PAGES_PENDING until their page comes in.
using System.ComponentModel;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceAdvanceReceive_d
    {
        private IContainer components;

        public SMInvoiceAdvanceReceive_d(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.InStock
{
    public partial class InStockFromHeader
    {
        private IContainer components;

        public InStockFromHeader(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.ModifyBill
{
    public partial class ModifyBillCenter_q
    {
        private IContainer components;

        public ModifyBillCenter_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM
{
    public partial class SMProcessStatistics_q
    {
        public SMProcessStatistics_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDBoardDetail_q
    {
        public BDBoardDetail_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM
{
    public partial class SMInvoiceMeterialListFast_q
    {
        public SMInvoiceMeterialListFast_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceiveAmountNew_q
    {
        public SMInvoiceReceiveAmountNew_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeaderDoor_q
    {
        public SMInvoiceHeaderDoor_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class IMSafeStockQtyGen_Criteria
    {
        /// <summary>The criteria adapter's constructor: the framework's, then the generated layout (the formula
        /// pictures above the criteria fields) that its generated region holds and nothing else calls.</summary>
        public IMSafeStockQtyGen_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceiveAmount_b
    {
        private IContainer components;

        /// <summary>The grid the source details (the bill's second child, objects 10267 / 10279) render into, apart from
        /// the lines' grid (grdChild), below it in the page.</summary>
        private ZalveZa.Controls.TSDataGridViewExt pnlChild;

        public SMInvoiceReceiveAmount_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            pnlChild = new ZalveZa.Controls.TSDataGridViewExt { Name = "pnlChild", Dock = System.Windows.Forms.DockStyle.Bottom, Height = 120 };
            pnlPage.Controls.Add(pnlChild);
        }
    }
}
