// Page 39006 (purchase orders as the source bills of IM's receipt bills): the bills' source prompt opens it by its
// URL and hands its QueryPresentation the relation rows (PresentationRefSourceQuery.SetRelationSrcHeaderData),
// so it is a query page of PurchaseOrderHeaderRef_Query, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.PM.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.PM
{
    public class PurchaseOrderHeaderRef_q : UIQuery
    {
        public PurchaseOrderHeaderRef_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(PurchaseOrderHeaderRef_Query); }
        }
    }
}
