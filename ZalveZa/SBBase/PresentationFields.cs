// The fields of SB presentations that their properties and query handlers use and no piece declares (lost with
// their designer pieces), typed from that use.
using System.Data;

namespace ZalveZa.SBBase.Presentation
{
    public partial class EmployeePermission_Query
    {
        private string muserid;
    }

    public partial class DepartmentPermission_Query
    {
        private string muserid;
    }

    public partial class CustomerPermission_Query
    {
        /// <summary>The caller's own criteria, added to the field criteria of each query (CustomCriterial).</summary>
        private string mstrCustomCriterial = "";
    }

    public partial class FieldControl_Query
    {
        /// <summary>The operation group the field list is narrowed to; empty for all.</summary>
        private string strOperationGroupCode = "";
    }

    public partial class UserPermissionConfig4Menu_Query
    {
        private DataView mdvOperationGroup;
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class PermissionControl_Query
    {
        /// <summary>The operation groups' tree of the result, kept after each query.</summary>
        private System.Windows.Forms.TreeView tvData;

        public PermissionControl_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
