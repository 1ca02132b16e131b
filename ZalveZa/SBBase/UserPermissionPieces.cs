// The pieces of the rights dialog (UserPermission) lost with its designer: the menu, query-rights and
// operation-rights presentations and result adapters it creates and keeps, and the constructors of those
// adapters and presentations as the dialog creates them.
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;

namespace ZalveZa.SBBase
{
    public partial class UserPermission
    {
        private Presentation.UserPermission4Menu_Query dgv_Menu_Perm;
        private Adapter.UserPermission4Menu_Result adpMenu_Perm;
        private Presentation.UserPermission4PermQ_Query dgv_Q_Permission;
        private Adapter.UserPermission4PermQ_Result adpQ_Permission;
        private Presentation.UserPermission4PermQ_Query dgv_A_Permission;
        private Adapter.UserPermission4PermQ_Result adpA_Permission;
    }
}

namespace ZalveZa.SBBase.Adapter
{
    public partial class UserPermission4Menu_Result
    {
        public UserPermission4Menu_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class UserPermission4PermQ_Result
    {
        /// <summary>The operation group whose rights the grid shows (set by the dialog).</summary>
        public string mstrOperationGroupCode = "";
        /// <summary>Whether the chosen menu is granted, so its rights may be edited (set by the dialog).</summary>
        public bool mbolPermissionType;
        private DataView mdvPermission;

        public UserPermission4PermQ_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class UserPermission4Menu_Query
    {
        private DataView mdvOperationGroup;

        public UserPermission4Menu_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class UserPermission4PermQ_Query
    {
        public UserPermission4PermQ_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
