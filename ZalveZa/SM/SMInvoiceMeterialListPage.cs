// Material list (SMInvoiceMeterialList_q; no page factory names it): the lost fields its piece uses, typed from their
// use as its siblings hold them (SMInvoiceReceiveAmountPage.cs). The files show no values for the spacing widths or
// for the page code the "more" menu logs under; they start at 0 and empty.
using System.Collections.Generic;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceMeterialList_q
    {
        /// <summary>The page's query, kept by OnGetPresentationQuery for the button handlers.</summary>
        private Presentation.SMInvoiceMeterialList_Query theQuery;

        /// <summary>The page's toolbar adapter, kept by OnGetAdapterButton.</summary>
        private ZalveZa.Adapter.AdapterButtonToolStrip theButton;

        /// <summary>The report buttons under each print/preview/template button, by that button's action name.</summary>
        private Dictionary<string, List<IERPButton>> dictReportButtons = new Dictionary<string, List<IERPButton>>();

        /// <summary>The preview report buttons, rebuilt by ResetReportButtons.</summary>
        private List<IERPButton> lstPreviewButtons = new List<IERPButton>();

        /// <summary>The gaps between the query panel's buttons, between its button rows, and between the toolbar's buttons.</summary>
        private int queryButtonSpace;
        private int queryRowSpace;
        private int buttonSpace;

        /// <summary>The menu code the page was opened under; the "more" menu logs its actions when it is 10039.</summary>
        private string pageCode = "";
    }
}
