// The constructor UIQuery.CreateAdapterResult calls through Activator.CreateInstance(type, grdMain); it hooks the
// double-click and Enter handlers the class holds.
using ZalveZa.Controls;

namespace ZalveZa.UIBase.Adapters
{
    internal partial class SelectResultGrid
    {
        public SelectResultGrid(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            dataGrid.CellMouseDoubleClick += ResultGrid_CellMouseDoubleClick;
            dataGrid.PreviewKeyDown += ResultGrid_PreviewKeyDown;
        }
    }
}
