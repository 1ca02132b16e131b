// The constructors of further SB presentations and result adapters lost with their designer pieces, as the
// framework creates them (Activator.CreateInstance with the page parameters and controls, or the page's grid).

namespace ZalveZa.SBBase.Presentation
{
    partial class SBConfigPOSManagerSettlement_Query
    {
        public SBConfigPOSManagerSettlement_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class SBConfigPOSUpdatableSettlement_Query
    {
        public SBConfigPOSUpdatableSettlement_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class EmployeePermission_Query
    {
        public EmployeePermission_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class DepartmentPermission_Query
    {
        public DepartmentPermission_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class CustomerPermission_Query
    {
        public CustomerPermission_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class FieldControl_Query
    {
        public FieldControl_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class UserPermissionConfig4Menu_Query
    {
        public UserPermissionConfig4Menu_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class SysLog_Query
    {
        public SysLog_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

}

namespace ZalveZa.SBBase.Adapter
{
    partial class UserPermissionConfig4Menu_Result
    {
        public UserPermissionConfig4Menu_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.SBBase
{
    partial class SBConfigPOSManagerSettlement
    {
        /// <summary>Page 230: the query page laid out by its own layout method.</summary>
        public SBConfigPOSManagerSettlement(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            WindowsFormsApplication1_Form1_New();
        }
    }
}
