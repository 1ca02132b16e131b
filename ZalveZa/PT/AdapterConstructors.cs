// The constructors of PT adapters and presentations lost with their designer pieces: the framework creates
// them through Activator.CreateInstance with the arguments of their bases (result grids with the page's grid,
// presentations with the page parameters and controls, criteria with AdapterCriteriaCreatorArgs).

namespace ZalveZa.PT.Adapter
{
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
