// ERP_BizMTButton_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Adapter
{
    partial class ERP_BizMTButton_Result
    {
        public ERP_BizMTButton_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
