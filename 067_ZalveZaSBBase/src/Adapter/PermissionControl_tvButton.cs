/*
 * Toolstrip adapter that shows the inherited buttons except the filter button.
 */
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControl_tvButton : AdapterButtonToolStrip
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // Hidden only after the base setup has run.
            this.GetButton("btnFilter").Visible = false;
        }
    }
}
