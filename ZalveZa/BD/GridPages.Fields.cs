// Edit flags of three result grids lost with a piece of each class, declared from their use: each grid's
// CellBeginEdit cancels every edit while its flag is false, and no file sets one.
namespace ZalveZa.BD.Adapter
{
    partial class PTWorkProcedure_Result
    {
        private bool hasSavePermission;
    }

    partial class BDItemLocation_Result
    {
        private bool bolAllowEdit;
    }

    partial class BDOutStockDriver_Result
    {
        private bool vkh;
    }
}
