// Page 39001 (purchase order headers): the (StringDict) constructor PM's PageRouter calls, lost with the page's
// other piece; built as its sibling designer pages are (the framework's query page, then its designer layout).
using ZalveZa.BaseType;

namespace ZalveZa.PM
{
    public partial class PurchaseOrderHeader_q
    {
        public PurchaseOrderHeader_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
