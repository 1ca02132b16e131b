// The stock main grid's query presentations and result adapter fields, lost with its other piece; its
// InitControls/InitItemBalControls set them (the material list query, the reverse stock query, the list's result).
namespace ZalveZa.IM.PMC
{
    partial class PMCDataGridViewMain4Stock
    {
        private ZalveZa.IM.Presentation.PMCDataGridViewMain4Stock_Query pqSearchMain;
        private ZalveZa.IM.Presentation.PMCDataGridViewMain4ChildItem_Query pqItemBalMain;
        private ZalveZa.IM.Adapter.PMCDataGridViewMain4Stock_Result adpResultGrid4SM;
    }
}
