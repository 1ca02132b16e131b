// SBPermOperation_RegionManage_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Adapter
{
    partial class SBPermOperation_RegionManage_Result
    {
        public SBPermOperation_RegionManage_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
