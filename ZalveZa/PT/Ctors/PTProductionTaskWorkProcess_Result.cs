// PTProductionTaskWorkProcess_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTProductionTaskWorkProcess_Result
    {
        public PTProductionTaskWorkProcess_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        // The production filter whose fixed filter and CanOperate the result reads (its page's filter panel).
        private ZalveZa.PageCommon.Controls.CtlProductionTaskFilter filterControl = null;
    }
}
