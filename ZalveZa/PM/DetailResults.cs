// The purchase order's line grids by item kind (material, glass, fitting): the (grid) constructors the framework
// creates result adapters with, which join each grid's item look-up to its kind (as PMApplicationDetail_Result joins
// its own), and each grid's flag for showing the stock-balance columns in its item look-up, which no file sets (as IM's
// and PT's line grids keep theirs): declared from their use.
using ZalveZa.Controls;

namespace ZalveZa.PM.Adapter
{
    public partial class PurchaseOrderDetailMeterial_Result
    {
        private bool IsSelectedNCodeClassForBOM;

        public PurchaseOrderDetailMeterial_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(grdMain_CreatedBizObj_Cell);
        }
    }

    public partial class PurchaseOrderDetailGlass_Result
    {
        private bool EnableUIAuthority;

        public PurchaseOrderDetailGlass_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(OnReadAdapterResultWhenNeed);
        }
    }

    public partial class PurchaseOrderDetailFitting_Result
    {
        private bool isProductEdition;

        public PurchaseOrderDetailFitting_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(grdMain_CellPromptBizObjCreated);
        }
    }
}
