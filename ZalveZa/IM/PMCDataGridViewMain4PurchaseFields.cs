// The purchase main grid's query presentation and result adapter fields, lost with its other piece; its
// CreateQuery sets them (the presentation over its controls, the adapter over its grid when the result opens).
namespace ZalveZa.IM.PMC
{
    partial class PMCDataGridViewMain4Purchase
    {
        private ZalveZa.IM.Presentation.PMCDataGridViewMain4Purchase_Query com;
        private ZalveZa.IM.Adapter.PMCDataGridViewMain4Purchase_Result resultAdapter;
    }
}
