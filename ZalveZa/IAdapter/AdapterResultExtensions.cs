// RefreshBillRows, which PresentationEdit calls on a child query's result after ChangeBlueRedStyle (in add mode the
// rows are redrawn in the new red or blue colours). An extension of the result contract, so the contract's other
// implementors (the tree and permission results of 058/059/067/068) need no new member; a result grid redraws, the
// others show no bill rows.
using ZalveZa.Adapter;

namespace ZalveZa.IAdapter
{
    public static class AdapterResultExtensions
    {
        public static void RefreshBillRows(this IAdapterResult result)
        {
            AdapterResultGrid grid = result as AdapterResultGrid;
            if (grid != null)
                grid.RefreshBillRows();
        }
    }
}
