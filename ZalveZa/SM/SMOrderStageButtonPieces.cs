// The toolbars of the receipt and stock-out order lists (SMInvoiceHeader4Gathering_Button,
// SMInvoiceHeader4OutStock_Button): the buttons they find once the toolbar is built and show or hide by the
// receipt / stock-out settings, lost with their fields and held as Sm.WP.SMInvoiceMaterialDetail_Button holds its own.
using ZalveZa.BaseType;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Gathering_Button
    {
        private IERPButton btnAllowOutStock;
        private IERPButton btnUnAllowOutStock;
    }

    public partial class SMInvoiceHeader4OutStock_Button
    {
        private IERPButton OutStockPlan;
        private IERPButton OutStockFact;
        private IERPButton OutStock;
        private IERPButton btnSendSMS;
        private IERPButton btnUnAllowOutStock;
    }
}
