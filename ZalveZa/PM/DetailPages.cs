// PM's (064) bill pages that its PageRouter opens and no file held: the purchase order with its lines (39002, and
// by item kind 39003 material, 39004 glass, 39005 fitting) and the purchase application with its lines (39010).
// Written as IM's stock-bill pages are (StockBillDetail_b and its kind variants: one field panel, presentation,
// button bar and child query presentation, the line grid by kind) over the presentations and adapters PM holds.
using System;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.PM
{
    /// <summary>39002: a purchase order with its lines.</summary>
    public class PurchaseOrderDetail_b : UIBill
    {
        public PurchaseOrderDetail_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.PM.Adapter.PurchaseOrderDetail_Field); }
        }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.PM.Presentation.PurchaseOrderDetail_Bill); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.PM.Adapter.PurchaseOrderDetail_Button); }
        }

        protected override Type PresentationChildType
        {
            get { return typeof(ZalveZa.PM.Presentation.PurchaseOrderDetail_Query); }
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.PM.Adapter.PurchaseOrderDetail_Result);
        }
    }

    /// <summary>39003: a purchase order of materials.</summary>
    public class PurchaseOrderDetailMeterial_b : PurchaseOrderDetail_b
    {
        public PurchaseOrderDetailMeterial_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.PM.Adapter.PurchaseOrderDetailMeterial_Result);
        }
    }

    /// <summary>39004: a purchase order of glass.</summary>
    public class PurchaseOrderDetailGlass_b : PurchaseOrderDetail_b
    {
        public PurchaseOrderDetailGlass_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.PM.Adapter.PurchaseOrderDetailGlass_Result);
        }
    }

    /// <summary>39005: a purchase order of fittings.</summary>
    public class PurchaseOrderDetailFitting_b : PurchaseOrderDetail_b
    {
        public PurchaseOrderDetailFitting_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.PM.Adapter.PurchaseOrderDetailFitting_Result);
        }
    }

    /// <summary>39010: a purchase application with its lines.</summary>
    public class PMApplicationDetail_b : UIBill
    {
        public PMApplicationDetail_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.PM.Presentation.PMApplicationDetail_Bill); }
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.PM.Adapter.PMApplicationDetail_Result);
        }
    }

    /// <summary>
    /// 39008: the purchase orders of the MTS business object; PM holds no presentation or adapter of its own
    /// for it, so it is the framework's query page over the object the URL names.
    /// </summary>
    public class PMPurchaseOrderHeader4SOLRELIA_q : UIQuery
    {
        public PMPurchaseOrderHeader4SOLRELIA_q(StringDict pageParms)
            : base(pageParms)
        {
        }
    }
}

namespace ZalveZa.PM
{
    /// <summary>39009: the purchase applications, as PM's other query pages over its presentation and result grid.</summary>
    public class PMApplicationHeader_q : UIQuery
    {
        public PMApplicationHeader_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.PM.Presentation.PMApplicationHeader_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.PM.Adapter.PMApplicationHeader_Result); }
        }
    }
}
