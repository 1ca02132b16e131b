// The query pages of 063 whose files are lost and that its page factory (q.ao) creates from the page
// parameters: plain query pages (UIQuery with its default presentation and adapters).
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.PageCommon
{
    public partial class LimitPrice_q : UIQuery
    {
        public LimitPrice_q(StringDict pageParms) : base(pageParms) { }
    }

    /// <summary>A bill's source prompt (PresentationEdit.ShowRefSourcePage) opens it by its relation's page type and
    /// hands its QueryPresentation the relation rows as a PresentationRefSourceQuery.</summary>
    public class ItemAttribRefSource_q : UIQuery
    {
        public ItemAttribRefSource_q(StringDict pageParms) : base(pageParms) { }

        protected override System.Type PresentationQueryType
        {
            get { return typeof(PresentationRefSourceQuery); }
        }
    }

    /// <summary>The item attribute query, through its criteria and result adapters (ItemAttribQueryPage_*).</summary>
    public class ItemAttribQuery_q : UIQuery
    {
        public ItemAttribQuery_q(StringDict pageParms) : base(pageParms) { }

        protected override System.Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Criteria); }
        }

        protected override System.Type AdapterResultType
        {
            get { return typeof(ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result); }
        }
    }

    /// <summary>The source prompt's default page type (PresentationEdit.ShowRefSourcePage), as ItemAttribRefSource_q.</summary>
    public class CommonRefSource_q : UIQuery
    {
        public CommonRefSource_q(StringDict pageParms) : base(pageParms) { }

        protected override System.Type PresentationQueryType
        {
            get { return typeof(PresentationRefSourceQuery); }
        }
    }
}
