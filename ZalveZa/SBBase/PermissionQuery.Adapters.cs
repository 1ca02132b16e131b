// Page 237 (the older rights query of a user or group, its search box filtering the listed operations): the
// adapters lost with its designer components. Its query presentation; its result adapter, the rights grid
// PermissionQuery_Result over the page's own grid (made when the presentation first asks for it); its button
// adapter, a designer component of a kind no file holds, stays unset (the presentation opens without a tool strip).
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase
{
    public partial class PermissionQuery
    {
        private ZalveZa.SBBase.Presentation.PermissionQuery_Query perQuery;
        private ZalveZa.IAdapter.IAdapterButton btnAdapter = null;
        private PermissionQuery_Result permissionResult;

        private PermissionQuery_Result reAdapter
        {
            get { return permissionResult ?? (permissionResult = new PermissionQuery_Result(this.grdMain)); }
        }
    }
}
