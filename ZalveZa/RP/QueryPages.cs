// RP's (066) list and define pages that its PageRequestRouter opens: the (StringDict) constructors it calls and
// the members their files use and lost with their other pieces, built as their siblings are (RPInvoiceHeader_q
// keeps its presentation from OnGetPresentationQuery). Page 41007 (other receipts with their lines) had no page
// class: written from its sibling 41009 (other payments with their lines) over its own RPOtherReceiveHeaderDetail_Query.
using System;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.RP
{
    public partial class RPOtherPaymentHeaderDetail_q
    {
        private ZalveZa.RP.Presentation.RPOtherPaymentHeaderDetail_Query presentationQuery;

        public RPOtherPaymentHeaderDetail_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            presentationQuery = base.OnGetPresentationQuery() as ZalveZa.RP.Presentation.RPOtherPaymentHeaderDetail_Query;
            return presentationQuery;
        }
    }

    public class RPOtherReceiveHeaderDetail_q : UIQuery
    {
        public RPOtherReceiveHeaderDetail_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.RP.Presentation.RPOtherReceiveHeaderDetail_Query); }
        }
    }

    public partial class RPSupplierAdvancePayment_d
    {
        private System.ComponentModel.IContainer components = null;

        public RPSupplierAdvancePayment_d(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.RP
{
    // Pages 41003, 41006, 41008, 41011 and 41012 had no page class: written as the framework's query, bill and
    // define pages over the presentations and adapters RP holds for them (41008, other payments: RP's OtherPaymentEdit
    // and OtherPaymentFieldPanel).

    /// <summary>41003: payment headers.</summary>
    public class RPPaymentHeader_q : UIQuery
    {
        public RPPaymentHeader_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.RP.Presentation.RPPaymentHeader_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.RP.Adapter.RPPaymentHeader_Result); }
        }
    }

    /// <summary>41006: an other-receipt bill with its lines.</summary>
    public class RPOtherReceiveHeader_b : UIBill
    {
        public RPOtherReceiveHeader_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.RP.Presentation.RPOtherReceiveHeader_Bill); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.RP.Adapter.RPOtherReceiveHeader_Field); }
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.RP.Adapter.RPOtherReceiveHeader_Result);
        }
    }

    /// <summary>41008: an other-payment bill with its lines.</summary>
    public class RPOtherPaymentHeader_b : UIBill
    {
        public RPOtherPaymentHeader_b(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(Editors.OtherPaymentEdit); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(Panels.OtherPaymentFieldPanel); }
        }

        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.RP.Adapter.RPOtherPaymentHeader_Result);
        }
    }

    /// <summary>41011: the fund book.</summary>
    public class FundBook_q : UIQuery
    {
        public FundBook_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.RP.Presentation.FundBook_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.RP.Adapter.FundBook_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.RP.Adapter.FundBook_Result); }
        }
    }

    /// <summary>41012: one fund book entry.</summary>
    public class FundBookEdit_d : UIDefine
    {
        public FundBookEdit_d(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.RP.Presentation.FundBookEdit_Edit); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.RP.Adapter.FundBookEdit_Field); }
        }
    }
}

namespace ZalveZa.RP
{
    // Page 41002 (payment manager) creates the payables-by-stock list with its supplier filter panel, which the
    // list hands to its result adapter: the adapter reads the filter's "paid bills" box on each load.
    public partial class RPPaymentInStock_q
    {
        private ZalveZa.RP.Controls.RPPaymentManagerFilter adapterParameter;

        public RPPaymentInStock_q(StringDict pageParms, ZalveZa.RP.Controls.RPPaymentManagerFilter filter)
            : base(pageParms)
        {
            adapterParameter = filter;
            InitializeComponent();
        }
    }
}

namespace ZalveZa.RP.Adapter
{
    public partial class RPPaymentInStock_Result
    {
        private ZalveZa.RP.Controls.RPPaymentManagerFilter _Adapter;

        public RPPaymentInStock_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, ZalveZa.RP.Controls.RPPaymentManagerFilter filter)
            : this(dataGrid)
        {
            _Adapter = filter;
        }
    }
}
