// Pages 41001 (payment with its lines) and 41004 (invoice with its lines): the (StringDict) constructors RP's
// PageRequestRouter calls, lost with the pages' other pieces; built as the sibling designer pages are (the
// framework's bill page, then its designer layout).
using ZalveZa.BaseType;

namespace ZalveZa.RP
{
    public partial class PaymentDetail_b
    {
        public PaymentDetail_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }

    public partial class RPInvoiceDetail_b
    {
        public RPInvoiceDetail_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
