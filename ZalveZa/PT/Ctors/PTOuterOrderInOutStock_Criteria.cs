// PTOuterOrderInOutStock_Criteria's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderInOutStock_Criteria
    {
        public PTOuterOrderInOutStock_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        // The item attribute settings its criteria captions read (as the other attribute pages read them).
        private System.Collections.Generic.Dictionary<string, ZalveZa.PageCommon.ItemAttribConfig> dDicAttribConfigList
        {
            get { return ZalveZa.PageCommon.CommonHelper.ReadItemAttribConfig(); }
        }
    }
}
