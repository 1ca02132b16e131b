// PTOuterOrderInOutStock_Criteria's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderInOutStock_Criteria
    {
        public PTOuterOrderInOutStock_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }
}
