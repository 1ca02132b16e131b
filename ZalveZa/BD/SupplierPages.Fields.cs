// Fields of the supplier-item pages lost with a piece of each class, declared from their use: the presentation each
// page creates over its item grid (InitialPresentation / the share page's set-up) and the result adapter the
// supplier-items page hands its presentation (both read when saving and on tree selection).
namespace ZalveZa.BD
{
    partial class BDSupplierItem
    {
        private ZalveZa.BD.Presentation.BDSupplierItem_Query presentation;
        private ZalveZa.BD.Adapter.BDSupplierItem_Result resultAdapter;
    }

    partial class BDSupplierItemShare
    {
        private ZalveZa.BD.Presentation.BDSupplierItemShare_Query efx;
    }
}
