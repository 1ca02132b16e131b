/*
 * Builds the toolbar for the permission field screen on the base tool strip adapter.
 */
using ZalveZa.BaseType;
using ZalveZa.Adapter;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// PermissionField_Button
    /// <summary>
    public class PermissionField_Button : AdapterButtonToolStrip
    {
        public PermissionField_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }

        /// <summary>
        /// Button创建完成执行的方法
        /// <summary>
        protected override void OnButtonCreated()
        {
            //OnButtonCreated
            base.OnButtonCreated();

            // After the base creates the buttons, the filter button is hidden.
            GetButton("btnFilter").Visible = false;

        }
    }

}
