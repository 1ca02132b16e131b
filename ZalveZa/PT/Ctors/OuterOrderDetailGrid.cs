// OuterOrderDetailGrid's constructor, lost with its designer piece: the form the framework creates it in.
namespace Grids.OuterOrderDetail
{
    partial class OuterOrderDetailGrid
    {
        public OuterOrderDetailGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
