// SBConfig_ResultBase's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Adapter
{
    partial class SBConfig_ResultBase
    {
        public SBConfig_ResultBase(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
