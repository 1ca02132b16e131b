// Material sale bill (page 30073, SMInvoiceMaterialDetail_b): the (StringDict) constructor the page factory calls,
// as SM's other bill pages have it (SMInvoiceDetail4OutStockPieces.cs).
using ZalveZa.BaseType;

namespace ZalveZa.SM.MaterialSell
{
    public partial class SMInvoiceMaterialDetail_b
    {
        public SMInvoiceMaterialDetail_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
