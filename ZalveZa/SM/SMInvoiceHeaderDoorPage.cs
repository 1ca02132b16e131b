// Door sales orders (page 30001, SMInvoiceHeaderDoor_q): its criteria's constructor and the lost members of its result,
// typed from their use. The result's customer list view is held as its sibling SMInvoiceHeader4InStock_Result holds
// it. The page itself stays pending: its ShowMainPage needs its tab SMTab, which is pending.
using System;
using System.Data;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeaderDoor_Criteria
    {
        public SMInvoiceHeaderDoor_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class SMInvoiceHeaderDoor_Result
    {
        private Controls.CustomerListView CustomerListView = new Controls.CustomerListView();

        /// <summary>The customer the result is limited to (read through CustomerNCodeID); nothing in the files sets it.</summary>
        private string _CustomerNCodeID = "";

        private bool _IsCustomerClosed;

        /// <summary>A customer filter set from the list view's filter event; "" falls back to the list view's filter.</summary>
        private string _CustomerListViewCriteria = "";

        public SMInvoiceHeaderDoor_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
