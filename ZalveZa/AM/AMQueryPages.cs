// AM's query pages whose files are lost and that its router (PageRouting/PageRouter) creates from the page
// parameters: the framework's query pages over the presentations and adapters that 056 holds for them.
using System;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.AM
{
    /// <summary>Page 32017: customers' sales by sales type and month.</summary>
    public class CustomerSalesType4Month_q : UIQueryPerm
    {
        public CustomerSalesType4Month_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.AM.Presentation.CustomerSalesType4Month_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.AM.Adapter.CustomerSalesType4Month_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.AM.Adapter.CustomerSalesType4Month_Result); }
        }
    }
    // Pages 32018-32021 (material sales reports): no presentation of their own stands in the files, so they
    // run on the framework's query presentation, which UIQueryPerm gives by default, over their adapters.

    /// <summary>Page 32018: customers' current material sales.</summary>
    public class SMMaterialSalesCustomCurrent : UIQueryPerm
    {
        public SMMaterialSalesCustomCurrent(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.AM.Adapter.SMMaterialSalesCustomCurrent_Criteria); }
        }
    }

    /// <summary>Page 32019: material sales profit by year.</summary>
    public class SMMaterialSalesYearProfitReport : UIQueryPerm
    {
        public SMMaterialSalesYearProfitReport(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.AM.Adapter.SMMaterialSalesYearProfitReport_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.AM.Adapter.SMMaterialSalesYearProfitReport_Result); }
        }
    }

    /// <summary>Page 32020: customers' total material sales.</summary>
    public class SMMaterialSalesCustomerTotalSales : UIQueryPerm
    {
        public SMMaterialSalesCustomerTotalSales(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.AM.Adapter.SMMaterialSalesCustomerTotalSales_Criteria); }
        }
    }

    /// <summary>Page 32021: customers' material sales by year.</summary>
    public class SMMaterialCustomerSalesYearReport : UIQueryPerm
    {
        public SMMaterialCustomerSalesYearReport(StringDict pageParms) : base(pageParms) { }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.AM.Adapter.SMMaterialCustomerSalesYearReport_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.AM.Adapter.SMMaterialCustomerSalesYearReport_Result); }
        }
    }
}
