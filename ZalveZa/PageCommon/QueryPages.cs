// The query pages of 063 whose files are lost and that its page factory (q.ao) creates from the page
// parameters: plain query pages (UIQuery with its default presentation and adapters).
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.PageCommon
{
    public partial class LimitPrice_q : UIQuery
    {
        public LimitPrice_q(StringDict pageParms) : base(pageParms) { }
    }

    public class ItemAttribRefSource_q : UIQuery
    {
        public ItemAttribRefSource_q(StringDict pageParms) : base(pageParms) { }
    }

    public class ItemAttribQuery_q : UIQuery
    {
        public ItemAttribQuery_q(StringDict pageParms) : base(pageParms) { }
    }

    public class CommonRefSource_q : UIQuery
    {
        public CommonRefSource_q(StringDict pageParms) : base(pageParms) { }
    }
}
