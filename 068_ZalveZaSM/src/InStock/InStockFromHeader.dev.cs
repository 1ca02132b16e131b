using System;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.InStock
{
    public partial class InStockFromHeader : UIQueryPerm
    {
        // 对应 CBO 关联的 Prs
        protected override Type PresentationQueryType
        { get { return typeof(Presentation.InStockFromHeader_Query); } }

        // 对应 CBO 关联的 Result
        protected override Type AdapterResultType
        { get { return typeof(Adapter.InStockFromHeader_Result); } }
    }
}
