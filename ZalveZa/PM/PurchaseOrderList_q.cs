// Page 39007 (purchase order list), which IM's stock bill manager opens by its URL with _BizObjID, _ModuleLog and
// NCodeItemIDstr: a query page of PurchaseOrderList_Query, built as the other query pages are. Its result adapter
// PurchaseOrderList_Result opens a row's order by its type (39003/39004/39005) on a double click.
using System;
using ZalveZa.BaseType;
using ZalveZa.PM.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.PM
{
    public class PurchaseOrderList_q : UIQuery
    {
        public PurchaseOrderList_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(PurchaseOrderList_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.PM.Adapter.PurchaseOrderList_Result); }
        }
    }
}
