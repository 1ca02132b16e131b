// Query pages that SM's PageFactory names and no file holds, written from their siblings in the module's own
// pattern (SMProcessStatistics_q, SMInvoiceReceiveAmount_q): the framework query page with the presentation and
// adapters the module keeps for it under the page's name, and the (StringDict) constructor the factory calls.
// Pages over a PresentationQueryPerm query take UIQueryPerm (its permission buttons and result), the others UIQuery.
using System;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    /// <summary>Sales order lines (page 30028).</summary>
    public class SMInvoiceDetail_q : UIQuery
    {
        public SMInvoiceDetail_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceDetail_Query); }
        }
    }

    /// <summary>Sales orders by product stock (page 30103).</summary>
    public class SMInvoiceHeader4ProductStock_q : UIQueryPerm
    {
        public SMInvoiceHeader4ProductStock_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeader4ProductStock_Query); }
        }
    }

    /// <summary>Glass BOM door headers (page 30066).</summary>
    public class BDGlassBOMDoorHeader_q : UIQuery
    {
        public BDGlassBOMDoorHeader_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.BDGlassBOMDoorHeader_Query); }
        }
    }

    /// <summary>Whole-order stock issuing (page 30040).</summary>
    public class SMInvoiceHeader4OutStockEntirety_q : UIQueryPerm
    {
        public SMInvoiceHeader4OutStockEntirety_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeader4OutStockEntirety_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeader4OutStockEntirety_Result); }
        }
    }

    /// <summary>Mobile numbers and SMS sending (page 30019).</summary>
    public class SetMobileNoAndSendSMS_q : UIQuery
    {
        public SetMobileNoAndSendSMS_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SetMobileNoAndSendSMS_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SetMobileNoAndSendSMS_Result); }
        }
    }

    /// <summary>Receipts, fast list (page 30102).</summary>
    public class SMInvoiceReceiveAmountFast_q : UIQueryPerm
    {
        public SMInvoiceReceiveAmountFast_q(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(Adapter.SMInvoiceReceiveAmountFast_Criteria); }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceReceiveAmountFast_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Presentation.SMInvoiceReceiveAmountFast_Result); }
        }
    }
}

namespace ZalveZa.SM.MaterialConfig
{
    /// <summary>Item base colour prices (page 30046): the module keeps only its result grid.</summary>
    public class MMItemBaseColorPrice_q : UIQuery
    {
        public MMItemBaseColorPrice_q(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.MMItemBaseColorPrice_Result); }
        }
    }
}

namespace ZalveZa.SM
{
    /// <summary>Sales orders by stock-out document number, for printing (page 30038).</summary>
    public class SMInvoiceHeader4PrintHeaderNo_q : UIQueryPerm
    {
        public SMInvoiceHeader4PrintHeaderNo_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeader4PrintHeaderNo_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeader4PrintHeaderNo_Result); }
        }
    }
}

namespace ZalveZa.SM
{
    /// <summary>Stock-out records of sales orders (page 30039).</summary>
    public class SMInvoiceHeader4OutStockRecord_q : UIQueryPerm
    {
        public SMInvoiceHeader4OutStockRecord_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeader4OutStockRecord_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeader4OutStockRecord_Result); }
        }
    }
}

namespace ZalveZa.SM
{
    /// <summary>A BOM door header's parameters barred from web orders (page 30067).</summary>
    public class BDEditBOMHeaderParmForbiddenToNetOrder_q : UIQuery
    {
        public BDEditBOMHeaderParmForbiddenToNetOrder_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.BDEditBOMHeaderParmForbiddenToNetOrder_Query); }
        }
    }
}

namespace ZalveZa.SM
{
    /// <summary>A door parameter group's header (page 30013): the module keeps its edit presentation and field
    /// panel, the pattern of SMInvoiceAdvanceReceive_d.</summary>
    public class BDDoorParmGoup_b : UIDefine
    {
        public BDDoorParmGoup_b(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationEditType
        {
            get { return typeof(Presentation.BDDoorParmGoup_Edit); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(Adapter.BDDoorParmGoup_Field); }
        }
    }
}

namespace ZalveZa.SM.MaterialConfig
{
    /// <summary>Safe stock quantities generated from sales (page 30056, opened by IM's purchase material control
    /// and the material configuration): the module keeps its criteria and result adapters.</summary>
    public class IMSafeStockQtyGen_q : UIQuery
    {
        public IMSafeStockQtyGen_q(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.SM.Adapter.IMSafeStockQtyGen_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.IMSafeStockQtyGen_Result); }
        }
    }
}
