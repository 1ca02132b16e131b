/*
 * Permission-aware toolstrip adapter that hides the filter button once the base button setup is
 * done.
 */
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.PERef;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 权限数据file中Button控制
    /// </summary>
    public partial class PermissionData_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // The button is looked up by name and only made invisible, not removed.
            this.GetButton("btnFilter").Visible = false;
        }
            
    }
}
