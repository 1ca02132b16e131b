// Replenishment material list (page 30055, SMInvoiceMeterialList4Replenish_q): the page's (StringDict) constructor and
// the spacing fields its layout code reads, typed from their use as its siblings hold them (SMInvoiceReceiveAmountPage.cs).
// The files show no values for the spacing widths; they start at 0.
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceMeterialList4Replenish_q
    {
        /// <summary>The gap beside each button group of the query panel, between neighbouring buttons, and between button rows.</summary>
        private int panelButtonGap;
        private int buttonMargin;
        private int buttonRowGap;

        public SMInvoiceMeterialList4Replenish_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
