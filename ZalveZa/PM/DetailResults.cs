// The purchase order's line grids by item kind (material, glass, fitting): the (grid) constructors the framework
// creates result adapters with, and each grid's flag for showing the stock-balance columns in its item look-up,
// which no file sets (as IM's and PT's line grids keep theirs): declared from their use.
using ZalveZa.Controls;

namespace ZalveZa.PM.Adapter
{
    public partial class PurchaseOrderDetailMeterial_Result
    {
        private bool IsSelectedNCodeClassForBOM;

        public PurchaseOrderDetailMeterial_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class PurchaseOrderDetailGlass_Result
    {
        private bool EnableUIAuthority;

        public PurchaseOrderDetailGlass_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class PurchaseOrderDetailFitting_Result
    {
        private bool isProductEdition;

        public PurchaseOrderDetailFitting_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
