// The constructors of SB adapters and presentations that no piece declares (lost with their designer pieces):
// the framework creates them through Activator.CreateInstance with the arguments of their bases (the query
// pages' toolbar with the page's command toolbar, UIQuery.OnGetAdapterButton; result grids with the page's grid;
// presentations with the page parameters and controls; criteria with AdapterCriteriaCreatorArgs).
namespace ZalveZa.SBBase.Adapter
{
    public partial class UserQuery_Button
    {
        public UserQuery_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    public partial class UserGroupQuery_Button
    {
        public UserGroupQuery_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    public partial class CustomerPermission_Result
    {
        public CustomerPermission_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class FieldControl_Result
    {
        public FieldControl_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class PermissionControlData_Criteria
    {
        public PermissionControlData_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class PermissionControlField_Criteria
    {
        public PermissionControlField_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class PermissionControl_Criteria
    {
        public PermissionControl_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class PermissionCustomerRight_Result
    {
        public PermissionCustomerRight_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class SBConfigItemAttrib_Result
    {
        public SBConfigItemAttrib_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    public partial class SysLog_Result
    {
        public SysLog_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.SBBase.Internal
{
    internal partial class AppUserResultGrid
    {
        public AppUserResultGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    public partial class UserGroup_Edit
    {
        public UserGroup_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class UserGroup_Query
    {
        public UserGroup_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    public partial class User_Query
    {
        public User_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.SBBase
{
    internal partial class T6UserEdit
    {
        public T6UserEdit(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
    }
}

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControl_tvButton
    {
        public PermissionControl_tvButton(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    public partial class PermissionControlField_tvButton
    {
        public PermissionControlField_tvButton(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    public partial class PermissionControlData_tvButton
    {
        public PermissionControlData_tvButton(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    public partial class PermissionData_Button
    {
        public PermissionData_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}
