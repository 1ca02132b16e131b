// The constructors of PT adapters and presentations lost with their designer pieces: the framework creates
// them through Activator.CreateInstance with the arguments of their bases (result grids with the page's grid,
// presentations with the page parameters and controls, criteria with AdapterCriteriaCreatorArgs).

namespace ZalveZa.PT.Adapter
{
    partial class PTOuterCollectInDetail_Result
    {
        public PTOuterCollectInDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class PTOuterOrderDetail4CombinationAddDetail_Result
    {
        public PTOuterOrderDetail4CombinationAddDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class PTInvoiceMeterialList4Meterial_Result
    {
        public PTInvoiceMeterialList4Meterial_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class PTInvoiceMeterialStock_Result
    {
        public PTInvoiceMeterialStock_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class PTInvoiceOptimizeResult_Result
    {
        public PTInvoiceOptimizeResult_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class PTOuterOrderSplitColorConfig_Result
    {
        public PTOuterOrderSplitColorConfig_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class PTPutMeterialHeader_Result
    {
        public PTPutMeterialHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace CriteriaGrid
{
    internal partial class CriteriaGridExtensions
    {
        public CriteriaGridExtensions(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }
}

namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderDetail4CombinationAddDetail_Query
    {
        public PTOuterOrderDetail4CombinationAddDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class PTOuterOrderSplitColorConfig_Query
    {
        public PTOuterOrderSplitColorConfig_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class PTPutMeterialHeader_Query
    {
        public PTPutMeterialHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace QueryPermission
{
    partial class QueryPagePermission
    {
        public QueryPagePermission(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
