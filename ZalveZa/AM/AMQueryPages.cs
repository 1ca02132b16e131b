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
}
