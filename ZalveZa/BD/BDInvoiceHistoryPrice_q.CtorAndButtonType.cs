// Page 31021 (invoice price history): the kind of the tree button last clicked (item property or customer),
// lost with a piece of the class, declared from its use.
namespace ZalveZa.BD
{
    partial class BDInvoiceHistoryPrice_q
    {
        private enum ButtonType
        {
            btnTreeItemProperty,
            btnTreeCustomer
        }
    }
}

namespace ZalveZa.BD
{
    // The constructor, lost with the same piece: it lays the page out and hands its Load and SizeChanged to the
    // page's handlers of those names (which build the helper menu and the more-buttons and size the buttons), and its
    // own toolbar's 关闭 and 查询 (the designer hooks no click) to btnClose_Click and btnQuery_Click.
    partial class BDInvoiceHistoryPrice_q
    {
        public BDInvoiceHistoryPrice_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new System.EventHandler(BDInvoiceHistoryPrice_q_Load);
            this.SizeChanged += new System.EventHandler(BDInvoiceHistoryPrice_q_SizeChanged);
            this.btnCloseNew.Click += new System.EventHandler(btnClose_Click);
            this.btnFilterNew.Click += new System.EventHandler(btnQuery_Click);
        }
    }
}
