// PM's (064) own pieces, written from the supplier info controls that use them.
namespace Purchasing
{
    /// <summary>The product kind whose purchase totals the supplier info popup shows.</summary>
    internal enum PopupTarget
    {
        Meterial,
        Glass,
        Fitting,
        Board
    }
}

namespace ZalveZa.PM.Controls
{
    public partial class CtlSupplierInfo
    {
        /// <summary>The construction hook the constructor runs; the files show nothing it sets up.</summary>
        private static void InitializeInstance(object instance) { }
    }
}
