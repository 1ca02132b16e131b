// Sales refund bill (page 30044, SMInvoiceRefund_b): the (StringDict) constructor the page factory calls, as SM's
// other bill pages have it; it keeps the designer size as the parameterless constructor does.
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceRefund_b
    {
        public SMInvoiceRefund_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.DialogSizeAuto = false;
        }
    }
}
