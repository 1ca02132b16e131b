// Receipts (page 30015, SMInvoiceReceiveAmount_q): the page's (StringDict) constructor and the lost fields its piece uses,
// typed from their use, as its sibling SMInvoiceReceiveAmountNew_q (page 30064) holds its toolbar adapter and query.
// The files show no values for the spacing widths; they start at 0.
using System.Collections.Generic;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceiveAmount_q
    {
        /// <summary>The page's toolbar adapter, kept by OnGetAdapterButton.</summary>
        private Adapter.SMInvoiceReceiveAmountQuery_Button adapterButton;

        /// <summary>The page's query, kept by OnGetPresentationQuery for the button handlers.</summary>
        private Presentation.SMInvoiceReceiveAmount_Query presentationQuery;

        /// <summary>The report buttons under each print/preview/template button, by that button's name, as LoadButtonsConfig reads them.</summary>
        private Dictionary<string, List<IERPButton>> dicPlvRptConfig = new Dictionary<string, List<IERPButton>>();

        /// <summary>The gap between the buttons of the button row when it is measured for scrolling.</summary>
        private int splitGap;

        /// <summary>The gap between neighbouring buttons, and between button rows.</summary>
        private int buttonSpace;
        private int buttonRowSpace;

        public SMInvoiceReceiveAmount_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
