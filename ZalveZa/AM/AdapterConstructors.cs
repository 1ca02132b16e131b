// The constructors of the AM adapters and presentations, lost with their designer pieces: the framework creates
// them through Activator.CreateInstance with the arguments of their bases (UICriteria.CreateAdapter, UIQuery).

namespace ItemInOutMonth
{
    internal partial class ItemInOutMonthGrid
    {
        public ItemInOutMonthGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ItemStatisticsView
{
    internal partial class ItemStatisticsResultGrid
    {
        public ItemStatisticsResultGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ResultGridViews
{
    partial class ColumnLayoutGrid
    {
        public ColumnLayoutGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.AM.Adapter
{
    public partial class CustomRegionAreaAndAmount4Month_Criteria
    {
        public CustomRegionAreaAndAmount4Month_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class CustomRegionAreaAndAmount4Month_Result
    {
        public CustomRegionAreaAndAmount4Month_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class CustomerSalesType4Month_Criteria
    {
        public CustomerSalesType4Month_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class ItemInOutMonthStatistics_Criteria
    {
        public ItemInOutMonthStatistics_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class ItemStatistics_Criteria
    {
        public ItemStatistics_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class RPCurrentAccount4Supplier_Criteria
    {
        public RPCurrentAccount4Supplier_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class SMMaterialSalesYearProfitReport_Criteria
    {
        public SMMaterialSalesYearProfitReport_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class SMMaterialSalesYearProfitReport_Result
    {
        public SMMaterialSalesYearProfitReport_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class SMOverDateInvoiceSummary_Result
    {
        public SMOverDateInvoiceSummary_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.AM.Presentation
{
    public partial class CustomRegionAreaAndAmount4ItemProperty_Query
    {
        public CustomRegionAreaAndAmount4ItemProperty_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class CustomRegionAreaAndAmount4Month_Query
    {
        public CustomRegionAreaAndAmount4Month_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class MarkUserSalesAmountStatistics_Query
    {
        public MarkUserSalesAmountStatistics_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class MonthArea4ItemProperty_Query
    {
        public MonthArea4ItemProperty_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class RPCurrentAccount4Supplier_Query
    {
        public RPCurrentAccount4Supplier_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class RPCurrentAccount_Query
    {
        public RPCurrentAccount_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class RPCustomerReceiveSummary_Query
    {
        public RPCustomerReceiveSummary_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
