// UserPermissionConfig4PermQ_Result's constructor, lost with its designer piece: the form the framework creates it in.
using System.Data;

namespace ZalveZa.SBBase.Adapter
{
    partial class UserPermissionConfig4PermQ_Result
    {
        public UserPermissionConfig4PermQ_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        // The view the grid is bound to, and the operation group and its permission type UserPermissionConfig
        // sets before ChangePermission filters and edits the view.
        internal DataView mdvPermission;
        internal string mstrOperationGroupCode = "";
        internal bool mbolPermissionType;
    }
}
